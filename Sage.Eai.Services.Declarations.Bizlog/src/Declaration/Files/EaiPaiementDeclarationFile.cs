/*
 * Prepares payment declarations for sending: CreateEnveloppe wraps an EDIFACT message in an XML
 * envelope built from the current Declaration's debtor and period plus optional nodes of the
 * EDIPMTSAGE source document, and SendDeclarationToPortal posts the result to the portal service.
 * CheckDocument writes source flags back into the shared declaration, marking it as a test and
 * setting its period. GetActionDeclaration and ExtractInfosForAuthorization both depend on
 * CheckDllProcess, which probes whether the external converter library can be created, and choose
 * translation or a simplified authorization document when it can. CallEdifactConverter then drives
 * that library to write the EDIFACT file.
 */
using System.Xml;

using Sage.Edi.Declarations.Data.Common;

using Eai.Services.Declarations.Model.Declaration;

using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model;
using Eai.Shell.Model.Shared;
using Eai.Shell.Kernel;

using EdiPortalService = Eai.Shell.Model.EdiPortal.EdiPortalService;
using DeclarationInfo = Eai.Shell.Model.EdiPortal.DeclarationInfo;
using DeclarationStatusInfo = Eai.Shell.Model.EdiPortal.DeclarationStatusInfo;

using Ubiquis.Kernel.Core;


