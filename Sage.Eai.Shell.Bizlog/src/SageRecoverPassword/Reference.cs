namespace Eai.Shell.Bizlog.SageRecoverPassword {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SagePortalMembershipInternalSoap", Namespace="http://www.sage.com/SBF/v1/SagePortalMembership/")]
    public class SagePortalMembershipInternal : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private AuthenticationHeader authenticationHeaderValueField;
        
        private EnvironmentHeader environmentHeaderValueField;
        
        private System.Threading.SendOrPostCallback RecoverPasswordOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public SagePortalMembershipInternal() {
            this.Url = Eai.Shell.Bizlog.Properties.Settings.Default.Sage_Eai_Shell_Bizlog_SageRecoverPassword_SagePortalMembershipInternal;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public AuthenticationHeader AuthenticationHeaderValue {
            get {
                return this.authenticationHeaderValueField;
            }
            set {
                this.authenticationHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public EnvironmentHeader EnvironmentHeaderValue {
            get {
                return this.environmentHeaderValueField;
            }
            set {
                this.environmentHeaderValueField = value;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event RecoverPasswordCompletedEventHandler RecoverPasswordCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.sage.com/SBF/v1/SagePortalMembership/RecoverPassword", RequestNamespace="http://www.sage.com/SBF/v1/SagePortalMembership/", ResponseNamespace="http://www.sage.com/SBF/v1/SagePortalMembership/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RecoverPassword(string emailAddress, string serialNumber, ServiceOpCoCodeEnum opco) {
            object[] results = this.Invoke("RecoverPassword", new object[] {
                        emailAddress,
                        serialNumber,
                        opco});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RecoverPasswordAsync(string emailAddress, string serialNumber, ServiceOpCoCodeEnum opco) {
            this.RecoverPasswordAsync(emailAddress, serialNumber, opco, null);
        }
        
        /// <remarks/>
        public void RecoverPasswordAsync(string emailAddress, string serialNumber, ServiceOpCoCodeEnum opco, object userState) {
            if ((this.RecoverPasswordOperationCompleted == null)) {
                this.RecoverPasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRecoverPasswordOperationCompleted);
            }
            this.InvokeAsync("RecoverPassword", new object[] {
                        emailAddress,
                        serialNumber,
                        opco}, this.RecoverPasswordOperationCompleted, userState);
        }
        
        private void OnRecoverPasswordOperationCompleted(object arg) {
            if ((this.RecoverPasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RecoverPasswordCompleted(this, new RecoverPasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sage.com/SBF/v1/SagePortalMembership/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.sage.com/SBF/v1/SagePortalMembership/", IsNullable=false)]
    public class AuthenticationHeader : System.Web.Services.Protocols.SoapHeader {
        
        private AuthenticationMethod authenticationMethodField;
        
        private string loginField;
        
        private string seedField;
        
        private System.DateTime stampField;
        
        private string signatureField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        public AuthenticationMethod AuthenticationMethod {
            get {
                return this.authenticationMethodField;
            }
            set {
                this.authenticationMethodField = value;
            }
        }
        
        /// <remarks/>
        public string Login {
            get {
                return this.loginField;
            }
            set {
                this.loginField = value;
            }
        }
        
        /// <remarks/>
        public string Seed {
            get {
                return this.seedField;
            }
            set {
                this.seedField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime Stamp {
            get {
                return this.stampField;
            }
            set {
                this.stampField = value;
            }
        }
        
        /// <remarks/>
        public string Signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.sage.com/SBF/v1/SagePortalMembership/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.sage.com/SBF/v1/SagePortalMembership/", IsNullable=false)]
    public class EnvironmentHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string cultureField;
        
        private string configurationField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        /// <remarks/>
        public string Culture {
            get {
                return this.cultureField;
            }
            set {
                this.cultureField = value;
            }
        }
        
        /// <remarks/>
        public string Configuration {
            get {
                return this.configurationField;
            }
            set {
                this.configurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RecoverPasswordCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RecoverPasswordCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
