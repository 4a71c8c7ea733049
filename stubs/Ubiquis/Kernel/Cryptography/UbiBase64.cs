// Stand-in for the Ubiquis framework's Base64 helpers over UTF-8 text.
using System;
using System.Text;

namespace Ubiquis.Kernel.Cryptography
{
    public static class UbiBase64
    {
        public static string EncodeString( string s, bool insertLineBreaks )
        {
            return Convert.ToBase64String( Encoding.UTF8.GetBytes( s ), insertLineBreaks ? Base64FormattingOptions.InsertLineBreaks : Base64FormattingOptions.None );
        }

        public static string DecodeString( string s ) { return Encoding.UTF8.GetString( Convert.FromBase64String( s ) ); }
    }
}
