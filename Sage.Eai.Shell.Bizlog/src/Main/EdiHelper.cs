using Sage.Common.Tools.Configuration;

namespace Eai.Shell.Bizlog.Main
{
    /// <summary>
    /// Settings of the EDI posting front end (configuration "Edi.*"), and the customer code of the EDI login.
    /// </summary>
    public static class EdiHelper
    {
        /// <summary>Declarations go through the posting front end instead of the portals.</summary>
        public static bool PostAzure
        {
            get { return SctConfiguration.GetBooleanValue("Edi.PostAzure", false); }
        }

        /// <summary>The front end's test environment is used.</summary>
        public static bool IsTest
        {
            get { return SctConfiguration.GetBooleanValue("Edi.IsTest", false); }
        }

        /// <summary>Address of the EDI portal's status service when declarations go through the posting front end.</summary>
        public static string UrlEdi
        {
            get { return SctConfiguration.GetStringValue("Edi.UrlEdi", ""); }
        }

        /// <summary>The user is signed in to the posting front end (it holds an access token).</summary>
        public static bool IsAuthenticated
        {
            get { return !string.IsNullOrEmpty(EaiCacheContainer.MainManager.SharedManager.PostFrontManager().OAuthHelper.AccessToken); }
        }

        public static string OAuthScope
        {
            get { return SctConfiguration.GetStringValue("Edi.OAuthScope", ""); }
        }

        public static string OAuthCle
        {
            get { return SctConfiguration.GetStringValue("Edi.OAuthKey", ""); }
        }

        /// <summary>The customer code: the login of the EDI account, or empty when none is stored.</summary>
        public static string CodeClient
        {
            get
            {
                Eai.Shell.Model.Shared.EaiLogin login = EaiCacheContainer.MainManager.SharedManager.GetAuthorizationEdiLogin();
                return login != null ? login.Login : string.Empty;
            }
        }
    }
}
