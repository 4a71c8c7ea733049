/*
 * Handles DADS-U declaration files whose N4DS text sits under EDIDADSUSAGE/DONNEES/DADSUN4DS. It
 * flags test declarations while checking a document and maps a posted document into an EdiDads
 * flux, reading header values from the raw N4DS text through N4dsHelper. It posts the declaration
 * to the portal, writes the local copy with its root element encrypted, and extracts assessment
 * documents plus the bilan XML to disk. The fixed root and sub node names feed every XPath the
 * class builds.
 */
namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using Eai.Services.Declarations.Bizlog.Main;
    using Eai.Shell.Bizlog.Main;
    using Eai.Shell.Kernel;
    using Eai.Shell.Model.EdiPortal;
    using Eai.Shell.Model.Shared;
    using Eai.Shell.Plugins;
    using Sage.Edi.Declarations.Data;
    using Sage.Edi.Declarations.Data.Common;
    using Sage.Edi.Declarations.Data.Interface;
    using Sage.Edi.Declarations.Data.Social;
    using Ubiquis.Kernel.Cryptography;
    using Ubiquis.Kernel.DateTime;

    /// <summary>
    /// Dads declaration file.
    /// </summary>
    public class EaiDadsDeclarationFile : EaiDeclarationFile
    {
        // Permet la détection des fichiers de TEST
        protected override bool CheckDocument(XmlDocument doc)
        {
            // The base check runs first, and its result is returned unless the N4DS text marks the
            // declaration as a test.
            bool correct = base.CheckDocument(doc);

            XmlNode node_DADS = doc.SelectSingleNode(RootNodeName + "/DONNEES/DADSUN4DS");
            // The match needs the test code followed directly by ",'01'", as in
            // S10.G01.00.010,'01'. Any other value leaves the base result unchanged.
            if ((node_DADS != null) && (node_DADS.InnerText.IndexOf(N4dsHelper.DeclarationTest + ",'01'") >= 0))
            {
                // A test declaration counts as correct even when the base check failed.
                this._declaration.UpdateDeclarationAsTest(true);
                return true;
            }

            return correct;
        }

        internal override IFlux ToIFlux(DeclarationInfo declarationInfo, XmlDocument postedDocument)
        {
            EdiDads declaration = new EdiDads();
            this.FillEmetteur(declarationInfo, declaration);
            declaration.Logiciel = EaiDeclarationFile.GetLogiciel(this.RootNodeName, "/DONNEES/EMETTEUR/", postedDocument, declarationInfo.OpCoCode);
            declaration.EntrepriseDeclare = EaiDeclarationFile.GetEntrepriseDeclare(this.RootNodeName, postedDocument);
            // This reads DeclarationEmetteur, so it has to stay after FillEmetteur at the top of
            // the method.
            declaration.EntrepriseDeclare.EmailsNotification = declaration.DeclarationEmetteur.Email;
            declaration.PeriodeDeclaration = EaiDeclarationFile.GetPeriode(this.RootNodeName, postedDocument);
            declaration.DateReception = DateTime.Now;

            XmlNode node_DADS = postedDocument.SelectSingleNode(this.RootNodeName + "/DONNEES/DADSUN4DS");
            // Each value is the text between the first occurrence of the code plus ",'" and the
            // next "'\r\n".
            declaration.Version = N4dsHelper.Get_First_SxxGxx_Value(node_DADS.InnerText, N4dsHelper.Version);
            string mode = N4dsHelper.Get_First_SxxGxx_Value(node_DADS.InnerText, N4dsHelper.DeclarationTest);
            // An empty or missing test code means a real (Reele) declaration. Otherwise the text
            // goes to Enum.Parse as a name or numeric value, so "01" gives the member whose value
            // is 1. Text matching neither makes Enum.Parse throw.
            if (!String.IsNullOrEmpty(mode))
            {
                declaration.Mode = (Mode)Enum.Parse(typeof(Mode), mode);
            }
            else
            {
                declaration.Mode = Sage.Edi.Declarations.Data.Social.Mode.Reele;
            }

            declaration.TypeN4DS = N4dsHelper.Get_First_SxxGxx_Value(node_DADS.InnerText, N4dsHelper.TypeDeclaration);

            return declaration;
        }

        public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
        {
            // A null portal reply becomes an exception built from the product name and a localized
            // message. Callers get either a non-null status or that exception.
            DeclarationStatusInfo response = service.PostDadsDeclaration(ediDeclarationInfo, postedDocument);
            if (response == null)
            {
                throw new Ubiquis.Kernel.Core.UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostDadsDeclarationResponseMissing.ToString());
            }

            return response;
        }

        protected override void CreateRootNodeAttribute(XmlWriter writer)
        {
            writer.WriteAttributeString("VERSION", "1");
        }

        protected override string RootNodeName
        {
            get
            {
                return "EDIDADSUSAGE";
            }
        }

        protected override string SubNodeName
        {
            get
            {
                return "DADSUN4DS";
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
            get { return EaiXslTransformTransformTypeEnum.EaiXslOut_DADSU; }
        }

        public override ServiceTypeEnum ServiceType
        {
            get { return ServiceTypeEnum.Dv_Dads; }
        }

        public override Sage.Edi.Declarations.Data.Common.TypeFlux TypeFlux
        {
            get { return TypeFlux.DADSU; }
        }

        public override string TypeDisplayName
        {
            get { return EdiDeclarationBaseStrings.DeclarationDads; }
        }

        public override string StyleSheetFileName
        {
            get { return "DadsStyleSheet.xsl"; }
        }

        protected override string GetFileNameView(string prefix, UbiTimestamp stamp)
        {
            // The stamp is formatted in invariant culture and placed before the prefix. With
            // prefix "dads_" and id 42, the file is "<date>-dads_42.xml" directly in
            // ParentDirectory.
            prefix = stamp.Format("yyyy-MM-dd-", CultureInfo.InvariantCulture, false) + prefix;
            string fileName = Path.Combine(this.ParentDirectory, prefix + this._declarationId + ".xml");

            return fileName;
        }

        protected override void CreateFile(string body)
        {
            StringReader reader = new StringReader(body);
            if (!Directory.Exists(this.ParentDirectory))
            {
                Directory.CreateDirectory(this.ParentDirectory);
            }

            XmlDocument doc = new XmlDocument();
            doc.Load(reader);

            // The document element is replaced by its encrypted form, so the file on disk never
            // holds the plain N4DS content. The reader and writer are closed only when every step
            // succeeds.
            XmlNode node = UbiProtectedConfigurationProvider.Encrypt(doc.DocumentElement, "ubiquis");
            doc.InnerXml = node.OuterXml;
            XmlWriter writer = this.GetXmlDocumentWriter();
            doc.Save(writer);
            writer.Close();
            reader.Close();
        }

        protected override void _saveExtractedBilan(XmlDocument doc)
        {
            // Each DEP element carries a base64 document named by its FileName attribute. The
            // decoded bytes are written under CommonFolder\pdf\DADSU.
            foreach (XmlElement element in doc.SelectNodes("//AssesmentDocument/DEP"))
            {
                string parentPath = EaiPreferences.CommonFolder + "\\" + "pdf" + "\\" + "DADSU" + "\\";
                string path = GetAssessmentDocumentPath(parentPath, element.GetAttribute("FileName"));
                // A null path means the name resolved outside the target folder or to the folder
                // itself, and that element is skipped.
                if (path == null)
                {
                    continue;
                }

                if (!Directory.Exists(parentPath))
                {
                    Directory.CreateDirectory(parentPath);
                }

                // Any existing file is removed first, then rewritten with FileMode.Create.
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                using (FileStream stream = new FileStream(path, FileMode.Create))
                {
                    // Invalid base64 throws FormatException, which stops the remaining elements
                    // and the bilan save.
                    byte[] arrayByte = System.Convert.FromBase64String(element.InnerText);
                    stream.Write(arrayByte, 0, arrayByte.Length);
                }
            }

            // BIS elements are written the same way into the same folder. A BIS with the same
            // FileName as a DEP replaces the DEP file.
            foreach (XmlElement element in doc.SelectNodes("//AssesmentDocument/BIS"))
            {
                string parentPath = EaiPreferences.CommonFolder + "\\" + "pdf" + "\\" + "DADSU" + "\\";
                string path = GetAssessmentDocumentPath(parentPath, element.GetAttribute("FileName"));
                if (path == null)
                {
                    continue;
                }

                if (!Directory.Exists(parentPath))
                {
                    Directory.CreateDirectory(parentPath);
                }

                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                using (FileStream stream = new FileStream(path, FileMode.Create))
                {
                    byte[] arrayByte = System.Convert.FromBase64String(element.InnerText);
                    stream.Write(arrayByte, 0, arrayByte.Length);
                }
            }

            // The whole document, base64 payloads included, is saved as UTF-8 to BilanFileName
            // after all extracted files.
            if (File.Exists(this.BilanFileName))
            {
                File.Delete(this.BilanFileName);
            }

            using (FileStream stream = new FileStream(this.BilanFileName, FileMode.Create))
            {
                using (XmlTextWriter writer = new XmlTextWriter(stream, System.Text.Encoding.UTF8))
                {
                    doc.Save(writer);
                }
            }
        }

        private static string GetAssessmentDocumentPath(string parentPath, string fileName)
        {
            // Both paths go through GetFullPath so ".." segments are resolved before the prefix
            // test. With base C:\Common\pdf\DADSU\, the name "..\x.pdf" resolves to
            // C:\Common\pdf\x.pdf, which fails StartsWith and returns null. An empty name resolves
            // to the base itself, is not longer than it, and also returns null.
            string basePath = Path.GetFullPath(parentPath);
            string path = Path.GetFullPath(Path.Combine(basePath, fileName));
            if (path.Length <= basePath.Length || !path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            return path;
        }

        internal override string GetFluxData(XmlDocument declDocument)
        {
            // Returns the raw N4DS text of the document's sub node without any parsing.
            return declDocument.SelectSingleNode(this.RootNodeName + "/DONNEES/DADSUN4DS").InnerText;
        }
    }
}
