using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Eai.PortalStandIn;
using Eai.Services.BankEbics.Adaptor;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.Desktop;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Protocol;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Eai.Tests.Desktop;
using iTextSharp.text.pdf;
using Janus.Windows.GridEX;
using Sage.Ebics.Internal;
using Ubiquis.Kernel.DateTime;
using Xunit;
using static Eai.Tests.Banking.BankData;

namespace Eai.Tests.Banking
{
    /// <summary>The exchanges with the bank as the banking page runs them, its signatures, proofs, file views and orders.</summary>
    [Collection( "shell" )]
    public class ExchangeTests
    {
        /// <summary>A bank whose keys are exchanged with the bank stand-in.</summary>
        static BkEBankEbics Ready( string hostId )
        {
            var bank = CreateBank( hostId );
            bool chain = false;
            var label = "";
            Manager.ImplementEbicsContextInitialisation( bank, new[] { "A001", "A002", "A003" }, SignatureCertificate, ref chain, ref label );
            return bank;
        }

        static BkEServiceBank Sending( BkEBankEbics bank, string name, string content )
        {
            var file = Path.Combine( Folder( bank.HostID ), name );
            File.WriteAllText( file, content );
            return bank.CreateServiceBank( name, "Remise de virements SEPA", file, "pain.001.001.03", false, BkETypeSens.Emission, "REVIRE", false, TypeFichier( "pain.001.001.03" ), false, false, 1, false );
        }

        /// <summary>The portal stand-in with the banking right given, and the portal login, for the time of a test.</summary>
        sealed class Portal : IDisposable
        {
            public readonly PortalServer Server = new PortalServer( 0 );
            readonly string[] _urls;

            public Portal( EbicsRightState right )
            {
                Server.Start();
                Server.AddAccount( "client42", "s3cret", "compta@client42.fr" );
                Server.SetEbicsRight( "client42", right );
                ShellData.Shared.CreatePortalLogin( null, "client42", "s3cret", true );
                var configuration = ShellData.Shared.LoadConnexionConfiguration();
                _urls = new[] { configuration.DeclarationSageUrl, configuration.EbicsDeclarationUrl };
                configuration.DeclarationSageUrl = configuration.EbicsDeclarationUrl = Server.PortalUrl;
                ShellData.Shared.SaveConnexionConfiguration( configuration );
                BankEbicsCapabilities.Instance.DroitAbonnement = null;
            }

            public void Dispose()
            {
                Server.Stop();
                BankEbicsCapabilities.Instance.DroitAbonnement = null;
                ShellData.Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
                var configuration = ShellData.Shared.LoadConnexionConfiguration();
                configuration.DeclarationSageUrl = _urls[0];
                configuration.EbicsDeclarationUrl = _urls[1];
                ShellData.Shared.SaveConnexionConfiguration( configuration );
            }
        }

        static BkEHistoriqueConnexion Last( BkEServiceBank service ) => Manager.GetAllHistoriqueConnexions().Last( h => h.InstanceIdService == service.InstanceId );

        /// <summary>The text a PDF shows (its pages' text operands).</summary>
        static string PdfText( string file )
        {
            var reader = new PdfReader( file );
            return string.Concat( Enumerable.Range( 1, reader.NumberOfPages ).Select( p => Encoding.GetEncoding( 1252 ).GetString( reader.GetPageContent( p ) ) ) );
        }

        static void Until( Func<bool> done ) => DesktopApp.Pump( done, 15 );

        [Fact]
        public void Keys_OfABankAndOfItsSignatory_AreExchangedFromThePage_AndTheCertificateLetterIsAPdf()
        {
            var bank = CreateBank( "HOSTCLES" );
            var page = BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpBanque );
            BankDesk.Select( page, bank );
            var texts = DesktopApp.Play( () => BankDesk.Call( page, "_btnInit_Click", page, EventArgs.Empty ), DesktopApp.Answer() );
            Assert.Contains( "000000", texts.Single() );
            Assert.Equal( BkEBankState.COMPLETE, bank.StatusBank );
            Assert.Contains( "HOSTCLES E002", bank.CertificatX509BankE002.Issuer );
            Assert.True( File.Exists( Path.Combine( new EbicsBank( "HOSTCLES" ).UserFolder( "PARTNER1", "USER1" ), "A005.cer" ) ) );

