// Stand-in for the Ubiquis framework's object lists: typed lists that filter (SuchThat) and sort (SortedBy) with the
// framework's small expression language over the items' properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Expressions;
using Ubiquis.Kernel.Meta;

namespace Ubiquis.Kernel.Collections
{
    [Serializable]
    public class UbiCollection : IList
    {
        public static readonly UbiDomain DefaultDomain = new UbiCollectionDomain();

        protected readonly List<object> Items = new List<object>();
        [NonSerialized] readonly UbiBaseObject.Factory _factory;
        bool _readOnly;

        public UbiCollection( UbiBaseObject.Factory factory, object[] contents ) : this( factory, contents, false ) {}

        protected UbiCollection( UbiBaseObject.Factory factory, IEnumerable contents, bool readOnly )
        {
            _factory = factory;
            if( contents != null )
                Items.AddRange( contents.Cast<object>() );
            _readOnly = readOnly;
        }

        protected UbiBaseObject.Factory Factory => _factory;

        public int Count => Items.Count;
        public bool IsEmpty => Items.Count == 0;
        public bool IsReadOnly => _readOnly;
        public bool IsFixedSize => false;
        public object SyncRoot => Items;
        public bool IsSynchronized => false;

        void _check()
        {
            if( _readOnly )
                throw new NotSupportedException( "The collection is read-only." );
        }

        object IList.this[ int index ] { get { return Items[index]; } set { _check(); Items[index] = value; } }

        public int Add( object value ) { _check(); Items.Add( value ); return Items.Count - 1; }
        public void Clear() { _check(); Items.Clear(); }
        public bool Contains( object value ) { return Items.Contains( value ); }
        public int IndexOf( object value ) { return Items.IndexOf( value ); }
        public void Insert( int index, object value ) { _check(); Items.Insert( index, value ); }
        public void Remove( object value ) { _check(); Items.Remove( value ); }
        public void RemoveAt( int index ) { _check(); Items.RemoveAt( index ); }
        public void CopyTo( Array array, int index ) { ( (ICollection)Items ).CopyTo( array, index ); }
        public IEnumerator GetEnumerator() { return Items.GetEnumerator(); }
    }

    [Serializable]
    public class UbiList<T> : UbiCollection, IEnumerable<T>
    {
        public UbiList() : this( null, null ) {}

        public UbiList( UbiBaseObject.Factory factory, object[] contents ) : base( factory, contents, false ) {}

        public UbiList( UbiBaseObject.Factory factory, object[] contents, UbiExpression[] sortExpressions, int sortBits, object[] restrictingValues, bool readOnly )
            : base( factory, contents, readOnly ) {}

        UbiList( UbiBaseObject.Factory factory, IEnumerable<object> contents ) : base( factory, contents, false ) {}

        public T this[ int index ] { get { return (T)Items[index]; } set { ( (IList)this )[index] = value; } }

        public T FirstElement => Items.Count == 0 ? default( T ) : (T)Items[0];
        public T LastElement => Items.Count == 0 ? default( T ) : (T)Items[Items.Count - 1];

        public int Add( T value ) { return base.Add( value ); }

        public void Remove( T value ) { base.Remove( value ); }

        public T[] ToArray() { return Items.Cast<T>().ToArray(); }

        /// <summary>A writable copy of the list.</summary>
        public UbiList<T> MakeWriteable() { return new UbiList<T>( Factory, Items ); }

        /// <summary>The items for which the condition holds, e.g. "Name = 'x' and (Count > 2 or IsFinal = false)".</summary>
        public UbiList<T> SuchThat( string condition )
        {
            var filter = UbiFilter.Parse( condition );
            return new UbiList<T>( Factory, Items.Where( i => UbiFilter.IsTrue( filter.Evaluate( i ) ) ) );
        }

        /// <summary>The items sorted by a list of expressions, each optionally followed by ASC or DESC.</summary>
        public UbiList<T> SortedBy( string sortExpression )
        {
            return new UbiList<T>( Factory, UbiFilter.Sort( Items, sortExpression ) );
        }

        public new IEnumerator<T> GetEnumerator() { return Items.Cast<T>().GetEnumerator(); }
    }
}
