namespace Eai.Services.Declarations.Model.Declaration
{
	using System.Resources;

	using Ubiquis.Kernel.Core;
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.DateTime;
	using Ubiquis.Kernel.Meta;
	using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

	[System.Serializable]
	public abstract class EdiDeclarationVisuelModel :
		Eai.Services.Declarations.Model.Main.EdiDeclTransactableModel
	{
		public readonly UbiProperty SBMidProperty;
		public readonly UbiProperty LabelProperty;
		public readonly UbiProperty IsExpandedProperty;
		public readonly UbiProperty LastModificationStampProperty;

		protected EdiDeclarationVisuelModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name) :
		base (world, type, name, "EdiDeclarationVisuel")
		{
			SBMidProperty = new UbiProperty(this, "SBMid", "SBMid", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			LabelProperty = new UbiProperty(this, "Label", "Label", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IsExpandedProperty = new UbiProperty(this, "IsExpanded", "IsExpanded", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			LastModificationStampProperty = new UbiProperty(this, "LastModificationStamp", "LastModificationStamp", UbiTimestamp.DefaultDomain);
			MakeSecondaryKey(new UbiProperty[]{ SBMidProperty }, true);
			TableName = "EdiDeclarationVisuel";
		}

		public new UbiList<EdiDeclarationVisuel> NewCollection()
		{
			return (UbiList<EdiDeclarationVisuel>)(object)base.NewCollection();
		}

		public override UbiCollection NewCollection(
			object[] contents,
			Ubiquis.Kernel.Expressions.UbiExpression[] sortExpressions,
			int sortBits,
			object[] restrictingValues,
			bool readOnly)
		{
			return new
				UbiList<EdiDeclarationVisuel>
				(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
		}

		protected override string GetDefaultRegistrationKey()
		{
			return "Eai.Services.Declarations.Model.Declaration.EdiDeclarationVisuel";
		}

	} // Class EdiDeclarationVisuelModel
} // Namespace
