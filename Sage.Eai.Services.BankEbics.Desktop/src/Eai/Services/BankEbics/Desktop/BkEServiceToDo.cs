using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Kernel.Collections;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Asks which of the services given an order runs on (ListToDo): all of them checked when
	/// preselected, a single one when only one may run (a payroll file goes to one bank).
	/// </summary>
	public class BkEServiceToDo : Form
	{
		private readonly bool _onlyOne;

		public BkEServiceToDo(UbiList<BkEServiceBank> list, bool onlyOne, bool paie, string fileName, string codeBic, bool presel)
		{
			InitializeComponent();
			_onlyOne = onlyOne;
			ListToDo = new List<BkEServiceToDoRensObject>();
			_lblFichier.Text = string.IsNullOrEmpty(fileName) ? "" : "Fichier : " + fileName + (string.IsNullOrEmpty(codeBic) ? "" : "   BIC : " + codeBic);
			if (paie)
			{
				Text = "Choix de la banque du virement de paie";
			}
			foreach (BkEServiceBank service in list)
			{
				_listServices.Items.Add(new _item(service), presel);
			}
		}

		public List<BkEServiceToDoRensObject> ListToDo { get; private set; }

		private void _listServices_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (_onlyOne && e.NewValue == CheckState.Checked)
			{
				foreach (int index in _listServices.CheckedIndices)
				{
					if (index != e.Index)
					{
						_listServices.SetItemChecked(index, false);
					}
				}
			}
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			foreach (_item item in _listServices.CheckedItems)
			{
				ListToDo.Add(new BkEServiceToDoRensObject { InstanceId = item.Service.InstanceId });
			}
			DialogResult = DialogResult.OK;
		}

		private class _item
		{
			public readonly BkEServiceBank Service;

			public _item(BkEServiceBank service)
			{
				Service = service;
			}

			public override string ToString()
			{
				return Service.BankName + " - " + Service.NomService + " (" + Service.TypeEbics + ") " + Service.CheminFichier;
			}
		}

		#region Code généré par le Concepteur Windows Form

		private Label _lblFichier;
		private CheckedListBox _listServices;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._lblFichier = new Label();
			this._listServices = new CheckedListBox();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this._lblFichier.Location = new System.Drawing.Point(10, 10);
			this._lblFichier.Size = new System.Drawing.Size(460, 20);
			this._lblFichier.Name = "_lblFichier";
			this._listServices.Location = new System.Drawing.Point(10, 34);
			this._listServices.Size = new System.Drawing.Size(460, 150);
			this._listServices.CheckOnClick = true;
			this._listServices.Name = "_listServices";
			this._listServices.ItemCheck += new ItemCheckEventHandler(this._listServices_ItemCheck);
			this._btnOk.Location = new System.Drawing.Point(314, 194);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.Click += new EventHandler(this._btnOk_Click);
			this._btnAnnuler.Location = new System.Drawing.Point(395, 194);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._lblFichier, this._listServices, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(480, 227);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkEServiceToDo";
			this.Text = "Choix des services à exécuter";
			this.ResumeLayout(false);
		}

		#endregion
	}

	/// <summary>
	/// A service chosen in BkEServiceToDo.
	/// </summary>
	public class BkEServiceToDoRensObject
	{
		public Guid InstanceId { get; set; }
	}
}
