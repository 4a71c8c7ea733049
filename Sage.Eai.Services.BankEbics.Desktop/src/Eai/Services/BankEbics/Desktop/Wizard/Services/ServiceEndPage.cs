namespace Eai.Services.BankEbics.Desktop.Wizard.Services
{
	/// <summary>
	/// The last page of the wizard that creates services: Terminer creates the services named.
	/// </summary>
	public class ServiceEndPage : BkEWizardTextPage
	{
		public ServiceEndPage()
			: base("ServiceEndPage", "", "Fin de l'assistant", "Les services auxquels un fichier a été donné vont être créés.")
		{
		}
	}
}
