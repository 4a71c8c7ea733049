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
	/// Business interface of the BkESignataire objects.
	/// </summary>
	public interface BkESignataire : IBkEEbicsTransactable
	{
		string Label { get; set; }
		string SerialNumberCert { get; set; }
		bool IsRealCertificat { get; set; }
		string Utilisateur { get; set; }
		UbiTimestamp DateExpiration { get; set; }
		string OrganismeCertificateur { get; set; }
		string CertificatA005File { get; set; }
		UbiList<BkEBankEbics> BankEbics { get; }
		BkEBankEbicsToSignataireLink AddBankEbics(BkEBankEbics bankEbics);
		UbiList<BkEBankEbicsToSignataireLink> LinkBanks { get; }
		BkEBankEbicsToSignataireLink GetFromLinkBanks(Guid sourceBankEbicsInstanceId);
		UbiList<BkEServiceBank> ServiceBank { get; }
		BkERegleDeSignature AddServiceBank(BkEServiceBank serviceBank);
		UbiList<BkERegleDeSignature> ReglesDeSignature { get; }
		BkERegleDeSignature GetFromReglesDeSignature(Guid idSignataire1, Guid idService);
		void ModifyCertificat( String CN,String SN,String Expir,String Authorite, String certificatA005File);
		Guid ClefPrimaire { get; }
	}

	/// <summary>
	/// Defines the meta model of the BkESignataire objects.
	/// </summary>
	[Serializable]
	public abstract class BkESignataireModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty LabelProperty;
		public readonly UbiProperty SerialNumberCertProperty;
		public readonly UbiProperty IsRealCertificatProperty;
		public readonly UbiProperty UtilisateurProperty;
		public readonly UbiProperty DateExpirationProperty;
		public readonly UbiProperty OrganismeCertificateurProperty;
		public readonly UbiProperty CertificatA005FileProperty;
		public readonly UbiProperty LinkBanksProperty;
		public readonly UbiProperty ReglesDeSignatureProperty;
		public readonly UbiIndex SignataireBySerialNumberIndex;
		public readonly UbiIndex SignataireNameIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkESignataire).FullName; }

		protected BkESignataireModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkESignataire")
		{
			LabelProperty = new UbiProperty(this, "Label", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SerialNumberCertProperty = new UbiProperty(this, "SerialNumberCert", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IsRealCertificatProperty = new UbiProperty(this, "IsRealCertificat", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			UtilisateurProperty = new UbiProperty(this, "Utilisateur", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DateExpirationProperty = new UbiProperty(this, "DateExpiration", UbiTimestamp.DefaultDomain);
			OrganismeCertificateurProperty = new UbiProperty(this, "OrganismeCertificateur", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			CertificatA005FileProperty = new UbiProperty(this, "CertificatA005File", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			LinkBanksProperty = new UbiProperty(this, "LinkBanks", UbiCollection.DefaultDomain, "BkEBankEbicsToSignataireLink.BySignataire(InstanceId)");
			ReglesDeSignatureProperty = new UbiProperty(this, "ReglesDeSignature", UbiCollection.DefaultDomain, "BkERegleDeSignature.BySignataire(InstanceId)");
			SignataireBySerialNumberIndex = new UbiIndex(this, "SignataireBySerialNumber", new UbiProperty[] { SerialNumberCertProperty }, false, false, "", false);
			SignataireNameIndex = new UbiIndex(this, "SignataireName", new UbiProperty[] { UtilisateurProperty }, false, false, "", false);
			TableName = "BkESignataire";
		}
	}
}
