/*
 * Holds a DataTransfer request block for XmlSerializer. It is an ordered mix of
 * DataEncryptionInfo, OrderData and SignatureData child elements, followed by any child elements
 * this class does not model.
 */
namespace Sage.PlugInComEbics.Xsd
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    [XmlType(Namespace="http://www.ebics.org/H003"), DebuggerStepThrough, DesignerCategory("code"), GeneratedCode("xsd", "2.0.50727.1432"), Serializable]
    public class DataTransferRequestType
    {
        private object[] itemsField;
        private XmlElement[] anyField;

        /// <summary>
        /// The element name picks the item type on read, and each item's runtime type picks the
        /// element name on write. OrderData maps to MyDataTransferRequestTypeOrderData, so its text
        /// stays a string and is not base64-decoded. Adding an item of any other type makes
        /// serialization throw.
        /// </summary>
        [XmlElement("DataEncryptionInfo", typeof(DataTransferRequestTypeDataEncryptionInfo)), XmlElement("OrderData", typeof(MyDataTransferRequestTypeOrderData)), XmlElement("SignatureData", typeof(DataTransferRequestTypeSignatureData))]
        public object[] Items
        {
            get
            {
                return this.itemsField;
            }
            set
            {
                this.itemsField = value;
            }
        }

        /// <summary>
        /// Unrecognised child elements are collected here on read and written back after Items on
        /// write.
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
