// Stand-in for the maker's sign-in client library (SageID.OAuthClientLibrary): the exceptions that a failed sign-in
// wraps.
using System;

namespace SageID.OAuthClientLibrary.Interfaces.Exceptions
{
    /// <summary>The user closed the sign-in.</summary>
    public class OAuthCancelledException : Exception
    {
        public OAuthCancelledException( string message ) : base( message ) {}
    }

    /// <summary>The sign-in service refused, with its error code (e.g. "not_registered").</summary>
    public class OAuthSageIDWebException : Exception
    {
        public OAuthSageIDWebException( string message, string errorDescription ) : base( message ) { ErrorDescription = errorDescription; }

        public string ErrorDescription { get; }
    }
}
