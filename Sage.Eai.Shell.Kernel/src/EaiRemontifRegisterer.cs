/*
 * Opens a TCP remoting server channel for a service, either on one fixed port or on the first port
 * in a range that registers without throwing. Start calls _tryOnce, which picks the mode from the
 * fields the constructor set: a port other than -1 means fixed mode, otherwise both range bounds
 * must differ from -1. AllocateTcpServerChannel builds the channel with a binary formatter at the
 * full type filter level, refuses requests from other machines, and skips registration when a
 * channel of the same name already exists.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;
using Ubiquis.Kernel.Core;

namespace Eai.Shell.Kernel
{
    /// <summary>
    ///     Intance service class
    /// </summary>
    public class EaiRemontifRegisterer
    {
        readonly string _url;
        readonly Type _type;
        /// <summary>
        /// Holds the fixed port, or -1 in range mode until a port in the range is taken.
        /// </summary>
        int _port;
        
        /// <summary>
        /// Default port range start 
        /// </summary>
        public static readonly int PortRangeStart = 8100;

        /// <summary>
        ///     Default port range end 
        /// </summary>
        public static readonly int PortRangeEnd = 20000;

        /// <summary>
        /// Default port range start 
        /// </summary>
        readonly int _rangePortStart;

        /// <summary>
        /// Default port range end 
        /// </summary>
        readonly int _rangePortEnd;

        /// <summary>
        /// Fixed-port mode: both range bounds are set to -1, so only _port is used.
        /// </summary>
        internal EaiRemontifRegisterer( Type type, string url, int port )
        {
            _type = type;
            _url = url;
            _port = port;
            _rangePortStart = _rangePortEnd = -1;
        }

        /// <summary>
        /// Range mode from text such as "8100-22000": each bound that parses replaces the class
        /// default, so "9000" gives 9000 to 20000 and "x-y" keeps 8100 to 20000.
        /// </summary>
        internal EaiRemontifRegisterer( Type type, string url, string portRange )
        {
            _type = type;
            _url = url;
            _rangePortStart = PortRangeStart;
            _rangePortEnd = PortRangeEnd;
            var ranges = portRange.Split( '-' );
            if( ( ranges.Length >= 1 ) && int.TryParse( ranges[0], out var start ) )
                _rangePortStart = start;
            if( ( ranges.Length >= 2 ) && int.TryParse( ranges[1], out var end ) )
                _rangePortEnd = end;
            _port = -1;
        }

        /// <summary>
        /// Parses the range the same way, but a bound that does not parse falls back to the given
        /// value instead of the class default.
        /// </summary>
        internal EaiRemontifRegisterer( Type type, string url, string portRange, int rangePortStart, int rangePortEnd )
        {
            _type = type;
            _url = url;
            _rangePortStart = rangePortStart;
            _rangePortEnd = rangePortEnd;
            var ranges = portRange.Split( '-' );
            if( ( ranges.Length >= 1 ) && int.TryParse( ranges[0], out var start ) )
                _rangePortStart = start;
            if( ( ranges.Length >= 2 ) && int.TryParse( ranges[1], out var end ) )
                _rangePortEnd = end;
            _port = -1;
        }

        static string _getCallbackChannelName( int port )
        {
            // One channel name per port, e.g. port 8100 gives "T-8100".
            return "T-" + port;
        }

        internal static void AllocateTcpServerChannel(Type serviceType, string serviceUrl, int port, IServerChannelSinkProvider provider, WellKnownObjectMode objectMode )
        {
            var callbackName = _getCallbackChannelName( port );
            // rejectRemoteRequests limits the channel to callers on the local machine.
            var channelProperties = new Hashtable { { "port", port }, { "name", callbackName }, { "rejectRemoteRequests", true } };
            var formatterProvider = new BinaryServerFormatterSinkProvider() { TypeFilterLevel = TypeFilterLevel.Full };
            if( provider != null )
                formatterProvider.Next = provider;
            // Registering a second channel under an existing name would fail, so when one already
            // exists for this port, registration is skipped.
            if( ChannelServices.GetChannel( callbackName ) == null )
                ChannelServices.RegisterChannel( new TcpServerChannel( channelProperties, formatterProvider ), false );
            UbiLog.Info( "OBJECT COM", "Public service " + serviceType.Name + " at url " + serviceUrl + " on port " + port );
        }


        bool _tryOnce()
        {
            try
            {
                if( _port != -1 )
                {
                    AllocateTcpServerChannel( _type, _url, _port, null, WellKnownObjectMode.Singleton );
                }
                
                else if( _rangePortStart != -1 && _rangePortEnd != -1)
                {
                    // The end bound is exclusive: a range of 8100 to 8103 tries 8100, 8101 and
                    // 8102, stops at the first that registers and records it in _port.
                    for( int port = _rangePortStart; port < _rangePortEnd; port++)
                    {
                        try
                        {
                            AllocateTcpServerChannel( _type, _url, port, null, WellKnownObjectMode.Singleton );
                            _port = port;
                            break;
                        }
                        catch( Exception )
                        {
                            // try a other port
                        }
                    }
                }
            }
            catch( Exception e )
            {
                // Exceptions from fixed-port mode land here; in range mode the inner catch absorbs
                // each port's failure and moves on.
                UbiLog.Warning( "COM_OBJECT", "Remoting agent (" + _url + "@" + _port + ") could not be registered, error was : " + UbiException.GetFullMessage( e ) );
                return false;
            }
            
            UbiLog.Info( "COM_OBJECT", "_tryOnce (" + _url + "@" + _port + ") is ready to accept requests." );
            return true;
        }

        internal bool Start(ref int port)
        {
            if( _tryOnce() )
            {
                // The caller's port is overwritten only on success, so after a failure it keeps
                // its earlier value.
                port = this._port;
                return true;
            }
            
            return false;
        }
    }
}
