// Stand-in for the Ubiquis framework's log: writes each entry, with its time, severity and category, to the trace listeners.
using System;
using System.Diagnostics;

namespace Ubiquis.Kernel.Core
{
    public static class UbiLog
    {
        public enum SeverityEnum { Debug, Info, Warning, Error, Fatal }

        public static void Log( SeverityEnum severity, string category, string message )
        {
            Trace.WriteLine( System.DateTime.Now.ToString( "yyyy-MM-dd HH:mm:ss.fff" ) + " " + severity.ToString().ToUpperInvariant() + " [" + category + "] " + message );
        }

        public static void Debug( string message ) { Log( SeverityEnum.Debug, "", message ); }

        public static void Debug( Exception e ) { Log( SeverityEnum.Debug, e.GetType().Name, UbiException.GetFullMessage( e ) ); }

        public static void Info( string category, string message ) { Log( SeverityEnum.Info, category, message ); }

        public static void Warning( string category, string message ) { Log( SeverityEnum.Warning, category, message ); }

        public static void Error( string category, string message ) { Log( SeverityEnum.Error, category, message ); }

        public static void Exception( string message, Exception e ) { Log( SeverityEnum.Error, e.GetType().Name, message + Environment.NewLine + UbiException.GetFullMessage( e ) ); }

        public static void Exception( Exception e ) { Log( SeverityEnum.Error, e.GetType().Name, UbiException.GetFullMessage( e ) + Environment.NewLine + e.StackTrace ); }
    }
}
