using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Eai.PortalStandIn;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Desktop;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Protocol;
using Eai.Shell.Adaptor;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Eai.Tests.Desktop;
using Janus.Windows.UI.CommandBars;
using Xunit;
using static Eai.Tests.Desktop.DesktopApp;

namespace Eai.Tests.Archives
{
    /// <summary>
    /// The archives service in the running main window: archives sent through its remoting agent as an accounting
    /// program sends them, its page, dialogs and options tab, with the local portal stand-in and the recorder stand-in.
    /// </summary>
    [Collection( "shell" )]
    public sealed class ArchiveDesktopTests : IDisposable
    {
        static IEaiSharedManager Shared => ShellData.Shared;
        static IArchiveManager Manager => ArchivesCacheContainer.MainManager.ArchiveManager;
        static ArchiveDesktopService Service => DesktopApp.Manager.Services.OfType<ArchiveDesktopService>().Single();

        readonly PortalServer _server = new PortalServer( 0 );
        readonly string _folder = Path.Combine( ShellData.Root, "compta-" + Guid.NewGuid().ToString( "N" ) );
        readonly CultureInfo _culture = Thread.CurrentThread.CurrentCulture;
        /// <summary>The portal addresses of the connection configuration, before the tests point them at the stand-in.</summary>
        readonly string[] _configured = { Shared.LoadConnexionConfiguration().DeclarationSageUrl, Shared.LoadConnexionConfiguration().ArchivePortalUrl };

        public ArchiveDesktopTests()
        {
            // The service hands its dialogs to the main window's thread: the window gets its handle on this test's thread.
            Assert.NotEqual( IntPtr.Zero, DesktopApp.Form.Handle );
            // The program is French: the accounting programs send their periods as French dates.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo( "fr-FR" );
            _server.Start();
            _server.AddAccount( "client42", "s3cret", "compta@client42.fr" );
            _server.AddFile( "ArchiveApplicationNames.xml", Encoding.UTF8.GetBytes( "<Applications><Application Code='100CPT' Nom='Comptabilité' Version='15.0'/></Applications>" ) );
            _server.AddFile( "ArchiveStandardModelTOC.xml", Encoding.UTF8.GetBytes(
                "<TablesDesMatieres><Modele Identifiant='TOC-100' Code='100CPT' Version='15.0' Nom='Clôture' SousNom='Exercice' Periode='Annuel' Date='2009-12-31'>"
                + "<Element Identifiant='TOC-100-1' Libelle='Grand livre' Fichier='GrandLivre.xml' Rubrique='Journaux'/>"
                + "<Element Identifiant='TOC-100-2' Libelle='Balance' Fichier='Balance.xml' Rubrique='Journaux'/>"
                + "<Element Identifiant='TOC-100-3' Libelle='Bilan' Fichier='Bilan.pdf' Rubrique='États'/></Modele></TablesDesMatieres>" ) );
            Shared.CreatePortalLogin( null, "client42", "s3cret", true );
            _portalUrls( _server.PortalUrl, null );
            Directory.CreateDirectory( _folder );
            foreach( var name in new[] { "GrandLivre", "Balance" } )
                File.WriteAllText( Path.Combine( _folder, name + ".xml" ), "<" + name + "><Ligne compte='411000'/></" + name + ">" );
            // The style sheets of the tables of contents, as the vendor's download host delivers them.
            var styleSheets = Path.Combine( EaiPreferences.CommonFolder, "StyleSheets" );
            Directory.CreateDirectory( styleSheets );
            foreach( var file in Directory.GetFiles( Path.Combine( AppDomain.CurrentDomain.BaseDirectory, "StyleSheets" ) ) )
                File.Copy( file, Path.Combine( styleSheets, Path.GetFileName( file ) ), true );
        }

        static void _portalUrls( string portal, string archivePortal )
        {
            var configuration = Shared.LoadConnexionConfiguration();
            configuration.DeclarationSageUrl = portal;
            configuration.ArchivePortalUrl = archivePortal;
            Shared.SaveConnexionConfiguration( configuration );
        }

