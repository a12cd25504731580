namespace ZalriTra.Kamui.Valvalia.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索する、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して、自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルド し直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスが使用するキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalriTra.Kamui.Valvalia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの現在のスレッドの CurrentUICulture
        ///   プロパティをオーバーライドします。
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
        ///   System.Drawing.Icon に類似した型 Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Arrow {
            get {
                object obj = ResourceManager.GetObject("Arrow", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Carte {
            get {
                object obj = ResourceManager.GetObject("Carte", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon CheckBoard {
            get {
                object obj = ResourceManager.GetObject("CheckBoard", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon die2 {
            get {
                object obj = ResourceManager.GetObject("die2", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Graph {
            get {
                object obj = ResourceManager.GetObject("Graph", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Meter {
            get {
                object obj = ResourceManager.GetObject("Meter", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に類似した型 Bitmap のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Valvalia {
            get {
                object obj = ResourceManager.GetObject("Valvalia", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon Valvalia1 {
            get {
                object obj = ResourceManager.GetObject("Valvalia1", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   スケジュールオプションの XML スキーマ定義に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string ScheduleOptions {
            get {
                return ResourceManager.GetString("ScheduleOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.IO.UnmanagedMemoryStream に類似した型 UnmanagedMemoryStream のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.IO.UnmanagedMemoryStream sen_ka_katana_kosure01 {
            get {
                return ResourceManager.GetStream("sen_ka_katana_kosure01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Drawing.Icon に類似した型 Icon のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon UpDown {
            get {
                object obj = ResourceManager.GetObject("UpDown", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
