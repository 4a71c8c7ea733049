// Stand-in for the Ubiquis framework's managers: main managers (each owning the object store of its world), managers with
// their query API, the main manager registry and service container, cache containers and transaction scopes.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Sql;

namespace Ubiquis.Kernel.Meta
{
    /// <summary>The root of an object graph.</summary>
    public interface UbiMainManager
    {
        T GetMainManager<T>() where T : class;

        /// <summary>True while a transaction scope of this main manager is open.</summary>
        bool IsInTransaction { get; }
    }

    /// <summary>A manager of business objects.</summary>
    public interface UbiManager {}

    /// <summary>Finds and registers the main managers living in this process.</summary>
    public interface ISbfMainManagerProviderService
    {
        T GetMainManager<T>( object context ) where T : class;
        bool IsRegistered<T>() where T : class;
        void RegisterMainManager( SbfBaseMainManager mainManager );
        void UnRegisterMainManager( SbfBaseMainManager mainManager );
    }

    sealed class SbfMainManagerProviderService : ISbfMainManagerProviderService
    {
        readonly List<SbfBaseMainManager> _mainManagers = new List<SbfBaseMainManager>();

        public T GetMainManager<T>( object context ) where T : class
        {
            if( context is UbiBaseObject o && o.Layer == UbiBaseObject.LayerEnum.Proxy && o.ProxyContext?.Relay?.UbiMainManager != null )
                return o.ProxyContext.Relay.UbiMainManager.GetMainManager<T>();
            lock( _mainManagers )
                return _mainManagers.OfType<T>().FirstOrDefault();
        }

        internal UbiObjectStore LocalStoreFor( UbiBaseWorld world )
        {
            lock( _mainManagers )
                return _mainManagers.Where( m => m.Layer != UbiBaseObject.LayerEnum.Proxy ).Select( m => m.StoreFor( world ) ).FirstOrDefault( s => s != null );
        }

        public bool IsRegistered<T>() where T : class
        {
            lock( _mainManagers )
                return _mainManagers.OfType<T>().Any();
        }

        public void RegisterMainManager( SbfBaseMainManager mainManager )
        {
            lock( _mainManagers )
                if( !_mainManagers.Contains( mainManager ) )
                    _mainManagers.Add( mainManager );
        }

        public void UnRegisterMainManager( SbfBaseMainManager mainManager )
        {
            lock( _mainManagers )
                _mainManagers.Remove( mainManager );
        }
    }

    /// <summary>The process-wide services of the framework.</summary>
    public sealed class SbfServiceContainer
    {
        readonly Dictionary<Type, object> _services = new Dictionary<Type, object> { { typeof( ISbfMainManagerProviderService ), new SbfMainManagerProviderService() } };

        public static SbfServiceContainer Instance { get; } = new SbfServiceContainer();

        public T GetService<T>() where T : class { return _services.TryGetValue( typeof( T ), out var service ) ? (T)service : null; }

        /// <summary>The store of a world in this process's local main managers, if any holds it.</summary>
        internal static UbiObjectStore LocalStoreFor( UbiBaseWorld world )
        {
            return ( (SbfMainManagerProviderService)Instance.GetService<ISbfMainManagerProviderService>() ).LocalStoreFor( world );
        }
    }

    [Serializable]
    public abstract class SbfBaseMainManager : UbiBaseObject, UbiMainManager
    {
        [NonSerialized] UbiObjectStore _store;
        readonly List<SbfBaseMainManager> _subMainManagers = new List<SbfBaseMainManager>();

        protected SbfBaseMainManager( UbiBaseObject.Factory factory, UbiMainManager mainManager ) : base( factory, mainManager ) {}

        public UbiBaseWorld World => GetFactory().WorldObject;

        /// <summary>The store of this main manager's objects, in the database of its world's cache container.</summary>
        internal UbiObjectStore Store => LazyInitializer.EnsureInitialized( ref _store, () => new UbiObjectStore( this, SbfCacheContainer.For( World ).GetDialect() ) );

        /// <summary>The objects of a proxy main manager, read and changed through its relay.</summary>
        [NonSerialized] internal Proxy.Main.UbiProxyStore ProxyStore;

        /// <summary>The store of this main manager's world or, for an imported world, of the sub main manager that holds it.</summary>
        internal UbiObjectStore StoreFor( UbiBaseWorld world )
        {
            if( world == World )
                return Store;
            return _subMainManagers.Select( m => m.Layer == LayerEnum.Proxy ? null : m.StoreFor( world ) ).FirstOrDefault( s => s != null );
        }

        public virtual void InitMainManager() {}

        /// <summary>True while a transaction scope of this main manager is open on this thread.</summary>
        public bool IsInTransaction => UbiTransactionScope.IsOpen( this );

