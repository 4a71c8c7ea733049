/*
 * Handles DUCS declarations on top of EaiDeclarationFile: fixed node names, portal posting through
 * PostDucsDeclaration, and conversion into an EdiDucs flux object. Bodies pass through the DUCS
 * plug-in's Eclater in WriteMessageInFile, which falls back to the raw text.
 * GetConvertedXmlDocument sends that result through a temporary file and wraps it in an envelope
 * carrying the tax debtor identity, the period and the sender application tags. For authorization,
 * raw COPLAT fixed-width lines or COPAYM segments inside DUCSV01 are parsed into DECLARATION,
 * DECLARANT, DESTINATAIRE, GENERAL and LIST_ETABLISSEMENT elements. CheckDocument reads these
 * elements to set the declaration's company and test flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Eai.Shell.Model.Shared;
using Eai.Shell.Kernel;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.EdiPortal;
using Eai.Services.Declarations.Model.Declaration;
using Sage.Edi.Declarations.Data;
using Sage.Edi.Declarations.Data.Common;
using Sage.Edi.Declarations.Data.Social;
using Eai.Services.Declarations.Protocol;
using Sage.Edi.Declarations.Data.Interface;
using Sage.Paie.GenerationCOPLAT;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;
using DeclarationInfo = Eai.Shell.Model.EdiPortal.DeclarationInfo;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    public class EaiDucsDeclarationFile : EaiDeclarationFile
    {
        #region Propriétés abstraites

        /// <summary>
        /// The root and data node names feed every XPath built here, such as
        /// EDIDUCSSAGE/DONNEES/DUCSV01 in GetFluxData and ToIFlux.
        /// </summary>
        protected override string RootNodeName
        {
            get { return "EDIDUCSSAGE"; }
        }

        protected override string SubNodeName
        {
            get { return "DUCSV01"; }
        }

        public override bool HasSubDirectory
        {
            get { return false; }
        }

        /// <summary>
        /// Retourne le type de transformation XSL de la déclaration (Desaise, ou neutre)
        /// </summary>
        /// <value>EaiXslTransformTransformTypeEnum.NeutralOrAlter</value>
        public override EaiXslTransformTransformTypeEnum XslType
        {
            get { return EaiXslTransformTransformTypeEnum.NeutralOrAlter; }
        }

        public override ServiceTypeEnum ServiceType
        {
            get { return ServiceTypeEnum.TaxPlatformPublication; }
        }

        public override TypeFlux TypeFlux
        {
            get { return TypeFlux.DucsEDI; }
        }

        public override string TypeDisplayName
        {
            get { return EdiDeclarationBaseStrings.DeclarationDucs; }
        }
        #endregion

        /// <summary>
        /// The body must be a complete XML document: it is loaded into an XmlDocument and saved
        /// unchanged through the writer from GetXmlDocumentWriter. Malformed input throws from Load
        /// before any writer is requested.
        /// </summary>
        protected override void CreateFile(string body)
        {
            UbiLog.Debug("DUCS CreateFile:" + body);
            TextReader rBody = new StringReader(body);

            if (!Directory.Exists(ParentDirectory))
            {
                Directory.CreateDirectory(ParentDirectory);
            }

            XmlDocument tempDoc = new XmlDocument();
            tempDoc.Load(rBody);

            XmlWriter writer = GetXmlDocumentWriter();
            tempDoc.Save(writer);
            writer.Close();
        }

        /// <summary>
        /// Soumet à {EDI}-Portal une déclaration ainsi que les informations du redevable
        /// </summary>
        /// <param name="service">Le web service permettant de communiquer avec {EDI}-Portal</param>
        /// <param name="ediDeclarationInfo">Les informations sur la déclaration en cours de soumission (le redevable et la société associés)</param>
        /// <param name="postedDocument">La déclaration à envoyer</param>
        public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
        {
            // A null status means no response came back, so it is turned into an exception
            // prefixed with the product name rather than returned.
            DeclarationStatusInfo statusInfo = service.PostDucsDeclaration(ediDeclarationInfo, postedDocument);
            if (statusInfo == null)
            {
                throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostDucsDeclarationResponseMissing);
            }

            return statusInfo;
        }

        #region transformations Coplat et Copaym

        /// <summary>
        /// Appends a DECLARATION for a COPLAT DEB line. TYPE copies the destinataire attribute of
        /// p, and BORDEREAU is the three characters at offsets 147 to 149. A DEB line shorter than
        /// 150 characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private XmlElement _createDeclNode(XmlElement p, string sLine)
        {
            // <DECLARATION TYPE="DOFILP" BORDEREAU="007">
            XmlElement node = p.OwnerDocument.CreateElement("DECLARATION");
            string format = p.GetAttribute("destinataire");
            string sBordereau = sLine.Substring(147, 3);
            node.SetAttribute("TYPE", format);
            node.SetAttribute("BORDEREAU", sBordereau);
            p.AppendChild(node);
            return node;
        }

        /// <summary>
        /// COPAYM counterpart of _createIntervenantNode: the identifier and the name arrive already
        /// cut out of the segment, and _transformCopaym passes the same text for both.
        /// </summary>
        private XmlElement _createIntervenantNodeCopaym(XmlElement p, string sId, string sNom)
        {
            XmlElement node = p.OwnerDocument.CreateElement("INTERVENANT");
            XmlElement nodeId = p.OwnerDocument.CreateElement("INTERVENANT_IDENTIFIANT");
            XmlElement nodeNom = p.OwnerDocument.CreateElement("INTERVENANT_NOM");
            nodeId.InnerText = sId;
            nodeNom.InnerText = sNom;
            node.AppendChild(nodeId);
            node.AppendChild(nodeNom);
            p.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Reads a fixed-width COPLAT line. The identifier is the 35 characters from offset 6 and
        /// the name the 35 characters from offset 44, both trimmed. The line therefore needs at
        /// least 79 characters, or Substring throws; the INTERVENANT element is appended under p.
        /// </summary>
        private XmlElement _createIntervenantNode(XmlElement p, string sLine)
        {
            XmlElement node = p.OwnerDocument.CreateElement("INTERVENANT");
            XmlElement nodeId = p.OwnerDocument.CreateElement("INTERVENANT_IDENTIFIANT");
            XmlElement nodeNom = p.OwnerDocument.CreateElement("INTERVENANT_NOM");
            string sId = sLine.Substring(6, 35).Trim();
            string sNom = sLine.Substring(44, 35).Trim();
            nodeId.InnerText = sId;
            nodeNom.InnerText = sNom;
            node.AppendChild(nodeId);
            node.AppendChild(nodeNom);
            p.AppendChild(node);
            return node;
        }

        /// <summary>
        /// Rewrites a COPLAT DUCSV01 element in place: its text is read line by line and replaced
        /// by structured children chosen by each line's three-letter prefix. DEB opens a new
        /// DECLARATION, and DT1, MR1, GEN and EN1 fill the current one. Lines with other prefixes
        /// are ignored. A DT1, MR1, GEN or EN1 line before any DEB throws NullReferenceException
        /// because nodeDecl is still null.
        /// </summary>
        private void _transformCoplat(XmlElement node)
        {
            // The reader is built from InnerText before the first child, the text node holding the
            // flat file, is removed.
            StringReader sr = new StringReader(node.InnerText);
            node.RemoveChild(node.FirstChild);

            string format = node.GetAttribute("destinataire");
            string tline;
            XmlElement nodeDecl = null;
            XmlElement nodeEtab = null;
            while ((tline = sr.ReadLine()) != null)
            {
                if (tline.StartsWith("DEB"))
                {
                    nodeDecl = _createDeclNode(node, tline);
                }
                else if (tline.StartsWith("DT1"))
                {
                    XmlElement n = node.OwnerDocument.CreateElement("DECLARANT");
                    nodeDecl.AppendChild(n);
                    _createIntervenantNode(n, tline);
                }
                else if (tline.StartsWith("MR1"))
                {
                    XmlElement n = node.OwnerDocument.CreateElement("DESTINATAIRE");
                    nodeDecl.AppendChild(n);
                    _createIntervenantNode(n, tline);
                }
                else if (tline.StartsWith("GEN"))
                {
                    XmlElement general = node.OwnerDocument.CreateElement("GENERAL");
                    nodeDecl.AppendChild(general);
                    XmlElement periode = node.OwnerDocument.CreateElement("PERIODE");
                    general.AppendChild(periode);
                    XmlElement periode_debut = node.OwnerDocument.CreateElement("PERIODE_DEBUT");
                    periode.AppendChild(periode_debut);
                    XmlElement periode_fin = node.OwnerDocument.CreateElement("PERIODE_FIN");
                    periode.AppendChild(periode_fin);
                    // The period value is the trimmed 35 characters from offset 3, and its format
                    // code is the 3 characters from offset 38. An unrecognised code leaves both
                    // dates as empty strings, and non-digit characters make int.Parse throw.
                    string periode_value = tline.Substring(3, 35).Trim();
                    string type = tline.Substring(38, 3);
                    string debut = "";
                    string fin = "";
                    // Code 900 reads a two-digit year and two single digits from the first four
                    // characters and combines them below into the year and month of a one-month
                    // span.
                    if (type == "900")
                    {
                        int year = int.Parse(periode_value.Substring(0, 2));
                        int month = int.Parse(periode_value.Substring(2, 1));
                        int day = int.Parse(periode_value.Substring(3, 1));
                        year = year + 2000 + (day + (month * 3)) / 12;
                        day += (day + (month * 3)) % 12;
                        DateTime d = new DateTime(year, day, 1);
                        debut = d.ToString("yyyy-MM-dd");
                        d = d.AddMonths(1);
                        d = d.AddDays(-1);
                        fin = d.ToString("yyyy-MM-dd");
                    }
                    else if (type == "602")
                    {
                        // Code 602 is a whole year: "2013" gives 2013-01-01 to 2013-12-31, the end
                        // being one day before the next January.
                        int year = int.Parse(periode_value.Substring(0, 4));
                        DateTime d = new DateTime(year, 1, 1);
                        debut = d.ToString("yyyy-MM-dd");
                        d = d.AddYears(1);
                        d = d.AddDays(-1);
                        fin = d.ToString("yyyy-MM-dd");
                    }
                    else if (type == "608")
                    {
                        int year = int.Parse(periode_value.Substring(0, 4));
                        // Code 608 is a quarter: "20132" gives first month (2 - 1) * 3 + 1 = 4, so
                        // the span is 2013-04-01 to 2013-06-30. A quarter digit outside 1 to 4
                        // yields an invalid month, and the DateTime constructor throws.
                        int trimestre = (int.Parse(periode_value.Substring(4, 1)) - 1) * 3 + 1;
                        DateTime d = new DateTime(year, trimestre, 1);
                        debut = d.ToString("yyyy-MM-dd");
                        d = d.AddMonths(3);
                        d = d.AddDays(-1);
                        fin = d.ToString("yyyy-MM-dd");
                    }
                    else if (type == "610")
                    {
                        int year = int.Parse(periode_value.Substring(0, 4));
                        // Code 610 is a month: "201302" gives 2013-02-01, and adding a month then
                        // subtracting a day yields 2013-02-28, which follows month lengths and
                        // leap years.
                        int month = int.Parse(periode_value.Substring(4, 2));
                        DateTime d = new DateTime(year, month, 1);
                        debut = d.ToString("yyyy-MM-dd");
                        d = d.AddMonths(1);
                        d = d.AddDays(-1);
                        fin = d.ToString("yyyy-MM-dd");
                    }
                    periode_debut.InnerText = debut;
                    periode_fin.InnerText = fin;
                }
                else if (tline.StartsWith("EN1"))
                {
                    // nodeEtab is created once per call. EN1 lines that follow a later DEB
                    // therefore still go into the LIST_ETABLISSEMENT created under the earlier
                    // DECLARATION.
                    if (nodeEtab == null)
                    {
                        nodeEtab = node.OwnerDocument.CreateElement("LIST_ETABLISSEMENT");
                        nodeDecl.AppendChild(nodeEtab);
                    }
                    XmlElement n = node.OwnerDocument.CreateElement("ETABLISSEMENT");
                    nodeEtab.AppendChild(n);
                    _createIntervenantNode(n, tline);
                }
            }
        }

        /// <summary>
        /// Returns the position of the first occurrence of find in str that is not preceded by '?',
        /// the EDIFACT release character, or -1 when there is none. A match at position 0 is
        /// accepted. For str "A?:B:C" and find ":", the match at 2 is skipped because str[1] is
        /// '?', and 4 is returned.
        /// </summary>
        private int _endFind(string str, string find)
        {
            int indexof = -1;
            int start = 0;
            bool found = false;
            while (!found)
            {
                indexof = str.IndexOf(find, start);
                if (indexof != -1)
                {
                    if (indexof > 0)
                    {
                        if (str[indexof - 1] != '?') found = true;
                        else start = indexof + 1;
                    }
                    else
                        found = true;
                }
                else found = true;
            }
            return indexof;
        }

        /// <summary>
        /// Rewrites a COPAYM DUCSV01 element in place: each text line is scanned for UNH ... 'UNT
        /// message pairs, and each complete pair becomes a DECLARATION. It gets a DECLARANT from
        /// NAD+DT+, a DESTINATAIRE from NAD+MR+, a GENERAL and ETABLISSEMENT entries from the
        /// NAD+WP+ segments. For each NAD value, identifier and name both get the text after the
        /// 7-character tag up to the next unescaped ':'. Without such a ':', the length becomes
        /// negative and Substring throws.
        /// </summary>
        private void _transformCopaym(XmlElement node)
        {
            StringReader sr = new StringReader(node.InnerText);
            node.RemoveChild(node.FirstChild);

            string tline;
            XmlElement nodeDecl = null;
            XmlElement nodeEtab = null;
            while ((tline = sr.ReadLine()) != null)
            {
                string s = tline;
                int indexof;
                while ((indexof = s.IndexOf("UNH")) != -1)
                {
                    // indexofEnd is relative to the UNH position, because _endFind searches a
                    // substring that starts there.
                    int indexofEnd = _endFind(s.Substring(indexof), "'UNT");
                    if (indexofEnd != -1)
                    {
                        nodeDecl = node.OwnerDocument.CreateElement("DECLARATION");
                        // sdecl is the text between "UNH" and "'UNT": for s = "UNH+1'X'UNT",
                        // indexof is 0, indexofEnd is 7, and Substring(3, 4) gives "+1'X".
                        string sdecl = s.Substring(indexof + 3, indexofEnd - 3);
                        // DECLARANT
                        int index2;
                        if ((index2 = sdecl.IndexOf("NAD+DT+")) != -1)
                        {
                            int index3 = _endFind(sdecl.Substring(index2), ":");
                            XmlElement n = node.OwnerDocument.CreateElement("DECLARANT");
                            nodeDecl.AppendChild(n);
                            // index3 is relative to index2, so the value length is index3 - 7: for
                            // "NAD+DT+12345:..." index3 is 12 and the value is "12345".
                            _createIntervenantNodeCopaym(n, sdecl.Substring(index2 + 7, index3 - 7), sdecl.Substring(index2 + 7, index3 - 7));
                        }
                        // DESTINATAIRE
                        if ((index2 = sdecl.IndexOf("NAD+MR+")) != -1)
                        {
                            int index3 = _endFind(sdecl.Substring(index2), ":");
                            XmlElement n = node.OwnerDocument.CreateElement("DESTINATAIRE");
                            nodeDecl.AppendChild(n);
                            _createIntervenantNodeCopaym(n, sdecl.Substring(index2 + 7, index3 - 7), sdecl.Substring(index2 + 7, index3 - 7));
                        }
                        // GENERAL
                        XmlElement general = node.OwnerDocument.CreateElement("GENERAL");
                        nodeDecl.AppendChild(general);
                        XmlElement periode = node.OwnerDocument.CreateElement("PERIODE");
                        general.AppendChild(periode);
                        XmlElement periode_debut = node.OwnerDocument.CreateElement("PERIODE_DEBUT");
                        periode.AppendChild(periode_debut);
                        XmlElement periode_fin = node.OwnerDocument.CreateElement("PERIODE_FIN");
                        periode.AppendChild(periode_fin);
                        // No period is read from COPAYM segments; both bounds are set to the
                        // current local date.
                        periode_debut.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                        periode_fin.InnerText = DateTime.Now.ToString("yyyy-MM-dd");
                        // Etab
                        if ((index2 = sdecl.IndexOf("NAD+WP+")) != -1)
                        {
                            // As in _transformCoplat, nodeEtab lives for the whole call. Only the
                            // first message with NAD+WP+ receives the LIST_ETABLISSEMENT, and
                            // later messages add their entries to it.
                            if (nodeEtab == null)
                            {
                                nodeEtab = node.OwnerDocument.CreateElement("LIST_ETABLISSEMENT");
                                nodeDecl.AppendChild(nodeEtab);
                            }
                            string sdateEtab = sdecl.Substring(index2);
                            while ((index2 = sdateEtab.IndexOf("NAD+WP+")) != -1)
                            {
                                int index3 = _endFind(sdateEtab.Substring(index2), ":");
                                XmlElement n = node.OwnerDocument.CreateElement("ETABLISSEMENT");
                                nodeEtab.AppendChild(n);
                                _createIntervenantNodeCopaym(n, sdateEtab.Substring(index2 + 7, index3 - 7), sdateEtab.Substring(index2 + 7, index3 - 7));
                                // Cuts sdateEtab at the ':' that ends the current value, so the
                                // next IndexOf finds the following NAD+WP+ segment instead of
                                // matching the same one again.
                                sdateEtab = sdateEtab.Substring(index2 + index3);
                            }
                        }
                    }
                    else
                    {
                        // A UNH with no later unescaped 'UNT ends processing of this line, and the
                        // partial message is not added.
                        break;
                    }
                    // The DECLARATION is attached only after all its parts are built.
                    node.AppendChild(nodeDecl);
                    // The loop continues from 'UNT. The offset is added to the UNH position, so
                    // the next search always begins inside the remaining text.
                    s = s.Substring(indexof + indexofEnd);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns the document used to identify the declaration. A loaded document that already
        /// holds EDIDUCSSAGE/DONNEES/DECLARATION is returned as is. Otherwise a new
        /// EDIDUCSSAGE/DONNEES document is built from the DUCSV01 elements, giving the DECLARATION
        /// shape that CheckDocument reads.
        /// </summary>
        protected override XmlDocument _getDocumentInfosForAuthorization()
        {
            EdiDeclaration decl = Declaration;

            // On applique pas de Transformation balise
            XmlDocument docDucs1 = GetXmlDocument();
            if (docDucs1.SelectNodes("EDIDUCSSAGE/DONNEES/DECLARATION").Count == 0)
            {
                XmlDocument docDucs = new XmlDocument();
                XmlElement nodeEdi = docDucs.CreateElement("EDIDUCSSAGE");
                docDucs.AppendChild(nodeEdi);
                nodeEdi = docDucs.CreateElement("DONNEES");
                docDucs.DocumentElement.AppendChild(nodeEdi);

                // Each DUCSV01 at any depth is transformed in place in the loaded document
                // according to its format attribute, with name and value matched
                // case-insensitively. Afterwards only its first child is imported: for a
                // transformed element that is its first DECLARATION, and for any other format it
                // is the element's original first child.
                foreach (XmlElement xeDucsV01 in docDucs1.SelectNodes(".//DUCSV01"))
                {
                    // recherche copaym ou coplat
                    bool isCoplat = false;
                    bool isCopaym = false;
                    foreach (XmlAttribute xa in xeDucsV01.Attributes)
                    {
                        if (xa.Name.ToUpper() == "FORMAT")
                        {
                            if (xa.Value.ToUpper().Equals("COPLAT"))
                            {
                                isCoplat = true;
                                break;
                            }
                            else if (xa.Value.ToUpper().Equals("COPAYM"))
                            {
                                isCopaym = true;
                                break;
                            }
                        }
                    }
                    // il faut faire la transformation damned !
                    if (isCoplat)
                    {
                        _transformCoplat(xeDucsV01);
                    }
                    if (isCopaym)
                    {
                        _transformCopaym(xeDucsV01);
                    }
                    // on stocke le node
                    nodeEdi.AppendChild(docDucs.ImportNode(xeDucsV01.FirstChild, true));
                }
                return docDucs;
            }

            return docDucs1;
        }

        /// <summary>
        /// Does not call the base check. It takes the declarant from the first DECLARATION: when
        /// both the name and the identifier under DECLARANT/INTERVENANT exist, the declaration's
        /// company is updated with them and the check succeeds. A first child of EMETTEUR/ENVOI
        /// whose text is TEST, in any case, also marks the declaration as test. Any exception is
        /// logged and the result reached so far is returned, so an ENVOI element with no child
        /// leaves the test flag unset.
        /// </summary>
        protected override bool CheckDocument(XmlDocument doc)
        {
            bool result = false;
            try
            {
                string ducsIdFs = "";
                string ducsNameFs = "";

                //======================================================================
                // En cas de multi Declarant on prend toujours le premier nom trouvé
                //======================================================================
                // Un autre cas possible est DECLARATION/DECLARANT
                if (doc.SelectNodes("EDIDUCSSAGE/DONNEES/DECLARATION").Count > 0)
                {
                    XmlNode node = doc.SelectNodes("EDIDUCSSAGE/DONNEES/DECLARATION")[0];
                    if (node != null)
                    {
                        XmlNode nodeName = node.SelectSingleNode("DECLARANT/INTERVENANT/INTERVENANT_NOM");
                        XmlNode nodeId = node.SelectSingleNode("DECLARANT/INTERVENANT/INTERVENANT_IDENTIFIANT");
                        if (nodeName != null && nodeId != null)
                        {
                            if (String.IsNullOrEmpty(ducsNameFs))
                            {
                                ducsNameFs = nodeName.InnerText;
                            }
                            if (String.IsNullOrEmpty(ducsIdFs))
                            {
                                ducsIdFs = nodeId.InnerText;
                            }
                            _declaration.UpdateDeclarationSociete(nodeName.InnerText, nodeId.InnerText);
                            result = true;
                        }
                    }
                }

                XmlNode testNode = doc.SelectSingleNode(RootNodeName + "/EMETTEUR/ENVOI");
                if ((testNode != null) && (testNode.FirstChild.InnerText.ToUpper().Equals("TEST")))
                {
                    _declaration.UpdateDeclarationAsTest(true);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
            return result;
        }

        protected override void CreateRootNodeAttribute(XmlWriter writer)
        {
            // The root element of a DUCS file carries version 2.
            writer.WriteAttributeString("version", "2");
        }

        /// <summary>
        /// Feeds the whole body to the DUCS plug-in's Eclater as a UTF-8 stream and writes the
        /// result unescaped with WriteRaw. The empty catch swallows every exception inside the try,
        /// including the missing-plug-in exception, which is logged before it is thrown, and a
        /// failed cast. The original body is then written instead, just as when Eclater returns
        /// null or an empty string.
        /// </summary>
        protected override void WriteMessageInFile(TextReader rBody, XmlWriter writer)
        {
            string sBody = rBody.ReadToEnd();
            string line = null;

            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(sBody)))
                {
                    using (StreamReader sr = new StreamReader(ms, Encoding.UTF8))
                    {
                        IDUCSPlugIn plugIn = (IDUCSPlugIn)_manager.DUCSPlugIn;
                        if (plugIn == null)
                        {
                            UbiLog.Error("PLUGIN", EdiDeclarationBaseStrings.ErrorPlugInsDucsMissing);
                            throw new UbiException(EdiDeclarationBaseStrings.ErrorPlugInsDucsMissing);
                        }
                        line = plugIn.Eclater(sr);
                    }
                }
            }
            catch
            {
            }

            if (String.IsNullOrEmpty(line))
            {
                line = sBody;
            }

            // On réécrit le message d'origine dans le fichier
            writer.WriteRaw(line);
        }

        private string _transfortCoplatBalise(string txtEdi)
        {
            string xmlconvertedDoc = "";

            string[] s = new string[] { @"<DUCSV01" };
            string[] tDoc= txtEdi.Split(s, StringSplitOptions.RemoveEmptyEntries);

            foreach (string sDeclaVhecked in tDoc)
            {
            }

            return xmlconvertedDoc;
        }

        /// <summary>
        /// Builds the outgoing DUCS envelope. The root takes its version from the VERSION attribute
        /// of the source root, or an empty string when that is absent. DONNEES holds txtEdi
        /// followed by a T_IDENTIF block with the tax debtor's identifier, name and period taken
        /// from Declaration. EMETTEUR copies CODE_APPLICATION, NOM_APPLICATION and
        /// VERSION_APPLICATION only when the source has them.
        /// </summary>
        private XmlDocument _createEnveloppe(XmlDocument docBase, string txtEdi)
        {
            XmlDocument xml = new XmlDocument();
            xml.CreateXmlDeclaration("1.0", "ISO-8859-1", "");

            EdiDeclaration decl = Declaration;
            // Missing period bounds become empty strings rather than nulls, so the period elements
            // are written empty.
            string debutPeriod = decl.PeriodBegin == null ? "" : decl.PeriodBegin.ToCanonicalString();
            string finPeriod = decl.PeriodEnd == null ? "" : decl.PeriodEnd.ToCanonicalString();
            string siretRedevable = decl.TaxDebtorId;
            string nomSociete = decl.TaxDebtorName;

            //<EDIDUCSSAGE version="2">
            XmlElement eRacine = xml.CreateElement(RootNodeName);
            eRacine.SetAttribute("version", docBase.DocumentElement.GetAttribute("VERSION"));// version = 1 dans Edi-Portal
            xml.AppendChild(eRacine);
            // DONNEES
            XmlElement nodeDonnees = xml.CreateElement("DONNEES");
            // txtEdi is parsed here as an XML fragment, so malformed text throws XmlException;
            // T_IDENTIF is appended after the parsed content.
            nodeDonnees.InnerXml = txtEdi;
            nodeDonnees.SetAttribute("version", "2.00");
            eRacine.AppendChild(nodeDonnees);
            /*
		    <T_IDENTIF>
			    <T_IDENTIF_REDEVABLE>
				    <SIRET>12345678901234</SIRET>
				    <NOM_SOCIETE>SOCIETE</NOM_SOCIETE>
			    </T_IDENTIF_REDEVABLE>
			    <T_IDENTIF_DECLARATION>
				    <DEBUT_PERIODE>2012-03-01</DEBUT_PERIODE>
				    <FIN_PERIODE>2012-03-31</FIN_PERIODE>
			    </T_IDENTIF_DECLARATION>
		    </T_IDENTIF>
		     */
            // T_IDENTIF
            XmlElement eTIdentif = xml.CreateElement("T_IDENTIF");
            nodeDonnees.AppendChild(eTIdentif);
            // T_IDENTIF_REDEVABLE
            XmlElement nodeTIdentRedevable = xml.CreateElement("T_IDENTIF_REDEVABLE");
            eTIdentif.AppendChild(nodeTIdentRedevable);
            // SIRET
            XmlElement nodeSiret = xml.CreateElement("SIRET");
            nodeSiret.InnerText = siretRedevable;
            nodeTIdentRedevable.AppendChild(nodeSiret);
            // NOM_SOCIETE
            XmlElement nodeNomSocite = xml.CreateElement("NOM_SOCIETE");
            nodeTIdentRedevable.AppendChild(nodeNomSocite);
            nodeNomSocite.InnerText = nomSociete;
            // T_IDENTIF_DECLARATION
            XmlElement nodeTIdentDecl = xml.CreateElement("T_IDENTIF_DECLARATION");
            eTIdentif.AppendChild(nodeTIdentDecl);
            // DEBUT_PERIODE
            XmlElement nodeDebutPeriode = xml.CreateElement("DEBUT_PERIODE");
            nodeTIdentDecl.AppendChild(nodeDebutPeriode);
            nodeDebutPeriode.InnerText = debutPeriod;
            // FIN_PERIODE
            XmlElement nodeFinPeriode = xml.CreateElement("FIN_PERIODE");
            nodeTIdentDecl.AppendChild(nodeFinPeriode);
            nodeFinPeriode.InnerText = finPeriod;

            // EMETTEUR
            XmlNode nodeCodeApp = docBase.SelectSingleNode("//" + RootNodeName + "/EMETTEUR/CODE_APPLICATION");
            // EMETTEUR is added even when none of the three source tags exists, leaving it empty.
            XmlElement eEmetteur = xml.CreateElement("EMETTEUR");
            eRacine.AppendChild(eEmetteur);
            if (nodeCodeApp != null)
            {
                //<Nouvelle balise CODE_APPLICATION>
                XmlElement nodeNewCodeApp = xml.CreateElement("CODE_APPLICATION");
                eEmetteur.AppendChild(nodeNewCodeApp);
                nodeNewCodeApp.InnerText = nodeCodeApp.InnerText;
            }
            XmlNode nodeNomApp = docBase.SelectSingleNode("//" + RootNodeName + "/EMETTEUR/NOM_APPLICATION");
            if (nodeNomApp != null)
            {
                //<Nouvelle balise NOM_APPLICATION>
                XmlElement nodeNewNomApp = xml.CreateElement("NOM_APPLICATION");
                eEmetteur.AppendChild(nodeNewNomApp);
                nodeNewNomApp.InnerText = nodeNomApp.InnerText;
            }
            XmlNode nodeVersion = docBase.SelectSingleNode("//" + RootNodeName + "/EMETTEUR/VERSION_APPLICATION");
            if (nodeVersion != null)
            {
                //<Nouvelle balise VERSION_APPLICATION>
                XmlNode nodeNewNomApp = xml.CreateElement("VERSION_APPLICATION");
                eEmetteur.AppendChild(nodeNewNomApp);
                nodeNewNomApp.InnerText = nodeVersion.InnerText;
            }

            return xml;
        }

        /// <summary>
        /// Post-processes the base conversion. Its inner XML goes through WriteMessageInFile into a
        /// temporary file, the file is read back as ISO-8859-1 text, and the text is wrapped by
        /// _createEnveloppe. If any step throws, the exception is logged and the base-converted
        /// document is returned unchanged.
        /// </summary>
        public override XmlDocument GetConvertedXmlDocument()
        {
            XmlDocument convertedDoc = base.GetConvertedXmlDocument();

            // On met les DOFP et DOFIP sur des nouvelles lignes
            string fileTemp = System.IO.Path.GetTempFileName();
            try
            {
                _createDeclCoplat(fileTemp, new StringReader(convertedDoc.InnerXml));

                convertedDoc = _createEnveloppe(convertedDoc, UbiFile.LoadText(fileTemp, UbiCore.EncodingIso88591));
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
            finally
            {
                // The temporary file is deleted whether or not the conversion succeeded.
                if (System.IO.File.Exists(fileTemp))
                {
                    System.IO.File.Delete(fileTemp);
                }
            }
            return convertedDoc;
        }

        /// <summary>
        /// Writes rBody through WriteMessageInFile into fileName with an indented UTF-8 XmlWriter
        /// and no XML declaration, creating or overwriting the file.
        /// </summary>
        private void _createDeclCoplat(string fileName, TextReader rBody)
        {
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;
                settings.OmitXmlDeclaration = true;
                settings.Encoding = Encoding.UTF8;
                // CloseOutput makes disposing the writer also close the file stream, so the
                // content is flushed before the caller reads the file back.
                settings.CloseOutput = true;
                using (XmlWriter writer = XmlWriter.Create(fs, settings))
                {
                     WriteMessageInFile(rBody, writer);
                }
            }
        }

        #region DucsToIEdiFlux
        /// <summary>
        /// Returns the raw text of the first EDIDUCSSAGE/DONNEES/DUCSV01; a document without that
        /// node throws NullReferenceException.
        /// </summary>
        internal override string GetFluxData(XmlDocument declDocument)
        {
            return declDocument.SelectSingleNode(RootNodeName + "/DONNEES/" + SubNodeName).InnerText;
        }

        public override string StyleSheetFileName
        {
            get { return "DucsStyleSheet.xsl"; }
        }

        /// <summary>
        /// Builds the EdiDucs flux object from a posted DUCS document. Software, company and period
        /// come from shared helpers, and format, version and recipients are read from DONNEES.
        /// Emitter details, the notification email and the reception time are set last.
        /// </summary>
        internal override IFlux ToIFlux(DeclarationInfo declarationInfo, XmlDocument postedDocument)
        {
            EdiDucs ducs = new EdiDucs();

            ducs.Logiciel = GetLogiciel(RootNodeName, "/EMETTEUR/", postedDocument, declarationInfo.OpCoCode);

            ducs.EntrepriseDeclare = GetEntrepriseDeclare(RootNodeName, postedDocument);

            ducs.PeriodeDucs = GetPeriode(RootNodeName, postedDocument);

            // The format comes from the first DUCSV01 only and is compared case-sensitively.
            // COPAYM and COPLAT are the only accepted values; any other value throws, and a
            // missing format attribute throws NullReferenceException.
            string versionFormat = postedDocument.SelectSingleNode(RootNodeName + "/DONNEES/DUCSV01").Attributes["format"].Value;
            switch (versionFormat)
            {
                case "COPAYM":
                    ducs.FormatType = Format.Copaym;
                    break;
                case "COPLAT":
                    ducs.FormatType = Format.Coplat;
                    break;
                default:
                    throw new Exception("Format ducs inconnu");
            }

            var donnees = postedDocument.SelectSingleNode(RootNodeName + "/DONNEES");
            // The lowercase version attribute takes precedence over VERSION; with neither,
            // ducs.Version is left as it was.
            if(donnees.Attributes["version"] != null)
            {
                ducs.Version = donnees.Attributes["version"].InnerText;
            }
            else if(donnees.Attributes["VERSION"] != null)
            {
                ducs.Version = donnees.Attributes["VERSION"].InnerText;
            }

            ducs.Destinataires = new List<Destinataire>();
            // With several DUCSV01 elements, each must name its recipient or the whole conversion
            // throws; a single DUCSV01 may omit it.
            if (postedDocument.SelectNodes(RootNodeName + "/DONNEES/DUCSV01").Count > 1)
            {
                foreach (XmlNode nodeDestinataire in postedDocument.SelectNodes(RootNodeName + "/DONNEES/DUCSV01"))
                {
                    if (nodeDestinataire.Attributes["destinataire"] != null)
                    {
                        AddDestinataireDucs(nodeDestinataire.Attributes["destinataire"].Value, ducs);
                    }
                    else
                    {
                        throw new Exception("Pas de destinataire en attribut dans cette déclaration");
                    }
                }
            }
            else
            {
                var nodeDest = postedDocument.SelectSingleNode(RootNodeName + "/DONNEES/DUCSV01");
                if (nodeDest.Attributes["destinataire"] != null)
                {
                    AddDestinataireDucs(nodeDest.Attributes["destinataire"].Value, ducs);
                }
            }

            // Recipient codes listed under T_IDENTIF are added too, and AddDestinataireDucs drops
            // codes already taken from the DUCSV01 attributes.
            if (postedDocument.SelectNodes(RootNodeName + "/DONNEES/T_IDENTIF/T_IDENTIF_DESTINATAIRES/DESTINATAIRE/CODE_DESTINATAIRE").Count > 0)
            {
                foreach (var nodeDestinataire in postedDocument.SelectNodes(RootNodeName + "/DONNEES/T_IDENTIF/T_IDENTIF_DESTINATAIRES/DESTINATAIRE/CODE_DESTINATAIRE"))
                {
                    AddDestinataireDucs(((XmlNode)nodeDestinataire).InnerText, ducs);
                }
            }

            // FillEmetteur receives ducs before the notification email is copied from
            // ducs.DeclarationEmetteur on the next line.
            FillEmetteur(declarationInfo, ducs);

            // On ne veux pas que l'adresse de notification soit le mail de la personne qui a uploadé la déclaration
            ducs.EntrepriseDeclare.EmailsNotification = ducs.DeclarationEmetteur.Email;
            // DateReception is the local time of conversion, not a value read from the document.
            ducs.DateReception = DateTime.Now;
            return ducs;
        }

        /// <summary>
        /// Maps a recipient code, case-sensitively, to an EDI code and type: URSSAF stays URSSAF,
        /// and RETRAITE, ARRCO, ARGIRC and AA all become ARGIRC; any other code throws. Each EDI
        /// code is added once, so DUCSV01 recipients ARRCO and AA plus a T_IDENTIF code URSSAF give
        /// two entries, ARGIRC and URSSAF.
        /// </summary>
        private static void AddDestinataireDucs(string code, EdiDucs ducs)
        {
            string codeEdi = String.Empty;
            TypeDestinataire typeDestinataire;
            switch (code)
            {
                case "URSSAF":
                    codeEdi = "URSSAF";
                    typeDestinataire = TypeDestinataire.Urssaf;
                    break;


                case "RETRAITE":
                case "ARRCO":
                case "ARGIRC":
                case "AA":
                    codeEdi = "ARGIRC";
                    typeDestinataire = TypeDestinataire.Argirc;
                    break;

                default:
                    throw new Exception("Destinataire inconnu : " + code);
            }

            if (!String.IsNullOrEmpty(codeEdi) && !ducs.Destinataires.Any(x => x.CodeDestinataire == codeEdi))
                ducs.Destinataires.Add(new Destinataire { CodeDestinataire = codeEdi, DestinataireType = typeDestinataire});
        }
        #endregion
    }
}
