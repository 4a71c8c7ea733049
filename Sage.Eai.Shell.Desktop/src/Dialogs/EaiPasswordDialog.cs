using System;
using System.Drawing;
using System.Windows.Forms;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Portal password check or change. With justCheckPassword only the current password is asked,
    /// and OK needs it to match; otherwise the current password (when there is one) and a new one
    /// typed twice are asked. After OK, Password holds the password typed: the current one, or the
    /// new one.
    /// </summary>
    public class EaiPasswordDialog : Form
    {
        private readonly string _currentPassword;
        private readonly bool _justCheckPassword;
        private readonly bool _askCurrentPassword;

        private Label _labelDescription;
        private Label _labelOldPassword;
        private Label _labelNewPassword;
        private Label _labelConfirmPassword;
        private TextBox _textBoxOldPassword;
        private TextBox _textBoxNewPassword;
        private TextBox _textBoxConfirmPassword;
        private Button _buttonOK;
        private Button _buttonCancel;

        public EaiPasswordDialog(string currentPassword, bool justCheckPassword)
        {
            _currentPassword = currentPassword ?? "";
            _justCheckPassword = justCheckPassword;
            _askCurrentPassword = _currentPassword.Length > 0;
            InitializeComponent();
            Text = EaiShellDesktopBaseStrings.ManagePassWordTitle;
            if (justCheckPassword)
            {
                _labelDescription.Text = "Saisissez votre mot de passe actuel.";
                _labelNewPassword.Visible = _textBoxNewPassword.Visible = false;
                _labelConfirmPassword.Visible = _textBoxConfirmPassword.Visible = false;
            }
            else if (!_askCurrentPassword)
            {
                // No password yet: the new-password rows move up into the place of the old one.
                _labelDescription.Text = EaiShellDesktopBaseStrings.PasswordCreateDescription;
                _labelOldPassword.Visible = _textBoxOldPassword.Visible = false;
                _labelConfirmPassword.Top = _labelNewPassword.Top;
                _textBoxConfirmPassword.Top = _textBoxNewPassword.Top;
                _labelNewPassword.Top = _labelOldPassword.Top;
                _textBoxNewPassword.Top = _textBoxOldPassword.Top;
            }
            else
            {
                _labelDescription.Text = EaiShellDesktopBaseStrings.PasswordUpdateDescription;
            }
        }

        public string Password
        {
            get { return _justCheckPassword ? _textBoxOldPassword.Text : _textBoxNewPassword.Text; }
        }

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            if (_askCurrentPassword)
            {
                if (_textBoxOldPassword.Text.Length == 0)
                {
                    UbiAlert.Warning(EaiShellDesktopBaseStrings.PasswordErrorTitle, EaiShellDesktopBaseStrings.OldPasswordMissing);
                    return;
                }
                if (!_textBoxOldPassword.Text.Equals(_currentPassword))
                {
                    UbiAlert.Warning(EaiShellDesktopBaseStrings.PasswordErrorTitle, EaiShellDesktopBaseStrings.OldPasswordCheckMessage);
                    return;
                }
            }
            if (!_justCheckPassword && !_textBoxNewPassword.Text.Equals(_textBoxConfirmPassword.Text))
            {
                UbiAlert.Warning(EaiShellDesktopBaseStrings.PasswordErrorTitle, EaiShellDesktopBaseStrings.PasswordsMustBeEquals);
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            _labelDescription = new Label { Location = new Point(12, 9), Size = new Size(330, 32) };
            _labelOldPassword = new Label { Location = new Point(12, 47), Size = new Size(160, 20), Text = "Mot de passe actuel :" };
            _textBoxOldPassword = new TextBox { Location = new Point(172, 44), Size = new Size(170, 20), PasswordChar = '*' };
            _labelNewPassword = new Label { Location = new Point(12, 73), Size = new Size(160, 20), Text = "Nouveau mot de passe :" };
            _textBoxNewPassword = new TextBox { Location = new Point(172, 70), Size = new Size(170, 20), PasswordChar = '*' };
            _labelConfirmPassword = new Label { Location = new Point(12, 99), Size = new Size(160, 20), Text = "Confirmer le mot de passe :" };
            _textBoxConfirmPassword = new TextBox { Location = new Point(172, 96), Size = new Size(170, 20), PasswordChar = '*' };
            _buttonOK = new Button { Location = new Point(176, 128), Size = new Size(80, 23), Text = "OK" };
            _buttonOK.Click += _buttonOK_Click;
            _buttonCancel = new Button { Location = new Point(262, 128), Size = new Size(80, 23), Text = "Annuler", DialogResult = DialogResult.Cancel };
            AcceptButton = _buttonOK;
            CancelButton = _buttonCancel;
            ClientSize = new Size(354, 163);
            Controls.AddRange(new Control[] { _labelDescription, _labelOldPassword, _textBoxOldPassword, _labelNewPassword, _textBoxNewPassword,
                _labelConfirmPassword, _textBoxConfirmPassword, _buttonOK, _buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