        /// <summary>The main manager of type T already in the process, or a new one made, initialised and registered.</summary>
        protected T RegisterSubMainManager<T>( Func<T> create ) where T : SbfBaseMainManager
        {
            var provider = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>();
            var mainManager = Layer == LayerEnum.Proxy ? null : provider.GetMainManager<T>( null );
            if( mainManager == null )
            {
                mainManager = create();
                mainManager.InitMainManager();
                if( mainManager.Layer != LayerEnum.Proxy )
                    provider.RegisterMainManager( mainManager );
            }
            _subMainManagers.Add( mainManager );
            return mainManager;
        }

        public T GetMainManager<T>() where T : class
        {
            return this as T ?? _subMainManagers.OfType<T>().FirstOrDefault()
                   ?? SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<T>( null );
        }

        public override void ReleaseMemory() { _store?.Release(); }

        [Serializable]
        public new abstract class Factory : UbiBaseObject.Factory
        {
            protected Factory( UbiBaseWorld world, Type type, string name ) : base( world, type, name ) {}
        }
    }

    [Serializable]
    public abstract partial class UbiManagerObject : UbiBaseObject, UbiManager
    {
        [NonSerialized] readonly List<object> _processes = new List<object>();

        protected UbiManagerObject( UbiBaseObject.Factory model, UbiMainManager mainManager ) : base( model, mainManager ) {}

        UbiStoreAccess _store => UbiStoreAccess.For( ProtectedMainManager ) ?? throw new UbiException( GetFactory().Name + " has no main manager" );

        // A local manager reads its store; a proxy one asks the server through its relay (and sees the objects it created
        // and has not committed yet).
        List<UbiBaseObject> _query( UbiBaseObject.Factory factory, string suchThat, string distinctOn, string sortedBy )
        {
            return _store.Query( factory, suchThat, distinctOn, sortedBy );
        }

        List<UbiBaseObject> _find( UbiBaseObject.Factory factory, UbiIndex index, object[] values )
        {
            return _store.Find( factory, index, values );
        }

        static UbiCollection _collection( UbiBaseObject.Factory factory, IEnumerable<UbiBaseObject> objects )
        {
            return factory.NewCollection( objects.Cast<object>().ToArray(), null, 0, null, false );
        }

        UbiBaseObject.Factory _elementFactory( UbiProperty collectionProperty )
        {
            var path = UbiPath.Parse( collectionProperty.Path );
            return collectionProperty.Factory.WorldObject.FindFactory( path.TypeName ) ?? throw new UbiException( "Unknown type in path " + collectionProperty.Path );
        }

        public UbiCollection GetAllInstances( UbiProperty collectionProperty ) { return GetAllInstances( collectionProperty, null, null, null ); }

        public UbiCollection GetAllInstances( SbfQueryContext queryContext, UbiProperty collectionProperty ) { return GetAllInstances( collectionProperty ); }

        public UbiCollection GetAllInstances( UbiProperty collectionProperty, string suchThat, string distinctOn, string sortedBy )
        {
            var factory = _elementFactory( collectionProperty );
            return _collection( factory, _query( factory, suchThat, distinctOn, sortedBy ) );
        }

        public UbiCollection GetAllInstances( SbfQueryContext queryContext, UbiProperty collectionProperty, string suchThat, string distinctOn, string sortedBy )
        {
            return GetAllInstances( collectionProperty, suchThat, distinctOn, sortedBy );
        }

        public UbiCollection GetAllInstancesSortedByIndex( UbiIndex index )
        {
            var factory = index.Factory;
            return _collection( factory, _query( factory, null, null, string.Join( ",", index.Properties.Select( p => p.Name ) ) ) );
        }

        public UbiCollection GetAllInstancesSortedByIndex( SbfQueryContext queryContext ) { return GetAllInstancesSortedByIndex( queryContext.Index ); }

        public UbiBaseObject GetInstanceFromPK( UbiBaseObject.Factory model, params object[] key ) { return _find( model, model.PrimaryKey, key ).FirstOrDefault(); }

        public UbiBaseObject GetInstanceFromIndex( UbiIndex index, params object[] values ) { return _find( index.Factory, index, values ).FirstOrDefault(); }

        public UbiCollection GetInstancesFromIndex( UbiIndex index, params object[] values ) { return _collection( index.Factory, _find( index.Factory, index, values ) ); }

        public UbiCollection GetInstancesFromIndex( SbfQueryContext queryContext ) { return GetInstancesFromIndex( queryContext.Index, queryContext.Values ); }

        /// <summary>A new object of the model, with a new GUID key where the model asks for one, to be written at the next commit.</summary>
        public UbiBaseObject CreateInstance( UbiBaseObject.Factory model )
        {
            var instance = model.NewInstance( ProtectedMainManager );
            if( model.UseGuidAsPK )
                instance.Values[model.PrimaryKey.Properties[0]] = Guid.NewGuid();
            instance.FillDefaultValues();
            _store.Attach( instance );
            return instance;
        }

        public bool Delete( object instance, UbiErrorContainer errorContainer )
        {
            ( (UbiTransactable)instance ).Delete();
            return true;
        }

