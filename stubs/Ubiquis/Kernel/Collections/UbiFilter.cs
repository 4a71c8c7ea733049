// Stand-in for the Ubiquis framework's filter expressions (SuchThat / suchThat strings), evaluated on objects in memory:
// property paths with method calls, quoted or numeric literals, true/false/null, comparisons, and/or/not, parentheses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Ubiquis.Kernel.Core;

namespace Ubiquis.Kernel.Collections
{
    abstract class UbiFilter
    {
        public abstract object Evaluate( object item );

        static readonly Dictionary<string, UbiFilter> _cache = new Dictionary<string, UbiFilter>();

        public static UbiFilter Parse( string text )
        {
            lock( _cache )
            {
                if( !_cache.TryGetValue( text, out var filter ) )
                {
                    var parser = new Parser( text );
                    filter = parser.ParseExpression();
                    parser.ExpectEnd();
                    _cache[text] = filter;
                }
                return filter;
            }
        }

        public static bool IsTrue( object value ) { return value is bool b && b; }

        public static IEnumerable<object> Sort( IEnumerable<object> items, string sortExpression )
        {
            IOrderedEnumerable<object> sorted = null;
            foreach( var part in sortExpression.Split( new[] { ',' }, StringSplitOptions.RemoveEmptyEntries ) )
            {
                var words = part.Trim().Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries );
                var descending = words.Length > 1 && words[1].Equals( "DESC", StringComparison.OrdinalIgnoreCase );
                var key = Parse( words[0] );
                var comparer = Comparer<object>.Create( ( a, b ) => Compare( a, b ) );
                sorted = sorted == null
                    ? ( descending ? items.OrderByDescending( key.Evaluate, comparer ) : items.OrderBy( key.Evaluate, comparer ) )
                    : ( descending ? sorted.ThenByDescending( key.Evaluate, comparer ) : sorted.ThenBy( key.Evaluate, comparer ) );
            }
            return sorted ?? items;
        }

        /// <summary>Orders two values: nulls first, enumerations against text by the member it names (an alias alike), timestamps against their text, numbers by value, else by their own order.</summary>
        public static int Compare( object a, object b )
        {
            if( a == null || b == null )
                return a == null ? ( b == null ? 0 : -1 ) : 1;
            if( a is Enum && b is string name && Enum.IsDefined( a.GetType(), name ) )
                b = Enum.Parse( a.GetType(), name );
            else if( b is Enum && a is string other && Enum.IsDefined( b.GetType(), other ) )
                a = Enum.Parse( b.GetType(), other );
            else if( a is DateTime.UbiTimestamp && b is string )
                b = DateTime.UbiTimestamp.DefaultDomain.ConvertValue( b );
            if( a is Enum && b is string || a is string && b is Enum || a is bool && b is string || a is string && b is bool )
                return string.Compare( a.ToString(), b.ToString(), StringComparison.OrdinalIgnoreCase );
            if( _isNumber( a ) && _isNumber( b ) )
                return Convert.ToDecimal( a, CultureInfo.InvariantCulture ).CompareTo( Convert.ToDecimal( b, CultureInfo.InvariantCulture ) );
            if( a is string sa && b is string sb )
                return string.CompareOrdinal( sa, sb );
            if( a.GetType() == b.GetType() && a is IComparable c )
                return c.CompareTo( b );
            return string.CompareOrdinal( a.ToString(), b.ToString() );
        }

        static bool _isNumber( object o ) { return o is int || o is long || o is short || o is byte || o is decimal || o is double || o is float || o is Enum; }

        sealed class Constant : UbiFilter
        {
            readonly object _value;
            public Constant( object value ) { _value = value; }
            public override object Evaluate( object item ) { return _value; }
        }

        sealed class Logical : UbiFilter
        {
            readonly string _op;
            readonly UbiFilter _left, _right;
            public Logical( string op, UbiFilter left, UbiFilter right ) { _op = op; _left = left; _right = right; }

            public override object Evaluate( object item )
            {
                switch( _op )
                {
                    case "NOT": return !IsTrue( _left.Evaluate( item ) );
                    case "AND": return IsTrue( _left.Evaluate( item ) ) && IsTrue( _right.Evaluate( item ) );
                    default: return IsTrue( _left.Evaluate( item ) ) || IsTrue( _right.Evaluate( item ) );
                }
            }
        }

        sealed class Comparison : UbiFilter
        {
            readonly string _op;
            readonly UbiFilter _left, _right;
            public Comparison( string op, UbiFilter left, UbiFilter right ) { _op = op; _left = left; _right = right; }

            public override object Evaluate( object item )
            {
                var a = _left.Evaluate( item );
                var b = _right.Evaluate( item );
                if( a == null || b == null )
                    return _op == "=" ? a == b : _op == "!=" && a != b;
                var c = Compare( a, b );
                switch( _op )
                {
                    case "=": return c == 0;
                    case "!=": return c != 0;
                    case "<": return c < 0;
                    case ">": return c > 0;
                    case "<=": return c <= 0;
                    default: return c >= 0;
                }
            }
        }

        /// <summary>A property path from the item, with method calls: "BankEbics.HostID.IndexOf('x').ToString()".</summary>
        sealed class Path : UbiFilter
        {
            readonly List<KeyValuePair<string, UbiFilter[]>> _steps;
            public Path( List<KeyValuePair<string, UbiFilter[]>> steps ) { _steps = steps; }

            public override object Evaluate( object item )
            {
                var current = item;
                foreach( var step in _steps )
                {
                    if( current == null )
                        return null;
                    current = step.Value == null ? _property( current, step.Key ) : _call( current, step.Key, step.Value.Select( a => a.Evaluate( item ) ).ToArray() );
                }
                return current;
            }

