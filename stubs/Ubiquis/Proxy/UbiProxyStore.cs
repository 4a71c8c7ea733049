// Stand-in for the Ubiquis framework's proxy data layer: the objects of a client-side (proxy) main manager are read
// through the remote agent, kept once each on the client, and their creations and changes are buffered on the client
// and committed by the agent in one transaction.
using System;
using System.Collections.Generic;
using System.Linq;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Remoting;
using Ubiquis.Proxy.Main;

namespace Ubiquis.Kernel.Remoting
{
    /// <summary>A creation or change made on a client-side object.</summary>
    [Serializable]
    public sealed class UbiRemoteChange
    {
        public string FactoryName;
        public Guid InstanceId;
        public bool Created;
        public string[] Names;
        public object[] Values;
    }

    public abstract partial class SbfRemoteAgent
    {
        /// <summary>Applies a client's changes, in one transaction per store; the keys of the objects as stored.</summary>
        public UbiRemoteKey[] Commit( UbiRemotingContext context, UbiRemoteChange[] changes )
        {
            using( var call = new RemoteCall( this, context ) )
                try
                {
                    var applied = new List<UbiBaseObject>();
                    var factories = changes.Select( c => UbiBaseWorld.FindFactoryInAnyWorld( c.FactoryName ) ?? throw new UbiException( "Unknown type " + c.FactoryName ) ).ToList();
                    foreach( var group in changes.Select( ( c, i ) => new { Change = c, Factory = factories[i] } ).GroupBy( c => SbfCacheContainer.For( c.Factory.WorldObject ).BaseMainManager ) )
                        using( var scope = new UbiTransactionScope( group.Key ) )
                        {
                            foreach( var item in group )
                            {
                                var instance = item.Change.Created ? item.Factory.NewInstance( group.Key )
                                               : group.Key.Store.Find( item.Factory, item.Factory.PrimaryKey, new object[] { item.Change.InstanceId } ).FirstOrDefault()
                                                 ?? throw new UbiException( item.Factory.Name + " " + item.Change.InstanceId + " no longer exists" );
                                foreach( var p in item.Factory.Properties.Where( p => Array.IndexOf( item.Change.Names, p.Name ) >= 0 ) )
                                    if( item.Change.Created )
                                        instance.Values[p] = item.Change.Values[Array.IndexOf( item.Change.Names, p.Name )];
                                    else
                                        instance.SetPropertyValue( p, item.Change.Values[Array.IndexOf( item.Change.Names, p.Name )] );
                                if( item.Change.Created )
                                    group.Key.Store.Attach( instance );
                                applied.Add( instance );
                            }
                            var errors = new UbiErrorContainer();
                            if( !scope.Commit( errors, false ) )
                                throw new UbiException( string.Join( "\n", errors.Errors.Select( e => e.Message ) ) );
                        }
                    return applied.Select( o => o.RemoteKey ).ToArray();
                }
                catch( Exception e )
                {
                    call.Exception = e;
                    throw RemotingException( context, e );
                }
        }
    }
}

namespace Ubiquis.Proxy.Main
{
    /// <summary>The objects of a proxy main manager: read through its relay, changed on the client until a commit.</summary>
    sealed class UbiProxyStore
    {
        readonly SbfRelay _relay;
        readonly Dictionary<Guid, UbiBaseObject> _objects = new Dictionary<Guid, UbiBaseObject>();
        readonly List<UbiBaseObject> _created = new List<UbiBaseObject>();
        readonly Dictionary<UbiBaseObject, HashSet<UbiProperty>> _modified = new Dictionary<UbiBaseObject, HashSet<UbiProperty>>();

        UbiProxyStore( SbfRelay relay ) { _relay = relay; }

        internal static UbiProxyStore Of( UbiMainManager mainManager )
        {
            return mainManager is SbfBaseMainManager mm && mm.Layer == UbiBaseObject.LayerEnum.Proxy && mm.ProxyContext?.Relay != null
                       ? mm.ProxyStore ?? ( mm.ProxyStore = new UbiProxyStore( mm.ProxyContext.Relay ) )
                       : null;
        }

        /// <summary>The client-side object of a key: the one already known (refreshed unless it has pending changes) or a new one.</summary>
        internal UbiBaseObject Materialize( UbiRemoteKey key )
        {
            if( key == null )
                return null;
            lock( _objects )
            {
                if( _objects.TryGetValue( key.InstanceId, out var known ) && known.GetFactory().Name == key.FactoryName )
                {
                    if( !_modified.ContainsKey( known ) )
                        foreach( var p in known.GetFactory().Properties.Where( p => Array.IndexOf( key.Names, p.Name ) >= 0 ) )
                            known.Values[p] = key.Values[Array.IndexOf( key.Names, p.Name )];
                    return known;
                }
                var instance = key.MakeProxy( _relay );
                instance.ProxyStore = this;
                _objects[key.InstanceId] = instance;
                return instance;
            }
        }

