using System;
using System.IO;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.DateTime;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Protocol;
using ServiceOpCoCodeEnum = Eai.Shell.Kernel.ServiceOpCoCodeEnum;

namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// A declaration handed in by a program: its kind, period, company, status and document (stored as a file).
	/// </summary>
	public interface EdiDeclaration : IEdiDeclTransactable
	{
		DateTime? CreationStampDateTime { get; }
		DateTime? LastModificationStampDateTime { get; }
		string PeriodCalcule { get; set; }
		EdiDeclarationVisuel Visuel { get; }
		bool HasStatusDetails { get; }
		string IsTestLabel { get; }
		string TypeLabel { get; }
		string NatureLabel { get; }
		string TypeDeclarationLabel { get; }
		string SBMId { get; set; }
		EdiDeclarationDeclarationTypeEnum Type { get; set; }
		bool IsXmlFormat { get; set; }
		DeclarationBizlogStatusEnum Status { get; set; }
		string StatusName { get; set; }
		bool IsFinalStatus { get; set; }
		string InformationUrl { get; set; }
		UbiTimestamp CreationStamp { get; set; }
		UbiTimestamp LastModificationStamp { get; set; }
		UbiDate PeriodBegin { get; set; }
		UbiDate PeriodEnd { get; set; }
		string Origine { get; set; }
		string Destination { get; set; }
		string TaxDebtorName { get; set; }
		string TaxDebtorId { get; set; }
		string ProductId { get; set; }
		string ProductName { get; set; }
		string PortalName { get; set; }
		ServiceOpCoCodeEnum OpCoCode { get; set; }
		string Version { get; set; }
		string SerialNumber { get; set; }
		string Description { get; set; }
		string Comment { get; set; }
		string NotificationEmail { get; set; }
		bool FileResponse { get; set; }
		bool IsArchive { get; set; }
		string AuthorizationSBMId { get; set; }
		string TraductEdiFileName { get; set; }
		string SaveFolder { get; set; }
		bool IsFromImport { get; set; }
		bool IsTest { get; set; }
		bool IsErrorStatus { get; }
		string ChecksumDeclaration { get; set; }
		string RefDossier { get; set; }
		bool IsSendBack { get; set; }
		bool IsCSV { get; set; }
		bool IsDeletable { get; }
		bool IsClientStatus { get; }
		bool IsCompositeStatus { get; }
		bool IsSendErrorStatus { get; }
		bool IsDestinationStatus { get; }
		bool IsRescueStatus { get; }
		bool IsRedirectTransfertStatus { get; }
		bool IsSagePortalStatus { get; }
		bool IsEdiPortalStatus { get; }
		bool IsBeforeReturnStatusDetail { get; }
		bool IsGoodStatusForArchiveSavePurge { get; }
		bool IsFinalStatusOther { get; }
		bool IsStatusTimer { get; }
		DeclarationBizlogStatusEnum PreviousStatus { get; }
		EdiDeclarationNatureEnum Nature { get; set; }
		string Establishment { get; set; }
		EdiDeclarationTypeEnum TypeDeclaration { get; set; }
		bool SendToFrontal { get; set; }
		string IdAzure { get; set; }
		string ShownId { get; set; }
		UbiList<EdiStatusDetail> StatusDetails { get; }
		EdiStatusDetail GetFromStatusDetails(string declarationId, string taxDebtorId, string recipientId, string facilityId, UbiDate periodBegin, UbiDate periodEnd, string statusId);
		void UpdateIsSendBack(bool value);
		void UpdateFinalStatus(DeclarationBizlogStatusEnum status, bool isFinalStatus);
		void UpdateDeclarationNotificationEmail(string EmailNot);
		string GetDeclarationDocument(bool converted);
		void SetDeclarationDocument(string declarationDoc);
		string GetDeclarationDocumentFileName();
		EdiDeclaration DuplicateDeclaration();
		void UpdateDeclarationRefDossier(string refDossier, string fichierTraduit);
		void UpdateDeclarationAsTest(bool test);
		void UpdateDeclarationPeriode(string deb, string fin);
		void UpdateDeclarationSociete(string societe, string siren);
		bool VerifyChecksumDocument();
		void WriteChecksumDeclaration();
		void CreateCSVFileFromDeclaration(string FileName);
		bool TransformDeclarationTransformByXSLView(Stream outputFile, string style, string xmlDocFilename, EdiDeclarationDeclarationTypeEnum type);
		void UpdateDeclarationNature(EdiDeclarationNatureEnum nature);
		void UpdateDeclarationType(EdiDeclarationTypeEnum type);
		void UpdateDeclarationEstablishment(string establishment);
	}
}
