using System;
using System.IO;
using System.Linq;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;
using Sage.Ebics.Internal;
using Ubiquis.Kernel.DateTime;
using Xunit;
using static Eai.Tests.Banking.BankData;

namespace Eai.Tests.Banking
{
    [Collection( "shell" )]
    public class BankTests
    {
        [Fact]
        public void Bank_IsCreatedWithItsServicesFileTypesSessionsSignatoriesAndRules_AndItsNameStaysUnique()
        {
            var bank = CreateBank( "HOSTCREA" );
            var virements = Manager.GetTypeFichierByLabelCFonb( "Remise de virements SEPA" ).Single();
            Assert.True( virements.Sens );
            Assert.Equal( BkENormeTypeFichierEnum.Xml, virements.TypeNorme );
            var emission = bank.CreateServiceBank( "Virements", virements.Libelle, "/tmp/virements.xml", "pain.001.001.03", false, BkETypeSens.Emission, "REVIRE", false, virements, false, false, 1, false );
            var reception = bank.CreateServiceBank( "Relevés", "Relevé de compte", "/tmp/releve.txt", "camt.053", false, BkETypeSens.Reception, "RELEVE", false,
                                                    TypeFichier( "camt.053" ), false, false, 0, false );
            var session = Manager.CreateSession( "Journée", 3, new UbiTime( DateTime.Today ), new UbiTime( DateTime.Today.AddHours( 23 ) ) );
            Manager.CreateSessionService( session, emission, 1 );
            Manager.CreateSessionService( session, reception, 2 );
            var signataire = Manager.CreateSignataire( "jdupont", "CN=Jean Dupont", "01AB", DateTime.Now.AddYears( 2 ).ToString(), "CN=Autorité", "" );
            Manager.CreateBankSignataire( bank, signataire, "JDUPONT", BkEBankState.RIEN, "A001", "A002", "A003", "", null, null );
            Manager.CreateServiceSignataire( signataire, emission );
            Assert.NotNull( emission.CreateLinkToSignataire( signataire, null, "10000" ) );
            Reload();

            bank = Manager.GetBankEbicsByBankName( "Banque HOSTCREA" );
            Assert.True( bank.IsBankDataOkForInitialisation );
            Assert.Equal( Certificates[0].SerialNumber, bank.CertificatX509_A005.SerialNumber );
            Assert.Equal( new[] { "Relevés", "Virements" }, bank.ServiceBank.Select( s => s.NomService ).OrderBy( n => n ) );
            emission = bank.GetServiceByName( "Virements" );
            Assert.Equal( "Banque HOSTCREA", emission.BankName );
            Assert.Equal( "REVIRE", emission.TypeFichier.Nommage );
            Assert.Equal( new[] { 1, 2 }, Manager.GetSessions( "NomSession = 'Journée'", null, null ).Single().SessionService.Select( s => s.Indice ).OrderBy( i => i ) );
            Assert.Equal( "Journée", emission.SessionService.Single().Session.NomSession );
            Assert.Equal( "jdupont", bank.Signataire.Single().Utilisateur );
            Assert.Equal( "Banque HOSTCREA", Manager.GetSignataireBySignataireName( "jdupont" ).BankEbics.Single().Nom );
            Assert.Equal( "JDUPONT", bank.Links.Single().UserID );
            Assert.Equal( 2, emission.ReglesDeSignature.Count );
            Assert.Equal( "jdupont", emission.Signataire.Single().Utilisateur );
            Assert.Equal( "Virements", Manager.GetSignataireBySignataireName( "jdupont" ).ServiceBank.Single().NomService );
            Assert.Empty( bank.GetServiceByName( "Relevés" ).ReglesDeSignature );

            Assert.Null( Manager.CreateBankEbics( "1", "", "OTHER", "Banque HOSTCREA", "P", "https://autre.example", "U", null, null, null, BkEBankState.RIEN, "FR" ) );
        }

