using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Core;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The bank's EBICS identifiers (host, partner, user) and address, in the bank dialog and the
	/// bank wizard; with the multi-signature, the "Signataires" button edits the bank's signatories
	/// (Signataires stays null until then, which leaves them as they are).
	/// </summary>
	public class BkEBankVisuelRensIdEbics : UserControl
	{
		private IBkEBankManager _manager;
		private BkEBankEbics _bank;
		private List<BkEBankSignataireElement> _signataires;

		public BkEBankVisuelRensIdEbics()
		{
			InitializeComponent();
			_btnSignataires.Visible = EaiPreferences.IsWithMultiSignature;
		}

		public string HostID
		{
			get { return _txtHostID.Text.Trim(); }
			set { _txtHostID.Text = value; }
		}

		public string PartnerID
		{
			get { return _txtPartnerID.Text.Trim(); }
			set { _txtPartnerID.Text = value; }
		}

		public string UserID
		{
			get { return _txtUserID.Text.Trim(); }
			set { _txtUserID.Text = value; }
		}

		public string Url
		{
			get { return _txtUrl.Text.Trim(); }
			set { _txtUrl.Text = value; }
		}

		/// <summary>
		/// The bank's signatories as edited, or null when they were not edited.
		/// </summary>
		public List<BkEBankSignataireElement> Signataires
		{
			get { return _signataires; }
		}

		public void LoadBankEbics(IBkEBankManager manager, BkEBankEbics bank)
		{
			_manager = manager;
			_bank = bank;
			if (bank != null)
			{
				HostID = bank.HostID;
				PartnerID = bank.PartnerID;
				UserID = bank.UserID;
				Url = bank.UrlBank;
			}
		}

		/// <summary>
		/// A new bank of the BIC another program gave: its host id begins with the BIC.
		/// </summary>
		public void LoadBankEbics(IBkEBankManager manager, string codeBic)
		{
			LoadBankEbics(manager, (BkEBankEbics)null);
			HostID = codeBic;
		}

		/// <summary>
		/// The identifiers and the address are mandatory, the identifiers shorter than 35
		/// characters, the address a valid URL.
		/// </summary>
		public bool IsVisuelValid()
		{
			return _check(HostID, BkEBankEbicsStringsBase.ErrorBankHostIDMissing, BkEBankEbicsStringsBase.ErrorBankHostIDCaractere)
				&& _check(PartnerID, BkEBankEbicsStringsBase.ErrorBankPartnerIDMissing, BkEBankEbicsStringsBase.ErrorBankPartnerIDCaractere)
				&& _check(UserID, BkEBankEbicsStringsBase.ErrorBankUserIDMissing, BkEBankEbicsStringsBase.ErrorBankUserIDCaractere)
				&& _check(Url, BkEBankEbicsStringsBase.ErrorBankUrlMissing, null);
		}

		private bool _check(string value, string missing, string tooLong)
		{
			if (string.IsNullOrEmpty(value))
			{
				UbiAlert.Error(missing);
				return false;
			}
			if (tooLong != null && value.Length >= 35)
			{
				UbiAlert.Error(tooLong);
				return false;
			}
			if (tooLong == null && !UbiString.IsValidUrl(value))
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorBankUrlError);
				return false;
			}
			return true;
		}

		private void _btnSignataires_Click(object sender, EventArgs e)
		{
			using (Form dialog = new Form())
			{
				BkEBankListeSignataires liste = new BkEBankListeSignataires();
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(520, 280) };
				liste.LoadData(_manager, _bank);
				dialog.Text = _btnSignataires.Text;
				dialog.ClientSize = new System.Drawing.Size(616, 311);
				// The list is scaled to its font when shown: the dialog is sized to it, OK under its buttons.
				dialog.Load += delegate
				{
					dialog.ClientSize = new System.Drawing.Size(liste.Width, liste.Height);
					ok.Location = new System.Drawing.Point(liste.Width - ok.Width - 12, liste.Height - ok.Height - 8);
					ok.BringToFront();
				};
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.Controls.Add(ok);
				dialog.Controls.Add(liste);
				dialog.AcceptButton = ok;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_signataires = liste.ValideData();
				}
			}
		}

		#region Code généré par le Concepteur Windows Form

		private GroupBox _groupBox;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private TextBox _txtHostID;
		private TextBox _txtPartnerID;
		private TextBox _txtUserID;
		private TextBox _txtUrl;
		private Button _btnSignataires;

		private void InitializeComponent()
		{
			this._groupBox = new GroupBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this.label4 = new Label();
			this._txtHostID = new TextBox();
			this._txtPartnerID = new TextBox();
			this._txtUserID = new TextBox();
			this._txtUrl = new TextBox();
			this._btnSignataires = new Button();
			this._groupBox.SuspendLayout();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(10, 20);
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.Text = "HostID";
			this._txtHostID.Location = new System.Drawing.Point(95, 17);
			this._txtHostID.Name = "_txtHostID";
			this._txtHostID.Size = new System.Drawing.Size(130, 20);
			this._txtHostID.TabIndex = 0;
			this.label2.Location = new System.Drawing.Point(235, 20);
			this.label2.Size = new System.Drawing.Size(60, 20);
			this.label2.Text = "PartnerID";
			this._txtPartnerID.Location = new System.Drawing.Point(295, 17);
			this._txtPartnerID.Name = "_txtPartnerID";
			this._txtPartnerID.Size = new System.Drawing.Size(130, 20);
			this._txtPartnerID.TabIndex = 1;
			this.label3.Location = new System.Drawing.Point(10, 46);
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.Text = "UserID";
			this._txtUserID.Location = new System.Drawing.Point(95, 43);
			this._txtUserID.Name = "_txtUserID";
			this._txtUserID.Size = new System.Drawing.Size(130, 20);
			this._txtUserID.TabIndex = 2;
			this._btnSignataires.Location = new System.Drawing.Point(430, 16);
			this._btnSignataires.Name = "_btnSignataires";
			this._btnSignataires.Size = new System.Drawing.Size(80, 22);
			this._btnSignataires.TabIndex = 3;
			this._btnSignataires.Text = "Signataires";
			this._btnSignataires.Click += new EventHandler(this._btnSignataires_Click);
			this.label4.Location = new System.Drawing.Point(235, 46);
			this.label4.Size = new System.Drawing.Size(60, 20);
			this.label4.Text = "URL";
			this._txtUrl.Location = new System.Drawing.Point(295, 43);
			this._txtUrl.Name = "_txtUrl";
			this._txtUrl.Size = new System.Drawing.Size(215, 20);
			this._txtUrl.TabIndex = 4;
			this._groupBox.Controls.AddRange(new Control[] { this.label1, this._txtHostID, this.label2, this._txtPartnerID, this.label3, this._txtUserID, this._btnSignataires, this.label4, this._txtUrl });
			this._groupBox.Location = new System.Drawing.Point(3, 0);
			this._groupBox.Size = new System.Drawing.Size(518, 72);
			this._groupBox.Text = "Identification EBICS";
			this.Controls.Add(this._groupBox);
			this.Name = "BkEBankVisuelRensIdEbics";
			this.Size = new System.Drawing.Size(521, 76);
			this._groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
