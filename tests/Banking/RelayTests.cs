using System;
using System.Linq;
using Eai.Server;
using Eai.Services.BankEbics.Bizlog.Main;
using Ubiquis.Kernel.DateTime;
using Xunit;
using static Eai.Tests.Banking.BankData;

namespace Eai.Tests.Banking
{
    [Collection( "shell" )]
    public class RelayTests
    {
        [Fact]
        public void BankManager_ThroughTheRelay_WorksOnTheServersData()
        {
            var local = Manager;
            EaiServer.Start();
            var relay = new BkERelay();
            relay.SetConnectionInfo( "127.0.0.1" );
            relay.Connect();

            var session = relay.MainManager.BankManager.CreateSession( "Par le serveur", 2, new UbiTime( DateTime.Today.AddHours( 8 ) ), new UbiTime( DateTime.Today.AddHours( 18 ) ) );
            Assert.Equal( "Par le serveur", session.NomSession );
            Assert.Equal( 2, local.GetSession( session.InstanceId ).NbTentative );
            session.UpdateSession( "Par le serveur", 3, session.HeureDeb, session.HeureFin );
            Reload();
            Assert.Equal( 3, local.GetSessions( "NomSession = 'Par le serveur'", null, null ).Single().NbTentative );
        }
    }
}
