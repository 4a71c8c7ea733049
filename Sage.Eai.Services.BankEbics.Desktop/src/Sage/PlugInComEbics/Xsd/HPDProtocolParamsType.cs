/*
 * Groups HPD protocol parameters into one element tree. A Version block comes first, then five
 * flag elements each holding a supported attribute, then any unmodelled child elements. Properties
 * without attributes map to elements named after the property and are written in declaration
 * order. A null property is left out of the output. On read, a flag element that is missing leaves
 * its property null, rather than creating an object whose supported value is true.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, XmlType(Namespace="http://www.ebics.org/H003"), GeneratedCode("xsd", "2.0.50727.1432"), DesignerCategory("code"), DebuggerStepThrough]
    public class HPDProtocolParamsType
    {
        /// <summary>
        /// Holds the version strings that map to the Version child element.
        /// </summary>
        private HPDVersionType versionField;
        private HPDProtocolParamsTypeRecovery recoveryField;
        private HPDProtocolParamsTypePreValidation preValidationField;
        private HPDProtocolParamsTypeX509Data x509DataField;
        private HPDProtocolParamsTypeClientDataDownload clientDataDownloadField;
        private HPDProtocolParamsTypeDownloadableOrderData downloadableOrderDataField;
        private XmlElement[] anyField;

        /// <summary>
        /// Serialized as a Version element that holds the protocol, authentication, encryption and
        /// signature version children.
        /// </summary>
        public HPDVersionType Version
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

        /// <summary>
        /// A null value means no Recovery element is written. Callers must null-check before
        /// reading supported.
        /// </summary>
        public HPDProtocolParamsTypeRecovery Recovery
        {
            get
            {
                return this.recoveryField;
            }
            set
            {
                this.recoveryField = value;
            }
        }

        public HPDProtocolParamsTypePreValidation PreValidation
        {
            get
            {
                return this.preValidationField;
            }
            set
            {
                this.preValidationField = value;
            }
        }

        /// <summary>
        /// The only flag type here that also carries a persistent attribute.
        /// </summary>
        public HPDProtocolParamsTypeX509Data X509Data
        {
            get
            {
                return this.x509DataField;
            }
            set
            {
                this.x509DataField = value;
            }
        }

        public HPDProtocolParamsTypeClientDataDownload ClientDataDownload
        {
            get
            {
                return this.clientDataDownloadField;
            }
            set
            {
                this.clientDataDownloadField = value;
            }
        }

        public HPDProtocolParamsTypeDownloadableOrderData DownloadableOrderData
        {
            get
            {
                return this.downloadableOrderDataField;
            }
            set
            {
                this.downloadableOrderDataField = value;
            }
        }

        /// <summary>
        /// Collects child elements not matched by the six named properties, and writes them back
        /// after all of them.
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
