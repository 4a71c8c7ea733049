// Stand-in for the Sage EBICS client library: the context of an EBICS order (who, where, which order, the keys and
// what the bank answered) and the protocol contract. The protocol itself talks to the local bank stand-in (EbicsBank).
using System;
using System.IO;

namespace Sage.Ebics
{
    /// <summary>
    /// Where an order stands. Initialisation: Ini, Hia and Hpb name the step to run (and, after the exchange, the step
    /// it stopped at); Standard means the keys are exchanged. Orders end with Success (Ok), WaitingSignature (OkSending)
    /// or Failure (Error). The other names are aliases used by other parts.
    /// </summary>
    public enum EbicsStatusEnum
    {
        Ini = 0, INI = Ini, SentIni = Ini, Start = Ini,
        Hia = 1, HIA = Hia, SentIne = Hia, Initialization = Hia,
        Hpb = 2, HPB = Hpb, Uninitialized = Hpb, Signed = Hpb,
        Standard = 3,
        Success = 4, Ok = Success,
        WaitingSignature = 5, OkSending = WaitingSignature,
        Failure = 6, Error = Failure,
    }

    /// <summary>Order parameters of a download: S for standard orders.</summary>
    public enum TypeOrderParamEnum { S }

    public enum SignatureDigestType { SHA256 }

    public interface IEbicsContext
    {
        string Url { get; set; }
        string HostId { get; set; }
        string PartnerId { get; set; }
        string UserId { get; set; }
        string SystemId { get; set; }
        string ProductId { get; set; }
        string ProductName { get; set; }
        string ProductLanguage { get; set; }
        bool TestMode { get; set; }
        DateTime TimeStamp { get; set; }
        string HttpLogFile { get; set; }
        string CountryCode { get; set; }
        bool UseSsl3 { get; set; }
        string ProxyUrl { get; set; }
        string ProxyPort { get; set; }
        string ProxyLogin { get; set; }
        string ProxyPwd { get; set; }

        EbicsStatusEnum Status { get; set; }
        string OrderType { get; set; }
        string[] OrderIds { get; set; }
        string FileType { get; set; }
        string AttributOrder { get; set; }
        TypeOrderParamEnum TypeOrderParam { get; set; }

        /// <summary>The user's certificates: PKCS#12 (with the X509…PassWord) or the certificate alone.</summary>
        byte[] UserSignatureCertificate { get; set; }
        byte[] UserEncryptionCertificate { get; set; }
        byte[] UserAuthenticationCertificate { get; set; }
        string X509SignaturePassWord { get; set; }
        string X509EncryptionPassWord { get; set; }
        string X509AuthenticationPassWord { get; set; }
        byte[] NewUserSignatureCertificate { get; set; }
        byte[] NewUserEncryptionCertificate { get; set; }
        byte[] NewUserAuthenticationCertificate { get; set; }
        string X509NewSignaturePassWord { get; set; }
        string X509NewEncryptionPassWord { get; set; }
        string X509NewAuthenticationPassWord { get; set; }
        string X509CertificateAssemblyString { get; set; }
        bool ExportPrivateKeySignature { get; set; }

        /// <summary>The bank's keys are X.509 certificates (base 64 text at HPB), else raw public keys.</summary>
        bool X509ServerCertificat { get; set; }
        byte[] ServerEncryptionCertificate { get; set; }
        byte[] ServerAuthenticationCertificate { get; set; }

        /// <summary>Signatures given with an upload (UserSignatureData documents): one signer (E) or two (A and B).</summary>
        string SignatureE { get; set; }
        string SignatureA { get; set; }
        string SignatureB { get; set; }

        string ResultCode { get; set; }
        string ResultLabel { get; set; }
        string TransactionID { get; set; }
        byte[] Nonce { get; set; }

        string ProtocolVersion { get; }
        void SetProtocolVersion(string version);
    }

    public interface IEbicsProtocol
    {
        void SetContext(IEbicsContext context);

        /// <summary>Runs the key initialisation from the context's step on: INI, HIA, then HPB.</summary>
        void ValidateContract(IEbicsContext context);

        /// <summary>Uploads an order: the data of the stream or of the file, with the order parameters (H003).</summary>
        void SendFile(IEbicsContext context, Stream data, Stream signature, string fileName, string orderParameters);

        void SendFile(IEbicsContext context, string fileName, string orderParameters);

        /// <summary>Downloads an order's data into the stream, between two dates when given.</summary>
        void GetFile(IEbicsContext context, Stream output, string from, string to, string orderParameters);

        void GetFile(IEbicsContext context, Stream output);

        /// <summary>The base 64 hash of the order that the external signature signs.</summary>
        string GetBase64HashFromFulOrder(IEbicsContext context);

        /// <summary>The signature document (UserSignatureData) of the data, by the key of the certificate given (or named).</summary>
        string CreateSignatureData(byte[] certificate, byte[] data, string userId, string partnerId, string password, SignatureDigestType digest);
    }

    public class EbicsContext : IEbicsContext
    {
        public string Url { get; set; }
        public string HostId { get; set; }
        public string PartnerId { get; set; }
        public string UserId { get; set; }
        public string SystemId { get; set; }
        public string ProductId { get; set; }
        public string ProductName { get; set; }
        public string ProductLanguage { get; set; }
        public bool TestMode { get; set; }
        public DateTime TimeStamp { get; set; } = DateTime.Now;
        public string HttpLogFile { get; set; }
        public string CountryCode { get; set; } = "FR";
        public bool UseSsl3 { get; set; }
        public string ProxyUrl { get; set; } = "";
        public string ProxyPort { get; set; }
        public string ProxyLogin { get; set; }
        public string ProxyPwd { get; set; }
        public EbicsStatusEnum Status { get; set; }
        public string OrderType { get; set; }
        public string[] OrderIds { get; set; } = new string[0];
        public string FileType { get; set; }
        public string AttributOrder { get; set; } = "DZHNN";
        public TypeOrderParamEnum TypeOrderParam { get; set; }
        public byte[] UserSignatureCertificate { get; set; }
        public byte[] UserEncryptionCertificate { get; set; }
        public byte[] UserAuthenticationCertificate { get; set; }
        public string X509SignaturePassWord { get; set; }
        public string X509EncryptionPassWord { get; set; }
        public string X509AuthenticationPassWord { get; set; }
        public byte[] NewUserSignatureCertificate { get; set; }
        public byte[] NewUserEncryptionCertificate { get; set; }
        public byte[] NewUserAuthenticationCertificate { get; set; }
        public string X509NewSignaturePassWord { get; set; }
        public string X509NewEncryptionPassWord { get; set; }
        public string X509NewAuthenticationPassWord { get; set; }
        public string X509CertificateAssemblyString { get; set; }
        public bool ExportPrivateKeySignature { get; set; } = true;
        public bool X509ServerCertificat { get; set; }
        public byte[] ServerEncryptionCertificate { get; set; }
        public byte[] ServerAuthenticationCertificate { get; set; }
        public string SignatureE { get; set; }
        public string SignatureA { get; set; }
        public string SignatureB { get; set; }
        public string ResultCode { get; set; }
        public string ResultLabel { get; set; }
        public string TransactionID { get; set; }
        public byte[] Nonce { get; set; }
        public string ProtocolVersion { get; private set; } = "H003";

        public void SetProtocolVersion( string version ) { ProtocolVersion = version; }
    }
}
