using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Ubiquis.Kernel.Core;

namespace Eai.Shell.Plugins
{
    /// <summary>
    /// Finds the plug-ins that other programs install in a folder: the assemblies there and the classes they hold.
    /// </summary>
    public class EaiPluginsLoader
    {
        readonly string _folder;

        public EaiPluginsLoader( string folder ) { _folder = folder; }

        /// <summary>A new instance of the first class of the folder's assemblies that implements the type; null when none does.</summary>
        public object GetPlugin( Type pluginType )
        {
            if( !Directory.Exists( _folder ) )
                return null;
            foreach( var file in Directory.GetFiles( _folder, "*.dll" ) )
            {
                Type[] types;
                try
                {
                    types = Assembly.LoadFrom( file ).GetTypes();
                }
                catch( Exception e )
                {
                    UbiLog.Debug( e );
                    continue;
                }
                var type = types.FirstOrDefault( t => t.IsClass && !t.IsAbstract && pluginType.IsAssignableFrom( t ) );
                if( type != null )
                    return Activator.CreateInstance( type );
            }
            return null;
        }
    }
}
