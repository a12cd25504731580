namespace ZalriTra.GanttWithSCurve.Properties {

    /// <summary>
    ///   The user's choices for the chart: the sheet font and the planned and actual curves' line
    ///   colour, style and width (points).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {

        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("MS UI Gothic, 9pt")]
        public global::System.Drawing.Font Font {
            get { return ((global::System.Drawing.Font)(this["Font"])); }
            set { this["Font"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Blue")]
        public global::System.Drawing.Color PlannedLineColor {
            get { return ((global::System.Drawing.Color)(this["PlannedLineColor"])); }
            set { this["PlannedLineColor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Solid")]
        public global::System.Drawing.Drawing2D.DashStyle PlannedLineStyle {
            get { return ((global::System.Drawing.Drawing2D.DashStyle)(this["PlannedLineStyle"])); }
            set { this["PlannedLineStyle"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.25")]
        public float PlannedLineWidth {
            get { return ((float)(this["PlannedLineWidth"])); }
            set { this["PlannedLineWidth"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Red")]
        public global::System.Drawing.Color ActualLineColor {
            get { return ((global::System.Drawing.Color)(this["ActualLineColor"])); }
            set { this["ActualLineColor"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Solid")]
        public global::System.Drawing.Drawing2D.DashStyle ActualLineStyle {
            get { return ((global::System.Drawing.Drawing2D.DashStyle)(this["ActualLineStyle"])); }
            set { this["ActualLineStyle"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2.25")]
        public float ActualLineWidth {
            get { return ((float)(this["ActualLineWidth"])); }
            set { this["ActualLineWidth"] = value; }
        }
    }
}
