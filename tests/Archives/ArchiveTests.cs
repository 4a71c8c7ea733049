using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using Eai.PortalStandIn;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Protocol;
using Eai.Shell.Adaptor;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Core;
using Xunit;

namespace Eai.Tests.Archives
{
    /// <summary>
    /// The archives' business layer through its archive manager, on the SQLite database of the tests' folder, with the
    /// local portal stand-in publishing the applications and the tables of contents.
    /// </summary>
    [Collection( "shell" )]
    public sealed class ArchiveTests : IDisposable
    {
        static IEaiSharedManager Shared => ShellData.Shared;
        static IArchiveManager Manager => ArchivesCacheContainer.MainManager.ArchiveManager;

        /// <summary>Drops the objects read so far, so the next reads come from the database.</summary>
        static void Reload() { ArchivesCacheContainer.MainManager.ReleaseMemory(); }

        readonly PortalServer _server = new PortalServer( 0 );
        readonly string _folder = Path.Combine( ShellData.Root, "archives-" + Guid.NewGuid().ToString( "N" ) );
        readonly EaiApplicationInfo _application = new EaiApplicationInfo { Name = "Comptabilité", ProductId = "100CPT", Version = "15.0" };

        public ArchiveTests()
        {
            _server.Start();
            _server.AddAccount( "client42", "s3cret", "compta@client42.fr" );
            Shared.CreatePortalLogin( null, "client42", "s3cret", true );
            _portalUrl( _server.PortalUrl );
            _server.AddFile( "ArchiveApplicationNames.xml", Encoding.UTF8.GetBytes(
                "<Applications><Application Code='100CPT' Nom='Comptabilité' Version='15.0'/><Application Code='030CPT' Nom='Gestion' Version='9.1'/></Applications>" ) );
            _server.AddFile( "ArchiveStandardModelTOC.xml", Encoding.UTF8.GetBytes(
                "<TablesDesMatieres><Modele Identifiant='TOC-100' Code='100CPT' Version='15.0' Nom='Clôture' SousNom='Exercice' Periode='Annuel' Date='2009-12-31'>"
                + "<Element Identifiant='TOC-100-1' Libelle='Grand livre' Fichier='GrandLivre.xml' Rubrique='Journaux'/>"
                + "<Element Identifiant='TOC-100-2' Libelle='Balance' Fichier='Balance.xml' Rubrique='Journaux'/>"
                + "<Element Identifiant='TOC-100-3' Libelle='Journal' Fichier='Journal.xml' Rubrique='Journaux'/>"
                + "<Element Identifiant='TOC-100-4' Libelle='Bilan' Fichier='Bilan.pdf' Rubrique='États'/></Modele></TablesDesMatieres>" ) );
            Directory.CreateDirectory( _folder );
        }

        /// <summary>The portal address of the connection configuration, before it is pointed at the stand-in.</summary>
        readonly string _configuredUrl = Shared.LoadConnexionConfiguration().DeclarationSageUrl;

        static void _portalUrl( string url )
        {
            var configuration = Shared.LoadConnexionConfiguration();
            configuration.DeclarationSageUrl = url;
            Shared.SaveConnexionConfiguration( configuration );
        }

        public void Dispose()
        {
            _server.Stop();
            _portalUrl( _configuredUrl );
            Shared.DeleteLogin( ServiceCapabilities.Instance.AuthorizationPortalName );
        }

        /// <summary>An archive of three files of the 100CPT table of contents, received once the portal's data is there.</summary>
        IArchive Receive( string societe = "Dupont SA" )
        {
            Assert.True( Manager.DownloadApplicationNames( false ) );
            Assert.True( Manager.DownloadStandardModelTOC( false ) );
            var files = new[] { "GrandLivre.xml", "Balance.xml", "Journal.xml" }.Select( name =>
            {
                var path = Path.Combine( _folder, name );
                File.WriteAllText( path, "<" + Path.GetFileNameWithoutExtension( name ) + "/>" );
                return path;
            } ).ToArray();
            var info = new ArchivesInfo
            {
                Societe = societe, SourceData = "Compta", SourceArchive = _folder, TargetTOC = "Table.html", PeriodBegin = "01/01/2009",
                PeriodEnd = "31/12/2009", TypePeriode = TypePeriode.Annuel, SerialNumber = "SN-1", Files = files
            };
            return Manager.CreateArchive( "APPEL-1", info, _application );
        }

