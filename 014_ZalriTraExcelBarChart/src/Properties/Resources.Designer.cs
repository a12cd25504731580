namespace ZalriTra.ExcelBarChart.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalriTra.ExcelBarChart.Properties.Resources", typeof(Resources).Assembly);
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
        ///   System.Drawing.Icon 型のローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Icon app {
            get {
                object obj = ResourceManager.GetObject("app", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Actual に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_ACTUAL {
            get {
                return ResourceManager.GetString("LANG_MSG_ACTUAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Date に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_DATE {
            get {
                return ResourceManager.GetString("LANG_MSG_DATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Day に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_DAY {
            get {
                return ResourceManager.GetString("LANG_MSG_DAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The date of End must be after the date of Start. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_END_AFTER_START {
            get {
                return ResourceManager.GetString("LANG_MSG_END_AFTER_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   System.Exception に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_ERR {
            get {
                return ResourceManager.GetString("LANG_MSG_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The problem is occurred during edit the Excel file. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_EXCEL_ERR {
            get {
                return ResourceManager.GetString("LANG_MSG_EXCEL_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   The displayed date must be 3651 days at most. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_EXCEL_EXCUDE_NUMBER {
            get {
                return ResourceManager.GetString("LANG_MSG_EXCEL_EXCUDE_NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Unable to find System.drawing.common DLL in current directory.
        ///Put System.drawing.common.dll to the same folder where this application and input file are.に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_FILE_SELECT {
            get {
                return ResourceManager.GetString("LANG_MSG_FILE_SELECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Fry に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_FRYDAY {
            get {
                return ResourceManager.GetString("LANG_MSG_FRYDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Item に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_ITEM {
            get {
                return ResourceManager.GetString("LANG_MSG_ITEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   You must purchase the same number of licenses or more. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_LICENSE {
            get {
                return ResourceManager.GetString("LANG_MSG_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///  Mon に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_MONDAY {
            get {
                return ResourceManager.GetString("LANG_MSG_MONDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Month に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_MONTH {
            get {
                return ResourceManager.GetString("LANG_MSG_MONTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Could not find help file, ErrorBarChart.htm. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_NO_HELP {
            get {
                return ResourceManager.GetString("LANG_MSG_NO_HELP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   There is no bar corresponding to the displayed dates. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_NOBAR_TIME {
            get {
                return ResourceManager.GetString("LANG_MSG_NOBAR_TIME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   You can specify 3 years at most. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_OVER_3YEARS {
            get {
                return ResourceManager.GetString("LANG_MSG_OVER_3YEARS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Plan に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_PLAN {
            get {
                return ResourceManager.GetString("LANG_MSG_PLAN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Excel is already open, or you have no printer setting. に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_PRINT_ERR {
            get {
                return ResourceManager.GetString("LANG_MSG_PRINT_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   LANG_MSG_PROTECT に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_PROTECT {
            get {
                return ResourceManager.GetString("LANG_MSG_PROTECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Satu に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_SATURDAY {
            get {
                return ResourceManager.GetString("LANG_MSG_SATURDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Sun に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_SUNDAY {
            get {
                return ResourceManager.GetString("LANG_MSG_SUNDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Thu に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_THURSDAY {
            get {
                return ResourceManager.GetString("LANG_MSG_THURSDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Tue に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_TUESDAY {
            get {
                return ResourceManager.GetString("LANG_MSG_TUESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Warning に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_WARNING {
            get {
                return ResourceManager.GetString("LANG_MSG_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Wed に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_WEDNESDAY {
            get {
                return ResourceManager.GetString("LANG_MSG_WEDNESDAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Week に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_WEEK {
            get {
                return ResourceManager.GetString("LANG_MSG_WEEK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Year に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_MSG_YEAR {
            get {
                return ResourceManager.GetString("LANG_MSG_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Note に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_NOTE {
            get {
                return ResourceManager.GetString("LANG_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   April に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_APRIL {
            get {
                return ResourceManager.GetString("LANG_TEXT_APRIL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   August に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_AUGUST {
            get {
                return ResourceManager.GetString("LANG_TEXT_AUGUST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   December に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_DECEMBER {
            get {
                return ResourceManager.GetString("LANG_TEXT_DECEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   February に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_FEBRUARY {
            get {
                return ResourceManager.GetString("LANG_TEXT_FEBRUARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   January に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_JANUARY {
            get {
                return ResourceManager.GetString("LANG_TEXT_JANUARY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   July に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_JULY {
            get {
                return ResourceManager.GetString("LANG_TEXT_JULY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   June に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_JUNE {
            get {
                return ResourceManager.GetString("LANG_TEXT_JUNE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   March に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_MARCH {
            get {
                return ResourceManager.GetString("LANG_TEXT_MARCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   May に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_MAY {
            get {
                return ResourceManager.GetString("LANG_TEXT_MAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   November に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_NOVEMBER {
            get {
                return ResourceManager.GetString("LANG_TEXT_NOVEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   October に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_OCTOBER {
            get {
                return ResourceManager.GetString("LANG_TEXT_OCTOBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   September に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_SEPTEMBER {
            get {
                return ResourceManager.GetString("LANG_TEXT_SEPTEMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Year に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TEXT_YEAR {
            get {
                return ResourceManager.GetString("LANG_TEXT_YEAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Timeline に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string LANG_TITLE {
            get {
                return ResourceManager.GetString("LANG_TITLE", resourceCulture);
            }
        }
    }
}
