using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Eai.Services.Archives.Model.Archive;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Domains;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// Creates an archive by hand ("Créer"): the files of a folder, for a company, one of the applications known and a
    /// period; then what to do with it. Burning and saving open at once; the archive created is DataObject.
    /// </summary>
    internal class EaiArchiveFormAdd : Form
    {
        private readonly ArchiveDesktopService _desktopService;
        private readonly IArchiveManager _manager;
        private readonly TextBox _textSociete = new TextBox();
        private readonly ComboBox _comboApplication = new ComboBox();
        private readonly TextBox _textCommentaire = new TextBox();
        private readonly TextBox _textDossier = new TextBox();
        private readonly Button _btnParcourir = new Button();
        private readonly ComboBox _comboPeriode = new ComboBox();
        private readonly DateTimePicker _dateDebut = new DateTimePicker();
        private readonly DateTimePicker _dateFin = new DateTimePicker();
        private readonly ComboBox _comboAction = new ComboBox();
        private readonly Button _btnOk = new Button();
        private readonly Button _btnCancel = new Button();
        private IArchive _archive;

        private static readonly TypePeriode[] Periodes = { TypePeriode.Annuel, TypePeriode.Mensuel, TypePeriode.Periodique };

        private static readonly TypeActionGravageEnum[] Actions =
            { TypeActionGravageEnum.graver, TypeActionGravageEnum.enregistrer, TypeActionGravageEnum.transferer, TypeActionGravageEnum.differer };

        public EaiArchiveFormAdd(ArchiveDesktopService desktopService, IArchiveManager manager)
        {
            _desktopService = desktopService;
            _manager = manager;

            Text = " Créer une archive";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 300);
            string[] labels = { "&Société :", "&Application :", "&Commentaire :", "&Dossier des fichiers :", "&Période :", "&Début :", "&Fin :", "A&près la création :" };
            Control[] fields = { _textSociete, _comboApplication, _textCommentaire, _textDossier, _comboPeriode, _dateDebut, _dateFin, _comboAction };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 28), AutoSize = true });
                fields[i].Location = new Point(140, 12 + i * 28);
                fields[i].Size = new Size(fields[i] == _textDossier ? 290 : 326, 21);
                Controls.Add(fields[i]);
            }
            _btnParcourir.Text = "...";
            _btnParcourir.Location = new Point(436, 95);
            _btnParcourir.Size = new Size(30, 21);
            _btnParcourir.Click += new EventHandler(_btnParcourir_Click);
            Controls.Add(_btnParcourir);
            _comboApplication.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (IApplicationLaunch application in manager.GetAllApplicationLaunchs())
            {
                _comboApplication.Items.Add(application.ApplicationName);
            }
            _comboPeriode.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (TypePeriode periode in Periodes)
            {
                _comboPeriode.Items.Add(UbiCSharpEnum.Domain.GetSqlValue(periode));
            }
            _comboPeriode.SelectedIndex = 0;
            _dateDebut.Format = _dateFin.Format = DateTimePickerFormat.Short;
            _dateDebut.Value = new DateTime(DateTime.Today.Year - 1, 1, 1);
            _dateFin.Value = new DateTime(DateTime.Today.Year - 1, 12, 31);
            _comboAction.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboAction.Items.AddRange(new object[] { "Graver", "Enregistrer", "Transférer", "Différer" });
            _comboAction.SelectedIndex = 3;
            _btnOk.Text = "OK";
            _btnOk.Location = new Point(312, 265);
            _btnOk.DialogResult = DialogResult.OK;
            _btnOk.Click += new EventHandler(_btnOk_Click);
            _btnCancel.Text = "Annuler";
            _btnCancel.Location = new Point(393, 265);
            _btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(_btnOk);
            Controls.Add(_btnCancel);
            AcceptButton = _btnOk;
            CancelButton = _btnCancel;
        }

        /// <summary>What was chosen to do with the archive.</summary>
        public TypeActionGravageEnum TypeActionGravage
        {
            get { return Actions[_comboAction.SelectedIndex]; }
        }

        /// <summary>The archive created.</summary>
        public IArchive DataObject
        {
            get { return _archive; }
        }

        private void _btnParcourir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.Description = "Dossier des fichiers de l'archive";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                _textDossier.Text = dialog.SelectedPath;
            }
        }

        private void _btnOk_Click(object sender, EventArgs e)
        {
            string message = null;
            if (_textSociete.Text.Trim().Length == 0)
            {
                message = "Saisissez la société.";
            }
            else if (_comboApplication.SelectedItem == null)
            {
                message = "Choisissez une application.";
            }
            else if (!Directory.Exists(_textDossier.Text))
            {
                message = "Choisissez le dossier des fichiers de l'archive.";
            }
            else
            {
                string name = (string)_comboApplication.SelectedItem;
                IApplicationLaunch application = _manager.GetApplicationLaunchByIdxApplicationName(name);
                _archive = _manager.CreateArchive(_textSociete.Text.Trim(), name, application.Version, _textCommentaire.Text, _textDossier.Text,
                                                  Periodes[_comboPeriode.SelectedIndex], _dateDebut.Value.ToShortDateString(), _dateFin.Value.ToShortDateString());
                if (_archive != null && _archive.ArchiveSummuryItem.Count == 0)
                {
                    _manager.DeleteArchive(_archive, new UbiErrorContainer());
                    _archive = null;
                }
                if (_archive == null)
                {
                    message = EaiDesktopArchiveStringsBase.ArchiveFichierAbsent;
                }
            }
            if (message != null)
            {
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, message);
                DialogResult = DialogResult.None;
                return;
            }
            if (TypeActionGravage == TypeActionGravageEnum.graver || TypeActionGravage == TypeActionGravageEnum.enregistrer)
            {
                new ArchiveDefArchive(_desktopService, _manager, _archive, TypeActionGravage).ShowDialog(this);
            }
        }
    }
}
