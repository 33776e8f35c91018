/*
 * Declares a callback that receives a progress message and a numeric progress value.
 */
using System;
using System.Runtime.InteropServices;


namespace mstManagedAPI
{
    public interface IProgressWnd
    {
        /// <summary>
        /// The bool return is marshaled as one byte instead of a four-byte BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ReportProgress(string strMessage, double fProgress);
    }
}
