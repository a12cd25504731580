/*
 * Starts the editor's main window. Before that, it hooks assembly resolution so that libraries
 * embedded as resources in the executable can be loaded from memory when the runtime can't find
 * them on disk.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace ZalriTra.ToolsCsvEditor
{
    internal static class ToolsCsvEditor
    {
        [STAThread]
        private static void Main()
        {
            // Hooked before any form is created, so assemblies that EditForm needs can already
            // come from the embedded resources.
            AddAssemblyResolver();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new EditForm());
        }

        private static void AddAssemblyResolver()
        {
            Assembly thisAssembly = Assembly.GetEntryAssembly();

            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
            {
                // The resource name is "<entry namespace>.<simple name>.dll", e.g.
                // ZalriTra.ToolsCsvEditor.Foo.dll for Foo.
                string resourceName = string.Format("{0}.{1}.dll", thisAssembly.EntryPoint.DeclaringType.Namespace, new AssemblyName(args.Name).Name);
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
                {
                    // No matching resource: returning null lets the runtime report the load
                    // failure as it would without this handler.
                    if (stream == null)
                        return null;

                    byte[] assemblyData = new byte[stream.Length];
                    stream.Read(assemblyData, 0, assemblyData.Length);

                    return Assembly.Load(assemblyData);
                }
            };
        }
    }
}
