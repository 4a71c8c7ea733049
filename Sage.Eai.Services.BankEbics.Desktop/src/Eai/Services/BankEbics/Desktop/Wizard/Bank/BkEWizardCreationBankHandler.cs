/*
 * Drives the bank-creation wizard: it extends the certificate handler with the bank being created,
 * the bank manager and a bank directory read from Annuaire.xml in the common application data
 * folder. The constructor reads the three default certificates kept in the preferences and decides
 * whether the wizard must create certificates. Finish writes the serial numbers of the
 * certificates held by the base class back into those preferences when
 * AssingCertificatToDefaultSettting is set. Pages read the directory through Banques and
 * HasBanque, and the defaults through the internal properties.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.Xml.Serialization;


using Eai.Services.BankEbics.Model.Bank;

using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model;
using Eai.Shell.Model.Services;
using Eai.Shell.Bizlog;

using Ubiquis.Kernel;
using Ubiquis.Kernel.Core;
using Ubiquis.Desktop;
using Ubiquis.Desktop.Wizard;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.BankEbics.Desktop.Wizard.Bank {
    public class BkEWizardCreationBankHandler : CertificateCreationHandler, BankCreationHandler {
        #region Champs priv√©s
        
        private Eai.Services.BankEbics.Model.Bank.BanquesEbics _banques;
		private Eai.Services.BankEbics.Model.Bank.IBkEBankManager _banckManager;
		private Eai.Services.BankEbics.Model.Bank.BkEBankEbics _banck;

		private bool _wizardCreateCertificat;

		private bool _useDefaultCertificat;
		private bool _enabledDefaultCertificat;
		private Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue _defaultAuthentification;
		private Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue _defaultChiffrement;
		private Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue _defaultSignature;

        #endregion

        #region Constructeur
		public BkEWizardCreationBankHandler(Eai.Services.BankEbics.Model.Bank.IBkEBankManager banckManager, Eai.Services.BankEbics.Model.Bank.BkEBankEbics banck) 
			: base(false, banckManager) {
			_defaultAuthentification = Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue.CreateFormSerial(Eai.Shell.Bizlog.Main.EaiPreferences.DefaultCertificatAuthentification);
			_defaultChiffrement = Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue.CreateFormSerial(Eai.Shell.Bizlog.Main.EaiPreferences.DefaultCertificatEncryption);
			_defaultSignature = Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue.CreateFormSerial(Eai.Shell.Bizlog.Main.EaiPreferences.DefaultCertificatSignataire);

			// Certificate creation is switched on only when no default exists at all; with one or
			// two defaults set it stays off while HasDefaultCertificat is still false.
			if (_defaultAuthentification == null && _defaultChiffrement == null && _defaultSignature == null)
				_wizardCreateCertificat = true;

			_banckManager = banckManager;
			_banck = banck;

			_banques = LoadBanqueInformation(UbiApplicationData.CommonFolder + @"\Banques\Annuaire.xml");
            if (_banques != null) {
                String nom;
                foreach (Eai.Services.BankEbics.Model.Bank.BanquesEbicsBanque banque in _banques.Banques) {
                    // Trim drops surrounding whitespace and Replace removes the "\n\r" pair inside
                    // the name, so "A\n\rB " becomes "AB".
                    nom = banque.Nom.Trim();
                    nom = nom.Replace("\n\r", "");
                    banque.Nom = nom;
                }
            }
		}

		/// <summary>
		/// Returns null when the file does not exist, which HasBanque then reports as false. DTD
		/// content is ignored and no resolver is set, so no external resource is fetched while
		/// reading.
		/// </summary>
		private BanquesEbics LoadBanqueInformation(String fileName) {
			BanquesEbics banques = null;

			if (File.Exists(fileName)) {
				using (XmlTextReader reader = new XmlTextReader(fileName)) {
					reader.DtdProcessing = DtdProcessing.Ignore;
					reader.XmlResolver = null;
					XmlSerializer serializer = new XmlSerializer(typeof(BanquesEbics));
					banques = (BanquesEbics)serializer.Deserialize(reader);
				}
			}
			return banques;
		}
        #endregion

		internal override bool IsCreateBanck  { get { return true; } }

		public override bool Finish() {
			if (AssingCertificatToDefaultSettting)
				_saveDefaultCertificat();
			return true;
		}

		/// <summary>
		/// Each preference is written only for a certificate that is set, so an empty slot keeps
		/// its previous default.
		/// </summary>
		private void _saveDefaultCertificat() {
			if (CertificatAuthentification != null)
				EaiPreferences.DefaultCertificatAuthentification = CertificatAuthentification.SerialNumber;
			if (CertificatEncryption != null)
                EaiPreferences.DefaultCertificatEncryption = CertificatEncryption.SerialNumber;
			if (CertificatSignataire!= null)
				EaiPreferences.DefaultCertificatSignataire = CertificatSignataire.SerialNumber;
		}

		#region Propri√©t√©s publiques
		public bool HasBanque { get { return _banques != null; } }
		public BanquesEbics Banques { get { return _banques; } }
		#endregion

        public override bool Cancel() {
            return true;
        }

		#region Propri√©t√©s internes

		internal bool WizardCreateCertificat { get { return _wizardCreateCertificat; } set { _wizardCreateCertificat = value; } }

		internal Eai.Services.BankEbics.Model.Bank.IBkEBankManager BanckManager { get { return _banckManager; } }
		internal Eai.Services.BankEbics.Model.Bank.BkEBankEbics Banck { get { return _banck; } }

		/// <summary>
		/// True only when all three defaults were found in the preferences at construction.
		/// </summary>
		internal bool HasDefaultCertificat {
			get {
				if (_defaultAuthentification == null) return false;
				if (_defaultChiffrement == null) return false;
				if (_defaultSignature == null) return false;
				return true;
			}
		}

		internal bool UseDefaultCertificat { get { return _useDefaultCertificat; } set { _useDefaultCertificat = value; } }
		internal bool EnabledDefaultCertificat { get { return _enabledDefaultCertificat; } set { _enabledDefaultCertificat = value; } }
		internal Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue DefaultAuthentification { get { return _defaultAuthentification; } }
		internal Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue DefaultChiffrement { get { return _defaultChiffrement; } }
		internal Eai.Services.BankEbics.Bizlog.Bank.BkCertificatValue DefaultSignature { get { return _defaultSignature; } }
		
		#endregion
	}
}
