namespace Sage.PlugInComEbics.Xsd {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.ebics.org/H003")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    public enum HVTOrderInfoTypeDescriptionType {
        
        /// <remarks/>
        Purpose,
        
        /// <remarks/>
        Details,
        
        /// <remarks/>
        Comment,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebics.org/H003")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    public enum TransactionPhaseType {
        
        /// <remarks/>
        Initialisation,
        
        /// <remarks/>
        Transfer,
        
        /// <remarks/>
        Receipt,
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.ebics.org/H003")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
    [System.SerializableAttribute()]
    public enum TransferType {
        
        /// <remarks/>
        Upload,
        
        /// <remarks/>
        Download,
    }
}
