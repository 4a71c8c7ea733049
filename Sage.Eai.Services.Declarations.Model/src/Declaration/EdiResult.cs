using System;
using System.Collections.Generic;
using Ubiquis.Kernel.DateTime;
using Eai.Services.Declarations.Protocol;

namespace Eai.Services.Declarations.Model.Declaration
{
	/// <summary>
	/// The outcome of a send, an authorization request or a status update, as shown to the user.
	/// </summary>
	[Serializable]
	public class EdiResult
	{
		public EdiResult(bool isSuccess, string message, bool isSendError)
			: this(isSuccess, message, isSendError, false, false)
		{
		}

		public EdiResult(bool isSuccess, string message, bool isSendError, bool noMorePages)
			: this(isSuccess, message, isSendError, noMorePages, false)
		{
		}

		public EdiResult(bool isSuccess, string message, bool isSendError, bool noMorePages, bool isFrontalError)
		{
			IsSuccess = isSuccess;
			Message = message;
			IsSendError = isSendError;
			NoMorePages = noMorePages;
			IsFrontalError = isFrontalError;
		}

		public bool IsSuccess { get; set; }
		/// <summary>The text for the user (on success, the transmission text).</summary>
		public string Message { get; set; }
		/// <summary>The declaration was already in a send error.</summary>
		public bool IsSendError { get; set; }
		/// <summary>A status update read the last page of the portal's answers.</summary>
		public bool NoMorePages { get; set; }
		/// <summary>The posting front end refused the document.</summary>
		public bool IsFrontalError { get; set; }
		/// <summary>The address the portal returned, if any.</summary>
		public string Url { get; set; }
	}

	/// <summary>
	/// The objects a status update or a send created, changed or deleted.
	/// </summary>
	[Serializable]
	public class EdiModifyObject
	{
		public List<Guid> ListDeclarationModify { get; set; } = new List<Guid>();
		public List<Guid> ListStatusDetailAdd { get; set; } = new List<Guid>();
		public List<Guid> ListStatusDetailModify { get; set; } = new List<Guid>();
		public List<Guid> ListStatusDetailDelete { get; set; } = new List<Guid>();
	}

	/// <summary>
	/// One status detail read from the portal's report, before it is saved.
	/// </summary>
	[Serializable]
	public class EdiStatusDetailContainer
	{
		public string TaxDebtorId { get; set; }
		public string TaxDebtorName { get; set; }
		public string RecipientId { get; set; }
		public string RecipientName { get; set; }
		public bool IsFinalStatus { get; set; }
		public UbiTimestamp LastModificationStamp { get; set; }
		public DeclarationBizlogStatusEnum Status { get; set; }
		public string ErrorMessage { get; set; }
		public string UserMessage { get; set; }
		public UbiDate PeriodBegin { get; set; }
		public UbiDate PeriodEnd { get; set; }
		public int PeriodInterval { get; set; }
		public EdiFacilityContainer[] Facilities { get; set; }
		public string Montant { get; set; }
		public string Employee { get; set; }
		public string NIR { get; set; }
		public string Motif { get; set; }
		public string Matricule { get; set; }
		public UbiDate DateArret { get; set; }
		public string Entreprise { get; set; }
		public string InstanceIdEntite { get; set; }
		public int Version { get; set; }
		public string TypeDocument { get; set; }
	}

	/// <summary>
	/// A facility named in a status detail.
	/// </summary>
	[Serializable]
	public class EdiFacilityContainer
	{
		public string FacilityId { get; set; }
		public string FacilityName { get; set; }
	}

	/// <summary>
	/// Reads the details of a declaration's data file.
	/// </summary>
	public interface IEdiAnalyseFichierDonnee
	{
		/// <summary>
		/// Reads the declaration's document and records what it states; false when nothing could be read.
		/// </summary>
		bool CheckDetails(EdiDeclaration declaration);
	}
}
