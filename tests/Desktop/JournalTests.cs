using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Model.Shared;
using Mono.Data.Sqlite;
using Ubiquis.Kernel.Core;
using Xunit;
using static Eai.Tests.Desktop.DesktopApp;

namespace Eai.Tests.Desktop
{
    [Collection( "shell" )]
    public class JournalTests
    {
        /// <summary>Logs events of the Déclarations group for a new item; returns the item.</summary>
        static string Log( params string[] codes )
        {
            var item = Guid.NewGuid().ToString();
            foreach( var code in codes )
                ShellData.Shared.LogEvent( code, item, "Déclarations", EaiEventLogSeverityEnum.Warning, "événement " + code );
            return item;
        }

        /// <summary>Opens the Journal of the Déclarations group on one item's events, as another page asks it.</summary>
        static EaiEventLogPage Open( string item )
        {
            DesktopApp.Form.SelectGroupPanel( EaiMainForm.GROUPPANEL_DECLARATION_NAME, null );
            DesktopApp.Form.activatePage( "dROITS" );
            DesktopApp.Manager.SelectGroupPageWithCondition( null, "dROITS", null, StandardPageEnum.EventLogPage, item );
            return (EaiEventLogPage)DesktopApp.Form.CurrentPage;
        }

        /// <summary>The codes of the item's events listed by the page.</summary>
        static string[] Codes( EaiEventLogPage page, string item ) => page.CurrentGrid.GetRows()
            .Where( r => (string)r.Cells["ItemIdentification"].Value == item ).Select( r => (string)r.Cells["CodeEvent"].Value ).OrderBy( c => c ).ToArray();

        /// <summary>The rows of the item's events in the database file, read beside the program.</summary>
        static long StoredRows( string item )
        {
            using( var connection = new SqliteConnection( "Data Source=" + Path.Combine( ShellData.DataFolder, "Shell.sdf" ) ) )
            using( var command = new SqliteCommand( "SELECT COUNT(*) FROM [EaiEventLog] WHERE [ItemIdentification] = @item", connection ) )
            {
                connection.Open();
                command.Parameters.AddWithValue( "@item", item );
                return (long)command.ExecuteScalar();
            }
        }

        [Fact]
        public void Journal_ShowsTheItemAPageAsksFor_AllOnRefresh_AndWhatTheFilterRowAsks()
        {
            var item = Log( "F1", "F2" );
            var other = Log( "F3" );
            var page = Open( item );
            Assert.Equal( new[] { "F1", "F2" }, Codes( page, item ) );
            Assert.Empty( Codes( page, other ) );

            page.RefreshList();
            Assert.Equal( new[] { "F3" }, Codes( page, other ) );

            page.CurrentGrid.Rows[0].Cells["CodeEvent"].Value = "F2";
            Assert.Equal( new[] { "F2" }, Codes( page, item ) );
            Assert.Empty( Codes( page, other ) );

            // A click on the filter cell's clear-filter button, handled by the page.
            DataGridViewColumn filtered = ( (DataGridView)page.CurrentGrid ).Columns["CodeEvent"];
            typeof( DataGridView ).GetMethod( "OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( page.CurrentGrid, new object[]
                { new DataGridViewCellMouseEventArgs( filtered.Index, 0, filtered.Width - 2, 2, new MouseEventArgs( MouseButtons.Left, 1, 0, 0, 0 ) ) } );
            Assert.Equal( new[] { "F1", "F2" }, Codes( page, item ) );
        }

        [Fact]
        public void Delete_AsksUntilToldNotTo_AndAQuestionClosedUnansweredDeletesNothing_AndIsNotAskedAgain()
        {
            var item = Log( "D1" );
            EaiPreferences.ConfirmDeleteRecord = true;
            var page = Open( item );
            page.SelectAllElements();
            Play( page.DeleteSelectedItems, (Named( "EaiSuppressionDialog" ), f => f.Close()) );
            Assert.Equal( new[] { "D1" }, Codes( page, item ) );
            Assert.False( EaiPreferences.ConfirmDeleteRecord );

            EaiPreferences.ConfirmDeleteRecord = true;

            Play( page.DeleteSelectedItems, (Named( "EaiSuppressionDialog" ), f =>
            {
                Get<CheckBox>( f, "_checkBoxDiplay" ).Checked = true;
                Click( f, "_buttonOK" );
            }), Answer() );
            Assert.Empty( Codes( page, item ) );
            Assert.Equal( 0, StoredRows( item ) );
            Assert.False( EaiPreferences.ConfirmDeleteRecord );

            item = Log( "D2" );
            page = Open( item );
            page.SelectAllElements();
            Play( page.DeleteSelectedItems, Answer() );
            Assert.Empty( ShellData.Shared.GetEventLogs( "ItemIdentification = " + UbiString.Quote( item ), "", "" ) );
            EaiPreferences.ConfirmDeleteRecord = true;
        }

        [Fact]
        public void ArchivedEvents_AreHidden_UntilRestored()
        {
            var item = Log( "A1", "A2" );
            var page = Open( item );
            var manager = EaiCacheContainer.MainManager.SharedManagerObject;
            manager.EventLogToArchive( ShellData.Shared.GetEventLogs( "CodeEvent = 'A1' and ItemIdentification = " + UbiString.Quote( item ), "", "" ) );
            Assert.True( DesktopApp.Form.ItemActualiserList );
            page.RefreshList();
            Assert.Equal( new[] { "A2" }, Codes( page, item ) );

            manager.ArchiveToEventLog( ShellData.Shared.GetEventLogs( "IsArchive = true and ItemIdentification = " + UbiString.Quote( item ), "", "" ) );
            page.RefreshList();
            Assert.Equal( new[] { "A1", "A2" }, Codes( page, item ) );
        }

        [Fact]
        public void Preferences_AreSavedInEventLogXmlWhenThePageIsLeft_AndReadByTheNextPage()
        {
            var page = DesktopApp.Open<EaiEventLogPage>( StandardPageEnum.EventLogPage );
            Play( page.CustomizePage, (Named( "EaiApparenceDialog" ), f =>
            {
                var columns = Get<CheckedListBox>( f, "_checkedListBoxcColumns" );
                columns.SetItemChecked( columns.Items.IndexOf( "Service" ), false );
                Get<ComboBox>( f, "_comboBoxFirstSortKey" ).SelectedValue = "CodeEvent";
                Get<RadioButton>( f, "_radioButtonFirstDescending" ).Checked = true;
                Click( f, "_buttonOK" );
            }) );
            DesktopApp.Form.activatePage( "dROITS" );

            using( var next = new EaiEventLogPage( EaiDesktopManager.MainManager, DesktopApp.Shell ) )
            {
                Assert.False( next.CurrentGrid.RootTable.Columns["Service"].Visible );
                var sort = next.CurrentGrid.RootTable.SortKeys.Single();
                Assert.Equal( ("CodeEvent", Janus.Windows.GridEX.SortOrder.Descending), (sort.Column.Key, sort.SortOrder) );
            }
            page = DesktopApp.Open<EaiEventLogPage>( StandardPageEnum.EventLogPage );
            page.RestoreDefaultView();
            Assert.True( page.CurrentGrid.RootTable.Columns["Service"].Visible );
            Assert.Empty( page.CurrentGrid.RootTable.SortKeys );
            DesktopApp.Form.activatePage( "dROITS" );
        }
    }
}
