using System;

namespace Eai.Services.BankEbics.Protocol
{
	/// <summary>
	/// What another local program asks the banking service to run: the services of a file (DownloadFile), of a file
	/// type (DownloadType, DownloadAll) or of a session (ExecuteSession). The command line names the same orders
	/// /F_ (Fichier), /T_ (Transfert), /A_ (Administration) and /S_ (Signature): each name is an alias.
	/// </summary>
	[Serializable]
	public enum BkEBankEbicsOrderType
	{
		DownloadFile = 0, Fichier = DownloadFile,
		DownloadType = 1, Transfert = DownloadType,
		DownloadAll = 2, Administration = DownloadAll,
		ExecuteSession = 3, Signature = ExecuteSession,
	}

	/// <summary>A bank to create or complete through the bank wizard.</summary>
	[Serializable]
	public class BankEbicsInfo
	{
		public string NomBanque { get; set; }
		public string CodeBanque { get; set; }
		public string CodeBic { get; set; }
	}

	/// <summary>An order: its kind and its parameter (file, file type or session name).</summary>
	[Serializable]
	public class BankEbicsOrder
	{
		public BkEBankEbicsOrderType OrderType { get; set; }
		public string Parameter { get; set; }
		public bool IsTest { get; set; }
		public string CodeBic { get; set; }
		public string ServiceType { get; set; }
		public string FileName { get; set; }
		public string Comment { get; set; }
	}

	/// <summary>A payroll payment file to send to the bank of a BIC.</summary>
	[Serializable]
	public class BankEbicsOrderPaie
	{
		public string CodeBic { get; set; }
		public string ServiceType { get; set; }
		public string FileName { get; set; }
		public string Comment { get; set; }
		public bool IsTest { get; set; }
	}

	[Serializable]
	public class ServiceInfo
	{
		public string InstanceId { get; set; }
		public string NomBanque { get; set; }
		public string NomService { get; set; }
		public string NomFichier { get; set; }
		public string TypeEbics { get; set; }
		public string TypeService { get; set; }
		public bool Test { get; set; }
	}

	[Serializable]
	public class BankInfo
	{
		public string InstanceId { get; set; }
		public string Nom { get; set; }
		public string CodeBank { get; set; }
		public string HostId { get; set; }
		public string PartnerId { get; set; }
		public string DefaultUserId { get; set; }
		public string Url { get; set; }
		public string CertificatE002 { get; set; }
		public string CertificatX002 { get; set; }
		public string DefaultCertificatA005 { get; set; }
		public ServiceInfo[] ListService { get; set; }
	}

	[Serializable]
	public class BanksInfo
	{
		public BankInfo[] ListBankInfo { get; set; }
	}

	[Serializable]
	public class SessionInfo
	{
		public string InstanceId { get; set; }
		public string NomSession { get; set; }
		public string HeureDebut { get; set; }
		public string HeureFin { get; set; }
		public string NombreEssais { get; set; }
		public ServiceInfo[] ListeService { get; set; }
	}

	[Serializable]
	public class SessionsInfo
	{
		public SessionInfo[] TabSession { get; set; }
	}

	[Serializable]
	public class HistoriqueInfo
	{
		public string InstanceId { get; set; }
		public string DateModification { get; set; }
		public string EtatTransfert { get; set; }
		public string FileName { get; set; }
		public string LibelleConnexion { get; set; }
		public string LibelleErreur { get; set; }
		public string NomBanque { get; set; }
		public string NomService { get; set; }
		public string NomSession { get; set; }
		public string OrderId { get; set; }
		public bool Test { get; set; }
	}

	[Serializable]
	public class HistoriquesInfo
	{
		public HistoriqueInfo[] ListHistorique { get; set; }
	}
}
