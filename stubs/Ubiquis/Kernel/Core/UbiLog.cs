// Stand-in for the Ubiquis framework's log: writes each entry, with its time and category, to the trace listeners.
using System;
using System.Diagnostics;

namespace Ubiquis.Kernel.Core
{
    public static class UbiLog
    {
        static void _write( string level, string category, string message )
        {
            Trace.WriteLine( DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss.fff" ) + " " + level + " [" + category + "] " + message );
        }

        public static void Debug( string message ) { _write( "DEBUG", "", message ); }

        public static void Info( string category, string message ) { _write( "INFO", category, message ); }

        public static void Warning( string category, string message ) { _write( "WARNING", category, message ); }

        public static void Exception( Exception e ) { _write( "ERROR", e.GetType().Name, UbiException.GetFullMessage( e ) + Environment.NewLine + e.StackTrace ); }
    }
}
