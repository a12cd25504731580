/*
 * Starts the editor: it sets the UI culture, installs a resolver that loads dependencies from
 * embedded DLL resources, and returns at once if another process already holds the product-named
 * mutex. It then creates the shared clipboard, passes any arguments to FormManager, runs it and
 * shows any exception it throws in an error box.
 */
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CopyHierarchy;
using ZalriTra.KzdLib.KzTools;
using ZalriTra.KzTools.Util;

namespace ZalriTra.WbsEditor
{
    /// <summary>
    /// KZDWbs本体
    /// </summary>
    public static class Program
    {
        /// <summary>多重起動防止</summary>
        static Mutex mutex;

        /// <summary>製品外クリップボード</summary>
        public static ExclusiveClipboard clipboard;

        /// <summary>
        /// エントリーポイントです。
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Thread.CurrentThread.CurrentUICulture = UiCulture.GetUICulture();

            // Registered before FormManager is first touched, so its assembly can be found in the
            // resources.
            AddAssemblyResolver();

            mutex = new Mutex(false, Application.ProductName);
            // WaitOne(0) does not block; the static field keeps the mutex alive while the app
            // runs.
            if (!mutex.WaitOne(0, false))
            {
                return;
            }

            UranUtil.AvoidJapaneseCalendar();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            clipboard = new ExclusiveClipboard();

            if (args.Length > 0)
            {
				CopyHierarchy.FormManager.SetCommandLineArguments(args);
            }

			try
			{
				CopyHierarchy.FormManager.Run();
			}
			catch (Exception ex)
			{
				MessageBox.Show(Properties.Resources.LANG_MSG_REASON + ex.Message,
					Properties.Resources.LANG_MSG_WBS, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// 埋め込まれたDLLファイルを参照できるようにする。
		/// </summary>
		private static void AddAssemblyResolver()
		{
			var thisAssembly = Assembly.GetEntryAssembly();

			AppDomain.CurrentDomain.AssemblyResolve += (sender, args) =>
			{
				// A request for "Foo, Version=…" becomes "<entry namespace>.Foo.dll", the resource
				// name looked up.
				var dllName = string.Format("{0}.{1}.dll",
					thisAssembly.EntryPoint.DeclaringType.Namespace,
					new AssemblyName(args.Name).Name);

				using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(dllName))
				{     
					// Returning null leaves the default assembly load failure for names that are
					// not embedded.
					if (stream==null) return null;

					var bytes = new byte[stream.Length];

					stream.Read(bytes, 0, bytes.Length);

					return Assembly.Load(bytes);
				}
			};
		}
	}
}
