using System;
using System.Runtime.Remoting;
using Eai.Services.BankEbics.Adaptor;
using Eai.Services.BankEbics.Protocol;
using Eai.Shell.Adaptor;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The banking service as the other local programs reach it: each call goes to the service that
	/// registered the agent.
	/// </summary>
	public class EbicsAdaptorAgent : MarshalByRefObject, IEbicsAdaptorAgent
	{
		private static BankEbicsDesktopService _desktopService;

		/// <summary>
		/// Stores the service before publishing the type, because remoting creates the instance
		/// itself and the calls read only this static field.
		/// </summary>
		public static void Register(BankEbicsDesktopService desktopService)
		{
			_desktopService = desktopService;
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(EbicsAdaptorAgent), IEbicsAdaptorAgentRegistration.Uri, WellKnownObjectMode.Singleton);
		}

		public void Initialize(EaiApplicationInfo applicationInfo, EaiPortalInfo portalInfo)
		{
			_desktopService.Initialize(applicationInfo, portalInfo);
		}

		public Guid WizardBankEbics(BankEbicsInfo info)
		{
			return _desktopService.WizardBankEbics(info);
		}

		public Guid ExecuteTransfert(BankEbicsOrder order)
		{
			return _desktopService.ExecuteTransfert(order);
		}

		public Guid ExecuteTransfertPaie(BankEbicsOrderPaie order)
		{
			return _desktopService.ExecuteTransfertPaie(order);
		}

		public SessionsInfo GetSessionsInfo()
		{
			return _desktopService.GetSessionsInfo();
		}

		public HistoriquesInfo GetHistoriquesInfo(string guid)
		{
			return _desktopService.GetHistoriquesInfo(guid);
		}

		public BanksInfo GetBanques()
		{
			return _desktopService.GetBanques();
		}

		public BankInfo GetBanque(string identifiant)
		{
			return _desktopService.GetBanque(identifiant);
		}
	}
}
