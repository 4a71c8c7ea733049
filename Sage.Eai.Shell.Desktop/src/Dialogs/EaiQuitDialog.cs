using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Model.Services;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Question asked before the application closes. Oui returns DialogResult.Yes, Non returns
    /// DialogResult.No; the caller reads the "don't ask again" box through CheckBoxDisplay.
    /// </summary>
    public class EaiQuitDialog : Form
    {
        private Label _labelDescription;
        private CheckBox _checkBoxDisplay;
        private Button _buttonYes;
        private Button _buttonNo;

        public EaiQuitDialog()
            : this(ServiceCapabilities.Instance.FullApplicationName, "Voulez-vous vraiment quitter l'application ?")
        {
        }

        public EaiQuitDialog(string title, string message)
        {
            InitializeComponent();
            Text = title;
            _labelDescription.Text = message;
        }

        /// <summary>
        /// "Ne plus me poser cette question".
        /// </summary>
        public CheckBox CheckBoxDisplay
        {
            get { return _checkBoxDisplay; }
        }

        private void InitializeComponent()
        {
            _labelDescription = new Label { Location = new Point(12, 12), Size = new Size(330, 48) };
            _checkBoxDisplay = new CheckBox { Location = new Point(12, 62), Size = new Size(330, 24), Text = "Ne plus me poser cette question" };
            _buttonYes = new Button { Location = new Point(176, 94), Size = new Size(80, 23), Text = "Oui", DialogResult = DialogResult.Yes };
            _buttonNo = new Button { Location = new Point(262, 94), Size = new Size(80, 23), Text = "Non", DialogResult = DialogResult.No };
            AcceptButton = _buttonYes;
            CancelButton = _buttonNo;
            ClientSize = new Size(354, 129);
            Controls.AddRange(new Control[] { _labelDescription, _checkBoxDisplay, _buttonYes, _buttonNo });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
