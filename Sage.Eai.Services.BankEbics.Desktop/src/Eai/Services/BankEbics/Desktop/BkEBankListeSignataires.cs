/*
 * Lists the signers linked to one bank and lets the user add, edit or remove them through a signer
 * dialog. LoadData fills a private element list and the list view side by side, with each row's
 * Tag holding its element. The button handlers then act on the selected row and its tagged
 * element, and ValideData hands back the element list itself. LoadData must run before any button
 * is used, since it sets the manager and creates the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.BankEbics.Desktop
{
    public partial class BkEBankListeSignataires : UserControl
    {        
        /// <summary>
        /// Elements returned by ValideData; null until LoadData runs.
        /// </summary>
        private List<BkEBankSignataireElement> _tabElement;
        private IBkEBankManager _manager;


        public BkEBankListeSignataires()
        {
            InitializeComponent();
        }

        #region Event
        private void _btnAjouter_Click(object sender, EventArgs e)
        {
            // Passing null as the element makes the dialog start a new signer instead of editing
            // one.
            BkEBankSignatairesDlg dlg = new BkEBankSignatairesDlg(_manager, null);
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                _tabElement.Add(dlg.EltSignataire);

                ListViewItem item = new ListViewItem(dlg.EltSignataire.ToListViewItem);
                item.Tag = dlg.EltSignataire;
                _listView.Items.Add(item);
            }
        }

        private void _btnModifier_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection listSelected = _listView.SelectedItems;
            // Acts only when exactly one row is selected; zero or several selected rows do
            // nothing.
            if (listSelected.Count == 1)
            {
                ListViewItem item = listSelected[0];
                BkEBankSignatairesDlg dlg = new BkEBankSignatairesDlg(_manager, (BkEBankSignataireElement)item.Tag);
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    ListViewItem newItem = new ListViewItem(dlg.EltSignataire.ToListViewItem);
                    newItem.Tag = dlg.EltSignataire;

                    // The new row replaces the old one at the same index, so the signer keeps its
                    // position in the view.
                    int itemIndex = _listView.Items.IndexOf(item);
                    _listView.Items[itemIndex] = newItem;
                }
            }
        }       

        private void _btnSupprimer_Click(object sender, EventArgs e)
        {
            ListView.SelectedListViewItemCollection listSelected = _listView.SelectedItems;
            if (listSelected.Count == 1)
            {
                ListViewItem item = listSelected[0];

                BkEBankSignataireElement bankSignataireElt = (BkEBankSignataireElement)item.Tag;
                // A row whose Tag is null is still removed from the view.
                if (bankSignataireElt != null)
                {
                    _tabElement.Remove(bankSignataireElt);
                }
                _listView.Items.Remove(item);
            }
        }
        #endregion

        #region Public
        public void LoadData(IBkEBankManager manager, BkEBankEbics bank)
        {
            _manager = manager;
            // Each call starts a new element list; a null bank leaves it empty.
            _tabElement = new List<BkEBankSignataireElement>();
            if (bank != null)
            {                
                foreach (BkEBankEbicsToSignataireLink link in bank.Links)
                {
                    BkEBankSignataireElement eltSignataire = new BkEBankSignataireElement();
                    eltSignataire.Bank = bank;
                    eltSignataire.Signataire = link.LinkToSignataire;
                    eltSignataire.State = link.StatusSignataire;
                    eltSignataire.UserId = link.UserID;
                    // InstanceId is read by casting the link to IUbiInstanceIdHolder.
                    eltSignataire.InstanceId = ((IUbiInstanceIdHolder)link).InstanceId;

                    _tabElement.Add(eltSignataire);

                    ListViewItem item = new ListViewItem(eltSignataire.ToListViewItem);
                    item.Tag = eltSignataire;
                    _listView.Items.Add(item);
                }
            }
        }

        public List<BkEBankSignataireElement> ValideData()
        {
            // Returns the control's own list, not a copy.
            return _tabElement;
        }

        #endregion
    }
}
