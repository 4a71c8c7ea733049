using System.IO;
using System.Windows.Forms;
using System.Xml;
using AxSHDocVw;
using Eai.Services.Archives.Model.Archive;
using Eai.Shell.Desktop.Main;
using Janus.Windows.GridEX;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// The "Table des matières" tab of the archive page: the table of contents of the selected archive, as the HTML
    /// page that goes with it on the storage medium, in a web browser.
    /// </summary>
    internal class EaiFormTableMatiere : UserControl
    {
        private readonly AxWebBrowser _webBrowser = new AxWebBrowser();
        private readonly EaiArchivagePage _page;

        public EaiFormTableMatiere(EaiArchivagePage page)
        {
            _page = page;
            _webBrowser.Dock = DockStyle.Fill;
            Controls.Add(_webBrowser);
        }

        /// <summary>
        /// Loads the browser once when the service starts, so that the page shows it at once; the object is discarded.
        /// </summary>
        public static void LoadWebBrowser()
        {
            new AxWebBrowser();
        }

        /// <summary>
        /// Shows the table of contents of the archive of the current row (the files where the archive took them).
        /// </summary>
        public void RefreshTable()
        {
            IArchive archive = null;
            GridEXRow row = _page.FollowArchive.GridArchive.GetRow();
            EaiGridRow gridRow = row == null ? null : row.DataRow as EaiGridRow;
            if (gridRow != null)
            {
                archive = gridRow.UnderlyingObject as IArchive;
                if (gridRow.UnderlyingObject is IArchiveSummaryItem)
                {
                    archive = ((IArchiveSummaryItem)gridRow.UnderlyingObject).Archive;
                }
            }
            if (archive == null)
            {
                _webBrowser.Navigate("about:blank");
                return;
            }
            XmlDocument toc = ArchiveFonctionUtile.CreateTOC("\\" + archive.SourceArchive, archive);
            string fileName = Path.Combine(Path.GetTempPath(), "TableMatiere " + archive.Identifiant + ".html");
            ArchiveFonctionUtile.CreateTOCinFile(toc, fileName);
            _webBrowser.Navigate(fileName);
        }
    }
}
