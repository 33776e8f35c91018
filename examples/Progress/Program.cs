using System;
using mstManagedAPI;

namespace Progress
{
    /// <summary>
    /// Stands in for the host's progress window: prints each message and its percentage, and goes on.
    /// </summary>
    class ConsoleProgressWnd : IProgressWnd
    {
        public bool ReportProgress(string strMessage, double fProgress)
        {
            Console.WriteLine($"{strMessage}: {fProgress:0}%");
            return true;
        }
    }

    class Program
    {
        static void Main()
        {
            IProgressWnd progress = new ConsoleProgressWnd();
            string[] steps = { "Reading the model", "Counting volumes", "Writing the estimate" };
            for (int i = 0; i < steps.Length; i++)
            {
                if (!progress.ReportProgress(steps[i], 100.0 * (i + 1) / steps.Length)) return;
            }
        }
    }
}
