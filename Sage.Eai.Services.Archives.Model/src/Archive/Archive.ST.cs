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
	public abstract class ModelSummaryHeaderModel :
		Eai.Services.Archives.Model.Main.ArchivesTransactableModel
	{
		public readonly UbiProperty IdentifiantProperty;
		public readonly UbiProperty NameProperty;
		public readonly UbiProperty TypeHeaderProperty;
		public readonly UbiProperty CodeApplicationProperty;
		public readonly UbiProperty VersionProperty;
		public readonly UbiProperty DateCreationProperty;
		public readonly UbiProperty SubNameProperty;
		public readonly UbiProperty TypePeriodProperty;
		public readonly UbiProperty ModelSummuryItemProperty;

		protected ModelSummaryHeaderModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name) :
		base (world, type, name, "ModelSummaryHeader")
		{
			IdentifiantProperty = new UbiProperty(this, "Identifiant", "Identifiant", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			NameProperty = new UbiProperty(this, "Name", "Name", UbiString.Domain.Make(255, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			TypeHeaderProperty = new UbiProperty(this, "TypeHeader", "TypeHeader", UbiCSharpEnum.Domain.MakeDomain(typeof(SummaryHeaderType), false), ((UbiProperty.Flags)(1)));
			CodeApplicationProperty = new UbiProperty(this, "CodeApplication", "CodeApplication", UbiString.Domain.Make(64, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			VersionProperty = new UbiProperty(this, "Version", "Version", UbiString.Domain.Make(20, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			DateCreationProperty = new UbiProperty(this, "DateCreation", "DateCreation", UbiString.Domain.Make(20, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			SubNameProperty = new UbiProperty(this, "SubName", "SubName", UbiString.Domain.Make(100, ((UbiString.Domain.CmpEnum)((2))), ((UbiString.Domain.CharConstraintEnum)((0)))), ((UbiProperty.Flags)(1)));
			TypePeriodProperty = new UbiProperty(this, "TypePeriod", "TypePeriod", UbiCSharpEnum.Domain.MakeDomain(typeof(TypePeriode), false), ((UbiProperty.Flags)(1)));
			ModelSummuryItemProperty = new UbiProperty(this, "ModelSummuryItem", UbiCollection.DefaultDomain, "IModelSummaryItem.IdxSecondarySummuryItem(Identifiant)", ((UbiProperty.Flags)(4)));
			MakeSecondaryKey(new UbiProperty[]{ IdentifiantProperty }, true);
			IdentifiantProperty.PropertyReferences = new UbiPropertyThunk[]{
				new UbiPropertyThunk(this.WorldObject, "IModelSummaryItem", "IdentifiantPere"), 
				new UbiPropertyThunk(this.WorldObject, "IArchive", "IdentifiantModelToc")};
			TableName = "ModelSummaryHeader";
			ConstructorUserCode();
		}

		public UbiList<IModelSummaryHeader> NewCollection()
		{
			return (UbiList<IModelSummaryHeader>)(object)base.NewCollection();
		}

		public override UbiCollection NewCollection(
			object[] contents,
			Ubiquis.Kernel.Expressions.UbiExpression[] sortExpressions,
			int sortBits,
			object[] restrictingValues,
			bool readOnly)
		{
			return new
				UbiList<IModelSummaryHeader>
				(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
		}

		protected override string GetDefaultRegistrationKey()
		{
			return "Eai.Services.Archives.Model.Archive.IModelSummaryHeader";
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

	} // Class ModelSummaryHeaderModel
} // Namespace
