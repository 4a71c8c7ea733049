using Ubiquis.Kernel.DateTime;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Protocol;

namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// The authorization that the vendor portal gave to send a declaration.
	/// </summary>
	public interface EdiAuthorization : IEdiDeclTransactable
	{
		string SBMId { get; set; }
		UbiTimestamp DeclarationStamp { get; set; }
		string PortalLogin { get; set; }
		string PortalName { get; set; }
		string MD5Key { get; set; }
		AuthenticationMethod AuthenticationMethod { get; set; }
		string OperationKey { get; set; }
		string Seed { get; set; }
		string DeclarationUrl { get; set; }
		string TrackingUrl { get; set; }
		string DeclarationSBMId { get; set; }
		string CustomerCode { get; set; }
		string Pseudo { get; set; }
	}
}