        IEnumerable<UbiBaseObject> _withPending( UbiBaseObject.Factory factory, IEnumerable<UbiBaseObject> remote, Func<UbiBaseObject, bool> keep )
        {
            return remote.Concat( _created.Where( o => o.GetFactory() == factory && keep( o ) ).Except( remote ) ).Where( o => !o.IsDeleted );
        }

        internal List<UbiBaseObject> Find( UbiBaseObject.Factory factory, UbiIndex index, object[] values )
        {
            var remote = _relay.Agent().Query( _relay.GetContext(), factory.Name, index.Name, values, null, null, null ).Select( Materialize ).ToList();
            return _withPending( factory, remote, o => values == null || index.Properties.Select( ( p, i ) => Equals( p.Domain.ToDb( o.GetPropertyValue( p ) ), p.Domain.ToDb( values[i] ) ) ).All( ok => ok ) ).ToList();
        }

        internal List<UbiBaseObject> Query( UbiBaseObject.Factory factory, string suchThat, string distinctOn, string sortedBy )
        {
            var remote = _relay.Agent().Query( _relay.GetContext(), factory.Name, null, null, suchThat, distinctOn, sortedBy ).Select( Materialize ).ToList();
            var filter = string.IsNullOrWhiteSpace( suchThat ) ? null : UbiFilter.Parse( suchThat );
            var all = _withPending( factory, remote, o => filter == null || UbiFilter.IsTrue( filter.Evaluate( o ) ) ).ToList();
            return all.Count == remote.Count || string.IsNullOrWhiteSpace( sortedBy ) ? all : UbiFilter.Sort( all, sortedBy ).Cast<UbiBaseObject>().ToList();
        }

        internal void Attach( UbiBaseObject instance )
        {
            instance.ProxyStore = this;
            lock( _objects )
            {
                _objects[instance.Id] = instance;
                _created.Add( instance );
            }
        }

        internal void RecordChange( UbiBaseObject instance, UbiProperty property )
        {
            lock( _objects )
                if( !_created.Contains( instance ) )
                {
                    if( !_modified.TryGetValue( instance, out var properties ) )
                        _modified[instance] = properties = new HashSet<UbiProperty>();
                    properties.Add( property );
                }
        }

        /// <summary>Sends the pending creations and changes to the agent; on a refusal they are dropped and the errors collected.</summary>
        internal bool Commit( UbiErrorContainer errors )
        {
            UbiRemoteChange[] changes;
            lock( _objects )
            {
                changes = _created.Select( o => _change( o, true, o.GetFactory().Properties.Where( p => p.IsStored ) ) )
                                  .Concat( _modified.Select( e => _change( e.Key, false, e.Value ) ) )
                                  .ToArray();
                _created.Clear();
                _modified.Clear();
            }
            if( changes.Length == 0 )
                return true;
            try
            {
                foreach( var key in _relay.Agent().Commit( _relay.GetContext(), changes ) )
                    Materialize( key );
                return true;
            }
            catch( Exception e )
            {
                errors.Add( new UbiError( null, UbiException.GetFullMessage( e ) ) );
                return false;
            }
        }

        static UbiRemoteChange _change( UbiBaseObject instance, bool created, IEnumerable<UbiProperty> properties )
        {
            var list = properties.ToList();
            return new UbiRemoteChange { FactoryName = instance.GetFactory().Name, InstanceId = instance.Id, Created = created,
                                         Names = list.Select( p => p.Name ).ToArray(), Values = list.Select( p => instance.GetPropertyValue( p ) ).ToArray() };
        }
    }
}

namespace Ubiquis.Kernel.Meta
{
    /// <summary>The objects a manager reaches: its main manager's local store, or the proxy store of a proxy main manager.</summary>
    sealed class UbiStoreAccess
    {
        UbiObjectStore _local;
        UbiProxyStore _proxy;

        internal static UbiStoreAccess For( UbiMainManager mainManager )
        {
            var local = UbiObjectStore.Of( mainManager );
            var proxy = local == null ? UbiProxyStore.Of( mainManager ) : null;
            return local == null && proxy == null ? null : new UbiStoreAccess { _local = local, _proxy = proxy };
        }

        internal List<UbiBaseObject> Find( UbiBaseObject.Factory factory, UbiIndex index, object[] values )
        {
            return _local != null ? _local.Find( factory, index, values ) : _proxy.Find( factory, index, values );
        }

        internal List<UbiBaseObject> Query( UbiBaseObject.Factory factory, string suchThat, string distinctOn, string sortedBy )
        {
            return _local != null ? _local.Query( factory, suchThat, distinctOn, sortedBy ) : _proxy.Query( factory, suchThat, distinctOn, sortedBy );
        }

        internal void Attach( UbiBaseObject instance )
        {
            if( _local != null )
                _local.Attach( instance );
            else
                _proxy.Attach( instance );
        }
    }
}
