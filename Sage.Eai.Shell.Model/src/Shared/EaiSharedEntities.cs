using System;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;

namespace Eai.Shell.Model.Shared
{
	/// <summary>Gravité d'un événement du journal.</summary>
	public enum EaiEventLogSeverityEnum
	{
		Error,
		Warning,
		Information,
		Info = Information,
		ArchiveError,
		ArchiveWarning,
		ArchiveInformation,
		ArchiveErrorDeclarative,
		ArchiveWarningDeclarative,
		ArchiveInformationDeclarative,
	}

	/// <summary>
	/// Feuilles de style XSL connues du portail. Les fichiers de déclaration (Declarations.Bizlog) nomment la feuille de leur type par
	/// le nom de sa transformation : ces noms sont les mêmes valeurs que les types que le shell demande au portail.
	/// </summary>
	public enum EaiXslTransformTransformTypeEnum
	{
		Archive, Dadsu, Ducs, Tdfc, Tva, Dads, Due, DadsuInscription, Ijss, IjssInscription, DadsuAssur, Rib, Ebics, Aed, Paiement,
		EdiRequete, Dsn, Desaise,
		EaiXslOut_DADSU = Dadsu, EaiXslOut_DADSU_ASSUR = DadsuAssur, EdiDsnToEai = Dsn, EdiEdiRequeteToEai = EdiRequete,
		GenericToAttestationEmployeur = Aed, GenericToDadsInscription = DadsuInscription, GenericToEdiVat = Tva, NeutralOrAlter = Ducs,
		Portail = Tdfc, RibToIban = Rib, ijss_via_bv_individu_sage2 = Ijss, ttPaiement = Paiement,
		ijss_inscription_bv_individu_sage_to_htmlcomplet_portail_internet = IjssInscription,
		ijss_via_bv_individu_sage = ijss_via_bv_individu_sage2,
	}

	/// <summary>Login de connexion sur le portail ou sur un service.</summary>
	public interface EaiLogin : UbiTransactable
	{
		string SBMId { get; set; }
		string ServiceName { get; set; }
		string Login { get; set; }
		/// <summary>Le mot de passe en clair ; il est stocké chiffré dans Password avec sa graine Seed.</summary>
		string DecryptPassword { get; set; }
		string Seed { get; set; }
		UbiDate ExpirationDate { get; set; }
		bool KeepPassword { get; set; }
		string Password { get; set; }
		string User { get; set; }
		void ModifyPortalLogin(string loginName, string password, bool keepPassword);
		void ModifyLogin(string serviceName, string login, string pwd, bool keep);
		void ModifyEdiLogin(string customerCode);
	}

	/// <summary>Evénement du journal.</summary>
	public interface EaiEventLog : UbiTransactable
	{
		string SBMId { get; set; }
		EaiEventLogSeverityEnum Severity { get; set; }
		string CodeEvent { get; set; }
		string ItemIdentification { get; set; }
		string Service { get; set; }
		string Description { get; set; }
		UbiDate CreationDate { get; set; }
		UbiTime CreationTime { get; set; }
		bool IsArchive { get; set; }
		string SaveFolder { get; set; }
		DateTime CreationDateTime { get; }
	}

	/// <summary>Adresse e-mail à notifier pour un type de service.</summary>
	public interface EaiNotificationEMail : UbiTransactable
	{
		string SBMId { get; set; }
		string EMail { get; set; }
		Eai.Shell.Kernel.ServiceTypeEnum Type { get; set; }
		bool Persistent { get; set; }
		string IdentifiantRattachement { get; set; }
	}

	/// <summary>Paramètre clé / valeur.</summary>
	public interface EaiSetting : UbiTransactable
	{
		string Key { get; set; }
		string SettingValue { get; set; }
	}

	/// <summary>Option de catégorie (nom / valeur).</summary>
	public interface EaiCategoryOption : UbiTransactable
	{
		string Name { get; set; }
		string StringValue { get; set; }
		void Update(string Valeur);
	}

	/// <summary>Feuille de style téléchargée du portail, avec sa date d'expiration.</summary>
	public interface EaiXslTransform : UbiTransactable
	{
		EaiXslTransformTransformTypeEnum TransformType { get; set; }
		UbiDate ExpirationDate { get; set; }
	}

	/// <summary>Accès au portail : le proxy web à utiliser pour une adresse.</summary>
	public interface IEaiPortailSage
	{
		System.Net.IWebProxy GetWebProxy(string url);
	}

	/// <summary>Valeurs d'un certificat d'un magasin X509.</summary>
	public interface IEaiCertificatValue
	{
		byte[] Certificat { get; }
		System.Security.Cryptography.X509Certificates.StoreLocation LocationStore { get; set; }
		string Store { get; set; }
		bool HasPrivateKey { get; set; }
		string Issuer { get; set; }
		DateTime NotBefore { get; set; }
		DateTime NotAfter { get; set; }
		string SerialNumber { get; set; }
		string Subject { get; set; }
		string SignatureAlgorithm { get; set; }
		int Version { get; set; }
		string Handle { get; }
	}
}
