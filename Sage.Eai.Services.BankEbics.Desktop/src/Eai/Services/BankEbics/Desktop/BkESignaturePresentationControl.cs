using System;
using System.Windows.Forms;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The document to sign (UrlCmd, a PDF) with its buttons (sign, sign and send, close). Signing
	/// signs the file of the service with the signatory's certificate (the bank's signature key
	/// when no signatory is given) and records the signature on the communication, created for the
	/// file at the first signature. The communication is then sent through the banking page once its
	/// signatures meet one of the service's signature rules (at once without rules, or with "sign and
	/// send"); otherwise it waits (Preparer) in the list of communications to sign. Either way the
	/// control then holds none.
	/// </summary>
	public class BkESignaturePresentationControl : UserControl
	{
		private string _urlCmd;
		private BkEManageDataBinding _binding;
		private BkEHistoriqueConnexion _enAttente;

		public BkESignaturePresentationControl()
		{
			InitializeComponent();
		}

		public IBkEBankManager BkEManager { get; set; }
		public string FileName { get; set; }
		public Guid GuidTransfert { get; set; }
		public BkEHistoriqueConnexion HistoriqueConnexion { get; set; }
		public BkEServiceBank ServiceBank { get; set; }
		public BkESignataire Signataire { get; set; }
		public BkEBankEbicsPage PageAffichage { get; set; }
		public Button BtnSign { get { return _btnSign; } }
		public Button BtnSignAndSend { get { return _btnSignAndSend; } }
		public Button BtnFermer { get { return _btnFermer; } }

		public string UrlCmd
		{
			get { return _urlCmd; }
			set
			{
				_urlCmd = value;
				if (!string.IsNullOrEmpty(value))
				{
					_browser.Navigate(value);
				}
			}
		}

		public void LoadControl(IBkEBankManager manager, BkEManageDataBinding binding)
		{
			if (manager != null)
			{
				BkEManager = manager;
			}
			_binding = binding;
		}

		/// <summary>
		/// Signs the file; result tells whether the signature was recorded.
		/// </summary>
		public void Signer_Click(ref bool result)
		{
			result = false;
			BkEBankEbics bank = ServiceBank.BankEbics;
			string userId = bank.UserID;
			string issuer = bank.CertificatX509_A005 != null ? bank.CertificatX509_A005.Issuer : null;
			string serialNumber = bank.CertificatX509_A005 != null ? bank.CertificatX509_A005.SerialNumber : null;
			if (Signataire != null)
			{
				foreach (BkEBankEbicsToSignataireLink link in bank.Links)
				{
					if (link.LinkToSignataire.Utilisateur == Signataire.Utilisateur)
					{
						userId = link.UserID;
					}
				}
				issuer = Signataire.OrganismeCertificateur;
				serialNumber = Signataire.SerialNumberCert;
			}
			if (HistoriqueConnexion == null)
			{
				HistoriqueConnexion = BkEManager.CreateHistoriqueConnexion(ServiceBank, (BkESession)null, "Signature", string.IsNullOrEmpty(FileName) ? ServiceBank.CheminFichier : FileName, ServiceBank.Test, GuidTransfert);
			}
			BkEHistoriqueConnexion his = HistoriqueConnexion;
			string fileTemp = "", fileList = "", checksum = "";
			byte[] document = null;
			try
			{
				document = ImplementObjectEbicsLocal.ImplementEbicsSigneData(ServiceBank, his.FileName, null, Signataire, his.InstanceId.ToString(), ref fileTemp, ref fileList, ref checksum, false);
			}
			catch (Exception ex)
			{
				UbiLog.Debug(ex);
			}
			if (document == null)
			{
				UbiAlert.Error("Le fichier " + his.FileName + " n'a pas pu être signé.");
				return;
			}
			string fileNameSign = "Banques\\Signatures\\" + his.InstanceId.ToString() + "_" + userId + "_" + his.OrderId + ".Sig";
			UbiFile.SaveBinary(UbiApplicationData.CommonFolder + "\\" + fileNameSign, document);
			if (string.IsNullOrEmpty(his.FileTemp))
			{
				his.UpdateHistoriqueConnexionFileTemp(fileTemp, fileList);
			}
			BkEManager.CreateSignature(his, userId, fileNameSign, "A005", issuer, serialNumber, Signataire != null, checksum, Signataire);
			result = true;
			if (_isSigned(his))
			{
				_send(his);
				return;
			}
			his.SetState(BkEEtatTransfert.Preparer);
			if (_binding != null)
			{
				_binding.UpdateDataSource("Historique", his, null, _binding.HistoriqueDataSource, null);
				_binding.UpdateDataSource("Preparer", his, null, _binding.PreparertosignatureDataSource, null);
			}
			_enAttente = his;
			HistoriqueConnexion = null;
		}

		/// <summary>
		/// Signs the file and sends it, whatever the signature rules ask.
		/// </summary>
		public void SignAndSend_Click()
		{
			bool result = false;
			_enAttente = null;
			Signer_Click(ref result);
			if (result && _enAttente != null)
			{
				_send(_enAttente);
			}
		}

		/// <summary>
		/// Whether the signatories of the communication make up one of the service's signature
		/// rules (always, without multi-signature or rules).
		/// </summary>
		private bool _isSigned(BkEHistoriqueConnexion his)
		{
			if (!EaiPreferences.IsWithMultiSignature || ServiceBank.ReglesDeSignature.Count == 0)
			{
				return true;
			}
			foreach (BkERegleDeSignature regle in ServiceBank.ReglesDeSignature)
			{
				if (_hasSigned(his, regle.Signataire1) && (regle.Signataire2 == null || _hasSigned(his, regle.Signataire2)))
				{
					return true;
				}
			}
			return false;
		}

		private static bool _hasSigned(BkEHistoriqueConnexion his, BkESignataire signataire)
		{
			foreach (BkESignature signature in his.Signature)
			{
				if (signataire != null && signature.Signataire != null && signature.Signataire.InstanceId == signataire.InstanceId)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Sends the communication as the page's "Lancer" sends one waiting for its signatures: when the banking
		/// right allows it, else in error with the right's message shown. The control then holds none to hand on.
		/// </summary>
		private void _send(BkEHistoriqueConnexion his)
		{
			if (_binding != null)
			{
				_binding.DeleteElementDataSource("Preparer", his, null, _binding.PreparertosignatureDataSource, null);
			}
			HistoriqueConnexion = null;
			PageAffichage.ActionTransmettre(new System.Collections.ArrayList { his }, BkEBankEbicsPage.EbicsPageName.preparertosigne, false);
		}

		#region Code généré par le Concepteur Windows Form

		private AxSHDocVw.AxWebBrowser _browser;
		private Panel _panelBoutons;
		private Button _btnSign;
		private Button _btnSignAndSend;
		private Button _btnFermer;

		private void InitializeComponent()
		{
			this._browser = new AxSHDocVw.AxWebBrowser();
			this._panelBoutons = new Panel();
			this._btnSign = new Button();
			this._btnSignAndSend = new Button();
			this._btnFermer = new Button();
			this.SuspendLayout();
			this._browser.Dock = DockStyle.Fill;
			this._browser.Name = "_browser";
			this._panelBoutons.Dock = DockStyle.Bottom;
			this._panelBoutons.Height = 36;
			this._panelBoutons.Name = "_panelBoutons";
			this._btnSign.Location = new System.Drawing.Point(8, 6);
			this._btnSign.Size = new System.Drawing.Size(110, 23);
			this._btnSign.Name = "_btnSign";
			this._btnSign.Text = "Signer";
			this._btnSignAndSend.Location = new System.Drawing.Point(124, 6);
			this._btnSignAndSend.Size = new System.Drawing.Size(130, 23);
			this._btnSignAndSend.Name = "_btnSignAndSend";
			this._btnSignAndSend.Text = "Signer et envoyer";
			this._btnFermer.Location = new System.Drawing.Point(260, 6);
			this._btnFermer.Size = new System.Drawing.Size(110, 23);
			this._btnFermer.Name = "_btnFermer";
			this._btnFermer.Text = "Fermer";
			this._panelBoutons.Controls.AddRange(new Control[] { this._btnSign, this._btnSignAndSend, this._btnFermer });
			this.Controls.Add(this._browser);
			this.Controls.Add(this._panelBoutons);
			this.Name = "BkESignaturePresentationControl";
			this.Size = new System.Drawing.Size(704, 496);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
