using Ubiquis.Kernel.DateTime;
using Eai.Services.Declarations.Model.Main;

namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// How a group of declarations is shown: its label and whether it is expanded.
	/// </summary>
	public interface EdiDeclarationVisuel : IEdiDeclTransactable
	{
		string SBMid { get; set; }
		string Label { get; set; }
		bool IsExpanded { get; set; }
		UbiTimestamp LastModificationStamp { get; set; }
	}
}
