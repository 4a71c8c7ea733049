/*
 * Maps the anonymous Recovery flag element, which has a supported attribute and keeps any other
 * attributes.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, GeneratedCode("xsd", "2.0.50727.1432"), DebuggerStepThrough, XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003"), DesignerCategory("code")]
    public class HPDProtocolParamsTypeRecovery
    {
        private bool supportedField;
        private XmlAttribute[] anyAttrField;

        /// <summary>
        /// Sets supported to true in the constructor. This matches DefaultValue(true), so a
        /// document without the attribute reads as true.
        /// </summary>
        public HPDProtocolParamsTypeRecovery()
        {
            this.supportedField = true;
        }

        /// <summary>
        /// Attributes other than supported are kept here across read and write.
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
        /// Because of DefaultValue(true), the attribute is omitted while the value is true. Only a
        /// false value shows up in output.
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