        [Fact]
        public void BankKeys_AreInitialisedAgainstTheBank_StepByStep_AndTheBankKeysAreStored()
        {
            var bank = CreateBank( "HOSTINIT" );
            var encryption = bank.CertificatX509_E002;
            bank.UpdateBankEbicsCertificat( BkETypeCertificat.E002, Manager.CreateCertificatX509( bank, "0", new UbiDate(), "CN=Absent", new UbiDate(), BkETypeCertificat.E002, "My", "00" ) );
            bool chain = false;
            var label = "";
            Assert.True( Manager.ImplementEbicsContextInitialisation( bank, new[] { "A001", "A002", "A003" }, SignatureCertificate, ref chain, ref label ) );
            Assert.False( chain );
            Assert.Equal( BkEBankState.DEUX_PASSE, bank.StatusBank );
            Assert.Contains( "091010", label );
            Assert.Equal( "A001", bank.OrderIDINI );

            bank.UpdateBankEbicsCertificat( BkETypeCertificat.E002, encryption );
            Assert.True( Manager.ImplementEbicsContextInitialisation( bank, new[] { "A001", "A002", "A003" }, SignatureCertificate, ref chain, ref label ) );
            Reload();

            bank = Manager.GetBankEbicsByBankName( "Banque HOSTINIT" );
            Assert.True( chain );
            Assert.Equal( BkEBankState.COMPLETE, bank.StatusBank );
            Assert.Contains( " : 000000 [EBICS_OK]", bank.LastError );
            Assert.Equal( "A003", bank.OrderIDHPB );
            var bankFolder = new EbicsBank( "HOSTINIT" );
            Assert.Equal( bankFolder.Key( "E002" ).SerialNumber, bank.CertificatX509BankE002.SerialNumber );
            Assert.NotNull( ManageCertificat.GetX509Certificat( bank.CertificatX509BankX002.SerialNumber, "BankX002" ) );
            Assert.Equal( Certificates[2].Certificat, File.ReadAllBytes( Path.Combine( bankFolder.UserFolder( "PARTNER1", "USER1" ), "E002.cer" ) ) );

            Directory.Delete( bankFolder.UserFolder( "PARTNER1", "USER1" ), true );
            Assert.True( Manager.ImplementEbicsContextInitialisation( bank, new[] { "A004", "A005", "A006" }, SignatureCertificate, ref chain, ref label ) );
            Assert.False( chain );
            Assert.Contains( "091002", label );
            Assert.Equal( BkEBankState.COMPLETE, bank.StatusBank );
        }

        [Fact]
        public void CustomerData_AreFetchedFromTheBank()
        {
            var bank = ReadyBank;   // first: the test data folder (and the bank's folder under it) is set up with it
            var bankFolder = new EbicsBank( "HOSTREADY" );
            File.WriteAllText( bankFolder.CustomerFile, "<HKDResponseOrderData><PartnerInfo>PARTNER1</PartnerInfo></HKDResponseOrderData>" );
            var fileName = Path.Combine( Folder( "Rapport" ), "HOSTREADY.HKD" );
            Assert.True( Manager.FindCustomerDataFromBank( bank, "HKD", fileName ) );
            Assert.Equal( File.ReadAllText( bankFolder.CustomerFile ), File.ReadAllText( fileName ) );
        }

        [Fact]
        public void SignatureKey_IsChangedAtTheBank_UnlessItsSmartCardIsMissing()
        {
            var bank = ReadyBank;
            var label = "";
            var signature = Manager.GetCertificat( Certificates[0].SerialNumber, "My" );
            Assert.False( Manager.ImplementEbicsContextChangeKey( bank, signature, Certificates[2], null, ref label ) );
            Assert.True( Manager.ImplementEbicsContextChangeKey( bank, signature, null, null, ref label ) );
            bank.UpdateBankSignatureExterne( true, "" );
            try
            {
                Assert.False( Manager.ImplementEbicsContextChangeKey( bank, signature, null, null, ref label ) );
                Assert.Equal( "Echec de la signature externe", label );
            }
            finally
            {
                bank.UpdateBankSignatureExterne( false, "" );
            }
        }

        [Fact]
        public void Signatory_IsInitialisedAtTheBank_UnderItsOwnUserId()
        {
            var signataire = Manager.CreateSignataire( "mmartin", "CN=Marie Martin", Certificates[0].SerialNumber, DateTime.Now.AddYears( 1 ).ToString(), "CN=Autorité", "" );
            var link = Manager.CreateBankSignataire( ReadyBank, signataire, "MMARTIN", BkEBankState.RIEN, "B001", "B002", "B003", "", null, null );
            var label = "";
            Assert.True( Manager.ImplementEbicsContextInitialisationSignataire( link, SignatureCertificate, ref label ) );
            Reload();

            Assert.Equal( BkEBankState.COMPLETE, Manager.GetBankEbicsToSignataireLink( link.InstanceId ).StatusSignataire );
            Assert.Contains( " : 000000 [EBICS_OK]", label );
            Assert.Equal( Certificates[0].Certificat, File.ReadAllBytes( Path.Combine( new EbicsBank( "HOSTREADY" ).UserFolder( "PARTNER1", "MMARTIN" ), "A005.cer" ) ) );
        }

        [Fact]
        public void Certificate_IsCreatedAndRecordedInTheUsersStore()
        {
            var error = "";
            var created = Manager.CreateAndRecordCertificat( "Test Magasin", "Client SA", Sage.X509.CertificateUsage.ecuEncryption, ref error );
            Assert.Equal( "", error );
            Assert.True( Manager.CheckCertificatName( "Test Magasin" ) );
            Assert.False( Manager.CheckCertificatName( "Inconnu" ) );
            var found = Manager.GetCertificat( created.SerialNumber, "My" );
            Assert.Equal( created.Certificat, found.Certificat );
            Assert.Contains( "CN=Test Magasin", found.Subject );
            Assert.True( found.NotAfter > DateTime.Now.AddYears( 2 ) );
            Assert.Equal( "1.2.840.113549.1.1.11", found.SignatureAlgorithm );
        }
    }
}
