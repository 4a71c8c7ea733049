using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Xunit;
using static Eai.Tests.Desktop.DesktopApp;

namespace Eai.Tests.Desktop
{
    /// <summary>The main window's navigation bar and quit commands, on the shared window (its dialogs answered by DesktopApp.Play).</summary>
    [Collection( "shell" )]
    public class MainWindowTests
    {
        /// <summary>A grid page of a group with a folder tree, registered as a service registers its pages.</summary>
        class FolderPage : EaiGridPage
        {
            public bool Busy;
            public TreeView Folders => _tvArchive;
            public override bool IsBusy() => Busy;
        }

        static readonly Lazy<FolderPage> page = new Lazy<FolderPage>( () =>
        {
            var form = DesktopApp.Form;
            var p = new FolderPage();
            int group = DesktopApp.Manager.AddGroupBarItem( new EaiGroupBarItemInfo( "Classement" ), true, 0 );
            DesktopApp.Manager.AddGroupViewItem( new EaiGroupViewItemInfo( group, "Classeur" ) { Control = p, Tag = "cLASSEUR" }, true );
            return p;
        } );

        static void Call( Type type, string method, params object[] args ) => type.GetMethod( method, BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( DesktopApp.Form, args );

        [Fact]
        public void FolderMenu_AddsRenamesAndDeletesAFolder()
        {
            TreeView folders = page.Value.Folders;
            DesktopApp.Form.activatePage( "cLASSEUR" );
            folders.Nodes.Clear();
            folders.SelectedNode = folders.Nodes.Add( "Dossiers" );
            var menu = Get<UIContextMenu>( DesktopApp.Form, "_ctxMenuFolder" );
            foreach( UICommand link in menu.Commands )
                link.Tag = folders; // as a right click on the folder tree sets it
            Action<string> click = key => menu.CommandManager.Commands[key].PerformClick();

            Play( () => click( "AddFolder" ), (Named( "EaiNewFolderDialog" ), d => { d.Controls.OfType<TextBox>().Single().Text = "Impôts"; d.AcceptButton.PerformClick(); }) );
            TreeNode folder = folders.Nodes[0].Nodes.Cast<TreeNode>().Single();
            Assert.Equal( "Impôts", folder.Text );

            folders.SelectedNode = folder;
            click( "ModifyFolder" );
            folders.Controls.OfType<TextBox>().Single().Text = "TVA";
            folder.EndEdit( false );
            Assert.Equal( "TVA", folder.Text );

            click( "DeleteFolder" );
            Assert.Empty( folders.Nodes[0].Nodes );
        }

        [Fact]
        public void GroupBarXml_ShortcutIsRestoredIntoTheBar_AndSavedBackWhenRenamed()
        {
            var form = DesktopApp.Form; // the shared window, on the test data folder
            var item = new EaiGroupViewItemConfig { ItemText = "Notes", Target = "notes.txt", LargeImage = "Large_Notes", SmallImage = "Small_Notes" };
            foreach( string image in new[] { item.LargeImage, item.SmallImage } )
                using( var bitmap = new Bitmap( 16, 16 ) )
                    bitmap.Save( Path.Combine( EaiSerializationTools.ImageDirectory, image ), ImageFormat.Png );
            var bar = new EaiGroupBarConfig();
            bar.GroupBarItems.Add( new EaiGroupBarItemConfig { GroupName = EaiMainForm.GROUPPANEL_DECLARATION_NAME, Type = TagTypeEnum.Generic, Items = { item } } );
            EaiSerializationTools.SerializeGroupBar( bar );

            Call( typeof( EaiMainForm ), "_deserializeGroupBar" ); // as the window's Load does
            var group = Get<UIPanelGroup>( DesktopApp.Form, "_uiPanelGroupAllPanel" ).Panels.OfType<UIPanelGroup>().Single( g => g.Text == EaiMainForm.GROUPPANEL_DECLARATION_NAME );
            var tree = (TreeView)((UIPanel)group.Panels[0]).InnerContainer.Controls[0];
            TreeNode shortcut = tree.Nodes.Cast<TreeNode>().Single( n => n.Text == "Notes" );
            Assert.Equal( "notes.txt", ((EaiTagObject)shortcut.Tag).Value );

            shortcut.BeginEdit();
            tree.Controls.OfType<TextBox>().Single().Text = "Bloc-notes";
            shortcut.EndEdit( false );
            var saved = EaiSerializationTools.DeserializeGroupBar().GroupBarItems.Single( g => g.GroupName == EaiMainForm.GROUPPANEL_DECLARATION_NAME ).Items.Single();
            Assert.Equal( ("Bloc-notes", "notes.txt"), (saved.ItemText, saved.Target) );
        }

        [Fact]
        public void Quit_WithThePreference_AsksWhileAPageIsBusy_AndNonKeepsTheWindowOpen()
        {
            FolderPage busy = page.Value;
            EaiPreferences.QuestionOnLeaveApplication = true;
            busy.Busy = true;
            var closing = new FormClosingEventArgs( CloseReason.UserClosing, false );
            try
            {
                Play( () => Call( typeof( Form ), "OnFormClosing", closing ), (Named( "EaiQuitDialog" ), d => d.DialogResult = DialogResult.No) );
            }
            finally
            {
                busy.Busy = false;
            }
            Assert.True( closing.Cancel );
        }
    }
}
