/*
 * Holds one EBICS signer: each property reads or writes a value stored by the base object under a
 * property definition from the signer model, so the class has no fields of its own. The nested
 * Factory creates instances through NewInstance, and the private Model and FactoryContext
 * accessors cast the factory back to the signer types. Bank links and signature rules can be read
 * two ways: as link collections, or as indirect collections of the objects at the other end of
 * each link. The lookup methods search model indexes by signer id and a second id.
 * ModifyCertificat passes its arguments to a private method that sets all certificate fields
 * inside one transaction scope.
 */
using System;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.DateTime;
using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;

namespace Eai.Services.BankEbics.Bizlog.Bank
{
[Serializable()]public sealed class BkESignataireObject : BkEEbicsObject, BkESignataire, IBkEEbicsTransactable
{

  #region Factory

  [Serializable()] public sealed class Factory : BkESignataireModel {

    /// <summary>
    /// Gives the base model the object type and the name "BkESignataire"; the context is created
    /// after the base constructor, because it needs this finished model.
    /// </summary>
    internal Factory(BkEModel model): base(model,typeof(BkESignataireObject ), "BkESignataire" ){
      Context = new FactoryContext(this);
    }

    public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext
    {
      internal FactoryContext(BkESignataireModel model) : base(model) {
        FactoryContextConstructorUserCode();
      }

      /// <summary>
      /// Hides the base Model with the signer model type; the cast holds because the only
      /// constructor takes a BkESignataireModel.
      /// </summary>
      public new BkESignataireModel Model {
        get { return (BkESignataireModel)base.Model; }
      }

      private void FactoryContextConstructorUserCode() {
      }
    }

    public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
      return new BkESignataireObject(this, mainManager);
    }
  }
  #endregion

  #region Constructor

  /// <summary>
  /// Private, so instances can only be created through Factory.NewInstance.
  /// </summary>
  private BkESignataireObject(BkESignataireModel model, UbiMainManager mainManager): base(model, mainManager) {
    ConstructorUserCode();
  }
  #endregion

  #region properties

  public string Label {
    get { return StringPropertyValue(Model.LabelProperty); }
    set { SetStringPropertyValue(Model.LabelProperty, value); }
  }

  public string SerialNumberCert {
    get { return StringPropertyValue(Model.SerialNumberCertProperty); }
    set { SetStringPropertyValue(Model.SerialNumberCertProperty, value); }
  }

  public bool IsRealCertificat {
    get { return BooleanPropertyValue(Model.IsRealCertificatProperty); }
    set { SetBooleanPropertyValue(Model.IsRealCertificatProperty, value); }
  }

  public string Utilisateur {
    get { return StringPropertyValue(Model.UtilisateurProperty); }
    set { SetStringPropertyValue(Model.UtilisateurProperty, value); }
  }

  public UbiTimestamp DateExpiration {
    get { return TimestampPropertyValue(Model.DateExpirationProperty); }
    set { SetTimestampPropertyValue(Model.DateExpirationProperty, value); }
  }

  public string OrganismeCertificateur {
    get { return StringPropertyValue(Model.OrganismeCertificateurProperty); }
    set { SetStringPropertyValue(Model.OrganismeCertificateurProperty, value); }
  }

  public string CertificatA005File {
    get { return StringPropertyValue(Model.CertificatA005FileProperty); }
    set { SetStringPropertyValue(Model.CertificatA005FileProperty, value); }
  }
  /// <summary>
  /// Returns the bank objects at the far end of LinkBanks, not the link records; the cast through
  /// object turns the kernel list into a typed list.
  /// </summary>
  public UbiList<BkEBankEbics> BankEbics {
    get { return (UbiList<BkEBankEbics>)(object)GetIndirectCollection(Model.LinkBanksProperty, true, null, null, null); }
  }

  /// <summary>
  /// Only creates and fills the link with the two instance ids; the link is returned to the caller
  /// and is not added to LinkBanks here.
  /// </summary>
  public BkEBankEbicsToSignataireLink AddBankEbics(BkEBankEbics bankEbics) {
    BkEBankEbicsToSignataireLink link = MainManager.BankManager.CreateBankEbicsToSignataireLink();
    link.TargetSignataireInstanceId = InstanceId;
    link.SourceBankEbicsInstanceId = bankEbics.InstanceId; 
    return link;
  }
  public UbiList<BkEBankEbicsToSignataireLink> LinkBanks {
    get { return (UbiList<BkEBankEbicsToSignataireLink>)(object)CollectionPropertyValue(Model.LinkBanksProperty); }
  }

