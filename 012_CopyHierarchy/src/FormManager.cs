/*
 * Tracks the open main windows in a static dictionary keyed by an increasing id. Run opens the
 * first window and starts a message loop with no main form, so the application keeps running until
 * RemoveForm empties the dictionary and calls Application.Exit. Command-line arguments are handed
 * only to the first window created without a document, then cleared.
 */
using System.Collections.Generic;
using CopyHierarchy.Document;
using CopyHierarchy.Forms;
using ZalriTra.Uran.Support;

namespace CopyHierarchy
{
    public static class FormManager
    {
        #region 変数
        private static int uniqueID = 0;
        private static Dictionary<int, MainForm> forms = InitializeFormList();
        #endregion

        /// コマンドライン引数を設定する
        public static void SetCommandLineArguments(string[] arguments)
        {
            args = arguments;
        }
        private static string[] args;

        #region 操作

        private static Dictionary<int, MainForm> InitializeFormList()
        {
            return new Dictionary<int, MainForm>();
        }

        // 始動
        public static void Run()
        {
            QuickChecker.Check(LicenseBits.WBS);

            AddForm(null, null);
            System.Windows.Forms.Application.Run();

        }

        //追加
        public static void AddForm(UranDocument doc, string path)
        {
            // The id is incremented even when windows close, so an id is not handed out twice
            // while the counter increases.
            int newId = uniqueID++;

            if (doc != null)
            {
                // 指定したドキュメントを使用して新規ウィンドウを作成
                forms.Add(newId, new MainForm(newId, doc, path));
            }
            else
            {
                if (args != null)
                {
                    // コマンドライン引数から新規ウィンドウを作成
                    forms.Add(newId, new MainForm(newId, args));
                    // Clearing the arguments makes later windows without a document open a new
                    // document instead of the same files again.
                    args = null;
                }
                else
                {
                    // プログラム起動時の露払いのため、
                    // 新規ドキュメントを使用して新規ウィンドウを作成
                    forms.Add(newId, new MainForm(newId));
                }
            }
            forms[newId].Show();
        }

        // 削除
        public static void RemoveForm(int id)
        {
            // The window's document is disposed before the entry is dropped; an id that is not in
            // the dictionary makes the indexer throw.
            forms[id].Document.Dispose();
            forms.Remove(id);
            if (forms.Count == 0)
                System.Windows.Forms.Application.Exit();
        }

        /// <summary>
        /// Returns a copy, so callers can loop over it while windows are added or removed.
        /// </summary>
        public static List<MainForm> GetFormList()
        {
            List<MainForm> results = new List<MainForm>();
            foreach (MainForm form in forms.Values)
            {
                results.Add(form);
            }
            return results;

        }
        #endregion
    }
}
