using System.Net;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Shared;

namespace Eai.Shell.Bizlog.Shared
{
    /// <summary>
    /// Access to the portals through the proxy that the user's preferences describe.
    /// </summary>
    public sealed class EaiPortailSageObject : IEaiPortailSage
    {
        private readonly EaiSharedManagerObject _sharedManager;

        public EaiPortailSageObject(EaiSharedManagerObject sharedManager)
        {
            _sharedManager = sharedManager;
        }

        /// <summary>
        /// The proxy password in clear, decrypted by the shell's shared manager (the banking service calls it statically).
        /// </summary>
        public static string DecryptedPassword(string str, string seed)
        {
            return EaiCacheContainer.MainManager.SharedManagerObject.DecryptedPassword(str, seed);
        }

        /// <summary>
        /// No proxy when the preferences say so, the configured proxy (with its credentials) when one is set, else null
        /// to keep the system's default.
        /// </summary>
        public IWebProxy GetWebProxy(string url)
        {
            if (EaiPreferences.DontUseProxy)
                return new WebProxy();
            if (string.IsNullOrEmpty(EaiPreferences.ProxyUrl))
                return null;
            WebProxy proxy = new WebProxy(EaiPreferences.ProxyUrl);
            string password = string.IsNullOrEmpty(EaiPreferences.ProxyChecksum)
                ? EaiPreferences.ProxyPwd
                : _sharedManager.DecryptedPassword(EaiPreferences.ProxyPwd, EaiPreferences.ProxyChecksum);
            proxy.Credentials = new NetworkCredential(EaiPreferences.ProxyLogin, password);
            return proxy;
        }
    }
}
