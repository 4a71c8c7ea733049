using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Microsoft.Reporting.WinForms;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Xml;

namespace Eai.Services.BankEbics.Desktop.Rdlc
{
    /// <summary>
    /// <para> Classe representant l'helper du RDLC pour la signature d'entete .</para>
    /// </summary>
    internal class EditionWithRepeat : IDisposable
    {

        #region Declaration des membres
        /// <summary>
        /// Set only by LoadReport, when the report Width is over 21 cm. Otherwise it stays false.
        /// </summary>
        private bool _landscape;
        int m_currentPageIndex;
        IList<FileStream> m_streams;
        private string _tmpDir;

        private LocalReport _report = new LocalReport();

        /// <summary>
        /// Objet Report
        /// </summary>
        protected LocalReport Report
        {
            get { return _report; }
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Taille de la page -> A4
        /// </summary>
        public virtual string PageWidth
        {
            // Returned with their unit because they are pasted as is into the DeviceInfo XML.
            // Portrait is 21x29 cm and landscape swaps them.
            get
            {
                
                    if (!Landscape)
                    {
                        return "21cm";
                    }
                    return "29cm";
                
            }
        }

        /// <summary>
        /// Hauteur de la page -> A4
        /// </summary>
        public virtual string PageHeight
        {
            get
            {
               
                    if (!Landscape)
                    {
                        return "29cm";
                    }
                    return "21cm";
              
                
            }
        }

        /// <summary>
        /// Indique si le rapport doit etre en portrait ou en paysage.
        /// </summary>
        public virtual bool Landscape
        {
            get { return _landscape; }
        }


        /// <summary>
        /// Recupere les infos sur le format du document a generer
        /// </summary>
        /// <param name="typeOutput"></param>
        /// <returns></returns>
        private string _getDeviceInfo(string typeOutput)
        {
            StringBuilder info = new StringBuilder();
            info.Append("<DeviceInfo>");
            info.Append(string.Format("  <OutputFormat>{0}</OutputFormat>", typeOutput));
            // Only PDF, Excel and EMF get extra elements; any other name, such as Word, gets
            // OutputFormat alone. Portrait PDF example: "<DeviceInfo>
            // <OutputFormat>PDF</OutputFormat>  <PageWidth>21cm</PageWidth>
            // <PageHeight>29cm</PageHeight>...".
            if (typeOutput.CompareTo("PDF") == 0)
            {
                info.Append("  <PageWidth>" + PageWidth + "</PageWidth>");
                info.Append("  <PageHeight>" + PageHeight + "</PageHeight>");
                info.Append("  <MarginTop>0.5cm</MarginTop>");
                info.Append("  <MarginLeft>0.75cm</MarginLeft>");
                info.Append("  <MarginRight>0.75cm</MarginRight>");
                info.Append("  <MarginBottom>0.5cm</MarginBottom>");
            }

            if (typeOutput.CompareTo("Excel") == 0)
            {
                info.Append("  <OmitDocumentMap>false</OmitDocumentMap>");
                info.Append("  <OmitFormulas>false</OmitFormulas>");
                info.Append("  <RemoveSpace>0.125in</RemoveSpace>");
            }

            // Used by Print for page images. Its margins are 0.2 top, 0.5 sides and 0.75 bottom,
            // not the PDF ones.
            if (typeOutput.CompareTo("EMF") == 0)
            {
                info.Append("  <PageWidth>" + PageWidth + "</PageWidth>");
                info.Append("  <PageHeight>" + PageHeight + "</PageHeight>");
                info.Append("  <MarginTop>0.2cm</MarginTop>");
                info.Append("  <MarginLeft>0.5cm</MarginLeft>");
                info.Append("  <MarginRight>0.5cm</MarginRight>");
                info.Append("  <MarginBottom>0.75cm</MarginBottom>");
            }

            info.Append("</DeviceInfo>");
            return info.ToString();
        }

        private string _deviceInfoPdf
        {
            get
            {
                return this._getDeviceInfo("PDF");
            }
        }

        private string _deviceInfoExcel
        {
            get
            {
                return this._getDeviceInfo("Excel");
            }
        }

        /// <summary>
        /// imprime le rapport au format PDF.
        /// </summary>
        public byte[] PrintToPdf()
        {
            // le format PDF a impérativement les dimensions de la page A4.
            string mimeType;
            string encoding;
            string fileNameExtension;

            string format = "PDF";
            string deviceInfo = this._deviceInfoPdf;

            // printing
            Warning[] warnings;
            string[] streamids;
            byte[] res;
            res = Report.Render(format, deviceInfo, out mimeType, out encoding, out fileNameExtension,
                                out streamids, out warnings);
            return res;
        }


        /// <summary>
        /// Brouillon PDF : ne produit aucun document.
        /// </summary>
        public byte[] PrintToPdf_Brouillon()
        {
            return null;
        }


        /// <summary>
        /// imprime le rapport au format Excel
        /// </summary>
        public byte[] PrintToExcel()
        {
            string mimeType;
            string encoding;
            string fileNameExtension;

            string format = "Excel";
            string deviceInfo = this._deviceInfoExcel;

            // printing
            Warning[] warnings;
            string[] streamids;
            byte[] res;
            res = Report.Render(format, deviceInfo, out mimeType, out encoding, out fileNameExtension,
                                out streamids, out warnings);
            return res;
        }


        public byte[] PrintToRtf()
        {
            string mimeType;
            string encoding;
            string fileNameExtension;

            string format = "Word";
            string deviceInfo = this._deviceInfoPdf;

            // printing
            Warning[] warnings;
            string[] streamids;

            byte[] res;
            res = Report.Render(format, deviceInfo, out mimeType, out encoding, out fileNameExtension,
                                out streamids, out warnings);
            return res;
        }

        /// <summary>
        /// Called by the Image renderer once per page. Each page goes to its own file under the
        /// temp folder's reportSD directory, and FileMode.Create overwrites a file of the same
        /// name.
        /// </summary>
        private Stream CreateStream(string name, string fileNameExtension, Encoding encoding,
                                    string mimeType, bool willSeek)
        {
            // si on passe directement un stream sur disque on obtient toujours le format portrait !!

            _tmpDir = Path.Combine(Path.GetTempPath(), "reportSD");
            if (!Directory.Exists(_tmpDir))
            {
                Directory.CreateDirectory(_tmpDir);
            }
            var stream = new FileStream(System.IO.Path.Combine(_tmpDir, name + "." + fileNameExtension),
                FileMode.Create);
            
            // m_streams must exist before Render starts, so Print creates the list first. It keeps
            // pages in render order for PrintPage.
            m_streams.Add(stream);
            return stream;
        }

        /// <summary>
        /// Fermeture des streams.
        /// </summary>
        private void _releaseStreams()
        {
            // Each file is closed before it is deleted. A failure on one file is ignored so the
            // remaining files are still processed.
            foreach (FileStream stream in m_streams)
            {
                
                try
                {
                    stream.Close();
                    File.Delete(stream.Name);
                }
                catch
                {
                }
            }
            // null tells Dispose there is nothing left to close.
            m_streams = null;
        }


        public void Print()
        {
            string deviceInfo = _getDeviceInfo("EMF");

            m_streams = new List<FileStream>();
            Warning[] warnings;
            Report.Render("Image", deviceInfo, CreateStream, out warnings);
            // Rewinds each page file so the Metafile reads it from the start.
            foreach (Stream stream in m_streams)
                stream.Position = 0;


            // If nothing was rendered, no PrintDocument is created.
            if (m_streams == null || m_streams.Count == 0)
                return;
            m_currentPageIndex = 0;

            PrintDocument printDoc = new PrintDocument()
                                         {OriginAtMargins = false };
            printDoc.QueryPageSettings += QueryPageSettings;
            printDoc.PrintPage += PrintPage;
            printDoc.EndPrint += printDoc_EndPrint;

            // Prints to the default printer without a dialog. EndPrint releases the page files.
            printDoc.Print();
        }

   
        void printDoc_EndPrint(object sender, PrintEventArgs e)
        {
            _releaseStreams();
        }

        private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
        {
            e.PageSettings.Landscape = this._landscape;
            e.PageSettings.Margins = new Margins(0, 0, 0, 0);
        }

        private void PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Pages are read in order starting at index 0, which Print sets.
            var pageImage = new Metafile(m_streams[m_currentPageIndex]);
            
             ev.Graphics.DrawImage(pageImage, ev.PageBounds);


            m_currentPageIndex++;
            ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
        }
        #endregion

