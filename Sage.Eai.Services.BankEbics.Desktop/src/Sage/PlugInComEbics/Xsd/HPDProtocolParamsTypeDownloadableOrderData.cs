namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [GeneratedCode("xsd", "2.0.50727.1432"), DesignerCategory("code"), DebuggerStepThrough, XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003"), Serializable]
    public class HPDProtocolParamsTypeDownloadableOrderData
    {
        private bool supportedField = true;
        private XmlAttribute[] anyAttrField;

        [XmlAnyAttribute]
        public XmlAttribute[] AnyAttr
        {
            get
            {
                return this.anyAttrField;
            }
            set
            {
                this.anyAttrField = value;
            }
        }

        [XmlAttribute, DefaultValue(true)]
        public bool supported
        {
            get
            {
                return this.supportedField;
            }
            set
            {
                this.supportedField = value;
            }
        }
    }
}