        public bool ValidateTransactionScope( UbiTransactionScope scope ) { return scope.Commit( new UbiErrorContainer(), false ); }

        /// <summary>Keeps a helper object that lives as long as the manager.</summary>
        public void RegisterProcess( object process ) { _processes.Add( process ); }

        [Serializable]
        public new abstract class Factory : UbiBaseObject.Factory
        {
            protected Factory( UbiBaseWorld world, Type type, string name ) : base( world, type, name ) { SetIsManager(); }
        }
    }

    /// <summary>The index and values a query goes through.</summary>
    public sealed class SbfQueryContext
    {
        public UbiIndex Index { get; private set; }
        public object[] Values { get; private set; }

        public SbfQueryContext SetIndexToQuery( UbiIndex index )
        {
            Index = index;
            return this;
        }

        public SbfQueryContext SetValuesForIndex( params object[] values )
        {
            Values = values;
            return this;
        }
    }

    /// <summary>Buffers the creations, changes and deletions of a main manager's objects made on its thread while it is the
    /// innermost open scope; Commit writes them, disposing undoes those not committed.</summary>
    public sealed class UbiTransactionScope : IDisposable
    {
        [ThreadStatic] static List<UbiTransactionScope> _open;
        readonly UbiMainManager _mainManager;
        readonly UbiObjectStore _store;
        readonly Proxy.Main.UbiProxyStore _proxy;

        public UbiTransactionScope( UbiMainManager mainManager )
        {
            _mainManager = mainManager;
            _store = UbiObjectStore.Of( mainManager );
            _proxy = Proxy.Main.UbiProxyStore.Of( mainManager );
            ( _open ?? ( _open = new List<UbiTransactionScope>() ) ).Add( this );
        }

        internal static bool IsOpen( UbiMainManager mainManager ) { return _open != null && _open.Any( s => s._mainManager == mainManager ); }

        /// <summary>The innermost scope of the store open on this thread, or null.</summary>
        internal static UbiTransactionScope Current( UbiObjectStore store ) { return _open?.LastOrDefault( s => s._store == store ); }

        public bool Commit() { return Commit( null, true ); }

        public bool Commit( UbiErrorContainer errors ) { return Commit( errors, false ); }

        public bool Commit( UbiErrorContainer errors, bool throwOnError )
        {
            var container = errors ?? new UbiErrorContainer();
            if( _proxy != null ? _proxy.Commit( container ) : _store == null || _store.Commit( this, container ) )
                return true;
            if( throwOnError )
                throw new UbiException( string.Join( "\n", container.Errors.Select( e => e.Message ) ) );
            return false;
        }

        public void Dispose()
        {
            _open?.Remove( this );
            _store?.Revert( this );
        }
    }

    /// <summary>Links a service to its data layer: a local main manager on its database, or a proxy one through a relay.</summary>
    public abstract class SbfCacheContainer
    {
        static readonly List<SbfCacheContainer> _containers = new List<SbfCacheContainer>();
        SbfBaseMainManager _baseMainManager;
        bool _initializing;

        protected SbfCacheContainer()
        {
            lock( _containers )
                _containers.Add( this );
        }

        public abstract SbfSqlDialect GetDialect();
        public abstract SbfSqlDialect GetDialect( string dialectName );
        public abstract UbiBaseWorld GetWorld();
        protected abstract void InitBizlogDataLayer( ISbfMainManagerProviderService mainManagerProviderService );
        protected abstract void InitProxyDataLayer( ISbfMainManagerProviderService mainManagerProviderService );

        /// <summary>Configuration "Application.DbDialect" (empty by default).</summary>
        public string DbDialectName => ConfigurationManager.AppSettings["Application.DbDialect"] ?? "";

        /// <summary>Configuration "Proxy.Server.Hostname" (localhost by default).</summary>
        public string GetProxyServerHostname() { return ConfigurationManager.AppSettings["Proxy.Server.Hostname"] ?? "localhost"; }

        /// <summary>The main manager of the data layer, set up on first use: local unless "Application.DataAccessLayer" is "Proxy".</summary>
        public SbfBaseMainManager BaseMainManager
        {
            get
            {
                if( _baseMainManager == null && !_initializing )
                {
                    _initializing = true;
                    try
                    {
                        var provider = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>();
                        if( ConfigurationManager.AppSettings["Application.DataAccessLayer"] == "Proxy" )
                            InitProxyDataLayer( provider );
                        else
                            InitBizlogDataLayer( provider );
                    }
                    finally
                    {
                        _initializing = false;
                    }
                }
                return _baseMainManager;
            }
            protected set
            {
                _baseMainManager = value;
                if( value != null && value.Layer != UbiBaseObject.LayerEnum.Proxy )
                    SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().RegisterMainManager( value );
            }
        }

        internal static SbfCacheContainer For( UbiBaseWorld world )
        {
            lock( _containers )
                return _containers.FirstOrDefault( c => c.GetWorld() == world ) ?? throw new UbiException( "No cache container for the world " + world.Name );
        }
    }
}