            var signataire = Manager.CreateSignataire( "ksignataire", "CN=Karl Signataire", Certificates[0].SerialNumber, DateTime.Now.AddYears( 1 ).ToString(), Certificates[0].Issuer, "" );
            var link = Manager.CreateBankSignataire( bank, signataire, "KSIGN", BkEBankState.RIEN, "", "", "", "", null, null );
            page = BankDesk.Page( BkEBankEbicsStringsBase.NomGrpSignataire );
            BankDesk.Select( page, signataire );
            BankDesk.Select( page, link, "_gridEXSousListe" );
            DesktopApp.Play( () => BankDesk.Call( page, "_initialiseBanque" ), DesktopApp.Answer() );
            Assert.True( File.Exists( Path.Combine( new EbicsBank( "HOSTCLES" ).UserFolder( "PARTNER1", "KSIGN" ), "A005.cer" ) ) );

            var value = (BkCertificatValue)Manager.GetCertificat( bank.CertificatX509_A005.SerialNumber, bank.CertificatX509_A005.Store );
            var dialog = new BkEBankCertificatVisuel( DateTime.Now, bank.HostID, bank.Nom, bank.UserID, bank.PartnerID, "", false, X509KeyUsageFlags.NonRepudiation, value, Manager, true );
            // No viewer opens a PDF here: once the letter is written, its failure is passed on.
            var error = Assert.Throws<System.Reflection.TargetInvocationException>( () => BankDesk.Call( dialog, "_btnLettre_Click", dialog, EventArgs.Empty ) );
            Assert.IsType<System.ComponentModel.Win32Exception>( error.InnerException );
            var letter = PdfText( Directory.GetFiles( Folder( "Certificat" ), "-" + bank.Nom + "-*.pdf" ).Single() );
            Assert.Contains( "(HOSTCLES)", letter );
            Assert.Contains( "(PARTNER1)", letter );
        }

        [Fact]
        public void Receiving_WritesTheBanksFilesWhereTheServiceSays_AllOfThemOrThoseOfTheDatesAsked()
        {
            using var portal = new Portal( EbicsRightState.Ok );
            var bank = Ready( "HOSTRECU" );
            var download = Directory.CreateDirectory( new EbicsBank( "HOSTRECU" ).DownloadFolder( "camt.053" ) ).FullName;
            File.WriteAllText( Path.Combine( download, "1-ancien.txt" ), "ancien\r\n" );
            File.SetLastWriteTime( Path.Combine( download, "1-ancien.txt" ), DateTime.Now.AddDays( -20 ) );
            File.WriteAllText( Path.Combine( download, "2-recent.txt" ), "recent\r\n" );
            var service = bank.CreateServiceBank( "Relevés", "Relevé de compte", Path.Combine( Folder( "HOSTRECU" ), "releve.txt" ), "camt.053", false, BkETypeSens.Reception,
                                                  "RELEVE", false, TypeFichier( "camt.053" ), false, false, 0, false );
            var page = BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpServices );
            page.ActionTransmettre( new ArrayList { service }, BkEBankEbicsPage.EbicsPageName.service, false );
            Assert.Equal( BkEEtatTransfert.Transfert, Wait( Last( service ) ).EtatTransfert );
            Until( () => File.Exists( service.CheminFichier ) );
            Assert.Equal( "ancien\r\nrecent\r\n", File.ReadAllText( service.CheminFichier ) );