            static object _property( object target, string name )
            {
                var type = target.GetType();
                var property = type.GetProperty( name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase )
                               ?? type.GetInterfaces().Select( i => i.GetProperty( name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase ) ).FirstOrDefault( p => p != null );
                if( property == null )
                    throw new UbiException( "Unknown property " + name + " of " + type.Name );
                return property.GetValue( target, null );
            }

            static object _call( object target, string name, object[] arguments )
            {
                // An enumeration value reads as the first name declared for it; its other spellings are aliases.
                if( target is Enum && name == "ToString" && arguments.Length == 0 )
                    return target.GetType().GetFields( BindingFlags.Public | BindingFlags.Static ).First( f => Equals( f.GetValue( null ), target ) ).Name;
                var method = target.GetType().GetMethods( BindingFlags.Public | BindingFlags.Instance )
                                   .FirstOrDefault( m => m.Name == name && m.GetParameters().Length == arguments.Length
                                                         && m.GetParameters().Zip( arguments, ( p, a ) => a == null || p.ParameterType.IsInstanceOfType( a ) ).All( ok => ok ) );
                if( method == null )
                    throw new UbiException( "Unknown method " + name + " of " + target.GetType().Name );
                return method.Invoke( target, arguments );
            }
        }

        sealed class Parser
        {
            readonly List<string> _tokens = new List<string>();
            int _pos;

            public Parser( string text )
            {
                for( var i = 0; i < text.Length; )
                {
                    var c = text[i];
                    if( char.IsWhiteSpace( c ) )
                        i++;
                    else if( c == '\'' || c == '"' )
                    {
                        var sb = new StringBuilder( "'" );
                        for( i++; ; i++ )
                        {
                            if( i >= text.Length )
                                throw new UbiException( "Unterminated string in " + text );
                            if( text[i] == c )
                            {
                                if( i + 1 < text.Length && text[i + 1] == c )
                                    i++;
                                else
                                    break;
                            }
                            sb.Append( text[i] );
                        }
                        i++;
                        _tokens.Add( sb.ToString() );
                    }
                    else if( char.IsLetterOrDigit( c ) || c == '_' )
                    {
                        var start = i;
                        while( i < text.Length && ( char.IsLetterOrDigit( text[i] ) || text[i] == '_' || ( char.IsDigit( c ) && text[i] == '.' ) ) )
                            i++;
                        _tokens.Add( text.Substring( start, i - start ) );
                    }
                    else
                    {
                        var two = i + 1 < text.Length ? text.Substring( i, 2 ) : null;
                        if( two == "<=" || two == ">=" || two == "!=" || two == "<>" || two == "==" )
                        {
                            _tokens.Add( two == "<>" ? "!=" : two == "==" ? "=" : two );
                            i += 2;
                        }
                        else
                        {
                            _tokens.Add( c.ToString() );
                            i++;
                        }
                    }
                }
            }

            string Peek => _pos < _tokens.Count ? _tokens[_pos] : null;

            bool _accept( string token )
            {
                if( Peek == null || !Peek.Equals( token, StringComparison.OrdinalIgnoreCase ) )
                    return false;
                _pos++;
                return true;
            }

            void _expect( string token )
            {
                if( !_accept( token ) )
                    throw new UbiException( "Expected " + token + " in filter" );
            }

            public void ExpectEnd()
            {
                if( Peek != null )
                    throw new UbiException( "Unexpected " + Peek + " in filter" );
            }

            public UbiFilter ParseExpression()
            {
                var left = _parseAnd();
                while( _accept( "or" ) )
                    left = new Logical( "OR", left, _parseAnd() );
                return left;
            }

            UbiFilter _parseAnd()
            {
                var left = _parseUnary();
                while( _accept( "and" ) )
                    left = new Logical( "AND", left, _parseUnary() );
                return left;
            }

            UbiFilter _parseUnary()
            {
                if( _accept( "not" ) )
                    return new Logical( "NOT", _parseUnary(), null );
                var left = _parseOperand();
                foreach( var op in new[] { "=", "!=", "<=", ">=", "<", ">" } )
                    if( _accept( op ) )
                        return new Comparison( op, left, _parseOperand() );
                return left;
            }

            UbiFilter _parseOperand()
            {
                var token = Peek ?? throw new UbiException( "Incomplete filter" );
                _pos++;
                if( token == "(" )
                {
                    var inner = ParseExpression();
                    _expect( ")" );
                    return inner;
                }
                if( token[0] == '\'' )
                    return new Constant( token.Substring( 1 ) );
                if( token == "-" && Peek != null && char.IsDigit( Peek[0] ) )
                    return new Constant( -decimal.Parse( _tokens[_pos++], CultureInfo.InvariantCulture ) );
                if( char.IsDigit( token[0] ) )
                    return new Constant( decimal.Parse( token, CultureInfo.InvariantCulture ) );
                switch( token.ToLowerInvariant() )
                {
                    case "true": return new Constant( true );
                    case "false": return new Constant( false );
                    case "null": return new Constant( null );
                }
                var steps = new List<KeyValuePair<string, UbiFilter[]>>();
                for( var name = token; ; name = _tokens[_pos++] )
                {
                    UbiFilter[] arguments = null;
                    if( _accept( "(" ) )
                    {
                        var list = new List<UbiFilter>();
                        if( !_accept( ")" ) )
                        {
                            do
                                list.Add( ParseExpression() );
                            while( _accept( "," ) );
                            _expect( ")" );
                        }
                        arguments = list.ToArray();
                    }
                    steps.Add( new KeyValuePair<string, UbiFilter[]>( name, arguments ) );
                    if( !_accept( "." ) )
                        break;
                }
                return new Path( steps );
            }
        }
    }
}
