using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Eai.Services.Archives.Model.Archive;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Domains;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// Chooses the recorder, the number of copies and whether to simulate before an archive is burnt; the disc in the
    /// recorder must be ready and have room for the archive, and the portal account must be known.
    /// </summary>
    internal class ArchiveDlgGraver : Form
    {
        private readonly ArchiveDesktopService _desktopService;
        private readonly IArchive _archive;
        private readonly ArchiveManageGraveur _graveur;
        private readonly ComboBox _comboGraveur = new ComboBox();
        private readonly ComboBox _comboVitesse = new ComboBox();
        private readonly Label _labelEtat = new Label();
        private readonly Label _labelEspace = new Label();
        private readonly NumericUpDown _numericCopies = new NumericUpDown();
        private readonly CheckBox _chkSimulation = new CheckBox();
        private readonly Button _btnGraver = new Button();
        private readonly Button _btnCancel = new Button();
        private readonly long _aGraver;

        public ArchiveDlgGraver(ArchiveDesktopService desktopService, IArchive archive, IArchiveManager manager)
        {
            _desktopService = desktopService;
            _archive = archive;
            _graveur = new ArchiveManageGraveur(archive, manager);
            foreach (IArchiveSummaryItem item in archive.ArchiveSummuryItem)
            {
                if (item.FileName != null && File.Exists(item.FileName))
                {
                    _aGraver += new FileInfo(item.FileName).Length;
                }
            }

            Text = " Paramètres de gravure";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(480, 230);
            string[] labels = { "Graveur :", "État du disque :", "Espace libre :", "Vitesse :", "Nombre de copies :" };
            Control[] fields = { _comboGraveur, _labelEtat, _labelEspace, _comboVitesse, _numericCopies };
            for (int i = 0; i < fields.Length; i++)
            {
                Controls.Add(new Label { Text = labels[i], Location = new Point(12, 15 + i * 28), AutoSize = true });
                fields[i].Location = new Point(130, 12 + i * 28);
                fields[i].Size = new Size(fields[i] is NumericUpDown ? 50 : 330, 21);
                Controls.Add(fields[i]);
            }
            _comboGraveur.DropDownStyle = ComboBoxStyle.DropDownList;
            _comboVitesse.DropDownStyle = ComboBoxStyle.DropDownList;
            _numericCopies.Minimum = 1;
            _numericCopies.Value = Math.Max(1, Math.Min(100, EaiPreferences.ArchiveGravureNumber));
            _chkSimulation.Text = "&Simuler la gravure";
            _chkSimulation.Location = new Point(130, 152);
            _chkSimulation.AutoSize = true;
            _btnGraver.Text = "&Graver";
            _btnGraver.Location = new Point(312, 195);
            _btnGraver.DialogResult = DialogResult.OK;
            _btnGraver.Click += new EventHandler(_btnGraver_Click);
            _btnCancel.Text = "Annuler";
            _btnCancel.Location = new Point(393, 195);
            _btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(_chkSimulation);
            Controls.Add(_btnGraver);
            Controls.Add(_btnCancel);
            AcceptButton = _btnGraver;
            CancelButton = _btnCancel;

            _comboGraveur.SelectedIndexChanged += new EventHandler(_comboGraveur_SelectedIndexChanged);
            string[] recorders = ArchiveManageGraveur.FindAllRecordableDisk();
            if (recorders == null)
            {
                _labelEtat.Text = "Aucun graveur n'est disponible sur ce poste.";
                _btnGraver.Enabled = false;
            }
            else
            {
                _comboGraveur.Items.AddRange(recorders);
                _comboGraveur.SelectedIndex = 0;
            }
        }

        public ArchiveManageGraveur Graveur
        {
            get { return _graveur; }
        }

        public int NombreGravure
        {
            get { return (int)_numericCopies.Value; }
        }

        public bool Simulation
        {
            get { return _chkSimulation.Checked; }
        }

        /// <summary>The size of the archive's files to burn, in bytes.</summary>
        public long AGraver
        {
            get { return _aGraver; }
        }

        /// <summary>
        /// Reads the disc of the chosen recorder: its state, its room and the speeds it allows.
        /// </summary>
        private void _comboGraveur_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                _graveur.SelectDiscRecorder(_comboGraveur.SelectedIndex);
                _labelEtat.Text = _graveur.EtatCD_DVDLabel;
                _labelEspace.Text = ((long)_graveur.FreeBlock * 2048 / (1024 * 1024)) + " " + EaiDesktopArchiveStringsBase.ArchiveMega;
                _comboVitesse.Items.Clear();
                _comboVitesse.Items.AddRange(_graveur.ListVitesse.ToArray());
                if (_comboVitesse.Items.Count > 0)
                {
                    _comboVitesse.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
                _labelEtat.Text = EaiDesktopArchiveStringsBase.ArchiveErreurDisque;
            }
        }

        private void _btnGraver_Click(object sender, EventArgs e)
        {
            string message = null;
            if (!_desktopService.SharedManager.NeedVerifyLoginPassword(_archive.Identifiant, ArchiveCapabilities.Instance.AuthorizationPortalName)
                && !_desktopService.DesktopManager.MainForm.CreatePortalLogin(_archive.SerialNumber))
            {
                message = EaiDesktopArchiveStringsBase.ArchiveLoginPasswordMissing;
            }
            else if (_graveur.GraveurOk != EtatCD_DVD.Pret)
            {
                message = _graveur.EtatCD_DVDLabel;
            }
            else if (_aGraver > (long)_graveur.FreeBlock * 2048)
            {
                message = UbiCSharpEnum.Domain.GetSqlValue(ArchiveState.ImapiDiscFull).ToString();
            }
            if (message != null)
            {
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, message);
                DialogResult = DialogResult.None;
            }
        }
    }
}
