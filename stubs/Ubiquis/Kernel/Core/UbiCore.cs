// Stand-in for the Ubiquis framework's run-time flags.
using System.ComponentModel;

namespace Ubiquis.Kernel.Core
{
    public static class UbiCore
    {
#if DEBUG
        public static bool IsDebug => true;
#else
        public static bool IsDebug => false;
#endif

        /// <summary>The program is a desktop client, never the server side of the framework.</summary>
        public static bool IsServerSide => false;

        public static bool IsDesignMode => LicenseManager.UsageMode == LicenseUsageMode.Designtime;

        public static readonly System.Text.Encoding EncodingIso88591 = System.Text.Encoding.GetEncoding( "iso-8859-1" );

        public static bool AreEqual( object a, object b ) { return Equals( a, b ); }

        public static void Assert( bool condition )
        {
            if( !condition )
                throw new UbiException( "Assertion failed" );
        }
    }
}
