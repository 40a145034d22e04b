namespace Connect.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "15.9.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GRM-ONE BASIC Default,ftp.remote-service.example,21,name,pass,false,ENCRYPTION_EXPLICIT,,,tr" +
            "ue,utf-8,12,100,false")]
        public global::SettingLibrary.SettingLibrary Setting0 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting0"]));
            }
            set {
                this["Setting0"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Default,192.168.0.1,21,name,pass,false,ENCRYPTION_NONE,,,false,utf-8,12,10,false" +
            "")]
        public global::SettingLibrary.SettingLibrary Setting1 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting1"]));
            }
            set {
                this["Setting1"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::SettingLibrary.SettingLibrary Setting2 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting2"]));
            }
            set {
                this["Setting2"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::SettingLibrary.SettingLibrary Setting3 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting3"]));
            }
            set {
                this["Setting3"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::SettingLibrary.SettingLibrary Setting4 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting4"]));
            }
            set {
                this["Setting4"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::SettingLibrary.SettingLibrary Setting5 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting5"]));
            }
            set {
                this["Setting5"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::SettingLibrary.SettingLibrary Setting6 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting6"]));
            }
            set {
                this["Setting6"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::SettingLibrary.SettingLibrary Setting7 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting7"]));
            }
            set {
                this["Setting7"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::SettingLibrary.SettingLibrary Setting8 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting8"]));
            }
            set {
                this["Setting8"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public global::SettingLibrary.SettingLibrary Setting9 {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["Setting9"]));
            }
            set {
                this["Setting9"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("GRM-ONE BASIC Default,ftp.remote-service.example,21,name,pass,false,ENCRYPTION_EXPLICIT,,,tr" +
            "ue,utf-8,12,100,false")]
        public global::SettingLibrary.SettingLibrary LastSettings {
            get {
                return ((global::SettingLibrary.SettingLibrary)(this["LastSettings"]));
            }
            set {
                this["LastSettings"] = value;
            }
        }
    }
}
