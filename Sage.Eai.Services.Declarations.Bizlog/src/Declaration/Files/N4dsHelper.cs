namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    using System;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Contains helper methods to N4ds document.
    /// </summary>
    internal class N4dsHelper
    {
        #region Internal fields

        /// <summary>
        /// N4DS code S10.G01.00.010 - Declaration test.
        /// </summary>
        internal const string DeclarationTest = "S10.G01.00.010";

        /// <summary>
        /// N4DS code S10.G01.00.001.001 - Siren Emetteur.
        /// </summary>
        internal const string SirenEmetteur = "S10.G01.00.001.001";

        /// <summary>
        /// N4DS code S10.G01.00.002 - Raison Sociale.
        /// </summary>
        internal const string RaisonSociale = "S10.G01.00.002";

        /// <summary>
        /// N4DS code S10.G01.00.001.002 - Nic Emetteur.
        /// </summary>
        internal const string NicEmetteur = "S10.G01.00.001.002";

        /// <summary>
        /// N4DS code S10.G01.01.005 - Email Emetteur.
        /// </summary>
        internal const string EmailEmetteur = "S10.G01.01.005";

        /// <summary>
        /// N4DS code S10.G01.00.004 - S10 Reference envoi.
        /// </summary>
        internal const string S10ReferenceEnvoi = "S10.G01.00.004";

        /// <summary>
        /// N4DS code S10.G01.00.005 - Nom du logiciel emetteur.
        /// </summary>
        internal const string LogicielEmetteur = "S10.G01.00.005";

        /// <summary>
        /// N4DS code S10.G01.00.011 - Version.
        /// </summary>
        internal const string Version = "S10.G01.00.011";

        /// <summary>
        /// N4DS code S10.G01.00.010 - Mode.
        /// </summary>
        internal const string Mode = "S10.G01.00.010";

        /// <summary>
        /// N4DS code S10.G01.00.015.001 - Email Retour CR6.
        /// </summary>
        internal const string EmailRetourCr6Tag = "S10.G01.00.015.001";

        /// <summary>
        /// N4DS code S20.G01.00.004.001 - Type de Declaration (Nature).
        /// </summary>
        internal const string Nature = "S20.G01.00.004.001";

        /// <summary>
        /// N4DS code S20.G01.00.003.001 - Date de debut (TrimDebut).
        /// </summary>
        internal const string DateDebut = "S20.G01.00.003.001";

        /// <summary>
        /// N4DS code S20.G01.00.003.002 - Date de fin (TrimFin).
        /// </summary>
        internal const string DateFin = "S20.G01.00.003.002";

        /// <summary>
        /// N4DS code S20.G01.00.001 - Siren employeur.
        /// </summary>
        internal const string SirenEntreprise = "S20.G01.00.001";

        /// <summary>
        /// N4DS code S20.G01.00.002 - Raison sociale employeur.
        /// </summary>
        internal const string RaisonSocialeEntreprise = "S20.G01.00.002";

        /// <summary>
        /// N4DS code S20.G01.00.005 - Numero de fraction.
        /// </summary>
        internal const string NumFraction = "S20.G01.00.005";

        /// <summary>
        /// N4DS code S20.G01.00.013.003 - Reference declaration emetteur.
        /// </summary>
        internal const string ReferenceDeclarationEmetteur = "S20.G01.00.013.003";

        /// <summary>
        /// N4DS code S20.G01.00.013.002 - Numero ordre de la declaration.
        /// </summary>
        internal const string NumOrdreDeclaration = "S20.G01.00.013.002";

        /// <summary>
        /// N4DS code S20.G01.00.013.004 - Numero ordre de la declaration subtitue.
        /// </summary>
        internal const string NumOrdreDeclarationSubstitue = "S20.G01.00.013.004";

        /// <summary>
        /// N4DS code S20.G01.00.004.002 - Type de declaration.
        /// </summary>
        internal const string TypeDeclaration = "S20.G01.00.004.002";

        /// <summary>
        /// N4DS code S20.G01.00.008 - NIC de l'entreprise.
        /// </summary>
        internal const string NicEntreprise = "S20.G01.00.008";

        /// <summary>
        /// N4DS code S20.G01.00.016.001 - Email Retour CR6.
        /// </summary>
        internal const string EmailRetourCr6Tag_2 = "S20.G01.00.016.001";

        /// <summary>
        /// N4DS code S20.G01.00.018 - Code periodicite Fin - CodePeriodicite.
        /// </summary>
        internal const string CodePeriodicite = "S20.G01.00.018";

        /// <summary>
        /// N4DS code S30.G01.00.002 - Nom de naissance de l'individu.
        /// </summary>
        internal const string NomEmploye = "S30.G01.00.002";

        /// <summary>
        /// N4DS code S30.G01.00.003 - Prenom de l'individu => prenom 1.
        /// </summary>
        internal const string PrenomEmploye = "S30.G01.00.003";

        /// <summary>
        /// N4DS code S30.G01.00.019 - Matricule de l'employé dans la société.
        /// </summary>
        internal const string MatriculeSocEmploye = "S30.G01.00.019";

        /// <summary>
        /// N4DS code S40.G10.00.019 - Matricule de l'employé dans l'établissement.
        /// </summary>
        internal const string MatriculeEtabEmploye = "S40.G10.00.019";

        /// <summary>
        /// N4DS code S41.G01.01.001 - Code operateur.
        /// </summary>
        internal const string CodeOps1 = "S41.G01.01.001";

        /// <summary>
        /// N4DS code S44.G03.05.001 - Code operateur.
        /// </summary>
        internal const string CodeOps2 = "S44.G03.05.001";

        /// <summary>
        /// N4DS code S45.G05.00.005 - Code operateur.
        /// </summary>
        internal const string CodeOps3 = "S45.G05.00.005";

        /// <summary>
        /// N4DS code S80.G01.01.001 - Code operateur.
        /// </summary>
        internal const string CodeOps4 = "S80.G01.01.001";

        /// <summary>
        /// N4DS code S80.G01.02.001 - Code operateur.
        /// </summary>
        internal const string CodeOps5 = "S80.G01.02.001";

        /// <summary>
        /// N4DS code S48.G55.00.002.002 - Date de fin de contrat.
        /// </summary>
        internal const string DateFinContratEmploye = "S48.G55.00.002.002";

        /// <summary>
        /// N4DS code S90.G01.00.001 - Nombre de rubriques.
        /// </summary>
        internal const string NombreRubriques = "S90.G01.00.001";

        /// <summary>
        /// N4DS code S80.G01.00.001.002 Code Final.
        /// </summary>
        internal const string BaliseFinalEmploye = "S80.G01.00.001.002";

        /// <summary>
        /// N4DS field CodeOps.
        /// </summary>
        internal const string CodeOps = "CodeOps";

        /// <summary>
        /// N4DS field NbEntreprise.
        /// </summary>
        internal const string NbEntreprise = "NbEntreprise";

        /// <summary>
        /// N4DS nature AED.
        /// </summary>
        internal const int NatureAed = 15;

        /// <summary>
        /// N4DS nature cnav.
        /// </summary>
        internal const int NatureCnav = 2;

        /// <summary>
        /// N4DS nature cotisation honoraire.
        /// </summary>
        internal const int NatureHonor = 12;

        /// <summary>
        /// N4DS nature cotisation btp.
        /// </summary>
        internal const int NatureBtp = 4;

        /// <summary>
        /// N4DS nature cotisation agirc.
        /// </summary>
        internal const int NatureAgirc = 7;

        /// <summary>
        /// N4DS nature cotisation net to imposable.
        /// </summary>
        internal const int NatureNetE = 8;

        /// <summary>
        /// Pattern date.
        /// </summary>
        internal const string PatternDate = "dd-MM-YYYY";

        /// <summary>
        /// Pattern getValue.
        /// </summary>
        internal const string PatternGetValue = @",'(.*)'";

        #endregion

        #region Methods

        /// <summary>
        /// ChangeTextValue.
        /// It doesn't work more than 2 SxxGxx existing in the text.
        /// But this case willn't be happend.
        /// </summary>
        /// <param name="text">Text.</param>
        /// <param name="sxxGxx_code">Code.</param>
        /// <param name="newvalue">Value.</param>
        /// <returns>Text.</returns>
        internal static string ChangeTextValue(string text, string sxxGxx_code, string newvalue)
        {
            int sxxGxx_codeBegin = text.IndexOf(sxxGxx_code);
            if (sxxGxx_codeBegin != -1)
            {
                // The value is expected as code,'value' followed by CR. The +2 skips the comma and
                // opening quote, so valueBegin is the first character of the value.
                int valueBegin = sxxGxx_codeBegin + (sxxGxx_code.Length + 2);
                // For a code of length 14 found at index 0, the value starts at 16 and the closing
                // quote is searched from 16. If no closing "'\r" is found, IndexOf returns -1 and
                // the length turns negative.
                int valueLength = text.IndexOf("'\r", sxxGxx_codeBegin + (sxxGxx_code.Length + 2)) - (sxxGxx_codeBegin + (sxxGxx_code.Length + 2));

                // valueBegin - 1 keeps everything up to the comma and drops the old opening quote.
                // The +1 skips the old closing quote, so the CR and the rest of the text stay in
                // place.
                return text.Substring(0, valueBegin - 1) + "'" + newvalue + "'" + text.Substring(valueBegin + valueLength + 1);
            }

            // A missing code gives null rather than the unchanged text, so callers must not assign
            // the result back blindly.
            return null;
        }

        /// <summary>
        /// Get a n4ds element.
        /// </summary>
        /// <param name="doc">Doc.</param>
        /// <param name="codeRubrique">CodeRubrique field.</param>
        /// <param name="errorContainer">Error container.</param>
        /// <returns>Value.</returns>
        public static string Get_First_SxxGxx_Value(string doc, string codeRubrique, System.Text.StringBuilder errorContainer)
        {
            string value = null;

            // The first textual match wins, including a match inside a longer code that shares the
            // same prefix. Callers should pass codes that are not prefixes of earlier lines.
            int startpos = doc.IndexOf(codeRubrique);
            if (startpos != -1)
            {
                startpos += codeRubrique.Length + 2; // 2 for ',''
                // Lines must end in CRLF. With LF-only text IndexOf returns -1, the length goes
                // negative and Substring throws.
                int length = doc.IndexOf("'\r\n", startpos) - startpos;
                value = doc.Substring(startpos, length);
            }

            // The message is added only when the code is absent. An empty value ('') returns an
            // empty string and adds no error.
            if (value == null && errorContainer != null)
            {
                errorContainer.Append("Le champ ");
                errorContainer.Append(codeRubrique);
                errorContainer.Append(" n'a pas été trouvé.");
            }

            return value;
        }

        /// <summary>
        /// Get a n4ds element.
        /// </summary>
        /// <param name="doc">Doc.</param>
        /// <param name="codeRubrique">Code rubrique.</param>
        /// <returns>Value.</returns>
        public static string Get_First_SxxGxx_Value(string doc, string codeRubrique)
        {
            // Passing a null container means a missing code is reported only through the null
            // return.
            return Get_First_SxxGxx_Value(doc, codeRubrique, null);
        }

        /// <summary>
        /// Get_All_SxxGxx_UniqueValue (for only one iteration).
        /// </summary>
        /// <param name="doc">DOC.</param>
        /// <param name="SxxGxx_code">Field SxxGxx_code.</param>
        /// <returns>ValuesList.</returns>
        public static List<string> Get_All_SxxGxx_UniqueValue(string doc, string SxxGxx_code)
        {
            List<string> values = new List<string>();

            // The code is used as a regex pattern without escaping, so its dots match any
            // character. The greedy (.*) stops only at the last quote on the line, because . does
            // not cross a newline.
            Regex regex = new Regex(SxxGxx_code + N4dsHelper.PatternGetValue, RegexOptions.Compiled);
            foreach (Match l in regex.Matches(doc))
            {
                // Duplicates are dropped, and the values keep the order of their first appearance.
                if (!values.Contains(l.Groups[1].Value))
                {
                    values.Add(l.Groups[1].Value);
                }
            }

            return values;
        }

        /// <summary>
        /// Get_All_SxxGxx_Value (for all iteration).
        /// </summary>
        /// <param name="doc">DOC.</param>
        /// <param name="SxxGxx_code">Field SxxGxx_code.</param>
        /// <returns>ValuesList.</returns>
        public static List<string> Get_All_SxxGxx_Value(string doc, string SxxGxx_code)
        {
            List<string> values = new List<string>();

            Regex regex = new Regex(SxxGxx_code + N4dsHelper.PatternGetValue, RegexOptions.Compiled);
            // Unlike the unique variant, every occurrence is kept, duplicates included, in
            // document order.
            foreach (Match l in regex.Matches(doc))
            {
                values.Add(l.Groups[1].Value);
            }

            return values;
        }

        #endregion
    }
}
