/*
 * Turns a posted fiscal declaration XML document into a typed declaration object and, when needed,
 * converts it to EDIFACT before it is sent. The root element name selects the concrete flux type.
 * Nodes under DONNEES supply the declaring company, the campaign and the list of recipients.
 * GetConvertedXmlDocument runs the subclass's converter only when the document's edifact attribute
 * is below 1. The recipient helpers write DESTINATAIRE elements in the same TYPE_DESTINATAIRE
 * layout that GetDestinataireTvaOrTdfc reads back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Sage.Edi.Declarations.Data;
using Sage.Edi.Declarations.Data.Common;
using Sage.Edi.Declarations.Data.Fiscal;
using Sage.Edi.Declarations.Data.Interface;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.EdiPortal;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    /// <summary>
    /// Base for fiscal declaration files: subclasses supply the data node name, the EDIFACT
    /// converter call and the envelope that wraps the converter's text.
    /// </summary>
    public abstract class EaiDeclarationFileFiscal : EaiDeclarationFile
    {
        /// <summary>
        /// Name of the element under DONNEES that holds the flux payload; GetFluxData reads its
        /// text and ToIFlux reads its campaign attribute.
        /// </summary>
        protected abstract string PatchDataNodeName { get; }

        /// <summary>
        /// When true, a failed EDIFACT conversion throws, but only if EdiHelper.PostAzure is also
        /// set; otherwise the failure is only logged.
        /// </summary>
        protected virtual bool HaltOnEdifactConverterError
        {
            get { return true; }
        }

        /// <summary>
        /// Must write the converted text into fileTempo, because GetConvertedXmlDocument reads that
        /// file as soon as this returns.
        /// </summary>
        protected abstract void CallEdifactConverter(System.Xml.XmlDocument doc, string fileTempo);

        /// <summary>
        /// Receives the base document and the converter output, and returns the document that
        /// replaces the base result.
        /// </summary>
        protected abstract System.Xml.XmlDocument CreateEnveloppe(System.Xml.XmlDocument docBase, string txtEdi);




        /// <summary>
        /// Exact, case-sensitive match of the root element name; any other name throws, so a new
        /// fiscal flux type needs a case here.
        /// </summary>
        protected static DeclarationFiscal GetFluxByType(string rootNodeName)
        {
            DeclarationFiscal result;
            switch (rootNodeName)
            {
                case "EDIREQSAGE":
                    result = new EdiRequete();
                    break;
                case "EDIDSISAGE":
                    result = new EdiDsi();
                    break;
                case "EDIIRSAGE":
                    result = new EdiIR();
                    break;
                case "EDIPAIEMENTSAGE":
                    result = new EdiPaiement();
                    break;
                case "EDITVASAGE":
                    result = new EdiTva();
                    break;
                case "EDITDFCSAGE":
                    result = new EdiTdfc();
                    break;
                default:
                    throw new Exception("Noeud racine fiscal invalide " + rootNodeName);


            }
            return result;
        }


        /// <summary>
        /// Builds one recipient from a DESTINATAIRE node, which can be in either of two layouts;
        /// when both TYPE_ORGANISME and TYPE_DESTINATAIRE are present, TYPE_ORGANISME wins. If
        /// neither is present, DestinataireType keeps its default value and no exception is raised.
        /// </summary>
        private static Destinataire GetDestinataireTvaOrTdfc(XmlNode node)
        {
            var destinataire = new Destinataire();
            XmlNode child;
            if (node.SelectSingleNode("TYPE_ORGANISME") != null)
            {
                var typeOrganisme = node.SelectSingleNode("TYPE_ORGANISME").InnerText;
                // The value is upper-cased before the match, so "oga_edi_tva" is accepted the same
                // as "OGA_EDI_TVA".
                switch (typeOrganisme.ToUpper())
                {
                    case "DGI_EDI_TVA":
                        destinataire.DestinataireType = TypeDestinataire.DGFIP;
                        break;
                    case "OGA_EDI_TVA":
                        destinataire.DestinataireType = TypeDestinataire.Oga;
                        break;
                    default:
                        throw new Exception("Type destinataire : " + typeOrganisme + " inconnu");
                }
            }
            else if (node.SelectSingleNode("TYPE_DESTINATAIRE") != null)
            {
                var typeDestinataire = node.SelectSingleNode("TYPE_DESTINATAIRE").InnerText;
                switch (typeDestinataire.ToUpper())
                {
                    case "DGFIP":
                        destinataire.DestinataireType = TypeDestinataire.DGFIP;
                        break;
                    case "OGA":
                        destinataire.DestinataireType = TypeDestinataire.Oga;
                        break;
                    // A BANQUE recipient becomes BanqueDeFrance only when CODE_DESTINATAIRE is
                    // "BDF", in any letter case; a missing code or any other code gives Banque.
                    case "BANQUE":
                        {
                            var codeNode = node.SelectSingleNode("CODE_DESTINATAIRE");
                            if (codeNode != null && string.Compare(codeNode.InnerText, "BDF", true) == 0)
                            {
                                destinataire.DestinataireType = TypeDestinataire.BanqueDeFrance;
                                break;
                            }

                            destinataire.DestinataireType = TypeDestinataire.Banque;
                            break;
                        }
                    default:
                        throw new Exception("Type destinataire : " + typeDestinataire + " inconnu");
                }
            }

            // NUMERO_REFERENCE takes precedence over CODE_DESTINATAIRE, so the TYPE_ORGANISME
            // layout and the layout written by AddDestinataireOGA both fill CodeDestinataire.
            child = node.SelectSingleNode("NUMERO_REFERENCE");
            if (child != null)
                destinataire.CodeDestinataire = child.InnerText;
            else
            {
                child = node.SelectSingleNode("CODE_DESTINATAIRE");
                if (child != null)
                    destinataire.CodeDestinataire = child.InnerText;
            }

            // IDENTIFIANT takes precedence over SIRET, matching the two layouts the same way.
            child = node.SelectSingleNode("IDENTIFIANT");
            if (child != null)
                destinataire.Siret = child.InnerText;
            else
            {
                child = node.SelectSingleNode("SIRET");
                if (child != null)
                    destinataire.Siret = child.InnerText;
            }

            child = node.SelectSingleNode("RAISON_SOCIALE");
            if (child != null)
                destinataire.RaisonSociale = child.InnerText;
            child = node.SelectSingleNode("TELEPHONE");
            // Coordonnees is created even when no contact or address node exists, so callers get
            // an object with null fields rather than a null reference.
            destinataire.Coordonnees = new Coordonnees();
            if (child != null)
                destinataire.Coordonnees.Telephone = child.InnerText;
            child = node.SelectSingleNode("EMAIL");
            if (child != null)
                destinataire.Coordonnees.Email = child.InnerText;
            child = node.SelectSingleNode("ADRESSE/ADRESSE_NUMERO");
            if (child != null)
                destinataire.Coordonnees.AdresseNumero = child.InnerText;
            child = node.SelectSingleNode("ADRESSE/ADRESSE_VOIE");
            if (child != null)
            {
                destinataire.Coordonnees.AdresseVoie = child.InnerText;
                // The complement is kept only if a street line exists. For example, "12 rue X"
                // with complement "Bat B" gives "12 rue X;Bat B".
                child = node.SelectSingleNode("ADRESSE/ADRESSE_COMPLEMENT");
                if (child != null)
                    destinataire.Coordonnees.AdresseVoie = destinataire.Coordonnees.AdresseVoie + ";" + child.InnerText;
            }

            child = node.SelectSingleNode("ADRESSE/ADRESSE_CODEPOSTAL");
            if (child != null)
                destinataire.Coordonnees.AdresseCodePostal = child.InnerText;
            child = node.SelectSingleNode("ADRESSE/ADRESSE_VILLE");
            if (child != null)
                destinataire.Coordonnees.AdresseVille = child.InnerText;
            return destinataire;
        }



        /// <summary>
        /// DSI, IR and request fluxes get one fixed recipient and skip the document. The other
        /// fluxes read every child of T_IDENTIF_DESTINATAIRES under the xPatchStart root.
        /// </summary>
        private static void ManageDestinatairesFiscaux(ref DeclarationFiscal flux, XmlDocument document, string xPatchStart)
        {
            flux.Destinataires = new List<Destinataire>();
            var destinataire = new Destinataire();
            if (flux is EdiDsi)
            {
                destinataire.CodeDestinataire = "RSI";
                destinataire.DestinataireType = TypeDestinataire.RSI;
                flux.Destinataires.Add(destinataire);
                return;
            }

            if (flux is EdiIR || flux is EdiRequete)
            {
                destinataire.CodeDestinataire = "DGFIP";
                destinataire.DestinataireType = TypeDestinataire.DGFIP;
                flux.Destinataires.Add(destinataire);
                return;
            }

            // A TVA flux is read only when some recipient has TYPE_ORGANISME. Because the else
            // branch never runs for TVA, a TVA flux without that node ends with an empty list.
            if (flux is EdiTva)
            {
                if (document.SelectSingleNode(xPatchStart + "/DONNEES/T_IDENTIF/T_IDENTIF_DESTINATAIRES/DESTINATAIRE/TYPE_ORGANISME") != null)
                {
                    // Every child node is parsed, not only the first one found by the test above,
                    // so one child with an unknown type makes the whole call throw.
                    foreach (XmlNode node in document.SelectSingleNode(xPatchStart + "/DONNEES/T_IDENTIF/T_IDENTIF_DESTINATAIRES"))
                    {
                        flux.Destinataires.Add(GetDestinataireTvaOrTdfc(node));
                    }
                    return;
                }
            }
            else if (document.SelectSingleNode(xPatchStart + "/DONNEES/T_IDENTIF/T_IDENTIF_DESTINATAIRES/DESTINATAIRE/TYPE_DESTINATAIRE") != null)
            {
                foreach (XmlNode destinataireNode in document.SelectSingleNode(xPatchStart + "/DONNEES/T_IDENTIF/T_IDENTIF_DESTINATAIRES"))
                {
                    flux.Destinataires.Add(GetDestinataireTvaOrTdfc(destinataireNode));
                }
            }
        }





        /// <summary>
        /// Appends a minimal DESTINATAIRE carrying only TYPE_DESTINATAIRE DGFIP, which
        /// GetDestinataireTvaOrTdfc maps to TypeDestinataire.DGFIP.
        /// </summary>
        protected static void AddDestinataireDGI(XmlElement nodeTIdentifDestinataires)
        {
            var ownerDocument = nodeTIdentifDestinataires.OwnerDocument;
            var newChild = nodeTIdentifDestinataires.AppendChild(ownerDocument.CreateElement("DESTINATAIRE"));
            newChild.AppendChild(ownerDocument.CreateElement("TYPE_DESTINATAIRE")).InnerText = "DGFIP";
        }

        /// <summary>
        /// The BANQUE type plus the code "BDF" is the combination that GetDestinataireTvaOrTdfc
        /// reads back as BanqueDeFrance.
        /// </summary>
        protected static void AddDestinataireBDF(XmlElement nodeTIdentifDestinataires)
        {
            var ownerDocument = nodeTIdentifDestinataires.OwnerDocument;
            var newChild = nodeTIdentifDestinataires.AppendChild(ownerDocument.CreateElement("DESTINATAIRE"));
            newChild.AppendChild(ownerDocument.CreateElement("TYPE_DESTINATAIRE")).InnerText = "BANQUE";
            newChild.AppendChild(ownerDocument.CreateElement("CODE_DESTINATAIRE")).InnerText = "BDF";
            newChild.AppendChild(ownerDocument.CreateElement("RAISON_SOCIALE")).InnerText = "Banque de France";

        }

        /// <summary>
        /// Copies an OGA description into a DESTINATAIRE. NUMERO_REFERENCE goes to
        /// CODE_DESTINATAIRE, IDENTIFIANT to SIRET and DESIGNATION to RAISON_SOCIALE. A missing
        /// source node becomes an empty string, so all six child elements are always written.
        /// </summary>
        protected static void AddDestinataireOGA(XmlNode nodeTIdentifDestinataires, XmlNode nodeOga)
        {
            var numeroReference = nodeOga.SelectSingleNode("NUMERO_REFERENCE")?.InnerText ?? string.Empty;
            var identifiant = nodeOga.SelectSingleNode("IDENTIFIANT")?.InnerText ?? string.Empty;
            var designation = nodeOga.SelectSingleNode("DESIGNATION")?.InnerText ?? string.Empty;
            var telephone = nodeOga.SelectSingleNode("TELEPHONE")?.InnerText ?? string.Empty;
            var email = nodeOga.SelectSingleNode("EMAIL")?.InnerText ?? string.Empty;
            var ownerDocument = nodeTIdentifDestinataires.OwnerDocument;
            var newChild = nodeTIdentifDestinataires.AppendChild(ownerDocument.CreateElement("DESTINATAIRE"));
            newChild.AppendChild(ownerDocument.CreateElement("TYPE_DESTINATAIRE")).InnerText = "OGA";
            newChild.AppendChild(ownerDocument.CreateElement("CODE_DESTINATAIRE")).InnerText = numeroReference;
            newChild.AppendChild(ownerDocument.CreateElement("RAISON_SOCIALE")).InnerText = designation;
            newChild.AppendChild(ownerDocument.CreateElement("SIRET")).InnerText = identifiant;
            newChild.AppendChild(ownerDocument.CreateElement("TELEPHONE")).InnerText = telephone;
            newChild.AppendChild(ownerDocument.CreateElement("EMAIL")).InnerText = email;
        }




        public override XmlDocument GetConvertedXmlDocument()
        {
            // Conversion depends on the edifact attribute, which is read first in lower case and
            // then in upper case.
            var convertedXmlDocument = base.GetConvertedXmlDocument();
            var edifactVersion = default(decimal);
            var edifactText = convertedXmlDocument.DocumentElement.GetAttribute("edifact");
            if (string.IsNullOrEmpty(edifactText))
            {
                edifactText = convertedXmlDocument.DocumentElement.GetAttribute("EDIFACT");
            }

            // A missing or unparsable attribute leaves the version at 0, which triggers
            // conversion.
            try
            {
                edifactVersion = UbiDecimal.ParseCanonical(edifactText);
            }
            catch
            {
                // ignored
            }

            // For example, "0.9" or no attribute triggers conversion, while "1" or "1.2" returns
            // the base document unchanged.
            if (edifactVersion < 1M)
            {
                var converterFailed = false;
                if (this.CheckDllProcess())
                {
                    // Path.GetTempFileName creates an empty file; the converter fills it and the
                    // finally block deletes it, whether or not conversion succeeds.
                    var tempFile = Path.GetTempFileName();
                    try
                    {
                        CallEdifactConverter(convertedXmlDocument, tempFile);
                        // The converter output is read as ISO-8859-15 text before CreateEnveloppe
                        // wraps it.
                        convertedXmlDocument = this.CreateEnveloppe(convertedXmlDocument, UbiFile.LoadText(tempFile, System.Text.Encoding.GetEncoding("iso-8859-15")));
                    }
                    catch (Exception exception)
                    {
                        UbiLog.Exception(exception);
                        converterFailed = true;
                    }
                    finally
                    {
                        if (File.Exists(tempFile))
                        {
                            File.Delete(tempFile);
                        }
                    }
                }
                else
                {
                    // When CheckDllProcess returns false, conversion is treated as failed without
                    // calling the converter.
                    converterFailed = true;
                }

                if (converterFailed)
                {
                    UbiException ex = new EdifactConverterException();
                    UbiLog.Exception(ex);
                    // Without both conditions, the failure is only logged and the unconverted base
                    // document is returned.
                    if (EdiHelper.PostAzure && this.HaltOnEdifactConverterError)
                    {
                        throw ex;
                    }
                }
            }

            return convertedXmlDocument;
        }




        internal override string GetFluxData(XmlDocument declDocument)
        {
            // Requires RootNodeName/DONNEES/PatchDataNodeName to exist; the payload is that node's
            // InnerText.
            return declDocument.SelectSingleNode(RootNodeName + "/DONNEES/" + PatchDataNodeName).InnerText;
        }

        /// <summary>
        /// Fills a new flux from the posted document. The optional root attributes axversion,
        /// processversion and edifact, and the campaign attribute on the data node, are copied only
        /// when present.
        /// </summary>
        internal override IFlux ToIFlux(DeclarationInfo declarationInfo, XmlDocument postedDocument)
        {
            var declarationFiscal = GetFluxByType(this.RootNodeName);
            declarationFiscal.EntrepriseDeclare = GetEntrepriseDeclare(this.RootNodeName, postedDocument);
            declarationFiscal.PeriodeDeclaration = GetPeriode(this.RootNodeName, postedDocument);
            declarationFiscal.Logiciel = GetLogiciel(this.RootNodeName, "/EMETTEUR/", postedDocument, declarationInfo.OpCoCode);
            var rootNode = postedDocument.SelectSingleNode(RootNodeName);
            if (rootNode.Attributes["axversion"] != null)
            {
                declarationFiscal.AXVersion = rootNode.Attributes["axversion"].Value;
            }

            if (rootNode.Attributes["processversion"] != null)
            {
                declarationFiscal.ProcessVersion = rootNode.Attributes["processversion"].Value;
            }

            if (rootNode.Attributes["edifact"] != null)
            {
                declarationFiscal.VersionEdifact = rootNode.Attributes["edifact"].Value;
            }

            var donneesNode = rootNode.SelectSingleNode("DONNEES");
            var dataNode = donneesNode.SelectSingleNode(PatchDataNodeName);
            if (dataNode.Attributes["campaign"] != null)
            {
                declarationFiscal.Campagne = dataNode.Attributes["campaign"].Value;
            }

            // These assignments come after GetEntrepriseDeclare, so the company name and SIRET
            // kept are those from T_IDENTIF_REDEVABLE. Both nodes must exist.
            declarationFiscal.EntrepriseDeclare.RaisonSociale = donneesNode.SelectSingleNode("T_IDENTIF/T_IDENTIF_REDEVABLE/NOM_SOCIETE").InnerText;
            declarationFiscal.EntrepriseDeclare.Siret = donneesNode.SelectSingleNode("T_IDENTIF/T_IDENTIF_REDEVABLE/SIRET").InnerText;
            // Passing RootNodeName as the start of the path makes the recipient XPath queries run
            // from the document root, for example "EDITVASAGE/DONNEES/T_IDENTIF/...".
            ManageDestinatairesFiscaux(ref declarationFiscal, postedDocument, RootNodeName);
            this.FillEmetteur(declarationInfo, declarationFiscal);
            // This must follow FillEmetteur, which fills DeclarationEmetteur, whose email becomes
            // the notification address.
            declarationFiscal.EntrepriseDeclare.EmailsNotification = declarationFiscal.DeclarationEmetteur.Email;
            declarationFiscal.DateReception = DateTime.Now;
            return declarationFiscal;
        }
    }
}
