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
	/// Business interface of the BkEBankEbicsToSignataireLink objects.
	/// </summary>
	public interface BkEBankEbicsToSignataireLink : IBkEEbicsTransactable
	{
		Guid SourceBankEbicsInstanceId { get; set; }
		Guid TargetSignataireInstanceId { get; set; }
		string UserID { get; set; }
		BkEBankState StatusSignataire { get; set; }
		string OrderINI { get; set; }
		string OrderHIA { get; set; }
		string OrderHPB { get; set; }
		string OrderTransfert { get; set; }
		Guid ClefPrimaire { get; }
		string NomBanque { get; }
		string CodeBanque { get; }
		BkESignataire LinkToSignataire { get; }
		BkEBankEbics LinkToBankEbics { get; }
		void Modify(string userId, BkEBankState state, string orderIni, string orderHia, string orderHpb, string orderTransfert, BkECertificatX509 certificatX002, BkECertificatX509 certificatE002);
		void ChangeStatus(BkEBankState status, string orderINI, string orderHIA, string orderHPB, string orderTransfert);
	}

	/// <summary>
	/// Defines the meta model of the BkEBankEbicsToSignataireLink objects.
	/// </summary>
	[Serializable]
	public abstract class BkEBankEbicsToSignataireLinkModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty SourceBankEbicsInstanceIdProperty;
		public readonly UbiProperty TargetSignataireInstanceIdProperty;
		public readonly UbiProperty UserIDProperty;
		public readonly UbiProperty StatusSignataireProperty;
		public readonly UbiProperty OrderINIProperty;
		public readonly UbiProperty OrderHIAProperty;
		public readonly UbiProperty OrderHPBProperty;
		public readonly UbiProperty OrderTransfertProperty;
		public readonly UbiProperty LinkToSignataireProperty;
		public readonly UbiProperty LinkToBankEbicsProperty;
		public readonly UbiIndex BySignataireIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkEBankEbicsToSignataireLink).FullName; }

		protected BkEBankEbicsToSignataireLinkModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkEBankEbicsToSignataireLink")
		{
			SourceBankEbicsInstanceIdProperty = new UbiProperty(this, "SourceBankEbicsInstanceId", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			TargetSignataireInstanceIdProperty = new UbiProperty(this, "TargetSignataireInstanceId", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			UserIDProperty = new UbiProperty(this, "UserID", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			StatusSignataireProperty = new UbiProperty(this, "StatusSignataire", UbiCSharpEnumDomain.MakeDomain(typeof(BkEBankState), false), UbiProperty.Flags.NOT_NULL);
			OrderINIProperty = new UbiProperty(this, "OrderINI", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			OrderHIAProperty = new UbiProperty(this, "OrderHIA", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			OrderHPBProperty = new UbiProperty(this, "OrderHPB", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			OrderTransfertProperty = new UbiProperty(this, "OrderTransfert", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			LinkToSignataireProperty = new UbiProperty(this, "LinkToSignataire", UbiBaseObject.DefaultDomain, "BkESignataire.IdxPrimaryKey(TargetSignataireInstanceId)");
			LinkToBankEbicsProperty = new UbiProperty(this, "LinkToBankEbics", UbiBaseObject.DefaultDomain, "BkEBankEbics.IdxPrimaryKey(SourceBankEbicsInstanceId)");
			MakeSecondaryKey(new UbiProperty[] { SourceBankEbicsInstanceIdProperty, TargetSignataireInstanceIdProperty }, true);
			BySignataireIndex = new UbiIndex(this, "BySignataire", new UbiProperty[] { TargetSignataireInstanceIdProperty, SourceBankEbicsInstanceIdProperty }, false, false, "", false);
			TableName = "BkEBankEbicsToSignataireLink";
		}
	}
}
