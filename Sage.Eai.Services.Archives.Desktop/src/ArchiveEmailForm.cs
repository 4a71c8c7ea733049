using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Eai.Services.Archives.Model.Archive;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Domains;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// Adds or changes a notification address: the address, the application whose archives it follows and when it is
    /// notified. An address is given once per application.
    /// </summary>
    internal class ArchiveEmailForm : Form
    {
        private readonly TextBox _textEmail = new TextBox();
        private readonly ComboBox _comboApplication = new ComboBox();
        private readonly ComboBox _comboType = new ComboBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();
        private ArchiveEMail _email;
        private List<ArchiveEMail> _list;

        public ArchiveEmailForm()
        {
            Text = "Adresse de notification";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 140);
            string[] labels = { "&Adresse e-mail :", "A&pplication :", "&Notification :" };
            Control[] fields = { _textEmail, _comboApplication, _comboType };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 28), AutoSize = true });
                fields[i].Location = new Point(110, 12 + i * 28);
                fields[i].Size = new Size(296, 21);
                Controls.Add(fields[i]);
            }
            _comboApplication.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboType.DropDownStyle = ComboBoxStyle.DropDownList;
            _btnOk.Text = "OK";
            _btnOk.Location = new Point(250, 105);
            _btnOk.DialogResult = DialogResult.OK;
            _btnOk.Click += new EventHandler(_btnOk_Click);
            _btnCancel.Text = "Annuler";
            _btnCancel.Location = new Point(331, 105);
            _btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
        }

        /// <summary>The address given, once the form is closed with OK.</summary>
        public ArchiveEMail EmailResult
        {
            get { return _email; }
        }

        /// <summary>
        /// Shows the address to change (or a new one), the known applications and the kinds of notification; the
        /// list holds the addresses already given.
        /// </summary>
        public void InitForm(IArchiveManager manager, ArchiveEMail email, List<ArchiveEMail> list, bool isNew)
        {
            _email = email;
            _list = list;
            Text = isNew ? "Nouvelle adresse de notification" : "Modifier l'adresse de notification";
            foreach (IApplicationLaunch application in manager.GetAllApplicationLaunchs())
            {
                _comboApplication.Items.Add(new Item(application.CodeApplication, application.ApplicationName));
            }
            foreach (TypeEmail type in new[] { TypeEmail.OnException, TypeEmail.OnOk, TypeEmail.OnAll })
            {
                _comboType.Items.Add(new Item(type, UbiCSharpEnum.Domain.GetSqlValue(type).ToString()));
            }
            _textEmail.Text = email.Email;
            _comboApplication.SelectedItem = _comboApplication.Items.Cast<Item>().FirstOrDefault(i => Equals(i.Value, email.ApplicationCode));
            if (_comboApplication.SelectedIndex < 0 && _comboApplication.Items.Count > 0)
            {
                _comboApplication.SelectedIndex = 0;
            }
            _comboType.SelectedItem = _comboType.Items.Cast<Item>().FirstOrDefault(i => Equals(i.Value, email.TypeMail)) ?? _comboType.Items[2];
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            string address = _textEmail.Text.Trim();
            Item application = (Item)_comboApplication.SelectedItem;
            string message = null;
            if (!UbiString.IsValidEmail(address))
            {
                message = "Saisissez une adresse e-mail valide.";
            }
            else if (application == null)
            {
                message = "Choisissez une application.";
            }
            else if (_list.Any(a => a != _email && string.Equals(a.Email, address, StringComparison.OrdinalIgnoreCase)
                                    && Equals(a.ApplicationCode, application.Value)))
            {
                message = "Cette adresse est déjà notifiée pour cette application.";
            }
            if (message != null)
            {
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, message);
                DialogResult = DialogResult.None;
                return;
            }
            TypeEmail type = (TypeEmail)((Item)_comboType.SelectedItem).Value;
            _email.Email = address;
            _email.ApplicationCode = (string)application.Value;
            _email.LibelleApplication = application.Text;
            _email.TypeMail = type;
            _email.OnError = type == TypeEmail.OnException || type == TypeEmail.OnAll;
            _email.OnSucces = type == TypeEmail.OnOk || type == TypeEmail.OnAll;
        }

        /// <summary>An entry of a list: a value and the text shown for it.</summary>
        private class Item
        {
            public Item(object value, string text)
            {
                Value = value;
                Text = text;
            }

            public object Value { get; private set; }
            public string Text { get; private set; }

            public override string ToString()
            {
                return Text;
            }
        }
    }
}
