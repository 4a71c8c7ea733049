using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Creates a signatory (a user and his signature certificate) or changes the certificate of a
	/// signatory.
	/// </summary>
	public class BkESignataireDlg : Form
	{
		private readonly IBkEBankManager _manager;
		private readonly BkEManageDataBinding _binding;
		private readonly BkESignataire _signataire;
		private BkCertificatValue _certificat;

		public BkESignataireDlg(IBkEBankManager manager, BkEManageDataBinding binding, BkESignataire signataire)
		{
			InitializeComponent();
			_manager = manager;
			_binding = binding;
			_signataire = signataire;
			Text = signataire == null ? "Création de signataire" : "Modification de signataire";
			if (signataire != null)
			{
				_txtUtilisateur.Text = signataire.Utilisateur;
				_txtUtilisateur.ReadOnly = true;
				_certificat = BkCertificatValue.CreateFormSerial(signataire.SerialNumberCert);
			}
			_labelCertificat.Text = BkCertificatValue.LabelCertificat(_certificat);
		}

		private void _btnCertificat_Click(object sender, EventArgs e)
		{
			BkEBankCertificatVisuel visu = new BkEBankCertificatVisuel(DateTime.Now, null, null, _txtUtilisateur.Text, null, "", true,
				X509KeyUsageFlags.NonRepudiation, _certificat, _manager, true);
			if (visu.ShowDialog(this) == DialogResult.OK)
			{
				_certificat = visu.GetCertificatValueCurrent();
				_labelCertificat.Text = BkCertificatValue.LabelCertificat(_certificat);
			}
		}

		/// <summary>
		/// The common name of a distinguished name ("CN=Dupont, O=Acme" gives "Dupont").
		/// </summary>
		private static string _commonName(string name)
		{
			int index = name.IndexOf("CN=", StringComparison.Ordinal);
			if (index < 0)
			{
				return name;
			}
			string cn = name.Substring(index + 3);
			int end = cn.IndexOf(',');
			return end < 0 ? cn : cn.Substring(0, end);
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			if (_certificat == null)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertificatsMissing);
				return;
			}
			string cn = _commonName(_certificat.Subject);
			string utilisateur = _txtUtilisateur.Text.Trim().Length > 0 ? _txtUtilisateur.Text.Trim() : cn;
			BkESignataire signataire = _signataire;
			if (signataire == null)
			{
				signataire = _manager.CreateSignataire(utilisateur, cn, _certificat.SerialNumber, _certificat.NotAfter.ToString(), _commonName(_certificat.Issuer), "");
			}
			else
			{
				signataire.ModifyCertificat(cn, _certificat.SerialNumber, _certificat.NotAfter.ToString(), _commonName(_certificat.Issuer), signataire.CertificatA005File);
			}
			_binding.UpdateDataSource("Signataire", signataire, null, _binding.SignataireDataSource, null);
			DialogResult = DialogResult.OK;
		}

		#region Code généré par le Concepteur Windows Form

		private TextBox _txtUtilisateur;
		private Label _labelCertificat;
		private Button _btnCertificat;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._txtUtilisateur = new TextBox();
			this._labelCertificat = new Label();
			this._btnCertificat = new Button();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 15), Size = new System.Drawing.Size(110, 20), Text = "Utilisateur" });
			this._txtUtilisateur.Location = new System.Drawing.Point(120, 12);
			this._txtUtilisateur.Size = new System.Drawing.Size(330, 20);
			this._txtUtilisateur.Name = "_txtUtilisateur";
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 41), Size = new System.Drawing.Size(110, 20), Text = "Certificat (A005)" });
			this._labelCertificat.Location = new System.Drawing.Point(120, 41);
			this._labelCertificat.Size = new System.Drawing.Size(295, 20);
			this._labelCertificat.AutoEllipsis = true;
			this._labelCertificat.Name = "_labelCertificat";
			this._btnCertificat.Location = new System.Drawing.Point(420, 38);
			this._btnCertificat.Size = new System.Drawing.Size(30, 22);
			this._btnCertificat.Name = "_btnCertificat";
			this._btnCertificat.Text = "...";
			this._btnCertificat.Click += new EventHandler(this._btnCertificat_Click);
			this._btnOk.Location = new System.Drawing.Point(294, 74);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.Click += new EventHandler(this._btnOk_Click);
			this._btnAnnuler.Location = new System.Drawing.Point(375, 74);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._txtUtilisateur, this._labelCertificat, this._btnCertificat, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(460, 106);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkESignataireDlg";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
