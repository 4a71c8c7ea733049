using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Transfer mode of one service (Options > Connexion): direct sending over the Internet, or
    /// indirect, where the file is left in a folder. The indirect mode needs an existing folder.
    /// </summary>
    public class TransmissionMode : Form
    {
        private RadioButton _radioDirect;
        private RadioButton _radioIndirect;
        private TextBox _textBoxFolder;
        private Button _buttonBrowse;
        private Button _buttonOK;
        private Button _buttonCancel;

        public TransmissionMode(bool direct, string folder)
        {
            InitializeComponent();
            _textBoxFolder.Text = folder;
            _radioDirect.Checked = direct;
            _radioIndirect.Checked = !direct;
            _radioIndirect_CheckedChanged(null, EventArgs.Empty);
        }

        public bool Direct
        {
            get { return _radioDirect.Checked; }
        }

        public string Folder
        {
            get { return _textBoxFolder.Text.Trim(); }
        }

        private void _radioIndirect_CheckedChanged(object sender, EventArgs e)
        {
            _textBoxFolder.Enabled = _buttonBrowse.Enabled = _radioIndirect.Checked;
        }

        private void _buttonBrowse_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = Folder })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    _textBoxFolder.Text = dialog.SelectedPath;
            }
        }

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            if (!Direct && Folder.Length == 0)
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.FolderEmpty);
            else if (!Direct && !Directory.Exists(Folder))
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopStrings.InvalidFolder(Folder));
            else
                DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            _radioDirect = new RadioButton { Location = new Point(12, 12), Size = new Size(330, 20), Text = "Transmission directe par Internet" };
            _radioIndirect = new RadioButton { Location = new Point(12, 38), Size = new Size(330, 20), Text = "Transmission indirecte : dépôt du fichier dans un dossier" };
            _radioIndirect.CheckedChanged += _radioIndirect_CheckedChanged;
            _textBoxFolder = new TextBox { Location = new Point(30, 64), Size = new Size(276, 20) };
            _buttonBrowse = new Button { Location = new Point(312, 63), Size = new Size(30, 22), Text = "..." };
            _buttonBrowse.Click += _buttonBrowse_Click;
            _buttonOK = new Button { Location = new Point(176, 98), Size = new Size(80, 23), Text = "OK" };
            _buttonOK.Click += _buttonOK_Click;
            _buttonCancel = new Button { Location = new Point(262, 98), Size = new Size(80, 23), Text = "Annuler", DialogResult = DialogResult.Cancel };
            AcceptButton = _buttonOK;
            CancelButton = _buttonCancel;
            ClientSize = new Size(354, 133);
            Controls.AddRange(new Control[] { _radioDirect, _radioIndirect, _textBoxFolder, _buttonBrowse, _buttonOK, _buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Mode de transmission";
        }
    }
}
