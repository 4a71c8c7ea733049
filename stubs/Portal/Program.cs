// Stand-in server's command line: serves the portals on 127.0.0.1 until stopped.
//   PortalStandIn.exe [--port N] [--account login:password:email]... [--files folder] [--configure]
// --files serves the files of a folder (made empty when it does not exist yet).
// --configure points the program (its data folder under the user's settings) at this server: the portal addresses
// of Configuration\configuration.xml, the membership service address and the proxy (for the download host).
using System;
using System.Configuration;
using System.IO;
using System.Threading;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.IO;

namespace Eai.PortalStandIn
{
    static class Program
    {
        static void Main( string[] args )
        {
            var port = int.Parse( ConfigurationManager.AppSettings["Portal.Port"] ?? "8480" );
            for( var i = 0; i < args.Length; i++ )
                if( args[i] == "--port" )
                    port = int.Parse( args[++i] );
            var server = new PortalServer( port );
            for( var i = 0; i < args.Length; i++ )
                if( args[i] == "--account" )
                {
                    var parts = args[++i].Split( ':' );
                    server.AddAccount( parts[0], parts[1], parts.Length > 2 ? parts[2] : null );
                }
                else if( args[i] == "--files" )
                    foreach( var file in Directory.GetFiles( Directory.CreateDirectory( args[++i] ).FullName ) )
                        server.AddFile( Path.GetFileName( file ), File.ReadAllBytes( file ) );
            server.Start();
            if( Array.IndexOf( args, "--configure" ) >= 0 )
                Configure( server );
            Console.WriteLine( "Portails locaux sur " + server.Url + " (Ctrl+C pour arrêter)" );
            Thread.Sleep( Timeout.Infinite );
        }

        /// <summary>Writes the program's connection configuration and preferences so that it reaches this server.</summary>
        static void Configure( PortalServer server )
        {
            var folder = EaiPreferences.CommonFolder + "\\Configuration";
            Directory.CreateDirectory( folder );
            var configuration = new EaiConfigurationInfo( null )
                                {
                                    Version = ServiceCapabilities.Instance.ProductVersion, ConnectionTest = true,
                                    DeclarationSageUrl = server.PortalUrl, BankingSageUrl = server.PortalUrl, DeclarationPortalEdiSageUrl = server.EdiUrl,
                                    EbicsDeclarationUrl = server.PortalUrl
                                };
            UbiFile.SaveXmlDocument( folder + "\\configuration.xml", configuration.ToXmlDocument() );
            EaiPreferences.UrlSagePortalMembershipInternal = server.MembershipUrl;
            EaiPreferences.DontUseProxy = false;
            EaiPreferences.ProxyUrl = server.Url;
            Console.WriteLine( "Configuration écrite dans " + folder );
        }
    }
}
