/*
 * Maps an anonymous OrderData element as raw bytes carried in base64 text, plus any attributes
 * found on it. DataTransferRequestType.Items maps its OrderData element to
 * MyDataTransferRequestTypeOrderData, not to this class.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003"), DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("xsd", "2.0.50727.1432"), Serializable]
    public class DataTransferRequestTypeOrderData
    {
        /// <summary>
        /// The class declares no named attributes, so every attribute on the element is kept here
        /// and written back.
        /// </summary>
        private XmlAttribute[] anyAttrField;
        private byte[] valueField;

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
        /// XmlSerializer base64-encodes these bytes into the element's text on write and decodes
        /// that text back into bytes on read.
        /// </summary>
        [XmlText(DataType="base64Binary")]
        public byte[] Value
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
