// Stand-in for the Ubiquis framework's proxy data layer: the objects of a client-side (proxy) main manager are read
// from the remote agent's main manager, and their creations, changes and deletions are buffered on the client and
// committed by the agent in one transaction.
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
    /// <summary>What a relay asks of the data of its agent's main manager.</summary>
    public interface UbiRemoteStoreService
    {
        UbiRemoteKey[] Find( UbiRemotingContext context, string factoryName, string indexName, object[] values );
        UbiRemoteKey[] Query( UbiRemotingContext context, string factoryName, string suchThat, string distinctOn, string sortedBy );
        /// <summary>Applies the changes in one transaction; the keys of the created and changed objects as stored.</summary>
        UbiRemoteKey[] Commit( UbiRemotingContext context, UbiRemoteChange[] changes );
    }

    /// <summary>A creation, change or deletion made on a client-side object.</summary>
    [Serializable]
    public sealed class UbiRemoteChange
    {
        public string FactoryName;
        public Guid InstanceId;
        public bool Created;
        public bool Deleted;
        public Dictionary<string, object> Values = new Dictionary<string, object>();
    }

    public abstract partial class SbfRemoteAgent : UbiRemoteStoreService
    {
        UbiObjectStore _storeFor( UbiRemotingContext context, string factoryName, out UbiBaseObject.Factory factory )
        {
            SetContext( context );
            var mainManager = (SbfBaseMainManager)MainManager;
            factory = mainManager.World.FindFactory( factoryName ) ?? UbiBaseWorld.FindFactoryInAnyWorld( factoryName ) ?? throw new UbiException( "Unknown type " + factoryName );
            return mainManager.StoreFor( factory.WorldObject );
        }

        UbiRemoteKey[] UbiRemoteStoreService.Find( UbiRemotingContext context, string factoryName, string indexName, object[] values )
        {
            var store = _storeFor( context, factoryName, out var factory );
            return store.Find( factory, factory.FindIndex( indexName ), values ).Select( o => o.RemoteKey ).ToArray();
        }

        UbiRemoteKey[] UbiRemoteStoreService.Query( UbiRemotingContext context, string factoryName, string suchThat, string distinctOn, string sortedBy )
        {
            var store = _storeFor( context, factoryName, out var factory );
            return store.Query( factory, suchThat, distinctOn, sortedBy ).Select( o => o.RemoteKey ).ToArray();
        }

        UbiRemoteKey[] UbiRemoteStoreService.Commit( UbiRemotingContext context, UbiRemoteChange[] changes )
        {
            var applied = new List<UbiBaseObject>();
            foreach( var group in changes.GroupBy( c => _storeFor( context, c.FactoryName, out _ ) ) )
                using( var scope = new UbiTransactionScope( group.Key.MainManager ) )
                {
                    foreach( var change in group )
                    {
                        _storeFor( context, change.FactoryName, out var factory );
                        var instance = change.Created ? factory.NewInstance( group.Key.MainManager )
                                       : group.Key.Find( factory, factory.PrimaryKey, new object[] { change.InstanceId } ).FirstOrDefault()
                                         ?? throw new UbiException( factory.Name + " " + change.InstanceId + " no longer exists" );
                        if( change.Deleted )
                        {
                            ( (UbiTransactable)instance ).Delete();
                            continue;
                        }
                        foreach( var p in factory.Properties.Where( p => change.Values.ContainsKey( p.Name ) ) )
                            if( change.Created )
                                instance.Values[p] = change.Values[p.Name];
                            else
                                instance.SetPropertyValue( p, change.Values[p.Name] );
                        if( change.Created )
                            group.Key.Attach( instance );
                        applied.Add( instance );
                    }
                    var errors = new UbiErrorContainer();
                    if( !scope.Commit( errors, false ) )
                        throw new UbiException( string.Join( "\n", errors.Errors.Select( e => e.Message ) ) );
                }
            return applied.Select( o => o.RemoteKey ).ToArray();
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
        readonly List<UbiBaseObject> _deleted = new List<UbiBaseObject>();

        UbiProxyStore( SbfRelay relay ) { _relay = relay; }

        internal static UbiProxyStore Of( UbiMainManager mainManager )
        {
            return mainManager is SbfBaseMainManager mm && mm.Layer == UbiBaseObject.LayerEnum.Proxy && mm.ProxyContext?.Relay != null
                       ? mm.ProxyStore ?? ( mm.ProxyStore = new UbiProxyStore( mm.ProxyContext.Relay ) )
                       : null;
        }

        UbiRemoteStoreService Service => (UbiRemoteStoreService)_relay.AllocStoreService();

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
                        foreach( var p in known.GetFactory().Properties.Where( p => key.Values.ContainsKey( p.Name ) ) )
                            known.Values[p] = key.Values[p.Name];
                    known.IsDeleted = false;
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
            return remote.Concat( _created.Where( o => o.GetFactory() == factory && keep( o ) ).Except( remote ) ).Where( o => !_deleted.Contains( o ) );
        }

        internal List<UbiBaseObject> Find( UbiBaseObject.Factory factory, UbiIndex index, object[] values )
        {
            var remote = Service.Find( _relay.GetContext(), factory.Name, index.Name, values ).Select( Materialize ).ToList();
            return _withPending( factory, remote, o => values == null || index.Properties.Select( ( p, i ) => Equals( p.Domain.ToDb( o.GetPropertyValue( p ) ), p.Domain.ToDb( values[i] ) ) ).All( ok => ok ) ).ToList();
        }

        internal List<UbiBaseObject> Query( UbiBaseObject.Factory factory, string suchThat, string distinctOn, string sortedBy )
        {
            var remote = Service.Query( _relay.GetContext(), factory.Name, suchThat, distinctOn, sortedBy ).Select( Materialize ).ToList();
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

        internal void Delete( UbiBaseObject instance )
        {
            instance.IsDeleted = true;
            lock( _objects )
                _deleted.Add( instance );
        }

        internal bool HasChanges => _created.Count + _modified.Count + _deleted.Count > 0;

        /// <summary>Sends the pending changes to the agent; on a refusal they are dropped and the errors collected.</summary>
        internal bool Commit( UbiErrorContainer errors )
        {
            UbiRemoteChange[] changes;
            lock( _objects )
            {
                changes = _created.Where( o => !_deleted.Contains( o ) ).Select( o => _change( o, true, false, o.GetFactory().Properties.Where( p => p.IsStored ) ) )
                                  .Concat( _modified.Where( e => !_deleted.Contains( e.Key ) ).Select( e => _change( e.Key, false, false, e.Value ) ) )
                                  .Concat( _deleted.Where( o => !_created.Contains( o ) ).Select( o => _change( o, false, true, new UbiProperty[0] ) ) )
                                  .ToArray();
                _created.Clear();
                _modified.Clear();
                _deleted.Clear();
            }
            if( changes.Length == 0 )
                return true;
            try
            {
                foreach( var key in Service.Commit( _relay.GetContext(), changes ) )
                    Materialize( key );
                return true;
            }
            catch( Exception e )
            {
                errors.Add( new UbiError( null, UbiException.GetFullMessage( e ) ) );
                return false;
            }
        }

        static UbiRemoteChange _change( UbiBaseObject instance, bool created, bool deleted, IEnumerable<UbiProperty> properties )
        {
            var change = new UbiRemoteChange { FactoryName = instance.GetFactory().Name, InstanceId = instance.Id, Created = created, Deleted = deleted };
            foreach( var p in properties )
                change.Values[p.Name] = instance.GetPropertyValue( p );
            return change;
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
