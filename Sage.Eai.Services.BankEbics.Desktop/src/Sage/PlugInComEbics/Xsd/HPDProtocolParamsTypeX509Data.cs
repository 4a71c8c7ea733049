/*
 * Maps the anonymous X509Data flag element, which has supported and persistent attributes and
 * keeps any others. Each of the two flags is written only when it differs from its declared
 * default.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003")]
    public class HPDProtocolParamsTypeX509Data
    {
        /// <summary>
        /// Initialised to true to match DefaultValue(true), so an absent supported attribute reads
        /// as true.
        /// </summary>
        private bool supportedField = true;
        private XmlAttribute[] anyAttrField;
        /// <summary>
        /// Initialised to false to match DefaultValue(false), so an absent persistent attribute
        /// reads as false.
        /// </summary>
        private bool persistentField = false;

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
        /// Because of DefaultValue(false), the persistent attribute appears in output only when the
        /// value is true.
        /// </summary>
        [XmlAttribute, DefaultValue(false)]
        public bool persistent
        {
            get
            {
                return this.persistentField;
            }
            set
            {
                this.persistentField = value;
            }
        }

        /// <summary>
        /// Because of DefaultValue(true), the supported attribute appears in output only when the
        /// value is false.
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
