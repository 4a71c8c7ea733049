/*
 * Maps the anonymous ClientDataDownload flag element, which has a supported attribute and keeps
 * any other attributes.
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
    public class HPDProtocolParamsTypeClientDataDownload
    {
        /// <summary>
        /// Initialised to true to match DefaultValue(true), so an absent attribute reads as true.
        /// </summary>
        private bool supportedField = true;
        private XmlAttribute[] anyAttrField;

        /// <summary>
        /// Attributes other than supported are kept here and written back.
        /// </summary>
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
        /// Because of DefaultValue(true), XmlSerializer omits the attribute while the value is
        /// true, so only false ever appears in output.
        /// </summary>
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
