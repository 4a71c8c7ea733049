// Stand-in for the Ubiquis framework's number parsing and formatting (culture-invariant).
using System.Globalization;

namespace Ubiquis.Kernel.Core
{
    public static class UbiInteger
    {
        public static readonly Meta.UbiDomain DefaultDomain = new Meta.UbiValueDomain( typeof( int ), false );

        public static int Parse( string s ) { return int.Parse( s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture ); }

        /// <summary>The number, or the default for a missing or unparsable text.</summary>
        public static int Parse( string s, int defaultValue ) { return int.TryParse( s?.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v ) ? v : defaultValue; }

        public static object Box( int value ) { return value; }

        public static string ToHexString( int value ) { return value.ToString( "X", CultureInfo.InvariantCulture ); }

        public static int ParseHex( string s ) { return int.Parse( s, NumberStyles.HexNumber, CultureInfo.InvariantCulture ); }
    }

    public static class UbiDecimal
    {
        /// <summary>A number written with '.' as the decimal separator.</summary>
        public static decimal ParseCanonical( string s ) { return decimal.Parse( s.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture ); }
    }

    public static class UbiSingle
    {
        /// <summary>The number, or the default for a missing or unparsable text.</summary>
        public static float Parse( string s, float defaultValue ) { return float.TryParse( s?.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out var v ) ? v : defaultValue; }
    }

    public static class UbiDouble
    {
        public static double Parse( string s ) { return double.Parse( s, NumberStyles.Float, CultureInfo.InvariantCulture ); }
    }
}
