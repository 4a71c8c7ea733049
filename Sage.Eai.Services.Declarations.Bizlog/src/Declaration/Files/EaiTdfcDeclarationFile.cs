/*
 * Turns a TDFC tax declaration held as XML rooted at EDITDFCSAGE into the envelopes and EDIFACT
 * files used to send it or keep it locally. CreateEnveloppe wraps already-generated EDIFACT text
 * in a portal envelope; SendDeclarationToPortal posts that envelope. GetActionDeclaration reads
 * the ACTION parameter to choose between sending, local translation and error. For local
 * translation, Translate and CallEdifactConverter run external pivot and writer components, trying
 * newer component versions first and falling back to older ones when one throws. CheckDllProcess
 * tells whether those components can be created, and ExtractInfosForAuthorization builds a reduced
 * authorization document only when they can.
 */
using System;
using System.IO;
using sm = Eai.Shell.Model;
using Ubiquis.Kernel.Core;
using System.Xml;
using esm = Eai.Services.Declarations.Model;
using System.Globalization;
using System.Xml.Serialization;
using Eai.Shell.Model.EdiPortal;
using Ubiquis.Desktop.Forms;
using System.Text.RegularExpressions;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Shared;
using Sage.Edi.Declarations.Data.Common;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    public class EaiTdfcDeclarationFile : EaiDeclarationFileFiscal
    {
        #region Protected Methods

        /// <summary>
        /// The body is handed to WriteDocument through a StringReader, so the base class reads the
        /// XML text as a stream; the reader is closed once writing returns.
        /// </summary>
        protected override void CreateFile(string body)
        {
            TextReader textreader = new StringReader(body);

            WriteDocument(textreader);

            textreader.Close();
        }

        /// <summary>
        /// A null answer from the portal service is turned into an exception whose message starts
        /// with the product name, so callers only ever receive a non-null status from this method.
        /// </summary>
        public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
        {
            var result = service.PostTdfcDeclaration(ediDeclarationInfo, postedDocument);
            if (result == null)
            {
                throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + (EdiDeclarationBaseStrings.PostTdfcDeclarationResponseMissing));
            }
            return result;
        }

        /// <summary>
        /// Builds a new document rather than editing docBase: the root takes RootNodeName, then
        /// DONNEES (identification, recipients and the EDIFACT payload), then EMETTEUR. Most values
        /// are copied from docBase only when their source node exists, so a missing node just
        /// leaves the matching element or attribute out.
        /// </summary>
        protected override XmlDocument CreateEnveloppe(XmlDocument docBase, string txtEdi)
        {
            XmlDocument document = new XmlDocument();
            document.CreateXmlDeclaration("1.0", "ISO-8859-15", string.Empty);

            var declaration = Declaration;
            // A missing period bound becomes an empty string, which still yields an empty
            // DEBUT_PERIODE or FIN_PERIODE element further down.
            string debPeriode = declaration.PeriodBegin == null ? string.Empty : declaration.PeriodBegin.ToCanonicalString();
            string finPeriode = declaration.PeriodEnd == null ? string.Empty : declaration.PeriodEnd.ToCanonicalString();

            string siret = declaration.TaxDebtorId;
            string nomSociete = declaration.TaxDebtorName;

            XmlElement rootNode = document.CreateElement(RootNodeName);
            // GetAttribute returns an empty string when VERSION is absent, so the version
            // attribute is always written, possibly empty.
            rootNode.SetAttribute("version", docBase.DocumentElement.GetAttribute("VERSION"));
            rootNode.SetAttribute("edifact", "1.00");
            // The "//" paths search the whole source document, so these nodes are found at any
            // depth below a matching EDITDFCSAGE element.
            XmlNode verActiveX = docBase.SelectSingleNode("//EDITDFCSAGE/EMETTEUR/VERSION_ACTIVEX");
            if (verActiveX != null)
            {
                rootNode.SetAttribute("axversion", verActiveX.InnerText);
            }
            XmlNode verProcess = docBase.SelectSingleNode("//EDITDFCSAGE/EMETTEUR/VERSION_PROCESS");
            if (verProcess != null)
            {
                rootNode.SetAttribute("processversion", verProcess.InnerText);
            }
            document.AppendChild(rootNode);

            XmlNode donnees = rootNode.AppendChild(document.CreateElement("DONNEES"));

            XmlNode tIdentif = donnees.AppendChild(document.CreateElement("T_IDENTIF"));

            XmlNode tIdentifRedevable = tIdentif.AppendChild(document.CreateElement("T_IDENTIF_REDEVABLE"));

            XmlNode sirenNode = tIdentifRedevable.AppendChild(document.CreateElement("SIRET"));
            sirenNode.InnerText = siret;

            XmlNode nomNode = tIdentifRedevable.AppendChild(document.CreateElement("NOM_SOCIETE"));
            nomNode.InnerText = nomSociete;

            XmlNode tIdentifDeclaration = tIdentif.AppendChild(document.CreateElement("T_IDENTIF_DECLARATION"));

            XmlNode debPeriodeNode = tIdentifDeclaration.AppendChild(document.CreateElement("DEBUT_PERIODE"));
            debPeriodeNode.InnerText = debPeriode;

            XmlNode finPeriodeNode = tIdentifDeclaration.AppendChild(document.CreateElement("FIN_PERIODE"));
            finPeriodeNode.InnerText = finPeriode;

            // The recipients element is appended even when no recipient node exists in docBase, in
            // which case it stays empty.
            XmlElement destinatairesElt = document.CreateElement("T_IDENTIF_DESTINATAIRES");
            tIdentif.AppendChild(destinatairesElt);
            // The DGI and BDF recipients are added from presence alone, while the OGA recipient
            // also receives its source node so its content can be used.
            if (docBase.SelectSingleNode("//EDITDFCSAGE/DONNEES/DESTINATAIRE_DGI") != null)
            {
                AddDestinataireDGI(destinatairesElt);
            }
            if (docBase.SelectSingleNode("//EDITDFCSAGE/DONNEES/DESTINATAIRE_BDF") != null)
            {
                AddDestinataireBDF(destinatairesElt);
            }
            XmlNode ogadest = docBase.SelectSingleNode("//EDITDFCSAGE/DONNEES/DESTINATAIRE_OGA");
            if (ogadest != null)
            {
                AddDestinataireOGA(destinatairesElt, ogadest);
            }

            XmlElement edifactNode = document.CreateElement("EDITDFC");
            donnees.AppendChild(edifactNode);

            string millesime = string.Empty;
            // If DONNEES is missing or is not an element, millesime stays empty and the campaign
            // ends up as just the suffix.
            XmlElement eltDonnees = docBase.SelectSingleNode("//EDITDFCSAGE/DONNEES") as XmlElement;
            if (eltDonnees != null)
            {
                millesime = eltDonnees.GetAttribute("MILLESIME");
            }
            // The pattern matches the literal text 'BGM+LIS: in the EDIFACT payload. For example,
            // a MILLESIME of "M" gives campaign "MLIS" when that segment is present and "MIDF"
            // otherwise.
            Regex isLis = new Regex(@"\'BGM\+LIS\:");
            if (isLis.Match(txtEdi).Success)
                millesime = millesime + "LIS";
            else
                millesime = millesime + "IDF";
            edifactNode.SetAttribute("campaign", millesime);

            // Setting InnerText escapes the EDIFACT text, so it is stored as character data in the
            // EDITDFC element, whose name matches PatchDataNodeName.
            edifactNode.InnerText = txtEdi;

            XmlNode codeApplicationNode = docBase.SelectSingleNode("//EDITDFCSAGE/EMETTEUR/CODE_APPLICATION");
            // EMETTEUR is appended to the root whether or not any of its three optional children
            // are found, so it can be empty.
            XmlNode emetteur = rootNode.AppendChild(document.CreateElement("EMETTEUR"));
            if (codeApplicationNode != null)
            {
                XmlNode applicationNode = emetteur.AppendChild(document.CreateElement("CODE_APPLICATION"));
                applicationNode.InnerText = codeApplicationNode.InnerText;
            }

            XmlNode nomApplicationNode = docBase.SelectSingleNode("//EDITDFCSAGE/EMETTEUR/NOM_APPLICATION");
            if (nomApplicationNode != null)
            {
                XmlNode applicationNode = emetteur.AppendChild(document.CreateElement("NOM_APPLICATION"));
                applicationNode.InnerText = nomApplicationNode.InnerText;
            }

            XmlNode versionApplicationNode = docBase.SelectSingleNode("//EDITDFCSAGE/EMETTEUR/VERSION_APPLICATION");
            if (versionApplicationNode != null)
            {
                XmlNode applicationNode = emetteur.AppendChild(document.CreateElement("VERSION_APPLICATION"));
                applicationNode.InnerText = versionApplicationNode.InnerText;
            }


            return document;
        }

        /// <summary>
        /// Returns true only when the writer component can be created and its CanProcess property
        /// read without an exception. Any failure, such as a component that is not installed or not
        /// registered, is caught and reported as false.
        /// </summary>
        public override bool CheckDllProcess()
        {
            try
            {
                bool canProcess = new SageEdiTdfcProcessLib.PMEdiTDFCWriteClass().CanProcess;
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Tries three pivot and writer pairs in turn: pivot 14 with writer 6, then pivot 11 with
        /// writer 3, then pivot 9 with writer 2. Each later pair runs only if the earlier one
        /// threw. An exception from the last pair is not caught and reaches the caller. Every
        /// attempt writes to fileTempo.
        /// </summary>
        protected override void CallEdifactConverter(System.Xml.XmlDocument doc, string fileTempo)
        {
            try
            {
                SageEdiTdfcLib.EdiTDFCPivot14 pivot = new SageEdiTdfcLib.EdiTDFCPivot14Class();
                // The pivot is filled from the serialized XML string, so it sees the document's
                // current state as markup.
                pivot.Read(doc.InnerXml);

                SageEdiTdfcProcessLib.PMEdiTDFCWrite6Class pmedifact = new SageEdiTdfcProcessLib.PMEdiTDFCWrite6Class();
                pmedifact.FileName = fileTempo;
                pmedifact.Pivot = pivot;
                pmedifact.Process();
            }
            catch
            {
                try
                {
                    SageEdiTdfcLib.EdiTDFCPivot11 pivot = new SageEdiTdfcLib.EdiTDFCPivot11Class();
                    pivot.Read(doc.InnerXml);

                    SageEdiTdfcProcessLib.PMEdiTDFCWrite3Class pmedifact = new SageEdiTdfcProcessLib.PMEdiTDFCWrite3Class();
                    pmedifact.FileName = fileTempo;
                    pmedifact.Pivot = pivot;
                    pmedifact.Process();
                }
                catch
                {
                    SageEdiTdfcLib.EdiTDFCPivot9 pivot = new SageEdiTdfcLib.EdiTDFCPivot9Class();
                    pivot.Read(doc.InnerXml);

                    SageEdiTdfcProcessLib.PMEdiTDFCWrite2Class pmedifact = new SageEdiTdfcProcessLib.PMEdiTDFCWrite2Class();
                    pmedifact.FileName = fileTempo;
                    pmedifact.Pivot = pivot;
                    pmedifact.Process();
                }
            }
        }

        /// <summary>
        /// Starts from the base translation status and marks the format as EDIFACT. The local EDI
        /// file is produced only for the translate action and only when a TDFC EDI folder is
        /// configured; with an empty setting the base status is returned unchanged apart from the
        /// format.
        /// </summary>
        public override DeclarationStatusInfo Translate(ActionDeclarationFile action)
        {
            DeclarationStatusInfo justifInfo = base.Translate(action);

            justifInfo.DocumentFormat = DocumentFormatEnum.Edifact;

            if (action == ActionDeclarationFile.adTranslate)
            {
                //Selon l'utilisateur
                if (!string.IsNullOrEmpty(EaiPreferences.DeclarationPageRepertoireTDFCEDI)) // Un répertoire est défini
                {
                    // The target name is computed before the existing file is deleted, so a file
                    // with the same name is replaced rather than appended to.
                    string fileNameEdi = _getDeclarationReceivedEdiFileName(Declaration);

                    if (File.Exists(fileNameEdi))
                    {
                        File.Delete(fileNameEdi);
                    }

                    // Pivot 14 with writer 6 is tried first and, on any exception, pivot 8 with
                    // the first-generation writer. IsFinalStatus is set only after Process returns
                    // without throwing.
                    try
                    {
                        SageEdiTdfcLib.EdiTDFCPivot14 pivot = new SageEdiTdfcLib.EdiTDFCPivot14Class();
                        pivot.Read(GetXmlDocument().InnerXml);

                        SageEdiTdfcProcessLib.PMEdiTDFCWrite6Class pmedifact = new SageEdiTdfcProcessLib.PMEdiTDFCWrite6Class();
                        pmedifact.FileName = fileNameEdi;
                        pmedifact.Pivot = pivot;
                        pmedifact.Process();

                        justifInfo.IsFinalStatus = true;
                    }
                    catch
                    {
                        try
                        {
                            SageEdiTdfcLib.EdiTDFCPivot8 pivot = new SageEdiTdfcLib.EdiTDFCPivot8Class();
                            pivot.Read(GetXmlDocument().InnerXml);

                            SageEdiTdfcProcessLib.PMEdiTDFCWriteClass pmedifact = new SageEdiTdfcProcessLib.PMEdiTDFCWriteClass();
                            pmedifact.FileName = fileNameEdi;
                            pmedifact.Pivot = pivot;
                            pmedifact.Process();

                            justifInfo.IsFinalStatus = true;
                        }
                        catch (Exception ex)
                        {
                            justifInfo.Status = StatusEnum.Error;
                            justifInfo.ErrorMessage = "Une erreur est survenu lors de la traduction EDI de votre déclaration";
                            UbiLog.Exception(ex);
                        }
                    }
                }
            }
            else
            {
                UbiAlert.Error("Configuration", "Votre configuration actuelle ne permet pas de transmettre la déclaration : merci d’installer l’ActiveX EDI");
                justifInfo.ErrorMessage = "Mise à jour des dlls de traduction";
                justifInfo.Status = StatusEnum.Error;
            }

            return justifInfo; ;
        }

        /// <summary>
        /// The default action is send. A TRANSLATE value, compared in upper case, becomes translate
        /// when the components are available. When they are not, it becomes error unless the URL
        /// contains the host suffix tested below, in which case it stays send.
        /// </summary>
        public override ActionDeclarationFile GetActionDeclaration(string declarationUrl)
        {
            XmlDocument docXml = GetXmlDocument();
            string actionNameValue = string.Empty;
            // A missing ACTION node leaves the value empty, which never equals TRANSLATE, so the
            // action stays send.
            XmlNode noNodeAction = docXml.SelectSingleNode("//EDITDFCSAGE/DONNEES/PARAMETRES/ACTION");
            if (noNodeAction != null)
            {
                actionNameValue = noNodeAction.InnerText;
            }

            ActionDeclarationFile action = ActionDeclarationFile.adSend;
            if (actionNameValue.ToUpper() == "TRANSLATE")
            {
                if (CheckDllProcess())
                {
                    action = ActionDeclarationFile.adTranslate;
                }
                else
                {
                    // The URL is upper-cased before the check, so the match ignores case;
                    // declarationUrl must be non-null on this path.
                    if (!declarationUrl.ToUpper().Contains(".CEGEDIM.FR"))
                        action = ActionDeclarationFile.adError;
                }
            }

            return action;
        }

        /// <summary>
        /// The paths have no leading slashes, so they are evaluated from the document node and
        /// match only when EDITDFCSAGE is the root element. The return value tells whether the
        /// declaration was changed.
        /// </summary>
        protected override bool CheckDocument(XmlDocument doc)
        {
            bool update = false;
            XmlNode noctestinv = doc.SelectSingleNode("EDITDFCSAGE/DONNEES/PARAMETRES/ENVOI_TEST");

            if (noctestinv != null)
            {
                // Only an exact, case-sensitive "X" marks the declaration as a test send; any
                // other content, including an empty element, leaves it alone.
                if (noctestinv.InnerText.Equals("X"))
                {
                    _declaration.UpdateDeclarationAsTest(true);
                    update = true;
                }
            }

            noctestinv = doc.SelectSingleNode("EDITDFCSAGE/DONNEES/LIST_FORMULAIRE/F_IDENTIF/F_IDENTIF_PERIODE");

            if (noctestinv != null)
            {
                XmlNode debversint = noctestinv.SelectSingleNode("DEBUT_PERIODE");
                XmlNode finversint = noctestinv.SelectSingleNode("FIN_PERIODE");

                // The period is updated only when both bounds are present; a single bound is
                // ignored.
                if (finversint != null && debversint != null)
                {
                    _declaration.UpdateDeclarationPeriode(debversint.InnerText, finversint.InnerText);
                    update = true;
                }
            }

            return update;
        }

        protected override void CreateRootNodeAttribute(XmlWriter writer)
        {
            // Writes a fixed version "1" on the root element being written; CreateEnveloppe
            // instead copies VERSION from the source document.
            writer.WriteAttributeString("version", "1");
        }
        #endregion

        #region Protected Properties

        protected override string RootNodeName
        {
            // Every XPath in this class starts from this name, so changing it also changes which
            // documents CheckDocument, GetActionDeclaration and CreateEnveloppe can read.
            get { return "EDITDFCSAGE"; }
        }

        protected override string SubNodeName
        {
            get { return "TDFC"; }
        }

        #endregion

        #region Public Properties

        public override bool HasSubDirectory
        {
            get { return false; }
        }

        public override EaiXslTransformTransformTypeEnum XslType
        {
            get
            {
                return EaiXslTransformTransformTypeEnum.Portail;
            }
        }

        public override ServiceTypeEnum ServiceType
        {
            get { return ServiceTypeEnum.Declaration; }
        }

        public override TypeFlux TypeFlux
        {
            get { return TypeFlux.DeclarationTdfcEdi; }
        }

        public override string TypeDisplayName
        {
            get { return EdiDeclarationBaseStrings.DeclarationTdfc; }
        }

        public override string StyleSheetFileName
        {
            get { return "TdfcStyleSheet.xsl"; }
        }

        protected override string PatchDataNodeName
        {
            // Matches the element name that CreateEnveloppe uses to hold the EDIFACT payload.
            get { return "EDITDFC"; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns a reduced document only when the source declares an EDIFACT version of at least
        /// 1 and CheckDllProcess succeeds. In every other case the base class builds the
        /// authorization document.
        /// </summary>
        public override XmlDocument ExtractInfosForAuthorization(string url)
        {
            XmlDocument doc = GetXmlDocument();
            XmlDocument document = null;

            decimal edifact = 0;

            //Récupérer la version du fichier
            string edifactVersion = doc.DocumentElement.GetAttribute("edifact");
            if (string.IsNullOrEmpty(edifactVersion))
            {
                edifactVersion = doc.DocumentElement.GetAttribute("EDIFACT");
            }
            try
            {
                // An unparsable or empty version is swallowed, so edifact stays 0 and the base
                // path is used. For example, "1.00" parses to 1 and takes the reduced path, while
                // "0.9" does not.
                edifact = UbiDecimal.ParseCanonical(edifactVersion);
            }
            catch
            {
            };


            bool isModeBigdeal = false;

            //Selon la version
            if (edifact >= 1)
            {
                // isModeBigdeal records whether the reduced document was built, so the base
                // fallback runs in both the version-too-low case and the components-missing case.
                if (CheckDllProcess())
                {
                    isModeBigdeal = true;
                    document = new XmlDocument();
                    document.CreateXmlDeclaration("1.0", "UTF8", string.Empty);

                    var declaration = Declaration;
                    string debPeriode = declaration.PeriodBegin == null ? string.Empty : declaration.PeriodBegin.ToCanonicalString();
                    string finPeriode = declaration.PeriodEnd == null ? string.Empty : declaration.PeriodEnd.ToCanonicalString();

                    string siret = declaration.TaxDebtorId;
                    string nomSociete = declaration.TaxDebtorName;

                    XmlElement rootNode = document.CreateElement(RootNodeName);
                    rootNode.SetAttribute("version", doc.DocumentElement.GetAttribute("VERSION"));
                    document.AppendChild(rootNode);

                    // Unlike the envelope, this document puts PARAMETRES inside T_IDENTIF and has
                    // no recipients, payload or EMETTEUR.
                    XmlNode tIdentif = rootNode.AppendChild(document.CreateElement("DONNEES")).AppendChild(document.CreateElement("T_IDENTIF"));

                    XmlNode tIdentifRedevable = tIdentif.AppendChild(document.CreateElement("T_IDENTIF_REDEVABLE"));

                    tIdentifRedevable.AppendChild(document.CreateElement("SIRET")).InnerText = siret;
                    tIdentifRedevable.AppendChild(document.CreateElement("NOM_SOCIETE")).InnerText = nomSociete;

                    XmlNode paramsNode = tIdentif.AppendChild(document.CreateElement("PARAMETRES"));

                    // ENVOI_TEST, ACTION and OGA_AGREMENT are always created. Their markup is
                    // copied from the source when it exists and left empty when it does not.
                    XmlNode envoiTestNode = paramsNode.AppendChild(document.CreateElement("ENVOI_TEST"));
                    XmlNode envoiTestExNode = doc.SelectSingleNode("EDITDFCSAGE/DONNEES/PARAMETRES/ENVOI_TEST");
                    if (envoiTestExNode != null)
                    {
                        envoiTestNode.InnerXml = envoiTestExNode.InnerXml;
                    }

                    XmlNode actionNode = paramsNode.AppendChild(document.CreateElement("ACTION"));
                    XmlNode actionExNode = doc.SelectSingleNode("EDITDFCSAGE/DONNEES/PARAMETRES/ACTION");
                    if (actionExNode != null)
                    {
                        actionNode.InnerXml = actionExNode.InnerXml;
                    }

                    XmlNode OgaAgrementNode = paramsNode.AppendChild(document.CreateElement("OGA_AGREMENT"));
                    XmlNode OgaAgrementExNode = doc.SelectSingleNode("EDITDFCSAGE/DONNEES/PARAMETRES/OGA_AGREMENT");
                    if (OgaAgrementExNode != null)
                    {
                        OgaAgrementNode.InnerXml = OgaAgrementExNode.InnerXml;
                    }

                    XmlNode tIdentifDeclaration = tIdentif.AppendChild(document.CreateElement("T_IDENTIF_DECLARATION"));

                    // Setting InnerXml treats the period strings as markup rather than plain text,
                    // unlike the envelope, which sets InnerText.
                    tIdentifDeclaration.AppendChild(document.CreateElement("DEBUT_PERIODE")).InnerXml = debPeriode;

                    tIdentifDeclaration.AppendChild(document.CreateElement("FIN_PERIODE")).InnerXml = finPeriode;

                }
            }

            if (!isModeBigdeal)
            {
                document = base.ExtractInfosForAuthorization(url);
            }

            return document;
        }

        #endregion

        /// <summary>
        /// Builds the full path of the local EDI file as folder\yyyy-MM\&lt;numbered
        /// name&gt;_&lt;yyyy-MM-dd-&gt;ShownId.EDI, both date parts coming from the declaration's
        /// creation stamp. It creates any missing folders along the way.
        /// </summary>
        private string _getDeclarationReceivedEdiFileName(esm.Declaration.EdiDeclaration declaration)
        {
            string dossier = declaration.CreationStamp.Format("yyyy-MM", CultureInfo.InvariantCulture);
            string prefixe = declaration.CreationStamp.Format("yyyy-MM-dd-", CultureInfo.InvariantCulture);

            //Provisionning Fix
            string directory = EaiPreferences.DeclarationPageRepertoireTDFCEDI;
            // A configured folder containing "..." is ignored and treated as unset, so the default
            // folder under the common folder is used instead.
            if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(directory, "...") >= 0)
            {
                directory = string.Empty;
            }

            if (string.IsNullOrEmpty(directory))
            {
                String repertoire = EaiPreferences.CommonFolder;

                // A trailing backslash is added only when missing, so the common folder always
                // joins "Edi Files" with exactly one separator.
                if (repertoire[repertoire.Length - 1] != '\\')
                {
                    repertoire = repertoire + @"\";
                }
                directory = repertoire + @"Edi Files";
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
            }

            string directory2 = directory + @"\" + dossier;
            if (!Directory.Exists(directory2))
            {
                Directory.CreateDirectory(directory2);
            }

            // Other names
            string firstFileName = _getFirstFileName(directory2, declaration.TraductEdiFileName, 52);
            string firstFileFullName = firstFileName + "_" + prefixe + declaration.ShownId + ".EDI";

            UbiLog.Debug(firstFileFullName);

            return firstFileFullName;

        }

        /// <summary>
        /// Finds the next sequence number for files named name*.edi in the folder. It trims the
        /// last lengthExt characters from each matching path, keeps the greatest trimmed value, and
        /// increments the three digits at its end. With no match it returns directory\name_001.
        /// </summary>
        private string _getFirstFileName(string directory, string name, int lengthExt)
        {
            //Trancher le nom
            string nameEx = name + "*" + ".edi";

            // Directory.GetFiles returns full paths, so the trimmed values and the returned name
            // include the directory.
            string[] files = Directory.GetFiles(directory, nameEx);

            string maxName = null;
            string workName = null;

            foreach (string fileName in files)
            {
                if (maxName == null)
                {
                    // A path shorter than lengthExt trims to an empty string instead of passing a
                    // negative length to Substring.
                    maxName = fileName.Substring(0, fileName.Length - lengthExt > 0 ? (fileName.Length - lengthExt) : 0);
                }

                workName = fileName.Substring(0, fileName.Length - lengthExt > 0 ? (fileName.Length - lengthExt) : 0);

                // The greatest value comes from a culture-aware string comparison, not a numeric
                // one, so this relies on the counters all having three digits.
                if (CultureInfo.CurrentCulture.CompareInfo.Compare(workName, maxName) > 0)
                {
                    maxName = workName;
                }
            }

            if (maxName != null)
            {
                // The last three characters must be digits or int.Parse throws. For example, a
                // value ending in "_007" becomes "_008"; 999 becomes 1000, and keeping the last
                // three characters of "0001000" gives "000".
                int lastNum = int.Parse(maxName.Substring(maxName.Length - 3), CultureInfo.CurrentCulture);
                lastNum++;
                string nextNum = "000" + lastNum;
                nextNum = nextNum.Substring(nextNum.Length - 3);
                maxName = maxName.Substring(0, maxName.Length - 3) + nextNum;
            }
            else
            {
                maxName = directory + @"\" + name + "_001";
            }

            return maxName;
        }

        #region Constructor

        public EaiTdfcDeclarationFile()
        {
        }
        #endregion
    }
}
