/*
 * Adds an authenticate attribute to the shared DataEncryptionInfoType for a response's anonymous
 * DataEncryptionInfo element in the H003 namespace.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;

    [Serializable, DesignerCategory("code"), DebuggerStepThrough, GeneratedCode("xsd", "2.0.50727.1432"), XmlType(AnonymousType=true, Namespace="http://www.ebics.org/H003")]
    public class DataTransferResponseTypeDataEncryptionInfo : DataEncryptionInfoType
    {
        /// <summary>
        /// Starts as true, so an absent attribute reads as true. The property has no DefaultValue,
        /// so the attribute is written every time.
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
