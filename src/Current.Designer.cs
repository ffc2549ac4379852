namespace _5DtoRGBbatch {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed class Current : global::System.Configuration.ApplicationSettingsBase {
        
        private static Current defaultInstance = ((Current)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Current())));
        
        public static Current Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string InputPath {
            get {
                return ((string)(this["InputPath"]));
            }
            set {
                this["InputPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2")]
        public decimal Compression {
            get {
                return ((decimal)(this["Compression"]));
            }
            set {
                this["Compression"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal Container {
            get {
                return ((decimal)(this["Container"]));
            }
            set {
                this["Container"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal DecodingMatrix {
            get {
                return ((decimal)(this["DecodingMatrix"]));
            }
            set {
                this["DecodingMatrix"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public decimal LumminanceRange {
            get {
                return ((decimal)(this["LumminanceRange"]));
            }
            set {
                this["LumminanceRange"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FiveToRGBPath {
            get {
                return ((string)(this["FiveToRGBPath"]));
            }
            set {
                this["FiveToRGBPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Video Files(*.MOV;*.AVI;*.MTS)|*.MOV;*.AVI;*.MTS|All files (*.*)|*.*")]
        public string VideoFilesExtensions {
            get {
                return ((string)(this["VideoFilesExtensions"]));
            }
            set {
                this["VideoFilesExtensions"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5DtoRGB (5DtoRGB.exe)|5DtoRGB.exe|All files (*.*)|*.*")]
        public string FiveTo5DFileExtension {
            get {
                return ((string)(this["FiveTo5DFileExtension"]));
            }
            set {
                this["FiveTo5DFileExtension"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4")]
        public decimal Multihreading {
            get {
                return ((decimal)(this["Multihreading"]));
            }
            set {
                this["Multihreading"] = value;
            }
        }
    }
}
