/*
 * Maps an anonymous inline element in the EBICS H003 namespace for XmlSerializer. It inherits the
 * Algorithm attribute and the base64 digest text from PubKeyDigestType, and adds a Version
 * attribute with the token schema type.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [Serializable, GeneratedCode("xsd", "2.0.50727.1432"), DebuggerStepThrough, XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003"), DesignerCategory("code")]
    public class DataEncryptionInfoTypeEncryptionPubKeyDigest : PubKeyDigestType
    {
        private string versionField;

        [XmlAttribute(DataType="token")]
        public string Version
        {
            get
            {
                return this.versionField;
            }
            set
            {
                this.versionField = value;
            }
        }
    }
}