  /// <summary>
  /// Searches the link index with this signer's InstanceId and the given bank id, and returns the
  /// first entry that matches.
  /// </summary>
  public BkEBankEbicsToSignataireLink GetFromLinkBanks(Guid sourceBankEbicsInstanceId) {
    return (BkEBankEbicsToSignataireLink) World.BankModel.BankEbicsToSignataireLinkModel.BySignataireIndex.GetFirstThat(MainManagerObject, InstanceId, sourceBankEbicsInstanceId);
  }
  /// <summary>
  /// Same two-way access as BankEbics, but over the signature rules and the services they point to.
  /// </summary>
  public UbiList<BkEServiceBank> ServiceBank {
    get { return (UbiList<BkEServiceBank>)(object)GetIndirectCollection(Model.ReglesDeSignatureProperty, true, null, null, null); }
  }

  /// <summary>
  /// Same pattern: the rule only takes this signer as first signer and the service id.
  /// </summary>
  public BkERegleDeSignature AddServiceBank(BkEServiceBank serviceBank) {
    BkERegleDeSignature link = MainManager.BankManager.CreateRegleDeSignature();
    link.IdSignataire1 = InstanceId ;
    link.IdService = serviceBank.InstanceId; 
    return link;
  }
  public UbiList<BkERegleDeSignature> ReglesDeSignature {
    get { return (UbiList<BkERegleDeSignature>)(object)CollectionPropertyValue(Model.ReglesDeSignatureProperty); }
  }

  /// <summary>
  /// Unlike GetFromLinkBanks, the signer id is a parameter rather than InstanceId, so this can look
  /// up a rule for any first signer.
  /// </summary>
  public BkERegleDeSignature GetFromReglesDeSignature(Guid idSignataire1, Guid idService) {
    return (BkERegleDeSignature) World.BankModel.RegleDeSignatureModel.BySignataireIndex.GetFirstThat(MainManagerObject, idSignataire1, idService);
  }

  #endregion

  #region methods

  public void ModifyCertificat( String CN,String SN,String Expir,String Authorite, String certificatA005File) {
    ModifyCertificatImplementation( CN,SN,Expir,Authorite, certificatA005File);
  }
  #endregion

  #region user code
  /// <summary>
  /// Hides the base Model so that property definitions such as LabelProperty can be read without a
  /// cast at each use.
  /// </summary>
  private new BkESignataireModel Model {
    	get { return (BkESignataireModel) GetFactory(); }
  }

  private new BkESignataireObject.Factory.FactoryContext FactoryContext {
    	get { return (BkESignataireObject.Factory.FactoryContext) GetFactory().Context; }
  }
  private void ConstructorUserCode() {
  }


  #region interface implementation
  /// <summary>
  /// The primary key required by the interface is the instance id itself.
  /// </summary>
  public Guid ClefPrimaire  {
    get{ return base.InstanceId;}
 }
 #endregion




  /// <summary>
  /// All certificate fields are set inside one transaction scope and validated together, so they
  /// are saved as a set. Expir is parsed with the current culture, and a bad date throws before the
  /// scope is validated.
  /// </summary>
  private void ModifyCertificatImplementation( String CN,String SN,String Expir,String Authorite, String certificatA005File) {
	  using(UbiTransactionScope transaction=new UbiTransactionScope(MainManager)){
   // The certificate's common name becomes the signer's Label.
   Label=CN;
   SerialNumberCert=SN;
   DateExpiration=new UbiTimestamp(DateTime.Parse(Expir));
   OrganismeCertificateur=Authorite;
   CertificatA005File=certificatA005File;
   // Validation is the last statement in the using block, so any exception from an earlier
   // assignment leaves the block without validating the scope.
   MainManagerObject.BankManagerObject.ValidateTransactionScope(transaction);
   }
  }
  #endregion
}
}
