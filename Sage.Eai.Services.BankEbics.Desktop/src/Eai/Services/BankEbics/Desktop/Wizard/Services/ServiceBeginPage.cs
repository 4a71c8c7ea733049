namespace Eai.Services.BankEbics.Desktop.Wizard.Services
{
	/// <summary>
	/// The first page of the wizard that creates services from the customer data of a bank.
	/// </summary>
	public class ServiceBeginPage : BkEWizardTextPage
	{
		public ServiceBeginPage()
			: base("ServiceBeginPage", "ServiceConfigurationPage", "Assistant d'acquisition des services",
				"Cet assistant va créer les services de la banque à partir des types d'ordres que la banque vous autorise.")
		{
		}
	}
}
