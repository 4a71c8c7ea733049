/*
 * Describes the persistent "Archive" record type as metadata. The constructor builds one
 * UbiProperty per field, each with a value domain (bounded strings, memos, enums, a boolean,
 * timestamps). It then declares a secondary key on Identifiant, links Identifiant and
 * IdentifiantModelToc to properties of IArchiveSummaryItem and IModelSummaryHeader, and maps the
 * type to the "Archive" table. The InstanceId primary key comes from ArchivesTransactableModel,
 * which receives "Archive" as its external name. Collections of this type are typed as
 * UbiList<IArchive>, and messages resolve through the ArchiveBaseStrings resources.
 */
using System;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Expressions;
using Eai.Services.Archives.Model.Main;
using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;


namespace Eai.Services.Archives.Model.Archive
{
	/// <summary>
	/// Defines the meta model of type ArchiveModel.
	/// ArchiveModel are object types to implement for ubisurf GUI.
	/// </summary>
	[Serializable]
	public abstract class ArchiveModel : ArchivesTransactableModel 
	{
	
		#region Properties

		/// <summary>
		/// Each of these readonly fields is assigned exactly once, in the constructor. Adding a
		/// property therefore means adding both a field here and its creation call there.
		/// </summary>
		public readonly UbiProperty	SourceDataProperty;
		public readonly UbiProperty	StatusLabelProperty;
		public readonly UbiProperty	PeriodBeginProperty;
		public readonly UbiProperty	PeriodeEndProperty;
		public readonly UbiProperty	IdentifiantProperty;
		public readonly UbiProperty	CommentaireProperty;
		public readonly UbiProperty	SourceArchiveProperty;
		public readonly UbiProperty	TargetArchiveProperty;
		public readonly UbiProperty	StatusProperty;
		public readonly UbiProperty	IdFromOtherProperty;
		public readonly UbiProperty	SerialNumberProperty;
		public readonly UbiProperty	CodeAppProperty;
		public readonly UbiProperty	FileTableOfContentsProperty;
		public readonly UbiProperty	IdentifiantModelTocProperty;
		public readonly UbiProperty	SocieteProperty;
		public readonly UbiProperty	TypePeriodProperty;
		public readonly UbiProperty	FileSaveProperty;
		public readonly UbiProperty	IsArchiveProperty;
		public readonly UbiProperty	VersionProperty;
		public readonly UbiProperty	SiretProperty;
		/// <summary>
		/// Remote collection resolved through the IdxSecondaryArchiveItem index of
		/// IArchiveSummaryItem, keyed by this record's Identifiant.
		/// </summary>
		public readonly UbiProperty	ArchiveSummuryItemProperty;
		/// <summary>
		/// Hierarchical link to one IModelSummaryHeader, found through its IdxSecondaryKey using
		/// this record's IdentifiantModelToc. Its domain is named by a type-name string.
		/// </summary>
		public readonly UbiProperty	ModelSummuryHeaderProperty;
		
		#endregion 
		
		#region Attributes
		
		#endregion
		
		#region Class User Code
		/// <summary>
		/// Hides the base parameterless method rather than overriding it. The cast assumes the base
		/// returns the UbiList&lt;IArchive&gt; that the override below builds. Any other collection
		/// type makes the cast throw InvalidCastException.
		/// </summary>
		public UbiList<IArchive> NewCollection()
		{
			return (UbiList<IArchive>)base.NewCollection();
		}
		
