/*
 * Writes a fixed-layout record for each bank file sent or received, in a folder taken from
 * settings or from the Communication or Postecom install entries in the registry. FolderToSave
 * finds and caches that folder, and findFileReportName picks the first free TBnnnnnn name in it.
 * findTypeRappro turns a transfer type into the six-letter code stored in the record.
 * SaveFileRappro calls them in that order and writes the record.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;
using Microsoft.Win32;
using Ubiquis.Kernel.IO;
using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Shell.Bizlog.Main;

namespace Eai.Services.BankEbics.Bizlog.Bank
{
    public class RapproBnp
    {

        [DllImport("shell32.dll")]
        private static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, [Out] StringBuilder lpszPath, int nFolder, bool fCreate);
        /// <summary>
        /// Shell identifier of the all-users Documents folder, passed to SHGetSpecialFolderPath.
        /// </summary>
        private const int CSIDL_COMMON_DOCUMENTS = 0x002e;
        private static string _folderToSave;
        /// <summary>
        /// Resolved once and cached in _folderToSave, first from the 'Fichier temoin' setting and
        /// then from the registry. Because the cache test is IsNullOrEmpty, a failed lookup is
        /// repeated on every read.
        /// </summary>
        public static string FolderToSave
        {
            get
            {
                if (string.IsNullOrEmpty(RapproBnp._folderToSave))
                {
                    // programme privé
                    RapproBnp._folderToSave = EaiPreferences.Settings.GetStringValue(@"Fichier temoin", "");
                    if (string.IsNullOrEmpty(RapproBnp._folderToSave))
                    {
                        //programme partagé
                        RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Sage\Communication");
                        if (key != null)
                        {
                            // communication 5
                            string value = (string)key.GetValue("Install");

                            if (string.IsNullOrEmpty(value))
                            {
                                // postecom 3
                                if ((key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Sage\Postecom")) != null)
                                {
                                    value = (string)key.GetValue("Install");
                                    if (!(string.IsNullOrEmpty(value)) && File.Exists(value + @"\pcomw32.exe"))
                                    {
                                        RapproBnp._folderToSave = value;
                                    }
                                }
                            }
                            else if (File.Exists(value + @"\tbw32.exe"))
                            {
                                // 260 is the Windows MAX_PATH length that the call fills.
                                StringBuilder szPath = new StringBuilder(260);
                                SHGetSpecialFolderPath(IntPtr.Zero, szPath, CSIDL_COMMON_DOCUMENTS, false);
                                RapproBnp._folderToSave = szPath + @"\sage\telbac";
                            }
                        }
                        //postecom 3
                        else if ((key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Sage\Postecom")) != null)
                        {
                            string pos3 = (string)key.GetValue("Install");
                            if (File.Exists(pos3 + @"\pcomw32.exe"))
                            {
                                RapproBnp._folderToSave = pos3;
                            }
                            else
                            {
                                StringBuilder szPath = new StringBuilder(260);
                                SHGetSpecialFolderPath(IntPtr.Zero, szPath, CSIDL_COMMON_DOCUMENTS, false);
                                RapproBnp._folderToSave = szPath + @"\sage\telbac";
                            }
                        }
                        else
                        {
                            RapproBnp._folderToSave = null;
                        }
                        // A found folder is created if absent and written back to 'Fichier
                        // temoin', so later runs skip the registry.
                        if (!string.IsNullOrEmpty(RapproBnp._folderToSave))
                        {
                            if (!Directory.Exists(RapproBnp._folderToSave))
                            {
                                Directory.CreateDirectory(RapproBnp._folderToSave);
                            }
                            EaiPreferences.Settings.SetStringValue(@"Fichier temoin", RapproBnp._folderToSave);
                        }
                    }
                }
                return RapproBnp._folderToSave;
            }
        }

        /// <summary>
        /// Matches a transfer type to its six-letter code exactly and case-sensitively. VIE and
        /// VIET both give VIRINT, and an empty or unknown type gives an empty string. type must not
        /// be null, as Equals is called on it.
        /// </summary>
        public static string findTypeRappro(string type)
        {
            string f = "";
            
            if (type.Equals("EXT"))
            {
                f = "RELCMP";
            }
            else if (type.Equals(""))
            {
                f = "";
            }
            else if (type.Equals("LCR"))
            {
                f = "LCRBOR";
            }
            else if (type.Equals("VIR"))
            {
                f = "VIREMI";
            }
            else if (type.Equals("VIT"))
            {
                f = "VIRTRE";
            }
            else if (type.Equals("RLC"))
            {
                f = "LCRPAY";
            }
            else if (type.Equals("BAP"))
            {
                f = "BAP_LC";
            }
            else if (type.Equals("LIM"))
            {
                f = "LCRIMP";
            }
            else if (type.Equals("PRE"))
            {
                f = "PRLEMI";
            }
            else if (type.Equals("PIM"))
            {
                f = "PRLIMP";
            }
            else if (type.Equals("VRJ"))
            {
                f = "VIRREJ";
            }
            else if (type.Equals("AVI"))
            {
                f = "AVIVIR";
            }
            else if (type.Equals("APR"))
            {
                f = "AVIPRE";
            }
            else if (type.Equals("VIE"))
            {
                f = "VIRINT";
            }
            else if (type.Equals("VIET"))
            {
                f = "VIRINT";
            }
            else if (type.Equals("CHQ"))
            {
                f = "CHQREC";
            }
            else if (type.Equals("MCF"))
            {
                f = "RETMCF";
            }
            else if (type.Equals("ARA"))
            {
                f = "ACCURA";
            }
            else if (type.Equals("CRP"))
            {
                f = "CPTRPC";
            }
            else if (type.Equals("CAF"))
            {
                f = "RECAAF";
            }
            else if (type.Equals("CIM"))
            {
                f = "CHQIMP";
            }
            else if (type.Equals("AVT"))
            {
                f = "AVFACT";
            }
            else if (type.Equals("VIS"))
            {
                f = "VIR320";
            }
            else if (type.Equals("DCM"))
            {
                f = "DECCOM";
            }
            return f;

        }
        /// <summary>
        /// sens true gives the .ENV extension and false gives .RET. Counting up from TB000000, the
        /// first name with no existing file is returned; with TB000000.ENV and TB000001.ENV
        /// present, that is TB000002.ENV. Returns null when no folder is known.
        /// </summary>
        public static string findFileReportName(bool sens)
        {
            if (string.IsNullOrEmpty(FolderToSave))
            {
                return null;
            }
            string ext = ".RET";
            if (sens) { ext = ".ENV"; }
            string fic;
            int i = 0;
            do
            {
                fic = FolderToSave + @"\TB" + i.ToString("d6") + ext;
                i++;
            } while (File.Exists(fic));
            return fic;
        }


        /// <summary>
        /// Does nothing when no folder is known, and aller picks the .ENV or .RET name.
        /// </summary>
        public static void SaveFileRappro(string date, string heure, string fichier, string type, string banque, bool aller)
        {
            string f = findFileReportName(aller);
            if ((string.IsNullOrEmpty(f)))
            {
                return;
            }
            string tt = findTypeRappro(type);
            // date and heure must each give at least six ASCII bytes. Any exception while writing
            // is swallowed, so the caller gets no signal.
            try
            {
                using (FileStream fs = new FileStream(f, FileMode.Create))
                {
                    // Zero-filled buffer whose first byte carries each length prefix and whose
                    // zeros pad each field.
                    byte[] bTemp = new byte[255];
                    // Each record is 6 bytes of date and 6 of time, then three length-prefixed
                    // fields padded with zeros: the file name to 255 bytes, the type code to 6 and
                    // the bank to 11. After these come 67 zero bytes and CR LF, making 356 bytes
                    // in all when no field exceeds its width.
                    fs.Write(Encoding.ASCII.GetBytes(date), 0, 6);
                    fs.Write(Encoding.ASCII.GetBytes(heure), 0, 6);
                    bTemp[0] = System.Convert.ToByte(fichier.Length);
                    fs.Write(bTemp, 0, 1);
                    fs.Write(Encoding.ASCII.GetBytes(fichier), 0, fichier.Length);
                    bTemp[0] = 0;
                    // A 5-character file name writes its 5 bytes and then 250 zeros, while a
                    // 255-character name gets no padding.
                    if (fichier.Length < 255)
                    {
                        fs.Write(bTemp, 0, 255 - fichier.Length);
                    }

                    bTemp[0] = System.Convert.ToByte(tt.Length);
                    fs.Write(bTemp, 0, 1);
                    fs.Write(Encoding.ASCII.GetBytes(tt), 0, tt.Length);
                    bTemp[0] = 0;
                    // An empty type code, from an unknown type, writes a zero length byte followed
                    // by six zeros.
                    if (tt.Length < 6)
                    {
                        fs.Write(bTemp, 0, 6 - tt.Length);
                    }

                    bTemp[0] = System.Convert.ToByte(banque.Length);
                    fs.Write(bTemp, 0, 1);
                    fs.Write(Encoding.ASCII.GetBytes(banque), 0, banque.Length);
                    bTemp[0] = 0;
                    if (banque.Length < 11)
                    {
                        fs.Write(bTemp, 0, 11 - banque.Length);
                    }
                    // A fixed block of 67 zero bytes closes the data part before CR LF.
                    fs.Write(bTemp, 0, 67);

                    // CR and LF (13, 10) end the record.
                    bTemp[0] = 13;
                    bTemp[1] = 10;
                    fs.Write(bTemp, 0, 2);

                    fs.Close();
                }

            }
            catch
            {
            }

        }
    }
}
