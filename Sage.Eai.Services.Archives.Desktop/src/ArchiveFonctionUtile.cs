/*
 * Helpers for the archive desktop client: they turn period dates into folder names, build or
 * create the folder tree company\application\year[\month] under a top folder, build a summary XML
 * from a grid row or an archive, render that XML to a file through an XSL stylesheet, and compute
 * a file checksum. The folder-name helpers feed the two path builders. The CreateTOC overloads
 * produce the rootsummury/itemsummury/label/file shape that CreateTOCinFile then transforms. Dates
 * are parsed and formatted with the current culture, so names follow the machine's regional
 * settings.
 */
using System;
using System.Text;
using Eai.Services.Archives.Model.Archive;
using System.IO;
using System.Xml.Xsl;
using System.Xml;
using System.Globalization;
using System.Security.Cryptography;
using Ubiquis.Kernel.Core;
using Janus.Windows.GridEX;

namespace Eai.Services.Archives.Desktop
{
    static class ArchiveFonctionUtile
    {
        /// <summary>
        /// Expects a month/year string, since "01/" is prepended to make the first day of the
        /// month; e.g. "10/2009" under a day-first culture parses to 1 Oct 2009, becomes 1 Nov
        /// 2009, then 31 Oct 2009, returned as "31/10/2009".
        /// </summary>
        internal static string RechercheDernierJoursMois(string strDep)
        {
            // exemple "01/10/2009" en Entrée => "31/10/2009"

            string s = "01/" + strDep;
            // Parsing uses the current culture, so a month-first culture reads the same text
            // differently or fails with a FormatException.
            DateTime dtDep = DateTime.Parse(s, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None);

            // Adding one month and then going back one day gives the last day of any month, leap
            // Februaries included.
            dtDep = dtDep.AddMonths(1);

            return dtDep.AddDays(-1).ToString("dd/MM/yyyy", DateTimeFormatInfo.CurrentInfo);
        }

        /// <summary>
        /// Gives one year when both dates share it, e.g. "2009", otherwise "start-end", e.g.
        /// "2009-2010".
        /// </summary>
        internal static string ContruitDossierAnnee(DateTime dtDep, DateTime dtArr)
        {
            string str = "";

            if (dtDep.ToString("yyyy", DateTimeFormatInfo.CurrentInfo) == 
                dtArr.ToString("yyyy", DateTimeFormatInfo.CurrentInfo))
            {
                str = dtDep.ToString("yyyy", DateTimeFormatInfo.CurrentInfo);
            }
            else
            {
                str = dtDep.ToString("yyyy", DateTimeFormatInfo.CurrentInfo) + 
                    "-" + dtArr.ToString("yyyy", DateTimeFormatInfo.CurrentInfo);
            }

            return str;
        }

        /// <summary>
        /// "Y" is the culture's year-month pattern, so one month gives a single name, and a span
        /// over several months gives the start and end names joined by a space.
        /// </summary>
        internal static string ContruitDossierMois(DateTime dtDep, DateTime dtArr)
        {
            string str = "";

            if (dtDep.ToString("MM yyyy", DateTimeFormatInfo.CurrentInfo) ==
                dtArr.ToString("MM yyyy", DateTimeFormatInfo.CurrentInfo))
            {
                str = dtDep.ToString("Y", DateTimeFormatInfo.CurrentInfo);
            }
            else
            {
                str = dtDep.ToString("Y", DateTimeFormatInfo.CurrentInfo) +
                    " " + dtArr.ToString("Y", DateTimeFormatInfo.CurrentInfo);
            }

            return str;
        }
        /// <summary>
        /// Computes the same path as ContruitArborescence without touching the disk, so the two
        /// must stay in step for a computed path to match a created one.
        /// </summary>
        internal static string ConstruitNomArborescence(string topFolder, string societe, string application,
            string dateDepart, string dateArrivee, TypePeriode periode)
        {
            string path = topFolder;

            // Ne pas rajouter le\ en fin de rep à la CONF
            if (path.EndsWith("\\"))
            {
                // A top folder that already ends with a backslash is not given a second one.
                path = path + societe;
            }
            else
            {
                path = path + "\\" + societe;
            }

            path = path + "\\" + application;

            // Both dates must parse under the current culture, or a FormatException is raised
            // before any year folder is added.
            DateTime dtDep = DateTime.Parse(dateDepart, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None);
            DateTime dtArr = DateTime.Parse(dateArrivee, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None);

            path = path + "\\" + ContruitDossierAnnee(dtDep, dtArr);

            // si Moi ou premiere quinzaine, Rajouter le MM-yyyy

            switch (periode)
            {
                // A yearly period stops at the year folder; only monthly and first-fortnight
                // periods add the month folder.
                case TypePeriode.Annee:
                    // rien à rajouter
                    break;

                case TypePeriode.Mois:
                    path = path + "\\" + ContruitDossierMois(dtDep, dtArr);
                    break;

                case TypePeriode.PremiereQuinzaine:
                    path = path + "\\" + ContruitDossierMois(dtDep, dtArr);
                    break;
            }

            return path;
        }