using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Globalization;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files {
	/// <summary>
	/// The names and enum values returned by the overriding properties below select the payment
	/// variant for the base fiscal-declaration handling.
	/// </summary>
	public class EaiPaiementDeclarationFile : EaiDeclarationFileFiscal {
		// -------------------------------------------------------
		protected override void CreateFile(string body) {
			// The body is wrapped in a StringReader so WriteDocument can consume it as a
			// TextReader, and the reader is closed once writing returns.
			TextReader reader = new StringReader(body);
			WriteDocument(reader);
			reader.Close();
		}
		// -------------------------------------------------------
		public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, System.Xml.XmlDocument postedDocument) {
			DeclarationStatusInfo statusInfo = service.PostEdiPaiementDeclaration(ediDeclarationInfo, postedDocument);
			// A null reply from the portal counts as a failure, and the exception message joins
			// the product name and the missing-response text.
			if (statusInfo == null) {
				throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostPaiementDeclarationResponseMissing.ToString());
			}
			return statusInfo;
		}
		// -------------------------------------------------------
		protected override XmlDocument CreateEnveloppe(XmlDocument docBase, string txtEdi) {
			XmlDocument docXML = new XmlDocument();
			docXML.CreateXmlDeclaration("1.0", "ISO-8859-15", string.Empty);
			EdiDeclaration declaration = Declaration;
			// A missing period bound becomes an empty element rather than being omitted.
			string periodBegin = (declaration.PeriodBegin==null ? string.Empty : declaration.PeriodBegin.ToCanonicalString());
			string periodEnd = (declaration.PeriodEnd==null ? string.Empty : declaration.PeriodEnd.ToCanonicalString());
			string taxDebtorId = declaration.TaxDebtorId;
			string taxDebtorName = declaration.TaxDebtorName;

			// RootNodeName resolves to EDIPAIEMENTSAGE here, so the envelope root differs from the
			// EDIPMTSAGE source root queried below.
			XmlElement rootNode = docXML.CreateElement(RootNodeName);
			// GetAttribute returns an empty string when VERSION is absent, so the attribute is
			// still written.
			rootNode.SetAttribute("version",docBase.DocumentElement.GetAttribute("VERSION"));
			rootNode.SetAttribute("edifact", "1.00");

			// The VERSION_ACTIVEX and VERSION_PROCESS values become attributes only when the
			// source emitter section has them, otherwise the attributes are left out entirely,
			// unlike version.
			XmlNode versionAx = docBase.SelectSingleNode("//EDIPMTSAGE/EMETTEUR/VERSION_ACTIVEX");
			if (versionAx!=null) {
				rootNode.SetAttribute("axversion", versionAx.InnerText);
			}
			XmlNode versionProcess = docBase.SelectSingleNode("//EDIPMTSAGE/EMETTEUR/VERSION_PROCESS");
			if (versionProcess!=null) {
				rootNode.SetAttribute("processversion", versionProcess.InnerText);
			}
			
			docXML.AppendChild(rootNode);

			XmlElement nodeDonnees = docXML.CreateElement("DONNEES");
			rootNode.AppendChild(nodeDonnees);
			XmlElement nodeIdentif = docXML.CreateElement("T_IDENTIF");
			nodeDonnees.AppendChild(nodeIdentif);

			XmlElement nodeRedevable = docXML.CreateElement("T_IDENTIF_REDEVABLE");
			nodeIdentif.AppendChild(nodeRedevable);
			nodeRedevable.AppendChild(docXML.CreateElement("SIRET")).InnerText = taxDebtorId;
			nodeRedevable.AppendChild(docXML.CreateElement("NOM_SOCIETE")).InnerText = taxDebtorName;

			XmlElement nodeIdDecla = docXML.CreateElement("T_IDENTIF_DECLARATION");
			nodeIdentif.AppendChild(nodeIdDecla);
			nodeIdDecla.AppendChild(docXML.CreateElement("DEBUT_PERIODE")).InnerText = periodBegin;
			nodeIdDecla.AppendChild(docXML.CreateElement("FIN_PERIODE")).InnerText = periodEnd;

			XmlElement nodeDestinataire = docXML.CreateElement("T_IDENTIF_DESTINATAIRES");
			// The recipients element is always present, even when neither recipient node exists in
			// the source.
			nodeIdentif.AppendChild(nodeDestinataire);

			// The DGI recipient needs only the node to exist, while the OGA helper also gets the
			// source node to read from.
			if (docBase.SelectSingleNode("//EDIPMTSAGE/DONNEES/DESTINATAIRE_DGI")!=null) {
				AddDestinataireDGI(nodeDestinataire);
			}
			XmlNode nodeOGA= docBase.SelectSingleNode("//EDIPMTSAGE/DONNEES/DESTINATAIRE_OGA");
			if (nodeOGA!=null) {
				AddDestinataireOGA(nodeDestinataire, nodeOGA);
			}

			XmlElement nodeEdiDecla = docXML.CreateElement("EDIPAIEMENT");
			nodeDonnees.AppendChild(nodeEdiDecla);

			string campaign = string.Empty;
			// The pattern needs the literal prefix, exactly four digits, an optional slash with
			// letters or digits, an optional +1, then the 'UNG tag, and only the first match is
			// used. For example, "-PED-IN-DP1234/AB+1'UNG" also gives "1234".
			Regex r = new Regex(@"\-PED\-IN\-DP[0-9]{4}(/[a-zA-Z0-9]*)?(\+1)?\'UNG");
			Match m = r.Match(txtEdi);
			if (m.Success) {
				// The match starts with the 10-character "-PED-IN-DP", so offset 10 takes the four
				// digits after it. For example, "-PED-IN-DP1234'UNG" gives "1234".
				campaign = m.Value.Substring(10, 4);
			}
			// The as cast yields null for a node that is not an element, which is then skipped
			// like a missing one.
			XmlElement nodeTypeDecla = docBase.SelectSingleNode("//EDIPMTSAGE/DONNEES/PARAMETRES/TYPE_MESSAGE") as XmlElement;
			if (nodeTypeDecla != null) {
				// TYPE_MESSAGE is appended to the digits, or used alone when the EDIFACT text has
				// no match, so the campaign may be empty.
				campaign += nodeTypeDecla.InnerText;
			}
			nodeEdiDecla.SetAttribute("campaign", campaign);
			// InnerText escapes the EDIFACT segment characters, so the raw message survives inside
			// the envelope.
			nodeEdiDecla.InnerText = txtEdi;

			XmlNode nodeCodeApp = docBase.SelectSingleNode("//EDIPMTSAGE/EMETTEUR/CODE_APPLICATION");
			XmlElement nodeEmetteur = docXML.CreateElement("EMETTEUR");
			// EMETTEUR follows DONNEES because it is appended after it. Each child is written only
			// if the source has it.
			rootNode.AppendChild(nodeEmetteur);
			if (nodeCodeApp!=null) {
				nodeEmetteur.AppendChild(docXML.CreateElement("CODE_APPLICATION")).InnerText = nodeCodeApp.InnerText;
			}
			XmlNode nodeNomApp = docBase.SelectSingleNode("//EDIPMTSAGE/EMETTEUR/NOM_APPLICATION");
			if (nodeNomApp!=null) {
				nodeEmetteur.AppendChild(docXML.CreateElement("NOM_APPLICATION")).InnerText = nodeNomApp.InnerText;
			}
			XmlNode nodeVersApp =docBase.SelectSingleNode("//EDIPMTSAGE/EMETTEUR/VERSION_APPLICATION");
			if (nodeVersApp!=null) {
				nodeEmetteur.AppendChild(docXML.CreateElement("VERSION_APPLICATION")).InnerText = nodeVersApp.InnerText;
			}
			return docXML;
		}
		// -------------------------------------------------------
		public override bool CheckDllProcess() {
			// Success means the converter object could be created and its CanProcess property
			// read, and any exception from either step returns false.
			try {
				SageEdiTdfcProcessLib.PMEdiTDFCWriteClass converter = new SageEdiTdfcProcessLib.PMEdiTDFCWriteClass();
				bool canProcess = converter.CanProcess;
			} catch {
				return false;
			}
			return true;
		}
		// -------------------------------------------------------
		protected override void CallEdifactConverter(XmlDocument doc, string fileTempo) {
			// The EdiTDFCPivot14 and PMEdiTDFCWrite6 pair is tried first, and if anything in it
			// throws, the whole document is read again into the EdiTDFCPivot11 and PMEdiTDFCWrite3
			// pair. An exception from that second pair is not caught and reaches the caller.
			try {
				SageEdiTdfcLib.EdiTDFCPivot14 pivot = new SageEdiTdfcLib.EdiTDFCPivot14Class();
				// The pivot parses the full XML text of doc, and the converter then writes its
				// output to the fileTempo path.
				pivot.Read(doc.InnerXml);
				SageEdiTdfcProcessLib.PMEdiTDFCWrite6 converter = new SageEdiTdfcProcessLib.PMEdiTDFCWrite6Class();
				converter.FileName = fileTempo;
				converter.Pivot = pivot;
				converter.Process();
			} catch {
				SageEdiTdfcLib.EdiTDFCPivot11 pivot = new SageEdiTdfcLib.EdiTDFCPivot11Class();
				pivot.Read(doc.InnerXml);
				SageEdiTdfcProcessLib.PMEdiTDFCWrite3 converter = new SageEdiTdfcProcessLib.PMEdiTDFCWrite3Class();
				converter.FileName = fileTempo;
				converter.Pivot = pivot;
				converter.Process();
			}
		}
		// -----------------------------------------------
		public override ActionDeclarationFile GetActionDeclaration(string declarationUrl) {
			XmlDocument doc = GetXmlDocument();
			string action = string.Empty;
			XmlNode nodeAction = doc.SelectSingleNode("//EDIPMTSAGE/DONNEES/PARAMETRES/ACTION");
			if (nodeAction!=null) {
				action = nodeAction.InnerText;
			}
			// Any action other than TRANSLATE, including a missing ACTION node, keeps adSend, and
			// the comparison ignores case through ToUpper.
			ActionDeclarationFile res = ActionDeclarationFile.adSend;
			if (action.ToUpper() == "TRANSLATE") {
				if (CheckDllProcess()) {
					res = ActionDeclarationFile.adTranslate;
				} else {
					// Without a usable converter, translation becomes an error unless the
					// upper-cased URL contains the host suffix tested here, in which case the file
					// is still sent. For example, ACTION "translate" with no converter and a URL
					// lacking that suffix gives adError.
					if (!(declarationUrl.ToUpper().Contains(".CEGEDIM.FR"))) {
						res = ActionDeclarationFile.adError;
					}
				}
			}
			return res;
		}
		// -------------------------------------------------------
		protected override bool CheckDocument(XmlDocument doc) {
			// The result is true when either the test flag or the period was applied, and false
			// when neither was found.
			bool result = false;
			// These paths have no leading //, so they match only when EDIPMTSAGE is the document
			// element. ENVOI_TEST must be exactly X, so case and surrounding spaces matter.
			XmlNode nodeEssai = doc.SelectSingleNode("EDIPMTSAGE/DONNEES/PARAMETRES/ENVOI_TEST");
			if (nodeEssai!=null && nodeEssai.InnerText.Equals("X")) {
				_declaration.UpdateDeclarationAsTest(true);
				result = true;
			}
			XmlNode nodeIdentifndent = doc.SelectSingleNode("EDIPMTSAGE/DONNEES/LIST_FORMULAIRE/F_IDENTIF/F_IDENTIF_PERIODE");
			if (nodeIdentifndent!=null) {
				XmlNode nodeDebutPeriode = nodeIdentifndent.SelectSingleNode("DEBUT_PERIODE");
				XmlNode nodeFinPeriode = nodeIdentifndent.SelectSingleNode("FIN_PERIODE");
				// The declaration period is updated only when both bounds are present.
				if (nodeFinPeriode!=null && nodeDebutPeriode!=null) {
					_declaration.UpdateDeclarationPeriode(nodeDebutPeriode.InnerText, nodeFinPeriode.InnerText);
					result = true;
				}
			}
			return result;
		}
		// -------------------------------------------------------
		protected override void CreateRootNodeAttribute(XmlWriter writer) {
			// The written root carries a fixed version of 1, separate from the version attribute
			// the envelope copies from the source.
			writer.WriteAttributeString("version", "1");
		}
		// -------------------------------------------------------
		protected override string RootNodeName {
			get {
				return "EDIPAIEMENTSAGE";
			}
		}
		// -------------------------------------------------------
		protected override string SubNodeName {
			get {
				return "PAIEMENT";
			}
		}
		// -------------------------------------------------------
		protected override string PatchDataNodeName {
			get {
				// This name matches the EDIPAIEMENT element that CreateEnveloppe fills with the
				// EDIFACT text.
				return "EDIPAIEMENT";
			}
		}
		// -------------------------------------------------------
		public override bool HasSubDirectory {
			get {
				return false;
			}
		}
		// ----------------------------------------------------
		public override EaiXslTransformTransformTypeEnum XslType {
			get {
				return EaiXslTransformTransformTypeEnum.ttPaiement;
			}
		}
		// ----------------------------------------------------
		public override ServiceTypeEnum ServiceType {
			get {
				return ServiceTypeEnum.stPaiement;
			}
		}
		// ----------------------------------------------------
		public override TypeFlux TypeFlux {
			get {
				return TypeFlux.PAIEMENT;
			}
		}
		// -------------------------------------------------------
		public override string TypeDisplayName {
			get {
				return EdiDeclarationBaseStrings.DeclarationPaiement;
			}
		}
		// -------------------------------------------------------
		public override string StyleSheetFileName {
			get {
				return "PaiementStyleSheet.xsl";
			}
		}
		// -------------------------------------------------------
		public override XmlDocument ExtractInfosForAuthorization(string url) {

			XmlDocument doc = GetXmlDocument();
		
			XmlDocument res = null;
			decimal versionProcess = 0;
			// The lower-case edifact attribute is read first, and the upper-case form is tried
			// only when it is missing or empty.
			string k = doc.DocumentElement.GetAttribute("edifact");
			if (string.IsNullOrEmpty(k)) {
				k = doc.DocumentElement.GetAttribute("EDIFACT");
			}
			// A value that fails to parse leaves versionProcess at 0, which routes to the base
			// implementation.
			try {
				versionProcess = UbiDecimal.ParseCanonical(k);
			} catch {
			
			}
			bool toSimply = false;
			// The simplified document is built only when the version is at least 1 and the
			// converter library can be created, so edifact="1.00" with the converter available
			// builds it while a value below 1 does not. toSimply records which branch ran.
			if (versionProcess>=1 && CheckDllProcess()) {
				toSimply = true;
				res = new XmlDocument();
				res.CreateXmlDeclaration("1.0", "UTF8","");

				EdiDeclaration declaration = Declaration;
				string periodBegin = (declaration.PeriodBegin==null ? string.Empty : declaration.PeriodBegin.ToCanonicalString());
				string periodEnd = (declaration.PeriodEnd==null ? string.Empty : declaration.PeriodEnd.ToCanonicalString());
				string taxDebtorId = declaration.TaxDebtorId;
				string taxDebtorName = declaration.TaxDebtorName;

				XmlElement rootNode = res.CreateElement(RootNodeName);
				// Unlike the envelope, this root gets no edifact, axversion or processversion
				// attributes.
				rootNode.SetAttribute("version",doc.DocumentElement.GetAttribute("VERSION"));
				res.AppendChild(rootNode);
			
				XmlElement nodeDonnees = res.CreateElement("DONNEES");
				rootNode.AppendChild(nodeDonnees);
				XmlElement nodeIdentif = res.CreateElement("T_IDENTIF");
				nodeDonnees.AppendChild(nodeIdentif);

				XmlElement nodeRedevable = res.CreateElement("T_IDENTIF_REDEVABLE");
				nodeIdentif.AppendChild(nodeRedevable);

				XmlElement nodeTmp = res.CreateElement("SIRET");
				// The identifier is set as plain text, like NOM_SOCIETE below.
				nodeTmp.InnerText = taxDebtorId;
				nodeRedevable.AppendChild(nodeTmp);
				nodeTmp = res.CreateElement("NOM_SOCIETE");
				nodeRedevable.AppendChild(nodeTmp);
				nodeTmp.InnerText = taxDebtorName;

				// PARAMETRES sits before T_IDENTIF_DECLARATION inside T_IDENTIF because it is
				// appended first.
				XmlElement nodeParam = res.CreateElement("PARAMETRES");
				nodeIdentif.AppendChild(nodeParam);
				
				// ENVOI_TEST, ACTION and OGA_AGREMENT are always emitted, and they stay empty when
				// the source lacks them.
				XmlElement nodeEssai = res.CreateElement("ENVOI_TEST");
				nodeParam.AppendChild(nodeEssai);
				
				XmlNode nodeTmp1 = doc.SelectSingleNode("EDIPMTSAGE/DONNEES/PARAMETRES/ENVOI_TEST"); 
				if (nodeTmp1!=null) {
					// InnerXml copies any child markup of the source flag unchanged.
					nodeEssai.InnerXml = nodeTmp1.InnerXml;
				}
				
				nodeTmp = res.CreateElement("ACTION");
				nodeParam.AppendChild(nodeTmp);
				nodeTmp1 = doc.SelectSingleNode("EDIPMTSAGE/DONNEES/PARAMETRES/ACTION"); 
				if (nodeTmp1!=null) {
					nodeTmp.InnerXml = nodeTmp1.InnerXml;
				}
				
				nodeTmp = res.CreateElement("OGA_AGREMENT");
				nodeParam.AppendChild(nodeTmp);
				nodeTmp1 = doc.SelectSingleNode("EDIPMTSAGE/DONNEES/PARAMETRES/OGA_AGREMENT"); 				
				if (nodeTmp1!=null) {
					nodeTmp.InnerXml = nodeTmp1.InnerXml;
				}
			
				XmlElement nodeIdDecla = res.CreateElement("T_IDENTIF_DECLARATION");
				nodeIdentif.AppendChild(nodeIdDecla);
			
				XmlElement nodeDebutPeriode = res.CreateElement("DEBUT_PERIODE");
				nodeIdDecla.AppendChild(nodeDebutPeriode);
			
				// The period strings are assigned through InnerXml, so they are parsed as XML
				// content rather than escaped, and an empty bound gives an empty element.
				nodeDebutPeriode.InnerXml = periodBegin;
			
				XmlElement nodeFinPeriode = res.CreateElement("FIN_PERIODE");
				nodeIdDecla.AppendChild(nodeFinPeriode);
			
				nodeFinPeriode.InnerXml  = periodEnd;
				
			}
			// The url argument is used only here, passed on to the base implementation.
			if (!toSimply) {
				res = base.ExtractInfosForAuthorization(url);
			}
			return res;
		}
		// -------------------------------------------------------
		private string _getFirstFileName(string directory, string name, int lengthExt) {
			// Only files whose names start with name and end in .edi are considered, and GetFiles
			// returns them with the directory prefix.
			string searchStr = name + "*.edi";
			string[] existingFiles = Directory.GetFiles(directory, searchStr);
			string max = null;
			foreach (string existingFile in existingFiles) {
				if (max==null) {
					// Each path is cut by lengthExt characters, clamped at zero length, and the
					// largest stem by current-culture string comparison is kept.
					max = existingFile.Substring(0,(existingFile.Length - lengthExt>0?existingFile.Length - lengthExt:0));
				}
				string tmp = existingFile.Substring(0,(existingFile.Length - lengthExt>0?existingFile.Length - lengthExt:0));
				if (CultureInfo.CurrentCulture.CompareInfo.Compare(tmp, max)>0) {
					max = tmp;
				}
			}
			if (max!=null) {
				// The last three characters of the largest stem must parse as an integer, or
				// int.Parse throws. For example, stems ending _004 and _012 with lengthExt 4 give
				// _012, and the result ends _013 without an extension.
				int v = int.Parse(max.Substring(max.Length - 3), CultureInfo.CurrentCulture);
				v++;
				string s = "000" + v;
				// Prefixing 000 and keeping the last three characters restores a three-digit
				// suffix, so 999 plus one gives 1000, which becomes 000.
				s = s.Substring(s.Length - 3);
				max = max.Substring(0, max.Length - 3) + s;
			} else {
				// With no matching file, numbering starts at _001 and has no extension.
				max = directory + "\\" + name + "_001";
			}
			return max;
		}
	}
}
