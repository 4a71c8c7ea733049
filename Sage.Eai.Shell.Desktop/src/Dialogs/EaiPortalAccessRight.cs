using System;
using System.Drawing;
using System.Windows.Forms;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// "Mot de passe oublié": asks the customer code and the e-mail address to which the portal sends
    /// a new password. The caller reads Code and EMail after OK and makes the request.
    /// </summary>
    public class EaiPortalAccessRight : Form
    {
        private Label _labelDescription;
        private Label _labelCode;
        private Label _labelEMail;
        private TextBox _textBoxCode;
        private TextBox _textBoxEMail;
        private Button _buttonOK;
        private Button _buttonCancel;

        public EaiPortalAccessRight(string login)
        {
            InitializeComponent();
            _textBoxCode.Text = login;
        }

        public string Code
        {
            get { return _textBoxCode.Text.Trim(); }
        }

        public string EMail
        {
            get { return _textBoxEMail.Text.Trim(); }
        }

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            if (Code.Length == 0)
                UbiAlert.Warning(Text, EaiShellDesktopBaseStrings.ErrorCustomerCodeEmpty);
            else if (EMail.Length == 0)
                UbiAlert.Warning(Text, EaiShellDesktopBaseStrings.ErrorAddressEmailEmpty);
            else if (!EaiNotificationEMailDialog.IsValidEMail(EMail))
                UbiAlert.Warning(EaiShellDesktopBaseStrings.InvalidEmailTitle, EaiShellDesktopBaseStrings.InvalidEmail);
            else
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            _labelDescription = new Label { Location = new Point(12, 9), Size = new Size(330, 32),
                Text = "Indiquez votre code client et l'adresse e-mail à laquelle un nouveau mot de passe vous sera envoyé." };
            _labelCode = new Label { Location = new Point(12, 47), Size = new Size(110, 20), Text = "Code client :" };
            _textBoxCode = new TextBox { Location = new Point(122, 44), Size = new Size(220, 20) };
            _labelEMail = new Label { Location = new Point(12, 73), Size = new Size(110, 20), Text = "Adresse e-mail :" };
            _textBoxEMail = new TextBox { Location = new Point(122, 70), Size = new Size(220, 20) };
            _buttonOK = new Button { Location = new Point(176, 102), Size = new Size(80, 23), Text = "OK" };
            _buttonOK.Click += _buttonOK_Click;
            _buttonCancel = new Button { Location = new Point(262, 102), Size = new Size(80, 23), Text = "Annuler", DialogResult = DialogResult.Cancel };
            AcceptButton = _buttonOK;
            CancelButton = _buttonCancel;
            ClientSize = new Size(354, 137);
            Controls.AddRange(new Control[] { _labelDescription, _labelCode, _textBoxCode, _labelEMail, _textBoxEMail, _buttonOK, _buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mot de passe oublié";
        }
    }
}
