using System;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The certificates of a bank, in the bank dialog and the bank wizard: the user's authentication
	/// (X002), encryption (E002) and signature (A005) certificates, each chosen through the
	/// certificate dialog, and the bank's own certificates received at its initialisation.
	/// </summary>
	public class BkEBankVisuelSecurite : UserControl
	{
		private IBkEBankManager _manager;
		private BkEBankVisuelRensGeneral _rensGeneral;
		private BkEBankVisuelRensIdEbics _rensIdEbics;

		public BkEBankVisuelSecurite()
		{
			InitializeComponent();
		}

		public BkCertificatValue CertValueX { get; set; }
		public BkCertificatValue CertValueE { get; set; }
		public BkCertificatValue CertValueA { get; set; }
		public BkCertificatValue CertValueBankE002 { get; set; }
		public BkCertificatValue CertValueBankX002 { get; set; }

		/// <summary>
		/// Shows the bank's certificates. With no bank (a new one) the certificates chosen so far are
		/// kept, and when none is chosen yet the default certificates of the options are proposed.
		/// </summary>
		public void LoadBankEbics(BkEBankEbics bank, BkEBankVisuelRensGeneral rensGeneral, BkEBankVisuelRensIdEbics rensIdEbics, IBkEBankManager manager)
		{
			_manager = manager;
			_rensGeneral = rensGeneral;
			_rensIdEbics = rensIdEbics;
			if (bank != null)
			{
				CertValueX = _value(bank.CertificatX509_X002);
				CertValueE = _value(bank.CertificatX509_E002);
				CertValueA = _value(bank.CertificatX509_A005);
				CertValueBankE002 = _value(bank.CertificatX509BankE002);
				CertValueBankX002 = _value(bank.CertificatX509BankX002);
			}
			else if (CertValueX == null && CertValueE == null && CertValueA == null)
			{
				CertValueX = BkCertificatValue.CreateFormSerial(EaiPreferences.DefaultCertificatAuthentification);
				CertValueE = BkCertificatValue.CreateFormSerial(EaiPreferences.DefaultCertificatEncryption);
				CertValueA = BkCertificatValue.CreateFormSerial(EaiPreferences.DefaultCertificatSignataire);
			}
			_refresh();
		}

		/// <summary>
		/// The three certificates of the user are mandatory.
		/// </summary>
		public bool IsVisuelValid()
		{
			if (CertValueX == null || CertValueE == null || CertValueA == null)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertificatsMissing);
				return false;
			}
			return true;
		}

		private static BkCertificatValue _value(BkECertificatX509 certificat)
		{
			return certificat == null ? null : ManageCertificatLocal.GetCertificatValue(certificat.SerialNumber, certificat.Store);
		}

		private void _refresh()
		{
			_labelX002.Text = BkCertificatValue.LabelCertificat(CertValueX);
			_labelE002.Text = BkCertificatValue.LabelCertificat(CertValueE);
			_labelA005.Text = BkCertificatValue.LabelCertificat(CertValueA);
			_labelBankE002.Text = BkCertificatValue.LabelCertificat(CertValueBankE002);
			_labelBankX002.Text = BkCertificatValue.LabelCertificat(CertValueBankX002);
		}

		private BkCertificatValue _choose(BkCertificatValue current, X509KeyUsageFlags attendu, bool signature)
		{
			BkEBankCertificatVisuel visu = new BkEBankCertificatVisuel(DateTime.Now,
				_rensIdEbics != null ? _rensIdEbics.HostID : null,
				_rensGeneral != null ? _rensGeneral.Nom : null,
				_rensIdEbics != null ? _rensIdEbics.UserID : null,
				_rensIdEbics != null ? _rensIdEbics.PartnerID : null,
				"", true, attendu, current, _manager, signature);
			if (visu.ShowDialog(this) == DialogResult.OK)
			{
				current = visu.GetCertificatValueCurrent();
			}
			return current;
		}

		private void _btnX002_Click(object sender, EventArgs e)
		{
			CertValueX = _choose(CertValueX, X509KeyUsageFlags.DigitalSignature, false);
			_refresh();
		}

		private void _btnE002_Click(object sender, EventArgs e)
		{
			CertValueE = _choose(CertValueE, X509KeyUsageFlags.KeyAgreement | X509KeyUsageFlags.KeyEncipherment, false);
			_refresh();
		}

		private void _btnA005_Click(object sender, EventArgs e)
		{
			CertValueA = _choose(CertValueA, X509KeyUsageFlags.NonRepudiation, true);
			_refresh();
		}

		#region Code généré par le Concepteur Windows Form

		private GroupBox _groupBoxClient;
		private GroupBox _groupBoxBank;
		private Label _labelX002;
		private Label _labelE002;
		private Label _labelA005;
		private Label _labelBankE002;
		private Label _labelBankX002;
		private Button _btnX002;
		private Button _btnE002;
		private Button _btnA005;

		private void InitializeComponent()
		{
			this._groupBoxClient = new GroupBox();
			this._groupBoxBank = new GroupBox();
			this._labelX002 = new Label();
			this._labelE002 = new Label();
			this._labelA005 = new Label();
			this._labelBankE002 = new Label();
			this._labelBankX002 = new Label();
			this._btnX002 = new Button();
			this._btnE002 = new Button();
			this._btnA005 = new Button();
			this._groupBoxClient.SuspendLayout();
			this._groupBoxBank.SuspendLayout();
			this.SuspendLayout();
			this._addRow(this._groupBoxClient, 0, "Authentification (X002)", this._labelX002, this._btnX002, "_btnX002");
			this._addRow(this._groupBoxClient, 1, "Chiffrement (E002)", this._labelE002, this._btnE002, "_btnE002");
			this._addRow(this._groupBoxClient, 2, "Signature (A005)", this._labelA005, this._btnA005, "_btnA005");
			this._btnX002.Click += new EventHandler(this._btnX002_Click);
			this._btnE002.Click += new EventHandler(this._btnE002_Click);
			this._btnA005.Click += new EventHandler(this._btnA005_Click);
			this._addRow(this._groupBoxBank, 0, "Chiffrement (E002)", this._labelBankE002, null, null);
			this._addRow(this._groupBoxBank, 1, "Authentification (X002)", this._labelBankX002, null, null);
			this._groupBoxClient.Location = new System.Drawing.Point(3, 0);
			this._groupBoxClient.Size = new System.Drawing.Size(507, 100);
			this._groupBoxClient.Text = "Certificats de l'utilisateur";
			this._groupBoxBank.Location = new System.Drawing.Point(3, 102);
			this._groupBoxBank.Size = new System.Drawing.Size(507, 76);
			this._groupBoxBank.Text = "Certificats de la banque";
			this.Controls.Add(this._groupBoxClient);
			this.Controls.Add(this._groupBoxBank);
			this.Name = "BkEBankVisuelSecurite";
			this.Size = new System.Drawing.Size(513, 184);
			this._groupBoxClient.ResumeLayout(false);
			this._groupBoxBank.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void _addRow(GroupBox box, int row, string text, Label value, Button button, string name)
		{
			int y = 20 + row * 26;
			box.Controls.Add(new Label { Location = new System.Drawing.Point(10, y + 3), Size = new System.Drawing.Size(140, 20), Text = text });
			value.Location = new System.Drawing.Point(150, y + 3);
			value.Size = new System.Drawing.Size(310, 20);
			value.AutoEllipsis = true;
			box.Controls.Add(value);
			if (button != null)
			{
				button.Name = name;
				button.Location = new System.Drawing.Point(465, y);
				button.Size = new System.Drawing.Size(30, 22);
				button.Text = "...";
				box.Controls.Add(button);
			}
		}

		#endregion
	}
}
