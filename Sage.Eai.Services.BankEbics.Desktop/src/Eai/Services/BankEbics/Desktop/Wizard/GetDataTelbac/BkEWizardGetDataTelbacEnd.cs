/*
 * Closing page of a Windows Forms wizard that shows fixed end-of-configuration text beside a side
 * image. It names itself to the wizard through PageName and points to the certificate page through
 * NextPageName. It is always valid and allows finish, previous and cancel, with no work on
 * entering or leaving.
 */
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac
{
    public class BkEWizardGetDataTelbacEnd : UserControl, Ubiquis.Desktop.Wizard.IUbiNamedWizardPage
    {
        #region Components

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox _pictureBox;
        private System.Windows.Forms.Label _labelInfo3;
        private System.Windows.Forms.Label _labelInfo2;
        private System.Windows.Forms.Label _labelSuivant;
        private System.Windows.Forms.Label _labelInfo1;
        private System.Windows.Forms.Label _labelTitle;

        #endregion

        #region Constructeur

        public BkEWizardGetDataTelbacEnd()
        {
            InitializeComponent();
            // The side image comes from the shared service capabilities, replacing any image set
            // in the designer.
            this._pictureBox.BackgroundImage = Eai.Shell.Model.Services.ServiceCapabilities.Instance.InfoWizardImage;
        }
        #endregion

        #region Implementing IUbiNamedWizardPage

        public string            PageName
        {
            get { return "BkEWizardGetDataTelbacEnd"; }
        }

        public string NextPageName
        {
            // The wizard navigates by these strings, so they must match the PageName of the target
            // pages exactly.
            get { return "BkEWizardBankCertificatRens"; }
        }

        /// <summary>
        /// Nothing on this page is entered by the user, so validation always passes.
        /// </summary>
        public bool IsValid()
        {
            return true;
        }

        public bool AllowsFinish()
        {
            return true;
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
        /// Entering and leaving keep no state, in either direction.
        /// </summary>
        public void PageEnter(bool forwardDirection)
        {
            
        }

        public void PageLeave(bool forwardDirection)
        {
        }

        #endregion

        #region Event

        #region Initialisation

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout: a 168-pixel image strip on the left, labels from x = 186; _labelInfo3
        /// has no text, and _labelInfo2 text comes from the resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BkEWizardGetDataTelbacEnd));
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
            this._pictureBox.Size = new System.Drawing.Size(168, 388);
            this._pictureBox.TabIndex = 33;
            this._pictureBox.TabStop = false;
            // 
            // _labelInfo3
            // 
            this._labelInfo3.Location = new System.Drawing.Point(186, 149);
            this._labelInfo3.Name = "_labelInfo3";
            this._labelInfo3.Size = new System.Drawing.Size(330, 44);
            this._labelInfo3.TabIndex = 32;
            // 
            // _labelInfo2
            // 
            this._labelInfo2.Location = new System.Drawing.Point(186, 86);
            this._labelInfo2.Name = "_labelInfo2";
            this._labelInfo2.Size = new System.Drawing.Size(319, 52);
            this._labelInfo2.TabIndex = 31;
            this._labelInfo2.Text = resources.GetString("_labelInfo2.Text");
            // 
            // _labelSuivant
            // 
            this._labelSuivant.AutoSize = true;
            this._labelSuivant.Location = new System.Drawing.Point(186, 346);
            this._labelSuivant.Name = "_labelSuivant";
            this._labelSuivant.Size = new System.Drawing.Size(223, 13);
            this._labelSuivant.TabIndex = 30;
            this._labelSuivant.Text = "Cliquez sur Terminer pour quitter cet assistant.";
            // 
            // _labelInfo1
            // 
            this._labelInfo1.Location = new System.Drawing.Point(186, 30);
            this._labelInfo1.Name = "_labelInfo1";
            this._labelInfo1.Size = new System.Drawing.Size(311, 44);
            this._labelInfo1.TabIndex = 29;
            this._labelInfo1.Text = "Vous venez de renseigner les informations nécessaires à la télétransmission de vo" +
                "s ordres bancaires.";
            // 
            // _labelTitle
            // 
            this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelTitle.Location = new System.Drawing.Point(186, 2);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(257, 28);
            this._labelTitle.TabIndex = 28;
            this._labelTitle.Text = "Fin de la phase de configuration";
            // 
            // BkEWizardGetDataTelbacEnd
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
            this.Name = "BkEWizardGetDataTelbacEnd";
            this.Size = new System.Drawing.Size(553, 388);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #endregion
    }
}
