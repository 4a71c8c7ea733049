/*
 * Builds the signature-proof report. The constructor loads SignaturePreuve.rdlc from the rdlc
 * folder under the installation folder, binds the signature blocks as the PreuveEbics data source,
 * and sets the header parameters from the SignatureFichier fields. Loading through the base
 * LoadReport lets the base class switch to landscape from the report width before any rendering;
 * printing and export then use the base class methods.
 */
using Ubiquis.Kernel.Core;
using Microsoft.Reporting.WinForms;
using System.IO;

namespace Eai.Services.BankEbics.Desktop.Rdlc
{
    /// <summary>
    /// <para> Gere l'impression de la page de rapport de preuve de signature.</para>
    /// <para> Cette classe est instanciee a partir de la fenetre demandant a l'utilisateur
    /// les informations pour son rapport.</para>
    /// </summary>
    internal class SignaturePreuveHelper : EditionWithRepeat
    {
        private SignataireFichier[] _signe;
        /// <summary>
        /// <para>Constructeur principal.</para>
        /// </summary>
        public SignaturePreuveHelper(SignatureFichier signe)
        {
            // dossier du repertoire d'execution.
            string dossier = Path.Combine(UbiApplicationData.InstallationFolder, "rdlc");

            // LoadReport reads the report's Width element, and a whole-centimetre width above 21
            // turns on landscape output.
            base.LoadReport(System.IO.Path.Combine(dossier, "SignaturePreuve.rdlc"));
            Report.DisplayName = "1";

            // Copies Blocks into an array sized from Count for use as the data source; with no
            // blocks the array is empty.
            SignataireFichier[] signataires = new SignataireFichier[signe.Blocks.Count];
            int i = 0;
            foreach (SignataireFichier s in signe.Blocks)
            {
                signataires[i++] = s;
            }
            // The name PreuveEbics has to match the dataset name in the report definition.
            Report.DataSources.Add(new ReportDataSource("PreuveEbics", signataires));

            // Each name has to match a parameter declared in SignaturePreuve.rdlc.
            Report.SetParameters(new[] { new ReportParameter("Banque", signe.Banque),
                                 new ReportParameter("Service", signe.Service),
                                 new ReportParameter("PartnerID", signe.PartnerId),
                                 new ReportParameter("HostID", signe.HostId),
                                 new ReportParameter("TypeFichier", signe.TypeFile),
                                 new ReportParameter("FichierTransmis", signe.FichierSigne),
                                 new ReportParameter("ReferenceTransac", signe.TransactionId),
                                 new ReportParameter("ReferenceOrder", signe.OrderId),
                                 new ReportParameter("FichierSauvegarder", signe.FichierSauvegarder),
                                 new ReportParameter("DateTransport", signe.DateEnvoi),
                                 new ReportParameter("Nonce", signe.Nonce) });
        }
    }
}