        /// <summary>
        /// Builds the same path as ConstruitNomArborescence but creates each missing level in
        /// order, so every parent exists before its child is created.
        /// </summary>
        internal static string ContruitArborescence(string topFolder, string societe, string application,
            string dateDepart, string dateArrivee, TypePeriode periode)
        {
            string path = topFolder;

            // Ne pas rajouter le\ en fin de rep à la CONF
            if (path.EndsWith("\\"))
            {
                path = path + societe;
            }
            else
            {
                path = path + "\\" + societe;
            }

            // The company folder is created before the dates are parsed, so a bad date still
            // leaves the upper folders on disk.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            path = path + "\\" + application;

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            DateTime dtDep = DateTime.Parse(dateDepart, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None);
            DateTime dtArr = DateTime.Parse(dateArrivee, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None);

            string nomDossier = ContruitDossierAnnee(dtDep, dtArr);

            path = path + "\\" + nomDossier;

            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // si Moi ou premiere quinzaine, Rajouter le MM-yyyy

            switch (periode)
            {
                case TypePeriode.Annee:
                    // rien à rajouter
                    break;

                case TypePeriode.Mois:
                    nomDossier = ContruitDossierMois(dtDep, dtArr);
                    path = path + "\\" + nomDossier;

                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);

                    break;

                case TypePeriode.PremiereQuinzaine:
                    nomDossier = ContruitDossierMois(dtDep, dtArr);
                    path = path + "\\" + nomDossier;

                    if (!Directory.Exists(path))
                        Directory.CreateDirectory(path);

                    break;
            }

            return path;
        }

        /// <summary>
        /// Only a Record row is summarised; any other row type returns null, which callers must
        /// handle.
        /// </summary>
        internal static XmlDocument CreateTOC(GridEXRow rowHead)
        {
            if (rowHead.RowType != RowType.Record)
                return null;
            // Each child row supplies one entry from its "Label" and "FileName" cells, which are
            // cast to string.
            GridEXRow[] rows = rowHead.GetChildRows();
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement("rootsummury");
            doc.AppendChild(root);
            foreach (GridEXRow row in rows)
            {
                XmlElement itemsummury = doc.CreateElement("itemsummury");
                XmlElement label = doc.CreateElement("label");
                label.InnerText = (string)row.Cells["Label"].Value;
                itemsummury.AppendChild(label);
                label = doc.CreateElement("file");
                label.InnerText = (string)row.Cells["FileName"].Value;
                itemsummury.AppendChild(label);
                root.AppendChild(itemsummury);
            }
            return doc;
        }

        /// <summary>
        /// Each item file keeps only its last separator segment, which still starts with the
        /// separator, joined to root minus its first character; e.g. root ".\\A" and "C:\\x\\f.pdf"
        /// give "\\A\\f.pdf".
        /// </summary>
        internal static XmlDocument CreateTOC(string root, IArchive archive)
        {
            XmlDocument doc = new XmlDocument();
            XmlNode element = doc.CreateElement("rootsummury");
            doc.AppendChild(element);

            // Drops the root's first character; an empty root throws here because Substring(1) is
            // out of range.
            root = root.Substring(1);

            // nom du fichier complet dans l'archive
            string newFileName;

            foreach (IArchiveSummaryItem item in archive.ArchiveSummuryItem)
            {
                XmlElement itemsummury = doc.CreateElement("itemsummury");
                XmlElement label = doc.CreateElement("label");
                label.InnerText = item.Label;
                itemsummury.AppendChild(label);

                label = doc.CreateElement("file");
                Console.WriteLine();
                try
                {
                    int iTemp = item.FileName.LastIndexOf(Path.DirectorySeparatorChar);

                    // A file name with no directory separator keeps its full name with " (Absent)"
                    // appended instead of being joined to the root.
                    if (iTemp >= 0)
                    {
                        // supprimer le repertore courant pour l'archive
                        newFileName = item.FileName.Substring(iTemp);

                        // lier le repertoire d'archive au TOC
                        newFileName = root + newFileName;
                    }
                    else
                    {
                        newFileName = item.FileName + " (Absent)";
                    }
                }
                catch
                {
                    // Any error while building the name, such as a null FileName, leaves an empty
                    // file element rather than stopping the whole summary.
                    newFileName = "";
                }

                label.InnerText = newFileName;
                itemsummury.AppendChild(label);
                element.AppendChild(itemsummury);
            }
            return doc;
        }

        /// <summary>
        /// Loads the TableMatiere.xsl stylesheet from the StyleSheets folder under the common
        /// application folder and writes the transformed summary to fileName as UTF-8.
        /// </summary>
        internal static void CreateTOCinFile(XmlDocument doc, string fileName)
        {
            string s = UbiApplicationData.CommonFolder;

            if (s[s.Length - 1] != '\\')
            {
                s = s + "\\StyleSheets\\TableMatiere.xsl";
            }
            else
            {
                s = s + "\\StyleSheets\\TableMatiere.xsl";
            }
            
            // A missing stylesheet, a bad transform or an unwritable file is silently ignored, so
            // the caller is not told whether fileName was written.
            try
            {
                XslCompiledTransform xsl = null;
                xsl = new XslCompiledTransform();               
                xsl.Load(s);

                if (xsl != null)
                {
                    System.Xml.XPath.XPathNavigator xpn = doc.CreateNavigator();
                    // The using block disposes the writer, which flushes and closes the output
                    // file after the transform.
                    using (XmlTextWriter twriter = new XmlTextWriter(fileName, Encoding.UTF8))
                    {
                        xsl.Transform(xpn, twriter);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns an empty string when the file does not exist, otherwise the Base64 MD5 of its
        /// bytes: 16 hash bytes give a 24-character string.
        /// </summary>
        internal static string CalculCheckSumFile(string fileName)
        {
            if (!System.IO.File.Exists(fileName))
                return string.Empty;

            using (FileStream fsFichier = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // The whole file is read into one buffer, so its length must fit in an int.
                int nBytes = (int)fsFichier.Length;
                byte[] fileContent = new byte[nBytes];
                fsFichier.Read(fileContent, 0, nBytes);

                MD5 md5 = MD5.Create();
                byte[] hashValue = md5.ComputeHash(fileContent);
                string sCheckSum = Convert.ToBase64String(hashValue);

                return sCheckSum;
            }
        }

    }
}
