/*
 * Adds an authenticate attribute to the shared DataEncryptionInfoType for the request's anonymous
 * DataEncryptionInfo element in the H003 namespace.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [Serializable, GeneratedCode("xsd", "2.0.50727.1432"), DesignerCategory("code"), DebuggerStepThrough, XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003")]
    public class DataTransferRequestTypeDataEncryptionInfo : DataEncryptionInfoType
    {
        /// <summary>
        /// Starts as true, so a document without the attribute reads as true. The property has no
        /// DefaultValue, so the attribute is written on every save, whether true or false.
        /// </summary>
        private bool authenticateField = true;

        [XmlAttribute]
        public bool authenticate
        {
            get
            {
                return this.authenticateField;
            }
            set
            {
                this.authenticateField = value;
            }
        }
    }
}
