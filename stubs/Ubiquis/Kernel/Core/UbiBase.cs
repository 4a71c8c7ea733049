// Stand-in for small Ubiquis framework base types: script-visible objects, typed enumerations, locks and linked nodes.
using System;

namespace Ubiquis.Kernel.Core
{
    /// <summary>Base of the objects that the framework's scripts may reach.</summary>
    public abstract class UbiScriptable {}

    /// <summary>Base of the framework's value types (dates, times).</summary>
    [Serializable]
    public abstract class UbiValue {}

    /// <summary>Base of the framework's date and time values.</summary>
    [Serializable]
    public abstract class UbiDateTime : UbiValue
    {
        public abstract string ToString( string format );
    }

    /// <summary>A lock object that a collection can share as its SyncRoot.</summary>
    public sealed class UbiLock {}

    /// <summary>A node of a singly linked chain.</summary>
    public class UbiLinkedNode
    {
        public UbiLinkedNode NextNode { get; private set; }

        public void SetNextNode( UbiLinkedNode node ) { NextNode = node; }
    }

    /// <summary>Base of class-style enumerations: each value is a static instance holding its number.</summary>
    public abstract class UbiEnum
    {
        protected UbiEnum( int value ) { Value = value; }

        protected UbiEnum( int value, string sqlValue ) : this( value ) { SqlValue = sqlValue; }

        /// <summary>The text under which the value is stored.</summary>
        public string SqlValue { get; }

        public int Value { get; }

        /// <summary>The domain (value type) of an enumeration class.</summary>
        public class Domain
        {
            public Domain( Type type ) { Type = type; }

            /// <summary>A domain whose values are stored as the text of the given domain.</summary>
            public Domain( Type type, bool nullable, object storageDomain ) : this( type ) {}

            public Type Type { get; }
        }
    }
}