		/// <summary>
		/// Always builds a typed UbiList&lt;IArchive&gt; owned by this model. Contents, sort
		/// expressions, sort bits, restricting values and the read-only flag are passed through
		/// unchanged.
		/// </summary>
		public override UbiCollection NewCollection(object[] contents,
													UbiExpression[] sortExpressions,
													int sortBits,
													object[] restrictingValues,
													bool readOnly)
		{
			return new UbiList<IArchive>(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
		}

		/// <summary>
		/// The key is the full name of the IArchive interface, not the name of this model type.
		/// </summary>
		protected override string GetDefaultRegistrationKey()
		{
			return typeof(IArchive).FullName;
		}

		#region Message management
		
		/// <summary>
		/// Messages for this type come from the same ArchiveBaseStrings resources that
		/// ArchiveCapabilities uses for AuthorizationPortalName.
		/// </summary>
		public override System.Resources.ResourceManager GetResourceManager()
		{
			return ArchiveBaseStrings.ResourceManager;
		}
		#endregion
		
		#endregion
		
		#region Constructors
		
		/// <summary>
		/// Empty hook, run as the constructor's last step, once every property, key, reference and
		/// the table name are in place.
		/// </summary>
		private void ConstructorUserCode()
		{
		}
		

		
		/// <summary>
		/// The base constructor runs first and creates InstanceId as the primary key. Every
		/// property must then exist before the key and reference setup below uses it. The
		/// properties passed UbiProperty.Flags.NOT_NULL are StatusLabel, Identifiant, Status,
		/// CodeApp, TypePeriod, IsArchive and the two stamps. The other plain properties carry no
		/// flag. CreationStampProperty and ModificationStampProperty are inherited members, not
		/// fields of this class, but are assigned here. FileTableOfContents is the only property
		/// whose second name argument differs from the first, and only in letter case.
		/// </summary>
		protected ArchiveModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "Archive") 
		{
	// creation of variable 'SourceDataProperty'
			SourceDataProperty = new UbiProperty(this, "SourceData", "SourceData", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.LETTERS_LENGTH, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'StatusLabelProperty'
			StatusLabelProperty = new UbiProperty(this, "StatusLabel", "StatusLabel", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE),
			UbiProperty.Flags.NOT_NULL);
			// creation of variable 'PeriodBeginProperty'
			PeriodBeginProperty = new UbiProperty(this, "PeriodBegin", "PeriodBegin", UbiString.Domain.Make(20, UbiString.Domain.CmpEnum.LETTERS_LENGTH, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'PeriodeEndProperty'
			PeriodeEndProperty = new UbiProperty(this, "PeriodeEnd", "PeriodeEnd", UbiString.Domain.Make(20, UbiString.Domain.CmpEnum.LETTERS_LENGTH, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'IdentifiantProperty'
			IdentifiantProperty = new UbiProperty(this, "Identifiant", "Identifiant", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE),
			UbiProperty.Flags.NOT_NULL);
			// creation of variable 'CommentaireProperty'
			CommentaireProperty = new UbiProperty(this, "Commentaire", "Commentaire", UbiMemo.Domain.Make(true));
			// creation of variable 'SourceArchiveProperty'
			SourceArchiveProperty = new UbiProperty(this, "SourceArchive", "SourceArchive", UbiMemo.Domain.Make(true));
			// creation of variable 'TargetArchiveProperty'
			TargetArchiveProperty = new UbiProperty(this, "TargetArchive", "TargetArchive", UbiMemo.Domain.Make(true));
			// creation of variable 'StatusProperty'
			StatusProperty = new UbiProperty(this, "Status", "Status", UbiCSharpEnumDomain.MakeDomain(typeof(ArchiveState), false), UbiProperty.Flags.NOT_NULL);
			// creation of variable 'IdFromOtherProperty'
			IdFromOtherProperty = new UbiProperty(this, "IdFromOther", "IdFromOther", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'SerialNumberProperty'
			SerialNumberProperty = new UbiProperty(this, "SerialNumber", "SerialNumber", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'CodeAppProperty'
			CodeAppProperty = new UbiProperty(this, "CodeApp", "CodeApp", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE),
			UbiProperty.Flags.NOT_NULL);
			// creation of variable 'FileTableOfContentsProperty'
			FileTableOfContentsProperty = new UbiProperty(this, "FileTableOfContents", "fileTableOfContents", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'IdentifiantModelTocProperty'
			IdentifiantModelTocProperty = new UbiProperty(this, "IdentifiantModelToc", "IdentifiantModelToc", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'SocieteProperty'
			SocieteProperty = new UbiProperty(this, "Societe", "Societe", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'TypePeriodProperty'
			TypePeriodProperty = new UbiProperty(this, "TypePeriod", "TypePeriod", UbiCSharpEnumDomain.MakeDomain(typeof(TypePeriode), false), UbiProperty.Flags.NOT_NULL);
			// creation of variable 'FileSaveProperty'
			FileSaveProperty = new UbiProperty(this, "FileSave", "FileSave", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// creation of variable 'IsArchiveProperty'
			IsArchiveProperty = new UbiProperty(this, "IsArchive", "IsArchive", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			// creation of variable 'VersionProperty'
			VersionProperty = new UbiProperty(this, "Version", "Version", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
	
			//	creation of variable 'CreationStampProperty'
			CreationStampProperty = new UbiProperty(this, "CreationStamp", UbiTimestamp.NotNullableDomain, UbiProperty.Flags.NOT_NULL);
			//	creation of variable 'ModificationStampProperty'
			ModificationStampProperty = new UbiProperty(this, "ModificationStamp", UbiTimestamp.NotNullableDomain, UbiProperty.Flags.NOT_NULL);
			// creation of variable 'SiretProperty'
			SiretProperty = new UbiProperty(this, "Siret", UbiString.Domain.Make(30, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			// variable ArchiveSummuryItem_P
			ArchiveSummuryItemProperty = new UbiProperty(this, "ArchiveSummuryItem", UbiCollection.DefaultDomain, "IArchiveSummaryItem.IdxSecondaryArchiveItem(Identifiant)", UbiProperty.Flags.REMOTE);
			// variable ModelSummuryHeader_P
			ModelSummuryHeaderProperty = new UbiProperty(this, "ModelSummuryHeader", new UbiDomainThunk("Eai.Services.Archives.Model.Archive.IModelSummaryHeader"),  "IModelSummaryHeader.IdxSecondaryKey(IdentifiantModelToc)", UbiProperty.Flags.IS_HIERARCHICAL);
			// Declares a secondary key made of Identifiant alone. It has to follow the property
			// block because it uses IdentifiantProperty. The two reference assignments after it
			// tie Identifiant to IArchiveSummaryItem.IdentifiantArchive and IdentifiantModelToc to
			// IModelSummaryHeader.Identifiant. These mirror the index expressions of the
			// collection and hierarchical properties above.
			MakeSecondaryKey(new UbiProperty[] {
					IdentifiantProperty
				},
			  true
			);
			// property : 'Identifiant'
			IdentifiantProperty.PropertyReferences = new UbiPropertyThunk[] {new UbiPropertyThunk(WorldObject,"IArchiveSummaryItem", "IdentifiantArchive")};
			// property : 'IdentifiantModelToc'
			IdentifiantModelTocProperty.PropertyReferences = new UbiPropertyThunk[] {new UbiPropertyThunk(WorldObject,"IModelSummaryHeader", "Identifiant")};

			// Same value as the external name passed to the base constructor.
			TableName = "Archive";
			// Pairs with the CreationStamp and ModificationStamp properties created above.
			SupportsSystemTimestamps = true;

			// Runs last so the hook sees the fully configured model.
			ConstructorUserCode();
		}
		
		#endregion
		
	} // class ArchiveModel
} // namespace Eai.Services.Archives.Model.Archive
