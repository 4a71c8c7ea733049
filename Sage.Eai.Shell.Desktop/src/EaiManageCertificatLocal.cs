using System;
using System.Security.Cryptography.X509Certificates;
using Eai.Shell.Model.Shared;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Reads certificates from the current user's Windows stores; every method opens its store
    /// read-only and closes it before returning.
    /// </summary>
    public static class EaiManageCertificatLocal
    {


        /// <summary>
        /// Appends matching certificates from one store to col and returns the same instance.
        /// withPrivateKey must equal HasPrivateKey exactly, so false selects only certificates
        /// without a key.
        /// </summary>
        public static EaiCertificatValueValueCollection GetX509Stores(EaiCertificatValueValueCollection col, StoreName nom, bool withPrivateKey, bool withExportKey)
        {
            X509Store store = new X509Store(nom);
            store.Open(OpenFlags.ReadOnly);
            // Counts entries after the add, but nothing reads this count.
            int i = col.Count;
            foreach (X509Certificate2 x in store.Certificates)
            {
                if (x.HasPrivateKey == withPrivateKey)
                {
                    // When withExportKey is true, the key must be exportable; the cast assumes an
                    // RSA CryptoAPI key and throws InvalidCastException for any other key type.
                    if (withExportKey == false || (x.PrivateKey != null && ((System.Security.Cryptography.RSACryptoServiceProvider)x.PrivateKey).CspKeyContainerInfo.Exportable == withExportKey))
                    {
                        i++;
                        col.Add(new Eai.Shell.Bizlog.Shared.EaiCertificatValue(nom.ToString(), x.RawData));
                    }
                }
            }

            store.Close();
            return col;
        }

        /// <summary>
        /// Returns the first certificate whose serial string equals serialNumber exactly, or null.
        /// Find tolerates spacing and case, so the loop keeps only exact matches; a serial written
        /// in lowercase therefore finds nothing.
        /// </summary>
        public static X509Certificate GetX509Certificat(string serialNumber, string store)
        {

           X509Certificate cert = null;
           X509Store _store = new X509Store(store);
           _store.Open(OpenFlags.ReadOnly);
           X509CertificateCollection findcerts = (X509CertificateCollection)_store.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);
          
            if (findcerts.Count > 0)
            {
                
                foreach (X509Certificate cer in findcerts)
                 {
                if (cer.GetSerialNumberString().Equals(serialNumber))
                {
                    cert = cer;

                    break;
                }
                
                 }
                
            }
            _store.Close();
            return cert;
        }

        public static Eai.Shell.Bizlog.Shared.EaiCertificatValue GetCertificatValue(string serialNumber, string store)
        {
          // The cast succeeds because the store collection holds X509Certificate2 objects.
          X509Certificate2 certificate = (X509Certificate2)GetX509Certificat(serialNumber, store);
          Eai.Shell.Bizlog.Shared.EaiCertificatValue returnValue=null;
           if (certificate != null) {returnValue= new Eai.Shell.Bizlog.Shared.EaiCertificatValue(store, certificate.RawData);}
          return returnValue;
        }

        public static Byte[] GetX509CertificatPkcs12(string serialNumber, string store)
        {
            X509Certificate2 certificate = (X509Certificate2)GetX509Certificat(serialNumber, store);

            if (certificate != null)
            {
             // The PFX is protected with a fixed password, and readers of these bytes must use the
             // same one. Export throws if the private key is not exportable.
             return certificate.Export(X509ContentType.Pfx,"test");
            }
            return null;
        }

    }
}
