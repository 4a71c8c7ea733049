using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;
using Eai.PortalStandIn;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Sage.Ebics.Internal;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.IO;
using Xunit;
using static Eai.Tests.Banking.BankData;

namespace Eai.Tests.Banking
{
    /// <summary>Sending and receiving through the communication thread, as the banking page starts them.</summary>
    [Collection( "shell" )]
    public class TransferTests
    {
        /// <summary>The page's preparation of a sending: the history row, the signed data file and its signature.</summary>
        static BkEHistoriqueConnexion PrepareSending( BkEServiceBank service, BkESession session )
        {
            var historique = Manager.CreateHistoriqueConnexion( service, session, "Remise du jour", service.CheminFichier, false, Guid.Empty );
            string fileTemp = "", fileList = "", checksum = "";
            var signature = ImplementObjectEbicsLocal.ImplementEbicsSigneData( service, historique.FileName, null, ref fileTemp, ref fileList, ref checksum );
            var signatureFile = "Banques\\Signatures\\" + historique.InstanceId + "_" + service.BankEbics.UserID + "_" + historique.OrderId + ".Sig";
            UbiFile.SaveBinary( EaiPreferences.CommonFolder + "\\" + signatureFile, signature );
            historique.UpdateHistoriqueConnexionFileTemp( fileTemp, fileList );
            Manager.CreateSignature( historique, service.BankEbics.UserID, signatureFile, "A005", service.BankEbics.CertificatX509_A005.Issuer,
                                     service.BankEbics.CertificatX509_A005.SerialNumber, false, checksum, null );
            return historique;
        }

        /// <summary>The data files uploaded to the bank that hold this text.</summary>
        static string[] Uploads( string text )
        {
            var folder = new EbicsBank( "HOSTREADY" ).UploadFolder;
            return Directory.Exists( folder ) ? Directory.GetFiles( folder, "*pain.001.001.03" ).Where( f => File.ReadAllText( f ).Contains( text ) ).ToArray() : new string[0];
        }

        static BkEServiceBank Emission( BkEBankEbics bank, string name, string content )
        {
            var file = Path.Combine( Folder( "Remises" ), name );
            File.WriteAllText( file, content );
            return bank.CreateServiceBank( name, "Remise de virements SEPA", file, "pain.001.001.03", false, BkETypeSens.Emission, "REVIRE", false, TypeFichier( "pain.001.001.03" ), false, false, 1, false );
        }

        [Fact]
        public void SentFile_ReachesTheBankWithItsSignature_AndLeavesItsHistoryAndBackup()
        {
            var service = Emission( ReadyBank, "virements.xml", "<Document>virement 1250,00</Document>" );
            var historique = PrepareSending( service, null );
            var signature = File.ReadAllText( Path.Combine( EaiPreferences.CommonFolder, historique.Signature.Single().FileSignature.Replace( '\\', '/' ) ) );
            historique.SetState( BkEEtatTransfert.waitingResponse );

            Assert.Equal( BkEEtatTransfert.Transfert, Wait( historique ).EtatTransfert );
            Assert.StartsWith( "000000", historique.LibelleErreur );
            Assert.NotEmpty( historique.TransactionId );
            var upload = Uploads( "1250,00" ).Single();
            Assert.Equal( signature, File.ReadAllText( upload + ".sig" ) );
            Reload();
            var backup = Manager.GetAllSauvegardes().Single( s => s.HistoriqueInstanceId == historique.InstanceId );
            Assert.Equal( historique.Signature.Single().FileSignature, backup.FileNameSignature1 );
            Assert.Equal( "<Document>virement 1250,00</Document>", File.ReadAllText( backup.FileName ) );
        }

