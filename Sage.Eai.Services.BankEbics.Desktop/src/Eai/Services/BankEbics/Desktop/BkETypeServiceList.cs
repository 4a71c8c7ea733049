/*
 * A WinForms control that lists file types as rows of EBICS label and payment-method name,
 * starting from the manager's list. Its Add, Modify and Delete buttons edit only those rows,
 * through the BkETypeFicherVisuelRens dialog, and callers read the result from ListTypeService.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;

namespace Eai.Services.BankEbics.Desktop
{
	
	public class BkETypeServiceList : UserControl
	{
		
		
		private IContainer components;
		
		
		private Label label1;
		
		
		private Button _btnDelete;
		
		private Button _btnModify;
		
		private Button _btnAdd;
		
		private ListView _listView;
		
		private ColumnHeader _columnHeaderService;
		
		private ColumnHeader _columnHeaderType;
		
		private IBkEBankManager _manager;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		private void InitializeComponent()
		{
			label1 = new Label();
			_btnDelete = new Button();
			_btnModify = new Button();
			_btnAdd = new Button();
			_listView = new ListView();
			_columnHeaderService = new ColumnHeader();
			_columnHeaderType = new ColumnHeader();
			SuspendLayout();
			// 
			// label1
			// 
			label1.AutoSize = true;
			label1.Location = new System.Drawing.Point(14, 9);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(97, 13);
			label1.TabIndex = 9;
			label1.Text = "Liste des services :";
			// 
			// _btnDelete
			// 
			_btnDelete.Location = new System.Drawing.Point(241, 189);
			_btnDelete.Name = "_btnDelete";
			_btnDelete.Size = new System.Drawing.Size(90, 23);
			_btnDelete.TabIndex = 8;
			_btnDelete.Text = "Supprimer";
			_btnDelete.UseVisualStyleBackColor = true;
			_btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
			// 
			// _btnModify
			// 
			_btnModify.Location = new System.Drawing.Point(130, 189);
			_btnModify.Name = "_btnModify";
			_btnModify.Size = new System.Drawing.Size(90, 23);
			_btnModify.TabIndex = 7;
			_btnModify.Text = "Modifier";
			_btnModify.UseVisualStyleBackColor = true;
			_btnModify.Click += new System.EventHandler(this._btnModify_Click);
			// 
			// _btnAdd
			// 
			_btnAdd.Location = new System.Drawing.Point(16, 189);
			_btnAdd.Name = "_btnAdd";
			_btnAdd.Size = new System.Drawing.Size(90, 23);
			_btnAdd.TabIndex = 6;
			_btnAdd.Text = "Ajouter";
			_btnAdd.UseVisualStyleBackColor = true;
			_btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
			// 
			// _listView
			// 
			_listView.Columns.AddRange(new ColumnHeader[] { _columnHeaderService, _columnHeaderType });
			_listView.FullRowSelect = true;
			_listView.Location = new System.Drawing.Point(16, 24);
			_listView.Name = "_listView";
			_listView.Size = new System.Drawing.Size(315, 159);
			_listView.TabIndex = 5;
			_listView.UseCompatibleStateImageBehavior = false;
			_listView.View = System.Windows.Forms.View.Details;
			// 
			// _columnHeaderService
			// 
			_columnHeaderService.Text = "Type EBICS";
			_columnHeaderService.Width = 82;
			// 
			// _columnHeaderType
			// 
			_columnHeaderType.Text = "Type Moyen De Paiement";
			_columnHeaderType.Width = 150;
			// 
			// BkETypeServiceList
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(label1);
			Controls.Add(_btnDelete);
			Controls.Add(_btnModify);
			Controls.Add(_btnAdd);
			Controls.Add(_listView);
			Name = "BkETypeServiceList";
			Size = new System.Drawing.Size(351, 228);
			ResumeLayout(false);
			PerformLayout();
		}
		
		public BkETypeServiceList()
		{
			InitializeComponent();
		}
		
		public void LoadTypeFichier(IBkEBankManager manager)
		{
			this._manager = manager;
			// Rows are appended to any already present, because the list is not cleared first.
			UbiList<BkETypeFichier> temArray = this._manager.GetAllTypeFichiers();
			foreach (BkETypeFichier typeFichier in temArray)
			{
				ListViewItem item = new ListViewItem(typeFichier.LabelEbics);
				item.SubItems.Add(typeFichier.NomMdp);
				_listView.Items.Add(item);
			}
		}

		private void _btnAdd_Click(object sender, EventArgs e)
		{
			BkETypeFicherVisuelRens dlgVisuel = new BkETypeFicherVisuelRens();
			// The two nulls open the dialog for a new entry, and the current rows are passed along
			// with them.
			dlgVisuel.LoadTypeFichier(null, null, _listView.Items);
			if (dlgVisuel.ShowDialog(this) == DialogResult.OK)
			{
				ListViewItem item = new ListViewItem(dlgVisuel.TypeFichierRens.NomEbics);
				item.SubItems.Add(dlgVisuel.TypeFichierRens.NomMDP);
				_listView.Items.Add(item);
			}
		}
		
		
		private void _btnModify_Click(object sender, EventArgs e)
		{
			int nb = _listView.SelectedItems.Count;
			// Exactly one row must be selected, so zero or two or more selected rows show the
			// error instead.
			if (nb != 1)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorListTypeServiceModify);
			}
			else
			{
				BkETypeFicherVisuelRens dlgVisuel = new BkETypeFicherVisuelRens();
				dlgVisuel.LoadTypeFichier((_listView.SelectedItems[0]).SubItems[0].Text, (_listView.SelectedItems[0]).SubItems[1].Text, 
                    _listView.Items);
				if (dlgVisuel.ShowDialog(this) == DialogResult.OK)
				{
					(_listView.SelectedItems[0]).SubItems[0].Text = dlgVisuel.TypeFichierRens.NomEbics;
					(_listView.SelectedItems[0]).SubItems[1].Text = dlgVisuel.TypeFichierRens.NomMDP;
				}
			}
		}
		
		private void _btnDelete_Click(object sender, EventArgs e)
		{
			// The loop walks backwards because each removal shrinks SelectedItems. With indexes 0
			// and 1 selected, a forward loop would remove index 0 and then find index 1 out of
			// range.
			for (int i = _listView.SelectedItems.Count - 1; i >= 0; i--)
			{
				_listView.Items.Remove(_listView.SelectedItems[i]);
			}
		}
		
		/// <summary>
		/// Edits made here live only in these items; the manager is never called back.
		/// </summary>
		public ListView.ListViewItemCollection ListTypeService
		{
			get
			{
				return _listView.Items;
			}
		}
	}
}
