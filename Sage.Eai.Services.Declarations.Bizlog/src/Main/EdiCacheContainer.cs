using System;
using System.Collections.Generic;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Declarations.Bizlog.Main
{
	/// <summary>
	/// Single cache container that links the declarations either to their local database or to a remote one through a
	/// relay.
	/// </summary>
	public sealed class EdiCacheContainer : SbfCacheContainer
	{
		private EdiCacheContainer()
		{ }

		/// <summary>
		/// The main manager of the data layer, set up by the container on first use.
		/// </summary>
		public static EdiMainManagerObject MainManager
		{
			get { return (EdiMainManagerObject)_container.BaseMainManager; }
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
			return EdiSqlServerCompactDialect.Instance;
		}

		public override UbiBaseWorld GetWorld()
		{
			return EdiWorld.Instance;
		}

		protected override void InitBizlogDataLayer(ISbfMainManagerProviderService mainManagerProviderService)
		{
			// Reuses a main manager that the provider service already holds, so two local roots are never built.
			EdiMainManagerObject mainManager = mainManagerProviderService.GetMainManager<EdiMainManagerObject>(null);
			if (mainManager == null)
			{
				mainManager = (EdiMainManagerObject)EdiWorld.Instance.MainManagerModel.NewInstance();
				mainManager.InitMainManager();
			}
			BaseMainManager = mainManager;
		}

		protected override void InitProxyDataLayer(ISbfMainManagerProviderService mainManagerProviderService)
		{
			// Records only the managers registered here, so a failure can undo them.
			var localMainManagers = new List<SbfBaseMainManager>();
			try
			{
				// The shell main manager is registered at most once per provider service.
				if (!mainManagerProviderService.IsRegistered<Eai.Shell.Bizlog.Main.EaiMainManagerObject>())
				{
					var eaiProxyRelay = new Eai.Shell.Bizlog.Main.EaiRelay();
					eaiProxyRelay.SetConnectionInfo(GetProxyServerHostname());
					var eaiMainManager = (Eai.Shell.Bizlog.Main.EaiMainManagerObject)eaiProxyRelay.MainManager;
					mainManagerProviderService.RegisterMainManager(eaiMainManager);
					localMainManagers.Add(eaiMainManager);
				}

				var proxyRelay = new EdiRelay();
				proxyRelay.SetConnectionInfo(GetProxyServerHostname());
				proxyRelay.Connect();
				BaseMainManager = (SbfBaseMainManager)proxyRelay.MainManager;
			}
			catch (Exception e)
			{
				foreach (SbfBaseMainManager localMainManager in localMainManagers)
				{
					mainManagerProviderService.UnRegisterMainManager(localMainManager);
				}
				throw new UbiException(e, "InitProxyDataLayer failed");
			}
		}

		private static readonly EdiCacheContainer _container = new EdiCacheContainer();
	}
}
