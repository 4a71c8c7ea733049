// Stand-in for the Ubiquis framework's business object: a bag of property values described by its model (factory),
// persisted through the store of its main manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Expressions;
using Ubiquis.Kernel.Meta.Information;
using Ubiquis.Kernel.Remoting;
using Ubiquis.Kernel.Sql;
using Ubiquis.Proxy.Main;

namespace Ubiquis.Kernel.Meta
{
    /// <summary>An object that takes part in transactions.</summary>
    public interface UbiTransactable
    {
        void Delete();

        UbiRemoteKey RemoteKey { get; }
    }

    /// <summary>The client side of an object reached through a relay.</summary>
    [Serializable]
    public sealed class SbfProxyContext
    {
        internal SbfProxyContext( SbfRelay relay ) { Relay = relay; }

        public SbfRelay Relay { get; }
    }

    [Serializable]
    public abstract partial class UbiBaseObject : UbiTransactable, IUbiInstanceIdHolder, System.Runtime.Serialization.ISerializable
    {
        public enum LayerEnum { Step, Implementation, Bizlog = Implementation, Proxy, Server = Proxy }

        public static readonly UbiDomain DefaultDomain = new UbiDomainThunk( "UbiBaseObject" );

        [NonSerialized] readonly Factory _factory;
        [NonSerialized] readonly UbiMainManager _mainManager;
        [NonSerialized] internal UbiObjectStore Store;
        // A deleted object keeps its values, and reads its references from the store it was deleted from.
        [NonSerialized] internal UbiObjectStore DeletedFrom;
        [NonSerialized] internal Proxy.Main.UbiProxyStore ProxyStore;
        internal readonly Dictionary<UbiProperty, object> Values = new Dictionary<UbiProperty, object>();
        internal bool IsDeleted;
        UbiRemoteKey _remoteKey;

        protected UbiBaseObject( Factory factory, UbiMainManager mainManager )
        {
            _factory = factory;
            _mainManager = mainManager;
            if( mainManager is UbiBaseObject owner && owner.Layer == LayerEnum.Proxy )
            {
                Layer = LayerEnum.Proxy;
                ProxyContext = owner.ProxyContext;
            }
        }

        public Factory GetFactory() { return _factory; }

        public LayerEnum Layer { get; internal set; } = LayerEnum.Implementation;

        public SbfProxyContext ProxyContext { get; internal set; }

        public UbiRemoteKey RemoteKey
        {
            get { return _remoteKey ?? new UbiRemoteKey( this ); }
            internal set { _remoteKey = value; }
        }

        protected virtual UbiMainManager ProtectedMainManager => _mainManager;

        internal UbiMainManager OwnerMainManager => ProtectedMainManager;

        internal Guid Id => GetPropertyValue( _factory.PrimaryKey.Properties[0] ) is Guid g ? g : Guid.Empty;

        Guid IUbiInstanceIdHolder.InstanceId => Id;

        public virtual void FillDefaultValues() {}

        /// <summary>An object crosses a remoting boundary as its remote key, and arrives as a client-side copy.</summary>
        public virtual void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
        {
            info.SetType( typeof( UbiObjectReference ) );
            info.AddValue( "Key", RemoteKey );
        }

        public virtual void ReleaseMemory() {}

        void UbiTransactable.Delete()
        {
            if( Layer == LayerEnum.Proxy && ProxyContext?.Relay != null )
            {
                ProxyContext.Relay.Delete( this );
                return;
            }
            if( Store == null )
                throw new UbiException( "Only a stored object can be deleted: " + _factory.Name );
            else
                Store.Delete( this );
        }

        #region property values

        // The values of a stored object are read and changed under its store's lock.
        protected internal object GetPropertyValue( UbiProperty property )
        {
            if( property.Path != null )
                return _resolvePath( property );
            lock( (object)Store ?? Values )
                return Values.TryGetValue( property, out var value ) ? value : property.Domain.DefaultValue;
        }

        protected internal void SetPropertyValue( UbiProperty property, object value )
        {
            if( property.Path != null )
            {
                _setReference( property, value as UbiBaseObject );
                return;
            }
            lock( (object)Store ?? Values )
            {
                var old = GetPropertyValue( property );
                if( Equals( old, value ) )
                    return;
                property.RaiseBeforeSet( this, value );
                Values[property] = value;
                Store?.RecordChange( this, property, old );
                ProxyStore?.RecordChange( this, property );
            }
        }

