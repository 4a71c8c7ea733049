using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.Services
{
	/// <summary>
	/// The handler of the wizard that creates services: the services are created by its caller once
	/// the wizard ends with Terminer.
	/// </summary>
	public class ServicesCreationHandler : IUbiWizardHandler
	{
		public bool Finish()
		{
			return true;
		}

		public bool Cancel()
		{
			return true;
		}
	}
}
