using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Eai.Shell.Model.Services;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// "A propos" box: product name, version and copyright.
    /// </summary>
    public class EaiAboutDialog : Form
    {
        private Label _labelProduct;
        private Label _labelVersion;
        private Label _labelCopyright;
        private Button _buttonOK;

        public EaiAboutDialog()
        {
            InitializeComponent();
            EaiServiceCapabilities capabilities = ServiceCapabilities.Instance;
            Text = "A propos de " + capabilities.FullApplicationName;
            _labelProduct.Text = capabilities.FullApplicationName;
            _labelVersion.Text = "Version " + capabilities.ProductVersion;
            // EaiEnvironment reads the copyright of the program's exe, which a host without one
            // (a test runner) does not have.
            _labelCopyright.Text = Assembly.GetEntryAssembly() != null ? EaiEnvironment.Copyright : null;
        }

        private void InitializeComponent()
        {
            _labelProduct = new Label { Location = new Point(12, 12), Size = new Size(300, 24), Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold) };
            _labelVersion = new Label { Location = new Point(12, 42), Size = new Size(300, 20) };
            _labelCopyright = new Label { Location = new Point(12, 64), Size = new Size(300, 20) };
            _buttonOK = new Button { Location = new Point(232, 94), Size = new Size(80, 23), Text = "OK", DialogResult = DialogResult.OK };
            AcceptButton = _buttonOK;
            CancelButton = _buttonOK;
            ClientSize = new Size(324, 129);
            Controls.AddRange(new Control[] { _labelProduct, _labelVersion, _labelCopyright, _buttonOK });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
