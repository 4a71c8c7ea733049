// Stand-in for the Sage X.509 certificate library: makes self-signed X.509 v3 certificates with a new RSA key, for
// real, through Mono's own Mono.Security, and hands them back as PKCS#12 protected by the given password. Under Mono
// the certificate stores keep no private key on import, so the key is also kept where Mono's store looks for the key
// of a stored certificate (a key container named after the certificate's hash).
// A key is made again while a private value starts with a zero byte, which Mono's X509Certificate2 refuses (key lost).
using System;
using System.Collections;
using System.Security.Cryptography;
using Mono.Security.Cryptography;
using Mono.Security.X509.Extensions;
using MonoX509 = Mono.Security.X509;

namespace Sage.X509
{
    public enum SignatureAlgorithm { RSA = 0 }

    public enum KeyUsage { DigitalSignature = 0, kuDigitalSignature = DigitalSignature }

    /// <summary>What the certificate's key is for: signing orders (A005), authentication (X002) or encryption (E002).</summary>
    public enum CertificateUsage { ecuSigning, ecuAuthentication, ecuEncryption }

    public interface ICertificate
    {
        SignatureAlgorithm Algorithm { get; set; }
        string City { get; set; }
        CertificateUsage CertificateUsage { get; set; }
        string CommonName { get; set; }
        string Country { get; set; }
        string EmailAddress { get; set; }
        KeyUsage KeyUsage { get; set; }
        string Organization { get; set; }
        string OrganizationUnit { get; set; }
        string Password { get; set; }
        int RSAKeySize { get; set; }
        string State { get; set; }

        /// <summary>Makes the key pair and the certificate; Result then holds them as PKCS#12.</summary>
        void CreateCertificate();

        byte[] Result { get; }
    }

    public class X509V3Certificate : ICertificate
    {
        public SignatureAlgorithm Algorithm { get; set; }
        public string City { get; set; }
        public CertificateUsage CertificateUsage { get; set; }
        public string CommonName { get; set; }
        public string Country { get; set; }
        public string EmailAddress { get; set; }
        public KeyUsage KeyUsage { get; set; }
        public string Organization { get; set; }
        public string OrganizationUnit { get; set; }
        public string Password { get; set; }
        public int RSAKeySize { get; set; } = 2048;
        public string State { get; set; }
        public byte[] Result { get; private set; }

        public void CreateCertificate()
        {
            var subject = "CN=" + CommonName + ", OU=" + OrganizationUnit + ", O=" + Organization + ", L=" + City + ", S=" + State + ", C=" + Country;
            var usage = CertificateUsage == CertificateUsage.ecuEncryption ? KeyUsages.keyEncipherment | KeyUsages.dataEncipherment
                      : CertificateUsage == CertificateUsage.ecuSigning ? KeyUsages.digitalSignature | KeyUsages.nonRepudiation : KeyUsages.digitalSignature;
            RSA key;
            var raw = Make( subject, RSAKeySize, usage, out key );
            KeyStore.Keep( raw, key );
            Result = Pkcs12( raw, key, Password );
        }

        /// <summary>A self-signed certificate (SHA-256 with RSA, valid for three years) and its new key.</summary>
        internal static byte[] Make( string subject, int keySize, KeyUsages usage, out RSA key )
        {
            do
                key = new RSACryptoServiceProvider( keySize );
            while( _padded( key.ExportParameters( true ) ) );
            var serial = Guid.NewGuid().ToByteArray();
            serial[0] &= 0x7F;
            var builder = new MonoX509.X509CertificateBuilder( 3 )
                          {
                              SerialNumber = serial, IssuerName = subject, SubjectName = subject, SubjectPublicKey = key, Hash = "SHA256",
                              NotBefore = DateTime.Now.AddDays( -1 ), NotAfter = DateTime.Now.AddYears( 3 )
                          };
            builder.Extensions.Add( new KeyUsageExtension { KeyUsage = usage } );
            return builder.Sign( key );
        }

        static bool _padded( RSAParameters p )
        {
            return Array.Exists( new[] { p.D, p.P, p.Q, p.DP, p.DQ, p.InverseQ }, value => value[0] == 0 );
        }

        internal static byte[] Pkcs12( byte[] raw, RSA key, string password )
        {
            var pkcs12 = new MonoX509.PKCS12 { Password = password };
            pkcs12.AddCertificate( new MonoX509.X509Certificate( raw ) );
            pkcs12.AddPkcs8ShroudedKeyBag( key );
            return pkcs12.GetBytes();
        }
    }

    /// <summary>The private keys of the certificates made here, where Mono's certificate store finds them.</summary>
    static class KeyStore
    {
        static CspParameters _container( byte[] rawCertificate )
        {
            return new CspParameters { KeyContainerName = CryptoConvert.ToHex( new MonoX509.X509Certificate( rawCertificate ).Hash ) };
        }

        internal static void Keep( byte[] rawCertificate, RSA key )
        {
            var container = new KeyPairPersistence( _container( rawCertificate ) );
            container.KeyValue = key.ToXmlString( true );
            container.Save();
        }

        /// <summary>The private key kept for a certificate, or null.</summary>
        internal static RSA Find( byte[] rawCertificate )
        {
            var container = new KeyPairPersistence( _container( rawCertificate ) );
            if( !container.Load() )
                return null;
            var key = new RSACryptoServiceProvider();
            key.FromXmlString( container.KeyValue );
            return key;
        }
    }
}
