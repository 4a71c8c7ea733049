// Stand-in for the Ubiquis framework's reflection helpers.
using System;
using System.Reflection;

namespace Ubiquis.Kernel.Reflection
{
    public static class UbiReflect
    {
        /// <summary>The public or non-public instance constructor taking exactly these parameter types, or null.</summary>
        public static ConstructorInfo GetConstructor( Type type, Type[] parameterTypes )
        {
            return type.GetConstructor( BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, parameterTypes, null );
        }
    }
}
