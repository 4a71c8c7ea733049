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
    }
}
