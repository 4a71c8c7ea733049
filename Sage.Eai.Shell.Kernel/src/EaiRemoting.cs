using System;
using System.IO;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;

namespace Eai.Shell.Kernel
{
    /// <summary>
    ///     Class providing the remoting context
    /// </summary>
    public class EaiRemoting
    {
        /// <summary>
        /// Nom du Mutex applicatif
        /// </summary>
        public const string ApplicationMutex = "Eai.Shell.Kernel.ApplicationMutex";

        /// <summary>
        /// Nom du Mutex ready
        /// </summary>
        public const string ReadyMutex = "Eai.Shell.Kernel.ReadyMutex";

        /// <summary>
        /// Souche du nom de la clé de registre contenat le port d'ecoute du serveur de COM+
        /// </summary>
        public const string RegPortEcoute = @"Software\Microsoft\Windows\CurrentVersion\App Paths\Sage.EaiRemoting.Exe\Port";

        private const string DefaultPortRange = "8100-22000";
        // listening port
        /// <remarks />
        public static int Port = 8000;
        static bool _initialized;

        static UbiApplicationSettings _genericApplicationSettings;
        static UbiApplicationSettings _directApplicationSettings;

        /// <summary>
        ///     Constructor
        /// </summary>
        internal EaiRemoting() {}

        /// <summary>
        ///     Initializing remoting channel for Eai comm
        /// </summary>
        /// <remarks>
        ///     Do not call several time this method, have to call only one time in your main method
        ///     And before each Eai object is called
        /// </remarks>
        public static void Initialize()
        {
            // Later calls return immediately, even if the first call bound no port.
            if( _initialized )
                return;
            _initialized = true;
            // The port range comes from the PortRange setting, or "8100-22000" when no settings
            // are available.
            var reg = new EaiRemontifRegisterer( typeof( EaiRemoting ), "SageDirect", PortRangeSettings );
            // Port keeps its default of 8000 if registration fails. Otherwise it receives the port
            // that was bound.
            reg.Start(ref Port);
            var filePath = Environment.GetFolderPath(Environment.SpecialFolder.Personal ) + @"\PortEcoute.bin";
            if( File.Exists( filePath ) )
                File.Delete( filePath );
            // Writes "port|threadId", for example "8100|1", to the user's Personal folder.
            // CreateClientAgent(type, uri) reads the part before '|' to find this server.
            UbiFile.SaveText( filePath, Port + "|" + Thread.CurrentThread.ManagedThreadId );
        }

        /// <summary>
        ///     Register the channel with default port,TCP channel is used
        /// </summary>
        public static void RegisterServerChannel()
        {
            Initialize();
        }

        /// <summary>
        ///     Register the channel with a specific port, TCP channel is used
        /// </summary>
        /// <param name="port">port to use for channel</param>
        public static void RegisterServerChannel( int port )
        {
            Initialize();
        }

        /// <summary>
        ///     Create a client agent to call remotly on server part
        /// </summary>
        /// <param name="type">type of agent</param>
        /// <param name="uri">address of server TO (can be just agent name)</param>
        /// <param name="port">port to use</param>
        /// <returns>an object managed by remoting</returns>
        public static object CreateClientAgent( Type type, string uri, int port )
        {
            return Activator.GetObject( type, "tcp://localhost:" + port + "/" + uri );
        }

        private static string GestionErrorClientCom()
        {
            string application = DirectApplicationSettings?.GetStringValue("User", "");
            if (String.IsNullOrEmpty(application))
            {
                return "??";
            }
            return application;
        }

        /// <summary>
        /// Falls back to DefaultPortRange both when no direct settings exist and when the PortRange
        /// key is absent.
        /// </summary>
        private static string PortRangeSettings
        {
            get
            {
                return DirectApplicationSettings == null ? DefaultPortRange : DirectApplicationSettings.GetStringValue(
                 "PortRange", DefaultPortRange);
            }
        }

        /// <summary>
        /// Returns null, and checks again on the next access, while settings.xml is missing from
        /// the generic application folder under the roaming application data folder. Once the file
        /// is found, the settings object is cached.
        /// </summary>
        private static UbiApplicationSettings GenericApplicationSettings
        {
            get  
            {
                if( _genericApplicationSettings == null )
                {
                    var path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Sage\Generic Application");
                    if( !File.Exists( Path.Combine( path, "settings.xml" ) ) )
                        return null;
                    _genericApplicationSettings = new UbiApplicationSettings( path );
                }
                return _genericApplicationSettings;
            }
        }

        private static string ApplicationDataFolder
        {
            get { return GenericApplicationSettings?.GetStringValue( "Application.DataFolder", string.Empty ); }
        }

        /// <summary>
        /// Built from the folder named by Application.DataFolder in the generic settings. It stays
        /// null while that value is missing or empty, and is rebuilt on the next access until the
        /// value is present.
        /// </summary>
        private static UbiApplicationSettings DirectApplicationSettings
        {
            get
            {
                if( _directApplicationSettings == null )
                {
                    if( !string.IsNullOrEmpty( ApplicationDataFolder ) )
                        _directApplicationSettings = new UbiApplicationSettings( ApplicationDataFolder );
                    else
                        return null;
                }
                return _directApplicationSettings;
            }
        }
        
        /// <summary>
        ///     Create a client agent to call remotly on server part
        /// </summary>
        /// <param name="type">type of agent</param>
        /// <param name="uri">address of server TO (can be just agent name)</param>
        /// <returns>an object managed by remoting</returns>
        public static object CreateClientAgent( Type type, string uri )
        {
            // The port file is written by Initialize in the server process. int.Parse throws if
            // the text before '|' is not a number.
            var path = Environment.GetFolderPath(Environment.SpecialFolder.Personal ) + @"\PortEcoute.bin";
            if( File.Exists( path ) )
            {
                var port = int.Parse( UbiFile.LoadText( path ).Split( new[] {'|'}, StringSplitOptions.RemoveEmptyEntries )[0] );
                return CreateClientAgent( type, uri, port );
            }
            // The message names the value of the "User" setting, or "??" when that setting is
            // missing.
            throw new Exception( $"SageDirect est actuellement exploitée par {GestionErrorClientCom()}, ce qui vous empêche d’y accéder dans l’immédiat. ");
        }
    }
}
