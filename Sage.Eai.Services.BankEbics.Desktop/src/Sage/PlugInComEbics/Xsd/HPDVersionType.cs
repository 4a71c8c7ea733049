/*
 * Lists version identifiers for protocol, authentication, encryption and signature in an HPD
 * block. Each one is a child element named after its property and written in declaration order.
 * Any unmodelled elements follow them.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, GeneratedCode("xsd", "2.0.50727.1432"), DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://www.ebics.org/H003")]
    public class HPDVersionType
    {
        private string protocolField;
        private string authenticationField;
        private string encryptionField;
        private object signatureField;
        private XmlElement[] anyField;

        /// <summary>
        /// A plain string written as a Protocol element. A null value omits the element.
        /// </summary>
        public string Protocol
        {
            get
            {
                return this.protocolField;
            }
            set
            {
                this.protocolField = value;
            }
        }

        /// <summary>
        /// Written as an Authentication element. A null value leaves the element out.
        /// </summary>
        public string Authentication
        {
            get
            {
                return this.authenticationField;
            }
            set
            {
                this.authenticationField = value;
            }
        }

        /// <summary>
        /// Written as an Encryption element. A null value leaves the element out.
        /// </summary>
        public string Encryption
        {
            get
            {
                return this.encryptionField;
            }
            set
            {
                this.encryptionField = value;
            }
        }

        /// <summary>
        /// Typed as object, so XmlSerializer writes an xsi:type that matches the runtime value. On
        /// read, the property receives whatever type that xsi:type names. Without an xsi:type, it
        /// receives an array of XML nodes.
        /// </summary>
        public object Signature
        {
            get
            {
                return this.signatureField;
            }
            set
            {
                this.signatureField = value;
            }
        }

        /// <summary>
        /// Child elements not matched by the four named properties are collected here and written
        /// last.
        /// </summary>
        [XmlAnyElement]
        public XmlElement[] Any
        {
            get
            {
                return this.anyField;
            }
            set
            {
                this.anyField = value;
            }
        }
    }
}
