/*
 * Base class for extensions that EaiLoader builds: an assembly lists its extension types through
 * FactoryAttribute, and the loader calls the three virtual Initialize hooks, which do nothing
 * unless overridden, in a fixed order after construction.
 */
using System;
using System.Runtime.InteropServices;
using Ubiquis.Kernel.Reflection;

namespace Eai.Shell.Kernel
{
    [ComVisible( true )]
    public abstract class EaiExtension
    {
        protected EaiExtension( EaiLoader loader )
        {
            Loader = loader;
        }

        protected internal virtual void InitializeWorld() {}
        protected internal virtual void InitializeMainManager() {}
        protected internal virtual void InitializeDataLayer() {}
        public EaiLoader Loader { get; }

        [AttributeUsage( AttributeTargets.Assembly, AllowMultiple = true )]
        public sealed class FactoryAttribute : Attribute
        {
            readonly Type _type;

            public FactoryAttribute( Type type )
            {
                _type = type;
            }

            public Type Type { get { return _type; } }

            public EaiExtension CreateObject( EaiLoader loader )
            {
                // The listed type needs a constructor that takes the loader's runtime type, and it
                // must derive from EaiExtension for the cast to succeed.
                return (EaiExtension)UbiReflect.GetConstructor( _type, new[] { loader.GetType() } ).Invoke( new object[] { loader } );
            }
        }
    }
}
