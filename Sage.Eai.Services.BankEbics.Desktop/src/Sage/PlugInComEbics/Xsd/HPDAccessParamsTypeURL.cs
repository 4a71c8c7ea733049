/*
 * Maps one anonymous URL element. The address is the element's text, and an optional valid_from
 * timestamp is an attribute.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [Serializable, DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003"), DesignerCategory("code")]
    public class HPDAccessParamsTypeURL
    {
        private DateTime valid_fromField;
        private bool valid_fromFieldSpecified;
        private string valueField;

        /// <summary>
        /// The string becomes the element's text content, typed anyURI.
        /// </summary>
        [XmlText(DataType="anyURI")]
        public string Value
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

        /// <summary>
        /// This DateTime is emitted only when valid_fromSpecified is true.
        /// </summary>
        [XmlAttribute]
        public DateTime valid_from
        {
            get
            {
                return this.valid_fromField;
            }
            set
            {
                this.valid_fromField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. XmlSerializer writes valid_from only while the
        /// flag is true, and sets it true when it reads the attribute. Assigning valid_from alone
        /// therefore emits nothing.
        /// </summary>
        [XmlIgnore]
        public bool valid_fromSpecified
        {
            get
            {
                return this.valid_fromFieldSpecified;
            }
            set
            {
                this.valid_fromFieldSpecified = value;
            }
        }
    }
}
