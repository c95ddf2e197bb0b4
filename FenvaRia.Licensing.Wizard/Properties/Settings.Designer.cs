namespace FenvaRia.Licensing.Wizard.Properties {
    
    
    /// <summary>
    /// The wizard's application settings, read from the program's configuration file
    /// (FenvaRia.Licensing.Wizard.dll.config, copied from App.config), else their defaults.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.5.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        /// <summary>
        /// The shared settings instance.
        /// </summary>
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Base address of the entitlement service, ending in /; by default the licence server stand-in as the README starts it by hand.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/")]
        public string ServerUrl {
            get {
                return ((string)(this["ServerUrl"]));
            }
        }

        /// <summary>
        /// The maker's website shown in the About dialog (placeholder).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.example.com/")]
        public string QualeliaWebsite {
            get {
                return ((string)(this["QualeliaWebsite"]));
            }
        }

        /// <summary>
        /// The service e-mail address shown in the About dialog (placeholder).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("service@example.com")]
        public string ServiceEmail {
            get {
                return ((string)(this["ServiceEmail"]));
            }
        }

        /// <summary>
        /// Where the key runtime installer can be downloaded, shown in the not supported version dialog (placeholder).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.example.com/downloads/")]
        public string HaspInstallerDownloadLocation {
            get {
                return ((string)(this["HaspInstallerDownloadLocation"]));
            }
        }

        /// <summary>
        /// File name of the manual, next to the program, opened by Help (placeholder).
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Manual.pdf")]
        public string ManualName {
            get {
                return ((string)(this["ManualName"]));
            }
        }
    }
}
