/*
 * Allows only one running instance: a named mutex keyed on the product name makes a second launch
 * return at once. Otherwise it sets up the shared clipboard, passes command-line arguments to
 * FormManager, runs it, and shows any escaping exception in a message box.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace CopyHierarchy
{
	public static class Program
	{
		private static Mutex mutex;
		public static ExclusiveClipboard clipboard;

		[STAThread]
		public static void Main(string[] args)
		{
			mutex = new Mutex(false, Application.ProductName);
			if(!mutex.WaitOne(0, false))
			{
				return;
			}

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			clipboard = new ExclusiveClipboard();

			if(args.Length > 0)
			{
				FormManager.SetCommandLineArguments(args);
			}
			try
			{
				FormManager.Run();
			}
			catch(Exception e)
			{
				MessageBox.Show("アプリケーションが異常終了しました。\r\n\r\n原因: " + e.Message, "WBSエディタ"
					, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
	}
}
