// Stand-in for the Ubiquis framework's collections: lists and tables that can be made read-only.
using System;
using System.Collections;
using Ubiquis.Kernel.Core;

namespace Ubiquis.Kernel.Collections
{
    public class UbiArrayList : ArrayList
    {
        bool _readOnly;

        public void SetReadOnly() { _readOnly = true; }

        public override bool IsReadOnly => _readOnly;

        void _check()
        {
            if( _readOnly )
                throw new NotSupportedException( "The list is read-only." );
        }

        public override int Add( object value ) { _check(); return base.Add( value ); }
        public override void Insert( int index, object value ) { _check(); base.Insert( index, value ); }
        public override void Remove( object obj ) { _check(); base.Remove( obj ); }
        public override void RemoveAt( int index ) { _check(); base.RemoveAt( index ); }
        public override void Clear() { _check(); base.Clear(); }
        public override object this[ int index ] { get => base[index]; set { _check(); base[index] = value; } }
    }

    public class UbiStack : Stack {}

    /// <summary>The records handed to a bound control, with the domain of one record.</summary>
    public class UbiDatasource : ArrayList
    {
        public UbiDatasource( Meta.UbiDomain elementDomain, ICollection records ) : base( records ) { ElementDomain = elementDomain; }

        public Meta.UbiDomain ElementDomain { get; }
    }

    public class UbiHashtable : Hashtable
    {
        readonly UbiLock _lock;
        bool _readOnly;

        public UbiHashtable() {}

        public UbiHashtable( UbiLock lck ) { _lock = lck; }

        public void SetReadOnly() { _readOnly = true; }

        public override bool IsReadOnly => _readOnly;

        public override object SyncRoot => (object)_lock ?? base.SyncRoot;

        void _check()
        {
            if( _readOnly )
                throw new NotSupportedException( "The table is read-only." );
        }

        public override void Add( object key, object value ) { _check(); base.Add( key, value ); }
        public override void Remove( object key ) { _check(); base.Remove( key ); }
        public override void Clear() { _check(); base.Clear(); }
        public override object this[ object key ] { get => base[key]; set { _check(); base[key] = value; } }
    }

}
