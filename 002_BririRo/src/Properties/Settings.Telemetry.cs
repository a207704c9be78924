namespace BririRo.Properties {
    
    // The telemetry window's options, beside the generated settings.
    internal sealed partial class Settings {
        
        /// <summary>
        /// Refreshes of the telemetry window per second; must be positive.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("25")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public int TelemetryWindowFps {
            get {
                return ((int)(this["TelemetryWindowFps"]));
            }
            set {
                this["TelemetryWindowFps"] = value;
            }
        }
        
        /// <summary>
        /// Standard (imperial) units instead of metric ones.
        /// </summary>
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool DashboardDisplayStandardUnits {
            get {
                return ((bool)(this["DashboardDisplayStandardUnits"]));
            }
            set {
                this["DashboardDisplayStandardUnits"] = value;
            }
        }
    }
}
