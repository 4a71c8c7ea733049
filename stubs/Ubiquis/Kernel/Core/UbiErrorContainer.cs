// Stand-in for the Ubiquis framework's error container, which collects the errors of a commit or a check.
using System;
using System.Collections.Generic;

namespace Ubiquis.Kernel.Core
{
    [Serializable]
    public class UbiError
    {
        public UbiError( string property, string message )
        {
            Property = property;
            Message = message;
        }

        public string Property { get; }
        public string Message { get; }
    }

    [Serializable]
    public class UbiErrorContainer
    {
        readonly List<UbiError> _errors = new List<UbiError>();

        public string GlobalMessage { get; set; }

        public int ErrorCount => _errors.Count;

        public UbiError[] Errors => _errors.ToArray();

        public void Add( UbiError error ) { _errors.Add( error ); }

        public bool IsAccepted() { return _errors.Count == 0; }

        /// <summary>True when no error was collected (the container keeps no warnings).</summary>
        public bool IsAccepted( bool warningsAccepted ) { return _errors.Count == 0; }
    }
}
