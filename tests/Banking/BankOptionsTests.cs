using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using Mono.Data.Sqlite;
using Eai.PortalStandIn;
using Eai.Services.BankEbics.Desktop;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using BkEBankVisuel = Eai.Services.BankEbics.Desktop.BkEBankVisuel;
using Xunit;
using static Eai.Tests.Banking.BankPageTests;
using static Eai.Tests.Desktop.DesktopApp;

namespace Eai.Tests.Banking
{
    /// <summary>The banking tab of the options (own certificates, bank directory, Telbac), the export of a bank's certificates, the banking portal page.</summary>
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
                Play( () => BankDesk.Call( tab, "_btnGenererClef_Click", tab, EventArgs.Empty ), (Named( "UbiWizardDialog" ), f =>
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
                Play( () => BankDesk.Call( tab, "_btnCertA005_Click", tab, EventArgs.Empty ), (Named( "BkEBankCertificatVisuel" ), f =>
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
            Play( () => BankDesk.Call( Page, "_exportCertificatBank" ), (Named( "BkEExportCertificatBanque" ), f =>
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
                              Play( () => BankDesk.Call( tab, "_btnPreparametrage_Click", tab, EventArgs.Empty ), Answer() ) );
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
    
        /// <summary>
        /// The Telbac database (SQLite, reached through ODBC under the data source name "Telbac" that the test run's
        /// odbc.ini declares): a bank whose X25 number is in the bank directory, its services, a session running one of them.
        /// </summary>
        static void TelbacDatabase()
        {
            var database = Path.Combine( ShellData.Root, "telbac.db" );
            File.Delete( database );
            using( var connection = new SqliteConnection( "Data Source=" + database ) )
            {
                connection.Open();
                using( var command = connection.CreateCommand() )
                {
                    command.CommandText =
                        "CREATE TABLE Banque (MnemoniqueBanque TEXT, NomBanque TEXT, NumeroX25Serveur TEXT);"
                        + "CREATE TABLE Service (MnemoniqueBanque TEXT, NomService TEXT, TypeVisualisation TEXT, Test TEXT, CarteAppelService TEXT, NomFichier TEXT);"
                        + "CREATE TABLE Session (NomSession TEXT, NbreRepetition INTEGER, HeureDebut TEXT, HeureFin TEXT);"
                        + "CREATE TABLE LienSessionService (NomSession TEXT, MnemoniqueBanque TEXT, NomService TEXT, NumSeq INTEGER);"
                        + "CREATE TABLE Sauvegarde (NomFichier TEXT, DateSauvegarde TEXT);"
                        + "INSERT INTO Banque VALUES ('BNPX', 'Banque de Telbac', '19601010155');"
                        + "INSERT INTO Service VALUES ('BNPX', 'Relevés Telbac', 'Relevé de compte', '0', 'RPARTTELBUSERTELB', '/tmp/releves-telbac.txt');"
                        + "INSERT INTO Service VALUES ('BNPX', 'Virements Telbac', 'Virement', '0', 'APARTTELBUSERTELB', '/tmp/virements-telbac.txt');"
                        + "INSERT INTO Session VALUES ('Nuit Telbac', 3, '22:00:00', '23:30:00');"
                        + "INSERT INTO LienSessionService VALUES ('Nuit Telbac', 'BNPX', 'Relevés Telbac', 1);";
                    command.ExecuteNonQuery();
                }
            }
            File.WriteAllText( Path.Combine( BankData.Folder( "" ), "Annuaire.xml" ),
                               "<BanquesEbics><Banque><Nom>Banque de Telbac</Nom><ServiceUrl>https://ebics.telbac.example/ebics</ServiceUrl><Host Id=\"TELBHOST\"/>"
                               + "<BanqueEtebac3><NumeroX25>196010101</NumeroX25><IsPartnerId>true</IsPartnerId><PosDepPartnerId>1</PosDepPartnerId><PosArrPartnerId>9</PosArrPartnerId>"
                               + "<IsUserId>true</IsUserId><PosDepUserId>9</PosDepUserId><PosArrUserId>17</PosArrUserId></BanqueEtebac3></Banque></BanquesEbics>" );
        }

        [Fact]
        public void Telbac_BanksServicesAndSessionsAreImportedFromItsDatabase()
        {
            var manager = BankData.Manager;
            TelbacDatabase();
            var tab = Tab();
            Assert.True( Get<Button>( tab, "_btnAssistantTelbac" ).Enabled );
            Play( () => BankDesk.Call( tab, "_btnAssistantTelbac_Click", tab, EventArgs.Empty ), (Named( "UbiWizardDialog" ), f =>
            {
                Click( f, "_buttonNext" );
                var tree = Get<TreeView>( Get<Control>( f, "_current" ), "_treeViewBanqueServiceTelbac" );
                Assert.Equal( new[] { "Banque de Telbac", "Nuit Telbac" }, tree.Nodes[0].Nodes.Cast<TreeNode>().Select( n => n.Nodes[0].Text ) );
                Click( f, "_buttonNext" );
                Click( f, "_buttonNext" );
                Click( f, "_buttonFinish" );
            }) );
            BankData.Reload();
            var bank = manager.GetBankEbicsByBankName( "Banque de Telbac" );
            Assert.Equal( new[] { "BNPX", "TELBHOST", "https://ebics.telbac.example/ebics", "PARTTELB", "USERTELB" },
                          new[] { bank.CodeBank, bank.HostID, bank.UrlBank, bank.PartnerID, bank.UserID } );
            Assert.Equal( new[] { "Relevés Telbac/Relevé de compte/Reception", "Virements Telbac/Remise de virement domestique (160 car.)/Emission" },
                          bank.ServiceBank.Select( s => s.NomService + "/" + s.TypeService + "/" + ( s.Mode == BkETypeSens.Reception ? "Reception" : "Emission" ) ).OrderBy( t => t ) );
            var session = manager.GetSessions( "NomSession = 'Nuit Telbac'", null, null ).Single();
            Assert.Equal( new[] { "3", "22:00:00", "23:30:00", "Relevés Telbac" },
                          new[] { session.NbTentative.ToString(), session.HeureDeb.ToString(), session.HeureFin.ToString(), session.SessionService.Single().NomService } );

            // A service and a link added to that bank and session, then cancelled, leave the grids' sources.
            using( var connection = new SqliteConnection( "Data Source=" + Path.Combine( ShellData.Root, "telbac.db" ) ) )
            {
                connection.Open();
                using( var command = connection.CreateCommand() )
                {
                    command.CommandText = "INSERT INTO Service VALUES ('BNPX', 'Prélèvements Telbac', 'Relevé de compte', '0', 'RPARTTELBUSERTELB', '/tmp/prelevements-telbac.txt');"
                                          + "INSERT INTO LienSessionService VALUES ('Nuit Telbac', 'BNPX', 'Prélèvements Telbac', 2);";
                    command.ExecuteNonQuery();
                }
            }
            var binding = Page.DataBinding;
            string[] Added() => binding.ServiceDataSource.Cast<EaiGridRow>().Select( r => ( (BkEServiceBank)r.UnderlyingObject ).NomService )
                                       .Concat( binding.SessionServiceDataSource.Cast<EaiGridRow>().Select( r => ( (BkESessionService)r.UnderlyingObject ).NomService ) )
                                       .Where( n => n == "Prélèvements Telbac" ).ToArray();
            Play( () => BankDesk.Call( tab, "_btnAssistantTelbac_Click", tab, EventArgs.Empty ), (Named( "UbiWizardDialog" ), f =>
            {
                Click( f, "_buttonNext" );
                Click( f, "_buttonNext" );
                Assert.Equal( 2, Added().Length );
                Click( f, "_buttonCancel" );
            }) );
            Assert.Empty( Added() );
        }
    
        [Fact]
        public void BankingPortalPage_PostsTheAccountToThePortalsFluxAddress()
        {
            var service = Service;
            var shared = ShellData.Shared;
            var server = new PortalServer( 0 );
            server.Start();
            server.AddAccount( "client42", "s3cret", "compta@client42.fr" );
            var configuration = shared.LoadConnexionConfiguration();
            var portal = configuration.DeclarationSageUrl;
            try
            {
                shared.CreatePortalLogin( null, "client42", "s3cret", true );
                configuration.DeclarationSageUrl = server.PortalUrl;
                shared.SaveConnexionConfiguration( configuration );
                shared.TestConnectionSagePortal( configuration, shared.GetAuthorizationPortalLogin() );
                service.InitAuthorizationPortalUrl();
                Desktop.DesktopApp.Form.activatePage( StandardPageEnum.AdministrationPortail );
                var page = Assert.IsType<EaiNavigationPage>( Desktop.DesktopApp.Form.CurrentPage );
                Assert.Equal( new[] { BankEbicsCapabilities.Instance.AuthorizationPortalName, server.Url + "/ebics", "login=client42&password=s3cret" },
                              new[] { page.TextTitle, page.DefaultUrl, page.DefaultPostData } );
                var browser = Get<AxSHDocVw.AxWebBrowser>( page, "_axWebBrowserGate" );
                Assert.Equal( server.Url + "/ebics", browser.LocationURL );
                Assert.Contains( "formulaire envoyé par POST", Get<LinkLabel>( browser, "address" ).Text );
                using( var client = new WebClient() )
                {
                    client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    Assert.Contains( "Compte client42 : abonnement bancaire SubscriberRequired", client.UploadString( page.DefaultUrl, page.DefaultPostData ) );
                }
            }
            finally
            {
                server.Stop();
                shared.DeleteLogin( Eai.Shell.Model.Services.ServiceCapabilities.Instance.AuthorizationPortalName );
                configuration = shared.LoadConnexionConfiguration();
                configuration.DeclarationSageUrl = portal;
                configuration.EbicsFluxUrl = null;
                shared.SaveConnexionConfiguration( configuration );
                service.InitAuthorizationPortalUrl();
            }
        }
    }
}
