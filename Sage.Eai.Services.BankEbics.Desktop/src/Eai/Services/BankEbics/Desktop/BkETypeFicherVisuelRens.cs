using System;
using System.Windows.Forms;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// A file type of the service types' list: its EBICS type (shorter than 5 characters, not
	/// another row's) and its means of payment.
	/// </summary>
	public class BkETypeFicherVisuelRens : Form
	{
		private ListView.ListViewItemCollection _items;
		private string _nomEbics;

		public BkETypeFicherVisuelRens()
		{
			InitializeComponent();
		}

		public BkETypeFichierRensObject TypeFichierRens { get; private set; }

		/// <summary>
		/// Shows the type given (none for a new one) among the rows of the list.
		/// </summary>
		public void LoadTypeFichier(string nomEbics, string nomMdp, ListView.ListViewItemCollection items)
		{
			_nomEbics = nomEbics;
			_items = items;
			_txtNomEbics.Text = nomEbics;
			_txtNomMdp.Text = nomMdp;
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			string nomEbics = _txtNomEbics.Text.Trim();
			if (nomEbics.Length == 0)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceTypeEbicsMissing);
				return;
			}
			if (nomEbics.Length >= 5)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceTypeEbicsCaractere);
				return;
			}
			foreach (ListViewItem item in _items)
			{
				if (item.SubItems[0].Text == nomEbics && nomEbics != _nomEbics)
				{
					UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceNameAlreadyExist);
					return;
				}
			}
			TypeFichierRens = new BkETypeFichierRensObject { NomEbics = nomEbics, NomMDP = _txtNomMdp.Text.Trim() };
			DialogResult = DialogResult.OK;
		}

		#region Code généré par le Concepteur Windows Form

		private TextBox _txtNomEbics;
		private TextBox _txtNomMdp;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._txtNomEbics = new TextBox();
			this._txtNomMdp = new TextBox();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 15), Size = new System.Drawing.Size(150, 20), Text = "Type EBICS" });
			this._txtNomEbics.Location = new System.Drawing.Point(160, 12);
			this._txtNomEbics.Size = new System.Drawing.Size(180, 20);
			this._txtNomEbics.Name = "_txtNomEbics";
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 41), Size = new System.Drawing.Size(150, 20), Text = "Type moyen de paiement" });
			this._txtNomMdp.Location = new System.Drawing.Point(160, 38);
			this._txtNomMdp.Size = new System.Drawing.Size(180, 20);
			this._txtNomMdp.Name = "_txtNomMdp";
			this._btnOk.Location = new System.Drawing.Point(184, 70);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.Click += new EventHandler(this._btnOk_Click);
			this._btnAnnuler.Location = new System.Drawing.Point(265, 70);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._txtNomEbics, this._txtNomMdp, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(350, 102);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkETypeFicherVisuelRens";
			this.Text = "Type de service";
			this.ResumeLayout(false);
		}

		#endregion
	}

	/// <summary>
	/// A file type as BkETypeFicherVisuelRens gives it.
	/// </summary>
	public class BkETypeFichierRensObject
	{
		public string NomEbics { get; set; }
		public string NomMDP { get; set; }
	}
}
