/*
 * Maps the anonymous PreValidation flag element, which has a supported attribute and keeps any
 * other attributes.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, GeneratedCode("xsd", "2.0.50727.1432"), XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003"), DesignerCategory("code"), DebuggerStepThrough]
    public class HPDProtocolParamsTypePreValidation
    {
        /// <summary>
        /// Initialised to true to match DefaultValue(true), so a missing attribute reads as true.
        /// </summary>
        private bool supportedField = true;
        private XmlAttribute[] anyAttrField;

        /// <summary>
        /// Attributes other than supported are collected here on read and emitted on write.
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
        /// Because of DefaultValue(true), the attribute is left out while the value is true, so
        /// only false is written.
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
