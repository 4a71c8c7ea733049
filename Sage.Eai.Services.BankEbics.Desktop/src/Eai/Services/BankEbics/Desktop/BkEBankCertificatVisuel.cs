using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Shows a certificate and, when it may be changed, chooses another among the user's
	/// certificates with a private key whose usage fits the role (the key usage expected); the
	/// initialisation letter of the certificate is printed for the bank and user given.
	/// </summary>
	public class BkEBankCertificatVisuel : Form
	{
		private readonly DateTime _date;
		private readonly string _hostId;
		private readonly string _bankName;
		private readonly string _userId;
		private readonly string _partnerId;
		private readonly string _version;
		private readonly string _label;

		public BkEBankCertificatVisuel(DateTime date, string hostId, string bankName, string userId, string partnerId, string version,
			bool modifiable, X509KeyUsageFlags attendu, BkCertificatValue current, IBkEBankManager manager, bool signature)
		{
			InitializeComponent();
			_date = date;
			_hostId = hostId;
			_bankName = bankName;
			_userId = userId;
			_partnerId = partnerId;
			_version = version;
			_label = signature ? BkEBankEbicsStringsBase.CertificatA005
				: (attendu & X509KeyUsageFlags.DigitalSignature) != 0 ? BkEBankEbicsStringsBase.CertificatX002 : BkEBankEbicsStringsBase.CertificatE002;
			_comboCertificat.Enabled = modifiable;
			foreach (BkCertificatValue value in ManageCertificatLocal.GetX509Stores(new BkCertificatValueValueCollection(), StoreName.My, true))
			{
				if (_fits(value, attendu))
				{
					_comboCertificat.Items.Add(new _item(value));
				}
			}
			if (current != null)
			{
				foreach (_item item in _comboCertificat.Items)
				{
					if (item.Value.SerialNumber == current.SerialNumber)
					{
						_comboCertificat.SelectedItem = item;
					}
				}
				if (_comboCertificat.SelectedItem == null)
				{
					_comboCertificat.SelectedIndex = _comboCertificat.Items.Add(new _item(current));
				}
			}
		}

		/// <summary>
		/// The certificate shown when the dialog closed.
		/// </summary>
		public BkCertificatValue GetCertificatValueCurrent()
		{
			_item item = _comboCertificat.SelectedItem as _item;
			return item == null ? null : item.Value;
		}

		/// <summary>
		/// A certificate fits when it has no key usage or one of those expected.
		/// </summary>
		private static bool _fits(BkCertificatValue value, X509KeyUsageFlags attendu)
		{
			X509Certificate2 certificat = new X509Certificate2(value.Certificat);
			foreach (X509Extension extension in certificat.Extensions)
			{
				X509KeyUsageExtension usage = extension as X509KeyUsageExtension;
				if (usage != null)
				{
					return (usage.KeyUsages & attendu) != 0;
				}
			}
			return true;
		}

		private void _comboCertificat_SelectedIndexChanged(object sender, EventArgs e)
		{
			BkCertificatValue value = GetCertificatValueCurrent();
			_textDetail.Text = value == null ? "" : string.Format("Sujet : {0}\r\nÉmetteur : {1}\r\nNuméro de série : {2}\r\nValide du {3:d} au {4:d}\r\nMagasin : {5}",
				value.Subject, value.Issuer, value.SerialNumber, value.NotBefore, value.NotAfter, value.Store);
			_btnLettre.Enabled = value != null;
		}

		private void _btnLettre_Click(object sender, EventArgs e)
		{
			ManageCertificatLocal.PrintCertificatToPdf(_date, _hostId, _bankName, _userId, _partnerId, _version, _label, GetCertificatValueCurrent(), false, false);
		}

		private class _item
		{
			public readonly BkCertificatValue Value;

			public _item(BkCertificatValue value)
			{
				Value = value;
			}

			public override string ToString()
			{
				return BkCertificatValue.LabelCertificat(Value);
			}
		}

		#region Code généré par le Concepteur Windows Form

		private ComboBox _comboCertificat;
		private TextBox _textDetail;
		private Button _btnLettre;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._comboCertificat = new ComboBox();
			this._textDetail = new TextBox();
			this._btnLettre = new Button();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this._comboCertificat.DropDownStyle = ComboBoxStyle.DropDownList;
			this._comboCertificat.Location = new System.Drawing.Point(10, 12);
			this._comboCertificat.Size = new System.Drawing.Size(470, 21);
			this._comboCertificat.Name = "_comboCertificat";
			this._comboCertificat.SelectedIndexChanged += new EventHandler(this._comboCertificat_SelectedIndexChanged);
			this._textDetail.Location = new System.Drawing.Point(10, 42);
			this._textDetail.Size = new System.Drawing.Size(470, 100);
			this._textDetail.Multiline = true;
			this._textDetail.ReadOnly = true;
			this._textDetail.Name = "_textDetail";
			this._btnLettre.Location = new System.Drawing.Point(10, 152);
			this._btnLettre.Size = new System.Drawing.Size(160, 23);
			this._btnLettre.Name = "_btnLettre";
			this._btnLettre.Text = "Lettre d'initialisation";
			this._btnLettre.Enabled = false;
			this._btnLettre.Click += new EventHandler(this._btnLettre_Click);
			this._btnOk.Location = new System.Drawing.Point(324, 152);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.DialogResult = DialogResult.OK;
			this._btnAnnuler.Location = new System.Drawing.Point(405, 152);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._comboCertificat, this._textDetail, this._btnLettre, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(490, 185);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkEBankCertificatVisuel";
			this.Text = "Certificat";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
