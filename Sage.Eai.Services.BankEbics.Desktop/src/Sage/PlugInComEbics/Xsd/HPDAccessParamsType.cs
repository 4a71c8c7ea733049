/*
 * Maps HPD access parameters for XmlSerializer. In output order, these are one or more URL
 * elements, then an Institute element, then a HostID element, then any child elements the class
 * does not model. Each URL carries its address and an optional valid_from timestamp.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://www.ebics.org/H003"), GeneratedCode("xsd", "2.0.50727.1432")]
    public class HPDAccessParamsType
    {
        /// <summary>
        /// This is a flat array: each entry becomes its own URL element, with no wrapper element
        /// around them.
        /// </summary>
        private HPDAccessParamsTypeURL[] uRLField;
        private string instituteField;
        private string hostIDField;
        private XmlElement[] anyField;

        [XmlElement("URL")]
        public HPDAccessParamsTypeURL[] URL
        {
            get
            {
                return this.uRLField;
            }
            set
            {
                this.uRLField = value;
            }
        }

        /// <summary>
        /// Written as an Institute element with the normalizedString schema type.
        /// </summary>
        [XmlElement(DataType="normalizedString")]
        public string Institute
        {
            get
            {
                return this.instituteField;
            }
            set
            {
                this.instituteField = value;
            }
        }

        /// <summary>
        /// Written as a HostID element with the token schema type.
        /// </summary>
        [XmlElement(DataType="token")]
        public string HostID
        {
            get
            {
                return this.hostIDField;
            }
            set
            {
                this.hostIDField = value;
            }
        }

        /// <summary>
        /// Unrecognised child elements are gathered here on read and written after HostID on write.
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
