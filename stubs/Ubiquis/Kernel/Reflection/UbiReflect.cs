// Stand-in for the Ubiquis framework's reflection helpers.
using System;
using System.Reflection;

namespace Ubiquis.Kernel.Reflection
{
    public static class UbiReflect
    {
        /// <summary>The type of this full name in the loaded assemblies, else in the program's assembly named after its
        /// namespace (or a shorter prefix of it); null (or an exception when asked) when there is none.</summary>
        public static Type LookupType( string name, bool throwOnError )
        {
            foreach( var assembly in AppDomain.CurrentDomain.GetAssemblies() )
            {
                var type = assembly.GetType( name, false );
                if( type != null )
                    return type;
            }
            for( var prefix = name; prefix.LastIndexOf( '.' ) > 0; )
            {
                prefix = prefix.Substring( 0, prefix.LastIndexOf( '.' ) );
                var file = System.IO.Path.Combine( AppDomain.CurrentDomain.BaseDirectory, prefix + ".dll" );
                if( System.IO.File.Exists( file ) )
                    return Assembly.LoadFrom( file ).GetType( name, throwOnError );
            }
            if( throwOnError )
                throw new TypeLoadException( "Unknown type " + name );
            return null;
        }

        /// <summary>The public or non-public instance constructor taking exactly these parameter types, or null.</summary>
        public static ConstructorInfo GetConstructor( Type type, Type[] parameterTypes )
        {
            return type.GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, parameterTypes, null );
        }
    }
}
