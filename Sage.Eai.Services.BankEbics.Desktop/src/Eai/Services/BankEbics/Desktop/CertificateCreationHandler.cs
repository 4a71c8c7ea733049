/*
 * Holds the names and organisation a wizard collects for the three EBICS certificates (signature,
 * authentication, encryption) and turns them into certificates. Setting a name or the organisation
 * discards the matching cached certificate, so the next GenerateCertiticat call creates only what
 * is missing or invalidated. Signature certificates are built locally by CreateAndRecordCertificat
 * and added to the user's personal store; the other two are created through the bank manager given
 * to the constructor. GenerateDefaultName can fill unset names before generation, and
 * CheckCertificatName looks up existing store entries by issuer.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;


namespace Eai.Services.BankEbics.Desktop
{
	public class CertificateCreationHandler : Ubiquis.Desktop.Wizard.IUbiWizardHandler
	{
		internal const string CertificateBeginPage = "CertificateBeginPage";
		internal const string CertificateInformationPage = "CertificateInformationPage";
		internal const string CertificateEndPage = "CertificateEndPage";

		#region Champs priv√©s
		private string _nomSignataire;
		private Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue _certificatSignataire;
		private string _nomAuthentification;
        private Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue _certificatAuthentification;
		private string _nomEncryption;
        private string _organisation;
		private Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue _certificatEncryption;

		private bool _hasDefaultCertificat;
		private bool _assingCertificatToDefaultSettting;
		private Eai.Services.BankEbics.Model.Bank.IBkEBankManager _manager;
		#endregion

		#region Constructeur
		public CertificateCreationHandler(bool hasDefaultCertificat, Eai.Services.BankEbics.Model.Bank.IBkEBankManager manager) {
			_manager = manager;
			_hasDefaultCertificat = hasDefaultCertificat;

			// Without a default certificate, the certificates created here are recorded as the
			// defaults unless a caller clears AssingCertificatToDefaultSettting; with one, the
			// caller must opt in.
			if (!_hasDefaultCertificat)
				_assingCertificatToDefaultSettting = true;
		}
		#endregion

		public virtual bool Cancel() { return true; }

		public virtual bool Finish()	{ return true; }

		/// <summary>
		/// Returns false here; the bank-creation handler overrides it to return true.
		/// </summary>
		internal virtual bool IsCreateBanck {
			get { return false; }
		}

		#region Propri√©t√©s publiques
		public string NomSignataire {
			get { return _nomSignataire; }
			set { 
				// string.Compare treats two nulls as equal, so reassigning the same name, or null
				// over null, keeps the cached certificate; any real change drops it so
				// GenerateCertiticat rebuilds it under the new name.
				if (string.Compare(_nomSignataire, value) != 0) {
					_nomSignataire = value; 
					if (_certificatSignataire != null) {
						_certificatSignataire = null;
					}
				}
			}
		}

		public string Organisation {
            get { return _organisation; }
            set {
                // The organisation goes into every certificate, so a change invalidates all three.
                if (string.Compare(_organisation, value) != 0) {
                    _organisation = value;
                    if (_certificatSignataire != null) {
                        _certificatSignataire = null;
                    }
                    if (_certificatAuthentification != null) {
						_certificatAuthentification = null;
					}
                    if (_certificatEncryption != null) {
						_certificatEncryption = null;
					}
                }
            }
        }

		public string NomAuthentification {
			get { return _nomAuthentification; }
			set {
				if (string.Compare(_nomAuthentification, value) != 0) {
					_nomAuthentification = value;
					if (_certificatAuthentification != null) {
						_certificatAuthentification = null;
					}
				}
			}
		}

		public string NomEncryption {
			get { return _nomEncryption; }
			set {
				if (string.Compare(_nomEncryption, value) != 0) {
					_nomEncryption = value;
					if (CertificatEncryption != null) {
						_certificatEncryption = null;
					}
				}
			}
		}


		public Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue CertificatSignataire {
			get { return _certificatSignataire; }
			set { _certificatSignataire = value; }
		}

		public Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue CertificatAuthentification {
			get { return _certificatAuthentification; }
			set { _certificatAuthentification = value; }
		}

        public Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue CertificatEncryption {
            get { return _certificatEncryption; }
            set { _certificatEncryption = value; }
		}

		public bool AssingCertificatToDefaultSettting {
			get { return _assingCertificatToDefaultSettting; }
			set { _assingCertificatToDefaultSettting = value; }
		}
		#endregion

		#region M√©thodes priv√©es
        /// <summary>
        /// Clears the three cached certificates without touching the certificate store, so
        /// certificates already added there stay in it.
        /// </summary>
        internal void RemoveCreateCertificat() {
            if (_certificatSignataire != null) {
                _certificatSignataire = null;
            }
            if (_certificatAuthentification != null) {
                _certificatAuthentification = null;
            }
            if (_certificatEncryption != null) {
                _certificatEncryption = null;
            }
        }

        /// <summary>
        /// Each certificate is created only when its slot is empty and its name is non-empty, so a
        /// second call with unchanged names creates nothing new. When the manager returns null it
        /// fills r with a message that is shown to the user, and the slot stays null.
        /// </summary>
        public void GenerateCertiticat() {
            string r = "";

            if (_certificatSignataire == null && !String.IsNullOrEmpty(_nomSignataire))
                _certificatSignataire = CreateAndRecordCertificat(_nomSignataire, _organisation, Sage.X509.CertificateUsage.ecuSigning);

            if (_certificatAuthentification == null && !String.IsNullOrEmpty(_nomAuthentification)) {
                _certificatAuthentification = (Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue)_manager.CreateAndRecordCertificat(_nomAuthentification, _organisation, Sage.X509.CertificateUsage.ecuAuthentication, ref r);
                if (_certificatAuthentification == null)
					Ubiquis.Desktop.Forms.UbiAlert.Error(r);
            }

            if (_certificatEncryption == null && !String.IsNullOrEmpty(_nomEncryption)) {
                _certificatEncryption = (Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue)_manager.CreateAndRecordCertificat(_nomEncryption, _organisation, Sage.X509.CertificateUsage.ecuEncryption, ref r);
                if (_certificatEncryption == null)
					Ubiquis.Desktop.Forms.UbiAlert.Error(r);
            }
        }

        /// <summary>
        /// Proposes fixed names only for names still null, and only when no matching certificate is
        /// found; the signature name is checked against the local store by CheckCertificatName, the
        /// other two through the manager. Because it goes through the property setters, a name it
        /// sets also clears that slot's certificate.
        /// </summary>
        internal void GenerateDefaultName() {
            if (NomSignataire == null && CheckCertificatName("EbicsSignature") == false)
                NomSignataire = "EbicsSignature";

            if (NomAuthentification == null && _manager.CheckCertificatName("EbicsAuthentification") == false)
                NomAuthentification = "EbicsAuthentification";

            if (NomEncryption == null && _manager.CheckCertificatName("EbicsChiffrement") == false)
                NomEncryption = "EbicsChiffrement";
        }

		/// <summary>
		/// Opens the current user's personal store and reports whether any certificate's Issuer
		/// ends with "CN=" + name; for example "EbicsSignature" matches an issuer ending in
		/// "CN=EbicsSignature". An error while enumerating is logged and the result found so far is
		/// returned.
		/// </summary>
		internal static bool CheckCertificatName(string name) {
			string nname = "CN=" + name;
			bool found = false;

			X509Store store = new X509Store("My");
			store.Open (OpenFlags.ReadWrite );

			try {
				foreach (X509Certificate2 certificat in store.Certificates) {
					if (certificat.Issuer.EndsWith(nname)) {
						found = true;
						break;
					}
				}
			} catch (Exception ex) {
				Ubiquis.Kernel.Core.UbiLog.Exception(ex);
			}
        
			store.Close(); 

            return found;
        }

        /// <summary>
        /// Builds a 2048-bit RSA certificate for the given usage, imports the result into the
        /// current user's personal store with an exportable, persisted key, then reads it back by
        /// serial number to wrap its raw bytes in a BkCertificatValue tagged with the store name
        /// "My".
        /// </summary>
        internal static Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue CreateAndRecordCertificat(string name, string organisation, Sage.X509.CertificateUsage usage) {
            Sage.X509.ICertificate cert = Bizlog.Bank.ImplementObjetX509Certificat.NewEbicsContext();
            cert.Algorithm = Sage.X509.SignatureAlgorithm.RSA;
            cert.City = "City";
            cert.CertificateUsage = usage;
            cert.CommonName = name;
            cert.Country = "FRANCE";
            cert.EmailAddress = "EmailAddress@moi.moi";
            cert.KeyUsage = Sage.X509.KeyUsage.kuDigitalSignature;
            cert.Organization = organisation;
            cert.OrganizationUnit = organisation;
            byte[] randomBytes = new byte[4];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
                rng.GetBytes(randomBytes);
            // The mask clears the top bit, so the password is the decimal text of a value from 0
            // to 2147483647; for example bytes FF FF FF FF give 0xFFFFFFFF, masked to 0x7FFFFFFF,
            // which is "2147483647". The same password is given to CreateCertificate and used to
            // open cert.Result below.
            string password = (BitConverter.ToUInt32(randomBytes, 0) & 0x7FFFFFFF).ToString();
            cert.Password = password;
            cert.RSAKeySize = 2048;
            cert.State = "FRANCE";
            cert.CreateCertificate();

            X509Certificate2 x509 = new X509Certificate2();
            try {
                x509 = new X509Certificate2(cert.Result, password, X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            } catch (Exception ex) {
                Ubiquis.Kernel.Core.UbiLog.Exception(ex);
                Ubiquis.Desktop.Forms.UbiAlert.Error(ex);
            }

            X509Store store = new X509Store("My");
            store.Open(OpenFlags.ReadWrite);
            store.Add(x509);

            string serialNumber = x509.SerialNumber;
            Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue retVal = null;
            // If several store entries share the serial number the last one found is returned; if
            // none does, the result is null.
            foreach (X509Certificate2 certificat in store.Certificates) {
                if (String.Equals(certificat.SerialNumber, serialNumber, StringComparison.InvariantCulture)) {
                    retVal = new Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue(StoreName.My.ToString(), certificat.RawData);
                }
            }

            store.Close();

            return retVal;
        }

        /// <summary>
        /// Removes the given certificate from the current user's personal store; a failure is
        /// logged rather than thrown.
        /// </summary>
        internal void DeleteCertificat(X509Certificate2 certificat) {
            X509Store store = new X509Store("My");
            store.Open(OpenFlags.ReadWrite);
            try {
                store.Remove(certificat);
            } catch (Exception ex) {
                Ubiquis.Kernel.Core.UbiLog.Exception(ex);
            }
            store.Close();
        }
		#endregion
	}
}
