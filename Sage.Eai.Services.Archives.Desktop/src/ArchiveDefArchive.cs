using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Eai.Services.Archives.Model.Archive;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// Shows the content of an archive (its documents, and whether each file is there) before it is burnt or saved,
    /// when the options ask to check it; then opens the burning or the saving. The result is that of the operation.
    /// </summary>
    internal class ArchiveDefArchive : Form
    {
        private readonly ArchiveDesktopService _desktopService;
        private readonly IArchiveManager _manager;
        private readonly IArchive _archive;
        private readonly TypeActionGravageEnum _action;
        private readonly ListView _listItems = new ListView();
        private readonly Label _labelArchive = new Label();
        private readonly Button _btnAction = new Button();
        private readonly Button _btnCancel = new Button();

        public ArchiveDefArchive(ArchiveDesktopService desktopService, IArchiveManager manager, IArchive archive, TypeActionGravageEnum action)
        {
            _desktopService = desktopService;
            _manager = manager;
            _archive = archive;
            _action = action;

            Text = ServiceCapabilities.Instance.FullApplicationName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(560, 330);
            _labelArchive.Location = new Point(12, 9);
            _labelArchive.Size = new Size(536, 40);
            _labelArchive.Text = "Contenu de l'archive " + archive.Societe + " - " + archive.SourceData + " (" + archive.PeriodBegin + " - " + archive.PeriodeEnd + ")";
            _listItems.Location = new Point(12, 52);
            _listItems.Size = new Size(536, 230);
            _listItems.View = View.Details;
            _listItems.FullRowSelect = true;
            _listItems.Columns.Add("Document", 180);
            _listItems.Columns.Add("Fichier", 260);
            _listItems.Columns.Add("État", 90);
            foreach (IArchiveSummaryItem item in archive.ArchiveSummuryItem)
            {
                bool present = item.FileName != null && File.Exists(item.FileName);
                _listItems.Items.Add(new ListViewItem(new[] { item.Label, item.FileName, present ? "Présent" : "Absent" }));
            }
            _btnAction.Text = action == TypeActionGravageEnum.graver ? "&Graver..." : "&Enregistrer...";
            _btnAction.Location = new Point(372, 295);
            _btnAction.Size = new Size(95, 23);
            _btnAction.Click += new EventHandler(_btnAction_Click);
            _btnCancel.Text = "Annuler";
            _btnCancel.Location = new Point(473, 295);
            _btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(_labelArchive);
            Controls.Add(_listItems);
            Controls.Add(_btnAction);
            Controls.Add(_btnCancel);
            AcceptButton = _btnAction;
            CancelButton = _btnCancel;
        }

        /// <summary>
        /// Without the check asked in the options, the operation opens at once, and its end closes the window.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (!EaiPreferences.ArchiveGravureChecked)
            {
                _btnAction_Click(this, EventArgs.Empty);
                if (DialogResult == DialogResult.None)
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        private void _btnAction_Click(object sender, EventArgs e)
        {
            DialogResult result;
            if (_action == TypeActionGravageEnum.graver)
            {
                result = DialogResult.Cancel;
                ArchiveDlgGraver graver = new ArchiveDlgGraver(_desktopService, _archive, _manager);
                if (graver.ShowDialog(this) == DialogResult.OK)
                {
                    ArchiveSuiviGravure suivi = new ArchiveSuiviGravure(graver.Graveur, _archive, graver.NombreGravure, graver.Simulation, graver.AGraver, _manager);
                    result = suivi.ShowDialog(this);
                }
            }
            else
            {
                ArchiveDlgEnregistrer enregistrer = new ArchiveDlgEnregistrer(_desktopService, _archive, _manager);
                result = enregistrer.ShowDialog(this);
                if (enregistrer.IsError)
                {
                    UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, enregistrer.MessageError);
                }
            }
            // Cancelled, the archive can still be checked again.
            if (result != DialogResult.Cancel)
            {
                DialogResult = result;
            }
        }
    }
}
