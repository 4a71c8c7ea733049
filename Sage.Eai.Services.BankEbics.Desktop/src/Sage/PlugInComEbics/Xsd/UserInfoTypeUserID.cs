/*
 * Maps the anonymous UserID element. The ID is the element's token text, and a Status attribute
 * goes with it.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [Serializable, DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("xsd", "2.0.50727.1432"), XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003")]
    public class UserInfoTypeUserID
    {
        private string statusField;
        private string valueField;

        /// <summary>
        /// Typed nonNegativeInteger in XML but held as a string here, so the number is stored and
        /// written as text.
        /// </summary>
        [XmlAttribute(DataType="nonNegativeInteger")]
        public string Status
        {
            get
            {
                return this.statusField;
            }
            set
            {
                this.statusField = value;
            }
        }

        /// <summary>
        /// The user ID is written as the element's text, with the token schema type.
        /// </summary>
        [XmlText(DataType="token")]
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
    }
}
