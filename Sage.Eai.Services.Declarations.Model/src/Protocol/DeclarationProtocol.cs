using System;

namespace Eai.Services.Declarations.Protocol
{
	/// <summary>
	/// Status of a declaration as the business layer keeps it. The statuses of the vendor portal and of the EDI
	/// portal are converted to it by name (Enum.Parse on their ToString()), so every name they send is here. The
	/// declaration object names the statuses with their "EbrCa…Status" spellings: they are the same values.
	/// </summary>
	[Serializable]
	public enum DeclarationBizlogStatusEnum
	{
		None,
		Idle,
		EdiPartnerSendCommunicationError,
		EdiPartnerSendCommunicationErrorWithDestination,
		PostingAborted,
		Canceled,
		ReceivedByEdiPartner,
		UnexpectedDeclaration,
		NonConformantEdi,
		NonConformantFormat,
		NonConformantVersion,
		NonConformantAuthorization,
		NonConformantData,
		TransformedByEdiPartner,
		TransformationFailed,
		VerifiedByEdiPartner,
		CommunicationWithDestinationFailed,
		PostedToDestination,
		EdiRejectedByDestination,
		AcknowledgedByDestination,
		AcceptedByDestination,
		InProgress,
		InProgressWithErrors,
		InProgressWithAcceptance,
		CompositeError,
		AcceptedByAllRecipients,
		RescueStatus,
		CommunicationWithOneRecipientFailed,
		PostedToOneRecipient,
		RejectedByOneRecipient,
		AcknowledgedByOneRecipient,
		AcceptedByOneRecipient,
		RedirectTransfert,
		CanceledByEdiPartner,
		DeclarationErrorChecksum,
		PartlyRejected,
		PostedThenClosed,
		PartnerConformant,
		RejectOrAnomaly,
		EdiTranslator,
		// Vendor portal answers (authorization)
		Authorized,
		Posted,
		StatusToSubmit,
		DeclarationSentToEdiInDb,
		DuplicateDeclaration,
		CancellationProcessed,
		InternalServerError,
		ServiceUnavailable,
		// EDI portal answers to a post
		Error,
		ErrorPath,
		Sent,
		NotAuthorize,
		DataDone,
		IdxStatusReceivedbySBM,
		StatusTokenAvailable,
		VersionInValidation,
		// Local steps
		ExportSentFile,
		GeneratingMacroFile,
		FileSendingWaitingResponseFromSagePortal,
		DeclarationToSend,
		DeclarationCleared,
		EAI_Declaration_Status_Deleted,
		Accepted,
		Conforme,
		ComplementANO,
		OVersementOk,
		OversementKO,
		Traved,

