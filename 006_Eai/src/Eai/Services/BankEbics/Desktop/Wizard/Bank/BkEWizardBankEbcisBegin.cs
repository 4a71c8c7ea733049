namespace Eai.Services.BankEbics.Desktop.Wizard.Bank
{
	/// <summary>
	/// The first page of the bank wizard.
	/// </summary>
	public class BkEWizardBankEbcisBegin : BankCreationBeginPage
	{
		public BkEWizardBankEbcisBegin(BkEWizardCreationBankHandler handler)
			: base(handler)
		{
		}
	}
}