        object _resolvePath( UbiProperty property )
        {
            var path = UbiPath.Parse( property.Path );
            var target = _factory.WorldObject.FindFactory( path.TypeName ) ?? throw new UbiException( "Unknown type in path " + property.Path );
            var index = target.FindIndex( path.IndexName );
            var values = path.Arguments?.Select( a => GetPropertyValue( _factory.Properties.First( p => p.Name == a ) ) ).ToArray();
            // An object that is not stored is related to nothing; a deleted one reads its references from the store it was deleted from.
            var found = ProxyStore?.Find( target, index, values ) ?? ( Store ?? DeletedFrom )?.Find( target, index, values ) ?? new List<UbiBaseObject>();
            if( property.Domain is UbiCollectionDomain )
                return target.NewCollection( found.Cast<object>().ToArray(), null, 0, values, false );
            return found.FirstOrDefault();
        }

        protected string StringPropertyValue( UbiProperty p ) { return (string)GetPropertyValue( p ); }
        protected void SetStringPropertyValue( UbiProperty p, string value ) { SetPropertyValue( p, value ); }
        protected bool BooleanPropertyValue( UbiProperty p ) { return GetPropertyValue( p ) is bool b && b; }
        protected void SetBooleanPropertyValue( UbiProperty p, bool value ) { SetPropertyValue( p, value ); }
        protected int IntPropertyValue( UbiProperty p ) { return GetPropertyValue( p ) is int i ? i : 0; }
        protected void SetIntPropertyValue( UbiProperty p, int value ) { SetPropertyValue( p, value ); }
        protected Guid GuidPropertyValue( UbiProperty p ) { return GetPropertyValue( p ) is Guid g ? g : Guid.Empty; }
        protected void SetGuidPropertyValue( UbiProperty p, Guid? value ) { SetPropertyValue( p, value ); }
        protected Guid? NullableGuidPropertyValue( UbiProperty p ) { return GetPropertyValue( p ) as Guid?; }
        protected void SetNullableGuidPropertyValue( UbiProperty p, Guid? value ) { SetPropertyValue( p, value ); }
        protected UbiDate DatePropertyValue( UbiProperty p ) { return (UbiDate)GetPropertyValue( p ); }
        protected void SetDatePropertyValue( UbiProperty p, UbiDate value ) { SetPropertyValue( p, value ); }
        protected UbiTime TimePropertyValue( UbiProperty p ) { return (UbiTime)GetPropertyValue( p ); }
        protected void SetTimePropertyValue( UbiProperty p, UbiTime value ) { SetPropertyValue( p, value ); }
        protected UbiTimestamp TimestampPropertyValue( UbiProperty p ) { return (UbiTimestamp)GetPropertyValue( p ); }
        protected void SetTimestampPropertyValue( UbiProperty p, UbiTimestamp value ) { SetPropertyValue( p, value ); }
        protected object EnumPropertyValue( UbiProperty p ) { return GetPropertyValue( p ); }
        protected void SetEnumPropertyValue( UbiProperty p, object value ) { SetPropertyValue( p, value ); }
        protected UbiCollection CollectionPropertyValue( UbiProperty p ) { return (UbiCollection)GetPropertyValue( p ); }

        #endregion

        /// <summary>The model of an object type: its properties, keys, table and how its instances are made.</summary>
        [Serializable]
        public abstract class Factory
        {
            internal readonly List<UbiProperty> Properties = new List<UbiProperty>();
            internal readonly List<UbiIndex> Indexes = new List<UbiIndex>();
            string _tableName;

            protected Factory( UbiBaseWorld world, Type type, string name )
            {
                WorldObject = world;
                ObjectType = type;
                Name = name;
                world?.Register( this );
            }

            public string Name { get; }
            public Type ObjectType { get; }
            public UbiBaseWorld WorldObject { get; }
            public string ExternalName { get; set; }
            public string TableName { get { return _tableName ?? ExternalName ?? Name; } set { _tableName = value; } }
            public bool UseGuidAsPK { get; set; }
            public bool SupportsSystemTimestamps { get; set; }
            public UbiProperty CreationStampProperty { get; set; }
            public UbiProperty ModificationStampProperty { get; set; }
            public FactoryContext Context { get; set; }
            public UbiIndex PrimaryKey { get; private set; }
            public UbiIndex SecondaryKey { get; private set; }
            internal bool IsManager { get; private set; }
            internal bool IsRoot { get; private set; }
            internal string RegistrationKey => GetDefaultRegistrationKey();