		// The same statuses under the declaration object's names
		NotSent = Idle,
		EbrCaInitialStatus = Idle,
		EbrCaWaitingEdiPartnerToSendStatus = EdiPartnerSendCommunicationError,
		EbrCaEdiPartnerSendErrorStatus = EdiPartnerSendCommunicationErrorWithDestination,
		EbrCaSentAndReceivedForEdiPartnerStatus = PostingAborted,
		EbrCaWaitingDelegationUpdateStatus = Canceled,
		EbrCaReceivedByEdiPartnerStatus = ReceivedByEdiPartner,
		EbrCaDeclarationNotExpectedStatus = UnexpectedDeclaration,
		EbrCaNonConformEdiStatus = NonConformantEdi,
		EbrCaNonConformFormatStatus = NonConformantFormat,
		EbrCaNonConformVersionStatus = NonConformantVersion,
		EbrCaNonConformAuthorizationStatus = NonConformantAuthorization,
		EbrCaNonConformDataStatus = NonConformantData,
		EbrCaTransformedByEdiPartnerStatus = TransformedByEdiPartner,
		EbrCaTransformedFailureStatus = TransformationFailed,
		EbrCaVerifiedByEdiPartnerStatus = VerifiedByEdiPartner,
		EbrCaCommunicationWithDestinationFailedStatus = CommunicationWithDestinationFailed,
		EbrCaPostedToDestinationStatus = PostedToDestination,
		EbrCaDeclarationRejectedByDestinationStatus = EdiRejectedByDestination,
		EbrCaAcknowledgedByDestinationStatus = AcknowledgedByDestination,
		EbrCaAcceptedByDestinationStatus = AcceptedByDestination,
		EbrCaInProgressStatus = InProgress,
		EbrCaInProgressWithErrorsStatus = InProgressWithErrors,
		EbrCaInProgressWithAcceptanceStatus = InProgressWithAcceptance,
		EbrCaCompositeErrorStatus = CompositeError,
		EbrCaAcceptedByAllRecipientsStatus = AcceptedByAllRecipients,
		EbrCaRescueStatus = RescueStatus,
		EbrCaCommunicationWithOneRecipientFailedStatus = CommunicationWithOneRecipientFailed,
		EbrCaPostedToOneRecipientStatus = PostedToOneRecipient,
		EbrCaRejectedByOneRecipientStatus = RejectedByOneRecipient,
		EbrCaAcknowledgedByOneRecipientStatus = AcknowledgedByOneRecipient,
		EbrCaAcceptedByOneRecipientStatus = AcceptedByOneRecipient,
		EbrCaRedirectTransfertStatus = RedirectTransfert,
		EbrCaStatusCanceledByEdiPartnerStatus = CanceledByEdiPartner,
		EbrCaErrorChecksumStatus = DeclarationErrorChecksum,
		EbrCaPartlyRejectedStatus = PartlyRejected,
		EbrCaPostedThenClosedStatus = PostedThenClosed,
	}

	/// <summary>
	/// Operating company of a declaration; converted by name from the vendor portal's operating company and to the
	/// shell's, so it carries the names of both.
	/// </summary>
	[Serializable]
	public enum OpCoCodeEnum
	{
		Unknown,
		Ciel,
		SageFrance,
		FR,
		SP,
		UK,
		BE,
		IT,
		FRSFPaie,
		FRAltoGE,
		AOC_COMPANY,
		LAW_COMPANY,
		GP,
		Test,
		Cec,
		SAGEDIRECT,
		Becas,
	}

	/// <summary>
	/// Format of a declaration document; converted by name to and from the portals' formats, which keep "Xml" and
	/// "XML" apart: so does this one.
	/// </summary>
	[Serializable]
	public enum DocumentFormatEnum
	{
		Xml,
		XML,
		Edi,
		Edifact,
		ZippedEDIFACT,
		ZIPedXML,
		BitDepthXml = ZIPedXML,
	}

	/// <summary>
	/// How the document of an authorization is sent.
	/// </summary>
	[Serializable]
	public enum AuthenticationMethod
	{
		Login,
		Password,
		Wsse,
	}

	/// <summary>
	/// Right category that the vendor portal grants for a declaration.
	/// </summary>
	[Serializable]
	public enum DeclarationRightsCategoryEnum
	{
		None,
		Declaration,
		Tracking,
	}

	/// <summary>
	/// Period of a declaration.
	/// </summary>
	[Serializable]
	public class Period
	{
		public DateTime Begin { get; set; }
		public DateTime End { get; set; }
	}

	/// <summary>
	/// The company that owes the declaration.
	/// </summary>
	[Serializable]
	public class TaxDebtorInfo
	{
		public string TaxDebtorId { get; set; }
		public string TaxDebtorName { get; set; }
	}

	/// <summary>
	/// What a program states about a declaration it hands in.
	/// </summary>
	[Serializable]
	public class DeclarationInfo
	{
		/// <summary>Null: a new identifier is given.</summary>
		public string DeclarationId { get; set; }
		public string UserCode { get; set; }
		public OpCoCodeEnum OpCoCode { get; set; }
		public DateTime CreationStamp { get; set; }
		public string Comments { get; set; }
		public string Description { get; set; }
		public string DocumentHash { get; set; }
		public DocumentFormatEnum DocumentFormat { get; set; }
		/// <summary>Name of the translated EDI file asked for.</summary>
		public string OutputFileName { get; set; }
		/// <summary>Null: the period is today.</summary>
		public Period Period { get; set; }
	}
}
