namespace BririRo.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.3.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool LoadOldRevBurner {
            get {
                return ((bool)(this["LoadOldRevBurner"]));
            }
            set {
                this["LoadOldRevBurner"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool PreventSleeping {
            get {
                return ((bool)(this["PreventSleeping"]));
            }
            set {
                this["PreventSleeping"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("150")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public byte DduColorsStep {
            get {
                return ((byte)(this["DduColorsStep"]));
            }
            set {
                this["DduColorsStep"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1883")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public int MqttDefaultPort {
            get {
                return ((int)(this["MqttDefaultPort"]));
            }
            set {
                this["MqttDefaultPort"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool AutoStartMonitor {
            get {
                return ((bool)(this["AutoStartMonitor"]));
            }
            set {
                this["AutoStartMonitor"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool UseVoCoreDisplays {
            get {
                return ((bool)(this["UseVoCoreDisplays"]));
            }
            set {
                this["UseVoCoreDisplays"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool UseUSBD480Displays {
            get {
                return ((bool)(this["UseUSBD480Displays"]));
            }
            set {
                this["UseUSBD480Displays"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool AutoStartVoCo {
            get {
                return ((bool)(this["AutoStartVoCo"]));
            }
            set {
                this["AutoStartVoCo"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool AutoStartUSBD {
            get {
                return ((bool)(this["AutoStartUSBD"]));
            }
            set {
                this["AutoStartUSBD"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool SimHubAutoStartMonitor {
            get {
                return ((bool)(this["SimHubAutoStartMonitor"]));
            }
            set {
                this["SimHubAutoStartMonitor"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool RemoteBririRoAutoStartMonitor {
            get {
                return ((bool)(this["RemoteBririRoAutoStartMonitor"]));
            }
            set {
                this["RemoteBririRoAutoStartMonitor"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public string LastSimulatorName {
            get {
                return ((string)(this["LastSimulatorName"]));
            }
            set {
                this["LastSimulatorName"] = value;
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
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

        public Settings() {
        }

        private void SettingChangingEventHandler(object sender, global::System.Configuration.SettingChangingEventArgs e) {
        }

        private void SettingsSavingEventHandler(object sender, global::System.ComponentModel.CancelEventArgs e) {
        }
    }
}
