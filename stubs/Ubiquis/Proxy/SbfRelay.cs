// Stand-in for the Ubiquis framework's relay: the client side of a remote service, reaching its agent over a .NET
// Remoting TCP channel and turning returned remote keys into client-side objects; the queries and deletions of the
// proxy objects' managers go to the agent's generic part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Remoting;

namespace Ubiquis.Proxy.Main
{
    public class SbfRelay
    {
        static readonly object _lock = new object();
        static bool _channel;
        readonly List<SbfRelay> _subRelays = new List<SbfRelay>();
        string _host = "localhost";
        int _port;
        string _serviceName;

        public SbfRelay( UbiBaseWorld world, string serviceName )
        {
            World = world;
            _serviceName = serviceName;
        }

        public UbiBaseWorld World { get; }

        public UbiMainManager UbiMainManager { get; set; }

        public virtual Type RemoteInterface => typeof( UbiRemoteService );

        public virtual void SetConnectionInfo( string host ) { _host = host; }

        public void SetConnectionInfo( string host, int port, string serviceName )
        {
            _host = host;
            _port = port;
            _serviceName = serviceName;
            foreach( var relay in _subRelays )
                relay.SetConnectionInfo( host );
        }

        /// <summary>Checks that the agent's port answers.</summary>
        public void Connect()
        {
            try
            {
                using( var client = new TcpClient() )
                    client.Connect( _host, _port );
            }
            catch( SocketException e )
            {
                throw new UbiException( e, "The service " + _serviceName + " does not answer at " + _host + ":" + _port );
            }
        }

        public object AllocService() { return _service( RemoteInterface ); }

        object _service( Type type )
        {
            lock( _lock )
                if( !_channel )
                {
                    // Both ways: an agent calls back the objects handed to it by reference (a stream to write a view into).
                    var properties = new Hashtable { { "name", "ubi-relay" }, { "port", 0 }, { "bindTo", "127.0.0.1" }, { "machineName", "127.0.0.1" } };
                    ChannelServices.RegisterChannel( new TcpChannel( properties, new BinaryClientFormatterSinkProvider(),
                                                                     new BinaryServerFormatterSinkProvider { TypeFilterLevel = TypeFilterLevel.Full } ), false );
                    _channel = true;
                }
            return Activator.GetObject( type, "tcp://" + _host + ":" + _port + "/" + _serviceName );
        }

        /// <summary>The objects of a model found on the server, by an index's values or else by a filter.</summary>
        internal List<UbiBaseObject> Query( UbiBaseObject.Factory factory, UbiIndex index, object[] values, string suchThat, string distinctOn, string sortedBy )
        {
            var agent = (SbfRemoteAgent)_service( typeof( SbfRemoteAgent ) );
            return agent.Query( GetContext(), factory.Name, index?.Name, values, suchThat, distinctOn, sortedBy ).Select( k => (UbiBaseObject)GetProxy( k ) ).ToList();
        }

        internal void Delete( UbiBaseObject instance ) { ( (SbfRemoteAgent)_service( typeof( SbfRemoteAgent ) ) ).Delete( GetContext(), instance.RemoteKey ); }

        /// <summary>The agent's generic part (the data of the proxy main managers).</summary>
        internal SbfRemoteAgent Agent() { return (SbfRemoteAgent)_service( typeof( SbfRemoteAgent ) ); }

        public void FreeService( UbiRemoteService service ) {}

        /// <summary>The relay whose call runs on this thread: every call takes its context first.</summary>
        [ThreadStatic] internal static SbfRelay Calling;

        public UbiRemotingContext GetContext()
        {
            Calling = this;
            return new UbiRemotingContext();
        }

        public object GetProxy( UbiRemoteKey key ) { return UbiProxyStore.Of( UbiMainManager )?.Materialize( key ) ?? key?.MakeProxy( this ); }

        public UbiRemoteKey GetRemoteKey( UbiTransactable instance ) { return instance?.RemoteKey; }

        public T RegisterSubRelay<T>( Func<T> create ) where T : SbfRelay
        {
            var relay = create();
            _subRelays.Add( relay );
            return relay;
        }

        public T GetSubRelay<T>() where T : SbfRelay { return this as T ?? _subRelays.OfType<T>().FirstOrDefault(); }
    }
}