        [Fact]
        public void Downloads_FillTheApplicationsAndTheStandardTablesOfContents_FromThePortal()
        {
            Assert.True( Manager.DownloadApplicationNames( false ) );
            Assert.True( Manager.DownloadStandardModelTOC( false ) );
            Assert.True( Manager.DownloadStandardModelTOC( false ) );
            Reload();
            var application = Manager.GetApplicationLaunchByIdxCodeApplication( "030CPT" );
            Assert.Equal( "Gestion", application.ApplicationName );
            Assert.False( application.IsVisible );
            var header = Manager.GetModelSummaryHeader( "TOC-100" );
            Assert.Equal( TypePeriode.Annuel, header.TypePeriod );
            Assert.Equal( new[] { "Balance", "Bilan", "Grand livre", "Journal" }, header.ModelSummuryItem.Select( i => i.Label ).OrderBy( l => l ) );
            Assert.Single( Manager.GetModelSummaryHeaders( "CodeApplication = '100CPT'", null, null ) );
        }

        [Fact]
        public void CreateArchive_FromThreeFiles_HasAnItemPerEntryOfItsApplicationsTableOfContents()
        {
            var archive = Receive();
            Reload();
            archive = Manager.GetArchive( archive.Identifiant );
            Assert.Equal( "APPEL-1", archive.IdFromOther );
            Assert.Equal( ArchiveState.ReceivedByPilote, archive.Status );
            Assert.Equal( "A faire ...", archive.StatusLabel );
            Assert.Equal( "TOC-100", archive.ModelSummuryHeader.Identifiant );
            Assert.Equal( "Comptabilité", Manager.GetApplicationLaunchByIdxCodeApplication( archive.CodeApp ).ApplicationName );
            var items = archive.ArchiveSummuryItem.OrderBy( i => i.Label ).ToList();
            Assert.Equal( new[] { ArchiveItem.EnAttente, ArchiveItem.Absent, ArchiveItem.EnAttente, ArchiveItem.EnAttente }, items.Select( i => i.ItemState ).ToArray() );
            Assert.Equal( Path.Combine( _folder, "Balance.xml" ), items[0].FileName );
            Assert.Equal( "Bilan.pdf", items[1].fileWithoutPath );
            Assert.Equal( Convert.ToBase64String( System.Security.Cryptography.MD5.Create().ComputeHash( File.ReadAllBytes( items[0].FileName ) ) ), items[0].CheckFile );
            Assert.Same( archive, items[0].Archive );
        }

        [Fact]
        public void CreateArchive_OfNoFile_GivesNoArchive()
        {
            var count = Manager.GetAllArchives().Count;
            Assert.Null( Manager.CreateArchive( "APPEL-2", new ArchivesInfo { Societe = "Vide", Files = new string[0] }, _application ) );
            Assert.Equal( count, Manager.GetAllArchives().Count );
        }

        [Fact]
        public void Archives_AreListedAndFiltered_ByTheirArchiveFlagAndFolderTag()
        {
            var first = Receive( "Martin SARL" );
            var second = Receive( "Martin SARL" );
            Manager.UpdateArchiveIsArchive( new ArrayList { first }, true );
            second.UpdateArchiveFolderTag( "Exercice 2009" );
            Reload();
            Assert.Equal( 2, Manager.GetArchives( "Societe = 'Martin SARL'", null, null ).Count );
            Assert.Equal( new[] { first.Identifiant }, Manager.GetArchives( "IsArchive = true AND Societe = 'Martin SARL'", "", "", false ).Select( a => a.Identifiant ) );
            var filed = Manager.GetArchives( "FileSave = " + UbiString.Quote( "Exercice 2009" ), null, null, true );
            Assert.Equal( second.Identifiant, filed.FirstElement.Identifiant );
            Assert.Throws<NotSupportedException>( () => filed.Add( first ) );
            Manager.UpdateArchiveIsArchive( new ArrayList { Manager.GetArchive( first.Identifiant ) }, false );
            Assert.Empty( Manager.GetArchives( "IsArchive = true AND Societe = 'Martin SARL'", null, null ) );
        }

        [Fact]
        public void States_OfTheArchiveAndOfAnItem_AreStored()
        {
            var archive = Receive();
            archive.ChangeStateArchive( ArchiveState.WriteEndOk, "Opération réussie", @"E:\Dupont SA\Compta\2009", false );
            archive.ArchiveSummuryItem.SuchThat( "Label = 'Journal'" ).FirstElement.ChangeState( ArchiveItem.Archive );
            Reload();
            archive = Manager.GetArchive( archive.Identifiant );
            Assert.Equal( ArchiveState.WriteEndOk, archive.Status );
            Assert.Equal( "Opération réussie", archive.StatusLabel );
            Assert.Equal( @"E:\Dupont SA\Compta\2009", archive.TargetArchive );
            Assert.Equal( "Journal", archive.ArchiveSummuryItem.SuchThat( "ItemState = 'Archive'" ).Single().Label );
        }

