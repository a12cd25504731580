namespace Zalritra.Planow.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Zalritra.Planow.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static string LANG_MSG_CONFIRMATION {
            get {
                return ResourceManager.GetString("LANG_MSG_CONFIRMATION", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_CONTINUE_EDIT {
            get {
                return ResourceManager.GetString("LANG_MSG_CONTINUE_EDIT", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_DN_START {
            get {
                return ResourceManager.GetString("LANG_MSG_DN_START", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_ENTER_LOGINNAME {
            get {
                return ResourceManager.GetString("LANG_MSG_ENTER_LOGINNAME", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_ENTER_PASSWORD {
            get {
                return ResourceManager.GetString("LANG_MSG_ENTER_PASSWORD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_ERR {
            get {
                return ResourceManager.GetString("LANG_MSG_ERR", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FAIL_CONNECT_SERVER {
            get {
                return ResourceManager.GetString("LANG_MSG_FAIL_CONNECT_SERVER", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FAILD_DNLOAD {
            get {
                return ResourceManager.GetString("LANG_MSG_FAILD_DNLOAD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FAILD_READ_LOGINDATA {
            get {
                return ResourceManager.GetString("LANG_MSG_FAILD_READ_LOGINDATA", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FAILD_UPLOAD {
            get {
                return ResourceManager.GetString("LANG_MSG_FAILD_UPLOAD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_FILE_COMPRESSION {
            get {
                return ResourceManager.GetString("LANG_MSG_FILE_COMPRESSION", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_INVALID_RESPONSTIME {
            get {
                return ResourceManager.GetString("LANG_MSG_INVALID_RESPONSTIME", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_LOGINBAD {
            get {
                return ResourceManager.GetString("LANG_MSG_LOGINBAD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_LOGINBAD_NOUPLOAD {
            get {
                return ResourceManager.GetString("LANG_MSG_LOGINBAD_NOUPLOAD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_NO_PLANOWDATA {
            get {
                return ResourceManager.GetString("LANG_MSG_NO_PLANOWDATA", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_UNPROCESS {
            get {
                return ResourceManager.GetString("LANG_MSG_UNPROCESS", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_UPLOAD_CANCELL {
            get {
                return ResourceManager.GetString("LANG_MSG_UPLOAD_CANCELL", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_UPPLOADING {
            get {
                return ResourceManager.GetString("LANG_MSG_UPPLOADING", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_USER_MISSMATCH_CONTINUE {
            get {
                return ResourceManager.GetString("LANG_MSG_USER_MISSMATCH_CONTINUE", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_USER_MISSMATCH_NOUPLOAD {
            get {
                return ResourceManager.GetString("LANG_MSG_USER_MISSMATCH_NOUPLOAD", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_WARNING {
            get {
                return ResourceManager.GetString("LANG_MSG_WARNING", resourceCulture);
            }
        }
        
        internal static string LANG_MSG_ZALRITRA {
            get {
                return ResourceManager.GetString("LANG_MSG_ZALRITRA", resourceCulture);
            }
        }
    }
}