        #region Parametres banque

        /// <summary>
        /// Methode devant être surchargée par les méthodes dérivées.
        /// </summary>
        /// <remarks>
        /// <para>Sera appelée à chaque chargement du rapport</para>
        /// <para>C'est cette méthode qu'il faut compléter pour ajouter des paramètres supplementaires
        /// dans un rapport spécialisé</para>
        /// </remarks>
        protected virtual void RemplitParametres(List<ReportParameter> listeParametres)
        {
            // Ne fait rien par defaut.
        }

        /// <summary>
        /// Construit la liste des parametres.
        /// </summary>
        private void _affecteParametres()
        {
            // The list starts empty on every load, and derived classes fill it in
            // RemplitParametres.
            var lstParams = new List<ReportParameter>();

            RemplitParametres(lstParams);

            Report.SetParameters(lstParams);
        }
        #endregion

        #region Sous Rapports

        /// <summary>
        /// Methode devant être surchargée par les méthodes dérivées.
        /// </summary>
        /// <remarks>
        /// <para>Sera invoquée à la fin du chargement du rapport</para>
        /// <para>Permet de charger des rapports qui sont appelés depuis les rapports parents</para>
        /// </remarks>
        protected virtual void ChargeSousRapports()
        {
            // Ne fait rien par defaut.
        }
        #endregion


        

