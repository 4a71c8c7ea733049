using Eai.Services.BankEbics.Model.Main;
using Eai.Shell.Desktop.Main;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The page that shows the signature proof of a transfer (UrlCmd, a PDF), opened from a group
	/// of the banking page (FromPage), to which it is linked (BkPages). Its display is not written
	/// yet.
	/// </summary>
	public class BkESignaturePreuve : EaiGridPage
	{
		public BkESignaturePreuve(BankEbicsDesktopService service, IBkEMainManager mainManager)
			: base(service)
		{
			Name = "BkESignaturePreuve";
		}

		public BkEBankEbicsPage BkPages { get; set; }
		public string FromPage { get; set; }
		public string UrlCmd { get; set; }
	}
}
