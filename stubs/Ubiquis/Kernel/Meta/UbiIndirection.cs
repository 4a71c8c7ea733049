// Stand-in for the Ubiquis framework's references between objects: setting a reference writes the key it goes
// through, singletons, and link models (a bank and a signatory, a service and a signatory) through which
// an object reaches the other side as an indirect collection.
using System.Linq;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;

namespace Ubiquis.Kernel.Meta
{
    /// <summary>Marks the factory of a link model.</summary>
    public interface IUbiExtendedIndirectionFactory {}

    public abstract partial class UbiBaseObject
    {
        UbiBaseObject.Factory _pathFactory( UbiProperty property )
        {
            return _factory.WorldObject.FindFactory( UbiPath.Parse( property.Path ).TypeName ) ?? throw new UbiException( "Unknown type in path " + property.Path );
        }

        /// <summary>A reference "Type.Index(Own, …)" is set by copying the target's index values into the own properties;
        /// one that goes through this object's key ("Type.Index(InstanceId)") is set on the target's side.</summary>
        void _setReference( UbiProperty property, UbiBaseObject target )
        {
            var path = UbiPath.Parse( property.Path );
            var index = _pathFactory( property ).FindIndex( path.IndexName );
            for( var i = 0; i < path.Arguments.Length; i++ )
            {
                var own = _factory.Properties.First( p => p.Name == path.Arguments[i] );
                if( own == _factory.PrimaryKey.Properties[0] )
                    target?.SetPropertyValue( index.Properties[i], GetPropertyValue( own ) );
                else
                    SetPropertyValue( own, target == null ? own.Domain.DefaultValue : target.GetPropertyValue( index.Properties[i] ) );
            }
        }

        protected UbiCollection GetIndirectCollection( UbiProperty linksProperty ) { return GetIndirectCollection( linksProperty, false, null, null, null ); }

        protected UbiCollection GetIndirectCollection( UbiProperty linksProperty, bool reverse ) { return GetIndirectCollection( linksProperty, reverse, null, null, null ); }

        /// <summary>The objects at the other end of the links in a collection: for each link, its first reference to
        /// another type than this object's.</summary>
        protected UbiCollection GetIndirectCollection( UbiProperty linksProperty, bool reverse, object suchThat, object distinctOn, object sortedBy )
        {
            var linkFactory = _pathFactory( linksProperty );
            var end = linkFactory.Properties.First( p => p.Path != null && !( p.Domain is UbiCollectionDomain )
                                                         && linkFactory.WorldObject.FindFactory( UbiPath.Parse( p.Path ).TypeName ) != _factory );
            var targets = CollectionPropertyValue( linksProperty ).Cast<UbiBaseObject>().Select( l => l.GetPropertyValue( end ) ).Where( t => t != null ).Distinct();
            return linkFactory.WorldObject.FindFactory( UbiPath.Parse( end.Path ).TypeName ).NewCollection( targets.ToArray(), null, 0, null, false );
        }
    }

    public abstract partial class UbiManagerObject
    {
        /// <summary>The only object of a collection, read (or made) on first use and kept in the field.</summary>
        protected T GetSingleton<T>( ref T field, UbiProperty collectionProperty ) where T : class
        {
            if( field == null )
            {
                var factory = _elementFactory( collectionProperty );
                field = (T)(object)( _store.Find( factory, null, null ).FirstOrDefault() ?? CreateInstance( factory ) );
            }
            return field;
        }
    }
}
