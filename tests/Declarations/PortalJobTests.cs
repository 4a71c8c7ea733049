using System;
using System.IO;
using System.Linq;
using System.Text;
using Eai.PortalStandIn;
using Eai.Services.Declarations.Bizlog.Declaration.Files;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Xunit;
using static Eai.Tests.Declarations.DeclarationsServer;

namespace Eai.Tests.Declarations
{
    /// <summary>The declarations' portal jobs, through the application server, against the portal stand-in started by each test.</summary>
    [Collection( "shell" )]
    public sealed class PortalJobTests : IDisposable
    {
        /// <summary>The stylesheet the portal gives for an authorization: the company and the period of the document.</summary>
        const string AuthorizationXsl = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:template match=\"/\">"
                                        + "<Autorisation><Siret><xsl:value-of select=\"//SIRET\"/></Siret><Debut><xsl:value-of select=\"//DEBUT_PERIODE\"/></Debut></Autorisation>"
                                        + "</xsl:template></xsl:stylesheet>";

        readonly PortalServer _server = new PortalServer( 0 );
        /// <summary>The portal addresses of the configuration before the test (it points them at the stand-in).</summary>
        readonly string[] _urls;

        public PortalJobTests()
        {
            _server.Start();
            var configuration = ShellData.Shared.LoadConnexionConfiguration();
            _urls = new[] { configuration.DeclarationSageUrl, configuration.DeclarationEdiUrl, configuration.DeclarationEdiTrackingUrl };
            configuration.DeclarationSageUrl = _server.PortalUrl;
            ShellData.Shared.SaveConnexionConfiguration( configuration );
            _server.AddAccount( "client42", "s3cret", "paie@societe.fr" );
            _server.AddFile( "Dsn.xsl", Encoding.UTF8.GetBytes( AuthorizationXsl ) );
            _server.AddFile( "Rib.xsl", Encoding.UTF8.GetBytes( AuthorizationXsl ) );
            ShellData.Shared.CreatePortalLogin( null, "client42", "s3cret", true );
        }

        public void Dispose()
        {
            _server.Stop();
            var configuration = ShellData.Shared.LoadConnexionConfiguration();
            configuration.DeclarationSageUrl = _urls[0];
            configuration.DeclarationEdiUrl = _urls[1];
            configuration.DeclarationEdiTrackingUrl = _urls[2];
            ShellData.Shared.SaveConnexionConfiguration( configuration );
            ShellData.Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
        }

        /// <summary>Asks the authorization to send a declaration, then sends it with that authorization.</summary>
        EdiResult _send( EdiDeclaration declaration )
        {
            EdiResult error = null;
            var authorization = Manager.AskPortalAutorization( declaration, ref error );
            if( error != null )
                return error;
            var modified = new EdiModifyObject();
            return Manager.SendToEdiPortal( Reload( declaration ), authorization, ref modified );
        }

        [Fact]
        public void ADeclaration_IsRefusedUntilTheRightIsSet_ThenAuthorizedAndSent_AndItsStatusApplied()
        {
            var dsn = Create( EdiDeclarationDeclarationTypeEnum.Dsn );
            dsn.SetDeclarationDocument( Dsn( "11111111100011" ) );

            var refused = _send( dsn );
            Assert.False( refused.IsSuccess );
            Assert.Equal( DeclarationBizlogStatusEnum.Idle, Reload( dsn ).Status );

            _server.SetDeclarationRight( "client42", true );
            var sent = _send( dsn );

            Assert.True( sent.IsSuccess, sent.Message );
            Assert.Equal( DeclarationBizlogStatusEnum.ReceivedByEdiPartner, Reload( dsn ).Status );
            Assert.Equal( "client42", Manager.GetAuthorization( dsn.SBMId ).PortalLogin );
            Assert.Equal( _server.EdiUrl, ShellData.Shared.LoadConnexionConfiguration().DeclarationEdiUrl );

            // An employer's attestation is sent too, and leaves no copy of itself in the temporary folder.
            _server.AddFile( "Aed.xsl", Encoding.UTF8.GetBytes( AuthorizationXsl ) );
            var aed = Create( EdiDeclarationDeclarationTypeEnum.Aed );
            aed.SetDeclarationDocument( "<EDIAEDSAGE><DONNEES>" + Identification( "33333333300033", "ACME AED", "2024-02-01", "2024-02-29" )
                                        + "<DADSUN4DS>S10.G01.00.010,'01'\nS10.G01.00.011,'V01X06'</DADSUN4DS></DONNEES></EDIAEDSAGE>" );
            var copies = Directory.GetFiles( Path.GetTempPath(), "*.AED.XML" ).Length;
            sent = _send( aed );
            Assert.True( sent.IsSuccess, sent.Message );
            Assert.Equal( copies, Directory.GetFiles( Path.GetTempPath(), "*.AED.XML" ).Length );
        }

