// Stand-in for the Ubiquis framework's exception type: a message, an optional inner exception and an optional source location.
using System;

namespace Ubiquis.Kernel.Core
{
    [Serializable]
    public class UbiException : Exception
    {
        string _source;
        string _sourceString;
        int _line = -1;
        int _column = -1;

        public UbiException( string message ) : base( message ) {}

        public UbiException( Exception innerException, string message ) : base( message, innerException ) {}

        protected UbiException( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( info, context ) {}

        public void SetExtendedLocation( string source, string sourceString, int lineNumber, int charNumber )
        {
            _source = source;
            _sourceString = sourceString;
            _line = lineNumber;
            _column = charNumber;
        }

        public override string Message
        {
            get
            {
                if( _source == null )
                    return base.Message;
                var where = _source + "(" + _line + "," + _column + ")";
                return string.IsNullOrEmpty( _sourceString ) ? base.Message + " at " + where : base.Message + " at " + where + ": " + _sourceString;
            }
        }

        /// <summary>The messages of an exception and of all its inner exceptions, outermost first.</summary>
        public static string GetFullMessage( Exception e )
        {
            var message = "";
            for( ; e != null; e = e.InnerException )
                message += ( message.Length == 0 ? "" : " : " ) + e.Message;
            return message;
        }
    }
}
