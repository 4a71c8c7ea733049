/*
 * Shows the first page of the certificate-creation wizard: a white panel with a side image and
 * fixed labels saying the wizard will create the certificates needed to set up the bank. The page
 * keeps no state. PageName and NextPageName link this page to CertificateInformationPage by name,
 * and the IUbiWizardPage answers allow previous and cancel but not finish. The constructor runs
 * InitializeComponent first and then swaps in the shared wizard image.
 */
using System.Windows.Forms;

using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.Certificate
{
    /// <summary>
    /// Page de debut de l'assistant de creation des certificats.
    /// </summary>
    public class CertificateBeginPage : UserControl, IUbiNamedWizardPage
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public CertificateBeginPage()
        {
            // InitializeComponent creates _pictureBox, so it must run before the image is
            // assigned.
            InitializeComponent();
            // Change l'image du wizard.
            _pictureBox.Image = Eai.Shell.Model.Services.ServiceCapabilities.Instance.InfoWizardImage;
            // StretchImage fits the image to the 168×427 box set in InitializeComponent, whatever
            // the image's own size.
            _pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        #region IUbiNamedWizardPage Membres

        /// <see cref="IUbiNamedWizardPage"/>
        public string PageName
        {
            get
            {
                return "CertificateBeginPage";
            }
        }

        /// <see cref="IUbiNamedWizardPage"/>
        public string NextPageName
        {
            get
            {
                return "CertificateInformationPage";
            }
        }

        #endregion

        #region IUbiWizardPage Membres
        /// <summary>
        /// Always true, because the page has only labels and an image and no input to check.
        /// </summary>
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

        /// <summary>
        /// PageEnter and PageLeave are empty because the page has no data to load or save.
        /// </summary>
        public void PageEnter(bool forwardDirection)
        {

        }

        public void PageLeave(bool forwardDirection)
        {

        }
        #endregion

        /// <summary>
        /// The designer container is disposed only on an explicit Dispose, not from a finalizer,
        /// and then the base control is released.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._labelInfo3 = new System.Windows.Forms.Label();
            this._labelInfo2 = new System.Windows.Forms.Label();
            this._labelSuivant = new System.Windows.Forms.Label();
            this._labelInfo1 = new System.Windows.Forms.Label();
            this._labelTitle = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(168, 427);
            this._pictureBox.TabIndex = 27;
            this._pictureBox.TabStop = false;
            // 
            // _labelInfo3
            // 
            this._labelInfo3.Location = new System.Drawing.Point(186, 149);
            this._labelInfo3.Name = "_labelInfo3";
            this._labelInfo3.Size = new System.Drawing.Size(330, 44);
            this._labelInfo3.TabIndex = 26;
            // 
            // _labelInfo2
            // 
            this._labelInfo2.Location = new System.Drawing.Point(186, 86);
            this._labelInfo2.Name = "_labelInfo2";
            this._labelInfo2.Size = new System.Drawing.Size(319, 52);
            this._labelInfo2.TabIndex = 25;
            // 
            // _labelSuivant
            // 
            this._labelSuivant.AutoSize = true;
            this._labelSuivant.Location = new System.Drawing.Point(186, 399);
            this._labelSuivant.Name = "_labelSuivant";
            this._labelSuivant.Size = new System.Drawing.Size(171, 13);
            this._labelSuivant.TabIndex = 24;
            this._labelSuivant.Text = "Cliquez sur Suivant pour continuer.";
            // 
            // _labelInfo1
            // 
            this._labelInfo1.Location = new System.Drawing.Point(186, 30);
            this._labelInfo1.Name = "_labelInfo1";
            this._labelInfo1.Size = new System.Drawing.Size(311, 44);
            this._labelInfo1.TabIndex = 23;
            this._labelInfo1.Text = "Cet assistant va vous permettre de créer les certificats indispensables pour la c" +
                "réation et l’initialisation de la banque";
            // 
            // _labelTitle
            // 
            this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelTitle.Location = new System.Drawing.Point(186, 2);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(311, 28);
            this._labelTitle.TabIndex = 22;
            this._labelTitle.Text = "Début de la phase de configuration";
            // 
            // CertificateBeginPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._labelInfo3);
            this.Controls.Add(this._labelInfo2);
            this.Controls.Add(this._labelSuivant);
            this.Controls.Add(this._labelInfo1);
            this.Controls.Add(this._labelTitle);
            this.Name = "CertificateBeginPage";
            this.Size = new System.Drawing.Size(553, 427);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.PictureBox _pictureBox;
        private System.Windows.Forms.Label _labelInfo3;
        private System.Windows.Forms.Label _labelInfo2;
        private System.Windows.Forms.Label _labelSuivant;
        private System.Windows.Forms.Label _labelInfo1;
        private System.Windows.Forms.Label _labelTitle;

    }
}
