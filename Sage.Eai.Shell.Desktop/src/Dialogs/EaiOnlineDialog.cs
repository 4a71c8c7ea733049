using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Core;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// "EDI Online" (Outils menu, shown without the posting front end): presents the EDI portal's
    /// online follow-up and opens it in the browser at the address of the connection configuration.
    /// </summary>
    public class EaiOnlineDialog : Form
    {
        private Label _labelDescription;
        private LinkLabel _linkPortal;
        private Button _buttonClose;

        public EaiOnlineDialog()
        {
            InitializeComponent();
        }

        private void _linkPortal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Process.Start(EaiCacheContainer.MainManager.SharedManager.LoadConnexionConfiguration().DeclarationPortalEdiSageUrl);
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
                UbiAlert.Error(ex);
            }
        }

        private void InitializeComponent()
        {
            _labelDescription = new Label { Location = new Point(12, 12), Size = new Size(330, 48),
                Text = "Le portail EDI en ligne vous permet de consulter les déclarations transmises et de suivre leur traitement." };
            _linkPortal = new LinkLabel { Location = new Point(12, 64), Size = new Size(330, 20), Text = "Accéder au portail EDI en ligne" };
            _linkPortal.LinkClicked += _linkPortal_LinkClicked;
            _buttonClose = new Button { Location = new Point(262, 94), Size = new Size(80, 23), Text = "Fermer", DialogResult = DialogResult.Cancel };
            CancelButton = _buttonClose;
            ClientSize = new Size(354, 129);
            Controls.AddRange(new Control[] { _labelDescription, _linkPortal, _buttonClose });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "EDI Online";
        }
    }
}
