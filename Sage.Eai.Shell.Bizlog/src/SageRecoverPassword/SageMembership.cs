namespace Eai.Shell.Bizlog.SageRecoverPassword {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.portal.example/SBF/v1/SagePortalMembership/")]
    public enum AuthenticationMethod {
        
        /// <remarks/>
        SageBasicMD5,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.6.1067.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.portal.example/SBF/v1/SagePortalMembership/")]
    public enum ServiceOpCoCodeEnum {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        Ciel,
        
        /// <remarks/>
        SageFrance,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1055.0")]
    public delegate void RecoverPasswordCompletedEventHandler(object sender, RecoverPasswordCompletedEventArgs e);
}
