using System;
using System.Drawing;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Desktop.Forms;
using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.Bank
{
	/// <summary>
	/// The services of the bank in the bank wizard, recorded when the wizard ends. Each row's
	/// sub-items: 0 name, 1 file format (EBICS type), 2 file type label, 3 file, 4 test, 5 print,
	/// 6 "Emission" or "Reception", 7 what to do ("Add", "Modify", "" for an unchanged service),
	/// 8 the id of the service recorded (empty for a new one), 9 CR/LF removed, 10 H003 options,
	/// 11 means of payment; the Tag of sub-item 12 holds the H003 options to record (none here).
	/// </summary>
	public class BkEWizardBankListService : UserControl, IUbiNamedWizardPage
	{
		private readonly ListView _listView = new ListView { Location = new Point(4, 30), Size = new Size(526, 200), View = View.Details, FullRowSelect = true, HideSelection = false, Name = "_listView" };
		private readonly TextBox _txtNom = new TextBox { Name = "_txtNom" };
		private readonly ComboBox _comboType = new ComboBox { Name = "_comboType", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly TextBox _txtFichier = new TextBox { Name = "_txtFichier" };
		private readonly ComboBox _comboSens = new ComboBox { Name = "_comboSens", DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly CheckBox _checkTest = new CheckBox { Name = "_checkTest", Text = "Test" };
		private readonly CheckBox _checkImpression = new CheckBox { Name = "_checkImpression", Text = "Imprimer" };
		private readonly CheckBox _checkCrLf = new CheckBox { Name = "_checkCrLf", Text = "Sans CR/LF" };
		private readonly CheckBox _checkOptions = new CheckBox { Name = "_checkOptions", Text = "Options H003" };

		public BkEWizardBankListService(IBkEBankManager manager, BkEWizardBankRens rens, BkEWizardBankSecu secu)
		{
			foreach (string column in new[] { "Service", "Type EBICS", "Type de fichier", "Fichier", "Test", "Impression", "Sens" })
			{
				_listView.Columns.Add(column, 80);
			}
			foreach (BkETypeFichier type in manager.GetAllTypeFichiers())
			{
				_comboType.Items.Add(new _item(type));
			}
			_comboSens.Items.AddRange(new object[] { "Emission", "Reception" });
			_comboSens.SelectedIndex = 0;
			Controls.Add(new Label { Location = new Point(6, 6), Size = new Size(520, 23), Text = "Services de la banque", Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold) });
			Controls.Add(_listView);
			_addField(0, "Nom", _txtNom);
			_addField(1, "Type de fichier", _comboType);
			_addField(2, "Fichier", _txtFichier);
			_addField(3, "Sens", _comboSens);
			int x = 4;
			foreach (CheckBox check in new[] { _checkTest, _checkImpression, _checkCrLf, _checkOptions })
			{
				check.Location = new Point(x, 344);
				check.Size = new Size(120, 20);
				Controls.Add(check);
				x += 125;
			}
			x = 4;
			foreach (string text in new[] { "Ajouter", "Modifier", "Supprimer" })
			{
				Button button = new Button { Location = new Point(x, 372), Size = new Size(90, 23), Text = text, Name = "_btn" + text };
				button.Click += _button_Click;
				Controls.Add(button);
				x += 95;
			}
			_listView.SelectedIndexChanged += _listView_SelectedIndexChanged;
			_comboType.SelectedIndexChanged += delegate
			{
				if (_comboType.SelectedItem != null)
				{
					_comboSens.SelectedIndex = ((_item)_comboType.SelectedItem).Type.Sens ? 0 : 1;
				}
			};
			Name = "BkEWizardBankListService";
			Size = new Size(534, 427);
		}

		private void _addField(int row, string text, Control field)
		{
			Controls.Add(new Label { Location = new Point(4, 238 + row * 26), Size = new Size(110, 20), Text = text });
			field.Location = new Point(115, 235 + row * 26);
			field.Size = new Size(410, 20);
			Controls.Add(field);
		}

		/// <summary>
		/// The rows of the list.
		/// </summary>
		public ListView.ListViewItemCollection ListService
		{
			get { return _listView.Items; }
		}

		/// <summary>
		/// Lists the services the bank has, unchanged until the user changes them.
		/// </summary>
		public void LoadOldFileType(BkEBankEbics bank)
		{
			foreach (BkEServiceBank service in bank.ServiceBank)
			{
				_listView.Items.Add(_row(service.NomService, service.TypeEbics, service.TypeService, service.CheminFichier, service.Test, service.PrintAfterTransmis,
					service.Mode == BkETypeSens.Emission ? "Emission" : "Reception", "", service.InstanceId.ToString(), service.IsSupCRLF, service.ParamOptionH003Enable, service.NomMdp));
			}
		}

		private static ListViewItem _row(string nom, string typeEbics, string libelle, string fichier, bool test, bool impression, string sens, string action, string id, bool crlf, bool options, string mdp)
		{
			ListViewItem item = new ListViewItem(new[] { nom, typeEbics, libelle, fichier, test.ToString(), impression.ToString(), sens, action, id, crlf.ToString(), options.ToString(), mdp, "" });
			return item;
		}

		private void _listView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_listView.SelectedItems.Count != 1)
			{
				return;
			}
			ListViewItem item = _listView.SelectedItems[0];
			_txtNom.Text = item.SubItems[0].Text;
			_txtFichier.Text = item.SubItems[3].Text;
			_checkTest.Checked = bool.Parse(item.SubItems[4].Text);
			_checkImpression.Checked = bool.Parse(item.SubItems[5].Text);
			_comboSens.SelectedItem = item.SubItems[6].Text;
			_checkCrLf.Checked = bool.Parse(item.SubItems[9].Text);
			_checkOptions.Checked = bool.Parse(item.SubItems[10].Text);
			foreach (_item type in _comboType.Items)
			{
				if (type.Type.LabelEbics == item.SubItems[1].Text && type.Type.Libelle == item.SubItems[2].Text)
				{
					_comboType.SelectedItem = type;
				}
			}
		}

		/// <summary>
		/// Ajouter adds a row, Modifier changes the selected one (an unchanged service becomes one
		/// to modify), Supprimer removes it (a recorded service is then deleted at the end).
		/// </summary>
		private void _button_Click(object sender, EventArgs e)
		{
			string text = ((Button)sender).Text;
			ListViewItem selected = _listView.SelectedItems.Count == 1 ? _listView.SelectedItems[0] : null;
			if (text == "Supprimer")
			{
				if (selected != null)
				{
					_listView.Items.Remove(selected);
				}
				return;
			}
			if (_txtNom.Text.Trim().Length == 0)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceNameMissing);
				return;
			}
			if (_comboType.SelectedItem == null)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceTypeBankMissing);
				return;
			}
			if (_txtFichier.Text.Trim().Length == 0)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorServiceFileMissing);
				return;
			}
			if (text == "Modifier" && selected == null)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorListServiceModify);
				return;
			}
			BkETypeFichier type = ((_item)_comboType.SelectedItem).Type;
			string action = text == "Ajouter" || selected.SubItems[8].Text.Length == 0 ? "Add" : "Modify";
			ListViewItem item = _row(_txtNom.Text.Trim(), type.LabelEbics, type.Libelle, _txtFichier.Text.Trim(), _checkTest.Checked, _checkImpression.Checked,
				(string)_comboSens.SelectedItem, action, text == "Ajouter" ? "" : selected.SubItems[8].Text, _checkCrLf.Checked, _checkOptions.Checked, type.NomMdp);
			if (text == "Ajouter")
			{
				_listView.Items.Add(item);
			}
			else
			{
				_listView.Items[selected.Index] = item;
			}
		}

		public string PageName
		{
			get { return "BkEWizardBankListService"; }
		}

		public string NextPageName
		{
			get { return "BkEWizardBankEbicsEnd"; }
		}

		public bool IsValid()
		{
			return true;
		}

		public bool AllowsFinish()
		{
			return false;
		}

		public bool AllowsPrevious()
		{
			return true;
		}

		public bool AllowsCancel()
		{
			return true;
		}

		public void PageEnter(bool forwardDirection)
		{
		}

		public void PageLeave(bool forwardDirection)
		{
		}

		private class _item
		{
			public readonly BkETypeFichier Type;

			public _item(BkETypeFichier type)
			{
				Type = type;
			}

			public override string ToString()
			{
				return Type.Libelle + " (" + Type.LabelEbics + ")";
			}
		}
	}
}
