/*
 * Finds extension factories declared as assembly attributes on the DLLs in this assembly's folder
 * and builds extensions from them. Discovery runs on the first LoadExtensions call and its list is
 * reused by later calls. Each call creates a fresh set of extensions, runs their hooks in three
 * ordered passes and returns them as a read-only collection.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Reflection;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;

namespace Eai.Shell.Kernel
{
    public class EaiLoader
    {
        /// <summary>
        /// Cached discovery result, null until _discoverFactoryAttributes has run, with factories
        /// from the prefixed shell assembly at the front.
        /// </summary>
        UbiArrayList _factoryAttributes;
        public ICollection LoadExtensions( Type baseType )
        {
            if( _factoryAttributes == null )
                _discoverFactoryAttributes();
            var ret = new UbiArrayList();
            // A null baseType accepts every factory; otherwise only factories whose type is
            // assignable to baseType are built.
            foreach( EaiExtension.FactoryAttribute factory in _factoryAttributes )
                if( ( baseType == null ) || baseType.IsAssignableFrom( factory.Type ) )
                {
                    var extension = factory.CreateObject( this );
                    // InitializeWorld runs as each extension is created, before the later ones
                    // exist.
                    extension.InitializeWorld();
                    ret.Add( extension );
                }
            // Data layers start only after every selected extension exists and has run
            // InitializeWorld, and main managers only after all data layers, so a hook can rely on
            // the previous pass being finished for every extension.
            foreach( EaiExtension extension in ret )
                extension.InitializeDataLayer();
            foreach( EaiExtension extension in ret )
                extension.InitializeMainManager();
            ret.SetReadOnly();
            return ret;
        }
        

        void _discoverFactoryAttributes()
        {
            // The folder holding this assembly's file is the only place scanned.
            var folder = new FileInfo( GetType().Assembly.Location ).Directory;
            if( folder == null )
                return;
            var files = folder.GetFiles( "*.dll" );
            var assemblies = new UbiArrayList();
            foreach( var file in files )
                try
                {
                    var name = Path.GetFileName( file.FullName );
                    // File names in this fixed set are skipped before loading; the comparison
                    // ignores case and uses the current culture.
                    if( ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "assbank.dll", CompareOptions.IgnoreCase ) == 0 )
                        || ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "libeay32.dll", CompareOptions.IgnoreCase ) == 0 )
                        || ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "msvcr80.dll", CompareOptions.IgnoreCase ) == 0 )
                        || ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "Sage.OpenSSL.dll", CompareOptions.IgnoreCase ) == 0 )
                        || ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "Sage.OpenSSL.2005.dll", CompareOptions.IgnoreCase ) == 0 )
                        || ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "ssleay32.dll", CompareOptions.IgnoreCase ) == 0 )
                        || ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "sqlceme35.dll", CompareOptions.IgnoreCase ) == 0 )
                        || ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "sqlceqp35.dll", CompareOptions.IgnoreCase ) == 0 )
                        || ( CultureInfo.CurrentCulture.CompareInfo.Compare( name, "sqlcese35.dll", CompareOptions.IgnoreCase ) == 0 ) )
                        continue;
                    // Loading goes through the file's AssemblyName; a failure on one file is
                    // logged and that file skipped, so one bad DLL does not stop discovery.
                    var assembly = Assembly.Load( AssemblyName.GetAssemblyName( file.FullName ) );
                    assemblies.Add( assembly );
                }
                catch( Exception e )
                {
                    UbiLog.Exception( e );
                }
            _factoryAttributes = new UbiArrayList();
            foreach( Assembly assembly in assemblies )
                try
                {
                    // Attributes from an assembly whose full name starts with the checked prefix
                    // are inserted at index 0, so they are created first; several of them end up
                    // reversed, e.g. A then B from GetCustomAttributes gives B, A, then the
                    // others.
                    foreach( EaiExtension.FactoryAttribute attribute in assembly.GetCustomAttributes( typeof( EaiExtension.FactoryAttribute ), false ) )
                        if( assembly.FullName.StartsWith( "Sage.Eai.Shell.Desktop," ) )
                            _factoryAttributes.Insert( 0, attribute );
                        else
                            _factoryAttributes.Add( attribute );
                }
                catch( Exception e )
                {
                    UbiLog.Exception( e );
                }
        }
    }
}
