// Stand-in for the Ubiquis framework's relay: the client side of a remote service, reaching its agent over a .NET
// Remoting TCP channel and turning returned remote keys into client-side objects.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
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

        public object AllocService()
        {
            lock( _lock )
                if( !_channel )
                {
                    ChannelServices.RegisterChannel( new TcpClientChannel(), false );
                    _channel = true;
                }
            return Activator.GetObject( RemoteInterface, "tcp://" + _host + ":" + _port + "/" + _serviceName );
        }

        /// <summary>The agent's data service (queries and commits of the proxy main managers).</summary>
        internal object AllocStoreService()
        {
            AllocService();
            return Activator.GetObject( typeof( UbiRemoteStoreService ), "tcp://" + _host + ":" + _port + "/" + _serviceName );
        }

        public void FreeService( UbiRemoteService service ) {}

        public UbiRemotingContext GetContext() { return new UbiRemotingContext(); }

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
