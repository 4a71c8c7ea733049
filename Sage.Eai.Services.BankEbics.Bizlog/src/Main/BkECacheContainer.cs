/*
 * Provides one process-wide cache container that gives the base container the bank main manager, a
 * fixed SQL dialect and the bank world. Each of the two init methods sets BaseMainManager, which
 * the static MainManager property reads back. The bizlog path reuses or creates a local main
 * manager. The proxy path connects a relay and takes its main manager.
 */
using System;
using System.Collections.Generic;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.BankEbics.Bizlog.Main
{
    public sealed class BkECacheContainer : SbfCacheContainer
    {
        private BkECacheContainer()
        { }

        /// <summary>
        /// Returns the singleton BaseMainManager object (does not create one even if it does not exist).
        /// </summary>
        public static BkEMainManagerObject MainManager
        {
            // The cast throws if BaseMainManager holds a manager of another type.
            get { return (BkEMainManagerObject)_container.BaseMainManager; }
        }

        public static SbfCacheContainer Container
        {
            get { return _container; }
        }

        public override Ubiquis.Kernel.Sql.SbfSqlDialect GetDialect()
        {
            return GetDialect(DbDialectName);
        }

        public override Ubiquis.Kernel.Sql.SbfSqlDialect GetDialect(string dialectName)
        {
            // dialectName is ignored, so every name, including DbDialectName from the overload
            // above, yields the same dialect instance.
            return BkESqlServerCompactDialect.Instance;
        }

        public override UbiBaseWorld GetWorld()
        {
            return BkEWorld.Instance;
        }

        protected override void InitBizlogDataLayer(ISbfMainManagerProviderService mainManagerProviderService)
        {
            BkEMainManagerObject mainManager = mainManagerProviderService.GetMainManager<BkEMainManagerObject>(null);

            // A main manager already registered with the provider service is reused; only when
            // none is found is a new one built from the world model and initialised.
            if (mainManager == null)
            {
                mainManager = (BkEMainManagerObject) BkEWorld.Instance.MainManagerModel.NewInstance();
                mainManager.InitMainManager();
            }

            BaseMainManager = mainManager;
        }

        protected override void InitProxyDataLayer(ISbfMainManagerProviderService mainManagerProviderService)
        {
            var localMainManagers = new List<SbfBaseMainManager>();

            try
            {
                // An Eai main manager is created and registered only when none is registered yet,
                // and it is recorded so a later failure can undo the registration.
                if (!mainManagerProviderService.IsRegistered<Shell.Bizlog.Main.EaiMainManagerObject>())
                {
                    var eaiProxyRelay = new Shell.Bizlog.Main.EaiRelay();
                    eaiProxyRelay.SetConnectionInfo(GetProxyServerHostname());
                    var eaiMainManager = (Shell.Bizlog.Main.EaiMainManagerObject)BkEWorld.Instance.EaiWorld.MainManagerModel.NewInstance((Ubiquis.Proxy.Main.SbfRelay)eaiProxyRelay, (Ubiquis.Kernel.Remoting.UbiRemoteKey)null);
                    mainManagerProviderService.RegisterMainManager(eaiMainManager);
                    localMainManagers.Add(eaiMainManager);
                }

                var proxyRelay = new BkERelay();
                proxyRelay.SetConnectionInfo(GetProxyServerHostname());
                proxyRelay.Connect();

                //Assign the proxy main manager that is used to cache the objects
                BaseMainManager = (SbfBaseMainManager)proxyRelay.MainManager;
            }
            catch (Exception maze)
            {
                // On failure, only the managers this call registered are unregistered before the
                // wrapped exception is thrown.
                foreach (SbfBaseMainManager localMainManager in localMainManagers)
                {
                    mainManagerProviderService.UnRegisterMainManager(localMainManager);
                }

                throw new UbiException(maze, "InitProxyDataLayer failed");
            }
        }

        /// <summary>
        /// The constructor is private, so this initializer creates the sole instance.
        /// </summary>
        private static readonly BkECacheContainer _container = new BkECacheContainer();
    };
}
