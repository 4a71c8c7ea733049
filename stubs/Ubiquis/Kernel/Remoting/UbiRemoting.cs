// Stand-in for the Ubiquis framework's remoting: remote agents published over .NET Remoting TCP channels on 127.0.0.1,
// the call context, and remote keys that carry an object's identity and stored values to the client.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Ubiquis.Kernel.Remoting
{
    /// <summary>The contract every remote service interface derives from.</summary>
    public interface UbiRemoteService {}

    /// <summary>What a client sends with each remote call.</summary>
    [Serializable]
    public sealed class UbiRemotingContext
    {
        public UbiRemotingContext() { Caller = Environment.UserName + "@" + Environment.MachineName; }

        public string Caller { get; }
    }

    /// <summary>The identity (model and key) of an object and a copy of its stored values.</summary>
    [Serializable]
    public sealed class UbiRemoteKey
    {
        public UbiRemoteKey( UbiBaseObject instance )
        {
            var factory = instance.GetFactory();
            FactoryName = factory.Name;
            if( factory.PrimaryKey != null )
                InstanceId = instance.Id;
            var stored = factory.Properties.Where( p => p.IsStored ).ToList();
            Names = stored.Select( p => p.Name ).ToArray();
            Values = stored.Select( p => instance.GetPropertyValue( p ) ).ToArray();
        }

        public string FactoryName { get; }
        public Guid InstanceId { get; }
        // Arrays, not a dictionary: a dictionary is filled only after the object that holds the key has been rebuilt.
        public string[] Names { get; }
        public object[] Values { get; }

        /// <summary>A client-side copy of the object, reached through the relay when one is given.</summary>
        internal UbiBaseObject MakeProxy( Proxy.Main.SbfRelay relay )
        {
            var factory = UbiBaseWorld.FindFactoryInAnyWorld( FactoryName ) ?? throw new UbiException( "Unknown type " + FactoryName );
            var instance = factory.NewInstance( relay, this );
            foreach( var p in factory.Properties.Where( p => Array.IndexOf( Names, p.Name ) >= 0 ) )
                instance.Values[p] = Values[Array.IndexOf( Names, p.Name )];
            return instance;
        }
    }

    /// <summary>A by-value copy of a business object crossing a remoting boundary.</summary>
    [Serializable]
    sealed class UbiObjectReference : IObjectReference
    {
        public UbiRemoteKey Key;

        /// <summary>An object a relay's call brings back is reached through that relay; one a client sends to a process that
        /// holds its world's data is the stored object itself.</summary>
        public object GetRealObject( StreamingContext context )
        {
            var relay = Proxy.Main.SbfRelay.Calling;
            if( relay != null )
                return relay.GetProxy( Key );
            var factory = UbiBaseWorld.FindFactoryInAnyWorld( Key.FactoryName );
            var store = factory == null ? null : SbfServiceContainer.LocalStoreFor( factory.WorldObject );
            return store?.Find( factory, factory.PrimaryKey, new object[] { Key.InstanceId } ).FirstOrDefault() ?? Key.MakeProxy( null );
        }
    }

    /// <summary>Base of the server side of a service: each call runs inside a RemoteCall on the local main manager.</summary>
    public abstract partial class SbfRemoteAgent : MarshalByRefObject, UbiRemoteService
    {
        static readonly object _lock = new object();
        static readonly HashSet<int> _ports = new HashSet<int>();
        readonly List<SbfRemoteAgent> _subAgents = new List<SbfRemoteAgent>();

        public enum RemoteOperationEnum { Protected, NotProtected }

        public UbiMainManager MainManager { get; set; }

        public override object InitializeLifetimeService() { return null; }

        /// <summary>Publishes the agent type under a name on a TCP channel of the process: the first port of the range that
        /// the process already listens on or that is free.</summary>
        public static void Register( Type agentType, string portRange, string name )
        {
            var bounds = portRange.Split( '-' );
            Register( agentType, int.Parse( bounds[0] ), bounds.Length > 1 ? int.Parse( bounds[1] ) : int.Parse( bounds[0] ), name );
        }

        public static void Register( Type agentType, int port, string name ) { Register( agentType, port, port, name ); }

        static void Register( Type agentType, int first, int last, string name )
        {
            lock( _lock )
            {
                var listening = -1;
                for( var port = first; listening < 0 && port <= last; port++ )
                    try
                    {
                        if( !_ports.Contains( port ) )
                        {
                            var properties = new Hashtable { { "port", port }, { "name", "ubi-" + port }, { "bindTo", "127.0.0.1" } };
                            var formatter = new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full };
                            ChannelServices.RegisterChannel( new TcpChannel( properties, new BinaryClientFormatterSinkProvider(), formatter ), false );
                            _ports.Add( port );
                        }
                        listening = port;
                    }
                    catch( SocketException ) {}
                    catch( RemotingException ) {}
                if( listening < 0 )
                    throw new UbiException( "No free port in " + first + "-" + last + " for " + name );
                RemotingConfiguration.RegisterWellKnownServiceType( agentType, name, WellKnownObjectMode.Singleton );
                UbiLog.Info( "REMOTING", agentType.Name + " published as " + name + " on port " + listening );
            }
        }

        protected void RegisterSubRemoteAgent( SbfRemoteAgent agent ) { _subAgents.Add( agent ); }

        protected virtual void SetContext( UbiRemotingContext context )
        {
            foreach( var agent in _subAgents )
                agent.SetContext( context );
        }

        /// <summary>The server object a client's key names, read from the local main manager's store.</summary>
        protected object ResolveRemoteKey( UbiRemoteKey key )
        {
            if( key == null )
                return null;
            var mainManager = (SbfBaseMainManager)MainManager;
            var factory = mainManager.World.FindFactory( key.FactoryName ) ?? UbiBaseWorld.FindFactoryInAnyWorld( key.FactoryName );
            return mainManager.Store.Find( factory, factory.PrimaryKey, new object[] { key.InstanceId } ).FirstOrDefault();
        }

        protected UbiRemoteKey GetRemoteKey( object instance ) { return ( instance as UbiBaseObject )?.RemoteKey; }

        /// <summary>The keys of the objects of a model, found by an index's values or else by a filter, in the store of the
        /// model's world: the queries of a client's proxy managers.</summary>
        public UbiRemoteKey[] Query( UbiRemotingContext context, string factoryName, string indexName, object[] values, string suchThat, string distinctOn, string sortedBy )
        {
            using( var call = new RemoteCall( this, context ) )
                try
                {
                    var factory = UbiBaseWorld.FindFactoryInAnyWorld( factoryName ) ?? throw new UbiException( "Unknown type " + factoryName );
                    var store = SbfCacheContainer.For( factory.WorldObject ).BaseMainManager.Store;
                    var found = indexName == null ? store.Query( factory, suchThat, distinctOn, sortedBy ) : store.Find( factory, factory.FindIndex( indexName ), values );
                    return found.Select( o => o.RemoteKey ).ToArray();
                }
                catch( Exception e )
                {
                    call.Exception = e;
                    throw RemotingException( context, e );
                }
        }

        /// <summary>Deletes the object a client's proxy names.</summary>
        public void Delete( UbiRemotingContext context, UbiRemoteKey key )
        {
            using( var call = new RemoteCall( this, context ) )
                try
                {
                    var factory = UbiBaseWorld.FindFactoryInAnyWorld( key.FactoryName ) ?? throw new UbiException( "Unknown type " + key.FactoryName );
                    var found = SbfCacheContainer.For( factory.WorldObject ).BaseMainManager.Store.Find( factory, factory.PrimaryKey, new object[] { key.InstanceId } );
                    ( (UbiTransactable)found.Single() ).Delete();
                }
                catch( Exception e )
                {
                    call.Exception = e;
                    throw RemotingException( context, e );
                }
        }

        /// <summary>The exception sent back to the client: serializable, with the full message of the failure.</summary>
        protected Exception RemotingException( UbiRemotingContext context, Exception exception )
        {
            return new UbiException( UbiException.GetFullMessage( exception ) );
        }

        public sealed class RemoteCall : IDisposable
        {
            readonly UbiRemotingContext _context;

            public RemoteCall( SbfRemoteAgent agent, UbiRemotingContext context ) : this( agent, context, RemoteOperationEnum.Protected ) {}

            public RemoteCall( SbfRemoteAgent agent, UbiRemotingContext context, RemoteOperationEnum operation )
            {
                _context = context;
                agent.SetContext( context );
            }

            public Exception Exception { get; set; }

            public void Dispose()
            {
                if( Exception != null )
                    UbiLog.Warning( "REMOTING", "Call from " + _context?.Caller + " failed: " + UbiException.GetFullMessage( Exception ) );
            }
        }
    }
}

namespace Ubiquis.Kernel.Remoting
{
    /// <summary>Resolves assemblies that remoting asks for by name among those already loaded in the process.</summary>
    public static class UbiAssemblyResolver
    {
        static bool _registered;

        public static void Register()
        {
            if( _registered )
                return;
            _registered = true;
            AppDomain.CurrentDomain.AssemblyResolve += ( sender, args ) =>
                AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault( a => a.FullName == args.Name || a.GetName().Name == new System.Reflection.AssemblyName( args.Name ).Name );
        }
    }
}
