/*
 * Describes one permission entry. It has OrderTypes, AccountID and MaxAmount child elements plus
 * any unmodelled elements, all written in that order. It also has an optional AuthorisationLevel
 * attribute and keeps any other attributes. Without XmlElement attributes, OrderTypes and
 * MaxAmount map to elements named after their properties. A null string or object omits its
 * element.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [Serializable, DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), DesignerCategory("code"), XmlType(Namespace="http://www.ebics.org/H003")]
    public class UserPermissionType
    {
        /// <summary>
        /// Holds the whole OrderTypes element text as a single string.
        /// </summary>
        private string orderTypesField;
        private string accountIDField;
        /// <summary>
        /// The amount type that maps to the MaxAmount child element.
        /// </summary>
        private AmountType maxAmountField;
        private XmlElement[] anyField;
        /// <summary>
        /// An enum value, so it has no null state. Whether it is emitted depends on
        /// authorisationLevelFieldSpecified.
        /// </summary>
        private AuthorisationLevelType authorisationLevelField;
        private bool authorisationLevelFieldSpecified;
        private XmlAttribute[] anyAttrField;

        /// <summary>
        /// A plain string written as an OrderTypes element named after the property.
        /// </summary>
        public string OrderTypes
        {
            get
            {
                return this.orderTypesField;
            }
            set
            {
                this.orderTypesField = value;
            }
        }

        /// <summary>
        /// Written as an AccountID element with the token schema type.
        /// </summary>
        [XmlElement(DataType="token")]
        public string AccountID
        {
            get
            {
                return this.accountIDField;
            }
            set
            {
                this.accountIDField = value;
            }
        }

        /// <summary>
        /// Written as a MaxAmount element. A null value leaves the element out.
        /// </summary>
        public AmountType MaxAmount
        {
            get
            {
                return this.maxAmountField;
            }
            set
            {
                this.maxAmountField = value;
            }
        }

        /// <summary>
        /// Unrecognised child elements are gathered here and written after MaxAmount.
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

        /// <summary>
        /// The enum value is written as an attribute, but only while AuthorisationLevelSpecified is
        /// true.
        /// </summary>
        [XmlAttribute]
        public AuthorisationLevelType AuthorisationLevel
        {
            get
            {
                return this.authorisationLevelField;
            }
            set
            {
                this.authorisationLevelField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of the XML. XmlSerializer sets it true when it reads the
        /// attribute. Setting AuthorisationLevel alone writes nothing until this flag is set.
        /// </summary>
        [XmlIgnore]
        public bool AuthorisationLevelSpecified
        {
            get
            {
                return this.authorisationLevelFieldSpecified;
            }
            set
            {
                this.authorisationLevelFieldSpecified = value;
            }
        }

        /// <summary>
        /// Attributes other than AuthorisationLevel are collected here and written back.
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
    }
}
