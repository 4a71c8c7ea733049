using System;
using System.IO;
using System.Linq;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Model.SagePortal;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Xunit;
using static Eai.Tests.Declarations.DeclarationsServer;

namespace Eai.Tests.Declarations
{
    /// <summary>Housekeeping of the declarations and of what hangs on them.</summary>
    [Collection( "shell" )]
    public class HousekeepingTests
    {
        [Fact]
        public void ADeclaration_IsTaggedDuplicatedAndItsChecksumKept()
        {
            var declaration = Create( EdiDeclarationDeclarationTypeEnum.Tva );
            declaration.SetDeclarationDocument( Tva( "66666666600066" ) );

            Manager.UpdateDeclarationFolderTag( new[] { declaration }, "Dossier 2024" );
            Assert.Equal( "Dossier 2024", Reload( declaration ).SaveFolder );

            var copy = declaration.DuplicateDeclaration();
            Assert.NotEqual( declaration.SBMId, copy.SBMId );
            Assert.Equal( EdiDeclarationDeclarationTypeEnum.Tva, copy.Type );
            Assert.Equal( "Demande de remboursement de TVA créée à partir de la déclaration " + declaration.SBMId, Reload( copy ).Comment );
            Assert.True( Reload( copy ).IsClientStatus );

            declaration.WriteChecksumDeclaration();
            Assert.False( string.IsNullOrEmpty( Reload( declaration ).ChecksumDeclaration ) );
            Assert.True( declaration.VerifyChecksumDocument() );
            declaration.SetDeclarationDocument( Tva( "99999999900099" ) );
            Assert.False( declaration.VerifyChecksumDocument() );
        }

        [Fact]
        public void DeletingADeclaration_RemovesItsFileAuthorizationLoginEventsAndAddresses()
        {
            var declaration = Create( EdiDeclarationDeclarationTypeEnum.Dsn );
            declaration.SetDeclarationDocument( Dsn( "11111111100011" ) );
            var file = declaration.GetDeclarationDocumentFileName();
            using( var scope = new UbiTransactionScope( Manager.MainManager ) )
            {
                var authorization = Manager.CreateAuthorization( new AuthorizationInfo { OperationKey = "OP1", Seed = "S", PortalLogin = "client42", DeclarationUrl = "http://127.0.0.1/edi", AuthorizationStamp = DateTime.Now } );
                authorization.SBMId = declaration.SBMId;
                authorization.DeclarationSBMId = declaration.SBMId;
                Reload( declaration ).AuthorizationSBMId = declaration.SBMId;
                Assert.True( Manager.ValidateTransactionScope( scope ) );
            }
            Shared.CreatePortalLogin( declaration.SBMId, "client42", "motdepasse", false );
            Shared.LogEvent( "EDI-ENVOI", declaration.SBMId, "DSN", Eai.Shell.Model.Shared.EaiEventLogSeverityEnum.Warning, "envoi" );
            Assert.Equal( "OP1", Manager.GetAuthorization( declaration.SBMId ).OperationKey );
            Assert.True( File.Exists( file ) );

            Manager.DeleteDeclarationWithVisuel( declaration );

            Assert.Null( Reload( declaration ) );
            Assert.False( File.Exists( file ) );
            Assert.Null( Manager.GetAuthorization( declaration.SBMId ) );
            Assert.Null( Shared.GetLoginByServiceName( DeclarationCapabilities.Instance.AuthorizationPortalName + declaration.SBMId ) );
            Assert.Empty( Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( declaration.SBMId ), "", "" ) );
            Assert.Null( Shared.GetNotificationEMails( Eai.Shell.Kernel.ServiceTypeEnum.EdiDsn, declaration.SBMId ) );
        }

        [Fact]
        public void TheTrackingLogin_IsDeleted()
        {
            var configuration = Shared.LoadConnexionConfiguration();
            configuration.DeclarationEdiTrackingUrl = "http://127.0.0.1/suivi";
            Shared.SaveConnexionConfiguration( configuration );
            Shared.CreateLogin( "http://127.0.0.1/suivi", "suivi42", "motdepasse", true );

            Manager.DeleteTrackingInfo();

            Assert.Null( Shared.GetLoginByServiceName( "http://127.0.0.1/suivi" ) );
        }

        [Fact]
        public void TheVatManagementCentre_IsCreatedModifiedAndDeleted()
        {
            var oga = Manager.CreateTvaOgaUsed( "12345678900011", "OGA1", "Centre de gestion", "rue du Port", "Nantes", "98765432100019", "44000", "REF-1", "12" );
            oga.ModifyTvaOga( "OGA2", "Centre agréé", "quai Ouest", "Lyon", "7", "69002", "98765432100019", "REF-2" );

            var stored = Manager.GetTvaOgaUsedByRefClient( "12345678900011" );
            Assert.Equal( new[] { "OGA2", "Centre agréé", "quai Ouest", "Lyon", "7", "69002", "REF-2" },
                          new[] { stored.NumeroOga, stored.Nom, stored.Voie, stored.Ville, stored.NumeroVoie, stored.CodePostal, stored.ReferenceInterne } );

            Manager.DeleteTvaOgaUsed( stored );
            Assert.Null( Manager.GetTvaOgaUsedByRefClient( "12345678900011" ) );
        }
    }
}
