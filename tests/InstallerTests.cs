/*
 * Runs the installer's Main by reflection against throwaway CADLib folders and checks the
 * plugins.xml it leaves. Install makes a fresh folder, writes the given file, sets or clears
 * Client64 in the registry, and calls Main while a timer closes every open form. Tests cover
 * appending, repointing, invalid files and a missing install.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

public class InstallerTests
{
    static readonly string Temp = Path.Combine(Path.GetTempPath(), "CadLib5dTests-" + Guid.NewGuid());

    // Mono's registry lives in a fresh folder, never in the machine's own store.
    static InstallerTests() => Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Temp, "registry"));

    /// <summary>
    /// The installer's Program class is internal, so it is found by its assembly-qualified name.
    /// </summary>
    static readonly Type Program = Type.GetType("CadLib5dInstaller.Program, CadLib5dInstaller");
    /// <summary>
    /// The expected entry is the DLL beside the installer assembly, matching the folder the
    /// installer writes.
    /// </summary>
    static readonly string Plugin = Path.Combine(Path.GetDirectoryName(Program.Assembly.Location), "CadLib5dPlugin.dll");

    // Runs Main on a new CADLib folder, closing each message box; returns its plugins.xml, or null.
    static string Install(string pluginsXml, bool registered = true)
    {
        string cadLib = Directory.CreateDirectory(Path.Combine(Temp, Guid.NewGuid().ToString())).FullName;
        string file = Path.Combine(cadLib, "plugins.xml");
        if (pluginsXml != null) File.WriteAllText(file, pluginsXml);
        using (var key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\WOW6432Node\CSoft\Model Studio CS\Viewer"))
        {
            // The executable need not exist, because only its folder is used.
            if (registered) key.SetValue("Client64", Path.Combine(cadLib, "CADLib.exe"));
            else key.DeleteValue("Client64", false);
        }
        // MessageBox.Show blocks in its own message loop, which still fires this timer, so each
        // box is closed and Main returns.
        using (var timer = new Timer { Interval = 200, Enabled = true })
        {
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
            Program.GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new string[0] });
        }
        // A null result means no plugins.xml was ever written.
        return File.Exists(file) ? File.ReadAllText(file) : null;
    }

    static string[] Names(string xml) => XDocument.Parse(xml).Root.Elements("Plugin").Select(p => (string)p.Attribute("name")).ToArray();

    [Fact]
    public void AddsThePluginBesideTheOthers()
    {
        string xml = Install("<Plugins><Plugin name=\"Other.dll\" /></Plugins>");
        Assert.Equal(new[] { "Other.dll", Plugin }, Names(xml));
    }

    [Fact]
    public void RepointsEveryEarlierEntryAndAddsNone()
    {
        // Two entries end in the DLL name in different folders, so both are repointed and no new
        // entry is added.
        string xml = Install("<Plugins><Plugin name=\"C:/Old/CadLib5dPlugin.dll\" /><Plugin name=\"Other.dll\" />"
            + "<Plugin name=\"/opt/CadLib5dPlugin.dll\" /></Plugins>");
        Assert.Equal(new[] { Plugin, "Other.dll", Plugin }, Names(xml));
    }

    [Theory]
    [InlineData("not xml")]
    [InlineData("<Other><Plugin name=\"Other.dll\" /></Other>")]
    public void LeavesAnInvalidFileAsItWas(string pluginsXml)
    {
        // "not xml" makes Load throw, and the other root is not Plugins, so both leave the text
        // unchanged.
        Assert.Equal(pluginsXml, Install(pluginsXml));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void WritesNothingWhenCadLibIsNotFound(bool registered)
    {
        // In both cases there is no plugins.xml, so none should appear.
        Assert.Null(Install(null, registered));
    }
}
