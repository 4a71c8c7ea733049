/*
 * Maps the request's anonymous SignatureData element, which carries signature bytes as base64 text
 * and an authenticate attribute.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [Serializable, GeneratedCode("xsd", "2.0.50727.1432"), DesignerCategory("code"), DebuggerStepThrough, XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003")]
    public class DataTransferRequestTypeSignatureData
    {
        /// <summary>
        /// Initialised to true, so a missing attribute reads as true. Without a DefaultValue, the
        /// attribute is always written.
        /// </summary>
        private bool authenticateField = true;
        private byte[] valueField;

        [XmlAttribute]
        public bool authenticate
        {
            get
            {
                return this.authenticateField;
            }
            set
            {
                this.authenticateField = value;
            }
        }

        /// <summary>
        /// The bytes are base64-encoded into the element text on write and decoded on read.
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