        [Fact]
        public void ReceivedFile_IsTheBanksFileOfTheDateRange_WithItsHistoryAndBackup()
        {
            var bank = ReadyBank;
            var download = new EbicsBank( "HOSTREADY" ).DownloadFolder( "camt.053" );
            Directory.CreateDirectory( download );
            File.WriteAllText( Path.Combine( download, "ancien.txt" ), "ancien\n" );
            File.SetLastWriteTime( Path.Combine( download, "ancien.txt" ), DateTime.Now.AddDays( -10 ) );
            File.WriteAllText( Path.Combine( download, "releve.txt" ), "solde 1\nsolde 2\n" );
            var service = bank.CreateServiceBank( "Relevés", "Relevé de compte", Path.Combine( Folder( "Releves" ), "releve.txt" ), "camt.053", false, BkETypeSens.Reception,
                                                  "RELEVE", false, TypeFichier( "camt.053" ), false, false, 0, false );
            var historique = Manager.CreateHistoriqueConnexion( service, DateTime.Now.AddDays( -2 ), DateTime.Now.AddDays( 1 ), "Relevés", null, false, Guid.Empty );
            historique.UpdateHistoriqueConnexionFileTemp( "Banques\\temp\\" + new Random().Next() + ".tmp", "" );
            historique.SetState( BkEEtatTransfert.waitingResponse );

            Assert.Equal( BkEEtatTransfert.Transfert, Wait( historique ).EtatTransfert );
            Assert.Equal( "solde 1\r\nsolde 2\r\n", File.ReadAllText( EaiPreferences.CommonFolder + "\\" + historique.FileTemp ) );
            Reload();
            Assert.Equal( "solde 1\r\nsolde 2\r\n", File.ReadAllText( Manager.GetAllSauvegardes().Single( s => s.HistoriqueInstanceId == historique.InstanceId ).FileName ) );
        }

        [Fact]
        public void SessionSending_WaitsForTheSessionWindow()
        {
            var service = Emission( ReadyBank, "session.xml", "<Document>session</Document>" );
            var start = DateTime.Now.AddSeconds( 4 );
            if( start.Date != DateTime.Today )
            {
                Thread.Sleep( start.Date.AddSeconds( 1 ) - DateTime.Now );
                start = DateTime.Now.AddSeconds( 4 );
            }
            var session = Manager.CreateSession( "Plus tard", 1, new UbiTime( start ), new UbiTime( DateTime.Today.AddHours( 23 ).AddMinutes( 59 ).AddSeconds( 59 ) ) );
            var historique = PrepareSending( service, session );
            historique.SetState( BkEEtatTransfert.Preparation );

            Thread.Sleep( 1500 );
            Assert.Equal( BkEEtatTransfert.Preparation, historique.EtatTransfert );
            Assert.Empty( Uploads( "session" ) );
            Assert.Equal( BkEEtatTransfert.Transfert, Wait( historique ).EtatTransfert );
            Assert.Single( Uploads( "session" ) );
            Assert.True( DateTime.Now.AddSeconds( 1 ) >= start );
        }

        [Fact]
        public void IncompleteBank_IsNotReadyForInitialisation_AndItsTransferFails()
        {
            var bank = Manager.CreateBankEbics( "1", "", "HOSTINCOMPLET", "Banque incomplète", "PARTNER1", "pas une adresse", "USER1", null, null, null, BkEBankState.RIEN, "FR" );
            Assert.False( bank.IsBankDataOkForInitialisation );
            bank = CreateBank( "HOSTNONINIT" );
            Assert.True( bank.IsBankDataOkForInitialisation );
            Assert.False( Manager.FindCustomerDataFromBank( bank, "HKD", Path.Combine( Folder( "Rapport" ), "HOSTNONINIT.HKD" ) ) );

            var historique = PrepareSending( Emission( bank, "refus.xml", "<Document>refus</Document>" ), null );
            historique.SetState( BkEEtatTransfert.Preparation );
            Assert.Equal( BkEEtatTransfert.Erreur, Wait( historique ).EtatTransfert );
            Assert.StartsWith( "999998", historique.LibelleErreur );
        }

