namespace ZalriTra.UranKey.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZalriTra.UranKey.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   レジストリへの書き込みに失敗しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FailedToWriteToRegistry {
            get {
                return ResourceManager.GetString("FailedToWriteToRegistry", resourceCulture);
            }
        }

        /// <summary>
        ///   管理者権限がありません。管理者として実行してください。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string NoAdministrativePrivileges {
            get {
                return ResourceManager.GetString("NoAdministrativePrivileges", resourceCulture);
            }
        }

        /// <summary>
        ///   キー登録エラー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string KeyRegistrationError {
            get {
                return ResourceManager.GetString("KeyRegistrationError", resourceCulture);
            }
        }

        /// <summary>
        ///   キーサーバーがエラー 401 を返しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error401 {
            get {
                return ResourceManager.GetString("Error401", resourceCulture);
            }
        }

        /// <summary>
        ///   キーサーバーがエラー 402 を返しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error402 {
            get {
                return ResourceManager.GetString("Error402", resourceCulture);
            }
        }

        /// <summary>
        ///   キーサーバーがエラー 403 を返しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error403 {
            get {
                return ResourceManager.GetString("Error403", resourceCulture);
            }
        }

        /// <summary>
        ///   キーサーバーがエラー 411 を返しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error411 {
            get {
                return ResourceManager.GetString("Error411", resourceCulture);
            }
        }

        /// <summary>
        ///   キーサーバーがエラー 412 を返しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Error412 {
            get {
                return ResourceManager.GetString("Error412", resourceCulture);
            }
        }
    }
}
