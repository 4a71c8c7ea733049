using Ubiquis.Kernel.DateTime;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Protocol;

namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// The status of a declaration for one recipient, facility and period, as the EDI portal reports it.
	/// </summary>
	public interface EdiStatusDetail : IEdiDeclTransactable
	{
		string SBMId { get; set; }
		EdiDeclaration Declaration { get; set; }
		string DeclarationSBMId { get; set; }
		string DeclarationId { get; set; }
		string TaxDebtorId { get; set; }
		string TaxDebtorName { get; set; }
		string RecipientId { get; set; }
		string RecipientName { get; set; }
		string FacilityId { get; set; }
		string FacilityName { get; set; }
		UbiDate PeriodBegin { get; set; }
		UbiDate PeriodEnd { get; set; }
		int Periodicite { get; set; }
		DeclarationBizlogStatusEnum Status { get; set; }
		string StatusName { get; set; }
		string StatusId { get; set; }
		bool IsFinalStatus { get; set; }
		bool IsLinked { get; set; }
		UbiTimestamp LastModificationStamp { get; set; }
		string TypeDocument { get; set; }
		string Montant { get; set; }
		string NIR { get; set; }
		string Matricule { get; set; }
		UbiDate DateArret { get; set; }
		string Salaried { get; set; }
		string Motif { get; set; }
		string Entreprise { get; set; }
	}
}
