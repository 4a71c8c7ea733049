/*
 * Takes a certificate as raw bytes, parses it once with X509Certificate2 and copies its
 * descriptive fields into plain serializable fields, so the value can be passed around without
 * keeping the certificate object. CreateFormSerial builds one from the current user's personal
 * store by serial number, and LabelCertificat turns a value into a short display label.
 */
using System;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Model.Bank;
using System.Security.Cryptography.X509Certificates;

namespace Eai.Services.BankEbics.Bizlog.Bank
{
    [Serializable]
    public class BkCertificatValue : IBkCertificatValue
    {
        private String _storeName;
        private Boolean _hasPrivateKey;
        private String _issuer;
        private DateTime _notBefore;
        private DateTime _notAfter;
        private String _serialNumber;
        private String _subject;
        private String _signatureAlgorithm;
        private Int32 _version;
        private String _handle;
        private Byte[] _certificat;
                
        public BkCertificatValue(string storeName,  byte[] bufcertificat) 
        {
            // The byte array is parsed here; bytes that are not a readable certificate make the
            // constructor throw before any field is set.
            X509Certificate2 objCertif = new X509Certificate2(bufcertificat);
            
            _storeName = storeName;
            _hasPrivateKey = objCertif.HasPrivateKey;
            _issuer = objCertif.Issuer;
            _notBefore = objCertif.NotBefore;
            _notAfter = objCertif.NotAfter;
            _serialNumber = objCertif.SerialNumber;
            _subject = objCertif.Subject;
            _signatureAlgorithm = objCertif.SignatureAlgorithm.Value;
            _version = objCertif.Version;
            // RawData is taken from the parsed certificate rather than keeping bufcertificat, so
            // Certificat returns the certificate's own encoded bytes.
            _certificat = objCertif.RawData;
            // Only the handle's text is stored; the X509Certificate2 object is kept in no field.
            _handle = objCertif.Handle.ToString();
        }
        
        public byte[] Certificat {
            get { return _certificat; }
        }
        
         public String Store 
        { 
            // The setter discards its value, so Store always returns the name given to the
            // constructor; every other property with an empty setter behaves the same way.
            set { }
            get { return _storeName; }
        }

        public Boolean HasPrivateKey 
        { 
            set { }
            get { return _hasPrivateKey; }
        }

        public String Issuer 
        { 
            set { }
            get { return _issuer; }
        }

        public DateTime NotBefore 
        { 
            set { }
            get { return _notBefore; }
        }

        public DateTime NotAfter 
        { 
            set { }
            get { return _notAfter; }
        }

        public String SerialNumber 
        { 
            set { }
            get { return _serialNumber; }
        }

        public String Subject 
        { 
            set { }
            get { return _subject; }
        }

        public String SignatureAlgorithm 
        { 
            set { }
            get { return _signatureAlgorithm; }
        }
        
        public Int32 Version 
        { 
            set { }
            get { return _version; }
        }
        
        public String Handle
        {
            get { return _handle; }
        }
        
        /// <summary>
        /// Opens the current user's My store read-only and compares each certificate's SerialNumber
        /// to serial with exact, case-sensitive string equality; returns null when nothing matches.
        /// </summary>
        public static BkCertificatValue CreateFormSerial(String serial)
        {
            BkCertificatValue objRet = null;
            X509Store store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            var enu = store.Certificates.GetEnumerator();
            while(enu.MoveNext())
            {
                X509Certificate2 objCertif = enu.Current ;
                // The loop does not stop at a match, so if several certificates share the serial,
                // the last one enumerated wins.
                if(objCertif.SerialNumber == serial)
                {
                  objRet = new BkCertificatValue ("My", objCertif.RawData);
                }
            }
            store.Close();
            return objRet;
        }
        
        /// <summary>
        /// Example: Issuer "OU=Test, CN=Root", serial "01AB", store "My" gives "CN=Root/01AB/My";
        /// with no "CN", Issuer "O=Org" gives "O=OrgMy/01AB", with store and serial in the other
        /// order. A null argument returns null.
        /// </summary>
        public static string LabelCertificat(BkCertificatValue certificatValue)
        {
            if(null != certificatValue){
                int indx = certificatValue.Issuer.IndexOf("CN");
                if(indx >=0){
                    return certificatValue.Issuer.Substring(indx) + "/" + certificatValue.SerialNumber + "/" + certificatValue.Store ;
                }
                return certificatValue.Issuer + certificatValue.Store + "/" + certificatValue.SerialNumber ;
            }
            return null;
        }
   }
}
