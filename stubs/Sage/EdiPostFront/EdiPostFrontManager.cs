// Stand-in for the Sage EDI posting front end (OAuth sign-in and posting service), which is not rebuilt: it holds the
// settings it is given and the customer code.
namespace Sage.EdiPostFront
{
    public class EdiPostFrontManager
    {
        public EdiPostFrontManager( bool production, string scope, string key, string customerCode )
        {
            Production = production;
            Scope = scope;
            CustomerCode = customerCode;
        }

        public bool Production { get; }
        public string Scope { get; }
        public string CustomerCode { get; set; }
    }
}
