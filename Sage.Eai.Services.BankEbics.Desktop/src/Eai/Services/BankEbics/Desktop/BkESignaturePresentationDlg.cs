/*
 * A fixed-size modal dialog that hosts a signature presentation control filling its whole client
 * area. The dialog holds no signing state of its own: every public property reads or writes the
 * matching property on the hosted control, so callers set values such as the URL, service bank,
 * file name, transfer GUID and signer before showing it. The constructor wires the control's three
 * buttons to handlers that only set DialogResult, which closes the modal dialog. Sign and
 * sign-and-send first run the control's signing methods and then return OK, while the close button
 * returns Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.InterfaceSignatureExterne;

namespace Eai.Services.BankEbics.Desktop
{
    public class BkESignaturePresentationDlg : Form
    {				
        private global::System.ComponentModel.IContainer components;		// Required designer variable.
        private BkESignaturePresentationControl _bkESignaturePresentationControl;
        private IBkEBankManager _bkEManager;
        private string _url;
        private BkEServiceBank _serviceBank;
        private BkEHistoriqueConnexion _connexion = null;	
		
		#region CLEAN UP CLASS
		
		/// <summary>
		/// The designer container is released only when disposing is true; the hosted control is
		/// disposed by the base Form as a child control.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		
		#endregion
		
		#region DESIGNER SUPPORT ROUTINES

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this._bkESignaturePresentationControl = new Eai.Services.BankEbics.Desktop.BkESignaturePresentationControl();
            this.SuspendLayout();
            // 
            // _bkESignaturePresentationControl
            // 
            this._bkESignaturePresentationControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._bkESignaturePresentationControl.HistoriqueConnexion = null;
            this._bkESignaturePresentationControl.Location = new System.Drawing.Point(0, 0);
            this._bkESignaturePresentationControl.Name = "_bkESignaturePresentationControl";
            this._bkESignaturePresentationControl.ServiceBank = null;
            this._bkESignaturePresentationControl.Signataire = null;
            this._bkESignaturePresentationControl.Size = new System.Drawing.Size(704, 496);
            this._bkESignaturePresentationControl.TabIndex = 5;
            this._bkESignaturePresentationControl.UrlCmd = null;
            // 
            // BkESignaturePresentationDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(704, 496);
            this.Controls.Add(this._bkESignaturePresentationControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "BkESignaturePresentationDlg";
            this.Text = "Document a signer";
            this.ResumeLayout(false);

        }

		#endregion


        public BkESignaturePresentationDlg(BkEManageDataBinding binding,BkEBankEbicsPage page)
        {
            // This must run first because it creates the hosted control; every following line
            // would throw a NullReferenceException without it.
            InitializeComponent();

            _bkESignaturePresentationControl.LoadControl(null, binding);
            _bkESignaturePresentationControl.BtnSign.Click += new EventHandler(BtnSign_Click);
            _bkESignaturePresentationControl.BtnSignAndSend.Click += new EventHandler(BtnSignAndSend_Click);
            _bkESignaturePresentationControl.BtnFermer.Click += new EventHandler(BtnFermer_Click);
            _bkESignaturePresentationControl.PageAffichage = page;
        }

        /// <summary>
        /// Read-only, and null until the control sets it, since the designer starts
        /// HistoriqueConnexion at null; callers read it after the dialog closes.
        /// </summary>
        public BkEHistoriqueConnexion Connexion
        {
            get { return _bkESignaturePresentationControl.HistoriqueConnexion; }
        }


        public IBkEBankManager BkEManager
        {
            get { return _bkESignaturePresentationControl.BkEManager; }
            set { _bkESignaturePresentationControl.BkEManager = value; }
        }


        public string UrlCmd
        {
            set { _bkESignaturePresentationControl.UrlCmd = value; }
            get { return _bkESignaturePresentationControl.UrlCmd; }
        }
        public BkEServiceBank ServiceBank
        {
            set { _bkESignaturePresentationControl.ServiceBank = value; }
            get { return _bkESignaturePresentationControl.ServiceBank; }
        }
        public string FileName
        {
            get { return _bkESignaturePresentationControl.FileName;}
            set { _bkESignaturePresentationControl.FileName = value;}
        }

        /// <summary>
        /// GUID du transfert correspondant à ce document
        /// </summary>
        public Guid GuidTransfert
        {
            get { return _bkESignaturePresentationControl.GuidTransfert; }
            set { _bkESignaturePresentationControl.GuidTransfert = value;}
        }

        public BkESignataire Signataire
        {
            get { return _bkESignaturePresentationControl.Signataire;}
            set { _bkESignaturePresentationControl.Signataire = value;}
        }

        private void BtnFermer_Click(object sender, System.EventArgs e)
        {
            // Setting DialogResult on a modal form closes it and returns Cancel from ShowDialog.
            this.DialogResult = DialogResult.Cancel;
        }

        private void BtnSignAndSend_Click(object sender, System.EventArgs e)
        {

            _bkESignaturePresentationControl.SignAndSend_Click();
            // If SignAndSend_Click throws, this line is skipped and the dialog stays open.
            this.DialogResult = DialogResult.OK;
        }

        private void BtnSign_Click(object sender, System.EventArgs e)
        {
            bool r = false;
            // The value left in r is never read, so the dialog returns OK whatever the signing
            // call reports, unless it throws.
            _bkESignaturePresentationControl.Signer_Click(ref r);
            this.DialogResult = DialogResult.OK;
        }

    }
}
