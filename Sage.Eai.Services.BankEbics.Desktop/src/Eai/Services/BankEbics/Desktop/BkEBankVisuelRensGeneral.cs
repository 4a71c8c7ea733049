using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Core;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The bank's name, code and contact, in the bank dialog and the bank wizard. The "..." button
	/// picks the bank in the directory of the EBICS banks (Annuaire.xml, downloaded by the options'
	/// pre-settings), which also fills its host id and address.
	/// </summary>
	public class BkEBankVisuelRensGeneral : UserControl
	{
		private IBkEBankManager _manager;
		private BkEBankVisuelRensIdEbics _rensIdEbics;

		public BkEBankVisuelRensGeneral()
		{
			InitializeComponent();
		}

		public string Nom
		{
			get { return _txtNom.Text.Trim(); }
			set { _txtNom.Text = value; }
		}

		public string Code
		{
			get { return _txtCode.Text.Trim(); }
			set { _txtCode.Text = value; }
		}

		public string Contact
		{
			get { return _txtContact.Text.Trim(); }
			set { _txtContact.Text = value; }
		}

		/// <summary>
		/// Shows the bank (none for a new one); the identifiers' section is the one the directory fills.
		/// </summary>
		public void LoadBankEbics(IBkEBankManager manager, BkEBankEbics bank, BkEBankVisuelRensIdEbics rensIdEbics)
		{
			_manager = manager;
			_rensIdEbics = rensIdEbics;
			if (bank != null)
			{
				Nom = bank.Nom;
				Code = bank.CodeBank;
				Contact = bank.ContactBank;
			}
		}

		/// <summary>
		/// Shows a new bank with the name and code another program gave.
		/// </summary>
		public void LoadBankEbics(IBkEBankManager manager, string nomBanque, string codeBanque, BkEBankVisuelRensIdEbics rensIdEbics)
		{
			LoadBankEbics(manager, null, rensIdEbics);
			Nom = nomBanque;
			Code = codeBanque;
		}

		/// <summary>
		/// The name and the code are mandatory, the name shorter than 35 characters.
		/// </summary>
		public bool IsVisuelValid()
		{
			if (string.IsNullOrEmpty(Nom))
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorNameBankMissing);
				return false;
			}
			if (Nom.Length >= 35)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorBankNomCaractere);
				return false;
			}
			if (string.IsNullOrEmpty(Code))
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCodeBankMissing);
				return false;
			}
			return true;
		}

		private void _btnAnnuaire_Click(object sender, EventArgs e)
		{
			string fileName = Path.Combine(UbiApplicationData.CommonFolder, "Banques", "Annuaire.xml");
			if (!File.Exists(fileName))
			{
				return;
			}
			BanquesEbics banques;
			using (XmlTextReader reader = new XmlTextReader(fileName))
			{
				reader.DtdProcessing = DtdProcessing.Ignore;
				reader.XmlResolver = null;
				banques = (BanquesEbics)new XmlSerializer(typeof(BanquesEbics)).Deserialize(reader);
			}
			using (Form dialog = new Form())
			{
				ListBox list = new ListBox { Dock = DockStyle.Fill, DisplayMember = "Nom" };
				Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
				list.Items.AddRange(banques.Banques ?? new BanquesEbicsBanque[0]);
				list.DoubleClick += delegate { dialog.DialogResult = DialogResult.OK; };
				dialog.Text = label1.Text;
				dialog.StartPosition = FormStartPosition.CenterParent;
				dialog.Controls.Add(list);
				dialog.Controls.Add(ok);
				dialog.AcceptButton = ok;
				BanquesEbicsBanque banque = dialog.ShowDialog(this) == DialogResult.OK ? list.SelectedItem as BanquesEbicsBanque : null;
				if (banque != null)
				{
					Nom = banque.Nom.Trim();
					if (_rensIdEbics != null)
					{
						_rensIdEbics.Url = banque.ServiceUrl;
						if (banque.Hosts != null && banque.Hosts.Length > 0)
						{
							_rensIdEbics.HostID = banque.Hosts[0].Id;
						}
					}
				}
			}
		}

		#region Code généré par le Concepteur Windows Form

		private GroupBox _groupBox;
		private Label label1;
		private Label label2;
		private Label label3;
		private TextBox _txtNom;
		private TextBox _txtCode;
		private TextBox _txtContact;
		private Button _btnAnnuaire;

		private void InitializeComponent()
		{
			this._groupBox = new GroupBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this.label3 = new Label();
			this._txtNom = new TextBox();
			this._txtCode = new TextBox();
			this._txtContact = new TextBox();
			this._btnAnnuaire = new Button();
			this._groupBox.SuspendLayout();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(10, 20);
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.Text = "Banque";
			this._txtNom.Location = new System.Drawing.Point(95, 17);
			this._txtNom.Name = "_txtNom";
			this._txtNom.Size = new System.Drawing.Size(380, 20);
			this._txtNom.TabIndex = 0;
			this._btnAnnuaire.Location = new System.Drawing.Point(480, 16);
			this._btnAnnuaire.Name = "_btnAnnuaire";
			this._btnAnnuaire.Size = new System.Drawing.Size(30, 22);
			this._btnAnnuaire.TabIndex = 1;
			this._btnAnnuaire.Text = "...";
			this._btnAnnuaire.Click += new EventHandler(this._btnAnnuaire_Click);
			this.label2.Location = new System.Drawing.Point(10, 46);
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.Text = "Code banque";
			this._txtCode.Location = new System.Drawing.Point(95, 43);
			this._txtCode.Name = "_txtCode";
			this._txtCode.Size = new System.Drawing.Size(130, 20);
			this._txtCode.TabIndex = 2;
			this.label3.Location = new System.Drawing.Point(235, 46);
			this.label3.Size = new System.Drawing.Size(60, 20);
			this.label3.Text = "Contact";
			this._txtContact.Location = new System.Drawing.Point(295, 43);
			this._txtContact.Name = "_txtContact";
			this._txtContact.Size = new System.Drawing.Size(215, 20);
			this._txtContact.TabIndex = 3;
			this._groupBox.Controls.AddRange(new Control[] { this.label1, this._txtNom, this._btnAnnuaire, this.label2, this._txtCode, this.label3, this._txtContact });
			this._groupBox.Location = new System.Drawing.Point(3, 0);
			this._groupBox.Size = new System.Drawing.Size(518, 72);
			this._groupBox.Text = "Général";
			this.Controls.Add(this._groupBox);
			this.Name = "BkEBankVisuelRensGeneral";
			this.Size = new System.Drawing.Size(525, 76);
			this._groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
