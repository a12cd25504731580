/*
 * Holds the settings that the server calls read. The server URL and the project, version and
 * editing ids come from a CSV file in the folder named by the first command-line argument. The
 * user id, password, timeout and user-id display flag come from the saved user configuration.
 * getOption goes through the private constructor, which runs Initialize; the public constructor
 * only sets UserId and reads nothing.
 */
using System;
using System.Text;
using System.Collections;
using NLog;


namespace Zalritra.Planow
{
    /// <summary>
    /// Planow+用オプションクラス
    /// </summary>
    [Serializable()]
    public class Option
    {
        /// <summary>
        /// ロガー
        /// </summary>
        private static Logger Logger = LogManager.GetCurrentClassLogger();

        /**
         * static メソッドここから
         */
        /// <summary>
        /// オプションの生成
        /// 
        /// 前提:発行パスなりのファイルが存在して必要な情報が入力されている。
        /// もしなくマンドにログインが失敗する。
        /// </summary>
        /// <returns>生成されたオプションオブジェクト</returns>
        public static Option getOption()
        {
            // Every call builds a fresh instance and rereads both the CSV file and the user
            // configuration.
            return new Option();
        }
        /**
         * static メソッドここまで
         */

        /// <summary>
        /// URL
        /// </summary>
        public string Url = "";

        /// <summary>
        /// ユーザID
        /// </summary>
        public string UserId = "";

        /// <summary>
        /// パスワード
        /// </summary>
        public string Pwd = "";

        /// <summary>
        /// 発行パス（ex. C:\\Users\\ZALRITRA\\AppData\\Roaming\\ZALRITRA\\Kouteizu\\QtManifestMillInterface\\output）
        /// </summary>
        public string Transport = "";

        /// <summary>
        /// プロジェクトID
        /// </summary>
        public int ProjectId = -1;

        /// <summary>
        /// バージョンID
        /// </summary>
        public int VersionId = -1;

        /// <summary>
        /// 編集中ID
        /// </summary>
        public int EditingId = -1;

        /// <summary>
        /// ユーザID表示フラグ
        /// </summary>
        public Boolean ViewUserId;

        /// <summary>
        /// 指定ユーザID
        /// </summary>
        public String DownloadUserId;

        /// <summary>
        /// タイムアウト時間
        /// </summary>
        public int Timeout = 1;

        /// <summary>
        /// Every other field keeps its declared default, for example ProjectId -1 and Timeout 1.
        /// </summary>
        public Option(string userid)
        {
            this.UserId = userid;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private Option()
        {
            Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Initialize()
        {
            // Element 0 is the program itself, so args[1] is the first real argument; without it
            // Transport stays empty and the CSV path becomes a bare backslash plus file name.
            string[] args = Environment.GetCommandLineArgs();
            if (args.Length > 1)
            {
                Transport = args[1];
            }

            Logger.Trace("Transport : " + Transport);

            // loadCsv returns an empty list when the file can't be read or parsed, so the ids keep
            // -1 and Url stays empty.
            ArrayList arList = PlanowUtils.loadCsv(this.Transport + "\\A_OHIDE.csv");
            foreach (ArrayList data in arList)
            {
                 // Only rows with exactly three fields count; the second field is the key and the
                 // third the value, and a key that appears twice keeps its last value.
                 if (data.Count == 3 && "CORDOBA_URL" == data[1] as String)
                {
                    Url = data[2] as String;
                }
                else if (data.Count == 3 && "CORDOBA_PID" == data[1] as String)
                {
                    // Int32.Parse throws on a non-numeric value, which ends Initialize before the
                    // user configuration is read.
                    ProjectId = Int32.Parse(data[2] as String);
                }
                else if (data.Count == 3 && "CORDOBA_VID" == data[1] as String)
                {
                    VersionId = Int32.Parse(data[2] as String);
                }
                else if (data.Count == 3 && "CORDOBA_UID" == data[1] as String)
                {
                    DownloadUserId = data[2] as String;
                }
                else if (data.Count == 3 && "CORDOBA_EDITING_ID" == data[1] as String)
                {
                    EditingId = Int32.Parse(data[2] as String);
                }
            }

            object obj = PlanowUtils.GetUserConfiguration();
            // The exact-type check sends any other object to the else branch, which clears the
            // credentials and sets a 20-minute timeout.
            if (obj.GetType() == typeof(UserConfiguration))
            {
                UserConfiguration uc = (UserConfiguration)obj;
                this.UserId = uc.UserId;
                this.Pwd = uc.Pwd;
                this.Timeout = uc.Timeout;
                this.ViewUserId = uc.ViewUserId;
            }
            else
            {
                this.UserId = string.Empty;
                this.Pwd = string.Empty;
                this.Timeout = 20;
            }
        }

        /// <summary>
        /// 文字列化
        /// </summary>
        /// <returns>文字列化文字列</returns>
        public override String ToString()
        {
            // Lists the URL, ids, transport path, user id and timeout, but not the password.
            StringBuilder sb = new StringBuilder("Planow_.Option ");
            sb.Append("Url = ").Append(Url).Append(", ");
            sb.Append("ProjectId = ").Append(ProjectId).Append(", ");
            sb.Append("VersionId = ").Append(VersionId).Append(", ");
            sb.Append("Transport = ").Append(Transport).Append(", ");
            sb.Append("UserId = ").Append(UserId).Append(", ");
            sb.Append("Timeout = ").Append(Timeout);
            return sb.ToString();
        }
    }
}
