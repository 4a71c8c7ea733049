using System.Windows.Forms;

using Ubiquis.Desktop.Wizard;
using Eai.Shell.Model.Services;

namespace Eai.Shell.Desktop.Main
{
    /// <summary>
    /// Handler for the launch configuration wizard.
    /// </summary>
    class EdiLaunchConfWizardHandler : IUbiWizardHandler
    {
        //############## Constructor ##############

        #region constructor

        /// <summary>
        /// Creates the handler of the launch configuration wizard.
        /// </summary>
        public EdiLaunchConfWizardHandler()
        {

        }

        #endregion

        //############## Internal Methods ##############

        #region internal methods

        /// <summary>
        /// When the wizard finishes, nothing more is needed.
        /// </summary>
        /// <returns>Always true.</returns>
        public bool Finish()
        {
            // No state is saved or validated here, so finishing always succeeds.
            return true;
        }

        //############## IUbiWizardHandler Members ##############

        public bool SavePartial
        {
            // Get-only auto-property with no initializer, so it always reports false.
            get;
        }

        /// <summary>
        /// When the wizard is canceled, asks the user to confirm the cancellation.
        /// </summary>
        public bool Cancel()
        {
            bool ok = true;
            if (ok)
            {
                // Returns true only when the user answers Yes; closing the box or answering No
                // keeps the wizard open. The application's full name serves as both the message
                // argument and the caption.
                ok = MessageBox.Show(EdiLaunchWizardStrings.CancelMessage(ServiceCapabilities.Instance.FullApplicationName),
                    ServiceCapabilities.Instance.FullApplicationName, MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning) == DialogResult.Yes;
            }
            if (ok)
                return true;
            else
                return false;
        }

        #endregion

    }
}
