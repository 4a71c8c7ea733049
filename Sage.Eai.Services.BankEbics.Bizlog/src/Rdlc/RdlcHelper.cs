using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;

namespace Eai.Services.BankEbics.Bizlog.Rdlc
{
    /// <summary>
    /// Reads the page width from an .rdlc layout file; any load, lookup or parse failure yields
    /// false (portrait).
    /// </summary>
    public static class RdlcHelper
    {
        /// <summary>
        /// Determine si un rapport .rdlc est orienté paysage
        /// </summary>
        /// <param name="nomReport">Chemin complet du fichier rdlc</param>
        public static bool IsRdlcLandscape(string nomReport)
        {
            bool isLandscape = false;
            XmlDocument doc = new XmlDocument();
            try
            {
                ///chargement du rdlc et detection de la version
                doc.Load(nomReport);
                string namespaceUri = doc.DocumentElement.NamespaceURI;
                Regex reg = new Regex(@"\/(?'version'\d{4})\/");
                int version;
                // The year is taken from the first "/dddd/" segment of the root namespace; if none
                // is found, 2005 is assumed.
                if (!int.TryParse(reg.Match(namespaceUri).Groups["version"].Value, out version))
                { 
                    version = 2005;
                }
                //selection de la bonne width en mode propre
                //les xpath sont moisies ( avec des ns à chier
                XmlNamespaceManager mgr = new XmlNamespaceManager(doc.NameTable);
                mgr.AddNamespace("r", namespaceUri);
                XmlNode nodeWidth;
                // From 2010 the width sits under ReportSections/ReportSection, earlier schemas
                // keep it directly under Report.
                if (version < 2010)
                {
                    nodeWidth = doc.SelectSingleNode(@"//r:Report/r:Width", mgr);
                }
                else
                {
                    nodeWidth = doc.SelectSingleNode(@"//r:Report/r:ReportSections/r:ReportSection/r:Width", mgr);
                }
                ///nettoyer la chaine
                Regex regCLean = new Regex(@"[a-zA-Z]");
                float width;
                // Letters are stripped so "29.7cm" parses as 29.7 with en-US rules; a missing node
                // throws and falls into the catch.
                if(float.TryParse(regCLean.Replace(nodeWidth.InnerText,string.Empty),NumberStyles.Any, new CultureInfo("en-US"),out width))
                {
                    // Widths above 21 count as landscape, so 29.7 gives true and 21 gives false.
                    isLandscape = width > 21;
                }
            }
            catch { }
            return isLandscape;
        }
    }
}
