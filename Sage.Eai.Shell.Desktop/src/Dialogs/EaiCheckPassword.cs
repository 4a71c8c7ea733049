using System;
using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Asks the application password at start-up. OK closes with DialogResult.OK only for the right
    /// password; after three wrong tries, or with Quitter, the dialog closes with Cancel and the
    /// application stops.
    /// </summary>
    public class EaiCheckPassword : Form
    {
        private readonly string _applicationPassword;
        private int _countTry;

        private Label _labelPassword;
        private TextBox _textBoxPassword;
        private Button _buttonOK;
        private Button _buttonCancel;

        public EaiCheckPassword(string applicationPassword)
        {
            _applicationPassword = applicationPassword;
            InitializeComponent();
            Text = ServiceCapabilities.Instance.FullApplicationName;
        }

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            // An exact, case-sensitive comparison, as in EaiSecurityDlg.
            if (_textBoxPassword.Text.Equals(_applicationPassword))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            _countTry += 1;
            if (_countTry >= 3)
            {
                UbiAlert.Error(EaiShellDesktopBaseStrings.EssaiMotDePasseDepasse);
                DialogResult = DialogResult.Cancel;
                return;
            }
            UbiAlert.Error(EaiShellDesktopBaseStrings.ErrorPwdSageDirectValid);
            _textBoxPassword.Text = "";
            _textBoxPassword.Focus();
        }

        private void InitializeComponent()
        {
            _labelPassword = new Label { Location = new Point(12, 15), Size = new Size(200, 20), Text = "Mot de passe de l'application :" };
            _textBoxPassword = new TextBox { Location = new Point(212, 12), Size = new Size(130, 20), PasswordChar = '*' };
            _buttonOK = new Button { Location = new Point(176, 46), Size = new Size(80, 23), Text = "OK" };
            _buttonOK.Click += _buttonOK_Click;
            _buttonCancel = new Button { Location = new Point(262, 46), Size = new Size(80, 23), Text = "Quitter", DialogResult = DialogResult.Cancel };
            AcceptButton = _buttonOK;
            CancelButton = _buttonCancel;
            ClientSize = new Size(354, 81);
            Controls.AddRange(new Control[] { _labelPassword, _textBoxPassword, _buttonOK, _buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
