// Stand-in for the Ubiquis framework's file helpers, zip helpers and registry reader.
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Xml;
using Microsoft.Win32;

namespace Ubiquis.Kernel.IO
{
    public static class UbiFile
    {
        public static void SaveText( string path, string text ) { File.WriteAllText( path, text, Encoding.UTF8 ); }

        public static void SaveText( string path, string text, Encoding encoding ) { File.WriteAllText( path, text, encoding ); }

        public static string LoadText( string path ) { return File.ReadAllText( path, Encoding.UTF8 ); }

        public static string LoadText( string path, Encoding encoding ) { return File.ReadAllText( path, encoding ); }

        public static byte[] LoadBinary( string path ) { return File.ReadAllBytes( path ); }

        public static void SaveBinary( string path, byte[] data ) { File.WriteAllBytes( path, data ); }

        /// <summary>The folder for temporary files.</summary>
        public static string TempPath => Path.GetTempPath();

        /// <summary>The folder name ending with a separator, so that a file name can be appended.</summary>
        public static string MakeDirName( string folder ) { return folder.EndsWith( Path.DirectorySeparatorChar.ToString() ) ? folder : folder + Path.DirectorySeparatorChar; }

        public static void SaveXmlDocument( string path, XmlDocument document ) { document.Save( path ); }

        public static void SaveXmlDocument( string path, XmlDocument document, Encoding encoding )
        {
            using( var writer = new XmlTextWriter( path, encoding ) { Formatting = Formatting.Indented } )
                document.Save( writer );
        }

        public static XmlDocument LoadXmlDocument( string path )
        {
            var document = new XmlDocument();
            document.Load( path );
            return document;
        }
    }

    /// <summary>Bytes packed as a zip archive holding one entry.</summary>
    public static class UbiIO
    {
        public static byte[] ZipBytes( byte[] data )
        {
            using( var output = new MemoryStream() )
            {
                using( var archive = new ZipArchive( output, ZipArchiveMode.Create, true ) )
                using( var entry = archive.CreateEntry( "document" ).Open() )
                    entry.Write( data, 0, data.Length );
                return output.ToArray();
            }
        }

        /// <summary>Writes a zip archive of the named files of a folder.</summary>
        public static void CreateZipFile( string folder, System.Collections.IEnumerable fileNames, string zipPath )
        {
            using( var archive = ZipFile.Open( zipPath, File.Exists( zipPath ) && new FileInfo( zipPath ).Length > 0 ? ZipArchiveMode.Update : ZipArchiveMode.Create ) )
                foreach( string name in fileNames )
                    archive.CreateEntryFromFile( Path.Combine( folder, name ), name );
        }

        /// <summary>Writes every file of a zip archive into a folder, replacing those already there.</summary>
        public static void ExtractZipFile( string zipPath, string folder )
        {
            using( var archive = ZipFile.OpenRead( zipPath ) )
                foreach( var entry in archive.Entries )
                {
                    var target = Path.GetFullPath( Path.Combine( folder, entry.FullName ) );
                    if( !target.StartsWith( Path.GetFullPath( folder ) ) )
                        continue;
                    Directory.CreateDirectory( Path.GetDirectoryName( target ) );
                    entry.ExtractToFile( target, true );
                }
        }

        public static byte[] UnzipBytes( byte[] zipped )
        {
            using( var archive = new ZipArchive( new MemoryStream( zipped ), ZipArchiveMode.Read ) )
            using( var entry = archive.Entries[0].Open() )
            using( var output = new MemoryStream() )
            {
                entry.CopyTo( output );
                return output.ToArray();
            }
        }
    }

    public static class UbiRegistry
    {
        /// <summary>The text value of a registry key, or null when the key or value is missing.</summary>
        public static string GetStringValue( RegistryKey root, string path, string name )
        {
            using( var key = root.OpenSubKey( path ) )
                return key?.GetValue( name ) as string;
        }
    }
}
