/*
 * Maps an anonymous OrderData element in a DataTransfer response. The element's text is kept as an
 * undecoded string, and any attributes on it are kept as well.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003"), DesignerCategory("code"), GeneratedCode("xsd", "2.0.50727.1432"), DebuggerStepThrough]
    public class DataTransferResponseTypeOrderData
    {
        /// <summary>
        /// All attributes on the element land here, because no named ones are declared.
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
        /// An empty DataType keeps the plain string mapping, so the text passes through unchanged
        /// in both directions and no base64 conversion is done.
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
