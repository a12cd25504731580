namespace ZalriTra.ToolsCsvEditor.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalriTra.ToolsCsvEditor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   System.Drawing.Icon に類似した型 (Icon) のローカライズされたリソースを検索します。
        /// </summary>
        public static System.Drawing.Icon app {
            get {
                object obj = ResourceManager.GetObject("app", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   処理の関係上、クリエイトの場所の後に移動することはできません。
        ///   クリエイトを移動させるか、他のアイテムを選択してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_CANNOT_MOVE_AFTER {
            get {
                return ResourceManager.GetString("LANG_MSG_CANNOT_MOVE_AFTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理の関係上、クリエイトの場所に移動することはできません。
        ///   他のアイテムを選択して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_CANNOT_MOVE_CREATE {
            get {
                return ResourceManager.GetString("LANG_MSG_CANNOT_MOVE_CREATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理の関係上、区切り線以下に移動は出来ません。
        ///   区切り線を選択してずらして下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_CANNOT_MOVE_SEPARATOR {
            get {
                return ResourceManager.GetString("LANG_MSG_CANNOT_MOVE_SEPARATOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   処理の関係上、{0} 以下に移動することはできません。
        ///   他のアイテムを選択して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_CANNOT_MOVE_UNDER {
            get {
                return ResourceManager.GetString("LANG_MSG_CANNOT_MOVE_UNDER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ヘルプの表示に失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_CANNOT_SHOW_HELP {
            get {
                return ResourceManager.GetString("LANG_MSG_CANNOT_SHOW_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   確認 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_CONFIRMATION {
            get {
                return ResourceManager.GetString("LANG_MSG_CONFIRMATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したグループ と、その中に含まれているすべてのアイテムを削除してよろしいですか?
        ///   削除する場合は[はい]を選択して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_DELETE_GROUP_START {
            get {
                return ResourceManager.GetString("LANG_MSG_DELETE_GROUP_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   を削除してよろしいですか?削除する場合は[はい]を選択して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_DELETE_ITEM_END {
            get {
                return ResourceManager.GetString("LANG_MSG_DELETE_ITEM_END", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択した {0}  を削除してよろしいですか? に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_DELETE_ITEM_START {
            get {
                return ResourceManager.GetString("LANG_MSG_DELETE_ITEM_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   選択したグループ と、その中に含まれているすべてのアイテムを削除してよろしいですか?
        ///   削除する場合は[はい]を選択して下さい。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_DELETE_UNDER_IT {
            get {
                return ResourceManager.GetString("LANG_MSG_DELETE_UNDER_IT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   編集 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_EDIT {
            get {
                return ResourceManager.GetString("LANG_MSG_EDIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_ERROR {
            get {
                return ResourceManager.GetString("LANG_MSG_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   実行可能ファイル (*.exe) | *.exe に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_EXEFILES {
            get {
                return ResourceManager.GetString("LANG_MSG_EXEFILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アイテムの属性が無効です。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_ITEM_ATTRIB {
            get {
                return ResourceManager.GetString("LANG_MSG_ITEM_ATTRIB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   アイテムの位置が無効です。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_ITEM_POS {
            get {
                return ResourceManager.GetString("LANG_MSG_ITEM_POS", resourceCulture);
            }
        }
        
        public static string LANG_MSG_LICENSE {
            get {
                return ResourceManager.GetString("LANG_MSG_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   パラメーターを入力してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_PARAMETER {
            get {
                return ResourceManager.GetString("LANG_MSG_PARAMETER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このアイテムノードは、保護されているため編集できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_PROTECT {
            get {
                return ResourceManager.GetString("LANG_MSG_PROTECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   トップレベルに {0} は移動できません。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_MSG_TOPLEVEL {
            get {
                return ResourceManager.GetString("LANG_MSG_TOPLEVEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ツール メニュー エディタ なローカライズされた文字列を検索します。
        /// </summary>
        public static string LANG_TITLE {
            get {
                return ResourceManager.GetString("LANG_TITLE", resourceCulture);
            }
        }
    }
}
