using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net.Mail;
using System.Windows.Forms;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Edits a notification e-mail address: the service it is for ("Tous les services" gives
    /// ServiceTypeEnum.Unknown), the address, and whether it is kept for every declaration. OK needs
    /// a valid address.
    /// </summary>
    public class EaiNotificationEMailDialog : Form
    {
        private readonly List<ListItem> _arrayColonneType;

        private Label _labelType;
        private Label _labelEMail;
        private ComboBox _comboBoxType;
        private TextBox _textBoxEMail;
        private CheckBox _checkBoxPersistent;
        private Button _buttonOK;
        private Button _buttonCancel;

        public EaiNotificationEMailDialog(ServiceTypeEnum type, string email, bool persistent)
        {
            InitializeComponent();
            // The services of the e-mail grid of the options, in the same order, after "Tous les services".
            EaiServiceCapabilities capabilities = ServiceCapabilities.Instance;
            _arrayColonneType = new List<ListItem> { new ListItem(ServiceTypeEnum.Unknown, "Tous les services") };
            _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiDucs, EaiShellDesktopBaseStrings.DucsText));
            _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiTdfc, EaiShellDesktopBaseStrings.TdfcText));
            _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiTva, EaiShellDesktopBaseStrings.TvaText));
            _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiDads, EaiShellDesktopBaseStrings.DadsText));
            if (capabilities.IsUsabledDue())
                _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiDue, EaiShellDesktopBaseStrings.DueText));
            if (capabilities.IsUsabledAed())
                _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiAttestationEmployeur, EaiShellDesktopBaseStrings.AedText));
            if (capabilities.IsUsabledIjss())
            {
                _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiIjss, EaiShellDesktopBaseStrings.IjssText));
                _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiIjssInscription, EaiShellDesktopBaseStrings.IjssInscriptionText));
            }
            _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiBank, EaiShellDesktopBaseStrings.BankingText));
            if (capabilities.IsEdiRibToIban())
                _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiRibToIban, EaiShellDesktopBaseStrings.RibToIbanText));
            if (capabilities.IsUsabledEdiPmt())
                _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiPaiement, EaiShellDesktopBaseStrings.PaiementText));
            _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiRequete, EaiShellDesktopBaseStrings.EdiRequeteText));
            _arrayColonneType.Add(new ListItem(ServiceTypeEnum.EdiDsn, EaiShellDesktopBaseStrings.DsnText));

            _comboBoxType.Items.AddRange(_arrayColonneType.ToArray());
            _comboBoxType.SelectedIndex = Math.Max(0, _arrayColonneType.FindIndex(item => type.Equals(item.Key)));
            _textBoxEMail.Text = email;
            _checkBoxPersistent.Checked = persistent;
        }

        /// <summary>
        /// The choices of the service list, "Tous les services" first.
        /// </summary>
        public List<ListItem> ArrayColonneType
        {
            get { return _arrayColonneType; }
        }

        public ServiceTypeEnum Type
        {
            get { return (ServiceTypeEnum)((ListItem)_comboBoxType.SelectedItem).Key; }
        }

        public string EMail
        {
            get { return _textBoxEMail.Text.Trim(); }
        }

        public bool PersistentEmail
        {
            get { return _checkBoxPersistent.Checked; }
        }

        internal static bool IsValidEMail(string email)
        {
            try
            {
                return new MailAddress(email).Address == email;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            if (EMail.Length == 0)
                UbiAlert.Warning(EaiShellDesktopBaseStrings.InvalidEmailTitle, EaiShellDesktopBaseStrings.InvalidEmaillNull);
            else if (!IsValidEMail(EMail))
                UbiAlert.Warning(EaiShellDesktopBaseStrings.InvalidEmailTitle, EaiShellDesktopBaseStrings.InvalidEmail);
            else
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            _labelType = new Label { Location = new Point(12, 15), Size = new Size(110, 20), Text = "Service :" };
            _comboBoxType = new ComboBox { Location = new Point(122, 12), Size = new Size(220, 21), DropDownStyle = ComboBoxStyle.DropDownList };
            _labelEMail = new Label { Location = new Point(12, 42), Size = new Size(110, 20), Text = "Adresse e-mail :" };
            _textBoxEMail = new TextBox { Location = new Point(122, 39), Size = new Size(220, 20) };
            _checkBoxPersistent = new CheckBox { Location = new Point(12, 66), Size = new Size(330, 24), Text = "Notifier cette adresse pour toutes les déclarations" };
            _buttonOK = new Button { Location = new Point(176, 98), Size = new Size(80, 23), Text = "OK" };
            _buttonOK.Click += _buttonOK_Click;
            _buttonCancel = new Button { Location = new Point(262, 98), Size = new Size(80, 23), Text = "Annuler", DialogResult = DialogResult.Cancel };
            AcceptButton = _buttonOK;
            CancelButton = _buttonCancel;
            ClientSize = new Size(354, 133);
            Controls.AddRange(new Control[] { _labelType, _comboBoxType, _labelEMail, _textBoxEMail, _checkBoxPersistent, _buttonOK, _buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Adresse e-mail de notification";
        }
    }
}
