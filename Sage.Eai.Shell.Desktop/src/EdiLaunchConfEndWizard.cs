/*
 * A wizard page that shows a side image and fixed text at the end of a configuration sequence,
 * with the application's full name filled into two labels when it is built. Its wizard members
 * return constant answers: a fixed page name, an empty next-page name, and true for validity,
 * finish, previous and cancel. Entering or leaving the page does nothing.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ubiquis.Desktop.Wizard;


namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Description rapide de EdiLaunchConfEndWizard.
    /// </summary>
    public class EdiLaunchConfEndWizard : UserControl, IUbiNamedWizardPage
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Label _labelSuivant;
		private System.Windows.Forms.Label _labelInfo1;
		private System.Windows.Forms.PictureBox _pictureBox;
        private System.Windows.Forms.Label _labelTitle;
        private System.Windows.Forms.Label _label2;
        private System.Windows.Forms.Label _label3;

		public EdiLaunchConfEndWizard()
		{			
			// Cet appel est requis par le Concepteur Windows Form.
			InitializeComponent();
			// This must follow InitializeComponent, because the picture box does not exist before
			// it.
			this._pictureBox.BackgroundImage = Eai.Shell.Model.Services.ServiceCapabilities.Instance.InfoWizardImage;
            // The designer text is used as the format string, so its {0} is replaced once here;
            // with a full name N, "préalable à l'utilisation de {0}" becomes "préalable à
            // l'utilisation de N".
            this._label2.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, this._label2.Text, Eai.Shell.Model.Services.ServiceCapabilities.Instance.FullApplicationName);
            this._label3.Text = string.Format(System.Globalization.CultureInfo.CurrentCulture, this._label3.Text, Eai.Shell.Model.Services.ServiceCapabilities.Instance.FullApplicationName);
		}

		#region Methodes dÂ’IWizardPage

		public string PageName
		{
			get
			{
				return "EdiLaunchConfEndWizard";
			}
		}

		public string NextPageName
		{
			get
			{
				return "";
			}
		}

		public bool IsValid()
		{
			// There are no input controls, so there is nothing to check.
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
		/// All the text was set once in the constructor, so entering the page needs no refresh.
		/// </summary>
		public void PageEnter(bool forwardDirection)
		{
			return;
		}

		public void PageLeave(bool forwardDirection)
		{
			return;
		}

		#endregion

        /// <summary> 
        /// Libérez les ressources utilisées.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                // InitializeComponent never assigns components, so it stays null here and the base
                // call below disposes the child controls.
                if(components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose( disposing );
        }

		#region Code généré par le Concepteur de composants

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
			this._labelSuivant = new System.Windows.Forms.Label();
			this._labelInfo1 = new System.Windows.Forms.Label();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._labelTitle = new System.Windows.Forms.Label();
			this._label2 = new System.Windows.Forms.Label();
			this._label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// _labelSuivant
			// 
			this._labelSuivant.AutoSize = true;
			this._labelSuivant.Location = new System.Drawing.Point(180, 360);
			this._labelSuivant.Name = "_labelSuivant";
			this._labelSuivant.Size = new System.Drawing.Size(223, 13);
			this._labelSuivant.TabIndex = 9;
			this._labelSuivant.Text = "Cliquez sur Terminer pour quitter cet assistant.";
			// 
			// _labelInfo1
			// 
			this._labelInfo1.Location = new System.Drawing.Point(180, 44);
			this._labelInfo1.Name = "_labelInfo1";
			this._labelInfo1.Size = new System.Drawing.Size(311, 44);
			this._labelInfo1.TabIndex = 8;
			this._labelInfo1.Text = "Vous avez consulté l\'ensemble des informations qu\'il est nécessaire de renseigner " +
    "pour mener à bonne fin des télétransmissions.";
			// 
			// _pictureBox
			// 
			this._pictureBox.Location = new System.Drawing.Point(0, 0);
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.Size = new System.Drawing.Size(168, 388);
			this._pictureBox.TabIndex = 7;
			this._pictureBox.TabStop = false;
			// 
			// _labelTitle
			// 
			this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F,
    System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._labelTitle.Location = new System.Drawing.Point(180, 16);
			this._labelTitle.Name = "_labelTitle";
			this._labelTitle.Size = new System.Drawing.Size(257, 28);
			this._labelTitle.TabIndex = 6;
			this._labelTitle.Text = "Fin de la phase de configuration";
			// 
			// _label2
			// 
			this._label2.Location = new System.Drawing.Point(180, 100);
			this._label2.Name = "_label2";
			this._label2.Size = new System.Drawing.Size(319, 52);
			this._label2.TabIndex = 10;
			this._label2.Text = "Si vous avez réalisé toutes les démarches requises et renseigné toutes les informa" +
    "tions nécessaires, la phase de configuration, préalable à l\'utilisation de {0}, es" +
    "t à présent terminée. ";
			// 
			// _label3
			// 
			this._label3.Location = new System.Drawing.Point(180, 163);
			this._label3.Name = "_label3";
			this._label3.Size = new System.Drawing.Size(330, 44);
			this._label3.TabIndex = 11;
			this._label3.Text = "Dans le cas contraire, vous pouvez accéder de nouveau à cet assistant à partir du" +
    " menu Outils de {0}.";
			// 
			// EdiLaunchConfEndWizard
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this._label3);
			this.Controls.Add(this._label2);
			this.Controls.Add(this._labelSuivant);
			this.Controls.Add(this._labelInfo1);
			this.Controls.Add(this._pictureBox);
			this.Controls.Add(this._labelTitle);
			this.Name = "EdiLaunchConfEndWizard";
			this.Size = new System.Drawing.Size(553, 388);
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
    }
}
