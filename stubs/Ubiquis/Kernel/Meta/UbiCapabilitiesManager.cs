// Stand-in for the Ubiquis framework's capabilities lookup: the product class that implements a capabilities interface.
using System;
using System.Linq;
using Ubiquis.Kernel.Core;

namespace Ubiquis.Kernel.Meta
{
    public static class UbiCapabilitiesManager
    {
        /// <summary>A new instance of the most derived loaded class implementing the capabilities type.</summary>
        public static object GetCapabilities( Type capabilitiesType )
        {
            var candidates = AppDomain.CurrentDomain.GetAssemblies()
                                      .SelectMany( a =>
                                      {
                                          try { return a.GetTypes(); }
                                          catch( System.Reflection.ReflectionTypeLoadException e ) { return e.Types.Where( t => t != null ).ToArray(); }
                                      } )
                                      .Where( t => t.IsClass && !t.IsAbstract && capabilitiesType.IsAssignableFrom( t ) && t.GetConstructor( Type.EmptyTypes ) != null )
                                      .ToList();
            var type = candidates.FirstOrDefault( t => !candidates.Any( o => o != t && t.IsAssignableFrom( o ) ) )
                       ?? throw new UbiException( "No class implements " + capabilitiesType.FullName );
            return Activator.CreateInstance( type );
        }
    }
}
