/*
 * Maps a pre-validation request. In output order, it holds any number of DataDigest elements, then
 * any number of AccountAuthorisation elements, then any child elements the class does not model.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, DesignerCategory("code"), GeneratedCode("xsd", "2.0.50727.1432"), DebuggerStepThrough, XmlType(Namespace="http://www.ebics.org/H003")]
    public class PreValidationRequestType
    {
        private DataDigestType[] dataDigestField;
        private PreValidationAccountAuthType[] accountAuthorisationField;
        private XmlElement[] anyField;

        /// <summary>
        /// This is a flat array: each entry is its own DataDigest element, with no wrapper element.
        /// </summary>
        [XmlElement("DataDigest")]
        public DataDigestType[] DataDigest
        {
            get
            {
                return this.dataDigestField;
            }
            set
            {
                this.dataDigestField = value;
            }
        }

        /// <summary>
        /// Each entry becomes a separate AccountAuthorisation element, which holds account data
        /// plus an amount.
        /// </summary>
        [XmlElement("AccountAuthorisation")]
        public PreValidationAccountAuthType[] AccountAuthorisation
        {
            get
            {
                return this.accountAuthorisationField;
            }
            set
            {
                this.accountAuthorisationField = value;
            }
        }

        /// <summary>
        /// Unrecognised child elements are collected here and written after the account
        /// authorisations.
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
