namespace Eai.Services.BankEbics.Desktop.Wizard.Bank
{
	/// <summary>
	/// The last page of the bank wizard: Terminer records the bank, its certificates and services.
	/// </summary>
	public class BkEWizardBankEbicsEnd : BkEWizardTextPage
	{
		public BkEWizardBankEbicsEnd()
			: base("BkEWizardBankEbicsEnd", "", "Fin de l'assistant",
				"La banque, ses certificats et ses services sont prêts à être enregistrés. Il restera à initialiser la banque pour échanger avec elle.")
		{
		}
	}
}
