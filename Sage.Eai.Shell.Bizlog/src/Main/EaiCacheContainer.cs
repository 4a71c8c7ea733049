using Eai.Shell.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Shell.Bizlog.Main
{
    /// <summary>
    /// Single cache container that links the shell either to its local database or to a remote one through a relay.
    /// </summary>
    public sealed class EaiCacheContainer : SbfCacheContainer
    {
        private EaiCacheContainer()
        { }

        /// <summary>
        /// The main manager of the data layer, set up by the container on first use.
        /// </summary>
        public static EaiMainManagerObject MainManager
        {
            get { return (EaiMainManagerObject)_container.BaseMainManager; }
        }

        public static SbfCacheContainer Container
        {
            get { return _container; }
        }

        public override Ubiquis.Kernel.Sql.SbfSqlDialect GetDialect()
        {
            return GetDialect(DbDialectName);
        }

        /// <summary>
        /// The dialect name is ignored; every name maps to the same dialect.
        /// </summary>
        public override Ubiquis.Kernel.Sql.SbfSqlDialect GetDialect(string dialectName)
        {
            return EaiSqlServerCompactDialect.Instance;
        }

        public override UbiBaseWorld GetWorld()
        {
            return EaiWorld.Instance;
        }

        protected override void InitBizlogDataLayer(ISbfMainManagerProviderService mainManagerProviderService)
        {
            // Reuses a main manager that another service already registered, so two local roots are never built.
            EaiMainManagerObject mainManager = mainManagerProviderService.GetMainManager<EaiMainManagerObject>(null);
            if (mainManager == null)
            {
                mainManager = (EaiMainManagerObject)EaiWorld.Instance.MainManagerModel.NewInstance();
                mainManager.InitMainManager();
            }
            BaseMainManager = mainManager;
        }

        protected override void InitProxyDataLayer(ISbfMainManagerProviderService mainManagerProviderService)
        {
            EaiRelay proxyRelay = new EaiRelay();
            proxyRelay.SetConnectionInfo(GetProxyServerHostname());
            proxyRelay.Connect();
            BaseMainManager = (SbfBaseMainManager)proxyRelay.MainManager;
        }

        private static readonly EaiCacheContainer _container = new EaiCacheContainer();
    }
}
