using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.Bank
{
	/// <summary>
	/// The first page of the bank wizard, followed by the bank's identification page.
	/// </summary>
	public class BkEWizardBankEbcisBegin : BankCreationBeginPage, IUbiNamedWizardPage
	{
		public BkEWizardBankEbcisBegin(BkEWizardCreationBankHandler handler)
			: base(handler)
		{
		}

		public new string NextPageName
		{
			get { return "BkEWizardBankRens"; }
		}
	}
}
