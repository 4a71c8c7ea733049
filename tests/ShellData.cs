using System;
using System.IO;
using System.Runtime.CompilerServices;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Shared;
using Valdaza.Kernel.Tools.Config;
using Xunit;

namespace Eai.Tests
{
    /// <summary>
    /// Points the program's settings (%APPDATA%, which Mono takes from XDG_CONFIG_HOME) at a temporary folder, once for
    /// the whole test run, and opens the shell's data layer there.
    /// </summary>
    public sealed class ShellData
    {
        public static readonly string Root = Path.Combine( Path.GetTempPath(), "eai-tests-" + Guid.NewGuid().ToString( "N" ) );

        static ShellData()
        {
            Directory.CreateDirectory( Root );
            Environment.SetEnvironmentVariable( "XDG_CONFIG_HOME", Root );
            // Under the test host (no entry assembly), Mono's web service clients leave the configuration system
            // without the test assembly's appSettings: the settings read once are read before any portal call.
            RuntimeHelpers.RunClassConstructor( typeof( ValdazaEnvironment ).TypeHandle );
        }

        public static IEaiSharedManager Shared => EaiCacheContainer.MainManager.SharedManager;

        public static string DataFolder => EaiPreferences.CommonFolder;
    }

    [CollectionDefinition( "shell" )]
    public sealed class ShellCollection {}
}