        [Fact]
        public void SignatorySignature_IsRecordedOnTheSending()
        {
            var service = Emission( ReadyBank, "signature.xml", "<Document>à signer</Document>" );
            var signataire = Manager.CreateSignataire( "psignataire", "CN=Paul Signataire", Certificates[0].SerialNumber, DateTime.Now.AddYears( 1 ).ToString(), "CN=Autorité", "" );
            Manager.CreateBankSignataire( ReadyBank, signataire, "PSIGN", BkEBankState.RIEN, "C001", "C002", "C003", "", null, null );
            var historique = Manager.CreateHistoriqueConnexion( service, (BkESession)null, "À signer", service.CheminFichier, false, Guid.Empty );
            string fileTemp = "", fileList = "", checksum = "";
            var document = ImplementObjectEbicsLocal.ImplementEbicsSigneData( service, historique.FileName, null, signataire, Guid.NewGuid().ToString(), ref fileTemp, ref fileList, ref checksum, false );
            var signatureFile = "Banques\\Signatures\\" + historique.InstanceId + "_PSIGN_" + historique.OrderId + ".Sig";
            UbiFile.SaveBinary( EaiPreferences.CommonFolder + "\\" + signatureFile, document );
            Manager.CreateSignature( historique, "PSIGN", signatureFile, "A005", Certificates[0].Issuer, Certificates[0].SerialNumber, true, checksum, signataire );
            Reload();

            var signature = Manager.GetHistoriqueConnexion( historique.InstanceId ).Signature.Single();
            Assert.Equal( "psignataire", signature.Signataire.Utilisateur );
            Assert.True( signature.IsSignWithRealCertificat );
            using( var sha = SHA256.Create() )
                Assert.Equal( Convert.ToBase64String( sha.ComputeHash( File.ReadAllBytes( service.CheminFichier ) ) ), signature.Checksum );
            Assert.Contains( "<UserID>PSIGN</UserID>", File.ReadAllText( EaiPreferences.CommonFolder + "\\" + signature.FileSignature ) );
        }

        [Fact]
        public void BankingRight_RefusedByThePortal_StopsTheTransfer_AndTransfersAreCountedOnceGranted()
        {
            var server = new PortalServer( 0 );
            server.Start();
            var configuration = ShellData.Shared.LoadConnexionConfiguration();
            var urls = new[] { configuration.DeclarationSageUrl, configuration.EbicsDeclarationUrl };
            try
            {
                server.AddAccount( "client42", "s3cret", "compta@client42.fr" );
                ShellData.Shared.CreatePortalLogin( null, "client42", "s3cret", true );
                configuration.DeclarationSageUrl = configuration.EbicsDeclarationUrl = server.PortalUrl;
                ShellData.Shared.SaveConnexionConfiguration( configuration );
                BankEbicsCapabilities.Instance.DroitAbonnement = null;
                var label = "";
                Assert.False( Manager.Transmission.DoTransfert( ref label, false, false ) );
                Assert.Equal( "Abonnement bancaire requis", label );

                server.SetEbicsRight( "client42", EbicsRightState.Ok );
                Assert.True( Manager.Transmission.DoTransfert( ref label, false, false ) );
                var historique = PrepareSending( Emission( ReadyBank, "compte.xml", "<Document>compté</Document>" ), null );
                historique.SetState( BkEEtatTransfert.waitingResponse );
                Assert.Equal( BkEEtatTransfert.Transfert, Wait( historique ).EtatTransfert );
                for( var i = 0; i < 100 && !server.Requests.Any( r => r.Contains( "CountEbicsBankingRight" ) ); i++ )
                    Thread.Sleep( 100 );
                Assert.Contains( server.Requests, r => r.Contains( "CountEbicsBankingRight" ) );
            }
            finally
            {
                server.Stop();
                ShellData.Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
                configuration.DeclarationSageUrl = urls[0];
                configuration.EbicsDeclarationUrl = urls[1];
                ShellData.Shared.SaveConnexionConfiguration( configuration );
            }
        }
    }
}
