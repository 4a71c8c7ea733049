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
	/// Business interface of the BkERegleDeSignature objects.
	/// </summary>
	public interface BkERegleDeSignature : IBkEEbicsTransactable
	{
		Guid IdService { get; set; }
		Guid IdSignataire1 { get; set; }
		string Montant { get; set; }
		Guid? IdSignataire2 { get; set; }
		BkESignataire Signataire1 { get; }
		BkEServiceBank ServiceBank { get; }
		BkESignataire Signataire2 { get; set; }
	}

	/// <summary>
	/// Defines the meta model of the BkERegleDeSignature objects.
	/// </summary>
	[Serializable]
	public abstract class BkERegleDeSignatureModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty IdServiceProperty;
		public readonly UbiProperty IdSignataire1Property;
		public readonly UbiProperty MontantProperty;
		public readonly UbiProperty IdSignataire2Property;
		public readonly UbiProperty Signataire1Property;
		public readonly UbiProperty ServiceBankProperty;
		public readonly UbiProperty Signataire2Property;
		public readonly UbiIndex BySignataireIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkERegleDeSignature).FullName; }

		protected BkERegleDeSignatureModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkERegleDeSignature")
		{
			IdServiceProperty = new UbiProperty(this, "IdService", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			IdSignataire1Property = new UbiProperty(this, "IdSignataire1", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			MontantProperty = new UbiProperty(this, "Montant", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IdSignataire2Property = new UbiProperty(this, "IdSignataire2", new UbiValueDomain(typeof(Guid), true));
			Signataire1Property = new UbiProperty(this, "Signataire1", UbiBaseObject.DefaultDomain, "BkESignataire.IdxPrimaryKey(IdSignataire1)");
			ServiceBankProperty = new UbiProperty(this, "ServiceBank", UbiBaseObject.DefaultDomain, "BkEServiceBank.IdxPrimaryKey(IdService)");
			Signataire2Property = new UbiProperty(this, "Signataire2", UbiBaseObject.DefaultDomain, "BkESignataire.IdxPrimaryKey(IdSignataire2)");
			MakeSecondaryKey(new UbiProperty[] { IdServiceProperty, IdSignataire1Property, IdSignataire2Property }, true);
			BySignataireIndex = new UbiIndex(this, "BySignataire", new UbiProperty[] { IdSignataire1Property, IdServiceProperty }, false, false, "", false);
			TableName = "BkERegleDeSignature";
		}
	}
}
