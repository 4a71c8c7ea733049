/*
 * Declares the schema of the ArchiveSummaryItem table, where each row records a file entry that
 * belongs to an archive. The IdentifiantArchive column carries the parent's identifier. The
 * constructor ties this column to IArchive.Identifiant through PropertyReferences and exposes the
 * parent itself through the Archive object property, which is resolved by looking up IArchive's
 * IdxSecondaryKey. The constructor also defines two lookup indexes, makes Identifiant the
 * secondary key, and sets the table name before the user-code hook runs. Collections are typed as
 * UbiList<IArchiveSummaryItem>, and resources come from ArchiveBaseStrings.
 */
namespace Eai.Services.Archives.Model.Archive
{
  using System;
  using System.Resources;
  using Ubiquis.Kernel.Collections;
  using Ubiquis.Kernel.Core;
  using Ubiquis.Kernel.Expressions;
  using Ubiquis.Kernel.Meta;
  using Ubiquis.Kernel.Meta.Information;
  using Ubiquis.Kernel.Sql;
  using Ubiquis.Kernel.Domains;

  [Serializable]
  public abstract class ArchiveSummaryItemModel : Eai.Services.Archives.Model.Main.ArchivesTransactableModel
  {
    public readonly UbiProperty IdentifiantProperty;
    public readonly UbiProperty CheckFileProperty;
    public readonly UbiProperty FileNameProperty;
    public readonly UbiProperty IdentifiantArchiveProperty;
    public readonly UbiProperty LabelProperty;
    public readonly UbiProperty ModelSummaryProperty;
    public readonly UbiProperty IdentifiantModelItemTocProperty;
    public readonly UbiProperty ItemStateProperty;
    /// <summary>
    /// Holds the parent archive object rather than a stored string, and is derived from
    /// IdentifiantArchive.
    /// </summary>
    public readonly UbiProperty ArchiveProperty;

    public readonly UbiIndex IdxSecondaryArchiveItemIndex;
    public readonly UbiIndex IdxSecondaryFileNameIndex;

    /// <summary>
    /// The properties must exist before the indexes, the key and the reference thunk that use them.
    /// ConstructorUserCode runs last, so it sees the complete schema.
    /// </summary>
    protected ArchiveSummaryItemModel(UbiBaseWorld world, Type type, string name) : base(world, type, name, "ArchiveSummaryItem")
    {
      IdentifiantProperty = new UbiProperty(this, "Identifiant", "Identifiant", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      // CheckFile and ModelSummary are optional strings without the Mandatory flag; the extra
      // false and true arguments set domain options that differ from the mandatory columns.
      CheckFileProperty = new UbiProperty(this, "CheckFile", "CheckFile", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None, false, true));
      FileNameProperty = new UbiProperty(this, "FileName", "FileName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      IdentifiantArchiveProperty = new UbiProperty(this, "IdentifiantArchive", "IdentifiantArchive", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      LabelProperty = new UbiProperty(this, "Label", "Label", UbiMemo.Domain.Make(true));
      ModelSummaryProperty = new UbiProperty(this, "ModelSummary", "ModelSummary", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None, false, true));
      IdentifiantModelItemTocProperty = new UbiProperty(this, "IdentifiantModelItemToc", "IdentifiantModelItemToc", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      // ItemState only accepts values of the ArchiveItem enum, and it is mandatory, so every row
      // has a state.
      ItemStateProperty = new UbiProperty(this, "ItemState", "ItemState", UbiCSharpEnum.Domain.MakeDomain(typeof(ArchiveItem), false), UbiProperty.Flags.Mandatory);
      // The string names the lookup: the IArchive whose IdxSecondaryKey equals this row's
      // IdentifiantArchive value. It is mandatory, so a row is expected to point at an existing
      // archive.
      ArchiveProperty = new UbiProperty(this, "Archive", UbiBaseObject.DefaultDomain, "IArchive.IdxSecondaryKey(IdentifiantArchive)", UbiProperty.Flags.Mandatory);

      // Indexes the parent identifier, so all items of one archive can be found by
      // IdentifiantArchive. It is built with the same options as the FileName index.
      IdxSecondaryArchiveItemIndex = new UbiIndex(this, "IdxSecondaryArchiveItem", new UbiProperty[] {IdentifiantArchiveProperty }, false, true, "", true);
      IdxSecondaryFileNameIndex = new UbiIndex(this, "IdxSecondaryFileName", new UbiProperty[] {FileNameProperty }, false, true, "", true);

      // Identifiant is this row's own secondary key, separate from IdentifiantArchive, which
      // identifies the parent.
      MakeSecondaryKey(new UbiProperty[] {IdentifiantProperty }, true);
      // Assigned after the property is created, this declares that IdentifiantArchive refers to
      // the Identifiant column of IArchive, which matches the lookup used by ArchiveProperty.
      IdentifiantArchiveProperty.PropertyReferences = new UbiPropertyThunk[] { new UbiPropertyThunk(WorldObject, "IArchive", "Identifiant") };
      TableName = "ArchiveSummaryItem";

      ConstructorUserCode();
    }

    /// <summary>
    /// The cast relies on the override below producing UbiList&lt;IArchiveSummaryItem&gt;; any
    /// other collection type throws InvalidCastException.
    /// </summary>
    public UbiList<IArchiveSummaryItem> NewCollection()
    {
      return (UbiList<IArchiveSummaryItem>) base.NewCollection();
    }

    public override UbiCollection NewCollection(object[] contents, UbiExpression[] sortExpressions, int sortBits, object[] restrictingValues, bool readOnly)
    {
      return new UbiList<IArchiveSummaryItem>(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
    }

    protected override string GetDefaultRegistrationKey()
    {
      return "Eai.Services.Archives.Model.Archive.IArchiveSummaryItem";
    }

    public override ResourceManager GetResourceManager()
    {
      return ArchiveBaseStrings.ResourceManager;
    }

    private void ConstructorUserCode()
    {

    }
  }
}
