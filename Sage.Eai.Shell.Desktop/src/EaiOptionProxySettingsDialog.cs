/*
 * Hosts the proxy settings control in a fixed dialog with OK and Cancel; OK saves only settings
 * that are changed and valid.
 */
using System;
using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
    public partial class EaiOptionProxySettingsDialog : Form
    {
        public EaiOptionProxySettingsDialog()
        {
            InitializeComponent();
        }

        private void _btnOK_Click(object sender, EventArgs e)
        {
            if (this._eaiOptionProxySettings.IsPageChanged())
            {
                if (this._eaiOptionProxySettings.IsErrorOnPage())
                {
                    // None keeps the dialog open after a validation warning. An unchanged page
                    // closes with the OK button's own result.
                    this.DialogResult = DialogResult.None;
                    return;
                }

                this._eaiOptionProxySettings.SavePage();
                this.DialogResult = DialogResult.OK;
            }
        }

        private void _btnAnnuler_Click(object sender, EventArgs e)
        {
        }
    }
}
