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
    /// Follows the burning of an archive once shown: the portal's authorization (its seal file goes on the disc), then
    /// each copy on the recorder, with its progress; the archive's state and that of its documents are then recorded
    /// (a simulation changes nothing). The result is OK once burnt, Cancel when the user stops it, Abort on a failure.
    /// </summary>
    internal class ArchiveSuiviGravure : Form
    {
        private readonly ArchiveManageGraveur _graveur;
        private readonly IArchive _archive;
        private readonly int _nombreGravure;
        private readonly bool _simulation;
        private readonly long _aGraver;
        private readonly IArchiveManager _manager;
        private readonly Label _labelEtape = new Label();
        private readonly ProgressBar _progress = new ProgressBar();
        private readonly Button _btnAnnuler = new Button();
        private bool _cancel;
        private bool _running;

        public ArchiveSuiviGravure(ArchiveManageGraveur graveur, IArchive archive, int nombreGravure, bool simulation, long aGraver, IArchiveManager manager)
        {
            _graveur = graveur;
            _archive = archive;
            _nombreGravure = nombreGravure;
            _simulation = simulation;
            _aGraver = aGraver;
            _manager = manager;

            Text = simulation ? " Simulation de la gravure" : " Gravure de l'archive";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(440, 120);
            _labelEtape.Location = new Point(12, 12);
            _labelEtape.Size = new Size(416, 40);
            _progress.Location = new Point(12, 55);
            _progress.Size = new Size(416, 20);
            _btnAnnuler.Text = "Annuler";
            _btnAnnuler.Location = new Point(353, 87);
            _btnAnnuler.Click += new EventHandler(_btnAnnuler_Click);
            Controls.Add(_labelEtape);
            Controls.Add(_progress);
            Controls.Add(_btnAnnuler);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _running = true;
            DialogResult result = _graver();
            _running = false;
            DialogResult = result;
        }

        private DialogResult _graver()
        {
            string scl = Path.Combine(Path.GetTempPath(), "Scl " + _archive.Identifiant + ".xml");
            ArchiveState state;
            string message;
            try
            {
                _etape("Demande d'autorisation au portail d'archivage ...");
                if (!_manager.GetArchiveAuthorizationFromService(_archive, scl))
                {
                    return _echec(ArchiveState.PortailFailure, null);
                }
                _graveur.SuiviByValeur = _suivi;
                for (int copie = 1; copie <= _nombreGravure; copie++)
                {
                    if (copie > 1)
                    {
                        _graveur.OpenClose();
                        UbiAlert.Ok(ServiceCapabilities.Instance.FullApplicationName,
                                    "Insérez un disque vierge pour la copie " + copie + " sur " + _nombreGravure + ".");
                    }
                    _etape("Gravure de la copie " + copie + " sur " + _nombreGravure + " (" + (_aGraver / 1024) + " Ko) ...");
                    _graveur.RecordWithOption(_simulation, scl);
                }
                if (!_simulation)
                {
                    state = ArchiveState.WriteEndOk;
                    _archive.ChangeStateArchive(state, UbiCSharpEnum.Domain.GetSqlValue(state).ToString(), _graveur.GetDefaultDiscRecorder(), true);
                    foreach (IArchiveSummaryItem item in _archive.ArchiveSummuryItem)
                    {
                        if (File.Exists(item.FileName))
                        {
                            item.ChangeState(ArchiveItem.Archive);
                        }
                    }
                }
                _etape(UbiCSharpEnum.Domain.GetSqlValue(ArchiveState.WriteEndOk).ToString());
                return DialogResult.OK;
            }
            catch (OperationCanceledException)
            {
                _echec(ArchiveState.UserInterrupt, null);
                return DialogResult.Cancel;
            }
            catch (ArchiveException ex)
            {
                // A portal that cannot be reached, or its refusal with the reason it gave.
                state = ex.ArchiveError == ArchiveExceptionErrorEnum.FromWebService ? ArchiveState.ArchiveWebServiceOut : ArchiveState.ArchiveWebServiceError;
                message = ex.InnerException?.Message ?? ex.Message;
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
                state = ArchiveState.WriteKO;
                message = ex.Message;
            }
            return _echec(state, message);
        }

        /// <summary>
        /// Records the failure on the archive and tells it.
        /// </summary>
        private DialogResult _echec(ArchiveState state, string message)
        {
            string label = UbiCSharpEnum.Domain.GetSqlValue(state).ToString();
            _archive.ChangeStateArchive(state, label, _archive.TargetArchive, true);
            _etape(label);
            if (state != ArchiveState.UserInterrupt)
            {
                UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, message == null ? label : label + "\r\n" + message);
            }
            return DialogResult.Abort;
        }

        private void _etape(string text)
        {
            _labelEtape.Text = text;
            _labelEtape.Refresh();
        }

        /// <summary>
        /// The recorder's progress; the answer stops the burning when the user asked for it.
        /// </summary>
        private bool _suivi(ArchiveManageGraveur.MessageFrom from, int val1, int val2)
        {
            if (val2 > 0 && (from == ArchiveManageGraveur.MessageFrom.trackProgress || from == ArchiveManageGraveur.MessageFrom.addProgress))
            {
                _progress.Maximum = val2;
                _progress.Value = Math.Min(val1, val2);
            }
            Application.DoEvents();
            return _cancel;
        }

        private void _btnAnnuler_Click(object sender, EventArgs e)
        {
            if (_running)
            {
                _cancel = true;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }
    }
}
