using Eai.Server;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Core;
using Xunit;

namespace Eai.Tests.Shell
{
    [Collection( "shell" )]
    public class RemotingTests
    {
        [Fact]
        public void Relay_CallsTheSharedManagerThroughTheServersAgent_OverTcp()
        {
            var local = ShellData.Shared;
            EaiServer.Start();
            var relay = new EaiRelay();
            relay.SetConnectionInfo( "127.0.0.1" );
            relay.Connect();
            var remote = relay.MainManager.SharedManager;

            Assert.Equal( ServiceCapabilities.Instance.FullApplicationName, remote.GetProductName() );
            var login = remote.CreateLogin( "RemoteService", "remote", "pw", true );
            Assert.Equal( "remote", login.Login );
            Assert.Equal( "pw", login.DecryptPassword );
            Assert.Equal( "remote", local.GetLoginByServiceName( "RemoteService" ).Login );
            remote.DeleteLogin( login );
            Assert.Null( local.GetLoginByServiceName( "RemoteService" ) );

            // Queries and deletions of the proxy manager's objects are made by the server.
            remote.LogEvent( "R1", "REMOTE-1", "Déclarations", EaiEventLogSeverityEnum.Warning, "par le serveur" );
            var logged = remote.GetEventLogs( "ItemIdentification = 'REMOTE-1'", "", "" );
            Assert.Equal( "R1", Assert.Single( logged ).CodeEvent );
            Assert.True( remote.DeleteEventLog( logged[0], new UbiErrorContainer() ) );
            Assert.Empty( local.GetEventLogs( "ItemIdentification = 'REMOTE-1'", "", "" ) );
        }
    }
}
