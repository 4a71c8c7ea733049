// Stand-in for the Sage EDI posting front end (OAuth sign-in and posting service), which is not rebuilt: it holds the
// settings it is given and the customer code, and its sign-in never succeeds here.
using System;

namespace Sage.EdiPostFront
{
    public class EdiPostFrontManager
    {
        public EdiPostFrontManager( bool production, string scope, string key, string customerCode )
        {
            Production = production;
            Scope = scope;
            CustomerCode = customerCode;
            OAuthHelper = new OAuthHelper( this );
            PostAzureHelper = new PostAzureHelper( this );
        }

        public bool Production { get; }
        public string Scope { get; }
        public string CustomerCode { get; set; }
        public OAuthHelper OAuthHelper { get; }
        public Exception LastException { get; internal set; }
        public PostAzureHelper PostAzureHelper { get; }
        public string LastErrorMessage => LastException?.Message;
    }

    /// <summary>Posting a flow to the front end needs its sign-in, which is not available here: nothing is posted.</summary>
    public class PostAzureHelper
    {
        readonly EdiPostFrontManager _manager;

        internal PostAzureHelper( EdiPostFrontManager manager ) { _manager = manager; }

        /// <summary>The identifier the front end gives the posted flow; null when the post failed (see LastException).</summary>
        public string Post( Sage.Edi.Declarations.Data.Common.TypeFlux type, Sage.Edi.Declarations.Data.Interface.IFlux flux, string data )
        {
            // The sign-in fails and leaves its error in LastException.
            _manager.OAuthHelper.Connect( false );
            return null;
        }
    }

    /// <summary>The sign-in to the posting front end: no sign-in service is reachable from here.</summary>
    public class OAuthHelper
    {
        readonly EdiPostFrontManager _manager;

        internal OAuthHelper( EdiPostFrontManager manager ) { _manager = manager; }

        public string AccessToken { get; private set; }

        public bool Connect( bool interactive )
        {
            _manager.LastException = new InvalidOperationException( "Le service de connexion EDI n'est pas disponible." );
            AccessToken = null;
            return false;
        }

        public void Disconnect() { AccessToken = null; }
    }
}
