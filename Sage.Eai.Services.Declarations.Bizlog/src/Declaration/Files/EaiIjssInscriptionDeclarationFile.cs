/*
 * Builds an IJSS inscription declaration file itself instead of calling base.CreateFile. It writes
 * a root element with a version attribute, then a DONNEES block holding the debtor's identity and
 * the declaration period. The inscription body is embedded raw inside the SubNodeName element,
 * followed by an EMETTEUR block with the product id, name and version. Sending posts the document
 * through PostIjssInscription and throws when no status comes back. When the base extracts a
 * result document, any Url element found there is stored in _url and exposed through Url before
 * the base handles the document.
 */
using System.IO;
using System.Xml;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    public class EaiIjssInscriptionDeclarationFile : EaiDeclarationFile
    {
        #region Public Fields

        /// <summary>
        /// In the code shown, this is assigned only by _saveExtractedBilan. It stays null until a
        /// result document containing an Url element has been processed.
        /// </summary>
        public string _url;

        #endregion Public Fields

        public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
        {
            DeclarationStatusInfo declarationStatusInfo =
                service.PostIjssInscription(ediDeclarationInfo, postedDocument);

            if (declarationStatusInfo == null)
            {
                throw new UbiException(
                    EaiCacheContainer.MainManager.SharedManager.GetProductName() +
                    " : " +
                    EdiDeclarationBaseStrings.PostIjssDeclarationResponseMissing);
            }
            return declarationStatusInfo;
        }

        protected override void CreateFile(string body)
        {
            // Wraps the body so that WriteMessageInFile can read it to the end and embed it.
            TextReader mailBodyReader = new StringReader(body);

            // Créer le fichier d'inscription IJSS
            EdiDeclaration dec = Declaration;
            // A null PeriodBegin falls back to the current date in canonical form, and PeriodEnd
            // does the same. A declaration with no period therefore gets the same current date as
            // both its begin and its end.
            string periodBegin = ((UbiValue) null == dec.PeriodBegin
                                      ? new UbiDate(System.DateTime.Now).ToCanonicalString()
                                      : dec.PeriodBegin.ToCanonicalString());
            string periodEnd = ((UbiValue) null == dec.PeriodEnd
                                    ? new UbiDate(System.DateTime.Now).ToCanonicalString()
                                    : dec.PeriodEnd.ToCanonicalString());
            string taxDebtorid = dec.TaxDebtorId;
            string taxDebtorName = dec.TaxDebtorName;

            // The writer is closed in the finally block even if a write throws.
            XmlWriter writer = GetXmlDocumentWriter();
            try
            {
                // Context
                writer.WriteStartElement(RootNodeName);
                // root attributes
                CreateRootNodeAttribute(writer);
                // Context / Données
                writer.WriteStartElement("DONNEES");
                // Context / Données / Données d'identification
                writer.WriteStartElement("T_IDENTIF");
                // Context / Données / Données d'identification / Données d'identification du redevable
                writer.WriteStartElement("T_IDENTIF_REDEVABLE");
                // Context / Données / Données d'identification / Données d'identification du redevable / SIRET
                writer.WriteStartElement("SIRET");
                writer.WriteString(taxDebtorid);
                writer.WriteEndElement(); // SIRET
                // Context / Données / Données d'identification / Données d'identification du redevable / Libellé de l'entreprise
                writer.WriteStartElement("NOM_SOCIETE");
                writer.WriteString(taxDebtorName);
                writer.WriteEndElement(); // NOM_SOCIETE
                writer.WriteEndElement(); // T_IDENTIF_REDEVABLE
                // Context / Données / Données d'identification / Données d'identification de la déclaration
                writer.WriteStartElement("T_IDENTIF_DECLARATION");
                // Context / Données / Données d'identification / Données d'identification de la déclaration / Période de début
                writer.WriteStartElement("DEBUT_PERIODE");
                writer.WriteString(periodBegin);
                writer.WriteEndElement(); // DEBUT_PERIODE
                // Context / Données / Données d'identification / Données d'identification de la déclaration / Période de fin
                writer.WriteStartElement("FIN_PERIODE");
                writer.WriteString(periodEnd);
                writer.WriteEndElement(); // FIN_PERIODE
                writer.WriteEndElement(); // T_IDENTIF_DECLARATION
                writer.WriteEndElement(); // T_IDENTIF
                // Context / Données / Enveloppe
                writer.WriteStartElement(SubNodeName);
                // Context / Données / Enveloppe / Enveloppe Inscription
                WriteMessageInFile(mailBodyReader, writer);
                writer.WriteEndElement(); // SubNodeName

                // Each WriteEndElement closes the innermost open element. The end calls must
                // mirror the start calls exactly, or the nesting shifts and the wrong element gets
                // closed.
                writer.WriteEndElement(); // Données
                // Context / Emetteur
                writer.WriteStartElement("EMETTEUR");
                // Context / Emetteur / Code de l'application
                writer.WriteStartElement("CODE_APPLICATION");
                writer.WriteString(dec.ProductId);
                writer.WriteEndElement(); // CODE_APPLICATION
                // Context / Emetteur / Nom de l'application
                writer.WriteStartElement("NOM_APPLICATION");
                writer.WriteString(dec.ProductName);
                writer.WriteEndElement(); // NOM_APPLICATION
                // Context / Emetteur / Version de l'application
                writer.WriteStartElement("VERSION_APPLICATION");
                writer.WriteString(dec.Version);
                writer.WriteEndElement(); // VERSION_APPLICATION
                writer.WriteEndElement(); // EMETTEUR

                writer.WriteEndElement(); // RootNodeName
            }
            finally
            {
                writer.Close();
            }
        }

        protected override void WriteMessageInFile(TextReader rBody, XmlWriter writer)
        {
            // Reads the whole body. The check for "<?xml" ignores case under the current culture.
            string inscriptionContent = rBody.ReadToEnd();
            // suppression de l'encoding du message car on le met dans le header du document
            if (inscriptionContent.StartsWith("<?xml", System.StringComparison.CurrentCultureIgnoreCase))
            {
                // Drops everything up to and including the first '>'. For example, "<?xml
                // version=\"1.0\"?><A/>" becomes "<A/>". If the string has no '>', IndexOf gives
                // -1, the start index becomes 0 and the whole string is kept.
                inscriptionContent = inscriptionContent.Substring(inscriptionContent.IndexOf('>') + 1);
            }

            // WriteRaw writes the text without escaping or checking it. The output stays
            // well-formed only if the body is a well-formed XML fragment.
            writer.WriteRaw(inscriptionContent);
        }

        #region Overriden method Lifecycle

        #region Overriden methods Properties

        public string Url
        {
            get { return _url; }
        }

        public override EaiXslTransformTransformTypeEnum XslType
        {
            get
            {
                return
                    EaiXslTransformTransformTypeEnum.
                        ijss_inscription_bv_individu_sage_to_htmlcomplet_portail_internet;
            }
        }

        public override ServiceTypeEnum ServiceType
        {
            get { return ServiceTypeEnum.IjssInscription; }
        }

        public override string TypeDisplayName
        {
            get { return EdiDeclarationBaseStrings.DeclarationIjssInscription; }
        }

        public override string StyleSheetFileName
        {
            get { return "IjssInscriptionStyleSheet.xsl"; }
        }

        protected override string RootNodeName
        {
            get { return "EDIIJSSINSSAGE"; }
        }

        protected override string SubNodeName
        {
            get { return "IJSSINSV08R01"; }
        }

        public override bool HasSubDirectory
        {
            // False here, while the IJSS message file type returns true.
            get { return false; }
        }

        #endregion Overriden methods Properties

        protected override void CreateRootNodeAttribute(XmlWriter writer)
        {
            writer.WriteAttributeString("version", "1");
        }

        protected override void _saveExtractedBilan(XmlDocument doc)
        {
            // ".//Url" selects the first Url element at any depth in the document. If none is
            // found, _url keeps its previous value.
            var urlElement = (XmlElement)doc.SelectSingleNode(".//Url");
            if (urlElement != null)
            {
                _url = urlElement.InnerText;
            }
            // The base call runs after the Url has been captured, so Url is already set by the
            // time the base processing runs.
            base._saveExtractedBilan(doc);
        }

        #endregion Overriden method Lifecycle
    }
}
