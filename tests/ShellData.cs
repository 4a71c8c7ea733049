using System;
using System.IO;
using System.Reflection;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Shared;
using Xunit;

namespace Eai.Tests
{
    /// <summary>
    /// Points the program's settings (%APPDATA%, which Mono takes from XDG_CONFIG_HOME) and its common data (%ProgramData%)
    /// at a temporary folder, once for the whole test run, and opens the shell's data layer there.
    /// </summary>
    public sealed class ShellData
    {
        public static readonly string Root = Path.Combine( Path.GetTempPath(), "eai-tests-" + Guid.NewGuid().ToString( "N" ) );

        static ShellData()
        {
            Directory.CreateDirectory( Root );
            Environment.SetEnvironmentVariable( "XDG_CONFIG_HOME", Root );
            Environment.SetEnvironmentVariable( "ProgramData", Root );
            // Mono keeps the machine's registry where MONO_REGISTRY_PATH says; the banking page reads there the folder
            // of the processed files (the communication folder).
            Environment.SetEnvironmentVariable( "MONO_REGISTRY_PATH", Path.Combine( Root, "registry" ) );
            using( var key = Microsoft.Win32.Registry.LocalMachine.CreateSubKey( @"SOFTWARE\SAGE\Cbase" ) )
                key.SetValue( "Communication", Path.Combine( Root, "Communication" ) );
            // Under Mono, the first web service client puts the web configuration system in place of the program's,
            // which in the tests' application domain reads none of their settings: it is put in place now, and the
            // program's set back.
            var system = typeof( System.Configuration.ConfigurationManager ).GetField( "configSystem", BindingFlags.Static | BindingFlags.NonPublic );
            var client = system.GetValue( null );
            var webServices = System.Web.Services.Configuration.WebServicesSection.Current;
            system.SetValue( null, client );
            // The ODBC data sources (the Telbac database of the banking import): unixODBC reads them once per process.
            File.WriteAllText( Path.Combine( Root, "odbc.ini" ), "[Telbac]\nDriver=SQLite3\nDatabase=" + Path.Combine( Root, "telbac.db" ) + "\n" );
            Environment.SetEnvironmentVariable( "ODBCINI", Path.Combine( Root, "odbc.ini" ) );
        }

        public static IEaiSharedManager Shared => EaiCacheContainer.MainManager.SharedManager;

        public static string DataFolder => EaiPreferences.CommonFolder;
    }

    [CollectionDefinition( "shell" )]
    public sealed class ShellCollection {}
}
