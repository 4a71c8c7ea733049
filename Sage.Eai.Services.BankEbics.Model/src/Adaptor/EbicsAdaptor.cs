using System;
using Eai.Services.BankEbics.Protocol;
using Eai.Shell.Adaptor;

namespace Eai.Services.BankEbics.Adaptor
{
	/// <summary>
	/// What the banking service offers to the other local programs through remoting.
	/// </summary>
	public interface IEbicsAdaptorAgent
	{
		/// <summary>Names the calling program and its portal login, for the orders that follow.</summary>
		void Initialize(EaiApplicationInfo applicationInfo, EaiPortalInfo portalInfo);

		/// <summary>Opens the bank wizard on the bank of the code given (created when none has it).</summary>
		Guid WizardBankEbics(BankEbicsInfo info);

		/// <summary>Runs an order (transfer, download, session); the id groups the communications it made.</summary>
		Guid ExecuteTransfert(BankEbicsOrder order);

		/// <summary>Sends a payroll payment file to the bank of its BIC.</summary>
		Guid ExecuteTransfertPaie(BankEbicsOrderPaie order);

		SessionsInfo GetSessionsInfo();

		/// <summary>The communications made for the order id given.</summary>
		HistoriquesInfo GetHistoriquesInfo(string guid);

		BanksInfo GetBanques();

		BankInfo GetBanque(string identifiant);
	}

	/// <summary>
	/// Where the banking agent is published.
	/// </summary>
	public static class IEbicsAdaptorAgentRegistration
	{
		public const string Uri = "EbicsAdaptorAgent";
	}
}
