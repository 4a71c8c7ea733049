using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.Xml;
using Eai.PortalStandIn;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Xunit;
using static Eai.Tests.Desktop.DesktopApp;

namespace Eai.Tests.Shell
{
    /// <summary>The shell's portal jobs against the local portal stand-in, started by each test with one account.</summary>
    [Collection( "shell" )]
    public sealed class PortalTests : IDisposable
    {
        static IEaiSharedManager Shared => ShellData.Shared;

        readonly PortalServer _server = new PortalServer( 0 );

        public PortalTests()
        {
            _server.Start();
            _server.AddAccount( "client42", "s3cret", "compta@client42.fr" );
            Shared.CreatePortalLogin( null, "client42", "s3cret", true );
            var configuration = Shared.LoadConnexionConfiguration();
            configuration.DeclarationSageUrl = _server.PortalUrl;
            Shared.SaveConnexionConfiguration( configuration );
        }

        public void Dispose()
        {
            _server.Stop();
            Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
        }

        [Fact]
        public void ConnectionTest_FillsTheUrls_AndFailsOnAWrongPasswordOrAStoppedPortal()
        {
            var configuration = Shared.LoadConnexionConfiguration();
            Assert.Equal( _server.EdiUrl, Shared.TestConnectionSagePortal( configuration, Shared.GetAuthorizationPortalLogin() ) );
            configuration = Shared.LoadConnexionConfiguration();
            Assert.Equal( _server.EdiUrl, configuration.DeclarationEdiTrackingUrl );
            Assert.Equal( _server.PortalUrl, configuration.EbicsDeclarationUrl );
            Assert.True( Shared.TestConnectionEdiPortal( configuration.DeclarationEdiUrl ) );

            var wrong = Shared.CreateTmpPortalLogin( "client42", "wrong", false );
            Assert.Contains( "Mot de passe incorrect", Assert.ThrowsAny<SoapException>( () => Shared.TestConnectionSagePortal( configuration, wrong ) ).Message );

            _server.Stop();
            Assert.Throws<WebException>( () => Shared.TestConnectionSagePortal( configuration, Shared.GetAuthorizationPortalLogin() ) );
            Assert.False( Shared.TestConnectionEdiPortal( configuration.DeclarationEdiUrl ) );
        }

        [Fact]
        public void PasswordRecovery_FromTheAccountDialog_IsSentForAKnownLogin_AndReportsAnUnknownOne()
        {
            EaiPreferences.UrlSagePortalMembershipInternal = _server.MembershipUrl;
            Func<string, string, (Func<Form, bool>, Action<Form>)[]> recover = ( code, email ) => new (Func<Form, bool>, Action<Form>)[]
            {
                (Named( "EaiConnexionDialog" ), f =>
                {
                    Get<CheckBox>( f, "_checkBoxForgetPassWord" ).Checked = true;
                    Click( f, "_buttonOK" );
                }),
                (Named( "EaiPortalAccessRight" ), f =>
                {
                    Type( f, "_textBoxCode", code );
                    Type( f, "_textBoxEMail", email );
                    Click( f, "_buttonOK" );
                }),
                Answer()
            };
            using( var dialog = new EaiConnexionDialog( null, null, "SN-1", false, false, false ) )
            {
                var texts = Play( () => dialog.ShowDialog(), recover( "nobody", "x@y.fr" ).Concat( recover( "client42", "compta@client42.fr" ) )
                                                                  .Append( (Named( "EaiConnexionDialog" ), f => Click( f, "_buttonCancel" )) ).ToArray() );
                Assert.Contains( "Identifiant inconnu", texts[0] );
                Assert.Equal( Text( "InfoRequestCustomerPassword" ), texts[1] );
                Assert.Equal( "client42", Get<TextBox>( dialog, "_textBoxSagePortalLogin" ).Text );
            }
            Assert.Contains( _server.Requests, r => r.EndsWith( "recovery mail sent to compta@client42.fr" ) );
        }

