/*
 * Declares the schema of the ModelSummaryItem table, where each row is a labelled file entry under
 * a parent summary header. The IdentifiantPere column holds the parent's identifier. The
 * constructor links this column to IModelSummaryHeader.Identifiant through PropertyReferences, and
 * the ModelSummuryHeader object property resolves the parent through IModelSummaryHeader's
 * IdxSecondaryKey. Two indexes support lookups by parent and by parent plus label, and Identifiant
 * is the secondary key. Collections are typed as UbiList<IModelSummaryItem>, and resources come
 * from ArchiveBaseStrings.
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

  [Serializable]
  public abstract class ModelSummaryItemModel : Eai.Services.Archives.Model.Main.ArchivesTransactableModel
  {
    public readonly UbiProperty ModelSummaryProperty;
    public readonly UbiProperty IdentifiantProperty;
    public readonly UbiProperty LabelProperty;
    public readonly UbiProperty FileNameProperty;
    public readonly UbiProperty IdentifiantPereProperty;
    public readonly UbiProperty IsModifyProperty;
    public readonly UbiProperty ModelSummuryHeaderProperty;

    public readonly UbiIndex IdxSecondarySummuryItemIndex;
    public readonly UbiIndex LabelNameIndex;

    /// <summary>
    /// IdentifiantPere must exist before both indexes and the reference thunk that use it, so the
    /// order is properties, then indexes, then key and thunk.
    /// </summary>
    protected ModelSummaryItemModel(UbiBaseWorld world, Type type, string name) : base(world, type, name, "ModelSummaryItem")
    {
      // ModelSummary is optional, while every other stored column here is mandatory.
      ModelSummaryProperty = new UbiProperty(this, "ModelSummary", "modelSummary", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None, false, true));
      IdentifiantProperty = new UbiProperty(this, "Identifiant", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      LabelProperty = new UbiProperty(this, "Label", "Label", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      FileNameProperty = new UbiProperty(this, "FileName", "FileName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      IdentifiantPereProperty = new UbiProperty(this, "IdentifiantPere", "IdentifiantPere", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      // IsModify is a mandatory boolean, so every row carries an explicit true or false.
      IsModifyProperty = new UbiProperty(this, "IsModify", UbiBoolean.DefaultDomain, UbiProperty.Flags.Mandatory);
      // Looks up the header whose IdxSecondaryKey equals this row's IdentifiantPere. The property
      // is mandatory, so an item is expected to have a header.
      ModelSummuryHeaderProperty = new UbiProperty(this, "ModelSummuryHeader", UbiBaseObject.DefaultDomain, "IModelSummaryHeader.IdxSecondaryKey(IdentifiantPere)", UbiProperty.Flags.Mandatory);

      // Indexes the parent identifier alone, for listing all items of one header.
      IdxSecondarySummuryItemIndex = new UbiIndex(this, "IdxSecondarySummuryItem", new UbiProperty[] {IdentifiantPereProperty }, false, true, "", true);
      // The index is composite, with the parent first and the label second, so it serves lookups
      // of a label within one header.
      LabelNameIndex = new UbiIndex(this, "LabelName", new UbiProperty[] {IdentifiantPereProperty, LabelProperty }, false, true, "", true);

      MakeSecondaryKey(new UbiProperty[] {IdentifiantProperty }, true);
      // Declares that IdentifiantPere refers to IModelSummaryHeader.Identifiant, which matches the
      // lookup string on ModelSummuryHeaderProperty.
      IdentifiantPereProperty.PropertyReferences = new UbiPropertyThunk[] { new UbiPropertyThunk(WorldObject, "IModelSummaryHeader", "Identifiant") };
      TableName = "ModelSummaryItem";

      ConstructorUserCode();
    }

    /// <summary>
    /// The cast depends on the override below returning UbiList&lt;IModelSummaryItem&gt;; any other
    /// type throws InvalidCastException.
    /// </summary>
    public UbiList<IModelSummaryItem> NewCollection()
    {
      return (UbiList<IModelSummaryItem>) base.NewCollection();
    }

    public override UbiCollection NewCollection(object[] contents, UbiExpression[] sortExpressions, int sortBits, object[] restrictingValues, bool readOnly)
    {
      return new UbiList<IModelSummaryItem>(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
    }

    protected override string GetDefaultRegistrationKey()
    {
      return "Eai.Services.Archives.Model.Archive.IModelSummaryItem";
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
