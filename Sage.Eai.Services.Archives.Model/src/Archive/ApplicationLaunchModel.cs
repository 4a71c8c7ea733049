/*
 * Declares the schema of the ApplicationLaunch table, building seven typed columns, two
 * single-column indexes and a secondary key on Identifiant in the constructor, then running the
 * user-code hook last. Collections are typed as UbiList<IApplicationLaunch>, display strings come
 * from ArchiveBaseStrings, and the registration key names the IApplicationLaunch interface. On an
 * upgrade from an old meta-model version, the class adds a row cleanup to the schema patch. The
 * framework first asks DefinesUserDefinedSchemaPatch whether a patch applies, and
 * UserDefinedSchemaPatch then decides which SQL to add.
 */
namespace Eai.Services.Archives.Model.Archive
{
  using System;
  using System.Collections.Generic;
  using System.Resources;
  using System.Collections;
  using Ubiquis.Kernel.Collections;
  using Ubiquis.Kernel.Core;
  using Ubiquis.Kernel.Expressions;
  using Ubiquis.Kernel.Meta;
  using Ubiquis.Kernel.Meta.Information;
  using Ubiquis.Kernel.Sql;

  /// <summary>
  /// Abstract, so a subclass supplies the type and name that the constructor passes to the base
  /// model, along with the fixed entity name.
  /// </summary>
  [Serializable]
  public abstract class ApplicationLaunchModel : Eai.Services.Archives.Model.Main.ArchivesTransactableModel
  {
    public readonly UbiProperty IdentifiantProperty;
    public readonly UbiProperty ApplicationNameProperty;
    public readonly UbiProperty ArchiveFolderProperty;
    public readonly UbiProperty ArchiveGraveurProperty;
    public readonly UbiProperty CodeApplicationProperty;
    public readonly UbiProperty VersionProperty;
    public readonly UbiProperty IsVisibleProperty;

    public readonly UbiIndex IdxApplicationNameIndex;
    public readonly UbiIndex IdxCodeApplicationIndex;

    /// <summary>
    /// Every schema member is a readonly field, so it can only be assigned here. Properties are
    /// created before the indexes and the secondary key because those take the property objects as
    /// arguments.
    /// </summary>
    protected ApplicationLaunchModel(UbiBaseWorld world, Type type, string name) : base(world, type, name, "ApplicationLaunch")
    {
      IdentifiantProperty = new UbiProperty(this, "Identifiant", "Identifiant", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      ApplicationNameProperty = new UbiProperty(this, "ApplicationName", "ApplicationName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      // ArchiveFolder is a memo column without the Mandatory flag, so a record can be saved with
      // no folder.
      ArchiveFolderProperty = new UbiProperty(this, "ArchiveFolder", "ArchiveFolder", UbiMemo.Domain.Make(true));
      ArchiveGraveurProperty = new UbiProperty(this, "ArchiveGraveur", "ArchiveGraveur", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None, false, true));
      CodeApplicationProperty = new UbiProperty(this, "CodeApplication", "CodeApplication", UbiString.Domain.Make(100, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      VersionProperty = new UbiProperty(this, "Version", "Version", UbiString.Domain.Make(20, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      IsVisibleProperty = new UbiProperty(this, "IsVisible", "IsVisible", UbiBoolean.DefaultDomain, UbiProperty.Flags.Mandatory);

      // Both indexes cover one column each and are built with the same option values, so names and
      // codes get matching index behaviour.
      IdxApplicationNameIndex = new UbiIndex(this, "IdxApplicationName", new UbiProperty[] {ApplicationNameProperty }, true, true, "", true);
      IdxCodeApplicationIndex = new UbiIndex(this, "IdxCodeApplication", new UbiProperty[] {CodeApplicationProperty }, true, true, "", true);

      // Identifiant becomes the secondary key; the other models in this namespace use this key to
      // look up rows by Identifiant.
      MakeSecondaryKey(new UbiProperty[] {IdentifiantProperty }, true);
      TableName = "ApplicationLaunch";

      // Called last, so any code placed in the hook sees every property, index, the key and
      // TableName already set.
      ConstructorUserCode();
    }

    /// <summary>
    /// The cast only succeeds if the base call returns the UbiList&lt;IApplicationLaunch&gt; built
    /// by the override below; any other collection type throws InvalidCastException.
    /// </summary>
    public UbiList<IApplicationLaunch> NewCollection()
    {
      return (UbiList<IApplicationLaunch>) base.NewCollection();
    }

    public override UbiCollection NewCollection(object[] contents, UbiExpression[] sortExpressions, int sortBits, object[] restrictingValues, bool readOnly)
    {
      return new UbiList<IApplicationLaunch>(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
    }

    protected override string GetDefaultRegistrationKey()
    {
      return "Eai.Services.Archives.Model.Archive.IApplicationLaunch";
    }

    public override ResourceManager GetResourceManager()
    {
      return ArchiveBaseStrings.ResourceManager;
    }

    /// <summary>
    /// The patch is declared for every source meta-model version up to and including 3, and for
    /// none above.
    /// </summary>
    protected override bool DefinesUserDefinedSchemaPatch(IUbiInformation fromInfo)
    {
      return fromInfo.BizlogMetaModelVersion <= 3;
    }

    /// <summary>
    /// Version 2 adds the DELETE command and version 3 adds nothing, even though it is declared.
    /// Version 4 never reaches this method, because DefinesUserDefinedSchemaPatch returns false for
    /// it.
    /// </summary>
    protected override void UserDefinedSchemaPatch(IUbiInformation fromInfo, UbiSqlConnection cnx, UbiCache cache, string tableName, IList<string> sqlCommands)
    {
      if (fromInfo.BizlogMetaModelVersion < 3)
      {
        // The table name comes from the caller, so the command targets whatever table is being
        // patched. Rows are removed when their Version column holds the string '15'.
        sqlCommands.Add("DELETE FROM " + tableName + " WHERE Version = '15'");
      }
    }

    private void ConstructorUserCode()
    {

    }
  }
}
