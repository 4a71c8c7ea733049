/*
 * Wraps a LocalReport so that a loaded RDLC definition can be rendered to PDF, Excel or Word
 * bytes, or printed on the default printer. LoadReport reads the report width first to set the
 * landscape flag. That flag drives the page size in the device info XML and the printed page
 * orientation. Print renders one EMF file per page through the CreateStream callback, then a
 * PrintDocument draws those pages in order and its EndPrint handler deletes the temporary files.
 * m_streams and m_currentPageIndex are the state shared by those handlers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Xml;
using Microsoft.Reporting.WinForms;
using System.Drawing.Printing;
using System.Drawing.Imaging;

namespace Eai.Services.BankEbics.Desktop.Rdlc
{
	public class Edition : IDisposable
	{
		/// <summary>
		/// Each Edition owns one LocalReport; derived classes reach it through Report to load
		/// definitions and add data sources.
		/// </summary>
		private LocalReport _report = new LocalReport();
		/// <summary>
		/// Set only by LoadReport; the constructor taking a path leaves it false.
		/// </summary>
		private bool _landscape = false;
		protected LocalReport Report { get { return _report; } }
		/// <summary>
		/// _getDeviceInfo reads both sizes, so an override changes the PDF and EMF page size
		/// together.
		/// </summary>
		public virtual string PageWidth { get { return Landscape ? "29cm" : "21cm"; } }
		public virtual string PageHeight { get { return Landscape ? "21cm" : "29cm"; } }
		public virtual bool Landscape { get { return _landscape; } }

		/// <summary>
		/// Renvoi le dispositif d'impression standard en fonction du type de document cible
		/// </summary>
		private string _getDeviceInfo(string typeOutput)
		{
			StringBuilder deviceInfo = new StringBuilder();
			deviceInfo.Append("<DeviceInfo>");
			deviceInfo.Append(String.Format("  <OutputFormat>{0}</OutputFormat>", typeOutput));
			// Formats other than PDF, Excel and EMF get only OutputFormat. Example: PDF with
			// Landscape true gives a PageWidth of 29cm and a PageHeight of 21cm.
			if (typeOutput.CompareTo("PDF") == 0)
			{
				deviceInfo.Append("  <PageWidth>" + PageWidth + "</PageWidth>");
				deviceInfo.Append("  <PageHeight>" + PageHeight + "</PageHeight>");
				deviceInfo.Append("  <MarginTop>0.5cm</MarginTop>");
				deviceInfo.Append("  <MarginLeft>0.75cm</MarginLeft>");
				deviceInfo.Append("  <MarginRight>0.75cm</MarginRight>");
				deviceInfo.Append("  <MarginBottom>0.5cm</MarginBottom>");
			}
			if (typeOutput.CompareTo("Excel") == 0)
			{
				deviceInfo.Append("  <OmitDocumentMap>false</OmitDocumentMap>");
				deviceInfo.Append("  <OmitFormulas>false</OmitFormulas>");
				deviceInfo.Append("  <RemoveSpace>0.125in</RemoveSpace>");
			}
			if (typeOutput.CompareTo("EMF") == 0)
			{
				deviceInfo.Append("  <PageWidth>" + PageWidth + "</PageWidth>");
				deviceInfo.Append("  <PageHeight>" + PageHeight + "</PageHeight>");
				deviceInfo.Append("  <MarginTop>0.2cm</MarginTop>");
				deviceInfo.Append("  <MarginLeft>0.5cm</MarginLeft>");
				deviceInfo.Append("  <MarginRight>0.5cm</MarginRight>");
				deviceInfo.Append("  <MarginBottom>0.75cm</MarginBottom>");
			}
			deviceInfo.Append("</DeviceInfo>");
			return deviceInfo.ToString();
		}

		/// <summary>
		/// Renvoi le dispositif d'impression standard d'un pdf
		/// </summary>
		private string _deviceInfoPdf
		{
			get
			{
				return _getDeviceInfo("PDF");
			}
		}

		/// <summary>
		/// Renvoi le dispositif d'impression standard d'un Excel
		/// </summary>
		private string _deviceInfoExcel
		{
			get
			{
				return _getDeviceInfo("Excel");
			}
		}

		/// <summary>
		/// Impression au format PDF
		/// </summary>
		public byte[] PrintToPdf()
		{
			string extension;
			string mimeType;
			string encoding;
			string[] streams;
			Warning[] warnings;
			string deviceInfo = _deviceInfoPdf;
			byte[] PageByte = null;
			// Prepare Render
			string format = "PDF";
			
			try
			{
				// active image externe
				Report.EnableExternalImages = true;

				// External images are enabled before rendering so the report can show images
				// referenced outside the definition. A rendering failure is caught and the method
				// returns null.
				PageByte = Report.Render(format, deviceInfo, out mimeType, out encoding, out extension, out streams, out warnings);

			}
			catch (Exception)
			{

			}
			return PageByte;
		}

		/// <summary>
		/// Always returns null.
		/// </summary>
		public byte[] PrintToPdf_Brouillon()
		{
			byte[] PageByte = null;
			return PageByte;
		}			

		/// 
		/// Impression au format Excel
		/// 
		public byte[] PrintToExcel()
		{
			// Prepare Render

			string format = "Excel";
			string extension;
			string mimeType;
			string encoding;
			string[] streams;
			Warning[] warnings;
			string deviceInfo = _deviceInfoExcel;

			// Unlike PrintToPdf, rendering errors here propagate to the caller.
			return Report.Render(format, deviceInfo, out mimeType, out encoding, out extension, out streams, out warnings);
		}

		/// 
		/// Impression au format Word
		/// 
		public byte[] PrintToRtf()
		{
			// Prepare Render

			string format = "Word";
			string extension;
			string mimeType;
			string encoding;
			string[] streams;
			Warning[] warnings;
			string deviceInfo = _deviceInfoPdf;

			return Report.Render(format, deviceInfo, out mimeType, out encoding, out extension, out streams, out warnings);
		}

		private string _tmpDir;
		/// <summary>
		/// Render calls this once per page image. Each page goes to
		/// %TEMP%\reportSD\&lt;name&gt;.&lt;extension&gt;, overwriting any earlier file with that
		/// name. The open stream is added to m_streams, which must already be a list.
		/// </summary>
		private Stream CreateStream(string name, string fileNameExtension, Encoding encoding, string mimeType, bool willSeek)
		{
			_tmpDir = Path.Combine(Path.GetTempPath(), "reportSD");
			if (!Directory.Exists(_tmpDir)) Directory.CreateDirectory(_tmpDir);
			var stream = new FileStream(Path.Combine(_tmpDir, name + "." + fileNameExtension), FileMode.Create);
			m_streams.Add(stream);
			return stream;
		}

		/// <summary>
		/// Closes and deletes every page file, ignoring failures stream by stream, then drops the
		/// list so Dispose has nothing left to close.
		/// </summary>
		private void _releaseStreams()
	    {
			foreach (var stream in m_streams)
			{
				try
				{
					stream.Close();
					File.Delete(stream.Name);
				}
				catch { /* NOP */ }
			}
			m_streams = null;
	    }

		//http://msdn.microsoft.com/en-us/library/ms252092(v=vs.110).aspx pour print mais on envoi pas a un path ....
		IList<FileStream> m_streams;
	    /// <summary>
	    /// Index of the next page to draw; Print resets it to 0 and PrintPage advances it.
	    /// </summary>
	    int m_currentPageIndex;

	    public void Print()
	    {
	        string deviceInfo = _getDeviceInfo("EMF");
	        Warning[] warnings;
	        m_streams = new List<FileStream>();
	        Report.Render("Image", deviceInfo, CreateStream, out warnings);
	        // Rendering leaves each stream at its end; rewinding lets Metafile read each page from
	        // the start.
	        foreach (Stream stream in m_streams)
	            stream.Position = 0;

	        if (m_streams == null || m_streams.Count == 0)
	            return;

	        m_currentPageIndex = 0;
			{
				PrintDocument doc = new PrintDocument();
				doc.OriginAtMargins = false;
				// For each page, QueryPageSettings runs and then PrintPage; EndPrint runs once at
				// the end of the job and releases the page files.
				doc.QueryPageSettings += QueryPageSettings;
				doc.PrintPage += PrintPage;
				doc.EndPrint += printDoc_EndPrint;
				doc.Print();
			}
	    }

		void printDoc_EndPrint(object sender, PrintEventArgs e)
	    {
			_releaseStreams();
	    }

		// Les 2 fonctions pour l'impression en dur!
	    private void QueryPageSettings(object sender, QueryPageSettingsEventArgs e)
	    {
	        // Orientation follows the flag set by LoadReport. Margins are zero because PrintPage
	        // draws over the full PageBounds, and the EMF device info already placed margins
	        // inside each page image.
	        e.PageSettings.Landscape = _landscape;
	        e.PageSettings.Margins = new Margins(0, 0, 0, 0);
	    }

	    private void PrintPage(object sender, PrintPageEventArgs ev)
	    {
	        // m_streams holds one EMF per page, in order. Example with 3 pages: indices 0, 1 and 2
	        // are drawn, and HasMorePages becomes false once the index reaches 3.
	        Metafile pageImage = new Metafile(m_streams[m_currentPageIndex]);
            ev.Graphics.DrawImage(pageImage, ev.PageBounds);

	        m_currentPageIndex++;
	        ev.HasMorePages = (m_currentPageIndex < m_streams.Count);
	    }

		// Remplit les parametres de rapport, che differentes pages "c pareil"
		protected virtual void RemplitParametres(List<ReportParameter> listeParametres)
		{
			// base stupide on n'as pas de parametres
		}

		private void _affecteParametres()
		{
		}

		/// <summary>
		/// Affectation des sources de données des sous-rapports
		/// </summary>
		protected virtual void ChargeSousRapports()
		{
		}

		/// <summary>
		/// Used by derived classes that call LoadReport themselves, so the width check runs.
		/// </summary>
		public Edition() { }	// Pour héritage.

		/// <summary>
		/// Loads the definition without the width scan, so Landscape stays false.
		/// ChargeSousRapports is virtual and is called from here, so a derived override runs before
		/// the derived constructor body.
		/// </summary>
		public Edition(string nomReport)
		{
			using (FileStream rdlcData = new FileStream(nomReport, FileMode.Open))
			{
				Report.LoadReportDefinition(rdlcData);
				rdlcData.Close();
				rdlcData.Dispose();
			}

			ChargeSousRapports();

			_affecteParametres();
		}

		/// <summary>
		/// Opens the file twice: once with an XmlReader to find the width, then again for
		/// LoadReportDefinition.
		/// </summary>
		public void LoadReport(string nomReport)
		{
			using (StreamReader stream = new StreamReader(nomReport))
			{
				String inputLine;

				XmlReader reader = XmlReader.Create(stream);

				// Parse the file and read the full content of each Element.
				if (reader.ReadToFollowing("Report"))
				{
					while (reader.Read())
					{
						if (reader.NodeType == XmlNodeType.Element)
						{
							if (String.Equals(reader.Name, "Width"))
							{
								// The first Width element reached decides the orientation. The
								// text before '.' (or before "cm") is parsed as an integer, and
								// landscape is set when it exceeds 21. Examples: 29.7cm gives 29
								// and landscape; 21.5cm gives 21 and portrait; 8in stops the scan
								// as portrait. Elements with other names are skipped along with
								// their content.
								inputLine = reader.ReadElementContentAsString();
								if (inputLine == null || !inputLine.EndsWith("cm"))
									break;
								int val = 0;
								int pos = inputLine.IndexOf('.');
								if (pos == -1)
								{
									inputLine = inputLine.Substring(0, inputLine.Length - 2);
								}
								else
								{
									inputLine = inputLine.Substring(0, pos);
								}
								if (!int.TryParse(inputLine, out val))
									break;
								if (val <= 21)
									break;
								_landscape = true;
								break;
							}
							else
								reader.Skip();
						}
					}
				}
			}

			using (FileStream rdlcData = new FileStream(nomReport, FileMode.Open))
			{
				Report.LoadReportDefinition(rdlcData);
				rdlcData.Close();
				rdlcData.Dispose();
			}
		}

        /// <summary>
        /// Closes page streams left from a Print whose EndPrint did not run; the files themselves
        /// are not deleted here.
        /// </summary>
        public void Dispose()
        {
            if (m_streams != null)
            {
                foreach (System.IO.Stream stream in m_streams)
                    stream.Close();
                m_streams = null;
            }
        }
    }
}
