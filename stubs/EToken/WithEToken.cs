// Stand-in for the smart-card (e-token) signature device: there is no card reader here, so every key check gives up and
// nothing is signed.
using System.Security.Cryptography.X509Certificates;
using Eai.Services.BankEbics.InterfaceSignatureExterne;

namespace Eai.Services.BankEbics.WithEToken
{
    public class WithEToken : ISignatureExterne
    {
        /// <summary>2: no device holds the key, the signature is given up.</summary>
        public int VerifyKeyFor( string serialNumber, int tentative, string certificatFile, int mode ) { return 2; }

        public bool IsCryptoUsing() { return false; }

        public byte[] SignData( byte[] data, string serialNumber ) { return null; }

        public string CreateSignatureData( X509Certificate2 certificat, byte[] data, string userId, string partnerId, string password ) { return null; }

        public string CreateSignatureHash( X509Certificate2 certificat, byte[] hash, string userId, string partnerId, string password ) { return null; }
    }
}
