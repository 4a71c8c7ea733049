// Stand-in for the Ubiquis framework's world: the set of models (factories) of a service, with the worlds it imports.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ubiquis.Kernel.Meta
{
    public abstract class UbiBaseWorld
    {
        readonly List<UbiBaseObject.Factory> _factories = new List<UbiBaseObject.Factory>();
        readonly List<UbiBaseWorld> _importedWorlds = new List<UbiBaseWorld>();
        readonly List<UbiDomain> _domains = new List<UbiDomain>();
        readonly List<string> _packages = new List<string>();

        static readonly List<UbiBaseWorld> _worlds = new List<UbiBaseWorld>();

        protected UbiBaseWorld( string name, string version )
        {
            Name = name;
            Version = version;
            lock( _worlds )
                _worlds.Add( this );
        }

        internal static UbiBaseObject.Factory FindFactoryInAnyWorld( string name )
        {
            lock( _worlds )
                return _worlds.Select( w => w.FindFactory( name ) ).FirstOrDefault( f => f != null );
        }

        public string Name { get; }
        public string Version { get; }

        /// <summary>The schema version the code expects; stored schemas of a lower version get the models' patches.</summary>
        public int BizlogMetaModelVersion { get; protected set; }

        public bool AutoCreateSubObjects { get; set; }
        public bool UseScopeMode { get; set; }

        protected abstract SbfBaseMainManager.Factory RootFactory { get; }

        internal IEnumerable<UbiBaseObject.Factory> Factories => _factories;

        public void AddDomain( UbiDomain domain ) { _domains.Add( domain ); }

        public void AddImportedPackage( string package ) { _packages.Add( package ); }

        public void AddImportedWorld( UbiBaseWorld world )
        {
            if( world != null && !_importedWorlds.Contains( world ) )
                _importedWorlds.Add( world );
        }

        internal void Register( UbiBaseObject.Factory factory ) { _factories.Add( factory ); }

        /// <summary>Checks that the model is whole: a root factory, and unique factory names.</summary>
        public void Verify()
        {
            if( RootFactory == null )
                throw new Core.UbiException( "World " + Name + " has no root factory" );
            var twice = _factories.GroupBy( f => f.Name ).FirstOrDefault( g => g.Count() > 1 );
            if( twice != null )
                throw new Core.UbiException( "World " + Name + " declares " + twice.Key + " twice" );
        }

        /// <summary>The factory known under this name (its name, external name, registration key or the key's short name), here or in an imported world.</summary>
        public UbiBaseObject.Factory FindFactory( string name )
        {
            foreach( var f in _factories )
                if( f.Name == name || f.ExternalName == name || f.RegistrationKey == name || f.RegistrationKey.EndsWith( "." + name ) )
                    return f;
            foreach( var w in _importedWorlds )
            {
                var f = w.FindFactory( name );
                if( f != null )
                    return f;
            }
            return null;
        }
    }
}
