namespace ZalriTra.BarSort.Properties {
    using System;
    
    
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
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalriTra.BarSort.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   すべてについて、現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   中止 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_BUTTON_CANCEL {
            get {
                return ResourceManager.GetString("LANG_BUTTON_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   終了日 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYENDDATE {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYENDDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート1 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE1 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート10 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE10 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE10", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート2 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE2 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート3 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE3 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート4 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE4 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート5 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE5 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート6 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE6 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート7 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE7 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート8 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE8 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   ノート9 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYNOTE9 {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYNOTE9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   開始日 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_COMBOBOX_KEYSTARTDATE {
            get {
                return ResourceManager.GetString("LANG_COMBOBOX_KEYSTARTDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   中止しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_CANCEL {
            get {
                return ResourceManager.GetString("LANG_MSG_CANCEL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このバーのグループのバーを並び替えてもよろしいでしょうか？ に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_COMFIRM {
            get {
                return ResourceManager.GetString("LANG_MSG_COMFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   予期しないエラーが検出されました。＊＊＊ に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_ERROR {
            get {
                return ResourceManager.GetString("LANG_MSG_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   並び換え表示は有効ではありません。バーグループが開始または終了していません。 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_NOSORTBYNOBAR {
            get {
                return ResourceManager.GetString("LANG_MSG_NOSORTBYNOBAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   読み取り専用モードでは、この機能は利用できません。 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_NOSORTBYWRITEPROTECT {
            get {
                return ResourceManager.GetString("LANG_MSG_NOSORTBYWRITEPROTECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   部分ビューの読み取り専用モードでは、この機能は利用できません。 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_SELECTVIEW {
            get {
                return ResourceManager.GetString("LANG_MSG_SELECTVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   並び替え表示に移行しました。 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_SORTING {
            get {
                return ResourceManager.GetString("LANG_MSG_SORTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バーグループ移動中は並び替え操作ができません。終了時間順でバーを並び替えます。 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_SORTINGVIEW1 {
            get {
                return ResourceManager.GetString("LANG_MSG_SORTINGVIEW1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   子階層をもつグループ設置バー移動中は並び替え操作ができません。 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_SORTINGVIEW2 {
            get {
                return ResourceManager.GetString("LANG_MSG_SORTINGVIEW2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   このネットワーク図を、外部アプリケーション（例：Project Console )から読み込んでいるため編集できません。 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_WRITEPROTECT {
            get {
                return ResourceManager.GetString("LANG_MSG_WRITEPROTECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   バーソート に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSGTITLE_BARSORT {
            get {
                return ResourceManager.GetString("LANG_MSGTITLE_BARSORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   確認 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSGTITLE_COMFIRM {
            get {
                return ResourceManager.GetString("LANG_MSGTITLE_COMFIRM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   エラー に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSGTITLE_ERROR {
            get {
                return ResourceManager.GetString("LANG_MSGTITLE_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   部分ビュー範囲設定 に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSGTITLE_SELECTVIEW {
            get {
                return ResourceManager.GetString("LANG_MSGTITLE_SELECTVIEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   システムエラー に類似した文字列を検索します。
        /// </summary>
        internal static string LANG_MSGTITLE_SYSTEMERROR {
            get {
                return ResourceManager.GetString("LANG_MSGTITLE_SYSTEMERROR", resourceCulture);
            }
        }
    }
}
