/*
 * Works with the current user's Windows certificate stores. It reads certificates into
 * BkCertificatValue collections and finds one by serial number or by issuer CN. It exports a
 * certificate as DER, or as PFX under Pkcs12Password, and imports a Base64 PKCS#12 blob into a
 * store. It also prints a certificate letter with its SHA-256 hash. Stores are opened and closed
 * within the call that needs them.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using Eai.Services.BankEbics.Model.Bank;
using System.Security.Cryptography.X509Certificates;
using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Shell.Bizlog.Main;
using Ubiquis.Kernel.IO;


namespace Eai.Services.BankEbics.Bizlog.Bank
{
    public static class ManageCertificat
    {
        /// <summary>
        /// Protects the PKCS#12 exports handed to the EBICS context, which is given the same value;
        /// drawn at random for each run, so the exported key opens only with it.
        /// </summary>
        public static readonly string Pkcs12Password = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Appends to col without clearing it, adding one entry per certificate in the store whose
        /// HasPrivateKey equals withPrivateKey. True keeps only certificates with a key, false only
        /// those without, and the same collection is returned.
        /// </summary>
        public static BkCertificatValueValueCollection GetX509Stores(BkCertificatValueValueCollection col, StoreName nom, bool withPrivateKey)
        {  
            X509Store quickAccess = new X509Store(nom);
            quickAccess.Open(OpenFlags.ReadOnly);
           int Index = col.Count;
            foreach (X509Certificate2 cert in quickAccess.Certificates)
            {
                
                if (cert.HasPrivateKey == withPrivateKey)
                {
                    Index++;
                    col.Add(new BkCertificatValue(nom.ToString(),cert.RawData));
                }
            }
            quickAccess.Close();
            return col;
        }


        /// <summary>
        /// Builds a text letter holding the context fields, the certificate's DER bytes in Base64
        /// between BEGIN and END markers, their SHA-256 hash in hex, and blank Date and Signature
        /// lines. It saves the letter under the common folder's Banques\Certificat and returns its
        /// path.
        /// </summary>
        public static string FormatPrintCert(DateTime Date, string hostId, string bankName, string userId, string partnerId, string version, string label, BkCertificatValue cert)
        {
            System.Security.Cryptography.Oid alg = new System.Security.Cryptography.Oid(cert.SignatureAlgorithm);
            //libelle
            string entete = BkEBankEbicsStringBase.LabelLettreInitialisation + label + "\r\n\r\n";
            entete += "Date :" + Date.ToString("yy.MM.dd") + " \r\n";
            entete += "Time :" + Date.ToString("HH:mm.ss") + " \r\n";
            entete += "HostID :" + hostId + " \r\n";
            entete += "Banque :" + bankName + " \r\n";
            entete += "UserID :" + userId + " \r\n";
            entete += "PartnerID :" + partnerId + " \r\n";
            entete += "Version : " + version + "\r\n";
            //Cert et Cert Key 
            byte[] certRawData = cert.Certificat;
            X509Certificate2 cert2 = new X509Certificate2();
            cert2.Import(certRawData);
            cert2.GetRawCertDataString();
            byte[] bytes = cert2.Export(X509ContentType.Cert);
            string folder = EaiPreferences.CommonFolder + "\\Banques\\Certificat\\";
            // The doubled separator of the join is collapsed; the first character is kept, so a
            // network share's leading double backslash stays.
            folder = folder.Substring(0, 1) + folder.Substring(1).Replace(@"\\", @"\");

            string fileNew = null;

            // Date.ToString() follows the current culture, so ':' and '/' become '_' to fit a file
            // name, and a file already there is deleted first.
            fileNew = folder + bankName + "-" + label + "-" + Date.ToString().Replace(":", "_").Replace("/", "_") + ".TXT";

            if (System.IO.File.Exists(fileNew))
            {
                System.IO.File.Delete(fileNew);
            }
            //formatage en base64
            String clette = System.Convert.ToBase64String(bytes);
            entete = entete + "----------- BEGIN CERTIFICAT -------------\r\n";
            int ln = clette.Length;
            int j = 0;
            // The strict test keeps the last 1 to 64 characters for the line after the loop. For
            // example, 1000 characters give 15 full lines and a 40-character tail, and exactly 128
            // give one full line and a 64-character tail.
            for (; j + 64 < ln; j = j + 64)
            {
                entete = entete + clette.Substring(j, 64) + "\r\n";
            }
            entete = entete + clette.Substring(j, (ln - j)) + "\r\n";
            entete = entete + "------------ END CERTIFICAT --------------\r\n";
            // Hash
            entete = entete + " Hash du " + label + " (" + alg.FriendlyName + ")" + "\r\n";

            SHA256Managed sha = new SHA256Managed();
            byte[] signValue = sha.ComputeHash(bytes);
            ln = signValue.Length;
            j = 0;
            // SHA-256 yields 32 bytes, printed as hex pairs eight to a line, with a break before
            // bytes 0, 8, 16 and 24.
            while (j < ln)
            {
                if (j % 8 == 0)
                {
                    entete = entete + "\r\n";
                }
                entete = entete + signValue[j].ToString("X2") + " ";
                j++;
            }

            entete = entete + "\r\n\r\n\r\n\r\n\r\n\r\n\tDate      : \r\n\r\n\tSignature :";
            UbiFile.SaveText(fileNew, entete);
            return fileNew;
        }

        /// <summary>
        /// Find runs with validOnly false, so expired or untrusted certificates count. The loop
        /// then keeps the first one whose serial string equals serialNumber exactly, case included,
        /// and null is returned when none matches.
        /// </summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate GetX509Certificat(string serialNumber, string store)
        {
            X509Certificate cert = null;
            X509Store quickAccess = new X509Store(store);
            quickAccess.Open(OpenFlags.ReadOnly);
            X509CertificateCollection certificates = quickAccess.Certificates.Find(X509FindType.FindBySerialNumber, serialNumber, false);

            if (certificates.Count > 0)
            {
                foreach (X509Certificate certificate in certificates)
                {
                    if (certificate.GetSerialNumberString().Equals(serialNumber))
                    {
                        cert = certificate;
                        break;
                    }
                }
            }
            quickAccess.Close();
            return cert;

        }
        /// <summary>
        /// Wraps the match's DER bytes with the store name, or gives null when nothing matches.
        /// </summary>
        public static BkCertificatValue GetCertificatValue(string serialNumber, string store)
        {
            X509Certificate2 cert=(X509Certificate2) GetX509Certificat(serialNumber,store);
            BkCertificatValue b=null;
            if (cert!=null)
            {
                b= new BkCertificatValue(store, cert.RawData);
            }
            return b;
        }
        public static byte[] GetX509CertificatPkcs12(string serialNumber, string store)
        {
            X509Certificate2 cert = (X509Certificate2) GetX509Certificat(serialNumber, store);
            if (cert != null)
            {
                // Exports with the private key as PFX, protected by the run's password.
                return cert.Export(X509ContentType.Pfx, ManageCertificat.Pkcs12Password);
            }
            return null;
        }
        /// <summary>
        /// Exports the public certificate only, as DER, or gives null when nothing matches.
        /// </summary>
        public static byte[] GetX509CertificatWithoutPrivateKey(string serialNumber, string store)
        {
            X509Certificate2 cert = (X509Certificate2) GetX509Certificat(serialNumber, store);
            if (cert != null)
            {
                return cert.Export(X509ContentType.Cert);
            }
            return null;
        }

        /// <summary>
        /// raw is ASCII Base64 text of a PKCS#12 blob, which is opened with an empty password.
        /// Exportable keeps the key exportable for the later PFX export in GetX509CertificatPkcs12.
        /// The certificate is added to the store opened read-write, and the decoded bytes are
        /// returned.
        /// </summary>
        public static BkCertificatValue CreateX509CertificatFromBinary(byte[] raw,string store)
        {
            X509Certificate2 cert = new X509Certificate2();
            string sraw= System.Text.Encoding.ASCII.GetString(raw);
            raw = System.Convert.FromBase64String(System.Text.Encoding.ASCII.GetString(raw));
            cert = new X509Certificate2(raw, "", X509KeyStorageFlags.Exportable);
            if (cert != null)
            {
                X509Store store1 = new X509Store(store);
                store1.Open(OpenFlags.ReadWrite);
                store1.Add(cert);
                store1.Close();
                return  new BkCertificatValue(store, raw);
            }
            return null;
        }
        /// <summary>
        /// Matches on the issuer, not the subject, as a substring, so 'CN=Bank' also matches
        /// 'CN=BankTwo'. Returns the first hit in store order, or null.
        /// </summary>
        public static System.Security.Cryptography.X509Certificates.X509Certificate GetX509CertificatByName(string name,string store)
        {
            X509Certificate cert2=null;
            X509Store store1 = new X509Store(store);
            store1.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate cert in store1.Certificates)
            {
                if (cert.Issuer.Contains("CN="+name))
                {
                    cert2 = cert;
                    break;
                }
            }
            store1.Close();
            return cert2;
        }

    }

}
