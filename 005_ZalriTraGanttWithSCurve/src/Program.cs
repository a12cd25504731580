/*
 * Sets the UI culture, requires exactly "-transport" followed by a path, loads that document
 * through KZCommand, and opens the chart form with the saved user settings.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Kouteizu.Network;
using Kouteizu.NetworkCommand;
using ZalriTra.KzdLib.KzTools;

namespace ZalriTra.GanttWithSCurve {
    internal static class Program {
        /// <summary>
        /// -transport &lt;folder or .kzd&gt;: the document the scheduling application hands over.
        /// </summary>
        [STAThread]
        static void Main(string[] args) {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // This is set before any form or resource string is made, so all the window's text
            // uses this culture.
            Thread.CurrentThread.CurrentUICulture = UiCulture.GetUICulture();
            if (args.Length != 2 || args[0] != "-transport") {
                MessageBox.Show("Usage: ZalriTra.GanttWithSCurve -transport TransportFolder");
                // The process ends here, before args[1] would be read.
                Environment.Exit(1);
            }
            var doc = new KZDocument();
            new KZCommand(doc).LoadDocument(args[1], false);
            Application.Run(new GanttForm(doc, Properties.Settings.Default));
        }
    }
}
