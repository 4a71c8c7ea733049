namespace Eai.Services.Declarations.Model.Declaration
{
	using System.Resources;

	using Ubiquis.Kernel.Core;
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.DateTime;
	using Ubiquis.Kernel.Meta;
	using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

	[System.Serializable]
	public abstract class EdiAuthorizationModel :
		Eai.Services.Declarations.Model.Main.EdiDeclTransactableModel
	{
		public readonly UbiProperty SBMIdProperty;
		public readonly UbiProperty DeclarationStampProperty;
		public readonly UbiProperty PortalLoginProperty;
		public readonly UbiProperty PortalNameProperty;
		public readonly UbiProperty MD5KeyProperty;
		public readonly UbiProperty AuthenticationMethodProperty;
		public readonly UbiProperty OperationKeyProperty;
		public readonly UbiProperty SeedProperty;
		public readonly UbiProperty DeclarationUrlProperty;
		public readonly UbiProperty TrackingUrlProperty;
		public readonly UbiProperty DeclarationSBMIdProperty;
		public readonly UbiProperty CustomerCodeProperty;
		public readonly UbiProperty PseudoProperty;
		public readonly UbiIndex AuthDeclIndex;

		protected EdiAuthorizationModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name) :
		base (world, type, name, "EdiAuthorization")
		{
			SBMIdProperty = new UbiProperty(this, "SBMId", "SBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			DeclarationStampProperty = new UbiProperty(this, "DeclarationStamp", "DeclarationStamp", UbiTimestamp.DefaultDomain);
			PortalLoginProperty = new UbiProperty(this, "PortalLogin", "PortalLogin", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			PortalNameProperty = new UbiProperty(this, "PortalName", "PortalName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			MD5KeyProperty = new UbiProperty(this, "MD5Key", "MD5Key", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			AuthenticationMethodProperty = new UbiProperty(this, "AuthenticationMethod", "AuthenticationMethod", UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Declarations.Protocol.AuthenticationMethod), false), UbiProperty.Flags.NOT_NULL);
			OperationKeyProperty = new UbiProperty(this, "OperationKey", "OperationKey", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SeedProperty = new UbiProperty(this, "Seed", "Seed", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DeclarationUrlProperty = new UbiProperty(this, "DeclarationUrl", "DeclarationUrl", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TrackingUrlProperty = new UbiProperty(this, "TrackingUrl", "TrackingUrl", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DeclarationSBMIdProperty = new UbiProperty(this, "DeclarationSBMId", "DeclarationSBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			CustomerCodeProperty = new UbiProperty(this, "CustomerCode", "CustomerCode", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			PseudoProperty = new UbiProperty(this, "Pseudo", "Pseudo", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			MakeSecondaryKey(new UbiProperty[]{ SBMIdProperty }, true);
			AuthDeclIndex = new UbiIndex(this, "AuthDecl", new UbiProperty[]{ DeclarationSBMIdProperty }, false, false, "", false);
			TableName = "EdiAuthorization";
		}

		public new UbiList<EdiAuthorization> NewCollection()
		{
			return (UbiList<EdiAuthorization>)(object)base.NewCollection();
		}

		public override UbiCollection NewCollection(
			object[] contents,
			Ubiquis.Kernel.Expressions.UbiExpression[] sortExpressions,
			int sortBits,
			object[] restrictingValues,
			bool readOnly)
		{
			return new
				UbiList<EdiAuthorization>
				(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
		}

		protected override string GetDefaultRegistrationKey()
		{
			return "Eai.Services.Declarations.Model.Declaration.EdiAuthorization";
		}

	} // Class EdiAuthorizationModel
} // Namespace
