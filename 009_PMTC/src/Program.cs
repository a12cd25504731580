/*
 * Starts the application: it sets visual styles and the UI culture, builds the main form from a
 * DocumentManager given the command-line arguments, and runs that form unless the form reports a
 * user cancel.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using ZalriTra.KzdLib.KzTools;
using PMTC.Documents;

namespace PMTC
{
	internal static class Program
	{
		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			//システムから地域の文化情報（日本語・非日本語）を取得し、カレントスレッドに地域の文化情報をセット
			Thread.CurrentThread.CurrentUICulture = UiCulture.GetUICulture();

			var form = new PmtcForm(new DocumentManager(args));
			if (!form.UserCancel)
			{
				Application.Run(form);
			}
			else
			{
				Environment.Exit(0);
			}
		}
	}
}