        [Fact]
        public void Statuses_AreQueried_TheirDetailsStored_AndTheAcknowledgementsAndAssessmentsWritten()
        {
            _server.SetDeclarationRight( "client42", true );
            _server.DeclarationsPerPage = 1;
            var first = Create( EdiDeclarationDeclarationTypeEnum.Dsn );
            first.SetDeclarationDocument( Dsn( "11111111100011" ) );
            var second = Create( EdiDeclarationDeclarationTypeEnum.Dsn );
            second.SetDeclarationDocument( Dsn( "22222222200022" ) );
            Assert.True( _send( first ).IsSuccess );
            Assert.True( _send( second ).IsSuccess );
            var modified = new EdiModifyObject();

            // The user's declarations updated since the last query, a page at a time: each moves a step.
            Assert.True( Manager.UpdateDeclarationStatus( new string[0], false, ref modified ).IsSuccess );
            Assert.Equal( DeclarationBizlogStatusEnum.PostedToDestination, Reload( first ).Status );
            Assert.Equal( DeclarationBizlogStatusEnum.PostedToDestination, Reload( second ).Status );
            Assert.Equal( DeclarationBizlogStatusEnum.PostedToOneRecipient, Reload( first ).StatusDetails.Cast<EdiStatusDetail>().Single().Status );

            // Then the first one alone, until its acknowledgement and its assessment come.
            Manager.UpdateDeclarationStatus( new[] { first.SBMId }, true, ref modified );
            Manager.UpdateDeclarationStatus( new[] { first.SBMId }, true, ref modified );

            first = Reload( first );
            Assert.Equal( DeclarationBizlogStatusEnum.AcceptedByDestination, first.Status );
            Assert.True( first.IsFinalStatus );
            Assert.Equal( new[] { "Bilan", "Déclaration" }, first.StatusDetails.Cast<EdiStatusDetail>().Select( d => d.TypeDocument ).OrderBy( t => t ) );
            Assert.All( first.StatusDetails.Cast<EdiStatusDetail>(), d => Assert.Equal( "11111111100011", d.TaxDebtorId ) );
            var pdf = File.ReadAllBytes( Path.Combine( ShellData.DataFolder, "pdf", "DSN", first.SBMId + "-BILAN.pdf" ) );
            Assert.Equal( "%PDF", Encoding.ASCII.GetString( pdf, 0, 4 ) );
            var local = EdiCacheContainer.MainManager.DeclarationManagerObject;
            var acknowledgement = Xml( File.ReadAllText( EaiDeclarationFile.Create( local, local.GetDeclaration( first.SBMId ) ).BilanFileName ) );
            Assert.Equal( "11111111100011", acknowledgement.SelectSingleNode( "//AccuseReception/Siret" ).InnerText );
            // An assessment sent as escaped text with its XML declaration is written as markup too.
            var due = EaiDeclarationFile.Create( local, local.GetDeclaration( Create( EdiDeclarationDeclarationTypeEnum.Due ).SBMId ) );
            due.ExtractBilan( Xml( "<StatusDetails><StatusDetail><AssesmentDocument>&lt;?xml version='1.0'?&gt;&lt;AccuseReception&gt;&lt;Siret&gt;44444444400044&lt;/Siret&gt;&lt;/AccuseReception&gt;</AssesmentDocument></StatusDetail></StatusDetails>" ) );
            Assert.Equal( "44444444400044", Xml( File.ReadAllText( due.BilanFileName ) ).SelectSingleNode( "//AccuseReception/Siret" ).InnerText );
            Assert.Equal( DeclarationBizlogStatusEnum.PostedToDestination, Reload( second ).Status );
        }

        [Fact]
        public void ADadsuRegistration_IsRefusedUntilTheRightIsSet_ThenSent_AndFollowedAtTheAddressGiven()
        {
            var registration = "<EDIDADSSAGE version=''><DONNEES>" + Identification( "22222222200022", "ACME DADSU", "2024-01-01", "2024-12-31" ).Replace( "</T_IDENTIF>", "" )
                               + "<INSCRIPTION><DEMANDE>INSCR</DEMANDE></INSCRIPTION></T_IDENTIF></DONNEES></EDIDADSSAGE>";
            var id = Guid.NewGuid().ToString();

            Assert.False( Manager.SendDadsuInscriptionDemande( registration, id ).IsSuccess );
            _server.SetDeclarationRight( "client42", true );
            var sent = Manager.SendDadsuInscriptionDemande( registration, id );

            Assert.True( sent.IsSuccess, sent.Message );
            Assert.Equal( _server.EdiUrl + "/declarations/" + id, sent.Url );
            var received = Xml( new System.Net.WebClient().DownloadString( sent.Url ) );
            Assert.Equal( "INSCR", received.SelectSingleNode( "//INSCRIPTION/DEMANDE" ).InnerText );
            Assert.Equal( "22222222200022", received.SelectSingleNode( "//SIRET" ).InnerText );
        }