            internal void AddProperty( UbiProperty property ) { Properties.Add( property ); }

            internal void AddIndex( UbiIndex index ) { Indexes.Add( index ); }

            internal UbiIndex FindIndex( string name )
            {
                if( name == null || name == "IdxPrimaryKey" )
                    return PrimaryKey;
                if( name == "IdxSecondaryKey" )
                    return SecondaryKey;
                return Indexes.FirstOrDefault( i => i.Name == name ) ?? throw new UbiException( "Unknown index " + Name + "." + name );
            }

            protected UbiIndex MakePrimaryKey( string name, UbiProperty[] properties, string filter )
            {
                return PrimaryKey = new UbiIndex( this, name, properties, true, true, filter, false );
            }

            protected UbiIndex MakeSecondaryKey( UbiProperty[] properties, bool unique )
            {
                return SecondaryKey = new UbiIndex( this, "IdxSecondaryKey", properties, unique, false, "", false );
            }

            protected void SetIsManager() { IsManager = true; }

            protected void SetIsRoot() { IsRoot = true; }

            public abstract UbiBaseObject NewInstance( UbiMainManager mainManager );

            public UbiBaseObject NewInstance() { return NewInstance( (UbiMainManager)null ); }

            /// <summary>A client-side instance reached through the relay; a main manager is initialised at once.</summary>
            public UbiBaseObject NewInstance( SbfRelay relay, UbiRemoteKey remoteKey )
            {
                var instance = NewInstance( (UbiMainManager)null );
                instance.Layer = LayerEnum.Proxy;
                instance.ProxyContext = new SbfProxyContext( relay );
                instance._remoteKey = remoteKey;
                ( instance as SbfBaseMainManager )?.InitMainManager();
                return instance;
            }

            /// <summary>A client-side main manager (or object) reached through the relay.</summary>
            public T NewInstance<T>( SbfRelay relay ) where T : class { return (T)(object)NewInstance( relay, null ); }

            protected virtual string GetDefaultRegistrationKey() { return ObjectType.FullName; }

            public virtual ResourceManager GetResourceManager() { return null; }

            public UbiCollection NewCollection() { return NewCollection( null, null, 0, null, false ); }

            /// <summary>A list typed by the model's interface (the one named by its registration key).</summary>
            public virtual UbiCollection NewCollection( object[] contents, UbiExpression[] sortExpressions, int sortBits, object[] restrictingValues, bool readOnly )
            {
                var key = RegistrationKey;
                var element = ObjectType.GetInterfaces().FirstOrDefault( i => i.FullName == key ) ?? ObjectType;
                return (UbiCollection)Activator.CreateInstance( typeof( UbiList<> ).MakeGenericType( element ), this, contents, sortExpressions, sortBits, restrictingValues, readOnly );
            }

            protected virtual bool DefinesUserDefinedSchemaPatch( IUbiInformation fromInfo ) { return false; }

            protected virtual void UserDefinedSchemaPatch( IUbiInformation fromInfo, UbiSqlConnection cnx, UbiCache cache, string tableName, IList<string> sqlCommands ) {}

            internal void Patch( IUbiInformation fromInfo, UbiSqlConnection cnx, IList<string> sqlCommands )
            {
                if( DefinesUserDefinedSchemaPatch( fromInfo ) )
                    UserDefinedSchemaPatch( fromInfo, cnx, new UbiCache(), TableName, sqlCommands );
            }

            /// <summary>Extra construction context of the objects a factory makes.</summary>
            public abstract class FactoryContext
            {
                protected FactoryContext( Factory model ) { Model = model; }

                public Factory Model { get; }
            }
        }
    }

    /// <summary>The domain of collection properties.</summary>
    [Serializable]
    public sealed class UbiCollectionDomain : UbiDomain
    {
        internal UbiCollectionDomain() : base( typeof( UbiCollection ), true ) {}

        internal override bool IsStored => false;
    }
}

namespace Ubiquis.Kernel.Expressions
{
    /// <summary>A sort or filter expression handed to collections.</summary>
    [Serializable]
    public class UbiExpression
    {
        public UbiExpression( string text ) { Text = text; }

        public string Text { get; }

        public string ExpressionFormula => Text;
    }
}

namespace Ubiquis.Kernel.Meta
{
    /// <summary>An object identified by a GUID.</summary>
    public interface IUbiInstanceIdHolder
    {
        Guid InstanceId { get; }
    }
}
