using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Eai.Shell.Desktop.Main;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Asks the name of a new folder of the folder tree ("Nouveau dossier ...") and, on OK, has the
    /// main form add it under the selected folder. OK is accepted only for a name usable as a file name.
    /// </summary>
    public class EaiNewFolderDialog : Form
    {
        private readonly EaiMainForm _mainForm;
        private Label _labelName;
        private TextBox _textBoxName;
        private Button _buttonOK;
        private Button _buttonCancel;

        public EaiNewFolderDialog(EaiMainForm mainForm)
        {
            InitializeComponent();
            Owner = mainForm;
            _mainForm = mainForm;
        }

        /// <summary>
        /// The name typed, without surrounding blanks.
        /// </summary>
        public string FolderName
        {
            get { return _textBoxName.Text.Trim(); }
        }

        private void _buttonOK_Click(object sender, EventArgs e)
        {
            if (FolderName.Length == 0 || FolderName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                UbiAlert.Warning(EaiShellDesktopBaseStrings.InvalidNameTitle, EaiShellDesktopBaseStrings.InvalidName);
                return;
            }
            _mainForm.AddFolder(FolderName);
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            _labelName = new Label { Location = new Point(12, 15), Size = new Size(110, 20), Text = "Nom du dossier :" };
            _textBoxName = new TextBox { Location = new Point(122, 12), Size = new Size(220, 20), MaxLength = 100 };
            _buttonOK = new Button { Location = new Point(176, 46), Size = new Size(80, 23), Text = "OK" };
            _buttonOK.Click += _buttonOK_Click;
            _buttonCancel = new Button { Location = new Point(262, 46), Size = new Size(80, 23), Text = "Annuler", DialogResult = DialogResult.Cancel };
            AcceptButton = _buttonOK;
            CancelButton = _buttonCancel;
            ClientSize = new Size(354, 81);
            Controls.AddRange(new Control[] { _labelName, _textBoxName, _buttonOK, _buttonCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nouveau dossier";
        }
    }
}
