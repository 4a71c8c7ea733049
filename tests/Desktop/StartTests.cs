using System;
using System.Linq;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.DateTime;
using Xunit;

[assembly: EaiExtension.Factory( typeof( Eai.Tests.Desktop.StartTests.ProbeService ) )]

namespace Eai.Tests.Desktop
{
    [Collection( "shell" )]
    public class StartTests
    {
        /// <summary>A service of another assembly, which the desktop manager must load after the shell's own.</summary>
        public class ProbeService : EaiDesktopService
        {
            public static ProbeService Last;

            public ProbeService( EaiDesktopManager manager ) : base( manager ) { Last = this; }

            public bool Registered;
            public override string Name => "Probe";
            public override string Version => "1";
            public override string Description => "";
            public override IEaiSharedManager SharedManager => null;
            public override void RegisterUI() { Registered = true; }
            public override void DisplayUI() {}
            public override void ConfigurationWindow() {}
            public override void RefreshAllPages( object from ) {}
        }

        [Fact]
        public void Start_LoadsTheShellServicesFirst_AndRegistersTheirPagesUnderTheirTags()
        {
            var shared = ShellData.Shared;
            var form = DesktopApp.Form;
            {
                var manager = ProbeService.Last.DesktopManager;
                var services = manager.Services.Cast<EaiDesktopService>().ToList();
                Assert.Equal( new[] { typeof( EaiRightsService ), typeof( EaiShellDesktopService ) }, services.Take( 2 ).Select( s => s.GetType() ).OrderBy( t => t.Name ) );
                Assert.Contains( ProbeService.Last, services.Skip( 2 ) );
                Assert.True( ProbeService.Last.Registered );

                form.activatePage( StandardPageEnum.EventLogPage );
                var journal = Assert.IsType<EaiEventLogPage>( form.CurrentPage );
                Assert.True( form.CheckItemGroupName( manager.SupervisionTag, journal.TextTitle ) );
                form.activatePage( "dROITS" );
                Assert.IsType<EaiRightsPage>( form.CurrentPage );
            }
        }

        [Fact]
        public void Journal_ListsTheLoggedEventsOfTheDeclarationsGroup()
        {
            var shared = ShellData.Shared;
            var item = Guid.NewGuid().ToString();
            shared.LogEvent( "DECL", item, "Déclarations", EaiEventLogSeverityEnum.Warning, "déclaration en attente", null, new UbiTimestamp() );
            shared.LogEvent( "CLOT", item, "Clôture", EaiEventLogSeverityEnum.Information, "clôture faite", null, new UbiTimestamp() );
            var form = DesktopApp.Form;
            {
                Assert.True( form.SelectGroupPanel( EaiMainForm.GROUPPANEL_DECLARATION_NAME, null ) );
                form.activatePage( "dROITS" );
                form.activatePage( StandardPageEnum.EventLogPage );
                var journal = Assert.IsType<EaiEventLogPage>( form.CurrentPage );
                var codes = journal.CurrentGrid.GetRows().Select( r => (string)r.Cells["CodeEvent"].Value ).ToList();
                Assert.Contains( "DECL", codes );
                Assert.DoesNotContain( "CLOT", codes );
            }
        }
    }
}
