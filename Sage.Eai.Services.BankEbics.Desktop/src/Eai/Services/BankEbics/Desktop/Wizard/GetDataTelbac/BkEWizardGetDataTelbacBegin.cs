/*
 * Shows the opening page of the Telbac import wizard: static introductory text beside the wizard
 * image, always valid, leading by name to the bank-service page. Going back and finishing are
 * refused here, cancelling is allowed, and entering or leaving the page does nothing.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Eai.Shell.Model.Services;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac {
	/// <summary>
	/// Description résumée de WizardGetDataTelbacBegin.
	/// </summary>
	public partial class BkEWizardGetDataTelbacBegin : System.Windows.Forms.UserControl, IUbiNamedWizardPage {
		#region Constructeur
		public BkEWizardGetDataTelbacBegin() {
			// Cet appel est requis par le Concepteur Windows.Forms.
			this.InitializeComponent();

            // The image comes from the shared service capabilities, so it can only be set after
            // InitializeComponent has created the picture box.
            _pictureBox.BackgroundImage = (Image)ServiceCapabilities.Instance.InfoWizardImage;
        }
		
		#endregion

		public string PageName { get { return "BkEWizardGetDataTelbacBegin"; } }

		public string NextPageName { get { return "BkEWizardGetDataTelbacPageBankService"; } }

		public bool IsValid() { return true; }

		public bool AllowsFinish() { return false; }

		public bool AllowsPrevious() { return false; }

		public bool AllowsCancel() { return true; }

		public void PageEnter(bool forwardDirection) { }

		public void PageLeave(bool forwardDirection) { }
	}
}
