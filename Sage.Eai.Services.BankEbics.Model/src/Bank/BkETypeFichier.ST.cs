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
	/// Business interface of the BkETypeFichier objects.
	/// </summary>
	public interface BkETypeFichier : IBkEEbicsTransactable
	{
		string Libelle { get; set; }
		string LabelEbics { get; set; }
		string NomMdp { get; set; }
		string LabelCFonb { get; set; }
		string CodeBic { get; set; }
		bool Sens { get; set; }
		BkENormeTypeFichierEnum TypeNorme { get; set; }
		string Nommage { get; set; }
		string TypeFichier { get; set; }
		void Update(string nommage, string nomMdp, string typeFichier);
	}

	/// <summary>
	/// Defines the meta model of the BkETypeFichier objects.
	/// </summary>
	[Serializable]
	public abstract class BkETypeFichierModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty LibelleProperty;
		public readonly UbiProperty LabelEbicsProperty;
		public readonly UbiProperty NomMdpProperty;
		public readonly UbiProperty LabelCFonbProperty;
		public readonly UbiProperty CodeBicProperty;
		public readonly UbiProperty SensProperty;
		public readonly UbiProperty TypeNormeProperty;
		public readonly UbiProperty NommageProperty;
		public readonly UbiProperty TypeFichierProperty;
		public readonly UbiIndex TypeByCodeBicIndex;
		public readonly UbiIndex LabelEbicsIndex;
		public readonly UbiIndex LabelCFonbIndex;
		public readonly UbiIndex TypeEbicsCFonbBicIndex;
		public readonly UbiIndex TypeFichierParNormeIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkETypeFichier).FullName; }

		protected BkETypeFichierModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkETypeFichier")
		{
			LibelleProperty = new UbiProperty(this, "Libelle", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			LabelEbicsProperty = new UbiProperty(this, "LabelEbics", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NomMdpProperty = new UbiProperty(this, "NomMdp", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			LabelCFonbProperty = new UbiProperty(this, "LabelCFonb", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			CodeBicProperty = new UbiProperty(this, "CodeBic", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SensProperty = new UbiProperty(this, "Sens", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			TypeNormeProperty = new UbiProperty(this, "TypeNorme", UbiCSharpEnumDomain.MakeDomain(typeof(BkENormeTypeFichierEnum), false), UbiProperty.Flags.NOT_NULL);
			NommageProperty = new UbiProperty(this, "Nommage", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TypeFichierProperty = new UbiProperty(this, "TypeFichier", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TypeByCodeBicIndex = new UbiIndex(this, "TypeByCodeBic", new UbiProperty[] { CodeBicProperty }, false, false, "", false);
			LabelEbicsIndex = new UbiIndex(this, "LabelEbics", new UbiProperty[] { LabelEbicsProperty }, false, false, "", false);
			LabelCFonbIndex = new UbiIndex(this, "LabelCFonb", new UbiProperty[] { LabelCFonbProperty }, false, false, "", false);
			TypeEbicsCFonbBicIndex = new UbiIndex(this, "TypeEbicsCFonbBic", new UbiProperty[] { CodeBicProperty, LabelEbicsProperty, LabelCFonbProperty }, false, false, "", false);
			TypeFichierParNormeIndex = new UbiIndex(this, "TypeFichierParNorme", new UbiProperty[] { TypeNormeProperty }, false, false, "", false);
			TableName = "BkETypeFichier";
		}
	}
}
