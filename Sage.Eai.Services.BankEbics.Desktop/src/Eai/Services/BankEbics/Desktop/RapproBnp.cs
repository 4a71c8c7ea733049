/*
 * Writes one binary record for each exchanged bank file into a folder found through registry
 * entries of other installed software. FolderToSave resolves that folder and caches it once found.
 * findFileReportName picks the first unused TBnnnnnn name in it, and findTypeRappro turns a short
 * input code into the six-letter code stored in the record. SaveFileRappro chains these three to
 * build and write the record, and does nothing when no folder can be resolved. All members are
 * static, so the cached folder is shared by every caller in the process.
 */
using System;
using System.IO;
using System.Text;

namespace Eai.Services.BankEbics.Desktop
{

    public class RapproBnp
    {
        private const int CSIDL_COMMON_DOCUMENTS = 0x002E; // All Users\Documents
        /// <summary>
        /// Cached result of FolderToSave. It stays null or empty while no folder is found, so each
        /// later read retries the whole lookup.
        /// </summary>
        private static string _folderToSave;
        /// <summary>
        /// Resolved lazily on first read. The getter has side effects: it may read the registry,
        /// create the directory and write the setting.
        /// </summary>
        public static string FolderToSave
        {
            get
            {
                // The stored setting takes priority over the registry. A non-empty value is
                // returned as is, without checking that the directory still exists.
                if (string.IsNullOrEmpty(_folderToSave))
                {
                    _folderToSave = Ubiquis.Kernel.Core.UbiApplicationData.GetCommonStringSetting("Fichier temoin", @"");
                    if (string.IsNullOrEmpty(_folderToSave))
                    {
                        // On vérifie si Communication est installé et s'il a le bon chemin
                        Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Sage\\Communication");
                        // Traced order when the Communication key exists. An empty Install value
                        // falls back to the Postecom key and needs pcomw32.exe there. A non-empty
                        // path needs tbw32.exe in it and then uses Common Documents\sage\telbac. A
                        // path without tbw32.exe leaves the folder unset.
                        if (key != null)
                        {
                            string path = key.GetValue("Install") as string;
                            if (string.IsNullOrEmpty(path))
                            {
                                // On vérifie si Postecom est installé et s'il a le bon chemin
                                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Sage\\Postecom");
                                if (key != null)
                                {
                                    path = key.GetValue("Install") as string;
                                    if (!string.IsNullOrEmpty(path) && File.Exists(path + @"\pcomw32.exe"))
                                        _folderToSave = path;
                                }
                            }
                            else if (File.Exists(path + @"\tbw32.exe"))
                            {
                                // 260 characters is the Windows MAX_PATH buffer size expected by
                                // SHGetSpecialFolderPath.
                                StringBuilder builder = new StringBuilder(260);
                                SHGetSpecialFolderPath(IntPtr.Zero, builder, CSIDL_COMMON_DOCUMENTS, false);
                                // Concatenation calls the builder's ToString, giving for example
                                // C:\Users\Public\Documents\sage\telbac.
                                _folderToSave = builder + @"\sage\telbac";
                            }
                        }
                        else
                        {
                            // With no Communication key, a Postecom key with pcomw32.exe gives its
                            // install folder. Otherwise the Common Documents telbac folder is
                            // used, even when the Install value is missing.
                            key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\Sage\\Postecom");
                            if (key != null)
                            {
                                string path = key.GetValue("Install") as string;
                                if (File.Exists(path + @"\pcomw32.exe"))
                                {
                                    _folderToSave = path;
                                }
                                else
                                {
                                    StringBuilder builder = new StringBuilder(260);
                                    SHGetSpecialFolderPath(IntPtr.Zero, builder, CSIDL_COMMON_DOCUMENTS, false);
                                    _folderToSave = builder + @"\sage\telbac";
                                }
                            }
                            else
                                _folderToSave = null;

                        }
                        // On crée le dossier
                        if (!string.IsNullOrEmpty(_folderToSave))
                        {
                            // The folder is created before it is persisted so later record writes
                            // into it can succeed. Saving it under the same setting name lets the
                            // next process skip the registry lookup.
                            if (!Directory.Exists(_folderToSave))
                                Directory.CreateDirectory(_folderToSave);
                            Ubiquis.Kernel.Core.UbiApplicationData.SetCommonStringSetting("Fichier temoin", _folderToSave);
                        }
                    }
                }
                // Null or empty means no supported program was found; callers treat that as
                // nothing to do.
                return _folderToSave;
            }
        }

