// Stand-in for the Ubiquis framework's value domains: the type, nullability, default, storage and checks of a property.
using System;
using System.Globalization;
using System.Linq;
using Ubiquis.Kernel.Core;

namespace Ubiquis.Kernel.Meta
{
    [Serializable]
    public abstract class UbiDomain
    {
        protected UbiDomain( Type valueType, bool nullable )
        {
            ValueType = valueType;
            Nullable = nullable;
        }

        public Type ValueType { get; }

        public bool Nullable { get; }

        /// <summary>False for collections and references, which have no column of their own.</summary>
        internal virtual bool IsStored => true;

        internal virtual object DefaultValue => ValueType.IsValueType && !Nullable ? Activator.CreateInstance( ValueType ) : null;

        internal virtual string SqlType => "TEXT";

        /// <summary>The value as written to the database.</summary>
        internal virtual object ToDb( object value ) { return value; }

        /// <summary>The value read back from the database.</summary>
        internal virtual object FromDb( object value ) { return value is DBNull ? null : value; }

        /// <summary>An error message when the value breaks the domain, else null.</summary>
        internal virtual string Check( object value ) { return null; }

        /// <summary>A value of the domain from another form of it (a timestamp from its text "yyyy-MM-dd HH:mm:ss").</summary>
        public virtual object ConvertValue( object value )
        {
            if( value is string text && ValueType == typeof( DateTime.UbiTimestamp ) )
                return new DateTime.UbiTimestamp( System.DateTime.Parse( text, CultureInfo.InvariantCulture ) );
            return value == null || ValueType.IsInstanceOfType( value ) ? value : Convert.ChangeType( value, ValueType, CultureInfo.InvariantCulture );
        }

