/*
 * Registers a plugin DLL with an installed CADLib by adding or updating its entry in plugins.xml.
 * Main finds the CADLib folder from the registry, checks that plugins.xml exists there, and points
 * the entry at the DLL beside this executable. Every failure, including any exception, ends in an
 * error message box; otherwise success is shown.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace CadLib5dInstaller
{
    class Program
    {
        private const string PLUGIN_NAME = "CadLib5dPlugin.dll";
        private const string PRODUCT_NAME = "5D Смета";

        static void Main(string[] args)
        {
            try
            {
                // A null or empty result means the registry key or its value was absent.
                string cadLibPath = GetCadLibLocation();
                if (string.IsNullOrEmpty(cadLibPath))
                {
                    MessageBox.Show("Не удалось найти путь установки CADLib!\nПереустановка CADLib может решить проблему.", PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                string cadLibPluginsFilePath = Path.Combine(cadLibPath, "plugins.xml");
                if (!File.Exists(cadLibPluginsFilePath))
                {
                    MessageBox.Show("Путь к файлу плагинов CADLib не найден!\nПереустановка CADLib может решить проблему.", PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                // The path written into plugins.xml depends on the folder the installer runs from.
                string plugin5dPath = Path.Combine(GetInstallerDirectory(), PLUGIN_NAME);
                WritePlugin5dToPlugins(plugin5dPath, cadLibPluginsFilePath);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка при установке плагина для CADLib:\n" + ex.Message, PRODUCT_NAME, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("Настройка успешно завершена", PRODUCT_NAME);
        }

        private static string GetInstallerDirectory() => Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);

        /// <summary>
        /// Путь установки CADLib из реестра
        /// </summary>
        private static string GetCadLibLocation()
        {
            // The key is opened read-only. A missing key yields null, and the null-conditional
            // below then skips the lookup.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\WOW6432Node\\CSoft\\Model Studio CS\\Viewer", false))
            {
                var val = key?.GetValue("Client64") as string;
                if (!string.IsNullOrEmpty(val))
                {
                    // Client64 holds a file path, so its directory is used as the CADLib folder;
                    // for example, X\Y\app.exe gives X\Y.
                    return Path.GetDirectoryName(val);
                }
            }
            return null;
        }

        /// <summary>
        /// Добавляет плагин 5д в файл 
        /// </summary>
        /// <param name="plugin5dPath">Путь к плагину 5Д</param>
        private static void WritePlugin5dToPlugins(string plugin5dPath, string cadLibPluginsFilePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(cadLibPluginsFilePath);
            // The XPath is relative to the document node, so it matches only a root element named
            // Plugins.
            XmlNode root = doc.SelectSingleNode("Plugins");
            if (root == null) return; // невалидный файл плагинов
            bool found = false;
            foreach (XmlNode plugin in root.ChildNodes)
            {
                if (plugin.Name == "Plugin")
                {
                    foreach (XmlAttribute descr in plugin.Attributes)
                    {
                        if (descr.Name == "name")
                        {
                            // Matching by suffix repoints an entry that refers to the same DLL in
                            // another folder instead of duplicating it. The break leaves only the
                            // attribute loop, so every matching Plugin element is updated.
                            if (descr.Value.EndsWith(PLUGIN_NAME))
                            {
                                descr.Value = plugin5dPath;
                                found = true;
                                break;
                            }
                        }
                    }
                }
            }
            // With no match, a new Plugin element with a name attribute is appended as the root's
            // last child.
            if (!found)
            {
                XmlElement p5d = doc.CreateElement("Plugin");
                XmlAttribute name5d = doc.CreateAttribute("name");
                name5d.Value = plugin5dPath;
                p5d.Attributes.Append(name5d);
                root.AppendChild(p5d);
            }
            // The file is overwritten in place; a save failure reaches the catch in Main.
            doc.Save(cadLibPluginsFilePath);
        }
    }
}
