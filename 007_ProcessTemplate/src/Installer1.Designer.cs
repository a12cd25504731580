using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration.Install;
using System.ComponentModel;
using System.IO;
using Microsoft.Win32;

namespace ProcessTemplate {
    [RunInstaller(true)]
    public class Installer1 : Installer {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private IContainer components = null;

        private const string KouteizuV3UninstallInfo = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{5D6A5E40-064A-41D2-8FD8-19171B3C20BE}";

        public Installer1() {
            InitializeComponent();
        }

        public override void Install(IDictionary stateSaver) {
            base.Install (stateSaver);

            string kouteizuHome = Context.Parameters["kouteizuhome"];
            string targetpath = Context.Parameters["targetdir"] + "MProcessTemplate.exe";
            string toolsPath = kouteizuHome + @"\localdata\ifnew\option\TOOLS.csv";

            if (Registry.LocalMachine.OpenSubKey(KouteizuV3UninstallInfo) == null)
            {
                if (File.Exists(toolsPath) && File.ReadAllText(toolsPath, System.Text.Encoding.GetEncoding(932)).IndexOf(targetpath) > 0)
                    return;

                using (TextWriter tw = new StreamWriter(toolsPath, true, System.Text.Encoding.GetEncoding(932)))
                {
                    tw.WriteLine("\"製番・工程追加\",\"\"\"" + targetpath + "\"\" -transport \"\"$(DIR_TRANSPORT)\"\"\",,,WR");
                }
            }
            else
            {
                if (!File.Exists(toolsPath))
                    return;

                bool modified = false;
                var lines = new List<string>();
                using (TextReader tr = new StreamReader(toolsPath, System.Text.Encoding.GetEncoding(932)))
                {
                    string oneline;
                    while ((oneline = tr.ReadLine()) != null)
                    {
                        if (oneline.IndexOf(targetpath) > 0)
                        {
                            modified = true;
                        }
                        else
                        {
                            lines.Add(oneline);
                        }
                    }
                }
                if (modified)
                {
                    using (TextWriter tw = new StreamWriter(toolsPath, false, System.Text.Encoding.GetEncoding(932)))
                    {
                        foreach (string l in lines)
                        tw.WriteLine(l);
                    }
                }
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
