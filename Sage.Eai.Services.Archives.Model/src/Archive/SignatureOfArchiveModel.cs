/*
 * Declares the schema of the SignatureOfArchive table: a row's own Identifiant, the
 * IdentifiantArchive it belongs to, and a mandatory signature string of up to 128 characters. The
 * constructor makes Identifiant the secondary key, sets the table name and then runs the user-code
 * hook. Unlike ArchiveSummaryItemModel, this class declares no index, no PropertyReferences and no
 * object property for IdentifiantArchive. Collections are typed as UbiList<ISignatureOfArchive>,
 * and resources come from ArchiveBaseStrings.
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
  public abstract class SignatureOfArchiveModel : Eai.Services.Archives.Model.Main.ArchivesTransactableModel
  {
    public readonly UbiProperty IdentifiantProperty;
    public readonly UbiProperty IdentifiantArchiveProperty;
    public readonly UbiProperty SignatureProperty;

    protected SignatureOfArchiveModel(UbiBaseWorld world, Type type, string name) : base(world, type, name, "SignatureOfArchive")
    {
      // Identifiant carries NoLockCheck in addition to Mandatory; the other columns here are only
      // Mandatory.
      IdentifiantProperty = new UbiProperty(this, "Identifiant", "Identifiant", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory | UbiProperty.Flags.NoLockCheck);
      // Holds the archive identifier as a plain string. Nothing in this model links it to IArchive
      // or indexes it.
      IdentifiantArchiveProperty = new UbiProperty(this, "IdentifiantArchive", "IdentifiantArchive", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      SignatureProperty = new UbiProperty(this, "Signature", "Signature", UbiString.Domain.Make(128, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);

      // The secondary key is Identifiant, not IdentifiantArchive, so lookups by key find a
      // signature row by its own identifier.
      MakeSecondaryKey(new UbiProperty[] {IdentifiantProperty }, true);
      TableName = "SignatureOfArchive";

      ConstructorUserCode();
    }

    /// <summary>
    /// The cast succeeds only when the collection is the UbiList&lt;ISignatureOfArchive&gt; created
    /// by the override below; otherwise it throws InvalidCastException.
    /// </summary>
    public UbiList<ISignatureOfArchive> NewCollection()
    {
      return (UbiList<ISignatureOfArchive>) base.NewCollection();
    }

    public override UbiCollection NewCollection(object[] contents, UbiExpression[] sortExpressions, int sortBits, object[] restrictingValues, bool readOnly)
    {
      return new UbiList<ISignatureOfArchive>(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
    }

    protected override string GetDefaultRegistrationKey()
    {
      return "Eai.Services.Archives.Model.Archive.ISignatureOfArchive";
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
