using System;
using System.Data;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Creates a service of a bank (the bank given, or the one chosen) or changes a service: its
	/// name, file type, direction, file, flags and, when enabled, its H003 header options.
	/// </summary>
	public class BkEBankServiceVisuel : Form
	{
		private readonly IBkEBankManager _manager;
		private readonly BkEServiceBank _service;
		private readonly BkEManageDataBinding _binding;
		private readonly DataTable _options = new DataTable("ParamOptionH003");

		public BkEBankServiceVisuel(IBkEBankManager manager, BkEServiceBank service, BkEBankEbics bank, BkEManageDataBinding binding)
		{
			InitializeComponent();
			_manager = manager;
			_service = service;
			_binding = binding;
			Text = service == null ? "Création de service" : "Modification de service";

			foreach (BkEBankEbics b in manager.GetAllBankEbics())
			{
				_comboBanque.Items.Add(new _item(b.Nom, b));
			}
			foreach (BkETypeFichier tf in manager.GetAllTypeFichiers())
			{
				_comboType.Items.Add(new _item(tf.Libelle + " (" + tf.LabelEbics + ")", tf));
			}
			_comboSens.Items.AddRange(new object[] { "Emission", "Reception" });
			_comboSens.SelectedIndex = 0;
			_options.Columns.Add("Nom");
			_options.Columns.Add("Valeur");
			_gridOptions.DataSource = _options;

			if (service != null)
			{
				bank = service.BankEbics;
				_txtNom.Text = service.NomService;
				_txtFichier.Text = service.CheminFichier;
				_comboSens.SelectedIndex = service.Mode == BkETypeSens.Emission ? 0 : 1;
				_select(_comboType, service.TypeFichier);
				_checkTest.Checked = service.Test;
				_checkImpression.Checked = service.PrintAfterTransmis;
				_checkCrLf.Checked = service.IsSupCRLF;
				_checkCrLfCFonb.Checked = service.AddCrLfCFonb;
				_checkOptions.Checked = service.ParamOptionH003Enable;
				foreach (BkEParamOptionH003 param in service.ParamOptionH003)
				{
					_options.Rows.Add(param.Nom, param.Valeur);
				}
			}
			if (bank != null)
			{
				_select(_comboBanque, bank);
				_comboBanque.Enabled = false;
			}
			_gridOptions.Enabled = _checkOptions.Checked;
		}

		private static void _select(ComboBox combo, object value)
		{
			foreach (_item item in combo.Items)
			{
				if (value != null && item.Value.InstanceId == ((IBkEEbicsTransactable)value).InstanceId)
				{
					combo.SelectedItem = item;
				}
			}
		}

		private BkEBankEbics Bank
		{
			get { return _comboBanque.SelectedItem == null ? null : (BkEBankEbics)((_item)_comboBanque.SelectedItem).Value; }
		}

		private BkETypeFichier TypeFichier
		{
			get { return _comboType.SelectedItem == null ? null : (BkETypeFichier)((_item)_comboType.SelectedItem).Value; }
		}

		/// <summary>
		/// The bank, the name (shorter than 35 characters and not another service's of the bank),
		/// the file type and the file are mandatory.
		/// </summary>
		private bool _isValid()
		{
			string nom = _txtNom.Text.Trim();
			if (Bank == null)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorNameBankMissing);
				return false;
			}
			if (nom.Length == 0)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceNameMissing);
				return false;
			}
			if (nom.Length >= 35)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceNomCaractere);
				return false;
			}
			BkEServiceBank other = Bank.GetServiceByName(nom);
			if (other != null && (_service == null || other.InstanceId != _service.InstanceId))
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceNameAlreadyExist);
				return false;
			}
			if (TypeFichier == null)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceTypeBankMissing);
				return false;
			}
			if (_txtFichier.Text.Trim().Length == 0)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceFileMissing);
				return false;
			}
			return true;
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			if (!_isValid())
			{
				return;
			}
			// An option still being edited in the grid is kept.
			_gridOptions.EndEdit();
			BindingContext[_options].EndCurrentEdit();
			BkETypeFichier tf = TypeFichier;
			BkETypeSens mode = _comboSens.SelectedIndex == 0 ? BkETypeSens.Emission : BkETypeSens.Reception;
			BkEServiceBank service;
			if (_service == null)
			{
				service = Bank.CreateServiceBank(_txtNom.Text.Trim(), tf.Libelle, _txtFichier.Text.Trim(), tf.LabelEbics, _checkTest.Checked, mode, tf.NomMdp,
					_checkImpression.Checked, tf, _checkCrLf.Checked, _checkOptions.Checked, 2, _checkCrLfCFonb.Checked);
			}
			else
			{
				service = _service.UpdateServiceBank(_txtNom.Text.Trim(), tf.Libelle, _txtFichier.Text.Trim(), tf.LabelEbics, _checkTest.Checked, mode, tf.NomMdp,
					_checkImpression.Checked, tf, _checkCrLf.Checked, _checkOptions.Checked, _checkCrLfCFonb.Checked);
			}
			if (service == null)
			{
				return;
			}
			// The options are replaced as a whole, numbered in the order of the grid.
			foreach (BkEParamOptionH003 param in service.ParamOptionH003)
			{
				_manager.DeleteParamOptionH003(param);
			}
			int ordre = 0;
			foreach (DataRow row in _options.Rows)
			{
				if (row.RowState != DataRowState.Deleted && !string.IsNullOrEmpty(row[0].ToString()))
				{
					_manager.CreateParamOptionH003Service(service, row[0].ToString(), BkETypeParamOptionH003Valeur.String, row[1].ToString(), ordre++);
				}
			}
			_binding.UpdateDataSource("ServiceBank", service, service.BankEbics, _binding.ServiceDataSource, _binding.BankDataSource);
			DialogResult = DialogResult.OK;
		}

		private void _comboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (TypeFichier != null && _service == null)
			{
				_comboSens.SelectedIndex = TypeFichier.Sens ? 0 : 1;
			}
		}

		private void _btnParcourir_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog { CheckFileExists = false, FileName = _txtFichier.Text })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_txtFichier.Text = dialog.FileName;
				}
			}
		}

		private class _item
		{
			public readonly string Text;
			public readonly IBkEEbicsTransactable Value;

			public _item(string text, object value)
			{
				Text = text;
				Value = (IBkEEbicsTransactable)value;
			}

			public override string ToString()
			{
				return Text;
			}
		}

		#region Code généré par le Concepteur Windows Form

		private ComboBox _comboBanque;
		private TextBox _txtNom;
		private ComboBox _comboType;
		private ComboBox _comboSens;
		private TextBox _txtFichier;
		private Button _btnParcourir;
		private CheckBox _checkTest;
		private CheckBox _checkImpression;
		private CheckBox _checkCrLf;
		private CheckBox _checkCrLfCFonb;
		private CheckBox _checkOptions;
		private DataGridView _gridOptions;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._comboBanque = new ComboBox();
			this._txtNom = new TextBox();
			this._comboType = new ComboBox();
			this._comboSens = new ComboBox();
			this._txtFichier = new TextBox();
			this._btnParcourir = new Button();
			this._checkTest = new CheckBox();
			this._checkImpression = new CheckBox();
			this._checkCrLf = new CheckBox();
			this._checkCrLfCFonb = new CheckBox();
			this._checkOptions = new CheckBox();
			this._gridOptions = new DataGridView();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this._addField(0, "Banque", this._comboBanque, "_comboBanque");
			this._addField(1, "Nom du service", this._txtNom, "_txtNom");
			this._addField(2, "Type de fichier", this._comboType, "_comboType");
			this._addField(3, "Sens", this._comboSens, "_comboSens");
			this._addField(4, "Fichier", this._txtFichier, "_txtFichier");
			this._comboBanque.DropDownStyle = ComboBoxStyle.DropDownList;
			this._comboType.DropDownStyle = ComboBoxStyle.DropDownList;
			this._comboSens.DropDownStyle = ComboBoxStyle.DropDownList;
			this._comboType.SelectedIndexChanged += new EventHandler(this._comboType_SelectedIndexChanged);
			this._txtFichier.Width = 320;
			this._btnParcourir.Location = new System.Drawing.Point(450, 115);
			this._btnParcourir.Size = new System.Drawing.Size(30, 22);
			this._btnParcourir.Name = "_btnParcourir";
			this._btnParcourir.Text = "...";
			this._btnParcourir.Click += new EventHandler(this._btnParcourir_Click);
			this._addCheck(this._checkTest, "_checkTest", "Test", 10, 146);
			this._addCheck(this._checkImpression, "_checkImpression", "Imprimer après transmission", 250, 146);
			this._addCheck(this._checkCrLf, "_checkCrLf", "Supprimer les retours à la ligne", 10, 170);
			this._addCheck(this._checkCrLfCFonb, "_checkCrLfCFonb", "Retours à la ligne CFONB", 250, 170);
			this._addCheck(this._checkOptions, "_checkOptions", "Options d'en-tête H003", 10, 194);
			this._checkOptions.CheckedChanged += delegate { this._gridOptions.Enabled = this._checkOptions.Checked; };
			this._gridOptions.Location = new System.Drawing.Point(10, 218);
			this._gridOptions.Size = new System.Drawing.Size(470, 110);
			this._gridOptions.Name = "_gridOptions";
			this._btnOk.Location = new System.Drawing.Point(324, 338);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.Click += new EventHandler(this._btnOk_Click);
			this._btnAnnuler.Location = new System.Drawing.Point(405, 338);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._btnParcourir, this._gridOptions, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(490, 370);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkEBankServiceVisuel";
			this.ResumeLayout(false);
		}

		private void _addField(int row, string text, Control field, string name)
		{
			int y = 12 + row * 26;
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, y + 3), Size = new System.Drawing.Size(110, 20), Text = text });
			field.Location = new System.Drawing.Point(120, y);
			field.Size = new System.Drawing.Size(360, 20);
			field.Name = name;
			this.Controls.Add(field);
		}

		private void _addCheck(CheckBox check, string name, string text, int x, int y)
		{
			check.Location = new System.Drawing.Point(x, y);
			check.Size = new System.Drawing.Size(230, 20);
			check.Name = name;
			check.Text = text;
			this.Controls.Add(check);
		}

		#endregion
	}
}
