/*
 * Describes one user for XmlSerializer. In declaration order, it holds a UserID element with a
 * status attribute, a Name element, any number of Permission elements, and then any child elements
 * the class does not model.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [XmlType(Namespace="http://www.ebics.org/H003"), Serializable, DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("xsd", "2.0.50727.1432")]
    public class UserInfoType
    {
        /// <summary>
        /// Holds both the user ID text and its Status attribute in one object.
        /// </summary>
        private UserInfoTypeUserID userIDField;
        private string nameField;
        private UserPermissionType[] permissionField;
        private XmlElement[] anyField;

        public UserInfoTypeUserID UserID
        {
            get
            {
                return this.userIDField;
            }
            set
            {
                this.userIDField = value;
            }
        }

        /// <summary>
        /// Written as a Name element with the normalizedString schema type.
        /// </summary>
        [XmlElement(DataType="normalizedString")]
        public string Name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }

        /// <summary>
        /// This is a flat array: each UserPermissionType becomes its own Permission element, with
        /// no wrapper element.
        /// </summary>
        [XmlElement("Permission")]
        public UserPermissionType[] Permission
        {
            get
            {
                return this.permissionField;
            }
            set
            {
                this.permissionField = value;
            }
        }

        /// <summary>
        /// Unrecognised child elements are collected here on read and written after the permissions
        /// on write.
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
