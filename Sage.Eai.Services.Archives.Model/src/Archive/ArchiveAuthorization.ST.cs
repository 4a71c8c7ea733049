/*--------------------------------------------------------------------------*\

             File automatically generated - DO NOT EDIT MANUALLY !

\*--------------------------------------------------------------------------*/
namespace Eai.Services.Archives.Model.Archive
{
	using System.Resources;

	using Ubiquis.Kernel.Core;
	using Ubiquis.Kernel.Domains;
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.Meta;

	[System.Serializable]
	public abstract class ArchiveAuthorizationModel :
		Eai.Services.Archives.Model.Main.ArchivesTransactableModel
	{
		public readonly UbiProperty AuthorizationInfoProperty;
		public readonly UbiProperty PortalLoginProperty;
		public readonly UbiProperty OperationKeyProperty;
		public readonly UbiProperty SeedProperty;
		public readonly UbiProperty AuthorizationStampProperty;
		public readonly UbiProperty ArchiveIdProperty;
		public readonly UbiProperty PortalNameProperty;
		public readonly UbiProperty ArchiveKeyProperty;
		public readonly UbiProperty StatusProperty;

		protected ArchiveAuthorizationModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name) :
		base (world, type, name, "ArchiveAuthorization")
		{
			AuthorizationInfoProperty = new UbiProperty(this, "AuthorizationInfo", "AuthorizationInfo", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			PortalLoginProperty = new UbiProperty(this, "PortalLogin", "PortalLogin", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			OperationKeyProperty = new UbiProperty(this, "OperationKey", "OperationKey", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			SeedProperty = new UbiProperty(this, "Seed", "Seed", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			AuthorizationStampProperty = new UbiProperty(this, "AuthorizationStamp", "AuthorizationStamp", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			ArchiveIdProperty = new UbiProperty(this, "ArchiveId", "ArchiveId", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			PortalNameProperty = new UbiProperty(this, "PortalName", "PortalName", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			ArchiveKeyProperty = new UbiProperty(this, "ArchiveKey", "ArchiveKey", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			StatusProperty = new UbiProperty(this, "Status", "Status", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			MakeSecondaryKey(new UbiProperty[]{ SeedProperty }, true);
			TableName = "ArchiveAuthorization";
			ConstructorUserCode();
		}

		public UbiList<IArchiveAuthorization> NewCollection()
		{
			return (UbiList<IArchiveAuthorization>)(object)base.NewCollection();
		}

		public override UbiCollection NewCollection(
			object[] contents,
			Ubiquis.Kernel.Expressions.UbiExpression[] sortExpressions,
			int sortBits,
			object[] restrictingValues,
			bool readOnly)
		{
			return new
				UbiList<IArchiveAuthorization>
				(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
		}

		protected override string GetDefaultRegistrationKey()
		{
			return "Eai.Services.Archives.Model.Archive.IArchiveAuthorization";
		}

		public override ResourceManager GetResourceManager()
		{
			return ArchiveBaseStrings.ResourceManager;
		}

		#region Users zone

		private void ConstructorUserCode()
		{
		}

		#endregion

	} // Class ArchiveAuthorizationModel
} // Namespace