        [Fact]
        public void RibsFromACsvFile_AreConvertedToIbans_OneWithAWrongKeyInError_AndTheResultsWrittenBackAsCsv()
        {
            _server.SetDeclarationRight( "client42", true );
            _server.AddFile( "Banques.csv", Encoding.UTF8.GetBytes( "30002;CRLYFRPPXXX\n30004;BNPAFRPPXXX\n" ) );
            var csv = Path.Combine( ShellData.Root, "ribs.csv" );
            File.WriteAllText( csv, "98765432100019ACME ACHATS;0\r\nFournisseur A;TIERS1;INT1;FR;30002005500000157845Z02;;;;\r\n"
                                    + "Fournisseur B;TIERS2;INT2;FR;30004000031234567890143;;;;\r\nFournisseur C;TIERS3;INT3;FR;10107001180001234567890;;;;\r\n" );

            var request = Reload( Manager.CreateDeclarationFromCSVFile( EdiDeclarationDeclarationTypeEnum.RibToIban, csv ) );
            Assert.Equal( new[] { "98765432100019", "ACME ACHATS", "98765432100019ACME ACHATS" }, new[] { request.TaxDebtorId, request.TaxDebtorName, request.RefDossier } );
            Assert.True( request.IsCSV );
            Assert.True( _send( request ).IsSuccess );
            var modified = new EdiModifyObject();
            Manager.UpdateDeclarationStatus( new[] { request.SBMId }, true, ref modified );
            Manager.UpdateDeclarationStatus( new[] { request.SBMId }, true, ref modified );
            var written = Path.Combine( ShellData.Root, "ibans.csv" );
            Reload( request ).CreateCSVFileFromDeclaration( written );

            Assert.Equal( new[] { "98765432100019ACME ACHATS;1",
                                  "Fournisseur A;TIERS1;INT1;FR;30002005500000157845Z02;FR7030002005500000157845Z02;CRLYFRPPXXX;0;",
                                  "Fournisseur B;TIERS2;INT2;FR;30004000031234567890143;FR7630004000031234567890143;BNPAFRPPXXX;0;",
                                  "Fournisseur C;TIERS3;INT3;FR;10107001180001234567890;;;1;Clé RIB incorrecte" },
                          File.ReadAllLines( written ) );
        }

        [Fact]
        public void ADeclaration_IsViewedThroughTheStyleSheetOfItsKind_FetchedFromTheDownloadHost()
        {
            var xsl = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"html\"/><xsl:template match=\"/\">"
                      + "<html><body><h1>TVA <xsl:value-of select=\"//SIRET\"/></h1><p><xsl:value-of select=\"//DEBUT_PERIODE\"/></p></body></html></xsl:template></xsl:stylesheet>";
            _server.AddFile( ServiceCapabilities.Instance.OpCoCode + "TvaStyleSheetView.xsl", Encoding.UTF8.GetBytes( xsl ) );
            var tva = Create( EdiDeclarationDeclarationTypeEnum.Tva );
            tva.SetDeclarationDocument( Tva( "66666666600066" ) );
            EaiPreferences.ProxyUrl = _server.Url;
            try
            {
                Assert.True( ShellData.Shared.DownloadStyleSheet( "TvaStyleSheetView.xsl", false ) );
                for( var i = 0; i < 100 && !File.Exists( Path.Combine( ShellData.DataFolder, "StyleSheets", "TvaStyleSheetView.xsl" ) ); i++ )
                    System.Threading.Thread.Sleep( 100 );
            }
            finally
            {
                EaiPreferences.ProxyUrl = "";
            }

            var page = Path.Combine( ShellData.Root, "vues", tva.SBMId + ".html" );
            Assert.True( Manager.ViewDeclarationInBrowser( tva.SBMId, page, "View.xsl", null, EdiDeclarationDeclarationTypeEnum.Tva ) );
            Assert.Contains( "<h1>TVA 66666666600066</h1><p>2024-04-01</p>", File.ReadAllText( page ) );
            using( var view = new MemoryStream() )
            {
                Assert.True( Reload( tva ).TransformDeclarationTransformByXSLView( view, "View.xsl", null, EdiDeclarationDeclarationTypeEnum.Tva ) );
                Assert.Contains( "<h1>TVA 66666666600066</h1><p>2024-04-01</p>", Encoding.UTF8.GetString( view.ToArray() ) );
            }

            // A script in a style sheet is not run: the view fails instead.
            var marker = Path.Combine( ShellData.Root, "script-" + tva.SBMId );
            var script = Path.Combine( ShellData.DataFolder, "StyleSheets", "Script" + tva.SBMId + ".xsl" );
            File.WriteAllText( script, "<xsl:stylesheet version='1.0' xmlns:xsl='http://www.w3.org/1999/XSL/Transform' xmlns:msxsl='urn:schemas-microsoft-com:xslt' xmlns:user='urn:user'>"
                                       + "<msxsl:script language='C#' implements-prefix='user'>public string Run() { System.IO.File.WriteAllText(@\"" + marker + "\", \"\"); return \"\"; }</msxsl:script>"
                                       + "<xsl:template match='/'><p><xsl:value-of select='user:Run()'/></p></xsl:template></xsl:stylesheet>" );
            Assert.Throws<Ubiquis.Kernel.Core.UbiException>( () => ShellData.Shared.TransformByXSLView( Xml( "<a/>" ), script, page ) );
            Assert.False( File.Exists( marker ) );
        }
    }
}
