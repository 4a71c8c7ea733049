/*
 * Declares the schema of the EMailResultat table: five columns, with an e-mail address, a
 * TypeEmail enum value and an application code and label, plus a secondary key on Identifiant.
 * There is no index besides that key and no reference to another entity. The constructor sets the
 * table name and then runs the user-code hook. Collections are typed as UbiList<IEMailResultat>,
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
  using Ubiquis.Kernel.Domains;

  [Serializable]
  public abstract class EMailResultatModel : Eai.Services.Archives.Model.Main.ArchivesTransactableModel
  {
    public readonly UbiProperty IdentifiantProperty;
    public readonly UbiProperty EmailProperty;
    public readonly UbiProperty TypeProperty;
    public readonly UbiProperty ApplicationCodeProperty;
    public readonly UbiProperty LibelleApplicationProperty;

    /// <summary>
    /// The properties are built first because MakeSecondaryKey takes the Identifiant property
    /// object; the hook runs after TableName is set.
    /// </summary>
    protected EMailResultatModel(UbiBaseWorld world, Type type, string name) : base(world, type, name, "EMailResultat")
    {
      IdentifiantProperty = new UbiProperty(this, "Identifiant", "Identifiant", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      EmailProperty = new UbiProperty(this, "Email", "Email", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      // Type only accepts values of the TypeEmail enum.
      TypeProperty = new UbiProperty(this, "Type", "Type", UbiCSharpEnum.Domain.MakeDomain(typeof(TypeEmail), false), UbiProperty.Flags.Mandatory);
      ApplicationCodeProperty = new UbiProperty(this, "ApplicationCode", "ApplicationCode", UbiString.Domain.Make(32, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None), UbiProperty.Flags.Mandatory);
      // LibelleApplication is the only optional column here. It uses the constructor overload
      // without the second name string.
      LibelleApplicationProperty = new UbiProperty(this, "LibelleApplication", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.Sensitive, UbiString.Domain.CharConstraintEnum.None, false, true));

      MakeSecondaryKey(new UbiProperty[] {IdentifiantProperty }, true);
      TableName = "EMailResultat";

      ConstructorUserCode();
    }

    /// <summary>
    /// The cast succeeds only if the collection is the UbiList&lt;IEMailResultat&gt; built by the
    /// override below; otherwise it throws InvalidCastException.
    /// </summary>
    public UbiList<IEMailResultat> NewCollection()
    {
      return (UbiList<IEMailResultat>) base.NewCollection();
    }

    public override UbiCollection NewCollection(object[] contents, UbiExpression[] sortExpressions, int sortBits, object[] restrictingValues, bool readOnly)
    {
      return new UbiList<IEMailResultat>(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
    }

    protected override string GetDefaultRegistrationKey()
    {
      return "Eai.Services.Archives.Model.Archive.IEMailResultat";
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