        /// <summary>The value as a constant of the filter language.</summary>
        public virtual string FormatConstant( object value )
        {
            if( value == null )
                return "null";
            if( value is bool b )
                return b ? "true" : "false";
            if( value is DateTime.UbiTimestamp stamp )
                return UbiString.Quote( stamp.Format( "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, false ) );
            return value is IConvertible number && !( value is string ) && !( value is Enum )
                ? number.ToString( CultureInfo.InvariantCulture ) : UbiString.Quote( value.ToString() );
        }

        public virtual int CompareValues( object a, object b )
        {
            if( a == null || b == null )
                return a == null ? ( b == null ? 0 : -1 ) : 1;
            return a is IComparable c ? c.CompareTo( b ) : string.CompareOrdinal( a.ToString(), b.ToString() );
        }

        public static UbiDomain ForType( Type type )
        {
            if( type == typeof( string ) )
                return UbiString.DefaultDomain;
            if( type.IsEnum )
                return Domains.UbiCSharpEnum.Domain.MakeDomain( type, false );
            return new UbiValueDomain( type, !type.IsValueType );
        }
    }

    /// <summary>Scalar values: Guid, bool, numbers and the framework's date types.</summary>
    [Serializable]
    public sealed class UbiValueDomain : UbiDomain
    {
        public UbiValueDomain( Type valueType, bool nullable ) : base( valueType, nullable ) {}

        internal override string SqlType => ValueType == typeof( bool ) || ValueType == typeof( int ) || ValueType == typeof( long ) ? "INTEGER"
                                          : ValueType == typeof( double ) ? "REAL" : ValueType == typeof( byte[] ) ? "BLOB" : "TEXT";

        internal override object ToDb( object value )
        {
            switch( value )
            {
                case null: return null;
                case Guid g: return g.ToString( "D" );
                case bool b: return b ? 1 : 0;
                case decimal m: return m.ToString( CultureInfo.InvariantCulture );
                case DateTime.UbiDate d: return d.ToCanonicalString();
                case DateTime.UbiTime t: return t.ToString();
                case DateTime.UbiTimestamp s: return s.ToDateTime().ToString( "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture );
                default: return value;
            }
        }

        internal override object FromDb( object value )
        {
            if( value == null || value is DBNull )
                return null;
            var text = Convert.ToString( value, CultureInfo.InvariantCulture );
            if( ValueType == typeof( Guid ) )
                return Guid.Parse( text );
            if( ValueType == typeof( bool ) )
                return Convert.ToInt64( value, CultureInfo.InvariantCulture ) != 0;
            if( ValueType == typeof( decimal ) )
                return decimal.Parse( text, CultureInfo.InvariantCulture );
            if( ValueType == typeof( DateTime.UbiDate ) )
                return new DateTime.UbiDate( System.DateTime.ParseExact( text, "yyyy-MM-dd", CultureInfo.InvariantCulture ) );
            if( ValueType == typeof( DateTime.UbiTime ) )
                return new DateTime.UbiTime( System.DateTime.Today.Add( TimeSpan.Parse( text, CultureInfo.InvariantCulture ) ) );
            if( ValueType == typeof( DateTime.UbiTimestamp ) )
                return new DateTime.UbiTimestamp( System.DateTime.ParseExact( text, "yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture ) );
            return Convert.ChangeType( value, ValueType, CultureInfo.InvariantCulture );
        }
    }

    /// <summary>A reference to another object type, named before that type is known.</summary>
    [Serializable]
    public sealed class UbiDomainThunk : UbiDomain
    {
        public UbiDomainThunk( string typeName ) : base( typeof( object ), true ) { TypeName = typeName; }

        public string TypeName { get; }

        internal override bool IsStored => false;
    }
}

namespace Ubiquis.Kernel.Domains
{
    /// <summary>C# enumerations used as property domains; values are stored as their number.</summary>
    public static class UbiCSharpEnum
    {
        /// <summary>The label of an enumeration value: its name (no labels are registered for the enumerations here).</summary>
        public static string GetLocalizedLabel( object value ) { return value?.ToString() ?? ""; }

        [Serializable]
        public sealed class Domain : Meta.UbiDomain
        {
            Domain( Type enumType, bool nullable ) : base( enumType, nullable ) {}

            public static Domain MakeDomain( Type enumType, bool nullable ) { return new Domain( enumType, nullable ); }

            /// <summary>The value an enum member is stored as, from the "EnumMemberSqlValue" attribute of its name (or an alias); else its name.</summary>
            public static object GetSqlValue( object value )
            {
                var attribute = value.GetType().GetFields( System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static )
                                     .Where( f => Equals( f.GetValue( null ), value ) ).SelectMany( f => f.GetCustomAttributes( false ) )
                                     .FirstOrDefault( a => a.GetType().Name == "EnumMemberSqlValueAttribute" );
                return attribute?.GetType().GetProperty( "Value" )?.GetValue( attribute, null ) ?? value.ToString();
            }

            /// <summary>
            /// The label of an enum member: the string named after its enum and member (the member that holds the stored
            /// value, for an alias) in the resources of the enum's "ResourceManagerHolder"; else its stored value.
            /// </summary>
            public static object GetEnumLabel( object value )
            {
                var type = value.GetType();
                var member = type.GetFields( System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static )
                                 .Where( f => Equals( f.GetValue( null ), value ) )
                                 .OrderByDescending( f => f.GetCustomAttributes( false ).Any( a => a.GetType().Name == "EnumMemberSqlValueAttribute" ) )
                                 .First();
                var attribute = type.GetCustomAttributes( false ).FirstOrDefault( a => a.GetType().Name == "EnumSqlTypeAttribute" );
                var holder = attribute?.GetType().GetProperty( "ResourceManagerHolder" )?.GetValue( attribute, null ) as Type;
                var resources = holder?.GetProperty( "ResourceManager", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static )?.GetValue( null, null ) as System.Resources.ResourceManager;
                return resources?.GetString( type.Name + member.Name ) ?? GetSqlValue( value );
            }

            internal override object DefaultValue => Nullable ? null : Enum.ToObject( ValueType, 0 );

            internal override string SqlType => "INTEGER";

            internal override object ToDb( object value ) { return value == null ? null : (object)Convert.ToInt64( value, CultureInfo.InvariantCulture ); }

            internal override object FromDb( object value )
            {
                return value == null || value is DBNull ? null : Enum.ToObject( ValueType, Convert.ToInt64( value, CultureInfo.InvariantCulture ) );
            }
        }
    }
}

namespace Ubiquis.Kernel.Core
{
    public static partial class UbiString
    {
        public static readonly Meta.UbiDomain DefaultDomain = Domain.Make( 0, Domain.CmpEnum.EXACT, Domain.CharConstraintEnum.NONE );

        /// <summary>Text of a bounded length (0: unbounded). A nullable text keeps null; another stores null as "".</summary>
        [Serializable]
        public sealed class Domain : Meta.UbiDomain
        {
            public enum CmpEnum { EXACT = 0, Sensitive = 0, LETTERS_LENGTH = 1, Insensitive = 2 }

            public enum CharConstraintEnum { NONE = 0, None = 0 }

            Domain( int length, bool nullable ) : base( typeof( string ), nullable ) { Length = length; }

            public int Length { get; }

            public static Domain Make( int length, CmpEnum comparison, CharConstraintEnum constraint ) { return new Domain( length, false ); }

            public static Domain Make( int length, CmpEnum comparison, CharConstraintEnum constraint, bool multiLine, bool nullable )
            {
                return new Domain( length, nullable );
            }

            internal override object ToDb( object value ) { return value ?? ( Nullable ? null : "" ); }

            internal override object FromDb( object value ) { return value is DBNull || value == null ? ( Nullable ? null : "" ) : value.ToString(); }

            internal override string Check( object value )
            {
                return Length > 0 && value is string s && s.Length > Length ? "longer than " + Length + " characters" : null;
            }
        }
    }

    /// <summary>Unbounded text.</summary>
    public static class UbiMemo
    {
        public static class Domain
        {
            public static Meta.UbiDomain Make( bool nullable ) { return UbiString.Domain.Make( 0, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, true, nullable ); }
        }
    }

    public static class UbiBoolean
    {
        public static readonly Meta.UbiDomain DefaultDomain = new Meta.UbiValueDomain( typeof( bool ), false );

        /// <summary>"true"/"false" (any case) or "1"/"0".</summary>
        public static bool Parse( string s ) { return s.Trim() == "1" || ( s.Trim() != "0" && bool.Parse( s.Trim() ) ); }
    }

    public static class UbiGuid
    {
        public static readonly Meta.UbiDomain DefaultDomain = new Meta.UbiValueDomain( typeof( Guid ), false );
    }
}
