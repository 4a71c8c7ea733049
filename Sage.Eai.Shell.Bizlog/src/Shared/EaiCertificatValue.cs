/*
 * Takes a snapshot of an X.509 certificate's descriptive fields and raw bytes, parsed from a byte
 * buffer, and keeps them in a serializable value object. The two constructors differ only in the
 * store location. CreateFormSerial searches the personal store by serial number and builds a value
 * from the match. LabelCertificat turns a value into a display label. Most setters are empty, so
 * only LocationStore can change after construction.
 */
using Eai.Shell.Model.Shared;
using System;
using System.Security.Cryptography.X509Certificates;

namespace Eai.Shell.Bizlog.Shared
{
	#region Class EaiCertificatValue
	[Serializable]
	public class EaiCertificatValue: IEaiCertificatValue
	{
		private StoreLocation            _locationStore;
		private string                   _storeName;
		private bool                     _hasPrivateKey;
		private string                   _issuer;
		private DateTime                 _notBefore;
		private DateTime                 _notAfter;
		private string                   _serialNumber;
		private string                   _subject;
		private string                   _signatureAlgorithm;
		private int                      _version;
		private string                   _handle;
		private byte[]                   _certificat;

		/// <summary>
		/// Constructeur
		/// </summary>
		public EaiCertificatValue(string storeName, byte[] bufcertificat)
		{
			// X509Certificate2 throws if the buffer is not a readable certificate, and then no
			// object is built.
			X509Certificate2 cert = new X509Certificate2(bufcertificat);
			
            _storeName = storeName;
            // Without an explicit location, the value is recorded as coming from the current
            // user's store.
            _locationStore = StoreLocation.CurrentUser;

			// récupération infomation du certificat
			_hasPrivateKey = cert.HasPrivateKey;
			_issuer = cert.Issuer;
			_notBefore = cert.NotBefore;
			_notAfter = cert.NotAfter;
			_serialNumber = cert.SerialNumber;
			_subject = cert.Subject;
			// Keeps the dotted OID text of the algorithm, not its friendly name.
			_signatureAlgorithm = cert.SignatureAlgorithm.Value;
			_version = cert.Version;
			_certificat = cert.RawData;
			// The handle is the native pointer of the certificate object created above, kept as
			// its decimal text.
			_handle = cert.Handle.ToString();
        }

		/// <summary>
		/// Same capture as the other constructor, but the caller chooses the store location.
		/// </summary>
		public EaiCertificatValue(string storeName, byte[] bufcertificat, StoreLocation locationStore)
		{
			X509Certificate2 cert = new X509Certificate2(bufcertificat);
			
            _storeName = storeName;
            _locationStore = locationStore;

			// récupération infomation du certificat
			_hasPrivateKey = cert.HasPrivateKey;
			_issuer = cert.Issuer;
			_notBefore = cert.NotBefore;
			_notAfter = cert.NotAfter;
			_serialNumber = cert.SerialNumber;
			_subject = cert.Subject;
			_signatureAlgorithm = cert.SignatureAlgorithm.Value;
			_version = cert.Version;
			_certificat = cert.RawData;
			_handle = cert.Handle.ToString();
		}

		#region Implementation Of IEaiCertificatValue

        public byte[] Certificat { get { return _certificat; } } 
        public StoreLocation LocationStore { get { return _locationStore; } set { _locationStore = value; } }
        /// <summary>
        /// The empty setters discard assignments, so these values come only from the constructor.
        /// </summary>
        public string Store { get { return _storeName; } set { } }
		public bool HasPrivateKey { get { return _hasPrivateKey; } set { } }
		public string Issuer { get { return _issuer; } set { } }
		public DateTime NotBefore { get { return _notBefore; } set { } }
		public DateTime NotAfter { get { return _notAfter; } set { } }
		public string SerialNumber { get { return _serialNumber; } set { } }
		public string Subject { get { return _subject; } set { } }
		public string SignatureAlgorithm { get { return _signatureAlgorithm; } set { } }
		public int Version { get { return _version; } set { } }
		public string Handle { get { return _handle; } }

        /// <summary>
        /// Returns null when no certificate matches. Every certificate is checked, so if several
        /// share the serial, the last one found wins. The comparison is exact, case-sensitive
        /// string equality.
        /// </summary>
        public static EaiCertificatValue CreateFormSerial(string serial)
        {
            EaiCertificatValue r = null;

            // Without a location argument, X509Store opens the current user's store.
            X509Store store = new X509Store(StoreName.My);
            store.Open(OpenFlags.ReadOnly);
            X509Certificate2Enumerator certEnum = store.Certificates.GetEnumerator();
            while (certEnum.MoveNext())
            {
                X509Certificate2 cert = certEnum.Current;

                if (cert.SerialNumber == serial)
                {
                    // Records the store name as "My" and, through the two-argument constructor,
                    // the location as CurrentUser.
                    r = new EaiCertificatValue(StoreName.My.ToString(), cert.RawData);
                }
            }
            store.Close();

            return r;
        }

        /// <summary>
        /// Returns null for a null argument. For issuer "O=Org, CN=Root CA", serial "01AB" and
        /// store "My", it gives "CN=Root CA/01AB/My".
        /// </summary>
        public static string LabelCertificat(EaiCertificatValue certificatValue)
        {
            if (certificatValue != null)
            {
                int positionCN = certificatValue.Issuer.IndexOf("CN");
                if (positionCN >= 0)
                {
                    return certificatValue.Issuer.Substring(positionCN) + "/" + certificatValue.SerialNumber + "/" + certificatValue.Store;
                }
                else
                {
                    // Without "CN", the order changes. "O=Org", "My" and "01AB" give
                    // "O=OrgMy/01AB".
                    return certificatValue.Issuer + certificatValue.Store + "/" + certificatValue.SerialNumber;
                }
            }

            return null;
        }


        #endregion
    }
	#endregion
}
