using System.Drawing;
using System.Windows.Forms;

using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.Bank
{
    public class BankCreationBeginPage : UserControl, IUbiNamedWizardPage
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _labelSuivant;
        private System.Windows.Forms.Label _labelInfo;
        private System.Windows.Forms.Label _labelTitle;
        private System.Windows.Forms.PictureBox _pictureBox;
        private BankCreationHandler _handler;

        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so it stays null and is checked before disposal.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelSuivant = new System.Windows.Forms.Label();
            this._labelInfo = new System.Windows.Forms.Label();
            this._labelTitle = new System.Windows.Forms.Label();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelSuivant
            // 
            this._labelSuivant.AutoSize = true;
            this._labelSuivant.Location = new System.Drawing.Point(185, 368);
            this._labelSuivant.Name = "_labelSuivant";
            this._labelSuivant.Size = new System.Drawing.Size(171, 13);
            this._labelSuivant.TabIndex = 12;
            this._labelSuivant.Text = "Cliquez sur Suivant pour continuer.";
            // 
            // _labelInfo
            // 
            this._labelInfo.Location = new System.Drawing.Point(190, 62);
            this._labelInfo.Name = "_labelInfo";
            this._labelInfo.Size = new System.Drawing.Size(326, 44);
            this._labelInfo.TabIndex = 11;
            this._labelInfo.Text = "Cet assistant va vous permettre de renseigner les informations nécessaires pour " +
                "utiliser vos services bancaires.";
            // 
            // _labelTitle
            // 
            this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelTitle.Location = new System.Drawing.Point(190, 24);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(238, 22);
            this._labelTitle.TabIndex = 10;
            this._labelTitle.Text = "Assistant de configuration";
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(1, 1);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(168, 386);
            this._pictureBox.TabIndex = 14;
            this._pictureBox.TabStop = false;
            // 
            // BankCreationBeginPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._labelSuivant);
            this.Controls.Add(this._labelInfo);
            this.Controls.Add(this._labelTitle);
            this.Name = "BankCreationBeginPage";
            this.Size = new System.Drawing.Size(553, 388);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        public BankCreationBeginPage()
        {
            InitializeComponent();
            // This must follow InitializeComponent, because _pictureBox is only created there and
            // would still be null before it.
            _pictureBox.BackgroundImage = Eai.Shell.Model.Services.ServiceCapabilities.Instance.InfoWizardImage;
        }

        public BankCreationBeginPage(BankCreationHandler handler)
            : this()
        {
            this._handler = handler;
        }

        #region IUbiNamedWizardPage Membres

        public string PageName
        {
            // Other pages reach this one by this name, so it must stay unique among the wizard's
            // pages.
            get { return "BankCreationBeginPage"; }
        }

        public string NextPageName
        {
            // Navigation to the next page goes by this name, so it must equal the PageName of the
            // configuration page.
            get { return "BankCreationConfigurationPage"; }
        }

        #endregion

        #region IUbiWizardPage Membres

        /// <summary>
        /// La page peut-elle être affichée ?
        /// </summary>
        /// <returns>true si OK, sinon false</returns>
        public bool IsValid()
        {
            // The page has no input to check, so it is always valid.
            return true;
        }

        /// <summary>
        /// Autorise le bouton Finish.
        /// </summary>
        /// <returns>true si OK, sinon false</returns>
        public bool AllowsFinish()
        {
            // Nothing has been entered yet on this first page, so finishing is refused.
            return false;
        }

        /// <summary>
        /// Autorise le bouton Previous.
        /// </summary>
        /// <returns>true si OK, sinon false</returns>
        public bool AllowsPrevious()
        {
            return true;
        }

        /// <summary>
        /// Autorise le bouton Cancel.
        /// </summary>
        /// <returns>true si OK, sinon false</returns>
        public bool AllowsCancel()
        {
            return true;
        }

        /// <summary>
        /// Appelé lors de l'affichage de la page.
        /// </summary>
        /// <param name="forwardDirection">
        /// true si la méthode est appelé pour passer à l'étape suivante, false si c'est l'étape précédente.
        /// </param>
        public void PageEnter(bool forwardDirection)
        {
        }

        /// <summary>
        /// Appelé lors du départ de la page.
        /// </summary>
        /// <param name="forwardDirection">
        /// true si la méthode est appelé pour passer à l'étape suivante, false si c'est l'étape précédente.
        /// </param>
        public void PageLeave(bool forwardDirection)
        {
        }

        #endregion
    }

}
