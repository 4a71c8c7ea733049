/*
 * Maps the OrderData element chosen by DataTransferRequestType.Items. Its text is kept as an
 * undecoded string, and any attributes on it are kept too.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), DesignerCategory("code"), XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003")]
    public class MyDataTransferRequestTypeOrderData
    {
        /// <summary>
        /// Every attribute on the element lands here, since the class declares no named ones.
        /// </summary>
        private XmlAttribute[] anyAttrField;
        private string valueField;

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

        /// <summary>
        /// An empty DataType keeps the plain string mapping, so the text is neither base64-decoded
        /// on read nor encoded on write.
        /// </summary>
        [XmlText(DataType="")]
        public string Value
        {
            get
            {
                return this.valueField;
            }
            set
            {
                this.valueField = value;
            }
        }
    }
}
