using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Xunit;

namespace Eai.Tests.Shell
{
    [Collection( "shell" )]
    public class RemotingTests
    {
        [Fact]
        public void Relay_CallsTheSharedManagerThroughTheAgent_OverTcp()
        {
            var local = ShellData.Shared;
            EaiRemoteAgent.Initialize();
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
        }
    }
}
