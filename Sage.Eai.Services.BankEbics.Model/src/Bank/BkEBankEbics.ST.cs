using System;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Model.Main;
using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

namespace Eai.Services.BankEbics.Model.Bank
{
	/// <summary>
	/// Business interface of the BkEBankEbics objects.
	/// </summary>
	public interface BkEBankEbics : IBkEEbicsTransactable
	{
		string Nom { get; set; }
		string CodeBank { get; set; }
		string ContactBank { get; set; }
		BkEBankState StatusBank { get; set; }
		string UrlBank { get; set; }
		string HostID { get; set; }
		string UserID { get; set; }
		string PartnerID { get; set; }
		Guid? CertifE002 { get; set; }
		Guid? CertifX002 { get; set; }
		Guid? CertifBankE002 { get; set; }
		Guid? CertifA005 { get; set; }
		string OrderIDINI { get; set; }
		string OrderIDHIA { get; set; }
		string OrderIDHPB { get; set; }
		UbiTimestamp DateINI { get; set; }
		UbiTimestamp DateHIA { get; set; }
		string StatusLabelBank { get; }
		Guid? CertifBankX002 { get; set; }
		string OrderID { get; set; }
		Guid? CertifBankSsl { get; set; }
		string LibelleInitialisation { get; set; }
		bool RsaKey { get; set; }
		string PSR { get; set; }
		string LastError { get; set; }
		string CountryCode { get; set; }
		bool UseSSL3 { get; set; }
		string CertificatA005File { get; set; }
		bool SignatureExterne { get; set; }
		bool IsBankDataOkForInitialisation { get; }
		BkECertificatX509 CertificatX509_E002 { get; set; }
		BkECertificatX509 CertificatX509_X002 { get; set; }
		UbiList<BkEServiceBank> ServiceBank { get; }
		BkEServiceBank GetFromServiceBank(Guid identifiantBanque);
		BkECertificatX509 CertificatX509BankE002 { get; set; }
		BkECertificatX509 CertificatX509_A005 { get; set; }
		BkECertificatX509 CertificatX509BankX002 { get; set; }
		BkECertificatX509 CertificatX509_BankSSL { get; set; }
		UbiList<BkEParamOptionH003> ParamOptionH003 { get; }
		BkEParamOptionH003 GetFromParamOptionH003(Guid? instanceIdExternBank);
		UbiList<BkESignataire> Signataire { get; }
		BkEBankEbicsToSignataireLink AddSignataire(BkESignataire signataire);
		UbiList<BkEBankEbicsToSignataireLink> Links { get; }
		BkEBankEbicsToSignataireLink GetFromLinks( Guid targetSignataireInstanceId);
		BkEBankEbics UpdateBankEbicsCertificat(BkETypeCertificat type, BkECertificatX509 certificat);
		bool UpdateBankState(BkEBankState status);
		BkEBankEbics UpdateBankData(string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, BkEBankState status, BkECertificatX509 certifE002, BkECertificatX509 certifX002, BkECertificatX509 certifA005, BkECertificatX509 certifBankE002, BkECertificatX509 certifBankX002, string libelle, string countryCode);
		bool UpdateBankSignatureExterne(bool useSecurite, string fileName);
		BkEServiceBank CreateServiceBank(string nom, string typeFichier, string CheminFichier, string typeEbics, bool test, BkETypeSens mode, string mdpCode, bool print, BkETypeFichier tf, bool crlf, bool paramH003, int nbSignatures, bool AjoutCRLFCFonb);
		bool IncrementBankOrder();
		bool SetOrderIdBank(string ini, string hia, string hpb, string orderId, string orderPSR, bool useRSA, DateTime? dateIni, DateTime? dateHia, string countryCode, bool useSsl3);
		BkEServiceBank GetServiceByName(string nomService);
		Guid ClefPrimaire { get; }
	}

