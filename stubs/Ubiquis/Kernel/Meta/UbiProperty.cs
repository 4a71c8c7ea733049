// Stand-in for the Ubiquis framework's model metadata: properties, indexes and the thunks that name them before they exist.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ubiquis.Kernel.Meta
{
    /// <summary>A property of a model: a stored value (with its column), or a reference or collection reached through an index path.</summary>
    [Serializable]
    public class UbiProperty
    {
        [System.Flags]
        public enum Flags { None = 0, NOT_NULL = 1, Mandatory = 1, IS_HIERARCHICAL = 2, REMOTE = 4, NoLockCheck = 8 }

        public UbiProperty( UbiBaseObject.Factory factory, string name, UbiDomain domain ) : this( factory, name, name, domain, Flags.None ) {}

        public UbiProperty( UbiBaseObject.Factory factory, string name, UbiDomain domain, Flags flags ) : this( factory, name, name, domain, flags ) {}

        public UbiProperty( UbiBaseObject.Factory factory, string name, string column, UbiDomain domain ) : this( factory, name, column, domain, Flags.None ) {}

        public UbiProperty( UbiBaseObject.Factory factory, string name, string column, UbiDomain domain, Flags flags )
        {
            Factory = factory;
            Name = name;
            Column = column;
            Domain = domain;
            PropertyFlags = flags;
            factory.AddProperty( this );
        }

        public UbiProperty( UbiBaseObject.Factory factory, string name, UbiDomain domain, string path ) : this( factory, name, domain, path, Flags.None ) {}

        public UbiProperty( UbiBaseObject.Factory factory, string name, UbiDomain domain, string path, Flags flags ) : this( factory, name, name, domain, flags )
        {
            Path = path;
        }

        public UbiBaseObject.Factory Factory { get; }
        public string Name { get; }
        public string Column { get; }
        public UbiDomain Domain { get; }
        public Flags PropertyFlags { get; }

        /// <summary>"Type.Index(Prop, …)" for references and collections; "(*)" takes every instance.</summary>
        public string Path { get; }

        public UbiPropertyThunk[] PropertyReferences { get; set; }

        /// <summary>Raised before an object's value of this property changes, with the new value.</summary>
        [field: NonSerialized]
        public event UbiPropertyBeforeSetHandler OnBeforeSet;

        internal void RaiseBeforeSet( UbiTransactable instance, object newValue ) { OnBeforeSet?.Invoke( instance, newValue ); }

        internal bool IsStored => Path == null && Domain.IsStored;

        public override string ToString() { return Factory.Name + "." + Name; }
    }

    public delegate void UbiPropertyBeforeSetHandler( UbiTransactable instance, object newValue );

    /// <summary>A named set of properties whose values identify objects; a unique one allows a single object per value set.</summary>
    [Serializable]
    public class UbiIndex
    {
        public UbiIndex( UbiBaseObject.Factory factory, string name, UbiProperty[] properties, bool unique, bool clustered, string filter, bool descending )
        {
            Factory = factory;
            Name = name;
            Properties = properties;
            IsUnique = unique;
            factory.AddIndex( this );
        }

        public UbiBaseObject.Factory Factory { get; }
        public string Name { get; }
        public UbiProperty[] Properties { get; }
        public bool IsUnique { get; }

        /// <summary>The first object of a main manager whose index properties hold the values, or null.</summary>
        public object GetFirstThat( UbiMainManager mainManager, params object[] values )
        {
            var store = UbiObjectStore.Of( mainManager ) ?? throw new Core.UbiException( Name + " needs a local main manager" );
            return store.Find( Factory, this, values ).FirstOrDefault();
        }
    }

    /// <summary>Names a property of a type that may not be built yet.</summary>
    [Serializable]
    public sealed class UbiPropertyThunk
    {
        public UbiPropertyThunk( UbiBaseWorld world, string typeName, string propertyName )
        {
            World = world;
            TypeName = typeName;
            PropertyName = propertyName;
        }

        public UbiBaseWorld World { get; }
        public string TypeName { get; }
        public string PropertyName { get; }

        public UbiProperty Resolve()
        {
            return World.FindFactory( TypeName )?.Properties.FirstOrDefault( p => p.Name == PropertyName );
        }
    }


    /// <summary>The object cache handed to schema patches.</summary>
    public class UbiCache
    {
        internal UbiCache() {}
    }

    [Serializable]
    sealed class UbiInformation : Information.IUbiInformation
    {
        public UbiInformation( int version ) { BizlogMetaModelVersion = version; }

        public int BizlogMetaModelVersion { get; }
    }

    /// <summary>A parsed index path: "Type.Index(Prop, …)".</summary>
    sealed class UbiPath
    {
        public string TypeName;
        public string IndexName;
        public string[] Arguments;

        public static UbiPath Parse( string path )
        {
            var open = path.IndexOf( '(' );
            var head = open < 0 ? path : path.Substring( 0, open );
            var dot = head.LastIndexOf( '.' );
            var args = open < 0 ? "*" : path.Substring( open + 1, path.LastIndexOf( ')' ) - open - 1 );
            return new UbiPath
                   {
                       TypeName = dot < 0 ? head : head.Substring( 0, dot ),
                       IndexName = dot < 0 ? null : head.Substring( dot + 1 ),
                       Arguments = args.Trim() == "*" ? null : args.Split( ',' ).Select( a => a.Trim() ).ToArray()
                   };
        }
    }
}

namespace Ubiquis.Kernel.Meta.Information
{
    /// <summary>Version information of a stored schema.</summary>
    public interface IUbiInformation
    {
        int BizlogMetaModelVersion { get; }
    }
}
