namespace Eai.Services.Declarations.Model.Declaration
{
	using System.Resources;

	using Ubiquis.Kernel.Core;
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.DateTime;
	using Ubiquis.Kernel.Meta;
	using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

	[System.Serializable]
	public abstract class EdiTvaOgaUsedModel :
		Eai.Services.Declarations.Model.Main.EdiDeclTransactableModel
	{
		public readonly UbiProperty SBMIdProperty;
		public readonly UbiProperty SirenClientProperty;
		public readonly UbiProperty NumeroOgaProperty;
		public readonly UbiProperty NomProperty;
		public readonly UbiProperty VoieProperty;
		public readonly UbiProperty NumeroVoieProperty;
		public readonly UbiProperty VilleProperty;
		public readonly UbiProperty CodePostalProperty;
		public readonly UbiProperty SirenOgaProperty;
		public readonly UbiProperty ReferenceInterneProperty;
		public readonly UbiIndex RefClientIndex;

		protected EdiTvaOgaUsedModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name) :
		base (world, type, name, "EdiTvaOgaUsed")
		{
			SBMIdProperty = new UbiProperty(this, "SBMId", "SBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			SirenClientProperty = new UbiProperty(this, "SirenClient", "SirenClient", UbiString.Domain.Make(14, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NumeroOgaProperty = new UbiProperty(this, "NumeroOga", "NumeroOga", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NomProperty = new UbiProperty(this, "Nom", "Nom", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			VoieProperty = new UbiProperty(this, "Voie", "Voie", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NumeroVoieProperty = new UbiProperty(this, "NumeroVoie", "NumeroVoie", UbiString.Domain.Make(16, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			VilleProperty = new UbiProperty(this, "Ville", "Ville", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			CodePostalProperty = new UbiProperty(this, "CodePostal", "CodePostal", UbiString.Domain.Make(16, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SirenOgaProperty = new UbiProperty(this, "SirenOga", "SirenOga", UbiString.Domain.Make(14, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ReferenceInterneProperty = new UbiProperty(this, "ReferenceInterne", "ReferenceInterne", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			MakeSecondaryKey(new UbiProperty[]{ SBMIdProperty }, true);
			RefClientIndex = new UbiIndex(this, "RefClient", new UbiProperty[]{ SirenClientProperty }, false, false, "", false);
			TableName = "EdiTvaOgaUsed";
		}

		public new UbiList<EdiTvaOgaUsed> NewCollection()
		{
			return (UbiList<EdiTvaOgaUsed>)(object)base.NewCollection();
		}

		public override UbiCollection NewCollection(
			object[] contents,
			Ubiquis.Kernel.Expressions.UbiExpression[] sortExpressions,
			int sortBits,
			object[] restrictingValues,
			bool readOnly)
		{
			return new
				UbiList<EdiTvaOgaUsed>
				(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
		}

		protected override string GetDefaultRegistrationKey()
		{
			return "Eai.Services.Declarations.Model.Declaration.EdiTvaOgaUsed";
		}

	} // Class EdiTvaOgaUsedModel
} // Namespace