        [Fact]
        public void Duplicate_MakesANewArchiveOfTheSameFiles_ToBeRecordedAgain()
        {
            var archive = Receive();
            archive.ChangeStateArchive( ArchiveState.WriteEndOk, "Opération réussie", @"E:\", false );
            var copy = Manager.GetArchive( archive.Duplicate().Identifiant );
            Assert.NotEqual( archive.Identifiant, copy.Identifiant );
            Assert.Equal( ArchiveState.ReceivedByPilote, copy.Status );
            Assert.Equal( archive.Societe, copy.Societe );
            Assert.Equal( archive.ArchiveSummuryItem.Select( i => i.FileName ).OrderBy( f => f ), copy.ArchiveSummuryItem.Select( i => i.FileName ).OrderBy( f => f ) );
            Assert.Equal( 4, Manager.GetParentArchiveItem( archive.Identifiant ).Count );
        }

        [Fact]
        public void Transfer_WritesAnXmlFile_ThatAnotherComputerReadsBackWithTheFilesAndTheLogin()
        {
            var archive = Receive( "Transfert SA" );
            Shared.CreatePortalLogin( archive.Identifiant, "client42", "s3cret", false );
            var file = Path.Combine( _folder, "transfert.xml" );
            Assert.True( archive.Transferer( file ) );
            Assert.Equal( ArchiveState.Transfert, Manager.GetArchive( archive.Identifiant ).Status );

            var other = Path.Combine( _folder, "autre-poste" );
            string asked = null;
            var restored = Manager.FileToArchiveBase( null, file, true, other, login => { asked = login; return "s3cret"; } );
            var copy = (IArchive)Assert.Single( restored );
            Assert.NotEqual( archive.Identifiant, copy.Identifiant );
            Assert.Equal( "Transfert SA", copy.Societe );
            Assert.Equal( ArchiveState.ReceivedByPilote, copy.Status );
            var item = copy.ArchiveSummuryItem.SuchThat( "Label = 'Journal'" ).FirstElement;
            Assert.Equal( Path.Combine( other, "Journal.xml" ), item.FileName );
            Assert.Equal( "<Journal/>", File.ReadAllText( item.FileName ) );
            Assert.Equal( "client42", asked );
            Assert.Equal( "s3cret", Shared.GetLoginByServiceName( ServiceCapabilities.Instance.AuthorizationPortalName + copy.Identifiant ).DecryptPassword );
        }

        [Fact]
        public void DeleteArchive_RemovesItWithItsItems()
        {
            var archive = Receive();
            var identifiant = archive.Identifiant;
            Assert.True( Manager.DeleteArchive( archive, new UbiErrorContainer() ) );
            Reload();
            Assert.Null( Manager.GetArchive( identifiant ) );
            Assert.Empty( Manager.GetParentArchiveItem( identifiant ) );
        }

        [Fact]
        public void Authorization_IsRefusedByDefault_ThenGrantedOnceSubscribed_WithTheSealFileWritten()
        {
            var archive = Receive();
            var seal = Path.Combine( _folder, "Scl Dupont SA Compta 2009.xml" );
            Assert.Contains( "pas abonné à l'archivage", Assert.Throws<ArchiveException>( () => Manager.GetArchiveAuthorizationFromService( archive, seal ) ).Message );
            Assert.False( File.Exists( seal ) );

            _server.SetArchiveRight( "client42", true );
            Assert.True( Manager.GetArchiveAuthorizationFromService( archive, seal ) );
            var authorization = Manager.GetArchiveAuthorizations( "ArchiveId = " + UbiString.Quote( archive.Identifiant ), null, null ).FirstElement;
            Assert.Equal( "client42", authorization.PortalLogin );
            var document = new XmlDocument();
            document.Load( seal );
            var granted = (XmlElement)document.SelectSingleNode( "/Scellement/Autorisation" );
            Assert.Equal( authorization.ArchiveKey, granted.GetAttribute( "Signature" ) );
            Assert.Equal( 4, document.SelectNodes( "/Scellement/Archive/Item" ).Count );
        }

        [Fact]
        public void EMailResults_AreCreatedListedAndDeleted()
        {
            var result = Manager.CreateEMailResultat( "compta@client42.fr", "100CPT", "Comptabilité", TypeEmail.OnException );
            Reload();
            var stored = Manager.GetEMailResultat( result.Identifiant );
            Assert.Equal( "compta@client42.fr", stored.Email );
            Assert.True( stored.OnError );
            Assert.False( stored.OnSucces );
            Assert.Contains( Manager.GetAllEMailResultats(), e => e.Identifiant == result.Identifiant );
            Assert.True( Manager.DeleteEMailResultat( stored, new UbiErrorContainer() ) );
            Reload();
            Assert.Null( Manager.GetEMailResultat( result.Identifiant ) );
        }
    }
}
