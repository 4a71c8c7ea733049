// Stand-in for the Ubiquis framework's application folders.
using System;
using System.IO;

namespace Ubiquis.Kernel.Core
{
    public static class UbiApplicationData
    {
        static string AppData => Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData );

        /// <summary>The user's own folder (layouts, navigation bar): AppData\Sage\Direct\&lt;user&gt;, apart from the data folder.</summary>
        public static string UserFolder => Path.Combine( AppData, "Sage", "Direct", Environment.UserName );

        /// <summary>The folder of the data shared by all users: %ProgramData% (Windows sets it to that folder), else the system's.</summary>
        public static string CommonApplicationData => Environment.GetEnvironmentVariable( "ProgramData" ) ?? Environment.GetFolderPath( Environment.SpecialFolder.CommonApplicationData );

        /// <summary>The folder of the program's files.</summary>
        public static string InstallationFolder => AppDomain.CurrentDomain.BaseDirectory.TrimEnd( Path.DirectorySeparatorChar );

        /// <summary>The data folder: "Application.DataFolder" of the generic application settings, else AppData\Sage\Direct.</summary>
        public static string CommonFolder
        {
            get
            {
                var folder = new UbiApplicationSettings( Path.Combine( AppData, "Sage", "generic Application" ) ).GetStringValue( "Application.DataFolder", "" );
                return string.IsNullOrEmpty( folder ) ? Path.Combine( AppData, "Sage", "Direct" ) : folder;
            }
        }
    }
}
