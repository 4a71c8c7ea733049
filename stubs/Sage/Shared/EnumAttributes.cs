// Stand-in for the Sage shared library's enumeration attributes: how an enum's members are stored (their SQL type and
// value) and ordered.
using System;

namespace Sage.Shared.Core
{
    /// <summary>The SQL type an enum's members are stored as, and where their labels are found.</summary>
    [AttributeUsage( AttributeTargets.Enum )]
    public sealed class EnumSqlTypeAttribute : Attribute
    {
        public EnumSqlTypeAttribute( Type sqlType ) { SqlType = sqlType; }

        public Type SqlType { get; }
        public Type ResourceManagerHolder { get; set; }
        public int StringLength { get; set; }
    }

    /// <summary>Whether the members keep the order their positions give.</summary>
    [AttributeUsage( AttributeTargets.Enum )]
    public sealed class EnumOrderedMembersAttribute : Attribute
    {
        public EnumOrderedMembersAttribute( bool ordered ) { Ordered = ordered; }

        public bool Ordered { get; }
    }

    [AttributeUsage( AttributeTargets.Field )]
    public sealed class EnumMemberPositionAttribute : Attribute
    {
        public EnumMemberPositionAttribute( int position ) { Position = position; }

        public int Position { get; }
    }

    /// <summary>The value a member is stored as.</summary>
    [AttributeUsage( AttributeTargets.Field )]
    public sealed class EnumMemberSqlValueAttribute : Attribute
    {
        public EnumMemberSqlValueAttribute( object value ) { Value = value; }

        public object Value { get; }
    }
}