        public void Dispose()
        {
            // Other tests use the window from their own thread, as a window that has no handle allows.
            typeof( Control ).GetMethod( "DestroyHandle", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( DesktopApp.Form, null );
            _server.Stop();
            _portalUrls( _configured[0], _configured[1] );
            Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
            CultureInfo.DefaultThreadCurrentCulture = null;
            Thread.CurrentThread.CurrentCulture = _culture;
        }

        static IArchivesAdaptorAgent _agent;

        /// <summary>The service's agent, reached over TCP as another local program reaches it.</summary>
        static IArchivesAdaptorAgent Agent
        {
            get
            {
                if( _agent == null )
                {
                    var channel = new TcpChannel( new Hashtable { { "port", 0 }, { "name", "archives-tests" }, { "bindTo", "127.0.0.1" } }, null, null );
                    ChannelServices.RegisterChannel( channel, false );
                    var url = channel.GetUrlsForUri( ArchivesAdaptorAgentRegistration.Uri )[0];
                    _agent = (IArchivesAdaptorAgent)Activator.GetObject( typeof( IArchivesAdaptorAgent ), url );
                }
                return _agent;
            }
        }

        /// <summary>Sends an archive of the folder's files through the agent; returns once the service has handled it.</summary>
        IArchive Post( string id, string societe )
        {
            Agent.Initialize( new EaiApplicationInfo { Name = "Comptabilité", ProductId = "100CPT", Version = "15.0" },
                              new EaiPortalInfo { Login = "client42", Password = "s3cret" } );
            var info = new ArchivesInfo
            {
                Societe = societe, SourceData = "Compta", SourceArchive = _folder, PeriodBegin = "01/01/2009", PeriodEnd = "31/12/2009",
                TypePeriode = TypePeriode.Annuel, Files = Directory.GetFiles( _folder )
            };
            // The call comes from another program: the window keeps handling its messages meanwhile.
            var call = System.Threading.Tasks.Task.Run( () => Agent.PostArchive( id, info ) );
            Assert.True( Pump( () => call.IsCompleted && Manager.GetArchives( "IdFromOther = " + Ubiquis.Kernel.Core.UbiString.Quote( id ), null, null ).Count == 1
                               && Get<Thread>( Service, "_showDialog" ) == null, 10 ) );
            return Manager.GetArchives( "IdFromOther = " + Ubiquis.Kernel.Core.UbiString.Quote( id ), null, null ).FirstElement;
        }

        static readonly Func<Form, bool> Chooser = Named( "ArchiveFormStartup" );

        /// <summary>An archive received and put off ("Différer").</summary>
        IArchive Receive( string id, string societe )
        {
            IArchive archive = null;
            Play( () => archive = Post( id, societe ), (Chooser, f => Click( f, "_btnDifferer" )) );
            return archive;
        }

        /// <summary>The archive page, on all the archives (its first node selected).</summary>
        static EaiArchivagePage Page
        {
            get
            {
                var page = Open<EaiArchivagePage>( "Archives" );
                var head = Get<TreeView>( page, "_tvHead" );
                Assert.NotEqual( IntPtr.Zero, head.Handle ); // the tree as the window shows it
                head.SelectedNode = null;
                head.SelectedNode = head.Nodes[0];
                return page;
            }
        }

        /// <summary>Clicks a button of the page (the window itself is not shown).</summary>
        static void Press( EaiArchivagePage page, string button ) =>
            typeof( EaiArchivagePage ).GetMethod( button + "_Click", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( page, new object[] { null, EventArgs.Empty } );

        /// <summary>The archives the page's grid shows.</summary>
        static IArchive[] Shown( EaiArchivagePage page ) => page.CurrentGrid.GetRows().Select( r => (IArchive)( (EaiGridRow)r.DataRow ).UnderlyingObject ).ToArray();

        /// <summary>"Graver/Enregistrer" on the archive's row.</summary>
        static void Launch( IArchive archive )
        {
            var page = Page;
            Select( page, archive );
            Press( page, "_btnLancer" );
        }

        /// <summary>Makes the archive's row the current (and selected) one.</summary>
        static void Select( EaiArchivagePage page, IArchive archive ) => page.CurrentGrid.Row = Array.IndexOf( Shown( page ), archive );

        [Fact]
        public void Receiving_AnArchiveThroughTheAgent_StoresItWithItsItems_AndAsksWhatToDo()
        {
            IArchive archive = null;
            Play( () => archive = Post( "T-RECU", "Dupont SA" ),
                  (Chooser, f =>
                  {
                      Assert.True( Get<LinkLabel>( f, "_linkTransferer" ).Visible );
                      Click( f, "_btnDifferer" );
                  }) );
            Assert.Equal( ArchiveState.ReceivedByPilote, archive.Status );
            Assert.Equal( new[] { "Balance", "Bilan", "Grand livre" }, archive.ArchiveSummuryItem.Select( i => i.Label ).OrderBy( l => l ) );
            Assert.Equal( ArchiveItem.Absent, archive.ArchiveSummuryItem.SuchThat( "Label = 'Bilan'" ).FirstElement.ItemState );
            Assert.Contains( archive, Shown( Page ) );
        }

        [Fact]
        public void ArchivePage_ListsTheArchivesWithTheirItems_FiltersThemByApplication_AndCreatesOneFromAFolder()
        {
            var archive = Receive( "T-PAGE", "Liste SA" );
            var page = Page;
            var row = page.CurrentGrid.GetRows().Select( r => (EaiGridRow)r.DataRow ).Single( r => r.UnderlyingObject == archive );
            Assert.Equal( 3, ( (EaiGridDataSource)row.GetField( "ArchiveSummuryItem" ) ).Count );
            // Expanded, the archive's row lists its items under it, with their states; "Tout réduire" and "Tout développer" on all.
            var grid = page.CurrentGrid;
            var roots = grid.RowCount;
            var position = grid.GetRows().Single( r => r.DataRow == row ).Position;
            grid.GetRow( position ).Expanded = true;
            var items = Enumerable.Range( position + 1, 3 ).Select( grid.GetRow ).ToArray();
            Assert.All( items, i => Assert.Same( archive, ( (IArchiveSummaryItem)( (EaiGridRow)i.DataRow ).UnderlyingObject ).Archive ) );
            Assert.Equal( "Absent", items.Single( i => i.Cells["Label"].Text == "Bilan" ).Cells["ItemStateLabel"].Text );
            Assert.Equal( new[] { "En attente", "En attente" }, items.Where( i => i.Cells["Label"].Text != "Bilan" ).Select( i => i.Cells["ItemStateLabel"].Text ) );
            page.CollapseAll();
            Assert.Equal( roots, grid.RowCount );
            page.ExpandAll();
            Assert.True( grid.RowCount >= roots + 3 );
            page.CollapseAll();
            var head = Get<TreeView>( page, "_tvHead" );
            head.SelectedNode = head.Nodes.Cast<TreeNode>().Single( n => n.Text == "Comptabilité" );
            Assert.Contains( archive, Shown( page ) );
            Assert.All( Shown( page ), a => Assert.Equal( "100CPT", a.CodeApp ) );

            Play( () => Press( page, "_btnCreer" ), (Named( "EaiArchiveFormAdd" ), f =>
            {
                Type( f, "_textSociete", "Créée SA" );
                Get<ComboBox>( f, "_comboApplication" ).SelectedItem = "Comptabilité";
                Type( f, "_textDossier", _folder );
                Click( f, "_btnOk" );
            }) );
            var created = Manager.GetArchives( "Societe = 'Créée SA'", null, null ).FirstElement;
            Assert.Equal( 2, created.ArchiveSummuryItem.Count( i => i.ItemState == ArchiveItem.EnAttente ) );
            Assert.Contains( created, Shown( page ) );
        }

        [Fact]
        public void SavedInformationFolder_ShowsTheArchivesMovedThere_AndDeletingItDeletesThem()
        {
            var archive = Receive( "T-DOSSIER", "Dossier SA" );
            var page = Page;
            Select( page, archive );
            typeof( EaiArchivagePage ).GetMethod( "MoveSelectionToFolder", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( page, new object[] { "Divers" } );
            Assert.Equal( "Divers", Manager.GetArchive( archive.Identifiant ).FileSave );
            Assert.DoesNotContain( archive, Shown( page ) );
            var folders = Get<TreeView>( page, "_tvArchive" );
            var divers = folders.Nodes[0].Nodes.Cast<TreeNode>().Single( n => n.Text == "Divers" );
            Assert.NotEqual( IntPtr.Zero, folders.Handle ); // the tree as the window shows it
            folders.SelectedNode = divers;
            Assert.Equal( new[] { archive }, Shown( page ) );
            Play( () => Assert.True( page.DeleteDossierInfoSave( divers ) ), Answer( DialogResult.Yes ) );
            Assert.Null( Manager.GetArchive( archive.Identifiant ) );
        }

        [Fact]
        public void Archiving_HidesTheSelectedArchive_UntilTheArchivesAreShownAgain_AndDeletingRemovesIt()
        {
            var archive = Receive( "T-ARCHIVE", "Archivage SA" );
            var page = Page;
            Select( page, archive );
            Assert.True( page.ArchiveItems() );
            Assert.True( Manager.GetArchive( archive.Identifiant ).IsArchive );
            Assert.DoesNotContain( archive, Shown( page ) );
            Assert.True( page.DesarchiveItems() );
            Assert.Contains( archive, Shown( page ) );
            Select( page, archive );
            var texts = Play( page.DeleteSelectedItems, (Named( "EaiSuppressionDialog" ), f => f.DialogResult = DialogResult.OK), Answer() );
            Assert.Equal( EaiDesktopArchiveStrings.SupprimeArchiveX( 1 ), texts.Single() );
            Assert.Null( Manager.GetArchive( archive.Identifiant ) );
            Assert.DoesNotContain( archive, Shown( page ) );
        }

        [Fact]
        public void Layout_IsSavedWithThePage_AndTheDefaultOneRestored()
        {
            var page = Page;
            page.CurrentGrid.RootTable.Columns["SourceData"].Visible = false;
            page.SaveConfiguration();
            Assert.DoesNotContain( "SourceData", EaiSerializationTools.LoadGridConfig( "Archive" ).Tables["Archive"].VisibleColumns.Cast<string>() );
            Play( page.CustomizePage, (Named( "EaiApparenceDialog" ), f => f.DialogResult = DialogResult.Cancel) );
            page.RestoreDefaultView();
            Assert.True( page.CurrentGrid.RootTable.Columns["SourceData"].Visible );
        }

        /// <summary>What the save and burn dialogs show when the portal refuses the archive's authorization.</summary>
        const string Refused = "Le portail a refusé votre demande d'archivage. Veuillez vérifier votre abonnement.\r\nLe compte client42 n'est pas abonné à l'archivage";

        /// <summary>The company's archive that was recorded.</summary>
        static IArchive Recorded( string societe ) =>
            Manager.GetArchives( "Societe = " + Ubiquis.Kernel.Core.UbiString.Quote( societe ), null, null ).Cast<IArchive>().Single( a => a.Status == ArchiveState.WriteEndOk );

        [Fact]
        public void SavingToAFolder_IsRefusedWithoutTheArchiveRight_ThenWritesTheTableOfContentsTheSealAndTheFiles()
        {
            var archive = Receive( "T-SUPPORT", "Sauve SA" );
            var root = Path.Combine( ShellData.Root, "support-" + Guid.NewGuid().ToString( "N" ) );
            Directory.CreateDirectory( root );
            EaiPreferences.ArchiveGravureDiskPath = root;
            EaiPreferences.ArchiveGravureChecked = true;
            Func<(Func<Form, bool>, Action<Form>)[], List<string>> save = refusal => Play( () => Launch( archive ), new[]
            {
                (Chooser, f => Click( f, "_btnEnregistrer" )),
                (Named( "ArchiveDefArchive" ), f => Click( f, "_btnAction" )),
                (Named( "ArchiveDlgEnregistrer" ), (Action<Form>)( f => Click( f, "_btnGraver" ) ))
            }.Concat( refusal ).ToArray() );

            Assert.Equal( Refused, save( new[] { Answer() } ).Single() );
            Assert.Equal( Refused, archive.StatusLabel );
            Assert.Empty( Directory.GetFileSystemEntries( root ) );

            // Saved again, the archive that failed keeps its state: its copy is the one recorded.
            _server.SetArchiveRight( "client42", true );
            Assert.Empty( save( new (Func<Form, bool>, Action<Form>)[0] ) );
            archive = Recorded( "Sauve SA" );
            Assert.Equal( "<Balance><Ligne compte='411000'/></Balance>", File.ReadAllText( Path.Combine( root, "Sauve SA", "Compta", "2009", "Balance.xml" ) ) );
            Assert.True( File.Exists( Path.Combine( root, "Scl Sauve SA Compta 2009.xml" ) ) );
            Assert.Contains( "Grand livre", File.ReadAllText( Path.Combine( root, "Table MatiereSauve SA Compta 2009.html" ) ) );
            Assert.Equal( ArchiveItem.Archive, archive.ArchiveSummuryItem.SuchThat( "Label = 'Balance'" ).FirstElement.ItemState );
        }

        [Fact]
        public void Burning_IsRefusedWithoutTheArchiveRight_ThenWritesTheArchiveOnTheRecordersDisc_AndRecordsItsStates()
        {
            var archive = Receive( "T-GRAVE", "Grave SA" );
            EaiPreferences.ArchiveGravureChecked = false;
            EaiPreferences.ArchiveGravureNumber = 1;
            Func<(Func<Form, bool>, Action<Form>)[], List<string>> burn = refusal => Play( () => Launch( archive ), new[]
            {
                (Chooser, f => Click( f, "_btnGraver" )),
                (Named( "ArchiveDlgGraver" ), (Action<Form>)( f =>
                {
                    Assert.Equal( EaiDesktopArchiveStringsBase.ArchiveAlimentationGraveurPret, Get<Label>( f, "_labelEtat" ).Text );
                    Click( f, "_btnGraver" );
                } ))
            }.Concat( refusal ).ToArray() );
            Assert.Equal( Refused, burn( new[] { Answer() } ).Single() );
            Assert.Equal( ArchiveState.ArchiveWebServiceError, archive.Status );

            _server.SetArchiveRight( "client42", true );
            burn( new (Func<Form, bool>, Action<Form>)[0] );
            var disc = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "VirtualRecorder" );
            Assert.StartsWith( "<?xml-stylesheet type=\"text/xsl\" href=\"\\Grave SA\\Compta\\2009\\AccountArchStyleSheetView.xsl\"?>",
                               File.ReadAllText( Path.Combine( disc, "Grave SA", "Compta", "2009", "Balance.xml" ) ) );
            Assert.True( File.Exists( Path.Combine( disc, "Scl Grave SA Compta 2009.xml" ) ) );
            Assert.Contains( "Balance", File.ReadAllText( Path.Combine( disc, "TableMatiere Grave SA Compta 2009.html" ) ) );
            Assert.Equal( ArchiveItem.Archive, Recorded( "Grave SA" ).ArchiveSummuryItem.SuchThat( "Label = 'Grand livre'" ).FirstElement.ItemState );
        }

        [Fact]
        public void Transferring_ToAnotherComputer_WritesTheArchiveAsAnXmlFile()
        {
            var file = Path.Combine( _folder, "transfert.xml" );
            IArchive archive = null;
            Play( () => archive = Post( "T-TRANSFERT", "Transfert SA" ),
                  (Chooser, f => Click( f, "_btnTransferer" )),
                  (f => f.AcceptButton is Button b && b.Parent == f && f.Text.Length > 0 && f.GetType().Name == "DialogForm", f =>
                  {
                      f.Controls.OfType<ComboBox>().Single( c => c.GetType() == typeof( ComboBox ) && c.DropDownStyle == ComboBoxStyle.DropDown ).Text = file;
                      ( (Button)f.AcceptButton ).PerformClick();
                  }) );
            Assert.Equal( ArchiveState.Transfert, archive.Status );
            Assert.Equal( "Transfert SA", XDocument.Load( file ).Root.Element( "Archive" ).Attribute( "Societe" ).Value );
        }

        [Fact]
        public void OptionsTab_KeepsTheCopiesTheCheckAndTheNotificationAddresses_AndRefreshesTheApplicationsFromThePortal()
        {
            Manager.DownloadApplicationNames( false );
            var texts = Play( () => Get<UICommandManager>( DesktopApp.Form, "_commandManager" ).Commands["Options"].PerformClick(),
                (Named( "EaiOptionTabDialog" ), f =>
                {
                    var tabs = Get<TabControl>( f, "_tabControlOption" );
                    tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single( p => p.Text == "Archives" );
                    var tab = tabs.SelectedTab.Controls.OfType<ArchiveTabOptions>().Single();
                    Get<NumericUpDown>( tab, "_numericNbOfCopy" ).Value = 3;
                    Get<CheckBox>( tab, "_chkBtnNumber" ).Checked = false;
                    typeof( ArchiveTabOptions ).GetMethod( "linkLabel1_LinkClicked", BindingFlags.NonPublic | BindingFlags.Instance ).Invoke( tab, new object[] { null, null } );
                    Click( tab, "_btnAdd" );
                }),
                Answer(),
                (Named( "ArchiveEmailForm" ), f =>
                {
                    Type( f, "_textEmail", "compta@client42.fr" );
                    Click( f, "_btnOk" );
                }),
                (Named( "EaiOptionTabDialog" ), f => Click( f, "_btnOK" )) );
            Assert.Equal( EaiDesktopArchiveStringsBase.OkMAJArchiveTable, texts.Single() );
            Assert.Equal( 3, EaiPreferences.ArchiveGravureNumber );
            Assert.False( EaiPreferences.ArchiveGravureChecked );
            var email = Manager.GetAllEMailResultats().Single( e => e.Email == "compta@client42.fr" );
            Assert.Equal( "100CPT", email.ApplicationCode );
            Assert.True( email.OnError && email.OnSucces );
        }

        [Fact]
        public void PortalPage_OpensTheConfiguredArchivePortal_WithTheAccountPosted()
        {
            var configuration = Shared.LoadConnexionConfiguration();
            configuration.ArchivePortalUrl = _server.Url + "/archives?client=[CustomerId]&mdp=[Password]";
            Shared.SaveConnexionConfiguration( configuration );
            DesktopApp.Manager.RefreshAllPages();
            var page = Open<EaiNavigationPage>( StandardPageEnum.Portal );
            Assert.Equal( _server.Url + "/archives", Get<AxSHDocVw.AxWebBrowser>( page, "_axWebBrowserGate" ).LocationURL );
            Assert.Equal( "client=client42&mdp=s3cret", page.DefaultPostData );
            // A service whose pages are not shown yet has no portal page to refresh.
            new ArchiveDesktopService( DesktopApp.Manager ).RefreshAllPages( DesktopApp.Manager );
        }
    }
}
