// Stand-in for the Ubiquis framework's string helpers (tolerant substrings, interning, name mangling, number scanning).
using System.Linq;
using System.Text;

namespace Ubiquis.Kernel.Core
{
    public class UbiParsePosition
    {
        public UbiParsePosition( int index ) { Index = index; }

        public int Index { get; set; }
    }

    public static partial class UbiString
    {
        /// <summary>The text as a quoted literal of the filter language ('' for a quote inside).</summary>
        public static string Quote( this string s ) { return "'" + ( s ?? "" ).Replace( "'", "''" ) + "'"; }

        /// <summary>The text with the characters that a file name may not hold replaced by '_'.</summary>
        public static string MakeValidFileName( this string s )
        {
            var invalid = System.IO.Path.GetInvalidFileNameChars().Concat( new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' } ).ToArray();
            return new string( ( s ?? "" ).Select( c => invalid.Contains( c ) ? '_' : c ).ToArray() );
        }

        /// <summary>An address of the form name@domain.tld.</summary>
        public static bool IsValidEmail( this string s )
        {
            return !string.IsNullOrEmpty( s ) && System.Text.RegularExpressions.Regex.IsMatch( s.Trim(), @"^[^@\s;]+@[^@\s;]+\.[^@\s;]+$" );
        }

        public static bool IsValidUrl( string url )
        {
            return System.Uri.TryCreate( url, System.UriKind.Absolute, out var uri ) && ( uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps );
        }

        public static byte[] ToUtfBytes( string s ) { return Encoding.UTF8.GetBytes( s ); }

        public static bool IsDigitsOnly( string s ) { return !string.IsNullOrEmpty( s ) && s.All( char.IsDigit ); }

        public static string Format( string format, params object[] args ) { return string.Format( System.Globalization.CultureInfo.InvariantCulture, format, args ); }

        public static string NullIfEmpty( string s ) { return string.IsNullOrEmpty( s ) ? null : s; }

        /// <summary>Replaces every occurrence (ordinal); a null text stays null.</summary>
        public static string Replace( string s, string oldValue, string newValue ) { return s?.Replace( oldValue, newValue ?? "" ); }

        public static string FromUtfBytes( byte[] bytes ) { return Encoding.UTF8.GetString( bytes ); }

        /// <summary>Substring clamped to the string's bounds: never throws for a start or length out of range.</summary>
        public static string SubString( string s, int start, int length )
        {
            if( s == null )
                return null;
            if( start < 0 )
                start = 0;
            if( start >= s.Length || length <= 0 )
                return "";
            return s.Substring( start, System.Math.Min( length, s.Length - start ) );
        }

        public static string SubString( string s, int start )
        {
            return s == null ? null : SubString( s, start, s.Length );
        }

        /// <summary>The single shared instance of a string value.</summary>
        public static string Make( string s )
        {
            return s == null ? null : string.Intern( s );
        }

        /// <summary>Turns a text into an identifier: letters, digits and '_' stay, any other character becomes '_' and its hex code.</summary>
        public static string Mangle( string name )
        {
            var sb = new StringBuilder( name.Length );
            foreach( var c in name )
                if( char.IsLetterOrDigit( c ) || c == '_' )
                    sb.Append( c );
                else
                    sb.Append( '_' ).Append( ( (int)c ).ToString( "X2" ) );
            if( sb.Length > 0 && char.IsDigit( sb[0] ) )
                sb.Insert( 0, '_' );
            return sb.ToString();
        }

        /// <summary>Reads the number (sign, digits, one decimal point) that starts at the position, and moves the position past it.</summary>
        public static string ParseNumber( string s, UbiParsePosition position )
        {
            var start = position.Index;
            var i = start;
            if( i < s.Length && ( s[i] == '-' || s[i] == '+' ) )
                i++;
            var dot = false;
            while( i < s.Length && ( char.IsDigit( s[i] ) || ( s[i] == '.' && !dot ) ) )
            {
                if( s[i] == '.' )
                    dot = true;
                i++;
            }
            position.Index = i;
            return s.Substring( start, i - start );
        }
    }
}
