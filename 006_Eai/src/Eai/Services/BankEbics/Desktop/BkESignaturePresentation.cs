using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using Eai.Shell.Desktop.Main;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The page that shows the document of a transfer to sign (UrlCmd, a PDF), for a service, a
	/// signatory and the communication it belongs to; linked with the banking page (BkPages).
	/// Its display and signing are not written yet.
	/// </summary>
	public class BkESignaturePresentation : EaiGridPage
	{
		public BkESignaturePresentation(BankEbicsDesktopService service, IBkEMainManager mainManager, BkEManageDataBinding binding)
			: base(service)
		{
			Name = "BkESignaturePresentation";
		}

		public BkEBankEbicsPage BkPages { get; set; }
		public BkEHistoriqueConnexion HistoriqueConnexion { get; set; }
		public BkEServiceBank ServiceBank { get; set; }
		public BkESignataire Signataire { get; set; }
		public string UrlCmd { get; set; }
	}
}
