namespace Sage.PlugInComEbics.Xsd
{
    using System.ComponentModel;
    using System.Xml;
    using System.Xml.Serialization;
    using System;

    // The EBICS H003 schema types that the classes of this folder derive from or hold.

    /// <summary>
    /// An account: its number, bank code and holder, with its currency and description.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://www.ebics.org/H003")]
    public class AccountType
    {
        public string AccountNumber { get; set; }
        public string BankCode { get; set; }
        public string AccountHolder { get; set; }
        [XmlAttribute]
        public string Currency { get; set; }
        [XmlAttribute]
        public string Description { get; set; }
    }

    /// <summary>
    /// An amount, written as the element's text, with its currency.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://www.ebics.org/H003")]
    public class AmountType
    {
        [XmlAttribute]
        public string Currency { get; set; }
        [XmlText]
        public decimal Value { get; set; }
    }

    /// <summary>
    /// Signature class of a signatory.
    /// </summary>
    [Serializable, XmlType(Namespace="http://www.ebics.org/H003")]
    public enum AuthorisationLevelType
    {
        E,
        A,
        B,
        T,
    }

    /// <summary>
    /// The hash of an order's data, for the version of the signature it goes with.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://www.ebics.org/H003")]
    public class DataDigestType
    {
        [XmlAttribute(DataType="token")]
        public string SignatureVersion { get; set; }
        [XmlText(DataType="base64Binary")]
        public byte[] Value { get; set; }
    }

    /// <summary>
    /// How the order data is encrypted: the digest of the bank's public key and the encrypted transaction key.
    /// </summary>
    [Serializable, DesignerCategory("code"), XmlType(Namespace="http://www.ebics.org/H003")]
    public class DataEncryptionInfoType
    {
        public DataEncryptionInfoTypeEncryptionPubKeyDigest EncryptionPubKeyDigest { get; set; }
        [XmlElement(DataType="base64Binary")]
        public byte[] TransactionKey { get; set; }
        [XmlAnyElement]
        public XmlElement[] Any { get; set; }
    }
}
