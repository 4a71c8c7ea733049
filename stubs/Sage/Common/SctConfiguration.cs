// Stand-in for the Sage common library's application configuration: reads the appSettings of the program's .config file.
using System.Configuration;
using System.Globalization;

namespace Sage.Common.Tools.Configuration
{
    public static class SctConfiguration
    {
        public static string GetStringValue( string key, string defaultValue )
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }

        public static bool GetBooleanValue( string key, bool defaultValue )
        {
            return bool.TryParse( GetStringValue( key, null ), out var v ) ? v : defaultValue;
        }

        public static T GetEnumValue<T>( string key, T defaultValue ) where T : struct
        {
            return System.Enum.TryParse( GetStringValue( key, null ), true, out T v ) ? v : defaultValue;
        }

        public static int GetIntValue( string key, int defaultValue )
        {
            return int.TryParse( GetStringValue( key, null ), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v ) ? v : defaultValue;
        }
    }
}
