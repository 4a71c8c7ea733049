/*
 * A modal dialog that fills a drop-down with signer user names taken from a service's signing
 * rules, then turns the picked name back into a signer object through the bank manager. The
 * constructor builds the list once. The OK handler reads the selection and stores the result,
 * which the caller reads through Signataire after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Eai.Services.BankEbics.Desktop
{
    /// <summary>
    /// Dialog that lists the signers from the service's signing rules, each user once, leaving out
    /// the excluded name. It resolves the chosen name through the bank manager.
    /// </summary>
    public class ChooseSignataireDlg : Form
    {
        #region Member

        /// <summary>
        /// No line in InitializeComponent assigns this field, so it stays null and the check in
        /// Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer                components = null;
        private System.Windows.Forms.Button                     _btnCancel;
        private System.Windows.Forms.Button                     _btnOk;
        private System.Windows.Forms.ComboBox                   _cbxSignataire;
        private System.Windows.Forms.Label                      label1;

        private Model.Bank.IBkEBankManager                      _bkManager;
        private Model.Bank.BkESignataire                        _signataire;

        #endregion

        #region Event

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        #region Initialisation

        /// <summary>
        /// Enter reaches OK through AcceptButton and Esc reaches Cancel through CancelButton. Only
        /// OK has a Click handler, so Cancel closes the dialog without any lookup.
        /// </summary>
        private void InitializeComponent()
        {
            _btnCancel = new System.Windows.Forms.Button();
            _btnOk = new System.Windows.Forms.Button();
            _cbxSignataire = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // _btnCancel
            // 
            _btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            _btnCancel.Location = new System.Drawing.Point(271, 69);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new System.Drawing.Size(75, 23);
            _btnCancel.TabIndex = 0;
            _btnCancel.Text = "Annuler";
            _btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnOk
            // 
            _btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            _btnOk.Location = new System.Drawing.Point(181, 69);
            _btnOk.Name = "_btnOk";
            _btnOk.Size = new System.Drawing.Size(75, 23);
            _btnOk.TabIndex = 1;
            _btnOk.Text = "Ok";
            _btnOk.UseVisualStyleBackColor = true;
            _btnOk.Click += new System.EventHandler(_btnOk_Click);
            // 
            // _cbxSignataire
            // 
            _cbxSignataire.FormattingEnabled = true;
            _cbxSignataire.Location = new System.Drawing.Point(12, 29);
            _cbxSignataire.Name = "_cbxSignataire";
            _cbxSignataire.Size = new System.Drawing.Size(334, 21);
            _cbxSignataire.TabIndex = 2;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(9, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(60, 13);
            label1.TabIndex = 3;
            label1.Text = "Signataire :";
            // 
            // ChooseSignataireDlg
            // 
            AcceptButton = _btnOk;
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = _btnCancel;
            ClientSize = new System.Drawing.Size(363, 100);
            Controls.Add(label1);
            Controls.Add(_cbxSignataire);
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ChooseSignataireDlg";
            Text = "Choisissez votre signataire";
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

        #region Button

        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Runs as part of the OK click, which Enter also reaches through AcceptButton. This
            // happens before ShowDialog returns OK, so Signataire is set when the caller reads it.
            // Without a chosen signatory the dialog stays open.
            if (_cbxSignataire.SelectedItem == null)
            {
                // The button's own DialogResult of OK would close the form once Click ends, and
                // setting None here stops that.
                DialogResult = DialogResult.None;
                return;
            }
            // Each item is a Utilisateur value, so its ToString gives the name the manager looks
            // up.
            this._signataire = this._bkManager.GetSignataireBySignataireName(_cbxSignataire.SelectedItem.ToString());
        }

        #endregion

        #endregion

        #region Accesseur
        /// <summary>
        /// Null when the dialog is cancelled.
        /// </summary>
        public Model.Bank.BkESignataire Signataire
        {
            get { return _signataire; }
        }
        #endregion

        #region Constructeur

        public ChooseSignataireDlg(Model.Bank.BkEServiceBank        service
                                 , Model.Bank.IBkEBankManager       manager
                                 , string                           nomExlue)
        {
            InitializeComponent();

            // The manager is only kept here, and the OK handler uses it later.
            _bkManager  = manager;

            // Rules without a first signer add nobody. Items keep the order in which they first
            // appear. Contains drops duplicates, and the excluded name is compared with Equals.
            foreach(Model.Bank.BkERegleDeSignature signature in service.ReglesDeSignature)
            {
                if (signature.Signataire1 != null)
                {
                    if (!this._cbxSignataire.Items.Contains(signature.Signataire1.Utilisateur) &&
                        !signature.Signataire1.Utilisateur.Equals(nomExlue))
                        this._cbxSignataire.Items.Add(signature.Signataire1.Utilisateur);
                    // A null second signer is skipped on its own, so the first signer is still
                    // added. For example, rules (A,B) and (B,C) with C excluded give the list A,
                    // B.
                    if (signature.Signataire2 != null &&
                        !this._cbxSignataire.Items.Contains(signature.Signataire2.Utilisateur) &&
                        !signature.Signataire2.Utilisateur.Equals(nomExlue))
                        this._cbxSignataire.Items.Add(signature.Signataire2.Utilisateur);
                 }
            }

        }

        #endregion

    }

}
