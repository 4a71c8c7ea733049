using System;
using System.IO;
using System.Xml;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Shared;
using Sage.Edi.Declarations.Data;
using Sage.Edi.Declarations.Data.Common;
using Sage.Edi.Declarations.Data.Interface;
using Sage.Edi.Declarations.Data.Social;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Cryptography;


namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
	public class EaiAedDeclarationFile : EaiDeclarationFile
	{
		#region Méthode surchargées
		/// <summary>
		/// A DADSUN4DS text containing S10.G01.00.010 with value '01' marks the declaration as
		/// test. It then returns true whatever the base check gave.
		/// </summary>
		protected override bool CheckDocument(XmlDocument doc)
		{
			bool result = base.CheckDocument(doc);

			XmlNode test = doc.SelectSingleNode(RootNodeName + "/DONNEES/DADSUN4DS");
			if (test != null && test.InnerText.IndexOf("S10.G01.00.010,'01'") >= 0)
			{
				this._declaration.UpdateDeclarationAsTest(true);
				return true;
			}

			return result;
		}

		/// <summary>
		/// The parent directory is created first. The loaded document's root is then replaced by
		/// the node returned from Encrypt, and that encrypted form is what gets written.
		/// </summary>
		protected override void CreateFile(string body)
		{
			TextReader reader = new StringReader(body);

			if (!Directory.Exists(ParentDirectory))
				Directory.CreateDirectory(ParentDirectory);

			XmlDocument doc = new XmlDocument();
			doc.Load(reader);

			XmlNode encryptedDoc = UbiProtectedConfigurationProvider.Encrypt(doc.DocumentElement, "ubiquis");
			doc.InnerXml = encryptedDoc.OuterXml;

			XmlWriter writer = this.GetXmlDocumentWriter();
			doc.Save(writer);
			writer.Close();

			reader.Close();
		}

		internal override IFlux ToIFlux(DeclarationInfo declarationInfo, XmlDocument postedDocument)
		{
			EdiAttestationEmployeur attest = new EdiAttestationEmployeur();

			// Récupération info EMETTEUR
			this.FillEmetteur(declarationInfo, attest);

			// Récupération de la version du logiciel 
			attest.Logiciel = EaiDeclarationFile.GetLogiciel(this.RootNodeName, "/DONNEES/EMETTEUR/", postedDocument, declarationInfo.OpCoCode);

			attest.EntrepriseDeclare = EaiDeclarationFile.GetEntrepriseDeclare(this.RootNodeName, postedDocument);
			
      // Dans le but de reporter en mode Amendment partiel
      attest.EntrepriseDeclare.EmailsNotification = attest.DeclarationEmetteur.Email;

      attest.PeriodeDeclaration = EaiDeclarationFile.GetPeriode(this.RootNodeName, postedDocument);

			attest.DateReception = DateTime.Now;

			XmlNode contentNode = postedDocument.SelectSingleNode(RootNodeName + "/DONNEES/DADSUN4DS");

			// contentNode is used without a null check, so a document without DADSUN4DS throws
			// here.
			attest.Version = N4dsHelper.Get_First_SxxGxx_Value(contentNode.InnerText, "S10.G01.00.011");

			string modeS = N4dsHelper.Get_First_SxxGxx_Value(contentNode.InnerText, "S10.G01.00.010");
			if (!String.IsNullOrEmpty(modeS))
			{
				// The S10.G01.00.010 value must match a Mode member name or numeric value, or
				// Enum.Parse throws. An empty or missing value falls back to Normal.
				attest.Mode = (Mode)Enum.Parse(typeof(Mode), modeS);
			}
			else
			{
				attest.Mode = Mode.Normal;
			}

			attest.TypeN4DS = N4dsHelper.Get_First_SxxGxx_Value(contentNode.InnerText, "S20.G01.00.004.002");

			return attest;
		}
		#endregion

		public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
		{
			// GetTempFileName itself creates an empty file. The copy of the posted document is
			// written to a second name built from it; both are deleted once the post is over.
			string tempFile = System.IO.Path.GetTempFileName();
			UbiFile.SaveXmlDocument(tempFile + ".AED.XML", postedDocument);

			DeclarationStatusInfo sts;
			try
			{
				sts = service.PostAEDeclaration(ediDeclarationInfo, postedDocument);
			}
			finally
			{
				File.Delete(tempFile + ".AED.XML");
				File.Delete(tempFile);
			}
			if (sts == null)
			{
				throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostAedDeclarationResponseMissing.ToString());
			}

			return sts;
		}

		protected override void CreateRootNodeAttribute(XmlWriter writer)
		{
			writer.WriteAttributeString("version", "1");
		}

		protected override string RootNodeName
		{
			get
			{
				return ("EDIAEDSAGE");
			}
		}

		protected override string SubNodeName
		{
			get
			{
				return ("DADSUN4DS");
			}
		}


		public override bool HasSubDirectory
		{
			get
			{
				return false;
			}
		}

		public override EaiXslTransformTransformTypeEnum XslType
		{
			get
			{
				return (EaiXslTransformTransformTypeEnum.GenericToAttestationEmployeur);
			}
		}

		public override ServiceTypeEnum ServiceType
		{
			get
			{
				return (ServiceTypeEnum.DeclarationToAttestationEmployeur);
			}
		}

		public override TypeFlux TypeFlux
		{
			get
			{
				return (Sage.Edi.Declarations.Data.Common.TypeFlux.ATTESTATION_EMPLOYEUR);
			}
		}

		public override string TypeDisplayName
		{
			get
			{
				return (EdiDeclarationBaseStrings.DeclarationAED);
			}
		}

		public override string StyleSheetFileName
		{
			get
			{
				return ("AedStyleSheet.xsl");
			}
		}


		/// <summary>
		/// En fin de réception du flux, on créer les fichiers pdf contenus dans le bilan et on les binarise.
		/// </summary>
		/// <param name="doc"></param>
		protected override void _saveExtractedBilan(XmlDocument doc)
		{
			// Sauvegarde les documents PDF dans le répertoire dédié.
			// c:\documents and settings\all users\ssm\xx\pdf\attestationemployeur\2010-01\
			String SubPathFolder = ((UbiDateTime)this.Declaration.CreationStamp).ToString("yyyy-MM");
			// Each PDF goes under CommonFolder\pdf\AttestationEmployeur\ followed by the creation
			// stamp as yyyy-MM. A file of the same name is replaced.
			foreach (XmlElement xmlPDF in doc.SelectNodes("//AssesmentDocument/PDF"))
			{
				String NewFullBaseFolderPath = string.Format(@"{0}\pdf\AttestationEmployeur\{1}\", EaiPreferences.CommonFolder, SubPathFolder);
				String PdfFilename = xmlPDF.GetAttribute("FileName");
				// Chemin complet d'accès au fichier PDF à créer. 
				// C:\Documents and Settings\All Users\Ssm\<bdd_name>\pdf\AttestationEmployeur\2010-09\<PFE_AER"+ SIRET +  + ".pdf"
				String file_name2 = System.IO.Path.Combine(NewFullBaseFolderPath, PdfFilename);

				// Le fichier PDF doit rester dans le répertoire dédié.
				if (!IsPathInsideFolder(NewFullBaseFolderPath, file_name2))
					continue;

				if (!System.IO.Directory.Exists(NewFullBaseFolderPath))
					System.IO.Directory.CreateDirectory(NewFullBaseFolderPath);

				// The target file is created before its Base64 content is decoded. Invalid Base64
				// therefore throws and leaves an empty file behind.
				if (System.IO.File.Exists(file_name2))
					System.IO.File.Delete(file_name2);

				// Crée le fichier PDF dans le sous répertoire
				using (FileStream fs = new FileStream(file_name2, FileMode.Create))
				{
					// Déstructuration Base64 du pdf en binaire
					byte[] bytes = System.Convert.FromBase64String(xmlPDF.InnerText);
					fs.Write(bytes, 0, bytes.Length);
				}
			}

			// Récupère les nodes XML trace/nom_AER puis y insert l'attribut custom "SubDirectory"
			// Cet attribut permettra de gérer l'URL d'accès au fichier PDF. 
			// Ex: affichage de la liste des attestations d'employeur
			foreach (XmlElement xmlTraceNode in doc.SelectNodes("//AssesmentDocument/CRA/Agregat/CRE_generique/Contenu_CRE/trace/nom_AER"))
				xmlTraceNode.SetAttribute("SubDirectory", SubPathFolder);

			// The base implementation is not called here. The bilan, with the added SubDirectory
			// attributes, is rewritten in UTF-8.
			if (System.IO.File.Exists(base.BilanFileName))
				System.IO.File.Delete(base.BilanFileName);

			// Sauvegarde le fichier de paramètre sur le disque. 
			using (FileStream fs = new FileStream(base.BilanFileName, FileMode.Create))
			{
				using (XmlTextWriter writer = new XmlTextWriter(fs, System.Text.Encoding.UTF8))
				{
					doc.Save(writer);
				}
			}
		}
		internal override string GetFluxData(XmlDocument declDocument)
		{
			// Throws if the document has no DADSUN4DS node.
			return (declDocument.SelectSingleNode(RootNodeName + "/DONNEES/DADSUN4DS").InnerText);
		}

		/// <summary>
		/// Rejects names that resolve outside the folder, such as "..\x.pdf" or an absolute path.
		/// The trailing separator stops a sibling such as "pdf2" from matching "pdf". The strict
		/// length check rejects the folder itself, and the comparison ignores case.
		/// </summary>
		private static bool IsPathInsideFolder(string folder, string path)
		{
			string baseFull = System.IO.Path.GetFullPath(folder);
			if (!baseFull.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
				baseFull += System.IO.Path.DirectorySeparatorChar;
			string full = System.IO.Path.GetFullPath(path);
			return full.Length > baseFull.Length && full.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
		}


	}
}
