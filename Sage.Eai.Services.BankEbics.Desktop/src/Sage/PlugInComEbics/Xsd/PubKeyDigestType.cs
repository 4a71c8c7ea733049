/*
 * Maps a public key digest as an element with an Algorithm attribute and base64 text.
 * DataEncryptionInfoTypeEncryptionPubKeyDigest extends it with a Version attribute.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [Serializable, DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), XmlType(Namespace="http://www.ebics.org/H003")]
    public class PubKeyDigestType
    {
        private string algorithmField;
        private byte[] valueField;

        /// <summary>
        /// The algorithm identifier is written as an attribute with the anyURI schema type.
        /// </summary>
        [XmlAttribute(DataType="anyURI")]
        public string Algorithm
        {
            get
            {
                return this.algorithmField;
            }
            set
            {
                this.algorithmField = value;
            }
        }

        /// <summary>
        /// XmlSerializer base64-encodes the digest bytes into the element text and decodes them on
        /// read.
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