        /// <summary>
        /// Shell API that fills lpszPath with the path of the shell folder whose id is nFolder;
        /// fCreate false asks it not to create a missing folder.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("shell32.dll")]
        static extern bool SHGetSpecialFolderPath(
            IntPtr hwndOwner,
            [System.Runtime.InteropServices.Out] System.Text.StringBuilder lpszPath,
            int nFolder,
            bool fCreate);

        /// <summary>
        /// Recuperation du type de rapprochement
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string findTypeRappro(string type)
        {
            // Default result for codes not listed below. The empty code also maps to the empty
            // string, so an unknown code and no code give the same result.
            string typeRappro = "";

            // string.Equals(string) compares ordinally and case-sensitively, so "vir" gives an
            // empty result. A null type throws here. VIE and VIET both map to VIRINT.
            if (type.Equals("EXT"))
                typeRappro = "RELCMP";
            else
                if (type.Equals(""))
                    typeRappro = "";
                else
                    if (type.Equals("LCR"))
                        typeRappro = "LCRBOR";
                    else
                        if (type.Equals("VIR"))
                            typeRappro = "VIREMI";
                        else
                            if (type.Equals("VIT"))
                                typeRappro = "VIRTRE";
                            else
                                if (type.Equals("RLC"))
                                    typeRappro = "LCRPAY";
                                else
                                    if (type.Equals("BAP"))
                                        typeRappro = "BAP_LC";
                                    else
                                        if (type.Equals("LIM"))
                                            typeRappro = "LCRIMP";
                                        else
                                            if (type.Equals("PRE"))
                                                typeRappro = "PRLEMI";
                                            else
                                                if (type.Equals("PIM"))
                                                    typeRappro = "PRLIMP";
                                                else
                                                    if (type.Equals("VRJ"))
                                                        typeRappro = "VIRREJ";
                                                    else
                                                        if (type.Equals("AVI"))
                                                            typeRappro = "AVIVIR";
                                                        else
                                                            if (type.Equals("APR"))
                                                                typeRappro = "AVIPRE";
                                                            else
                                                                if (type.Equals("VIE"))
                                                                    typeRappro = "VIRINT";
                                                                else
                                                                    if (type.Equals("VIET"))
                                                                        typeRappro = "VIRINT";
                                                                    else
                                                                        if (type.Equals("CHQ"))
                                                                            typeRappro = "CHQREC";
                                                                        else
                                                                            if (type.Equals("MCF"))
                                                                                typeRappro = "RETMCF";
                                                                            else
                                                                                if (type.Equals("ARA"))
                                                                                    typeRappro = "ACCURA";
                                                                                else
                                                                                    if (type.Equals("CRP"))
                                                                                        typeRappro = "CPTRPC";
                                                                                    else
                                                                                        if (type.Equals("CAF"))
                                                                                            typeRappro = "RECAAF";
                                                                                        else
                                                                                            if (type.Equals("CIM"))
                                                                                                typeRappro = "CHQIMP";
                                                                                            else
                                                                                                if (type.Equals("AVT"))
                                                                                                    typeRappro = "AVFACT";
                                                                                                else
                                                                                                    if (type.Equals("VIS"))
                                                                                                        typeRappro = "VIR320";
                                                                                                    else
                                                                                                        if (type.Equals("DCM"))
                                                                                                            typeRappro = "DECCOM";

            return typeRappro;

        }

        /// <summary>
        /// Recuperation du nom complet du fichier de requete telequittancement
        /// </summary>
        /// <param name="sens">true pour un fichier envoye : .ENV
        /// false pour un fichier recu : .RET </param>
        /// <returns>path complet du repertoire telequittancement plus le nom du fichier de requette telequittancement "TBxxxxxx" suivit de l'extension</returns>
        public static string findFileReportName(bool sens)
        {
            // Reading FolderToSave may trigger the registry lookup and directory creation on the
            // first call.
            if (string.IsNullOrEmpty(FolderToSave)) // Si communication ou postecom n'est pas installe 
                return null;

            string ext = ".RET";

            if (sens)
                ext = ".ENV";

            string nameFich;
            string nameClie;
            int compt = 0;

            // Tries TB000000, TB000001 and so on until a name is free. Example: with TB000000.ENV
            // and TB000001.ENV present and sens true, the loop ends with compt at 3 and returns
            // <folder>\TB000002.ENV.
            do
            {
                // d6 pads to at least six digits; from 1000000 onward the number just grows wider.
                nameClie = compt.ToString("d6");
                nameFich = FolderToSave + @"\TB" + nameClie + ext;
                compt = compt + 1;

            } while (File.Exists(nameFich));

            return nameFich;
        }

