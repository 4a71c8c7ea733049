/*
 * Handles the DSN kind of declaration on top of the shared declaration-file base. It gives the
 * base the stylesheet, XSL transform, root and sub node names it needs. It writes the outgoing
 * document in encrypted form and reads the posted XML back into declaration fields and an EdiDsn
 * flux. After a portal reply, _saveExtractedBilan writes each PDF bilan to the shared pdf\DSN
 * folder and then saves the whole reply to BilanFileName.
 */
using System;
using System.IO;
using System.Xml;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using Eai.Shell.Adaptor;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Shared;
using Sage.Edi.Declarations.Data.Common;
using Sage.Edi.Declarations.Data.Interface;
using Sage.Edi.Declarations.Data.Social;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Cryptography;
using Ubiquis.Kernel.IO;
using DeclarationInfo = Eai.Shell.Model.EdiPortal.DeclarationInfo;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
	internal class EaiDsnDeclarationFile : EaiDeclarationFile
	{
		/// <summary>
		/// Segment code whose first value in the raw DSN text ToIFlux takes as the flux version,
		/// through N4dsHelper.
		/// </summary>
		private const string VersionNorme = "S10.G00.00.006";


		public override EaiXslTransformTransformTypeEnum XslType
		{
			get { return EaiXslTransformTransformTypeEnum.EdiDsnToEai; }
		}

		public override ServiceTypeEnum ServiceType
		{
			get { return ServiceTypeEnum.EdiDsn; }
		}

		public override TypeFlux TypeFlux
		{
			get { return TypeFlux.DSN; }
		}

		public override string TypeDisplayName
		{
			get { return EdiDeclarationBaseStrings.DeclarationDsn; }
		}

		public override string StyleSheetFileName
		{
			get { return "DsnStyleSheet.xsl"; }
		}

		protected override string RootNodeName
		{
			get { return "EDIDSNSAGE"; }
		}

		protected override string SubNodeName
		{
			get { return "DSN"; }
		}

		protected override void CreateRootNodeAttribute(XmlWriter writer)
		{
			writer.WriteAttributeString("version", "1");
		}

		public override bool HasSubDirectory
		{
			get { return false; }
		}

		/// <summary>
		/// Parses the body as XML and replaces the whole document with the encrypted form of its
		/// root element. It then saves that through the base writer. The parent directory is
		/// created before the write, and a body that is not well-formed XML makes Load throw before
		/// anything is saved.
		/// </summary>
		protected override void CreateFile(string body)
		{
			TextReader rBody = new StringReader(body);
			if (!Directory.Exists(ParentDirectory))
				Directory.CreateDirectory(ParentDirectory);

			XmlDocument doc = new XmlDocument();
			doc.Load(rBody);
			XmlNode xmlEncrypt = UbiProtectedConfigurationProvider.Encrypt(doc.DocumentElement, "ubiquis");
			// The encrypted node's outer XML becomes the document's entire content, so the saved
			// file holds only the encrypted form.
			doc.InnerXml = xmlEncrypt.OuterXml;

			XmlWriter writer = GetXmlDocumentWriter();
			doc.Save(writer);
			writer.Close();

			rBody.Close();
		}

		/// <summary>
		/// Copies the Nature, Type, ETAB and Mode attributes of the DSN element onto the
		/// declaration before the base check. A missing attribute makes .Value throw, and a Nature
		/// or Type text that is neither an enum member name nor a number makes Enum.Parse throw.
		/// Only a Mode of exactly "01" marks the declaration as a test; any other value leaves that
		/// flag as it was.
		/// </summary>
		protected override bool CheckDocument(XmlDocument doc)
		{
			var natureAsText = doc.SelectSingleNode("/EDIDSNSAGE/DONNEES/DSN/@Nature").Value;
			Declaration.UpdateDeclarationNature((EdiDeclarationNatureEnum) Enum.Parse(typeof(EdiDeclarationNatureEnum), natureAsText));

			var typeDsnAsText = doc.SelectSingleNode("/EDIDSNSAGE/DONNEES/DSN/@Type").Value;
			Declaration.UpdateDeclarationType((EdiDeclarationTypeEnum) Enum.Parse(typeof (EdiDeclarationTypeEnum), typeDsnAsText));

			var establishment = doc.SelectSingleNode("/EDIDSNSAGE/DONNEES/DSN/@ETAB").Value;
			Declaration.UpdateDeclarationEstablishment(establishment);

			if (doc.SelectSingleNode("/EDIDSNSAGE/DONNEES/DSN/@Mode").Value == "01")
				_declaration.UpdateDeclarationAsTest(true);

			return base.CheckDocument(doc);
		}

		public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
		{
			// A null reply from the portal becomes an exception carrying the product name, so
			// callers get either a status or a throw.
			DeclarationStatusInfo result = service.PostDsnDeclaration(ediDeclarationInfo, postedDocument);

			// Analyse le résutat retourné par le portail
			if (result == null)
				throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName()+" : "+EdiDeclarationBaseStrings.PostDsnDeclarationResponseMissing);

			return result;
		}

		/// <summary>
		/// Builds the EdiDsn flux from the posted document. The sender software, declared
		/// enterprise and period come from base helpers. The declarant's name comes from
		/// T_IDENTIF_REDEVABLE/NOM_SOCIETE and its Siret from the DSN element's ENT attribute.
		/// </summary>
		internal override IFlux ToIFlux(DeclarationInfo declarationInfo, XmlDocument postedDocument)
		{
			EdiDsn result = new EdiDsn();
			result.Logiciel = GetLogiciel(RootNodeName, "/DONNEES/EMETTEUR/", postedDocument, declarationInfo.OpCoCode);
			result.EntrepriseDeclare = GetEntrepriseDeclare(RootNodeName, postedDocument);
			result.PeriodeDeclaration = GetPeriode(RootNodeName, postedDocument);
			result.DateReception = DateTime.Now;

			var declarant = new Enterprise();
			declarant.RaisonSociale = postedDocument.SelectSingleNode(RootNodeName + "/DONNEES/T_IDENTIF/T_IDENTIF_REDEVABLE/NOM_SOCIETE").InnerText;
			var dsn = postedDocument.SelectSingleNode(RootNodeName + "/DONNEES/DSN");
			declarant.Siret = dsn.Attributes["ENT"].Value;
			result.EntrepriseDeclarant = declarant;

			FillEmetteur(declarationInfo, result);
			// Placed after FillEmetteur so it reads DeclarationEmetteur as that call leaves it.
			result.EntrepriseDeclare.EmailsNotification = result.DeclarationEmetteur.Email;

			var mode = dsn.Attributes["Mode"].Value;
			// Mode must exist and parse as a Mode member. Type is optional here, and an absent or
			// empty Type leaves TypeN4DS untouched.
			result.Mode = (Mode) Enum.Parse(typeof (Mode), mode);
			var typeDsn = dsn.Attributes["Type"];
			if (typeDsn != null)
			{
				string dsnType = typeDsn.Value;
				if (!string.IsNullOrEmpty(dsnType))
					result.TypeN4DS = dsnType;
			}
			result.Version = N4dsHelper.Get_First_SxxGxx_Value(dsn.InnerText, VersionNorme);

			result.InscriptionDeclarantDsn = GetInscriptionDeclarant(RootNodeName, postedDocument);

			return result;
		}

		/// <summary>
		/// Reads Inscr_Siret, Inscr_Nom and Inscr_Prenom from the DSN element under the given root;
		/// if any of them is missing, the read throws.
		/// </summary>
		private InscriptionDeclarant GetInscriptionDeclarant(string XPatchStart, XmlDocument document)
		{
			InscriptionDeclarant result = new InscriptionDeclarant();
			XmlNode node = document.SelectSingleNode(XPatchStart + "/DONNEES/DSN");
			result.Siret = node.Attributes["Inscr_Siret"].Value;
			result.Nom = node.Attributes["Inscr_Nom"].Value;
			result.Prenom = node.Attributes["Inscr_Prenom"].Value;
			return result;
		}

		internal override string GetFluxData(XmlDocument declDocument)
		{
			return declDocument.SelectSingleNode(RootNodeName + "/DONNEES/DSN").InnerText;
		}

		/// <summary>
		/// Writes only BilanBrut nodes whose sibling FormatBilan text is PDF. Each one is decoded
		/// from base64 into &lt;IdBilan&gt;.pdf under CommonFolder\pdf\DSN, replacing any earlier
		/// file of that name.
		/// </summary>
		protected override void _saveExtractedBilan(XmlDocument doc)
		{
			XmlNodeList xmlNodeList = doc.SelectNodes("//AssesmentDocument/BilanBrut[../FormatBilan[text()='PDF']]");
			string CommonFolderPdfDsnPath = EaiPreferences.CommonFolder + "\\pdf\\DSN\\";
			string pdfDsnFullPath = Path.GetFullPath(CommonFolderPdfDsnPath);
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				var xmlNodeScanContent = xmlNode as XmlElement;
				String idBilan = xmlNodeScanContent.SelectSingleNode("../IdBilan").InnerText;
				string fileName = String.Format("{0}.pdf", idBilan);
				string filePath = Path.GetFullPath(Path.Combine(CommonFolderPdfDsnPath, fileName));
				// The resolved path must still start with the PDF folder's full path, so an
				// IdBilan such as ..\x, which resolves outside that folder, is skipped.
				if (!filePath.StartsWith(pdfDsnFullPath, StringComparison.OrdinalIgnoreCase))
					continue;
				// The folder is created only once a PDF has passed the path check.
				if (!Directory.Exists(CommonFolderPdfDsnPath))
					Directory.CreateDirectory(CommonFolderPdfDsnPath);
				if (File.Exists(filePath))
					File.Delete(filePath);
				using (FileStream fileStream = new FileStream(filePath, FileMode.Create))
				{
					byte[] base64ConvertResult = Convert.FromBase64String(xmlNodeScanContent.InnerText);
					fileStream.Write(base64ConvertResult, 0, base64ConvertResult.Length);
				}
			}

			// The full reply is then saved to BilanFileName as UTF-8, replacing any earlier file,
			// whether or not any PDF was found.
			if (File.Exists(BilanFileName))
				File.Delete(BilanFileName);
			using (FileStream fileStream = new FileStream(BilanFileName, FileMode.Create))
			using (XmlTextWriter writer = new XmlTextWriter(fileStream, System.Text.Encoding.UTF8))
			{
				doc.Save(writer);
			}
		}
	}
}
