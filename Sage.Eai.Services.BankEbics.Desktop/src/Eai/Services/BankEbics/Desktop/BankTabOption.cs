/*
 * Settings tab for bank transfers: it loads stored preferences into its controls, tracks edits in
 * a single dirty flag, checks the input, and writes everything back when the host saves the page.
 * The host drives the calls through IsErrorOnPage, IsPageChanged, SavePage, ResetPage and
 * LoadPage. The three client certificates are held as values in fields and shown through
 * RefreshCertificat. They change only through the certificate viewers or the creation wizard. The
 * Telbac and directory-update buttons hand off to the bank manager and the shared manager, which
 * come from the Manager setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using Ubiquis.Desktop.Forms;
using Ubiquis.Desktop.Wizard;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Collections;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Eai.Services.BankEbics.Model;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Desktop.Wizard;
using Eai.Services.BankEbics.Desktop.Wizard.Certificate;
using Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac;
using Eai.Shell.Bizlog.Main;


namespace Eai.Services.BankEbics.Desktop
{
	public partial class BankTabOption : UserControl, IEaiOptionTabBase
	{
		#region Attributs privés
		/// <summary>
		/// Dirty flag. Every edit handler sets it, LoadPage clears it after filling the controls,
		/// and SavePage only writes preferences while it is true.
		/// </summary>
		private bool _isChanged = false;
		/// <summary>
		/// Current X002, E002 and A005 certificates. Each may be null when no serial is stored or
		/// none has been chosen.
		/// </summary>
		private BkCertificatValue _certAuthentification;
		private BkCertificatValue _certChiffrement;
		private BkCertificatValue _certSignature;
		/// <summary>
		/// Passed unchanged to the Telbac handler and wizard.
		/// </summary>
		private BkEManageDataBinding _binding;
		private IBkEBankManager _bkEManager;
		private IEaiSharedManager _sharedManager;
		#endregion

		#region Propriétés

		/// <summary>
		/// Write-only. The shared manager is derived here, so the directory-update button depends
		/// on a non-null manager having been assigned before it is clicked.
		/// </summary>
		public IBkEBankManager Manager
		{
			set { _bkEManager = value;
				if (_bkEManager != null)
				{
					_sharedManager = _bkEManager.MainManager.EaiMainManager.SharedManager;
				}
			}
		}

		#endregion

		public BankTabOption(BkEManageDataBinding binding)
		{
			InitializeComponent();
			_binding = binding;
			// Loads preferences right after the designer builds the controls, so the edit handlers
			// that fire while filling them run on existing controls.
			LoadPage();
			if (!BankEbicsCapabilities.Instance.CanUseTelbacData)
			{
				_btnAssistantTelbac.Visible = false;
			}
		}

		/// <summary>
		/// Checks run in a fixed order and stop at the first failure, which shows one error and
		/// returns true. Both counts must be digits only. An empty trace or backup path passes, but
		/// a non-empty one must be an existing directory.
		/// </summary>
		public bool IsErrorOnPage()
		{
			if (!UbiString.IsDigitsOnly(_txtSauve.Text))
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ErrorDigitSauvegarde);
				return true;
			}
			if (!UbiString.IsDigitsOnly(_txtJournal.Text))
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ErrorDigitHistorique);
				return true;
			}
			string path = _txtChemin.Text;
			if (!string.IsNullOrEmpty(path) && ! System.IO.Directory.Exists(path))
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName,BkEBankEbicsStringsBase.ErrorRepTrace);
				return true;
			}
			path = _txtCheminSauv.Text;
			if (!string.IsNullOrEmpty(path) && ! System.IO.Directory.Exists(path))
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName,BkEBankEbicsStringsBase.ErrorRepSauv);
				return true;
			}
			return false;
		}

		public bool IsPageChanged()
		{
			return _isChanged;
		}

		public bool SavePage()
		{
			if (_isChanged)
			{
				EaiPreferences.BankEbicsPrint = _chkImpression.Checked;
				EaiPreferences.BankEbicsPathTrace = _txtChemin.Text;
				// UbiInteger.Parse is given 30 as its second argument, the same value ReInitPage
				// puts in both count boxes.
				EaiPreferences.BankEbicsJournal = UbiInteger.Parse(_txtJournal.Text, 30);
				EaiPreferences.BankCreateService = _chkService.Checked;
				EaiPreferences.BankEbicsSauve = UbiInteger.Parse(_txtSauve.Text, 30);
				EaiPreferences.BankEbicsSauveRepertoire = _txtCheminSauv.Text;
				// Certificates are stored by serial number, and null is stored when a slot is
				// empty. LoadPage rebuilds them with CreateFormSerial.
				EaiPreferences.DefaultCertificatAuthentification = (_certAuthentification != null) ? _certAuthentification.SerialNumber : null;
				EaiPreferences.DefaultCertificatEncryption = (_certChiffrement != null) ? _certChiffrement.SerialNumber : null;
				EaiPreferences.DefaultCertificatSignataire = (_certSignature != null) ? _certSignature.SerialNumber : null;
				BankEbicsCapabilities.Instance.IsCryptoApi = _checkCrypto.Checked;
				BankEbicsCapabilities.Instance.FichierTemoin = _chkFichierTemoin.Checked;
			}
			//Recharger la variable statique pour forcer à nouveau le chargement des capacités de service à jour
			// pour le comportement des onglets des services bancaires
			BankEbicsCapabilities.Instance.DroitAbonnement = null;
			// Always returns true, whether or not anything was written.
			_isChanged = false;
			return true;
		}



		/// <summary>
		/// Resets to defaults rather than reloading the stored values. ReInitPage marks the page
		/// changed, so the next SavePage writes the defaults.
		/// </summary>
		public void ResetPage()
		{
			ReInitPage();
		}
		#region LoadPage
		public void LoadPage()
		{
			_chkImpression.Checked = EaiPreferences.BankEbicsPrint;
			_txtChemin.Text = EaiPreferences.BankEbicsPathTrace;
			_labelAide.Text = string.Format(BkEBankEbicsStringsBase.LabelOptionAide, ServiceCapabilities.Instance.ProductName);
			// An empty stored trace path means tracing is off. The box and its browse button are
			// disabled, matching what _chkTrace_CheckedChanged does when the box is unchecked.
			if (string.IsNullOrEmpty(_txtChemin.Text))
			{
				_txtChemin.Enabled = false;
				_chkTrace.Checked = false;
				_btnParcourir.Enabled = false;
			}
			else
			{
				// When this changes the value, it runs _chkTrace_CheckedChanged, which enables the
				// path box and browse button and keeps the non-empty path.
				_chkTrace.Checked = true;
			}
			_chkService.Checked = EaiPreferences.BankCreateService;
			// Concatenating with an empty string turns the stored integer into the box text, for
			// example 30 becomes "30".
			_txtJournal.Text = "" + EaiPreferences.BankEbicsJournal;
			_txtSauve.Text = "" + EaiPreferences.BankEbicsSauve;
			_txtCheminSauv.Text = EaiPreferences.BankEbicsSauveRepertoire;
			_certAuthentification = BkCertificatValue.CreateFormSerial(EaiPreferences.DefaultCertificatAuthentification);
			_certChiffrement = BkCertificatValue.CreateFormSerial(EaiPreferences.DefaultCertificatEncryption);
			_certSignature = BkCertificatValue.CreateFormSerial(EaiPreferences.DefaultCertificatSignataire);
			_checkCrypto.Checked = BankEbicsCapabilities.Instance.IsCryptoApi;
			        
            if (ServiceCapabilities.Instance.OpCoCode == ServiceOpCoCodeEnum.Test)
            {
                // In the Test configuration the checkbox is hidden, but its stored value is still
                // loaded on the next line and saved by SavePage.
                _chkFichierTemoin.Visible = false;
            }
            _chkFichierTemoin.Checked = BankEbicsCapabilities.Instance.FichierTemoin;
            
			RefreshCertificat();
			// Setting the controls above fires their change handlers, which set the flag, so it is
			// cleared here after loading.
			_isChanged = false;

			// Rend inaccessible l'assistant Telbac s'il est impossible d'accéder à la base transferts bancaires
			BkEWizardGetDataTelbacHandler handleur = new BkEWizardGetDataTelbacHandler(_bkEManager, _binding);
			if (handleur.OnDataBaseError)
			{
				_btnAssistantTelbac.Enabled = false;
			}
		
		}
		# endregion

		public void ReInitPage()
		{
			_chkImpression.Checked = false;
			_txtChemin.Text = "";
			_chkTrace.Checked = false;
			_txtJournal.Text = "30";
			_txtSauve.Text = "30";
            // Both default folders sit under the shared application data folder, in
            // Banques\SaveEbicsFile and Banques\Traces.
            _txtCheminSauv.Text = UbiApplicationData.CommonFolder + @"\Banques\SaveEbicsFile";
			_chkService.Checked = true;
			// Unchecking and then checking the trace box runs its handler twice. The second run
			// re-enables the path box and fills in the default trace folder, which is then set
			// explicitly again below.
			_chkTrace.Checked = true;
			_txtChemin.Enabled = true;
			_txtChemin.Text = UbiApplicationData.CommonFolder + @"\Banques\Traces";
			_chkFichierTemoin.Checked = false;
			// Forces SavePage to persist these defaults.
			_isChanged = true;
		}

		private void _btnParcourir_Click(object sender, EventArgs e)
		{
			// Sélection d'un répertoire local
			FolderBrowserDialog foldersel = new FolderBrowserDialog();
			// The dialog opens on the current path. Cancelling leaves the text unchanged.
			foldersel.SelectedPath = _txtChemin.Text;
			if (foldersel.ShowDialog(this) == DialogResult.OK)
			{
				_txtChemin.Text = foldersel.SelectedPath;
			}
		}

		/// <summary>
		/// Tracing on fills in the default trace folder only when the box is empty. Tracing off
		/// clears the path, which SavePage then stores as an empty string, the value LoadPage reads
		/// as off.
		/// </summary>
		private void _chkTrace_CheckedChanged(object sender, EventArgs e)
		{
			_isChanged = true;
			if (_chkTrace.Checked)
			{
				_txtChemin.Enabled = true;
				if (string.IsNullOrEmpty(_txtChemin.Text))
				{
					_txtChemin.Text = UbiApplicationData.CommonFolder + @"\Banques\Traces";
				}
				_btnParcourir.Enabled = true;
			}
			else
			{
				_txtChemin.Enabled = false;
				_btnParcourir.Enabled = false;
				_txtChemin.Text = "";
			}
		}

		private void _chkImpression_Click(object sender, EventArgs e)
		{
			_isChanged = true;
		}

		private void _txtSauve_TextChanged(object sender, EventArgs e)
		{
			_isChanged = true;
		}

		private void _txtJournal_TextChanged(object sender, EventArgs e)
		{
			_isChanged = true;
		}

		private void _txtChemin_TextChanged(object sender, EventArgs e)
		{
			_isChanged = true;			
		}

		private void _btnParcourirSauv_Click(object sender, EventArgs e)
		{
			// Sélection d'un répertoire local
			FolderBrowserDialog foldersel = new FolderBrowserDialog();
			foldersel.SelectedPath = _txtCheminSauv.Text;
			if (foldersel.ShowDialog(this) == DialogResult.OK)
			{
				_txtCheminSauv.Text = foldersel.SelectedPath;
			}    
		}


        private void _btnGenererClef_Click(object sender, EventArgs e)
        {
            // True only when all three slots already hold a certificate. This is passed to the
            // wizard, which then skips generating a default name.
            bool hasDefaultSetting = _certAuthentification != null &&
                                    _certChiffrement != null &&
                                    _certSignature != null;
           
            CertificateCreationHandler handler = LaunchWizardCreateCertificat(hasDefaultSetting);
            // A null handler means the wizard was cancelled. Even after success, the slots are
            // only replaced when the handler asks for its certificates to become the defaults, and
            // then all three are replaced together.
            if (handler != null && handler.AssingCertificatToDefaultSettting)
            {
                _isChanged = true;
                _certAuthentification = handler.CertificatAuthentification;
                _certChiffrement = handler.CertificatEncryption;
                _certSignature = handler.CertificatSignataire;
                RefreshCertificat();
            }
        }


        private CertificateCreationHandler LaunchWizardCreateCertificat(bool hasDefaultCertificat)
        {
	        CertificateCreationHandler handler = new CertificateCreationHandler(hasDefaultCertificat, _bkEManager);
            UbiWizardDialog dialog = new UbiWizardDialog(handler);
            dialog.Icon = ServiceCapabilities.Instance.ApplicationIcon;
            dialog.ShowInTaskbar = false;
            if (!hasDefaultCertificat)
            {
                // A default name is generated only when at least one slot is empty.
                handler.GenerateDefaultName();
            }
            dialog.Text = "Assistant de cr\u00e9ation des certificats";
            UbiArrayList pages = new UbiArrayList();
            // Nouveau logigramme
            pages.Add(new CertificateBeginPage());
            pages.Add(new CertificateInformationPage(handler));           
            pages.Add(new CertificateEndPage());
            dialog.Pages = pages;

            // Owned by the main application form, not this tab. Certificates are generated only
            // after the user confirms with OK.
            if (dialog.ShowDialog(EaiMainForm.MainForm) == DialogResult.OK)
            {
	            handler.GenerateCertiticat();
                return handler;
            }
            return null;
        }


		private void _chkService_CheckedChanged(object sender, EventArgs e)
		{
			_isChanged = true;
		}

		private void _txtCheminSauv_TextChanged(object sender, EventArgs e)
		{
			_isChanged = true;
		}

		private void _btnCertX002_Click(object sender, EventArgs e)
		{
			// Each certificate button passes the key usage its slot expects and the current
			// certificate to the viewer. Authentication expects DigitalSignature, encryption
			// expects KeyAgreement or KeyEncipherment, and signature expects NonRepudiation. Only
			// the signature viewer gets true as its last argument.
			X509KeyUsageFlags attendu = X509KeyUsageFlags.DigitalSignature;
			BkEBankCertificatVisuel visu = new BkEBankCertificatVisuel(DateTime.Now, null, null, null, null, "", true, attendu, _certAuthentification, _bkEManager,false);
			if (visu.ShowDialog(this) == DialogResult.OK)
			{
				_isChanged = true;
				// The chosen certificate replaces the slot only on OK and marks the page changed.
				_certAuthentification = visu.GetCertificatValueCurrent();
				RefreshCertificat();
			}
		}

		private void _btnCertE002_Click(object sender, EventArgs e)
		{
			X509KeyUsageFlags attendu = X509KeyUsageFlags.KeyAgreement | X509KeyUsageFlags.KeyEncipherment;
			BkEBankCertificatVisuel visu = new BkEBankCertificatVisuel(DateTime.Now, null, null, null, null, "", true, attendu, _certChiffrement, _bkEManager,false);
			if (visu.ShowDialog(this) == DialogResult.OK)
			{
				_isChanged = true;
				_certChiffrement = visu.GetCertificatValueCurrent();
				RefreshCertificat();
			}
		}

		private void _btnCertA005_Click(object sender, EventArgs e)
		{
			X509KeyUsageFlags attendu = X509KeyUsageFlags.NonRepudiation;
			BkEBankCertificatVisuel visu = new BkEBankCertificatVisuel(DateTime.Now, null, null, null, null, "", true, attendu, _certSignature, _bkEManager,true);
			if (visu.ShowDialog(this) == DialogResult.OK)
			{
				_isChanged = true;
				_certSignature = visu.GetCertificatValueCurrent();
				RefreshCertificat();
			}
		}

		private void RefreshCertificat()
		{
			// LabelCertificat is given the slot value even when it is null, so empty slots are
			// refreshed as well.
			_labelCertX002.Text = BkCertificatValue.LabelCertificat(_certAuthentification);
			_labelCertE002.Text = BkCertificatValue.LabelCertificat(_certChiffrement);
			_labelCertA005.Text = BkCertificatValue.LabelCertificat(_certSignature);
		}

		private void _btnAssistantTelbac_Click(object sender, EventArgs e)
		{
			BkEWizardLaunch.CreateFromTelbac(_bkEManager, _binding);
		}

		private void _checkCrypto_CheckedChanged(object sender, EventArgs e)
		{
			_isChanged = true;
		}

		private void _btnPreparametrage_Click(object sender, EventArgs e)
		{
			// The two downloads run one after the other, and the first failure shows its own
			// message and stops. Annuaire.xml is only downloaded here; only the generic
			// service-type file is read back.
			bool r = _sharedManager.DownloadStyleSheet("Annuaire.xml", true);
			if (!r)
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, "Erreur de récupération de l'annuaire des serveurs Ebics sur le portail");
				return;
			}
			r = _sharedManager.DownloadStyleSheet("TypeServiceGenerique.xml", true);
			if (!r)
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, "Erreur de récupération des types de données Ebics sur le portail");
				return;
			}
			try
			{
				// The whole downloaded file is read into memory and handed to the bank manager.
				// Any exception from opening, reading or loading ends in the failure message.
				using (System.IO.FileStream strm = new System.IO.FileStream(UbiApplicationData.CommonFolder + @"\Banques\TypeServiceGenerique.xml", System.IO.FileMode.Open))
				{
					byte[] bytes = new byte[strm.Length];
					strm.Read(bytes, 0, bytes.Length);
					strm.Close();
					_bkEManager.LoadTypeFichierFromXml(bytes);
				}
				try
				{
					// The temporary file is removed after loading. A failed delete is ignored so
					// that it does not turn a successful load into an error.
					System.IO.File.Delete(UbiApplicationData.CommonFolder + @"\Banques\TypeServiceGenerique.xml");
				}
				catch (Exception)
				{
				}
				UbiAlert.Information(ServiceCapabilities.Instance.FullApplicationName, "L'intégration des paramètres EBICS s'est déroulée avec succès.");
			}
			catch (Exception)
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, "L'intégration des paramètres EBICS a échouée.");
			}
		}

		private void _chkFichierTemoin_Click(object sender, EventArgs e)
		{
			_isChanged = true;
		}



	}
}