        #region constructeurs

        /// <summary>
        /// Constructeur par defaut : le rapport est charge ensuite par LoadReport.
        /// </summary>
        public EditionWithRepeat()
        {
        }

        /// <summary>
        /// Charge le rapport et initialise tous les parametres.
        /// </summary>
        /// <param name="nomReport">Le fichier de rapport a utiliser.</param>
        public EditionWithRepeat(string nomReport)
        {
            // This path never reads the report Width, so Landscape stays false and every output is
            // portrait.
            FileStream reportDefinition = new System.IO.FileStream(nomReport, FileMode.Open);
            Report.LoadReportDefinition(reportDefinition);
            reportDefinition.Close();
            reportDefinition.Dispose();

            // Subreports are loaded before parameters are set, in the same order as LoadReport.
            ChargeSousRapports();

            _affecteParametres();
        }

        /// <summary>
        /// Charge le rapport a utiliser.
        /// </summary>
        /// <param name="nomReport"></param>
        public void LoadReport(string nomReport)
        {
            using (StreamReader reportDefinition = new StreamReader(nomReport))
            {
                System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(reportDefinition);
                // Only direct children of Report are examined, because Skip jumps over nested
                // content. Reading stops at the first Width element.
                if (xmlReader.ReadToFollowing("Report"))
                {
                    while (xmlReader.Read())
                    {
                        if (xmlReader.NodeType == XmlNodeType.Element)
                        {
                            if (String.Equals(xmlReader.Name, "Width"))
                            {
                                string swidth = xmlReader.ReadElementContentAsString();
                                if (swidth != null && swidth.EndsWith("cm"))
                                {
                                    int width = 0;
                                    // Keeps the integer part before the unit. "29.7cm" gives 29
                                    // and landscape, "21cm" gives 21 and portrait, "21.9cm" gives
                                    // 21 and portrait. A width in another unit leaves portrait.
                                    int decPoint = swidth.IndexOf('.');
                                    if (decPoint == -1)
                                        swidth = swidth.Substring(0, swidth.Length - 2);
                                    else
                                        swidth = swidth.Substring(0, decPoint);
                                    if (Int32.TryParse(swidth, out width) && width > 21)
                                        _landscape = true;
                                }
                                break;
                            }
                            xmlReader.Skip();
                        }
                    }
                }
            }

            // The definition is opened a second time because the XmlReader pass has already
            // consumed the first reader.
            using (FileStream reportDefinition = new FileStream(nomReport, FileMode.Open))
            {
                Report.LoadReportDefinition(reportDefinition);
                reportDefinition.Dispose();
            }

            ChargeSousRapports();

            _affecteParametres();
        }
        #endregion

        /// <summary>
        /// Fermeture des streams restants.
        /// </summary>
        public void Dispose()
        {
            // Closes any page streams still open when printing never reached EndPrint.
            if (m_streams != null)
            {
                foreach (Stream stream in m_streams)
                    stream.Close();
                m_streams = null;
            }
        }
    }
}
