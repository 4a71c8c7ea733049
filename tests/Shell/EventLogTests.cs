using System;
using System.Linq;
using System.Threading.Tasks;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Xunit;

namespace Eai.Tests.Shell
{
    [Collection( "shell" )]
    public class EventLogTests
    {
        static IEaiSharedManager Shared => ShellData.Shared;

        static string NewItem() { return Guid.NewGuid().ToString(); }

        [Fact]
        public void LoggedEvents_AreListedAndFiltered_AndASuccessClearsTheItemsErrors()
        {
            var item = NewItem();
            Shared.LogEvent( "E1", item, "Déclarations", EaiEventLogSeverityEnum.Error, "refusée", "erreur technique", new UbiTimestamp() );
            Shared.LogEvent( "W1", item, "Clôture", EaiEventLogSeverityEnum.Warning, "attention" );
            EaiCacheContainer.MainManager.ReleaseMemory();

            var events = Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( item ), "", "CodeEvent" );
            Assert.Equal( new[] { "E1", "W1" }, events.Select( e => e.CodeEvent ) );
            Assert.Equal( "refusée : erreur technique", events[0].Description );
            Assert.Equal( System.DateTime.Today, events[0].CreationDateTime.Date );
            var closing = Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( item ) + " and Service = " + UbiString.Quote( "Clôture" ), "", "" );
            Assert.Equal( "W1", closing.Single().CodeEvent );

            Shared.LogEvent( "I1", item, "Déclarations", EaiEventLogSeverityEnum.Information, "acceptée", null, new UbiTimestamp() );
            Assert.Equal( new[] { "I1", "W1" }, Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( item ), "", "CodeEvent" ).Select( e => e.CodeEvent ) );
        }

        [Fact]
        public void TheSameMessageAgain_UpdatesTheEvent_AndATooLongOneIsNotStored()
        {
            var item = NewItem();
            var first = Shared.LogEvent( "W1", item, "Déclarations", EaiEventLogSeverityEnum.Warning, "même message" );
            var again = Shared.LogEvent( "W1", item, "Déclarations", EaiEventLogSeverityEnum.Warning, "même message" );
            Assert.Same( first, again );
            Assert.Single( Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( item ), "", "" ) );

            var other = NewItem();
            Shared.LogEvent( "E2", other, "Déclarations", EaiEventLogSeverityEnum.Error, new string( 'x', 300 ) );
            Assert.Empty( Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( other ), "", "" ) );
        }

        [Fact]
        public void EventsLoggedFromSeveralThreadsAtOnce_AreAllStored_WhileFailingOnesUndoOnlyThemselves()
        {
            var item = NewItem();
            var writers = Enumerable.Range( 0, 4 ).Select( t => Task.Run( () =>
            {
                for( var i = 0; i < 20; i++ )
                {
                    Shared.LogEvent( t + "-" + i, item, "Déclarations", EaiEventLogSeverityEnum.Warning, "message " + t + "-" + i );
                    Shared.LogEvent( "E", item, "Déclarations", EaiEventLogSeverityEnum.Error, new string( 'x', 300 ) );
                }
            } ) ).ToArray();
            Task.WaitAll( writers );
            EaiCacheContainer.MainManager.ReleaseMemory();
            Assert.Equal( 80, Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( item ), "", "" ).Count );
        }

        [Fact]
        public void Events_AreArchivedRestoredAndDeleted()
        {
            var item = NewItem();
            var manager = EaiCacheContainer.MainManager.SharedManagerObject;
            Shared.LogEvent( "A", item, "Déclarations", EaiEventLogSeverityEnum.Warning, "un" );
            Shared.LogEvent( "B", item, "Déclarations", EaiEventLogSeverityEnum.Warning, "deux" );
            var filter = "ItemIdentification = " + UbiString.Quote( item );

            Assert.Equal( 2, manager.EventLogToArchive( Shared.GetEventLogs( filter, "", "" ) ) );
            EaiCacheContainer.MainManager.ReleaseMemory();
            Assert.Equal( 2, Shared.GetEventLogs( filter + " and IsArchive = true", "", "" ).Count );
            Assert.Equal( 0, manager.EventLogToArchive( Shared.GetEventLogs( filter, "", "" ) ) );

            manager.ArchiveToEventLog( Shared.GetEventLogs( filter + " and CodeEvent = 'A'", "", "" ) );
            EaiCacheContainer.MainManager.ReleaseMemory();
            Assert.Equal( "B", Shared.GetEventLogs( filter + " and IsArchive = true", "", "" ).Single().CodeEvent );

            var a = Shared.GetEventLogs( filter + " and CodeEvent = 'A'", "", "" ).Single();
            Assert.True( Shared.DeleteEventLog( a, new UbiErrorContainer() ) );
            Assert.Equal( 1, manager.DeleteEventLogByCollection( Shared.GetEventLogs( filter, "", "" ) ) );
            EaiCacheContainer.MainManager.ReleaseMemory();
            Assert.Empty( Shared.GetEventLogs( filter, "", "" ) );
        }
    }
}