        /// <summary>
        /// Enregistrement du fichier de report situe dans le repertoire telequittancement
        /// avec doit en parametre la date, l'heure, le nom du fichier et le type de traitement a faire par communication
        /// </summary>
        /// <param name="date">Date du fichier a rapporter</param>
        /// <param name="heure">Heure du fichier a rapporter</param>
        /// <param name="fichier">Nom du fichier envoye a la banque</param>
        /// <param name="type">type de rapprochement correspond a un code qui seras mis dans le fichier avec la conversion transformant 
        /// herited type en new type a savoir RELCMP : EXT, LCRBOR : LCR, VIREMI : VIR, VIRTRE : VIT, LCRPAY : RLC , BAP_LC : BAP , 
        /// LCRIMP : LIM, PRLEMI	: PRE, PRLIMP	: PIM, VIRREJ : VRJ, AVIVIR	: AVI, AVIPRE	: APR, VIRINT : VIE, VIRINT : VIET, CHQREC : CHQ,
        /// RETMCF: MCF, ACCURA : ARA, CPTRPC : CRP, RECAAF : CAF, CHQIMP : CIM, AVFACT : AVT, VIR320 : VIS, DECCOM : DCM </param>
        /// <param name="banque">code FANAFI de la banque envoyee</param>
        /// <param name="aller">true pour un fichier envoye, false pour un fichier recu</param>
        public static void SaveFileRappro(string date, string heure, string fichier, string type, string banque, bool aller)
        {

            // aller selects the .ENV extension when true and .RET when false.
            string nameCompl = RapproBnp.findFileReportName(aller);

            if (string.IsNullOrEmpty(nameCompl)) // Si communication ou postecom n'est pas installe 
                return;

            string typeRappro = RapproBnp.findTypeRappro(type);

            // Any exception while writing is caught and dropped, so the method returns normally
            // and a partial file may remain. Examples include a date or heure shorter than six
            // characters, where the count of 6 exceeds the byte array, and a name longer than 255
            // characters, which makes Convert.ToByte overflow.
            try
            {
                // FileMode.Create would overwrite, but findFileReportName chose a name that did
                // not exist at that moment.
                using (FileStream fichclient = new FileStream(nameCompl, FileMode.Create))
                {
                    // Zero-filled scratch buffer. Only byte 0 is set, as a length prefix, and it
                    // is reset to 0 before the buffer is reused as padding.
                    byte[] buff = new byte[255];

                    // Record layout: 6 bytes of date and 6 bytes of time. Then come three
                    // length-prefixed fields: file name padded to 255 bytes, code padded to 6,
                    // bank padded to 11. Last come 67 zero bytes and CR LF. Only the first six
                    // characters of date and heure are written.
                    fichclient.Write(System.Text.Encoding.ASCII.GetBytes(date), 0, 6);
                    fichclient.Write(System.Text.Encoding.ASCII.GetBytes(heure), 0, 6);

                    // Example: a fichier of "RELEVE.TXT" (10 characters) gives a length byte of
                    // 10, then the 10 ASCII bytes, then 245 zero bytes, for 256 bytes in the
                    // field.
                    buff[0] = Convert.ToByte(fichier.Length);
                    fichclient.Write(buff, 0, 1);
                    // ASCII encoding yields one byte per character, replacing non-ASCII characters
                    // with '?', so the byte count equals fichier.Length.
                    fichclient.Write(System.Text.Encoding.ASCII.GetBytes(fichier), 0, fichier.Length);
                    buff[0] = 0;
                    if (fichier.Length < 255)
                        fichclient.Write(buff, 0, 255 - fichier.Length);

                    // The six-letter codes from findTypeRappro fill their field exactly; an empty
                    // code writes a zero length byte and no text.
                    buff[0] = Convert.ToByte(typeRappro.Length);
                    fichclient.Write(buff, 0, 1);
                    fichclient.Write(System.Text.Encoding.ASCII.GetBytes(typeRappro), 0, typeRappro.Length);
                    buff[0] = 0;
                    if (type.Length < 6)
                        fichclient.Write(buff, 0, 6 - typeRappro.Length);

                    buff[0] = Convert.ToByte(banque.Length);
                    fichclient.Write(buff, 0, 1);
                    fichclient.Write(System.Text.Encoding.ASCII.GetBytes(banque), 0, banque.Length);
                    buff[0] = 0;
                    if (type.Length < 11)
                        fichclient.Write(buff, 0, 11 - banque.Length);

                    // remplissage du reste des 255 octets de reservations a zero.
                    fichclient.Write(buff, 0, 67);

                    // Ajout du retour a la ligne
                    buff[0] = 13;
                    buff[1] = 10;
                    fichclient.Write(buff, 0, 2);

                    fichclient.Close();
                }

            }
            catch
            {
            }
        }
    }
}
