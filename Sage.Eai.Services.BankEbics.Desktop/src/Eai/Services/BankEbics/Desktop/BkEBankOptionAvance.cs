using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The advanced values of a bank: order ids, country, RSA and SSL3 flags, the state in the key
	/// exchange (or HIA to send again) and the H003 header options (ParamOptionH003List: order,
	/// name, type "String" or "Date", value).
	/// </summary>
	public class BkEBankOptionAvance : Form
	{
		private readonly BkEManageDataBinding _binding;

		public BkEBankOptionAvance(BkEManageDataBinding binding)
		{
			_binding = binding;
			InitializeComponent();
			foreach (FieldInfo field in typeof(BkEBankState).GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				// Each state once, under the first of its names.
				BkEBankState state = (BkEBankState)field.GetValue(null);
				if (!_states.ContainsKey(state))
				{
					_states.Add(state, field.Name);
					_comboEtat.Items.Add(field.Name);
				}
			}
		}

		private readonly Dictionary<BkEBankState, string> _states = new Dictionary<BkEBankState, string>();

		public BkEBankEbics BankEbics { get; set; }
		public IBkEBankManager Manager { get; set; }
		public BkCertificatValue CertValueA { get; set; }
		public BkCertificatValue CertValueE { get; set; }
		public BkCertificatValue CertValueX { get; set; }
		public string OrderIdINI { get { return _txtIni.Text; } set { _txtIni.Text = value; } }
		public string OrderIdHIA { get { return _txtHia.Text; } set { _txtHia.Text = value; } }
		public string OrderIdHPB { get { return _txtHpb.Text; } set { _txtHpb.Text = value; } }
		public string OrderIdTransfert { get { return _txtTransfert.Text; } set { _txtTransfert.Text = value; } }
		public string OrderPsr { get { return _txtPsr.Text; } set { _txtPsr.Text = value; } }
		public string CountryCode { get { return _txtPays.Text; } set { _txtPays.Text = value; } }
		public bool UseRSA { get { return _checkRsa.Checked; } set { _checkRsa.Checked = value; } }
		public bool UseSSL3 { get { return _checkSsl3.Checked; } set { _checkSsl3.Checked = value; } }
		public bool CheckHIA { get { return _checkHia.Checked; } }
		public string LastError { get { return _labelErreur.Text; } set { _labelErreur.Text = value; } }

		public BkEBankState BankState
		{
			get
			{
				foreach (KeyValuePair<BkEBankState, string> state in _states)
				{
					if (state.Value == (string)_comboEtat.SelectedItem)
					{
						return state.Key;
					}
				}
				return BkEBankState.New;
			}
			set { _comboEtat.SelectedItem = _states[value]; }
		}

		/// <summary>
		/// The header options; when none is given, those of the bank.
		/// </summary>
		public DataTable ParamOptionH003List
		{
			get { return (DataTable)_grid.DataSource; }
			set { _grid.DataSource = value; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (ParamOptionH003List == null)
			{
				DataTable table = new DataTable("ParamOptionH003");
				table.Columns.Add("Ordre", typeof(int));
				table.Columns.Add("Nom");
				table.Columns.Add("Type");
				table.Columns.Add("Valeur");
				table.Columns["Type"].DefaultValue = "String";
				if (BankEbics != null)
				{
					foreach (BkEParamOptionH003 param in BankEbics.ParamOptionH003)
					{
						table.Rows.Add(param.Ordre, param.Nom, param.TypeDonnee == BkETypeParamOptionH003Valeur.String ? "String" : "Date", param.Valeur);
					}
				}
				ParamOptionH003List = table;
			}
		}

		#region Code généré par le Concepteur Windows Form

		private TextBox _txtIni;
		private TextBox _txtHia;
		private TextBox _txtHpb;
		private TextBox _txtTransfert;
		private TextBox _txtPsr;
		private TextBox _txtPays;
		private CheckBox _checkRsa;
		private CheckBox _checkSsl3;
		private CheckBox _checkHia;
		private ComboBox _comboEtat;
		private Label _labelErreur;
		private DataGridView _grid;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._txtIni = new TextBox();
			this._txtHia = new TextBox();
			this._txtHpb = new TextBox();
			this._txtTransfert = new TextBox();
			this._txtPsr = new TextBox();
			this._txtPays = new TextBox();
			this._checkRsa = new CheckBox();
			this._checkSsl3 = new CheckBox();
			this._checkHia = new CheckBox();
			this._comboEtat = new ComboBox();
			this._labelErreur = new Label();
			this._grid = new DataGridView();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this._addField(0, 0, "N° ordre INI", this._txtIni, "_txtIni");
			this._addField(0, 1, "N° ordre HIA", this._txtHia, "_txtHia");
			this._addField(0, 2, "N° ordre HPB", this._txtHpb, "_txtHpb");
			this._addField(1, 0, "N° ordre transfert", this._txtTransfert, "_txtTransfert");
			this._addField(1, 1, "N° ordre PSR", this._txtPsr, "_txtPsr");
			this._addField(1, 2, "Code pays", this._txtPays, "_txtPays");
			this._addField(0, 3, "État", this._comboEtat, "_comboEtat");
			this._comboEtat.DropDownStyle = ComboBoxStyle.DropDownList;
			this._checkHia.Location = new System.Drawing.Point(270, 92);
			this._checkHia.Size = new System.Drawing.Size(250, 20);
			this._checkHia.Name = "_checkHia";
			this._checkHia.Text = "Envoyer de nouveau les clés (HIA)";
			this._checkRsa.Location = new System.Drawing.Point(10, 118);
			this._checkRsa.Size = new System.Drawing.Size(200, 20);
			this._checkRsa.Name = "_checkRsa";
			this._checkRsa.Text = "Clés RSA";
			this._checkSsl3.Location = new System.Drawing.Point(270, 118);
			this._checkSsl3.Size = new System.Drawing.Size(200, 20);
			this._checkSsl3.Name = "_checkSsl3";
			this._checkSsl3.Text = "SSL3";
			this._labelErreur.Location = new System.Drawing.Point(10, 142);
			this._labelErreur.Size = new System.Drawing.Size(510, 30);
			this._grid.Location = new System.Drawing.Point(10, 176);
			this._grid.Size = new System.Drawing.Size(510, 150);
			this._grid.Name = "_grid";
			this._btnOk.Location = new System.Drawing.Point(364, 336);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.DialogResult = DialogResult.OK;
			this._btnAnnuler.Location = new System.Drawing.Point(445, 336);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._checkHia, this._checkRsa, this._checkSsl3, this._labelErreur, this._grid, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(530, 368);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkEBankOptionAvance";
			this.Text = "Options avancées";
			this.ResumeLayout(false);
		}

		private void _addField(int column, int row, string text, Control field, string name)
		{
			int x = 10 + column * 260, y = 12 + row * 26;
			this.Controls.Add(new Label { Location = new System.Drawing.Point(x, y + 3), Size = new System.Drawing.Size(110, 20), Text = text });
			field.Location = new System.Drawing.Point(x + 110, y);
			field.Size = new System.Drawing.Size(140, 20);
			field.Name = name;
			this.Controls.Add(field);
		}

		#endregion
	}
}
