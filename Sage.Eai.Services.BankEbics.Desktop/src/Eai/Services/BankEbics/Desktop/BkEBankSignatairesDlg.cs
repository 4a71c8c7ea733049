using System;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// A signatory of a bank in the bank's signatories list: the signatory and his user id at the
	/// bank (EltSignataire, the element given with these values, or a new one).
	/// </summary>
	public class BkEBankSignatairesDlg : Form
	{
		private readonly BkEBankSignataireElement _element;

		public BkEBankSignatairesDlg(IBkEBankManager manager, BkEBankSignataireElement element)
		{
			InitializeComponent();
			_element = element ?? new BkEBankSignataireElement { State = BkEBankState.New };
			foreach (BkESignataire signataire in manager.GetAllSignataires())
			{
				int index = _comboSignataire.Items.Add(new _item(signataire));
				if (_element.Signataire != null && _element.Signataire.InstanceId == signataire.InstanceId)
				{
					_comboSignataire.SelectedIndex = index;
				}
			}
			_txtUserId.Text = _element.UserId;
			_labelEtat.Text = _element.State.ToString();
		}

		public BkEBankSignataireElement EltSignataire
		{
			get { return _element; }
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			if (_comboSignataire.SelectedItem == null)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertificatsSMissing);
				return;
			}
			if (_txtUserId.Text.Trim().Length == 0)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorBankUserIDMissing);
				return;
			}
			_element.Signataire = ((_item)_comboSignataire.SelectedItem).Signataire;
			_element.UserId = _txtUserId.Text.Trim();
			DialogResult = DialogResult.OK;
		}

		private class _item
		{
			public readonly BkESignataire Signataire;

			public _item(BkESignataire signataire)
			{
				Signataire = signataire;
			}

			public override string ToString()
			{
				return Signataire.Utilisateur + " (" + Signataire.SerialNumberCert + ")";
			}
		}

		#region Code généré par le Concepteur Windows Form

		private ComboBox _comboSignataire;
		private TextBox _txtUserId;
		private Label _labelEtat;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._comboSignataire = new ComboBox();
			this._txtUserId = new TextBox();
			this._labelEtat = new Label();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 15), Size = new System.Drawing.Size(110, 20), Text = "Signataire" });
			this._comboSignataire.DropDownStyle = ComboBoxStyle.DropDownList;
			this._comboSignataire.Location = new System.Drawing.Point(120, 12);
			this._comboSignataire.Size = new System.Drawing.Size(330, 21);
			this._comboSignataire.Name = "_comboSignataire";
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 41), Size = new System.Drawing.Size(110, 20), Text = "UserID" });
			this._txtUserId.Location = new System.Drawing.Point(120, 38);
			this._txtUserId.Size = new System.Drawing.Size(150, 20);
			this._txtUserId.Name = "_txtUserId";
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 67), Size = new System.Drawing.Size(110, 20), Text = "Etat" });
			this._labelEtat.Location = new System.Drawing.Point(120, 67);
			this._labelEtat.Size = new System.Drawing.Size(330, 20);
			this._btnOk.Location = new System.Drawing.Point(294, 96);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.Click += new EventHandler(this._btnOk_Click);
			this._btnAnnuler.Location = new System.Drawing.Point(375, 96);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._comboSignataire, this._txtUserId, this._labelEtat, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(460, 128);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkEBankSignatairesDlg";
			this.Text = "Signataire de la banque";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
