namespace ZalriTra.WbsEditor.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder というクラスもしくは
    // ResGen とは別の方法により、自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、
    // /str オプションと共に ResGen を実行しなおすか、または VS プロジェクトをビルドしなおします。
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
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ZalriTra.WbsEditor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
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
        
        internal static System.Drawing.Icon app {
            get {
                object obj = ResourceManager.GetObject("app", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        internal static string LANG_DATA_MSVIEW {
            get {
                return ResourceManager.GetString("LANG_DATA_MSVIEW", resourceCulture);
            }
        }
        
        internal static string LANG_DATA_PJTITLE {
            get {
                return ResourceManager.GetString("LANG_DATA_PJTITLE", resourceCulture);
            }
        }
        
        internal static string LANG_MENU_CREATEGROUPBAR {
            get {
                return ResourceManager.GetString("LANG_MENU_CREATEGROUPBAR", resourceCulture);
            }
        }
        
        internal static string LANG_MENU_DELGROUPBAR {
            get {
                return ResourceManager.GetString("LANG_MENU_DELGROUPBAR", resourceCulture);
            }
        }
        
        internal static string LANG_MENU_RESOURCE_SETTING {
            get {
                return ResourceManager.GetString("LANG_MENU_RESOURCE_SETTING", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_ALREDYOPEN {
            get {
                return ResourceManager.GetString("LANG_MSG_ALREDYOPEN", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_ALREDYOPEN_NOSAVE {
            get {
                return ResourceManager.GetString("LANG_MSG_ALREDYOPEN_NOSAVE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_BAR {
            get {
                return ResourceManager.GetString("LANG_MSG_BAR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_BYMONTH {
            get {
                return ResourceManager.GetString("LANG_MSG_BYMONTH", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CALENDAR {
            get {
                return ResourceManager.GetString("LANG_MSG_CALENDAR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CHANGE {
            get {
                return ResourceManager.GetString("LANG_MSG_CHANGE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CLIPERR {
            get {
                return ResourceManager.GetString("LANG_MSG_CLIPERR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CLIPUSE {
            get {
                return ResourceManager.GetString("LANG_MSG_CLIPUSE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_COLUMNWIDTH_ERR {
            get {
                return ResourceManager.GetString("LANG_MSG_COLUMNWIDTH_ERR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_COMPUPGBAR {
            get {
                return ResourceManager.GetString("LANG_MSG_COMPUPGBAR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_COMPWRIT {
            get {
                return ResourceManager.GetString("LANG_MSG_COMPWRIT", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CONF {
            get {
                return ResourceManager.GetString("LANG_MSG_CONF", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_COPY {
            get {
                return ResourceManager.GetString("LANG_MSG_COPY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CSV {
            get {
                return ResourceManager.GetString("LANG_MSG_CSV", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CUT {
            get {
                return ResourceManager.GetString("LANG_MSG_CUT", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CUTEGORY {
            get {
                return ResourceManager.GetString("LANG_MSG_CUTEGORY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DATESET {
            get {
                return ResourceManager.GetString("LANG_MSG_DATESET", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DELETE {
            get {
                return ResourceManager.GetString("LANG_MSG_DELETE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DISCARD {
            get {
                return ResourceManager.GetString("LANG_MSG_DISCARD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DUPLICATED {
            get {
                return ResourceManager.GetString("LANG_MSG_DUPLICATED", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DURATION {
            get {
                return ResourceManager.GetString("LANG_MSG_DURATION", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DURATION1 {
            get {
                return ResourceManager.GetString("LANG_MSG_DURATION1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DURATIONTASK {
            get {
                return ResourceManager.GetString("LANG_MSG_DURATIONTASK", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DUROFRES {
            get {
                return ResourceManager.GetString("LANG_MSG_DUROFRES", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_ENTERINVALID {
            get {
                return ResourceManager.GetString("LANG_MSG_ENTERINVALID", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_ERR {
            get {
                return ResourceManager.GetString("LANG_MSG_ERR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_EXCEPTION {
            get {
                return ResourceManager.GetString("LANG_MSG_EXCEPTION", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_EXPORTCOMPLETE {
            get {
                return ResourceManager.GetString("LANG_MSG_EXPORTCOMPLETE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FAILEDLINE1 {
            get {
                return ResourceManager.GetString("LANG_MSG_FAILEDLINE1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FAILEDLINE2 {
            get {
                return ResourceManager.GetString("LANG_MSG_FAILEDLINE2", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FAILPASTE {
            get {
                return ResourceManager.GetString("LANG_MSG_FAILPASTE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FAILREAD {
            get {
                return ResourceManager.GetString("LANG_MSG_FAILREAD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FINISHDATE {
            get {
                return ResourceManager.GetString("LANG_MSG_FINISHDATE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FINISHTASK {
            get {
                return ResourceManager.GetString("LANG_MSG_FINISHTASK", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE1 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE10 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE10", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE2 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE2", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE3 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE3", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE4 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE4", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE5 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE5", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE6 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE6", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE7 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE7", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE8 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE8", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GBARNOTE9 {
            get {
                return ResourceManager.GetString("LANG_MSG_GBARNOTE9", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GROUP {
            get {
                return ResourceManager.GetString("LANG_MSG_GROUP", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GROUP1 {
            get {
                return ResourceManager.GetString("LANG_MSG_GROUP1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GROUPID {
            get {
                return ResourceManager.GetString("LANG_MSG_GROUPID", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_GROUPNAME {
            get {
                return ResourceManager.GetString("LANG_MSG_GROUPNAME", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_HPOS {
            get {
                return ResourceManager.GetString("LANG_MSG_HPOS", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_IDNOEMPTY {
            get {
                return ResourceManager.GetString("LANG_MSG_IDNOEMPTY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_INFO {
            get {
                return ResourceManager.GetString("LANG_MSG_INFO", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_INSERT {
            get {
                return ResourceManager.GetString("LANG_MSG_INSERT", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_INSPASTE {
            get {
                return ResourceManager.GetString("LANG_MSG_INSPASTE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_INVALIDNUM {
            get {
                return ResourceManager.GetString("LANG_MSG_INVALIDNUM", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_KDAY {
            get {
                return ResourceManager.GetString("LANG_MSG_KDAY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_KHOUR {
            get {
                return ResourceManager.GetString("LANG_MSG_KHOUR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_KHOUR2 {
            get {
                return ResourceManager.GetString("LANG_MSG_KHOUR2", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_KMIN {
            get {
                return ResourceManager.GetString("LANG_MSG_KMIN", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_KZD {
            get {
                return ResourceManager.GetString("LANG_MSG_KZD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_LICENSEKEY {
            get {
                return ResourceManager.GetString("LANG_MSG_LICENSEKEY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_MERGEGROUP {
            get {
                return ResourceManager.GetString("LANG_MSG_MERGEGROUP", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_MILESTONE {
            get {
                return ResourceManager.GetString("LANG_MSG_MILESTONE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NAME {
            get {
                return ResourceManager.GetString("LANG_MSG_NAME", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOCHANGCODE {
            get {
                return ResourceManager.GetString("LANG_MSG_NOCHANGCODE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NODELMILE {
            get {
                return ResourceManager.GetString("LANG_MSG_NODELMILE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NODELNODE {
            get {
                return ResourceManager.GetString("LANG_MSG_NODELNODE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NODELTREE {
            get {
                return ResourceManager.GetString("LANG_MSG_NODELTREE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NODUATION {
            get {
                return ResourceManager.GetString("LANG_MSG_NODUATION", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOEXPORT {
            get {
                return ResourceManager.GetString("LANG_MSG_NOEXPORT", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NONDATA {
            get {
                return ResourceManager.GetString("LANG_MSG_NONDATA", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NONULL {
            get {
                return ResourceManager.GetString("LANG_MSG_NONULL", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOSELECTWIN {
            get {
                return ResourceManager.GetString("LANG_MSG_NOSELECTWIN", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTCUTTREE {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTCUTTREE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE1 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE10 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE10", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE2 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE2", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE3 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE3", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE4 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE4", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE5 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE5", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE6 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE6", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE7 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE7", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE8 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE8", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTE9 {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTE9", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTEDIT_RESOURCE {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTEDIT_RESOURCE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTPASTABLE {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTPASTABLE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTSAVE {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTSAVE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NOTSELECTGP {
            get {
                return ResourceManager.GetString("LANG_MSG_NOTSELECTGP", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_OUTOFRANGE {
            get {
                return ResourceManager.GetString("LANG_MSG_OUTOFRANGE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_PASTE {
            get {
                return ResourceManager.GetString("LANG_MSG_PASTE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_PASTEVALUEFAILED {
            get {
                return ResourceManager.GetString("LANG_MSG_PASTEVALUEFAILED", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_PROGRESS {
            get {
                return ResourceManager.GetString("LANG_MSG_PROGRESS", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_PROGRESS1 {
            get {
                return ResourceManager.GetString("LANG_MSG_PROGRESS1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_PROJECTDAYS {
            get {
                return ResourceManager.GetString("LANG_MSG_PROJECTDAYS", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_PROTECTKEY {
            get {
                return ResourceManager.GetString("LANG_MSG_PROTECTKEY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_QUANTITY {
            get {
                return ResourceManager.GetString("LANG_MSG_QUANTITY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_QUANTITY1 {
            get {
                return ResourceManager.GetString("LANG_MSG_QUANTITY1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_READERR {
            get {
                return ResourceManager.GetString("LANG_MSG_READERR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_READONLY {
            get {
                return ResourceManager.GetString("LANG_MSG_READONLY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_REASON {
            get {
                return ResourceManager.GetString("LANG_MSG_REASON", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_REMAINING {
            get {
                return ResourceManager.GetString("LANG_MSG_REMAINING", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESBAR {
            get {
                return ResourceManager.GetString("LANG_MSG_RESBAR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESCODE {
            get {
                return ResourceManager.GetString("LANG_MSG_RESCODE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESDURATION {
            get {
                return ResourceManager.GetString("LANG_MSG_RESDURATION", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESDURATION1 {
            get {
                return ResourceManager.GetString("LANG_MSG_RESDURATION1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESDURATION2 {
            get {
                return ResourceManager.GetString("LANG_MSG_RESDURATION2", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESDURATION3 {
            get {
                return ResourceManager.GetString("LANG_MSG_RESDURATION3", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESLAG {
            get {
                return ResourceManager.GetString("LANG_MSG_RESLAG", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESLEVEL {
            get {
                return ResourceManager.GetString("LANG_MSG_RESLEVEL", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESMASTER {
            get {
                return ResourceManager.GetString("LANG_MSG_RESMASTER", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESNAME {
            get {
                return ResourceManager.GetString("LANG_MSG_RESNAME", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESOURCE {
            get {
                return ResourceManager.GetString("LANG_MSG_RESOURCE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESUSE {
            get {
                return ResourceManager.GetString("LANG_MSG_RESUSE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_RESVOLUME {
            get {
                return ResourceManager.GetString("LANG_MSG_RESVOLUME", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_SAMETIMEDELBAR {
            get {
                return ResourceManager.GetString("LANG_MSG_SAMETIMEDELBAR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_SAVE1 {
            get {
                return ResourceManager.GetString("LANG_MSG_SAVE1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_SAVE2 {
            get {
                return ResourceManager.GetString("LANG_MSG_SAVE2", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_SAVEALL {
            get {
                return ResourceManager.GetString("LANG_MSG_SAVEALL", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_SAVECOLUMNWIDTH_ERR {
            get {
                return ResourceManager.GetString("LANG_MSG_SAVECOLUMNWIDTH_ERR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_SCHEDULE {
            get {
                return ResourceManager.GetString("LANG_MSG_SCHEDULE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_SELECTDATE {
            get {
                return ResourceManager.GetString("LANG_MSG_SELECTDATE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_SETTING {
            get {
                return ResourceManager.GetString("LANG_MSG_SETTING", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_STARTDATE {
            get {
                return ResourceManager.GetString("LANG_MSG_STARTDATE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_STARTTASK {
            get {
                return ResourceManager.GetString("LANG_MSG_STARTTASK", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_TASKBAR {
            get {
                return ResourceManager.GetString("LANG_MSG_TASKBAR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_TASKID {
            get {
                return ResourceManager.GetString("LANG_MSG_TASKID", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_TASKNAME {
            get {
                return ResourceManager.GetString("LANG_MSG_TASKNAME", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_THISGROUP1 {
            get {
                return ResourceManager.GetString("LANG_MSG_THISGROUP1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_THISGROUP2 {
            get {
                return ResourceManager.GetString("LANG_MSG_THISGROUP2", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_TOTAL {
            get {
                return ResourceManager.GetString("LANG_MSG_TOTAL", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_TRANS {
            get {
                return ResourceManager.GetString("LANG_MSG_TRANS", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_TREEID {
            get {
                return ResourceManager.GetString("LANG_MSG_TREEID", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_TYPE {
            get {
                return ResourceManager.GetString("LANG_MSG_TYPE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_UNCATEGORY {
            get {
                return ResourceManager.GetString("LANG_MSG_UNCATEGORY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_UPDATEGBAR {
            get {
                return ResourceManager.GetString("LANG_MSG_UPDATEGBAR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_USEANOTHER {
            get {
                return ResourceManager.GetString("LANG_MSG_USEANOTHER", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_USEREOURCE_1 {
            get {
                return ResourceManager.GetString("LANG_MSG_USEREOURCE_1", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_USEREOURCE_2 {
            get {
                return ResourceManager.GetString("LANG_MSG_USEREOURCE_2", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_VIEWHELP_FAILED {
            get {
                return ResourceManager.GetString("LANG_MSG_VIEWHELP_FAILED", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_VPOS {
            get {
                return ResourceManager.GetString("LANG_MSG_VPOS", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_WARNING {
            get {
                return ResourceManager.GetString("LANG_MSG_WARNING", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_WBS {
            get {
                return ResourceManager.GetString("LANG_MSG_WBS", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_WBSLEVEL {
            get {
                return ResourceManager.GetString("LANG_MSG_WBSLEVEL", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_WORKNOEMPTY {
            get {
                return ResourceManager.GetString("LANG_MSG_WORKNOEMPTY", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_YM {
            get {
                return ResourceManager.GetString("LANG_MSG_YM", resourceCulture);
            }
        }
        
        internal static string LANG_TITLE {
            get {
                return ResourceManager.GetString("LANG_TITLE", resourceCulture);
            }
        }
        
        internal static string LANG_TITLE_DATESETTING {
            get {
                return ResourceManager.GetString("LANG_TITLE_DATESETTING", resourceCulture);
            }
        }
        
        internal static string LANG_TITLE_GRANDTOTAL {
            get {
                return ResourceManager.GetString("LANG_TITLE_GRANDTOTAL", resourceCulture);
            }
        }
        
        internal static string LANG_TITLE_MONTH_TOTAL {
            get {
                return ResourceManager.GetString("LANG_TITLE_MONTH_TOTAL", resourceCulture);
            }
        }
        
        internal static string LANG_TITLE_OPEN {
            get {
                return ResourceManager.GetString("LANG_TITLE_OPEN", resourceCulture);
            }
        }
        
        internal static string LANG_TITLE_SAVEAS {
            get {
                return ResourceManager.GetString("LANG_TITLE_SAVEAS", resourceCulture);
            }
        }
        
        internal static string LANG_TITLE_YEAR {
            get {
                return ResourceManager.GetString("LANG_TITLE_YEAR", resourceCulture);
            }
        }
    }
}
