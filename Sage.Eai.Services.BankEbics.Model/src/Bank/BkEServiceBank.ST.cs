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
	/// Business interface of the BkEServiceBank objects.
	/// </summary>
	public interface BkEServiceBank : IBkEEbicsTransactable
	{
		string NomService { get; set; }
		string CheminFichier { get; set; }
		BkETypeSens Mode { get; set; }
		string TypeService { get; set; }
		Guid IdentifiantBanque { get; set; }
		string TypeEbics { get; set; }
		bool Test { get; set; }
		string NomMdp { get; set; }
		bool PrintAfterTransmis { get; set; }
		Guid? InstanceIdTypeFichier { get; set; }
		bool IsSupCRLF { get; set; }
		bool ParamOptionH003Enable { get; set; }
		bool IsEmptyFile { get; }
		bool IsFileExist { get; }
		int NbSignaturesReel { get; }
		bool AddCrLF { get; set; }
		bool AddCrLfCFonb { get; set; }
		UbiList<BkESessionService> SessionService { get; }
		BkESessionService GetFromSessionService(Guid instanceService);
		BkETypeFichier TypeFichier { get; set; }
		UbiList<BkEParamOptionH003> ParamOptionH003 { get; }
		BkEParamOptionH003 GetFromParamOptionH003(Guid? instanceIdExternService);
		UbiList<BkESignataire> Signataire { get; }
		BkERegleDeSignature AddSignataire(BkESignataire signataire);
		UbiList<BkERegleDeSignature> ReglesDeSignature { get; }
		BkERegleDeSignature GetFromReglesDeSignature(Guid idSignataire1, Guid? idSignataire2);
		BkEBankEbics BankEbics { get; set; }
		BkEServiceBank UpdateServiceBank(string nom, string typeFichier, string CheminFichier, string typeEbics, bool test, BkETypeSens mode, string mdpCode, bool print, BkETypeFichier tf, bool crlf, bool paramH003, bool AjoutCRLF);
		BkERegleDeSignature CreateLinkToSignataire(BkESignataire signataire1, BkESignataire signataire2, string montant);
		bool DeleteRegle(Guid instanceIdRegle);
		BkERegleDeSignature ModifyRegle(BkERegleDeSignature regle, BkESignataire signataire1, BkESignataire signataire2, string montant);
		string BankName { get; }
		BkEBankState BankState { get; }
		Guid ClefPrimaire { get; }
	}

	/// <summary>
	/// Defines the meta model of the BkEServiceBank objects.
	/// </summary>
	[Serializable]
	public abstract class BkEServiceBankModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty NomServiceProperty;
		public readonly UbiProperty CheminFichierProperty;
		public readonly UbiProperty ModeProperty;
		public readonly UbiProperty TypeServiceProperty;
		public readonly UbiProperty IdentifiantBanqueProperty;
		public readonly UbiProperty TypeEbicsProperty;
		public readonly UbiProperty TestProperty;
		public readonly UbiProperty NomMdpProperty;
		public readonly UbiProperty PrintAfterTransmisProperty;
		public readonly UbiProperty InstanceIdTypeFichierProperty;
		public readonly UbiProperty IsSupCRLFProperty;
		public readonly UbiProperty ParamOptionH003EnableProperty;
		public readonly UbiProperty AddCrLFProperty;
		public readonly UbiProperty AddCrLfCFonbProperty;
		public readonly UbiProperty SessionServiceProperty;
		public readonly UbiProperty TypeFichierProperty;
		public readonly UbiProperty ParamOptionH003Property;
		public readonly UbiProperty ReglesDeSignatureProperty;
		public readonly UbiProperty BankEbicsProperty;
		public readonly UbiIndex LienBanqueIndex;
		public readonly UbiIndex ServiceByTypeIndex;
		public readonly UbiIndex ServiceByFileIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkEServiceBank).FullName; }

		protected BkEServiceBankModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkEServiceBank")
		{
			NomServiceProperty = new UbiProperty(this, "NomService", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			CheminFichierProperty = new UbiProperty(this, "CheminFichier", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ModeProperty = new UbiProperty(this, "Mode", UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeSens), false), UbiProperty.Flags.NOT_NULL);
			TypeServiceProperty = new UbiProperty(this, "TypeService", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IdentifiantBanqueProperty = new UbiProperty(this, "IdentifiantBanque", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			TypeEbicsProperty = new UbiProperty(this, "TypeEbics", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TestProperty = new UbiProperty(this, "Test", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			NomMdpProperty = new UbiProperty(this, "NomMdp", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			PrintAfterTransmisProperty = new UbiProperty(this, "PrintAfterTransmis", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			InstanceIdTypeFichierProperty = new UbiProperty(this, "InstanceIdTypeFichier", new UbiValueDomain(typeof(Guid), true));
			IsSupCRLFProperty = new UbiProperty(this, "IsSupCRLF", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			ParamOptionH003EnableProperty = new UbiProperty(this, "ParamOptionH003Enable", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			AddCrLFProperty = new UbiProperty(this, "AddCrLF", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			AddCrLfCFonbProperty = new UbiProperty(this, "AddCrLfCFonb", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			SessionServiceProperty = new UbiProperty(this, "SessionService", UbiCollection.DefaultDomain, "BkESessionService.GetByIndexSessionServiceService(InstanceId)");
			TypeFichierProperty = new UbiProperty(this, "TypeFichier", UbiBaseObject.DefaultDomain, "BkETypeFichier.IdxPrimaryKey(InstanceIdTypeFichier)");
			ParamOptionH003Property = new UbiProperty(this, "ParamOptionH003", UbiCollection.DefaultDomain, "BkEParamOptionH003.ParamH003VersService(InstanceId)");
			ReglesDeSignatureProperty = new UbiProperty(this, "ReglesDeSignature", UbiCollection.DefaultDomain, "BkERegleDeSignature.IdxSecondaryKey(InstanceId)");
			BankEbicsProperty = new UbiProperty(this, "BankEbics", UbiBaseObject.DefaultDomain, "BkEBankEbics.IdxPrimaryKey(IdentifiantBanque)");
			LienBanqueIndex = new UbiIndex(this, "LienBanque", new UbiProperty[] { IdentifiantBanqueProperty }, false, false, "", false);
			ServiceByTypeIndex = new UbiIndex(this, "ServiceByType", new UbiProperty[] { NomMdpProperty }, false, false, "", false);
			ServiceByFileIndex = new UbiIndex(this, "ServiceByFile", new UbiProperty[] { CheminFichierProperty }, false, false, "", false);
			TableName = "BkEServiceBank";
		}
	}
}
