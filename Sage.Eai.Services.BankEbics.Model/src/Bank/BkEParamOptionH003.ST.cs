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
	/// Business interface of the BkEParamOptionH003 objects.
	/// </summary>
	public interface BkEParamOptionH003 : IBkEEbicsTransactable
	{
		string Nom { get; set; }
		string Valeur { get; set; }
		int Ordre { get; set; }
		BkETypeParamOptionH003Valeur TypeDonnee { get; set; }
		Guid? InstanceIdExternBank { get; set; }
		BkETypeParamOptionH003Relation TypeInstanceExtern { get; set; }
		Guid? InstanceIdExternService { get; set; }
		BkETypeParamOptionH003Reference StockageDonnee { get; set; }
		BkEBankEbics Bank { get; set; }
		BkEServiceBank ServiceBank { get; set; }
		Guid ClefPrimaire { get; }
	}

	/// <summary>
	/// Defines the meta model of the BkEParamOptionH003 objects.
	/// </summary>
	[Serializable]
	public abstract class BkEParamOptionH003Model : BkEEbicsTransactableModel
	{
		public readonly UbiProperty NomProperty;
		public readonly UbiProperty ValeurProperty;
		public readonly UbiProperty OrdreProperty;
		public readonly UbiProperty TypeDonneeProperty;
		public readonly UbiProperty InstanceIdExternBankProperty;
		public readonly UbiProperty TypeInstanceExternProperty;
		public readonly UbiProperty InstanceIdExternServiceProperty;
		public readonly UbiProperty StockageDonneeProperty;
		public readonly UbiProperty BankProperty;
		public readonly UbiProperty ServiceBankProperty;
		public readonly UbiIndex ParamH003VersBankIndex;
		public readonly UbiIndex ParamH003VersServiceIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkEParamOptionH003).FullName; }

		protected BkEParamOptionH003Model(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkEParamOptionH003")
		{
			NomProperty = new UbiProperty(this, "Nom", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ValeurProperty = new UbiProperty(this, "Valeur", UbiMemo.Domain.Make(true));
			OrdreProperty = new UbiProperty(this, "Ordre", new UbiValueDomain(typeof(int), false), UbiProperty.Flags.NOT_NULL);
			TypeDonneeProperty = new UbiProperty(this, "TypeDonnee", UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeParamOptionH003Valeur), false), UbiProperty.Flags.NOT_NULL);
			InstanceIdExternBankProperty = new UbiProperty(this, "InstanceIdExternBank", new UbiValueDomain(typeof(Guid), true));
			TypeInstanceExternProperty = new UbiProperty(this, "TypeInstanceExtern", UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeParamOptionH003Relation), false), UbiProperty.Flags.NOT_NULL);
			InstanceIdExternServiceProperty = new UbiProperty(this, "InstanceIdExternService", new UbiValueDomain(typeof(Guid), true));
			StockageDonneeProperty = new UbiProperty(this, "StockageDonnee", UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeParamOptionH003Reference), false), UbiProperty.Flags.NOT_NULL);
			BankProperty = new UbiProperty(this, "Bank", UbiBaseObject.DefaultDomain, "BkEBankEbics.IdxPrimaryKey(InstanceIdExternBank)");
			ServiceBankProperty = new UbiProperty(this, "ServiceBank", UbiBaseObject.DefaultDomain, "BkEServiceBank.IdxPrimaryKey(InstanceIdExternService)");
			ParamH003VersBankIndex = new UbiIndex(this, "ParamH003VersBank", new UbiProperty[] { InstanceIdExternBankProperty }, false, false, "", false);
			ParamH003VersServiceIndex = new UbiIndex(this, "ParamH003VersService", new UbiProperty[] { InstanceIdExternServiceProperty }, false, false, "", false);
			TableName = "BkEParamOptionH003";
		}
	}
}
