using System.Windows.Forms;

namespace Valdaza.Kernel.RenderPkgs.Pdf.Showers
{
    /// <summary>
    /// The error window of a rendered PDF form: the global message above the list of errors, each
    /// with the field it targets.
    /// </summary>
    public class FormErrors : Form
    {
        private readonly Label _globalMessage = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40 };
        private readonly ListView _errors = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public FormErrors()
        {
            Text = "Erreurs";
            ClientSize = new System.Drawing.Size(480, 240);
            ShowInTaskbar = false;
            _errors.Columns.Add("Champ", 120);
            _errors.Columns.Add("Message", 340);
            Controls.Add(_errors);
            Controls.Add(_globalMessage);
        }

        public string GlobalErrorMessage
        {
            get { return _globalMessage.Text; }
        }

        public int ErrorCount
        {
            get { return _errors.Items.Count; }
        }

        public void AddError(string target, string message)
        {
            _errors.Items.Add(new ListViewItem(new[] { target, message }));
        }

        public void SetGlobalErrorMessage(string message)
        {
            _globalMessage.Text = message;
        }

        public void Reset()
        {
            _errors.Items.Clear();
            _globalMessage.Text = "";
        }
    }
}
