using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Xml;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Xunit;

namespace Eai.Tests.Shell
{
    [Collection( "shell" )]
    public class SharedDataTests
    {
        static IEaiSharedManager Shared => ShellData.Shared;

        [Fact]
        public void NotificationAddresses_AreStoredPerType_JoinedForAReference_AndDeleted()
        {
            Shared.CreateNotificationEmail( ServiceTypeEnum.EdiDue, "a@test.fr;b@test.fr", true, null );
            Shared.CreateNotificationEmail( ServiceTypeEnum.EdiDue, "c@test.fr", false, "REF1" );
            Shared.CreateNotificationEmail( ServiceTypeEnum.EdiDue, "a@test.fr", true, null );
            Assert.Null( Shared.CreateNotificationEmail( ServiceTypeEnum.EdiDue, " ", true, null ) );
            EaiCacheContainer.MainManager.ReleaseMemory();

            Assert.Equal( "a@test.fr;b@test.fr;c@test.fr", Shared.GetNotificationEMails( ServiceTypeEnum.EdiDue, "REF1" ) );
            Assert.Equal( "a@test.fr;b@test.fr", Shared.GetNotificationEMails( ServiceTypeEnum.EdiDue, "REF2" ) );
            Assert.Null( Shared.GetNotificationEMails( ServiceTypeEnum.EdiTva, null ) );

            foreach( var email in Shared.GetAllNotificationEMails().SuchThat( "Type.ToString() = 'EdiDue'" ) )
                Shared.DeleteNotificationEMail( email );
            Assert.Null( Shared.GetNotificationEMails( ServiceTypeEnum.EdiDue, "REF1" ) );
        }

        [Fact]
        public void Certificates_OfAStore_AreListedByWhetherTheyHoldTheirPrivateKey()
        {
            // A bank's certificate, recorded without its key.
            var certificate = new X509Certificate2( new Sage.Ebics.Internal.EbicsBank( "HOSTLISTE" ).Key( "X002" ).RawData );
            var store = new X509Store( "EaiListe", StoreLocation.CurrentUser );
            store.Open( OpenFlags.ReadWrite );
            store.Add( certificate );
            store.Close();

            Assert.Contains( Shared.GetListCertificat( "EaiListe", true, false, null, null ), c => c.SerialNumber == certificate.SerialNumber );
            Assert.DoesNotContain( Shared.GetListCertificat( "EaiListe", true, true, null, null ), c => c.SerialNumber == certificate.SerialNumber );
        }

        [Fact]
        public void ConnectionConfiguration_IsInitialisedSavedAndReadBack()
        {
            var configuration = Shared.LoadConnexionConfiguration();
            Assert.Equal( ServiceCapabilities.Instance.ProductVersion, configuration.Version );
            Assert.Equal( Shared.DefaultSagePortalUrl(), configuration.DeclarationSageUrl );
            configuration.EbicsFluxUrl = "https://flux.test/ebics";
            configuration.ValidationStatus = true;
            Shared.SaveConnexionConfiguration( configuration );

            var document = new XmlDocument();
            document.Load( Path.Combine( EaiPreferences.CommonFolder, "Configuration", "configuration.xml" ) );
            var read = (EaiConfigurationInfo)EaiConfigurationInfo.FACTORY.CreateFromXmlDocument( null, document );
            Assert.Equal( "https://flux.test/ebics", read.EbicsFluxUrl );
            Assert.True( read.ValidationStatus );
            Assert.Equal( configuration.DeclarationPortalEdiSageUrl, read.DeclarationPortalEdiSageUrl );
        }

        [Fact]
        public void Documents_AreZippedAndUnzipped()
        {
            var bytes = System.Text.Encoding.UTF8.GetBytes( "<declaration>TVA</declaration>" );
            Assert.Equal( bytes, Shared.UnZipDocumentToByte( Shared.ZipBytesDocumentToString( bytes ) ) );

            var document = new XmlDocument();
            document.LoadXml( "<declaration><montant>12</montant></declaration>" );
            var zipped = (XmlDocument)Shared.ZipXmlDocument( document );
            Assert.Equal( "Zip", zipped.DocumentElement.LocalName );
            Assert.Equal( document.OuterXml, ( (XmlDocument)Shared.UnZipXmlDocument( zipped ) ).OuterXml );
        }
    }
}
