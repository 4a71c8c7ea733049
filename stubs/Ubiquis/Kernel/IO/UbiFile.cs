// Stand-in for the Ubiquis framework's file helpers.
using System.IO;
using System.Text;

namespace Ubiquis.Kernel.IO
{
    public static class UbiFile
    {
        public static void SaveText( string path, string text ) { File.WriteAllText( path, text, Encoding.UTF8 ); }

        public static string LoadText( string path ) { return File.ReadAllText( path, Encoding.UTF8 ); }
    }
}
