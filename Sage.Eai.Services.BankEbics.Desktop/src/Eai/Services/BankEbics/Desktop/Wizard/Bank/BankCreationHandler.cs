using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.Bank
{
	/// <summary>
	/// The handler of a bank creation wizard, which its first page is given.
	/// </summary>
	public interface BankCreationHandler : IUbiWizardHandler
	{
	}
}
