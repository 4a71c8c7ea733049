using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Main
{
    /// <summary>
    /// Single cache container that links the archives service to its local database.
    /// </summary>
    public sealed class ArchivesCacheContainer : SbfCacheContainer
    {
        private ArchivesCacheContainer()
        { }

        /// <summary>
        /// The main manager of the data layer, set up by the container on first use.
        /// </summary>
        public static ArchivesMainManagerObject MainManager
        {
            get { return (ArchivesMainManagerObject)_container.BaseMainManager; }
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
            return ArchivesSqlServerCompactDialect.Instance;
        }

        public override UbiBaseWorld GetWorld()
        {
            return ArchivesWorld.Instance;
        }

        protected override void InitBizlogDataLayer(ISbfMainManagerProviderService mainManagerProviderService)
        {
            // Reuses a main manager that the provider service already holds, so two local roots are never built.
            ArchivesMainManagerObject mainManager = mainManagerProviderService.GetMainManager<ArchivesMainManagerObject>(null);
            if (mainManager == null)
            {
                mainManager = (ArchivesMainManagerObject)ArchivesWorld.Instance.MainManagerModel.NewInstance();
                mainManager.InitMainManager();
            }
            BaseMainManager = mainManager;
        }

        /// <summary>
        /// The archives service has no remote agent: its data layer stays local.
        /// </summary>
        protected override void InitProxyDataLayer(ISbfMainManagerProviderService mainManagerProviderService)
        {
            InitBizlogDataLayer(mainManagerProviderService);
        }

        private static readonly ArchivesCacheContainer _container = new ArchivesCacheContainer();
    }
}