        [Fact]
        public void TrackingHeader_CarriesTheTrackingLoginThatThePortalGave_SignedWithItsPassword()
        {
            var trackingUrl = _server.EdiUrl + "/suivi";
            var header = Shared.GetEdiStatusAuthenticationHeader( "GetStatus", _server.PortalUrl, trackingUrl, ServiceCapabilities.Instance.AuthorizationPortalName + "DECL-1" );
            Assert.Equal( "client42.suivi", header.Login );
            var tracking = Shared.GetLoginByServiceName( trackingUrl );
            Assert.Equal( header.Signature, Shared.ComputeSignature( header.Login, tracking.DecryptPassword, "GetStatus", header.Stamp, header.Seed ) );
            Shared.DeleteLogin( tracking );
        }

        [Fact]
        public void StyleSheets_AreFetchedFromThePortalAndTheDownloadHost_ThenApplied()
        {
            var xsl = "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\">"
                      + "<xsl:template match=\"/\"><p><xsl:value-of select=\"/tva/montant\"/> EUR</p></xsl:template></xsl:stylesheet>";
            _server.AddFile( "Tva.xsl", Encoding.UTF8.GetBytes( xsl ) );
            var path = Path.Combine( EaiPreferences.CommonFolder, Shared.StyleSheetDir(), "Tva.xsl" );
            Shared.CreateXslTransform( _server.PortalUrl, path, EaiXslTransformTransformTypeEnum.Tva, null );
            Assert.True( File.Exists( path ) );

            var document = new XmlDocument();
            document.LoadXml( "<tva><montant>1250</montant></tva>" );
            var output = new MemoryStream();
            Shared.TransformByXSLView( document, path, output );
            Assert.Contains( "<p>1250 EUR</p>", Encoding.UTF8.GetString( output.ToArray() ) );

            _server.AddFile( ServiceCapabilities.Instance.OpCoCode + "Ducs.xsl", Encoding.UTF8.GetBytes( xsl ) );
            EaiPreferences.ProxyUrl = _server.Url;
            try
            {
                Assert.True( Shared.DownloadStyleSheet( "Ducs.xsl", false ) );
                var downloaded = Path.Combine( Path.GetDirectoryName( path ), "Ducs.xsl" );
                for( var i = 0; i < 100 && !File.Exists( downloaded ); i++ )
                    Thread.Sleep( 100 );
                Assert.Equal( xsl, File.ReadAllText( downloaded ) );
            }
            finally
            {
                EaiPreferences.ProxyUrl = "";
            }
        }

        [Fact]
        public void TvaFormConfiguration_IsSavedFromThePortalData()
        {
            _server.AddFile( "FormTva.xml", Encoding.UTF8.GetBytes( "<formulaire code=\"3310CA3\"/>" ) );
            Assert.True( Shared.RetrieveFormTvaConfig( _server.PortalUrl ) );
            Assert.Contains( "3310CA3", File.ReadAllText( Path.Combine( ShellData.Root, "Sage", "FormTvaAx", "F3310CA3.xml" ) ) );
        }

        [Fact]
        public void EbicsRights_AreRefusedByDefault_AndGrantedWhenThePortalSetsThem()
        {
            var transfers = new[] { Shared.CreateTransfertEbics( "BNPAFRPP", "FR76", false, null, "E", "SCT", "Ebics", "30004", "Banque", true ) };
            Assert.Equal( EbicsRightState.SubscriberRequired, Shared.GetEbicsRight( _server.PortalUrl, transfers, null ).RightState );
            _server.SetEbicsRight( "client42", EbicsRightState.Ok );
            Assert.Equal( EbicsRightState.Ok, Shared.GetEbicsRight( _server.PortalUrl, transfers, null ).RightState );
            Assert.Equal( EbicsRightState.Ok, Shared.CountTransfertEbics( _server.PortalUrl, transfers, null ).RightState );

            Shared.GetIsProvisionningOpen();
            Assert.False( EaiPreferences.IsProvisionningOpen );
            _server.ProvisioningOpen = true;
            Shared.GetIsProvisionningOpen();
            Assert.True( EaiPreferences.IsProvisionningOpen );
        }
    }
}