            page = BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpServices );
            BankDesk.Select( page, service );
            DesktopApp.Play( () => BankDesk.Call( page, "_actionTransmettreDate" ), ( DesktopApp.Named( "BkEFromToDlg" ), f =>
            {
                DesktopApp.Type( f, "_txtDeb", DateTime.Today.AddDays( -5 ).ToString( "dd/MM/yy" ) );
                DesktopApp.Click( f, "_btnOk" );
            } ) );
            var dated = Wait( Last( service ) );
            Assert.Equal( BkEEtatTransfert.Transfert, dated.EtatTransfert );
            Assert.Equal( DateTime.Today.AddDays( -5 ), dated.FromDate.ToDateTime() );
            // Polled while the transfer may still be writing the file.
            Until( () => { try { return File.ReadAllText( service.CheminFichier ) == "recent\r\n"; } catch( IOException ) { return false; } } );
            Assert.Equal( "recent\r\n", File.ReadAllText( service.CheminFichier ) );

            // A statement's accents stay as they came when its line ends are turned to CR LF.
            var latin1 = Encoding.GetEncoding( "iso-8859-1" );
            var statements = Directory.CreateDirectory( new EbicsBank( "HOSTRECU" ).DownloadFolder( "camt.xxx.cfonb120.stm" ) ).FullName;
            File.WriteAllBytes( Path.Combine( statements, "releve.txt" ), latin1.GetBytes( "0415 Libellé\n" ) );
            var cfonb = bank.CreateServiceBank( "Relevés CFONB", "Relevé de compte", Path.Combine( Folder( "HOSTRECU" ), "cfonb.txt" ), "camt.xxx.cfonb120.stm", false, BkETypeSens.Reception,
                                                "RELEVE", false, TypeFichier( "camt.xxx.cfonb120.stm" ), false, false, 0, false );
            page.ActionTransmettre( new ArrayList { cfonb }, BkEBankEbicsPage.EbicsPageName.service, false );
            Assert.Equal( BkEEtatTransfert.Transfert, Wait( Last( cfonb ) ).EtatTransfert );
            Until( () => File.Exists( cfonb.CheminFichier ) );
            Assert.Equal( "0415 Libellé\r\n", latin1.GetString( File.ReadAllBytes( cfonb.CheminFichier ) ) );
        }

        [Fact]
        public void Session_SendsItsServicesFiles_AndACommunicationCancelledWhileItWaitsIsNotSent()
        {
            using var portal = new Portal( EbicsRightState.Ok );
            var bank = Ready( "HOSTSESSION" );
            var now = Manager.CreateSession( "Tout de suite", 1, new UbiTime( DateTime.Today ), new UbiTime( DateTime.Today.AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ) ) );
            Manager.CreateSessionService( now, Sending( bank, "session.xml", "<Document>session</Document>" ), 1 );
            var page = BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpSession );
            page.ActionTransmettre( new ArrayList { now }, BkEBankEbicsPage.EbicsPageName.session, false );
            var sent = Wait( Manager.GetAllHistoriqueConnexions().Last( h => h.InstanceSession == now.InstanceId ) );
            Assert.Equal( BkEEtatTransfert.Transfert, sent.EtatTransfert );
            Assert.Single( Directory.GetFiles( new EbicsBank( "HOSTSESSION" ).UploadFolder, "*.pain.001.001.03" ) );
            // A window that runs past midnight (all day but the last minute) holds the present time.
            var night = Manager.CreateSession( "Nuit", 1, new UbiTime( DateTime.Now.AddMinutes( -1 ) ), new UbiTime( DateTime.Now.AddMinutes( -2 ) ) );
            Manager.CreateSessionService( night, Sending( bank, "nuit.xml", "<Document>nuit</Document>" ), 1 );
            BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpSession ).ActionTransmettre( new ArrayList { night }, BkEBankEbicsPage.EbicsPageName.session, false );
            Assert.Equal( BkEEtatTransfert.Transfert, Wait( Manager.GetAllHistoriqueConnexions().Last( h => h.InstanceSession == night.InstanceId ) ).EtatTransfert );

            var late = Manager.CreateSession( "Minuit", 1, new UbiTime( DateTime.Today.AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ) ), new UbiTime( DateTime.Today.AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ) ) );
            Manager.CreateSessionService( late, Sending( bank, "minuit.xml", "<Document>minuit</Document>" ), 1 );
            page = BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpSession );
            page.ActionTransmettre( new ArrayList { late }, BkEBankEbicsPage.EbicsPageName.session, false );
            var waiting = Manager.GetAllHistoriqueConnexions().Last( h => h.InstanceSession == late.InstanceId );
            Assert.Equal( BkEEtatTransfert.EnCours, waiting.EtatTransfert );
            page = BankDesk.Page( BkEBankEbicsStringsBase.NomGrpCommunication );
            BankDesk.Select( page, waiting );
            BankDesk.Call( page, "_btnAnnuler_Click", page, EventArgs.Empty );
            Thread.Sleep( 2000 );
            Assert.Equal( BkEEtatTransfert.Interrompu, waiting.EtatTransfert );
            Assert.Equal( "Arrêt utilisateur", waiting.LibelleErreur );
            // It no longer holds the queue of the transfers: the next one is sent.
            var next = Sending( bank, "ensuite.xml", "<Document>ensuite</Document>" );
            page.ActionTransmettre( new ArrayList { next }, BkEBankEbicsPage.EbicsPageName.service, false );
            Assert.Equal( BkEEtatTransfert.Transfert, Wait( Last( next ) ).EtatTransfert );
            Assert.Equal( 3, Directory.GetFiles( new EbicsBank( "HOSTSESSION" ).UploadFolder, "*.pain.001.001.03" ).Length );
        }

        /// <summary>Signs the service's file in the signature dialog as the signatory chosen, with the button given.</summary>
        static void SignInDialog( BkEBankEbicsPage page, BkEServiceBank service, string signataire, Func<BkESignaturePresentationControl, Button> button )
        {
            DesktopApp.Play( () => BankDesk.Call( page, "_afficheToSignDialog", service, null, null, null, null, null, "Signature", service.CheminFichier, false, Guid.Empty ),
                             ( DesktopApp.Named( "ChooseSignataireDlg" ), f =>
                             {
                                 DesktopApp.Get<ComboBox>( f, "_cbxSignataire" ).SelectedItem = signataire;
                                 DesktopApp.Click( f, "_btnOk" );
                             } ),
                             ( DesktopApp.Named( "BkESignaturePresentationDlg" ), f =>
                             {
                                 var control = DesktopApp.Get<BkESignaturePresentationControl>( f, "_bkESignaturePresentationControl" );
                                 Assert.Contains( "(" + service.NomService + ")", PdfText( control.UrlCmd ) );
                                 button( control ).PerformClick();
                             } ) );
        }

        static string Signatures( string hostId ) => string.Concat( Directory.GetFiles( new EbicsBank( hostId ).UploadFolder, "*.sig" ).Select( File.ReadAllText ) );

        [Fact]
        public void Signature_OfOneSignatoryWaitsForTheOther_BothAreSent_SignAndSendSendsAtOnce_AndTheProofIsAPdfOnTheProofPage()
        {
            using var portal = new Portal( EbicsRightState.Ok );
            var bank = Ready( "HOSTSIGNE" );
            bank.UpdateBankSignatureExterne( true, null );
            var error = "";
            var signataires = new[] { "Luc Premier", "Marc Second" }.Select( name =>
            {
                var certificate = Manager.CreateAndRecordCertificat( name, "Client SA", Sage.X509.CertificateUsage.ecuSigning, ref error );
                var signataire = Manager.CreateSignataire( name.Split( ' ' )[0].ToLower(), "CN=" + name, certificate.SerialNumber, DateTime.Now.AddYears( 1 ).ToString(), certificate.Issuer, "" );
                var link = Manager.CreateBankSignataire( bank, signataire, name.Split( ' ' )[1].ToUpper(), BkEBankState.RIEN, "", "", "", "", null, null );
                Manager.ImplementEbicsContextInitialisationSignataire( link, null, ref error );
                return signataire;
            } ).ToArray();
            var service = Sending( bank, "deux.xml", "<Document>à signer à deux</Document>" );
            service.CreateLinkToSignataire( signataires[0], signataires[1], "" );
            Manager.CreateServiceSignataire( signataires[1], service );
            var page = BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpServices );

            SignInDialog( page, service, "luc", c => c.BtnSign );
            var connexion = Last( service );
            Assert.Equal( BkEEtatTransfert.Preparer, connexion.EtatTransfert );
            Assert.False( Directory.Exists( new EbicsBank( "HOSTSIGNE" ).UploadFolder ) );

            page = BankDesk.Page( BkEBankEbicsStringsBase.NomGrpHistoriqueToSignature );
            BankDesk.Select( page, connexion );
            DesktopApp.Play( () => BankDesk.Call( page, "_actionSigner" ), ( DesktopApp.Named( "ChooseSignataireDlg" ), f =>
            {
                Assert.Equal( new object[] { "marc" }, DesktopApp.Get<ComboBox>( f, "_cbxSignataire" ).Items.Cast<object>() );
                // OK without a choice keeps the dialog open.
                DesktopApp.Click( f, "_btnOk" );
                Assert.Equal( DialogResult.None, f.DialogResult );
                DesktopApp.Get<ComboBox>( f, "_cbxSignataire" ).SelectedIndex = 0;
                DesktopApp.Click( f, "_btnOk" );
            } ) );
            var signature = Assert.IsType<BkESignaturePresentation>( DesktopApp.Form.CurrentPage );
            Assert.Contains( "Marc Second", PdfText( signature.UrlCmd ) );
            BankDesk.Call( signature, "_btnSign_Click", signature, EventArgs.Empty );
            Assert.Equal( BkEEtatTransfert.Transfert, Wait( connexion ).EtatTransfert );
            // Sent as "Lancer" sends it: the file leaves its folder.
            Until( () => !File.Exists( service.CheminFichier ) );
            Assert.False( File.Exists( service.CheminFichier ) );
            Assert.Contains( "<UserID>PREMIER</UserID>", Signatures( "HOSTSIGNE" ) );
            Assert.Contains( "<UserID>SECOND</UserID>", Signatures( "HOSTSIGNE" ) );

            // A second sending of the file, a second later: its backup is named after the second.
            Thread.Sleep( 1100 );
            File.WriteAllText( service.CheminFichier, "<Document>signé seul</Document>" );
            SignInDialog( page, service, "marc", c => c.BtnSignAndSend );
            Assert.Equal( BkEEtatTransfert.Transfert, Wait( Last( service ) ).EtatTransfert );
            Assert.Single( Last( service ).Signature );
            Assert.True( Manager.DeleteSignature( Last( service ).Signature[0] ) );

            page = BankDesk.Page( BkEBankEbicsStringsBase.NomGrpJournal );
            BankDesk.Select( page, connexion );
            BankDesk.Call( page, "_btnSignature_Click", page, EventArgs.Empty );
            var proof = Assert.IsType<BkESignaturePreuve>( DesktopApp.Form.CurrentPage );
            var text = PdfText( proof.UrlCmd );
            Assert.Contains( "(SignaturePreuve)", text );
            Assert.Contains( "(PREMIER)", text );
            Assert.Contains( "(SECOND)", text );
        }

        /// <summary>The text of the report the page shows for the selected file.</summary>
        static string ViewFile( BkEBankEbicsPage page )
        {
            string report = null;
            DesktopApp.Play( () => BankDesk.Call( page, "_btnViewFile_Click", page, EventArgs.Empty ), ( DesktopApp.Named( "Form" ), f =>
            {
                report = PdfText( f.Controls.OfType<AxSHDocVw.AxWebBrowser>().Single().LocationURL );
                f.Close();
            } ) );
            return report;
        }

        [Fact]
        public void TransferredAndSavedFiles_AreShownAsAReportOfTheirLines()
        {
            using var portal = new Portal( EbicsRightState.Ok );
            var bank = Ready( "HOSTVUE" );
            var service = Sending( bank, "vue.xml", "<Document><Montant>125,40</Montant><Beneficiaire>Durand</Beneficiaire></Document>" );
            var page = BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpServices );
            BankDesk.Select( page, service );
            var report = ViewFile( page );
            Assert.Contains( "(FichierBancaire)", report );
            Assert.Contains( "(Beneficiaire)", report );
            Assert.Contains( "(Durand)", report );

            page.ActionTransmettre( new ArrayList { service }, BkEBankEbicsPage.EbicsPageName.service, false );
            var sent = Wait( Last( service ) );
            page = BankDesk.Page( BkEBankEbicsStringsBase.NomGrpSauvegarde );
            BankDesk.Select( page, Manager.GetAllSauvegardes().Single( s => s.HistoriqueInstanceId == sent.InstanceId ) );
            Assert.Contains( "Durand", ViewFile( page ) );
        }

        static T Remote<T>( Func<T> call )
        {
            var task = System.Threading.Tasks.Task.Run( call );
            Until( () => task.IsCompleted );
            return task.Result;
        }

        [Fact]
        public void Orders_OfTheCommandLineAndOfAnotherProgram_RunTheirServices_ThenTheProgramCloses()
        {
            using var portal = new Portal( EbicsRightState.Ok );
            var bank = Ready( "HOSTORDRE" );
            // The orders run off the window's thread, which handles its messages meanwhile. Once an order of the command
            // line or of another program is done, the program closes itself: for the time of the test the window only
            // counts its closings.
            Assert.NotEqual( IntPtr.Zero, DesktopApp.Form.Handle );
            var closing = (FormClosingEventHandler)Delegate.CreateDelegate( typeof( FormClosingEventHandler ), DesktopApp.Form, "EaiMainForm_FormClosing" );
            var closings = 0;
            FormClosingEventHandler count = ( s, e ) => { closings++; e.Cancel = true; };
            DesktopApp.Form.FormClosing -= closing;
            DesktopApp.Form.FormClosing += count;
            try
            {
                var file = Sending( bank, "ligne.xml", "<Document>ligne de commande</Document>" );
                // The program opened on the banking service's pages.
                BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpServices );
                Remote( () => BankDesk.Call( DesktopApp.Form, "_executeCommandLine", "/F_\"" + file.CheminFichier + "\"" ) );
                Assert.Equal( BkEEtatTransfert.Transfert, Wait( Last( file ) ).EtatTransfert );
                Assert.Contains( "ligne de commande", string.Concat( Directory.GetFiles( new EbicsBank( "HOSTORDRE" ).UploadFolder, "*.pain.001.001.03" ).Select( File.ReadAllText ) ) );
                Until( () => closings == 1 );

                // Another program reaches the service's agent over TCP.
                var channel = new TcpChannel( new Hashtable { { "port", 0 }, { "name", "banking-tests" }, { "bindTo", "127.0.0.1" } }, null, null );
                ChannelServices.RegisterChannel( channel, false );
                var agent = (IEbicsAdaptorAgent)Activator.GetObject( typeof( IEbicsAdaptorAgent ), channel.GetUrlsForUri( IEbicsAdaptorAgentRegistration.Uri )[0] );
                var info = agent.GetBanque( bank.InstanceId.ToString() );
                Assert.Equal( ( "HOSTORDRE", bank.UrlBank ), ( info.HostId, info.Url ) );

                var paie = Sending( bank, "paie.xml", "<Document>virements de paie</Document>" );
                var id = Remote( () => agent.ExecuteTransfertPaie( new BankEbicsOrderPaie { CodeBic = "HOSTORDRE", ServiceType = "REVIRE", FileName = paie.CheminFichier } ) );
                Assert.Equal( BkEEtatTransfert.Transfert, Wait( Last( paie ) ).EtatTransfert );
                Assert.Equal( "paie.xml", agent.GetHistoriquesInfo( id.ToString() ).ListHistorique.Single().NomService );

                var session = Manager.CreateSession( "Fin de mois", 1, new UbiTime( DateTime.Today ), new UbiTime( DateTime.Today.AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ) ) );
                var service = Sending( bank, "fin.xml", "<Document>fin de mois</Document>" );
                Manager.CreateSessionService( session, service, 1 );
                Assert.Contains( agent.GetSessionsInfo().TabSession, s => s.NomSession == "Fin de mois" && s.ListeService.Single().NomService == "fin.xml" );
                id = Remote( () => agent.ExecuteTransfert( new BankEbicsOrder { OrderType = BkEBankEbicsOrderType.ExecuteSession, Parameter = "Fin de mois" } ) );
                Assert.Equal( BkEEtatTransfert.Transfert, Wait( Last( service ) ).EtatTransfert );
                Assert.Equal( "fin.xml", agent.GetHistoriquesInfo( id.ToString() ).ListHistorique.Single().NomService );
                Until( () => closings == 2 );
                Assert.Equal( 2, closings );
            }
            finally
            {
                DesktopApp.Form.FormClosing -= count;
                DesktopApp.Form.FormClosing += closing;
            }
        }

        [Fact]
        public void Start_SetsCommunicationsLeftUnfinishedInError()
        {
            var bank = CreateBank( "HOSTDEPART" );
            var service = Sending( bank, "depart.xml", "<Document>au départ</Document>" );
            var created = Manager.CreateHistoriqueConnexion( service, (BkESession)null, "Créée", service.CheminFichier, false, Guid.Empty );
            var ordered = Manager.CreateHistoriqueConnexion( service, (BkESession)null, "Commandée", service.CheminFichier, false, Guid.Empty );
            ordered.UpdateHistoriqueConnexion( service, BkEEtatTransfert.Cde, "", null, false, null, null );
            var sent = Manager.CreateHistoriqueConnexion( service, (BkESession)null, "Envoyée", service.CheminFichier, false, Guid.Empty );
            sent.UpdateHistoriqueConnexion( service, BkEEtatTransfert.Effectue, "000000", null, false, null, null );

            using( new BkEBankEbicsPage( BankDesk.Service, BkECacheContainer.MainManager ) )
            {
                Assert.Equal( BkEEtatTransfert.Err, created.EtatTransfert );
                Assert.Equal( BkEEtatTransfert.Err, ordered.EtatTransfert );
                Assert.Equal( BkEBankEbicsStringsBase.ErrorHistoryInvalideState, ordered.LibelleErreur );
                Assert.Equal( BkEEtatTransfert.Effectue, sent.EtatTransfert );
            }
        }

        [Fact]
        public void IncompleteBank_IsNotReadyForInitialisation_AndNothingIsSentToItBeforeItsKeys()
        {
            var bank = Manager.CreateBankEbics( "1", "", "HOSTINCOMPLET", "Banque incomplète", "PARTNER1", "pas une adresse", "USER1", null, null, null, BkEBankState.RIEN, "FR" );
            Assert.False( bank.IsBankDataOkForInitialisation );
            bank = CreateBank( "HOSTNONINIT" );
            Assert.True( bank.IsBankDataOkForInitialisation );
            Assert.False( Manager.FindCustomerDataFromBank( bank, "HKD", Path.Combine( Folder( "Rapport" ), "HOSTNONINIT.HKD" ) ) );

            var service = Sending( bank, "refus.xml", "<Document>refus</Document>" );
            BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpServices ).ActionTransmettre( new ArrayList { service }, BkEBankEbicsPage.EbicsPageName.service, false );
            Assert.Equal( BkEEtatTransfert.Erreur, Last( service ).EtatTransfert );
            Assert.Equal( "Banque pas prête pour un transfert.", Last( service ).LibelleErreur );
            Assert.True( File.Exists( service.CheminFichier ) );
        }

        [Fact]
        public void Sending_IsRefusedUntilThePortalGrantsTheBankingRight_ThenTheFileReachesTheBankAndMovesToTheProcessedFolder()
        {
            using( var portal = new Portal( EbicsRightState.SubscriberRequired ) )
            {
                var processed = Directory.CreateDirectory( Path.Combine( ShellData.Root, "Communication", "Traites" ) ).FullName;
                var bank = Ready( "HOSTENVOI" );
                var service = Sending( bank, "remise.xml", "<Document>remise 980,00</Document>" );
                var page = BankDesk.Page( BkEBankEbicsStringsBase.NomSousGrpServices );

                var texts = DesktopApp.Play( () => page.ActionTransmettre( new ArrayList { service }, BkEBankEbicsPage.EbicsPageName.service, false ), DesktopApp.Answer() );
                Assert.Equal( "Abonnement bancaire requis", texts.Single() );
                Assert.Equal( BkEEtatTransfert.Erreur, Last( service ).EtatTransfert );
                Assert.True( File.Exists( service.CheminFichier ) );

                portal.Server.SetEbicsRight( "client42", EbicsRightState.Ok );
                page.ActionTransmettre( new ArrayList { service }, BkEBankEbicsPage.EbicsPageName.service, false );
                Assert.Equal( BkEEtatTransfert.Transfert, Wait( Last( service ) ).EtatTransfert );
                Until( () => File.Exists( Path.Combine( processed, "remise.xml" ) ) );
                Assert.False( File.Exists( service.CheminFichier ) );
                Assert.Equal( "<Document>remise 980,00</Document>", File.ReadAllText( Path.Combine( processed, "remise.xml" ) ) );
                Assert.Equal( "<Document>remise 980,00</Document>", File.ReadAllText( Directory.GetFiles( new EbicsBank( "HOSTENVOI" ).UploadFolder, "*.pain.001.001.03" ).Single() ) );
            }
        }
    }
}
