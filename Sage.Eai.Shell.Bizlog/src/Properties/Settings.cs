/*
 * Exposes one application-scoped setting, a web service address, through a single shared settings
 * instance. The SOAP client in this document reads it when that client is constructed.
 */
namespace Eai.Shell.Bizlog.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "14.0.0" +
        ".0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        /// <summary>
        /// SettingsBase.Synchronized wraps the instance so that calls from several threads are
        /// serialized. Default returns this one instance every time.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.SettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        /// <summary>
        /// Application-scoped settings are read-only at run time, so the property has no setter. If
        /// configuration gives no value, the value in DefaultSettingValue is used.
        /// </summary>
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.SpecialSettingAttribute(global::System.Configuration.SpecialSetting.WebServiceUrl)]
        [global::System.Configuration.DefaultSettingValueAttribute("https://portal.example/webservice/SagePortalMembershipInternal.asmx")]
        public string Sage_Eai_Shell_Bizlog_SageRecoverPassword_SagePortalMembershipInternal {
            get {
                // The indexer key must match the property name exactly, or the lookup fails.
                return ((string)(this["Sage_Eai_Shell_Bizlog_SageRecoverPassword_SagePortalMembershipInternal"]));
            }
        }
    }
}
