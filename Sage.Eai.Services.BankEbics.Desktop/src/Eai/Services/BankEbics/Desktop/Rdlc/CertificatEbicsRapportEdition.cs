/*
 * Report edition for a single certificate. The constructor loads rdlc\<title> under the
 * installation folder through LoadReport, so landscape is detected, and binds the rapport as a
 * one-item list.
 */
using Microsoft.Reporting.WinForms;
using System.Collections.Generic;
using System.IO;
using Ubiquis.Kernel.Core;

namespace Eai.Services.BankEbics.Desktop.Rdlc
{
    public class CertificatEbicsRapportEdition : Edition
    {
        private string[] _listSousRapport;

        public CertificatEbicsRapportEdition(CertificatEbicsRapport rapport, string title)
        {
            string rdlcDir = Path.Combine(UbiApplicationData.InstallationFolder, "rdlc");
            LoadReport(Path.Combine(rdlcDir, title));
            Report.DisplayName = title;

            List<CertificatEbicsRapport> listSource = new List<CertificatEbicsRapport>();
            listSource.Add(rapport);
            // The data source name must match the dataset name declared in the RDLC file.
            Report.DataSources.Add(new ReportDataSource("CertificatEbicsRapport", listSource));
        }
    }
}
