namespace ZalriTra.GanttWithSCurve.Properties {
    using System;

    /// <summary>
    ///   The localized strings of the Gantt chart with S-curve.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ZalriTra.GanttWithSCurve.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Solid
        /// </summary>
        internal static string LANG_MSG_SOLID {
            get {
                return ResourceManager.GetString("LANG_MSG_SOLID", resourceCulture);
            }
        }

        /// <summary>
        ///   Dash
        /// </summary>
        internal static string LANG_MSG_DASH {
            get {
                return ResourceManager.GetString("LANG_MSG_DASH", resourceCulture);
            }
        }

        /// <summary>
        ///   Dash dot
        /// </summary>
        internal static string LANG_MSG_DOT {
            get {
                return ResourceManager.GetString("LANG_MSG_DOT", resourceCulture);
            }
        }

        /// <summary>
        ///   Dash dot dot
        /// </summary>
        internal static string LANG_MSG_CHAIN {
            get {
                return ResourceManager.GetString("LANG_MSG_CHAIN", resourceCulture);
            }
        }

        /// <summary>
        ///   Dot
        /// </summary>
        internal static string LANG_MSG_DOTL {
            get {
                return ResourceManager.GetString("LANG_MSG_DOTL", resourceCulture);
            }
        }

        /// <summary>
        ///   There is no bar corresponding to the displayed dates.
        /// </summary>
        internal static string LANG_MSG_NO_BAR_TIME {
            get {
                return ResourceManager.GetString("LANG_MSG_NO_BAR_TIME", resourceCulture);
            }
        }

        /// <summary>
        ///   Year
        /// </summary>
        internal static string LANG_MSG_YEAR {
            get {
                return ResourceManager.GetString("LANG_MSG_YEAR", resourceCulture);
            }
        }

        /// <summary>
        ///   Month
        /// </summary>
        internal static string LANG_MSG_MONTH {
            get {
                return ResourceManager.GetString("LANG_MSG_MONTH", resourceCulture);
            }
        }

        /// <summary>
        ///   (empty)
        /// </summary>
        internal static string LANG_MSG_YEAR2 {
            get {
                return ResourceManager.GetString("LANG_MSG_YEAR2", resourceCulture);
            }
        }

        /// <summary>
        ///   (empty)
        /// </summary>
        internal static string LANG_MSG_MONTH2 {
            get {
                return ResourceManager.GetString("LANG_MSG_MONTH2", resourceCulture);
            }
        }

        /// <summary>
        ///   Item
        /// </summary>
        internal static string LANG_MSG_ITEM {
            get {
                return ResourceManager.GetString("LANG_MSG_ITEM", resourceCulture);
            }
        }

        /// <summary>
        ///   Plan
        /// </summary>
        internal static string LANG_MSG_SC_EV {
            get {
                return ResourceManager.GetString("LANG_MSG_SC_EV", resourceCulture);
            }
        }

        /// <summary>
        ///   Actual
        /// </summary>
        internal static string LANG_MSG_AC_EV {
            get {
                return ResourceManager.GetString("LANG_MSG_AC_EV", resourceCulture);
            }
        }
    }
}
