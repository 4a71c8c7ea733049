using System;
using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Shared;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Core;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Wait window of the launch wizard's connection test. Once shown, it tests the login and
    /// password given to ShowDialog against the portals, through a temporary login as the options
    /// page does; EaiShellDesktopService.TestConnection reports the result in a message box. The
    /// dialog then closes with OK when both portals answered, otherwise with Cancel.
    /// </summary>
    public class TestConnextionWaitDlg : Form
    {
        private string _login;
        private string _password;

        private Label _labelWait;

        public TestConnextionWaitDlg()
        {
            InitializeComponent();
        }

        public DialogResult ShowDialog(string login, string password)
        {
            _login = login;
            _password = password;
            return ShowDialog();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The test runs on the UI thread, as its message boxes need, so the window is painted
            // before it starts.
            Refresh();
            Cursor = Cursors.WaitCursor;
            bool success = false;
            try
            {
                IEaiSharedManager sharedManager = EaiCacheContainer.MainManager.SharedManager;
                EaiLogin tmpLogin = sharedManager.CreateTmpPortalLogin(_login, _password, false);
                try
                {
                    bool checkPwdError = false;
                    success = EaiShellDesktopService.TestConnection(this, sharedManager.LoadConnexionConfiguration(), tmpLogin, ref checkPwdError);
                }
                finally
                {
                    sharedManager.DeleteLogin(tmpLogin);
                }
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
                UbiAlert.Error(ex);
            }
            Cursor = Cursors.Default;
            DialogResult = success ? DialogResult.OK : DialogResult.Cancel;
        }

        private void InitializeComponent()
        {
            _labelWait = new Label { Location = new Point(12, 9), Size = new Size(268, 76), TextAlign = ContentAlignment.MiddleCenter,
                Text = "Test de connexion en cours, veuillez patienter..." };
            ClientSize = new Size(292, 94);
            ControlBox = false;
            Controls.Add(_labelWait);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = EaiShellDesktopBaseStrings.ConnectionTestTitle;
        }
    }
}
