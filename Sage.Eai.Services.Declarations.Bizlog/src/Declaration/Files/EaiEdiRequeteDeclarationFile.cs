/*
 * Handles the EDI request kind of fiscal declaration, whose body is raw EDIFACT text written as a
 * text node. Before writing, _writeMessageInFile checks other declarations for the same
 * TaxDebtorId reference and may throw an EdiRequeteException with Error11 or Error19.
 * WriteMessageInFile lets those exceptions through and only prints any other failure.
 * CreateEnveloppe wraps the EDIFACT text in an EDIREQSAGE document with identity, period,
 * recipient, campaign and sender data. ExtractInfosForAuthorization builds a smaller F_IDENTIF
 * document when the source declares an EDIFACT version of at least 1 and the process library can
 * be created; otherwise it uses the base result. After a final reply, the untyped returns' Edifact
 * texts are saved as numbered .edi files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Eai.Services.Declarations.Bizlog.Declaration.Files;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Shared;
using Sage.Edi.Declarations.Data.Common;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;
using DeclarationInfo = Eai.Shell.Model.EdiPortal.DeclarationInfo;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
	public class EaiEdiRequeteDeclarationFile : EaiDeclarationFileFiscal
	{
		/// <summary>
		/// Probes the EDI process library by creating its writer and reading CanProcess. The value
		/// read is discarded: any exception gives false, otherwise the result is true.
		/// </summary>
		public override bool CheckDllProcess()
		{
			try
			{
				var canProcess = (new SageEdiTdfcProcessLib.PMEdiTDFCWriteClass()).CanProcess;
			}
			catch (Exception)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Writes the body through the base WriteDocument, then records
		/// Path.Combine(ParentDirectory, FileName) as the declaration's reference file for its
		/// TaxDebtorId. The directory check runs only after both steps.
		/// </summary>
		protected override void CreateFile(string body)
		{
			TextReader rBody = new StringReader(body);
			WriteDocument(rBody);
			rBody.Close();

			// Renseigne la référence du dossier
			// Mise à jour de la référence du dossier
			string txtEdi = Path.Combine(ParentDirectory, FileName);
			_manager.GetDeclaration(_declarationId).UpdateDeclarationRefDossier(_declaration.TaxDebtorId, txtEdi);


			if (!Directory.Exists(ParentDirectory))
				Directory.CreateDirectory(ParentDirectory);
		}

		public override EaiXslTransformTransformTypeEnum XslType
		{
			get { return EaiXslTransformTransformTypeEnum.EdiEdiRequeteToEai; }
		}

		public override ServiceTypeEnum ServiceType
		{
			get { return ServiceTypeEnum.EdiEdiRequete; }
		}

		public override TypeFlux TypeFlux
		{
			get { return TypeFlux.EdiRequete; }
		}

		public override string TypeDisplayName
		{
			get { return EdiDeclarationBaseStrings.DeclarationEdiRequete; }
		}

		public override string StyleSheetFileName
		{
			get { return "EdiRequeteStyleSheet.xsl"; }
		}

		protected override string RootNodeName
		{
			get { return "EDIREQSAGE"; }
		}

		protected override string SubNodeName
		{
			get { return "EDIREQUETE"; }
		}

		protected override string PatchDataNodeName
		{
			get { return "EDIREQUETE"; }
		}

		public override bool HasSubDirectory
		{
			get { return true; }
		}

		protected override void CreateRootNodeAttribute(XmlWriter writer)
		{
			writer.WriteAttributeString("version", "1");
		}

		#region Méthodes protected

		protected override void WriteMessageInFile(TextReader rBody, XmlWriter writer)
		{
			try
			{
				// Ecriture du document 
				_writeMessageInFile(rBody, writer);
			}
			catch (EdiRequeteException)
			{
				// A bare throw keeps the original stack trace and the exception's Code.
				throw;
			}
			catch (Exception e)
			{
				// Any other failure while writing is only printed to the console and is not
				// passed on to the caller; the Error11 and Error19 checks are passed on.
				Console.WriteLine(e.Message);
			}
		}

		/// <summary>
		/// Pattern DeclarationId_*_TaxDebtorId_LOC00000000001, where _*_ is a placeholder that
		/// later gets a number. For example, DeclarationId 42 and TaxDebtorId 123 give
		/// 42_*_123_LOC00000000001.
		/// </summary>
		public string shortBilanFileNameWildcardWithoutExt
		{
			get
			{
				return this.DeclarationId + "_*_" + this.Declaration.TaxDebtorId + "_LOC00000000001";
			}
		}
		public override string ShortBilanFileName
		{
			get
			{
				// Fixes the placeholder at 1 and adds .xml; with the values above this gives
				// 42_1_123_LOC00000000001.xml.
				return this.shortBilanFileNameWildcardWithoutExt.Replace("_*_", "_1_") + ".xml";
			}
		}

		protected override void _saveExtractedBilan(XmlDocument doc)
		{
			// Nothing is saved until the declaration is in a final status. Then the base saves the
			// bilan before the EDIFACT returns are written.
			if (this.Declaration.IsFinalStatus)
			{
				base._saveExtractedBilan(doc);

				// formatEdifact
				XmlNodeList xmlNodeList = doc.SelectNodes(@".//AssesmentDocument/CompteRendu/Retours/Retour[TypeRetour='']/Edifact");
				// Numbering starts at 1, so two returns give 42_1_123_LOC00000000001.edi and
				// 42_2_123_LOC00000000001.edi, written in code page 1252 next to the bilan file.
				int i = 1;
				foreach (XmlNode xmlNode in xmlNodeList)
				{
					// pour ne pas modifier le fichier avoir on rajoute un numéro "_*_" dans le nom du fichier et on remplace au cas ou -1 est rajouté
					UbiFile.SaveText(
						Path.Combine(
							this.ParentDirectory,
							this.shortBilanFileNameWildcardWithoutExt.Replace("_*_", "_" + i.ToString() + "_") + ".edi"
						),
						xmlNode.InnerText,
						System.Text.Encoding.GetEncoding(1252) // ANSI
					);
					i++;
				}
			}
		}

		public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
		{
			// As in the other declaration kinds, a null portal reply is turned into an exception
			// that names the product.
			DeclarationStatusInfo result = service.PostEdiRequeteDeclaration(ediDeclarationInfo, postedDocument);

			// Analyse le résutat retourné par le portail
			if (result == null)
				throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostEdiRequeteDeclarationResponseMissing);

			return result;
		}

		/// <summary>
		/// Tries the Pivot14 reader with the Write6 process first. Any exception from any of those
		/// steps falls back to the Pivot9 reader with Write2 on the same file name. An exception in
		/// the fallback is not caught here.
		/// </summary>
		protected override void CallEdifactConverter(XmlDocument doc, string fileTempo)
		{
			try
			{
				SageEdiTdfcLib.EdiTDFCPivot14 EdiTDFCPivot14 = new SageEdiTdfcLib.EdiTDFCPivot14Class();
				EdiTDFCPivot14.Read(doc.InnerXml);
				SageEdiTdfcProcessLib.PMEdiTDFCWrite6 EdiWrite6 = new SageEdiTdfcProcessLib.PMEdiTDFCWrite6Class();
				EdiWrite6.FileName = fileTempo;
				EdiWrite6.Pivot = EdiTDFCPivot14;
				EdiWrite6.Process();
			}
			catch
			{
				SageEdiTdfcLib.EdiTDFCPivot9 EdiTDFCPivot9 = new SageEdiTdfcLib.EdiTDFCPivot9Class();
				EdiTDFCPivot9.Read(doc.InnerXml);
				SageEdiTdfcProcessLib.PMEdiTDFCWrite2 EdiWrite2 = new SageEdiTdfcProcessLib.PMEdiTDFCWrite2Class();
				EdiWrite2.FileName = fileTempo;
				EdiWrite2.Pivot = EdiTDFCPivot9;
				EdiWrite2.Process();
			}
		}

		#region Méthodes privées

		/// <summary>
		/// Carries an EdiTypeErrorCode so callers can tell Error11 from Error19; the constructor
		/// without a message passes an empty one to the base.
		/// </summary>
		public class EdiRequeteException : UbiException
		{
			private EdiTypeErrorCode _code;

			public EdiRequeteException(EdiTypeErrorCode code, String msg) : base(msg)
			{
				_code = code;
			}

			public EdiRequeteException(EdiTypeErrorCode code) : base(string.Empty)
			{
				_code = code;
			}

			public EdiTypeErrorCode Code { get { return _code; } }

		}


		/// <summary>
		/// All checks run before the reference is updated or anything is written, so a rejected
		/// declaration leaves both untouched.
		/// </summary>
		private void _writeMessageInFile(TextReader rBody, XmlWriter writer)
		{
			// Ecriture du fichier
			// Vérification pour les erreurs 11 et 19
			var declarationsSended = _manager.GetDeclarationByIdxRefDossierIsFinalIsArchive(_declaration.TaxDebtorId, false, false);
			// Si une déclaration a déjà été envoyée, on lève des exceptions
			if (declarationsSended.Count > 0)
			{
				// Error11: the lookup for this TaxDebtorId with both the IsFinal and IsArchive
				// flags false returned at least one declaration.
				throw new EdiRequeteException(EdiTypeErrorCode.Error11);
			}
			else
			{
				// vérification si la déclaration précédente existe et si elle est au dernier status 20 sinon erreur 19
				UbiList<EdiDeclaration> declarationsSendedWithValidationStatus = _manager.GetDeclarationByIdxRefDossierIsFinalIsSendBackIsArchive(_declaration.TaxDebtorId, true, false, false);
				// Reached only when that first lookup is empty. If the second lookup by the same
				// reference returns nothing, the write goes ahead. Otherwise the last element
				// after sorting must be Accepted, or Error19 is thrown.
				if (declarationsSendedWithValidationStatus.Count > 0)
				{
					// Sorting by ModificationStamp decides which declaration LastElement picks for
					// the status check.
					declarationsSendedWithValidationStatus = declarationsSendedWithValidationStatus
						.SortedBy("ModificationStamp");
					if (declarationsSendedWithValidationStatus.LastElement.Status != DeclarationBizlogStatusEnum.Accepted)
					{
						throw new EdiRequeteException(EdiTypeErrorCode.Error19);
					}
				}
			}

			// Renseigne la référence du dossier
			string txtEdi = Path.Combine(ParentDirectory, _declaration.TaxDebtorId.MakeValidFileName() + ".xml");
			// Mise à jour de la référence du dossier
			_manager.GetDeclaration(_declarationId).UpdateDeclarationRefDossier(_declaration.TaxDebtorId, txtEdi);
			// Ecriture du fichier EDI

			writer.WriteString(rBody.ReadToEnd());

			if (!Directory.Exists(ParentDirectory))
				Directory.CreateDirectory(ParentDirectory);
		}

		#endregion

		/// <summary>
		/// Reads the version from the edifact attribute, or from EDIFACT when that is empty. An
		/// absent or unparsable value leaves it at 0.
		/// </summary>
		public override XmlDocument ExtractInfosForAuthorization(string url)
		{
			XmlDocument doc = GetXmlDocument();
			XmlDocument output = null;
			decimal EDIFACTVersion;
			EDIFACTVersion = 0;
			string versionEdifact = doc.DocumentElement.GetAttribute("edifact");
			if (String.IsNullOrEmpty(versionEdifact))
				versionEdifact = doc.DocumentElement.GetAttribute("EDIFACT");
			try
			{
				EDIFACTVersion = UbiDecimal.ParseCanonical(versionEdifact);
			}
			catch { }
			bool customizedWorkflow = false;
			// Both conditions are needed. For example, edifact="1.00" with the library present
			// takes the custom path, while "0.9" or no attribute at all uses the base result.
			if ((EDIFACTVersion >= 1) && this.CheckDllProcess())
			{
				customizedWorkflow = true;
				output = new XmlDocument();
				output.CreateXmlDeclaration("1.0", "UTF8", string.Empty);

				var currentDeclaration = this.Declaration;
				var tempDecl = currentDeclaration;
				// Missing period bounds become empty strings, so the DEBUT_PERIODE and FIN_PERIODE
				// elements below are still created.
				string beginDate = tempDecl.PeriodBegin == null ? string.Empty : tempDecl.PeriodBegin.ToCanonicalString();
				string endDate = tempDecl.PeriodEnd == null ? string.Empty : tempDecl.PeriodEnd.ToCanonicalString();
				string identifier = tempDecl.TaxDebtorId;
				string name = tempDecl.TaxDebtorName;

				XmlElement root = output.CreateElement("EDIREQSAGE");
				root.SetAttribute("version", doc.DocumentElement.GetAttribute("VERSION"));
				output.AppendChild(root);

				XmlElement data = output.CreateElement("DONNEES");
				root.AppendChild(data);

				XmlElement tIdentify = output.CreateElement("F_IDENTIF");
				data.AppendChild(tIdentify);

				XmlElement redeable = output.CreateElement("F_IDENTIF_REDEVABLE");
				tIdentify.AppendChild(redeable);

				XmlElement tsiret = output.CreateElement("SIRET");
				// The name and identifier are written as text.
				tsiret.InnerText = identifier;
				redeable.AppendChild(tsiret);

				XmlElement tSociete = output.CreateElement("NOM_SOCIETE");
				redeable.AppendChild(tSociete);
				tSociete.InnerText = name;

				// PARAMETRES
				XmlElement parametres = output.CreateElement("PARAMETRES");
				tIdentify.AppendChild(parametres);

				// PARAMETRES/ENVOI_TEST
				XmlElement envoiTest = output.CreateElement("ENVOI_TEST");
				parametres.AppendChild(envoiTest);
				// These nodes are looked up under EDIREQSAGE. When a node is
				// absent, its element stays empty.
				XmlNode newEnvoiTest = doc.SelectSingleNode("EDIREQSAGE/DONNEES/PARAMETRES/ENVOI_TEST");
				if (newEnvoiTest != null)
					envoiTest.InnerXml = newEnvoiTest.InnerXml;

				// PARAMETRES/ACTION
				XmlElement action = output.CreateElement("ACTION");
				parametres.AppendChild(action);
				XmlNode newAction = doc.SelectSingleNode("EDIREQSAGE/DONNEES/PARAMETRES/ACTION");
				if (newAction != null)
					action.InnerXml = newAction.InnerXml;

				// PARAMETRES/OGA_AGREMENT
				XmlElement ogaAgrement = output.CreateElement("OGA_AGREMENT");
				parametres.AppendChild(ogaAgrement);
				XmlNode newOgaAgrement = doc.SelectSingleNode("EDIREQSAGE/DONNEES/PARAMETRES/OGA_AGREMENT");
				if (newOgaAgrement != null)
					ogaAgrement.InnerXml = newOgaAgrement.InnerXml;

				// F_IDENTIF_PERIODE
				XmlElement tIdentifyPeriod = output.CreateElement("F_IDENTIF_PERIODE");
				tIdentify.AppendChild(tIdentifyPeriod);

				// DEBUT_PERIODE
				XmlElement startDate = output.CreateElement("DEBUT_PERIODE");
				tIdentifyPeriod.AppendChild(startDate);
				startDate.InnerXml = beginDate;

				// FIN_PERIODE
				XmlElement endDateEl = output.CreateElement("FIN_PERIODE");
				tIdentifyPeriod.AppendChild(endDateEl);
				endDateEl.InnerXml = endDate;
			}
			if (!customizedWorkflow)
				output = base.ExtractInfosForAuthorization(url);

			return output;
		}

		/// <summary>
		/// Builds the posted document around the EDIFACT text: the root name comes from
		/// RootNodeName and edifact is fixed at 1.00. The version comes from the base document's
		/// VERSION attribute, and axversion and processversion are added only when those EMETTEUR
		/// nodes exist.
		/// </summary>
		protected override XmlDocument CreateEnveloppe(XmlDocument docBase, string txtEdi)
		{
			XmlDocument result = new XmlDocument();
			result.CreateXmlDeclaration("1.0", "ISO-8859-15", string.Empty);

			var currentDeclaration = this.Declaration;
			var tempDecl = currentDeclaration;
			string beginDate = tempDecl.PeriodBegin == null ? string.Empty : tempDecl.PeriodBegin.ToCanonicalString();
			string endDate = tempDecl.PeriodEnd == null ? string.Empty : tempDecl.PeriodEnd.ToCanonicalString();
			string csdEdiIdentifier = tempDecl.TaxDebtorId;
			string csdName = tempDecl.TaxDebtorName;

			XmlElement xmlRoot = result.CreateElement(RootNodeName);
			xmlRoot.SetAttribute("version", docBase.DocumentElement.GetAttribute("VERSION"));
			xmlRoot.SetAttribute("edifact", "1.00");
			XmlNode xmlAXVersion = docBase.SelectSingleNode("//EDIREQSAGE/EMETTEUR/VERSION_ACTIVEX");
			if (xmlAXVersion != null)
			{
				xmlRoot.SetAttribute("axversion", xmlAXVersion.InnerText);
			}
			XmlNode xmlProcessVersion = docBase.SelectSingleNode("//EDIREQSAGE/EMETTEUR/VERSION_PROCESS");
			if (xmlProcessVersion != null)
			{
				xmlRoot.SetAttribute("processversion", xmlProcessVersion.InnerText);
			}
			result.AppendChild(xmlRoot);

			XmlElement data = result.CreateElement("DONNEES");
			xmlRoot.AppendChild(data);

			XmlElement tIdentify = result.CreateElement("T_IDENTIF");
			data.AppendChild(tIdentify);

			XmlElement redeable = result.CreateElement("T_IDENTIF_REDEVABLE");
			tIdentify.AppendChild(redeable);

			XmlElement siret = result.CreateElement("SIRET");
			siret.InnerText = csdEdiIdentifier;
			redeable.AppendChild(siret);

			XmlElement nom = result.CreateElement("NOM_SOCIETE");
			redeable.AppendChild(nom);
			nom.InnerText = csdName;

			XmlElement tIdentiDeclaration = result.CreateElement("T_IDENTIF_DECLARATION");
			tIdentify.AppendChild(tIdentiDeclaration);

			XmlElement periodeDebut = result.CreateElement("DEBUT_PERIODE");
			tIdentiDeclaration.AppendChild(periodeDebut);
			periodeDebut.InnerText = beginDate;

			XmlElement periodeFin = result.CreateElement("FIN_PERIODE");
			tIdentiDeclaration.AppendChild(periodeFin);
			periodeFin.InnerText = endDate;

			XmlElement tIdentiDestinataires = result.CreateElement("T_IDENTIF_DESTINATAIRES");
			tIdentify.AppendChild(tIdentiDestinataires);

			// Each recipient block is added only when its DESTINATAIRE_* element exists in the
			// base document; only the OGA block is given its node.
			XmlNode dgiNode = docBase.SelectSingleNode("//EDIREQSAGE/DONNEES/DESTINATAIRE_DGI");
			if (null != dgiNode)
				AddDestinataireDGI(tIdentiDestinataires);

			XmlNode bdfNode = docBase.SelectSingleNode("//EDIREQSAGE/DONNEES/DESTINATAIRE_BDF");
			if (null != bdfNode)
				AddDestinataireBDF(tIdentiDestinataires);

			XmlNode ogaNode = docBase.SelectSingleNode("//EDIREQSAGE/DONNEES/DESTINATAIRE_OGA");
			if (null != ogaNode)
				AddDestinataireOGA(tIdentiDestinataires, ogaNode);

			XmlElement xmlEdiRequete = result.CreateElement("EDIREQUETE");
			data.AppendChild(xmlEdiRequete);

			// antp campaign
			string campaignAttributValue = string.Empty;
			// The campaign starts with the four digits after -PED-IN-RQ when 'UNG follows later in
			// the text. The TYPE_MESSAGE text and the MILLESIME attribute are then appended, so
			// RQ1234 with TYPE_MESSAGE A and MILLESIME 7 gives 1234A7.
			Regex rge = new Regex(@"\-PED\-IN\-RQ([0-9]{4}).+\'UNG");
			System.Text.RegularExpressions.Match matchEdi = rge.Match(txtEdi);
			if (matchEdi.Success)
			{
				campaignAttributValue = matchEdi.Groups[1].Value;
			}
			var edi_request_parameters_node = docBase.SelectSingleNode("//EDIREQSAGE/DONNEES") as XmlElement;
			if (edi_request_parameters_node != null)
			{
				// When DONNEES exists, a missing TYPE_MESSAGE makes InnerText throw; when DONNEES
				// is absent, the campaign keeps only the regex digits, or stays empty.
				campaignAttributValue += edi_request_parameters_node.SelectSingleNode("//PARAMETRES//TYPE_MESSAGE").InnerText;
				campaignAttributValue += edi_request_parameters_node.GetAttribute("MILLESIME");
			}
			xmlEdiRequete.SetAttribute("campaign", campaignAttributValue);

			xmlEdiRequete.InnerText = txtEdi;

			XmlNode xmlNodeApplicationCode = docBase.SelectSingleNode("//EDIREQSAGE/EMETTEUR/CODE_APPLICATION");
			// EMETTEUR is added after DONNEES even when none of its three children exist in the
			// base document.
			XmlNode xmlEmetteurApp = xmlRoot.AppendChild(result.CreateElement("EMETTEUR"));
			if (xmlNodeApplicationCode != null)
			{
				xmlEmetteurApp.AppendChild(result.CreateElement("CODE_APPLICATION")).InnerText = xmlNodeApplicationCode.InnerText;
			}
			XmlNode xmlNodeApplicationName = docBase.SelectSingleNode("//EDIREQSAGE/EMETTEUR/NOM_APPLICATION");
			if (xmlNodeApplicationName != null)
			{
				xmlEmetteurApp.AppendChild(result.CreateElement("NOM_APPLICATION")).InnerText = xmlNodeApplicationName.InnerText;
			}
			XmlNode xmlNodeApplicatiinVersion = docBase.SelectSingleNode("//EDIREQSAGE/EMETTEUR/VERSION_APPLICATION");
			if (xmlNodeApplicatiinVersion != null)
			{
				xmlEmetteurApp.AppendChild(result.CreateElement("VERSION_APPLICATION")).InnerText = xmlNodeApplicatiinVersion.InnerText;
			}
			return result;
		}

		/// <summary>
		/// Among the name*.edi files in the directory, finds the one whose path, less lengthExt
		/// characters, sorts highest under the current culture. It returns that stem with its last
		/// three characters read as a number, incremented and zero-padded. For example, x_001.edi
		/// and x_002.edi with lengthExt 4 give directory\x_003, and 999 wraps to 000. With no match
		/// it returns directory\name_001, and a stem not ending in three digits makes int.Parse
		/// throw.
		/// </summary>
		private string _getFirstFileName(string directory, string name, int lengthExt)
		{
			string nameComparison = name + "*.edi";
			var files = Directory.GetFiles(directory, nameComparison);
			string largestFound = null;
			foreach (string file in files)
			{
				string fileWithoutExtension;
				if (largestFound == null)
				{
					// Stems are cut by lengthExt but never to a negative length.
					largestFound = file.Substring(0, file.Length - lengthExt > 0 ? file.Length - lengthExt : 0);
				}
				fileWithoutExtension = file.Substring(0, file.Length - lengthExt > 0 ? file.Length - lengthExt : 0);
				if (CultureInfo.CurrentCulture.CompareInfo.Compare(fileWithoutExtension, largestFound) > 0)
				{
					largestFound = fileWithoutExtension;
				}
			}
			if (largestFound != null)
			{
				//get the last largest found
				int number = int.Parse(largestFound.Substring(largestFound.Length - 3), CultureInfo.CurrentCulture);
				number++;
				string name1 = "000" + number;
				name1 = name1.Substring(name1.Length - 3);
				largestFound = largestFound.Substring(0, largestFound.Length - 3) + name1;
			}
			else
			{
				largestFound = directory + "\\" + name + "_001";
			}
			return largestFound;
		}
		#endregion
	}
}
