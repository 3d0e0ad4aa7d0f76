namespace VALREFEN.Properties {
    
    
    /// <summary>
    /// Application settings: the user-scoped ones are saved per user by Save(), the others are
    /// read from the application configuration file (app.config).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Folder of the logs and flight reports; empty means Documents/VALREFEN for the logs.
        /// </summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string LogDataPath {
            get {
                return ((string)(this["LogDataPath"]));
            }
            set {
                this["LogDataPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AutoSend {
            get {
                return ((bool)(this["AutoSend"]));
            }
            set {
                this["AutoSend"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.ivao.aero/v2/tracker/whazzup")]
        public string IVAOStatusURL {
            get {
                return ((string)(this["IVAOStatusURL"]));
            }
        }
        
        /// <summary>
        /// VATSIM's member status address; the CID and "/status" are appended to it.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://api.vatsim.net/v2/members/")]
        public string VATSIMStatusURL {
            get {
                return ((string)(this["VATSIMStatusURL"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.hoppie.nl/acars/system/connect.html")]
        public string HoppieURL {
            get {
                return ((string)(this["HoppieURL"]));
            }
        }
        
        /// <summary>
        /// Base address of the portal's services, ending with a slash.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.vaportal.example/")]
        public string PortalURL {
            get {
                return ((string)(this["PortalURL"]));
            }
        }
        
        /// <summary>
        /// The key Utils.Encrypt hashes for the TripleDES encryption of the password.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ELTAFEN-VALREFEN")]
        public string SecurityKey {
            get {
                return ((string)(this["SecurityKey"]));
            }
        }
    }
}