	/// <summary>
	/// Defines the meta model of the BkEBankEbics objects.
	/// </summary>
	[Serializable]
	public abstract class BkEBankEbicsModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty NomProperty;
		public readonly UbiProperty CodeBankProperty;
		public readonly UbiProperty ContactBankProperty;
		public readonly UbiProperty StatusBankProperty;
		public readonly UbiProperty UrlBankProperty;
		public readonly UbiProperty HostIDProperty;
		public readonly UbiProperty UserIDProperty;
		public readonly UbiProperty PartnerIDProperty;
		public readonly UbiProperty CertifE002Property;
		public readonly UbiProperty CertifX002Property;
		public readonly UbiProperty CertifBankE002Property;
		public readonly UbiProperty CertifA005Property;
		public readonly UbiProperty OrderIDINIProperty;
		public readonly UbiProperty OrderIDHIAProperty;
		public readonly UbiProperty OrderIDHPBProperty;
		public readonly UbiProperty DateINIProperty;
		public readonly UbiProperty DateHIAProperty;
		public readonly UbiProperty CertifBankX002Property;
		public readonly UbiProperty OrderIDProperty;
		public readonly UbiProperty CertifBankSslProperty;
		public readonly UbiProperty LibelleInitialisationProperty;
		public readonly UbiProperty RsaKeyProperty;
		public readonly UbiProperty PSRProperty;
		public readonly UbiProperty LastErrorProperty;
		public readonly UbiProperty CountryCodeProperty;
		public readonly UbiProperty UseSSL3Property;
		public readonly UbiProperty CertificatA005FileProperty;
		public readonly UbiProperty SignatureExterneProperty;
		public readonly UbiProperty CertificatX509_E002Property;
		public readonly UbiProperty CertificatX509_X002Property;
		public readonly UbiProperty ServiceBankProperty;
		public readonly UbiProperty CertificatX509BankE002Property;
		public readonly UbiProperty CertificatX509_A005Property;
		public readonly UbiProperty CertificatX509BankX002Property;
		public readonly UbiProperty CertificatX509_BankSSLProperty;
		public readonly UbiProperty ParamOptionH003Property;
		public readonly UbiProperty LinksProperty;
		public readonly UbiIndex BankNameIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkEBankEbics).FullName; }

		protected BkEBankEbicsModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkEBankEbics")
		{
			NomProperty = new UbiProperty(this, "Nom", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			CodeBankProperty = new UbiProperty(this, "CodeBank", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ContactBankProperty = new UbiProperty(this, "ContactBank", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			StatusBankProperty = new UbiProperty(this, "StatusBank", UbiCSharpEnumDomain.MakeDomain(typeof(BkEBankState), false), UbiProperty.Flags.NOT_NULL);
			UrlBankProperty = new UbiProperty(this, "UrlBank", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			HostIDProperty = new UbiProperty(this, "HostID", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			UserIDProperty = new UbiProperty(this, "UserID", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			PartnerIDProperty = new UbiProperty(this, "PartnerID", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			CertifE002Property = new UbiProperty(this, "CertifE002", new UbiValueDomain(typeof(Guid), true));
			CertifX002Property = new UbiProperty(this, "CertifX002", new UbiValueDomain(typeof(Guid), true));
			CertifBankE002Property = new UbiProperty(this, "CertifBankE002", new UbiValueDomain(typeof(Guid), true));
			CertifA005Property = new UbiProperty(this, "CertifA005", new UbiValueDomain(typeof(Guid), true));
			OrderIDINIProperty = new UbiProperty(this, "OrderIDINI", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			OrderIDHIAProperty = new UbiProperty(this, "OrderIDHIA", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			OrderIDHPBProperty = new UbiProperty(this, "OrderIDHPB", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DateINIProperty = new UbiProperty(this, "DateINI", UbiTimestamp.DefaultDomain);
			DateHIAProperty = new UbiProperty(this, "DateHIA", UbiTimestamp.DefaultDomain);
			CertifBankX002Property = new UbiProperty(this, "CertifBankX002", new UbiValueDomain(typeof(Guid), true));
			OrderIDProperty = new UbiProperty(this, "OrderID", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			CertifBankSslProperty = new UbiProperty(this, "CertifBankSsl", new UbiValueDomain(typeof(Guid), true));
			LibelleInitialisationProperty = new UbiProperty(this, "LibelleInitialisation", UbiMemo.Domain.Make(true));
			RsaKeyProperty = new UbiProperty(this, "RsaKey", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			PSRProperty = new UbiProperty(this, "PSR", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			LastErrorProperty = new UbiProperty(this, "LastError", UbiMemo.Domain.Make(true));
			CountryCodeProperty = new UbiProperty(this, "CountryCode", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			UseSSL3Property = new UbiProperty(this, "UseSSL3", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			CertificatA005FileProperty = new UbiProperty(this, "CertificatA005File", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SignatureExterneProperty = new UbiProperty(this, "SignatureExterne", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			CertificatX509_E002Property = new UbiProperty(this, "CertificatX509_E002", UbiBaseObject.DefaultDomain, "BkECertificatX509.IdxPrimaryKey(CertifE002)");
			CertificatX509_X002Property = new UbiProperty(this, "CertificatX509_X002", UbiBaseObject.DefaultDomain, "BkECertificatX509.IdxPrimaryKey(CertifX002)");
			ServiceBankProperty = new UbiProperty(this, "ServiceBank", UbiCollection.DefaultDomain, "BkEServiceBank.LienBanque(InstanceId)");
			CertificatX509BankE002Property = new UbiProperty(this, "CertificatX509BankE002", UbiBaseObject.DefaultDomain, "BkECertificatX509.IdxPrimaryKey(CertifBankE002)");
			CertificatX509_A005Property = new UbiProperty(this, "CertificatX509_A005", UbiBaseObject.DefaultDomain, "BkECertificatX509.IdxPrimaryKey(CertifA005)");
			CertificatX509BankX002Property = new UbiProperty(this, "CertificatX509BankX002", UbiBaseObject.DefaultDomain, "BkECertificatX509.IdxPrimaryKey(CertifBankX002)");
			CertificatX509_BankSSLProperty = new UbiProperty(this, "CertificatX509_BankSSL", UbiBaseObject.DefaultDomain, "BkECertificatX509.IdxPrimaryKey(CertifBankSsl)");
			ParamOptionH003Property = new UbiProperty(this, "ParamOptionH003", UbiCollection.DefaultDomain, "BkEParamOptionH003.ParamH003VersBank(InstanceId)");
			LinksProperty = new UbiProperty(this, "Links", UbiCollection.DefaultDomain, "BkEBankEbicsToSignataireLink.IdxSecondaryKey(InstanceId)");
			BankNameIndex = new UbiIndex(this, "BankName", new UbiProperty[] { NomProperty }, true, false, "", false);
			TableName = "BkEBankEbics";
		}
	}
}
