/*
 * Starts the main window with the transport folder and node ids read from the arguments. A
 * BarRelocatorException is shown as a message box instead of ending the program with an error.
 */
using System;
using System.Windows.Forms;
using BarRelocator.Util;

namespace BarRelocator
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            try
            {
                // Both MainForm's constructor and the whole message loop run inside this try.
                Application.Run(new MainForm(CommandLine.TransportFolder(args), CommandLine.NodeIds(args)));
            }
            catch (BarRelocatorException e)
            {
                MessageBox.Show(e.Message);
            }
        }
    }
}
