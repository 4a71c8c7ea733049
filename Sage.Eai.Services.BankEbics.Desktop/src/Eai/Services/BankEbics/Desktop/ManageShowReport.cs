using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Eai.Services.BankEbics.Model.Bank;
using Microsoft.Reporting.WinForms;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Shows, prints or renders a bank file as a report: one row per line of the file, or per
	/// valued element of an XML file, with the file's type, bank and service, and the report's
	/// images and colours, as parameters.
	/// </summary>
	public class ManageShowReport
	{
		/// <summary>
		/// Renders the file's report to PDF and shows it in a window.
		/// </summary>
		public void ShowReport(string typeFichier, string libelleFichier, BkENormeTypeFichierEnum typeNorme, string fileName, string bankName, string serviceName,
			string imageEntete, string imageFiller, string imageLogo, string couleurTitre, string couleurSousTitre, string couleurBandeau)
		{
			FichierEdition edition = _fichier(typeFichier, libelleFichier, typeNorme, fileName, bankName, serviceName, imageEntete, imageFiller, imageLogo, couleurTitre, couleurSousTitre, couleurBandeau);
			string pdf = Path.GetTempFileName() + ".pdf";
			UbiFile.SaveBinary(pdf, edition.PrintToPdf());
			using (Form viewer = new Form { Text = libelleFichier, ClientSize = new Size(800, 600), StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
			{
				AxSHDocVw.AxWebBrowser browser = new AxSHDocVw.AxWebBrowser { Dock = DockStyle.Fill };
				viewer.Controls.Add(browser);
				browser.Navigate(pdf);
				viewer.ShowDialog();
			}
		}

		/// <summary>
		/// Prints the file's report on the default printer.
		/// </summary>
		public void PrintReport(string typeFichier, string libelleFichier, BkENormeTypeFichierEnum typeNorme, string fileName, string bankName, string serviceName,
			string imageEntete, string imageFiller, string imageLogo, string couleurTitre, string couleurSousTitre, string couleurBandeau)
		{
			_fichier(typeFichier, libelleFichier, typeNorme, fileName, bankName, serviceName, imageEntete, imageFiller, imageLogo, couleurTitre, couleurSousTitre, couleurBandeau).Print();
		}

		private static FichierEdition _fichier(string typeFichier, string libelleFichier, BkENormeTypeFichierEnum typeNorme, string fileName, string bankName, string serviceName,
			string imageEntete, string imageFiller, string imageLogo, string couleurTitre, string couleurSousTitre, string couleurBandeau)
		{
			FichierEdition edition = new FichierEdition("FichierBancaire.rdlc", libelleFichier, typeNorme, fileName);
			edition.Parametres(new[] { "Banque", bankName, "Service", serviceName, "TypeFichier", typeFichier, "Fichier", fileName, "ImageEntete", imageEntete,
				"ImageFiller", imageFiller, "ImageLogo", imageLogo, "CouleurTitre", couleurTitre, "CouleurSousTitre", couleurSousTitre, "CouleurBandeau", couleurBandeau });
			return edition;
		}

		/// <summary>
		/// The PDF of the document a signatory is asked to sign: the file's report with the
		/// signatory's name.
		/// </summary>
		public byte[] CreateReportSignature(string typeFichier, string libelleFichier, string typeNorme, string fileName, string bankName, string serviceName,
			string signataire, string imageFiller, string imageLogo, string couleurTitre, string couleurSousTitre)
		{
			FichierEdition edition = new FichierEdition("DocumentASigner.rdlc", libelleFichier,
				(BkENormeTypeFichierEnum)Enum.Parse(typeof(BkENormeTypeFichierEnum), typeNorme), fileName);
			edition.Parametres(new[] { "Banque", bankName, "Service", serviceName, "TypeFichier", typeFichier, "Fichier", fileName, "Signataire", signataire,
				"ImageFiller", imageFiller, "ImageLogo", imageLogo, "CouleurTitre", couleurTitre, "CouleurSousTitre", couleurSousTitre });
			return edition.PrintToPdf();
		}

		/// <summary>
		/// One row of a file's report.
		/// </summary>
		public class LigneFichier
		{
			public int Numero { get; set; }
			public string Rubrique { get; set; }
			public string Contenu { get; set; }
		}

		/// <summary>
		/// The report of a file, from the report definition of the rdlc folder of the installation.
		/// </summary>
		private class FichierEdition : Rdlc.Edition
		{
			public FichierEdition(string definition, string libelleFichier, BkENormeTypeFichierEnum typeNorme, string fileName)
			{
				LoadReport(Path.Combine(Path.Combine(UbiApplicationData.InstallationFolder, "rdlc"), definition));
				Report.DisplayName = libelleFichier;
				Report.DataSources.Add(new ReportDataSource("Lignes", _lignes(typeNorme, fileName)));
			}

			/// <summary>
			/// Sets the parameters given as name and value in turn.
			/// </summary>
			public void Parametres(string[] nameValues)
			{
				List<ReportParameter> parametres = new List<ReportParameter>();
				for (int i = 0; i < nameValues.Length; i += 2)
				{
					parametres.Add(new ReportParameter(nameValues[i], nameValues[i + 1]));
				}
				Report.SetParameters(parametres);
			}

			private static List<LigneFichier> _lignes(BkENormeTypeFichierEnum typeNorme, string fileName)
			{
				List<LigneFichier> lignes = new List<LigneFichier>();
				if (typeNorme == BkENormeTypeFichierEnum.Xml)
				{
					XmlDocument document = new XmlDocument();
					document.Load(fileName);
					foreach (XmlNode text in document.SelectNodes("//text()"))
					{
						if (text.Value.Trim().Length > 0)
						{
							lignes.Add(new LigneFichier { Numero = lignes.Count + 1, Rubrique = text.ParentNode.LocalName, Contenu = text.Value.Trim() });
						}
					}
				}
				else
				{
					foreach (string ligne in File.ReadAllLines(fileName))
					{
						lignes.Add(new LigneFichier { Numero = lignes.Count + 1, Contenu = ligne });
					}
				}
				return lignes;
			}
		}
	}
}
