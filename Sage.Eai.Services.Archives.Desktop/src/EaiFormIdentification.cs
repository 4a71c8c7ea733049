using System.Windows.Forms;
using Eai.Services.Archives.Model.Archive;
using Ubiquis.Kernel.Domains;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// The "Identification" tab of the archive page: who sent the selected archive, what it covers, and where it is.
    /// </summary>
    internal class EaiFormIdentification : UserControl
    {
        private readonly EaiArchivagePage _page;
        private readonly ListView _listView = new ListView();

        public EaiFormIdentification(EaiArchivagePage page)
        {
            _page = page;
            _listView.Dock = DockStyle.Fill;
            _listView.View = View.Details;
            _listView.FullRowSelect = true;
            _listView.HeaderStyle = ColumnHeaderStyle.None;
            _listView.Columns.Add("Rubrique", 160);
            _listView.Columns.Add("Valeur", 420);
            Controls.Add(_listView);
        }

        /// <summary>
        /// Shows the archive (nothing when null).
        /// </summary>
        public void SetArchive(IArchive archive)
        {
            _listView.BeginUpdate();
            _listView.Items.Clear();
            if (archive != null)
            {
                IApplicationLaunch application = _page.ManagerArchive.GetApplicationLaunchByIdxCodeApplication(archive.CodeApp);
                _add("Société", archive.Societe);
                _add("SIRET", archive.Siret);
                _add("Source des données", archive.SourceData);
                _add("Application", application == null ? archive.CodeApp : application.ApplicationName + " (" + archive.CodeApp + ")");
                _add("Version", archive.Version);
                _add("Période", archive.PeriodBegin + " - " + archive.PeriodeEnd + " (" + UbiCSharpEnum.Domain.GetSqlValue(archive.TypePeriod) + ")");
                _add("Numéro de série", archive.SerialNumber);
                _add("Commentaire", archive.Commentaire);
                _add("État", archive.StatusLabel);
                _add("Emplacement", archive.TargetArchive);
                _add("Reçue le", archive.CreationStamp == null ? "" : archive.CreationStamp.ToDateTime().ToString());
                _add("Identifiant", archive.Identifiant);
            }
            _listView.EndUpdate();
        }

        private void _add(string name, string value)
        {
            _listView.Items.Add(new ListViewItem(new[] { name, value ?? "" }));
        }
    }
}
