using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Eai.PortalStandIn;
using Eai.Services.BankEbics.Desktop;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;
using BkEBankVisuel = Eai.Services.BankEbics.Desktop.BkEBankVisuel;
using Xunit;
using static Eai.Tests.Banking.BankPageTests;
using static Eai.Tests.Desktop.DesktopApp;

namespace Eai.Tests.Banking
{
    /// <summary>The banking tab of the options, the user's own certificates and the export of a bank's.</summary>
    [Collection( "shell" )]
    public class BankOptionsTests
    {
        static BankTabOption Tab() => (BankTabOption)Page.GetConfigurationPage( 0 );

        [Fact]
        public void OwnCertificates_AreMadeWithTheOptionsWizard_ViewedAndKept_AndABanksCertificatesExported()
        {
            // The preferences are read once the program's settings are the test's (the banking page opens them).
            var tab = Tab();
            var defaults = new[] { EaiPreferences.DefaultCertificatAuthentification, EaiPreferences.DefaultCertificatEncryption, EaiPreferences.DefaultCertificatSignataire };
            var name = "Propre " + Guid.NewGuid().ToString( "N" ).Substring( 0, 8 );
            try
            {
                Play( () => Call( tab, "_btnGenererClef_Click", tab, EventArgs.Empty ), (Named( "UbiWizardDialog" ), f =>
                {
                    Click( f, "_buttonNext" );
                    var page = Get<Control>( f, "_current" );
                    Type( page, "_nomAuth", name + " X002" );
                    Type( page, "_nomEncr", name + " E002" );
                    Type( page, "_nomSign", name + " A005" );
                    Type( page, "_organisation", "Acme" );
                    Get<CheckBox>( page, "_checkBoxSetDefaultCertificat" ).Checked = true;
                    Click( f, "_buttonNext" );
                    Click( f, "_buttonFinish" );
                }) );
                Assert.StartsWith( "CN=" + name + " A005/", Get<Control>( tab, "_labelCertA005" ).Text );
                Assert.True( tab.SavePage() );
                var store = new X509Store( "My" );
                store.Open( OpenFlags.ReadOnly );
                var signature = store.Certificates.Cast<X509Certificate2>().Single( c => c.SerialNumber == EaiPreferences.DefaultCertificatSignataire );
                store.Close();
                Assert.Equal( "CN=" + name + " A005", signature.Subject.Split( ',' ).Last().Trim() );

                tab = Tab();
                Play( () => Call( tab, "_btnCertA005_Click", tab, EventArgs.Empty ), (Named( "BkEBankCertificatVisuel" ), f =>
                {
                    Assert.Contains( signature.SerialNumber, Get<TextBox>( f, "_textDetail" ).Text );
                    Click( f, "_btnOk" );
                }) );
            }
            finally
            {
                EaiPreferences.DefaultCertificatAuthentification = defaults[0];
                EaiPreferences.DefaultCertificatEncryption = defaults[1];
                EaiPreferences.DefaultCertificatSignataire = defaults[2];
            }

            var bank = BankData.CreateBank( "HOSTEXP" );
            Page.DataBinding.UpdateDataSource( "Bank", bank, null, Page.DataBinding.BankDataSource, null );
            var grid = Show( BkEBankEbicsStringsBase.NomSousGrpBanque );
            Select( grid, bank );
            var folder = Path.Combine( Path.GetTempPath(), "export-" + Guid.NewGuid() );
            Play( () => Call( Page, "_exportCertificatBank" ), (Named( "BkEExportCertificatBanque" ), f =>
            {
                Type( f, "_txtDossier", folder );
                Click( f, "_btnExporter" );
            }), Answer() );
            Assert.Equal( new[] { BankData.Certificates[0].SerialNumber, BankData.Certificates[2].SerialNumber, BankData.Certificates[1].SerialNumber },
                          new[] { "A005", "E002", "X002" }.Select( r => new X509Certificate2( Path.Combine( folder, "HOSTEXP_USER1_" + r + ".cer" ) ).SerialNumber ) );
        }

        [Fact]
        public void BankingOptions_AreKeptAfterReopening_AndPreParametrageBringsTheDirectoryAndTypesFromThePortal()
        {
            var tab = Tab();
            Type( tab, "_txtJournal", "45" );
            Get<CheckBox>( tab, "_chkImpression" ).Checked = true;
            Assert.False( tab.IsErrorOnPage() );
            tab.SavePage();
            tab = Tab();
            Assert.Equal( "45", Get<TextBox>( tab, "_txtJournal" ).Text );
            Assert.True( Get<CheckBox>( tab, "_chkImpression" ).Checked );
            Type( tab, "_txtSauve", "trente" );
            Assert.Equal( new[] { BkEBankEbicsStringsBase.ErrorDigitSauvegarde }, Play( () => Assert.True( tab.IsErrorOnPage() ), Answer() ) );

            var server = new PortalServer( 0 );
            server.Start();
            server.AddFile( "Annuaire.xml", Encoding.UTF8.GetBytes( "<BanquesEbics><Banque><Nom>Banque de l'annuaire</Nom><ServiceUrl>https://ebics.annuaire.example/ebics</ServiceUrl>"
                                                                   + "<Host Id=\"ANNUHOST\"/></Banque></BanquesEbics>" ) );
            server.AddFile( "TypeServiceGenerique.xml", Encoding.UTF8.GetBytes( "<BkETypeServiceStandards xmlns=\"http://sage.com/SagePortal/V3.0/\"><ListType><BkETypeServiceStandard>"
                                                                                + "<TypeEbics>camt.054.annuaire</TypeEbics><CodeBic>ZZZZZZZZ</CodeBic><TypeMDP>AVIS</TypeMDP><NommageMDP>AVIS</NommageMDP>"
                                                                                + "<TypeFichier>XML</TypeFichier><TypeLibelle>Avis d'opéré</TypeLibelle><Sens>Retour</Sens><TypeNorme>Xml</TypeNorme>"
                                                                                + "</BkETypeServiceStandard></ListType></BkETypeServiceStandards>" ) );
            EaiPreferences.ProxyUrl = server.Url;
            try
            {
                Assert.Equal( new[] { "L'intégration des paramètres EBICS s'est déroulée avec succès." },
                              Play( () => Call( tab, "_btnPreparametrage_Click", tab, EventArgs.Empty ), Answer() ) );
                Assert.Equal( "Avis d'opéré", BankData.TypeFichier( "camt.054.annuaire" ).Libelle );

                Play( () => new BkEBankVisuel( BankData.Manager, Guid.Empty, Page.DataBinding, Page ).ShowDialog(), (Named( "BkEBankVisuel" ), f =>
                {
                    var general = Get<BkEBankVisuelRensGeneral>( f, "_bkEBankVisuelRensGeneral" );
                    Play( () => Click( general, "_btnAnnuaire" ), (f2 => f2.Controls.OfType<ListBox>().Any(), d =>
                    {
                        var list = d.Controls.OfType<ListBox>().Single();
                        list.SelectedIndex = 0;
                        d.DialogResult = DialogResult.OK;
                    }) );
                    Assert.Equal( "Banque de l'annuaire", general.Nom );
                    var ids = Get<BkEBankVisuelRensIdEbics>( f, "_bkEBankVisuelRensIdEbics" );
                    Assert.Equal( new[] { "ANNUHOST", "https://ebics.annuaire.example/ebics" }, new[] { ids.HostID, ids.Url } );
                    f.DialogResult = DialogResult.Cancel;
                }) );
            }
            finally
            {
                EaiPreferences.ProxyUrl = "";
                server.Stop();
            }
        }
    }
}
