/*
 * Modal dialog that asks the user what to do with a generated archive and reports the choice
 * through TypeAction. The constructor picks which options are shown, based on where the dialog was
 * opened from. Each handler stores one TypeActionGravageEnum value, sets DialogResult to OK and
 * closes the form, so the caller reads TypeAction after the dialog returns.
 */
using System;
using System.Windows.Forms;

using Eai.Services.Archives;


namespace Eai.Services.Archives.Desktop
{
    internal partial class ArchiveFormStartup : Form
    {
        public TypeActionGravageEnum TypeAction
        {
            get
            {
                return _typeAction;
            }
        }
        TypeActionGravageEnum _typeAction;

        public ArchiveFormStartup(ArchiveFormStartupEnum from)
        {
            InitializeComponent();

            // Default kept if the form is closed without any handler running, for example through
            // the title bar close box.
            _typeAction = TypeActionGravageEnum.differer;

            // Opened from the button, only the burn and save options stay visible, so a user
            // choice can only be graver or enregistrer; differer still comes back through the
            // close paths.
            if (from == ArchiveFormStartupEnum.bouton)
            {
                _label3.Visible = false;
                _label4.Visible = false;
                _linkDifferer.Visible = false;
                _linkTransferer.Visible = false;
                _btnDifferer.Visible = false;
                _btnTransferer.Visible = false;
            }
            // Replaces the window title set in InitializeComponent.
            this.Text = Eai.Shell.Model.Services.ServiceCapabilities.Instance.FullApplicationName;
        }

        private void _linkGraver_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _typeAction = TypeActionGravageEnum.graver;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _linkEnregistrer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _typeAction = TypeActionGravageEnum.enregistrer;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _linkDifferer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _typeAction = TypeActionGravageEnum.differer;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _linkTransferer_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            _typeAction = TypeActionGravageEnum.transferer;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The Fermer button reports differer with OK, the same result as the defer link.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            _typeAction = TypeActionGravageEnum.differer;
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// These EventArgs overloads are wired in the designer to the image buttons' Click events
        /// and mirror the LinkLabel handlers above.
        /// </summary>
        private void _linkGraver_LinkClicked(object sender, EventArgs e)
        {
            _typeAction = TypeActionGravageEnum.graver;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _linkEnregistrer_LinkClicked(object sender, EventArgs e)
        {
            _typeAction = TypeActionGravageEnum.enregistrer;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _linkDifferer_LinkClicked(object sender, EventArgs e)
        {
            _typeAction = TypeActionGravageEnum.differer;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _linkTransferer_LinkClicked(object sender, EventArgs e)
        {
            _typeAction = TypeActionGravageEnum.transferer;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
