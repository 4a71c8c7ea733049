/*
 * Looks up, deletes and creates five kinds of entity (EdiDeclaration, EdiStatusDetail,
 * EdiAuthorization, EdiDeclarationVisuel and EdiTvaOgaUsed) by delegating to the EdiManagerObject
 * base class. Each method reads a sub-factory or collection property from the private Model
 * property. It then passes an index, a primary key or that collection property to a base method,
 * and casts the untyped result back to the entity type. Most finders come in pairs: one takes only
 * key values, the other takes an SbfQueryContext that is first chained with the index and the key
 * values. The nested Factory builds the five typed sub-factories in InitSubFactories, re-exposes
 * them under narrower types, and produces manager instances through NewInstance.
 */
namespace Eai.Services.Declarations.Bizlog.Declaration
{
  using System;
  using Eai.Services.Declarations.Bizlog.Main;
  using Ubiquis.Kernel.Core;
  using Ubiquis.Kernel.Collections;
  using Ubiquis.Kernel.Meta;
  using Ubiquis.Kernel.DateTime;
  using Eai.Services.Declarations.Model.Declaration;

  #region EdiDeclarationManagerObject
  public sealed partial class EdiDeclarationManagerObject : EdiManagerObject ,
                                              IEdiDeclarationManager
  {
    #region Methods
    #region EdiDeclaration
    /// <summary>
    /// The assertion rejects a null declaration before base.Delete runs. The bool result comes
    /// straight from base.Delete, and errorContainer is passed through to it unchanged.
    /// </summary>
    public bool DeleteDeclaration(EdiDeclaration declaration,UbiErrorContainer errorContainer)
    {
      UbiCore.Assert(declaration != null);

      return base.Delete(declaration, errorContainer);
    }

    /// <summary>
    /// Wraps the single key value in a one-element array for IdxTypeIndex. The explicit cast means
    /// the base must return a UbiList&lt;EdiDeclaration&gt;, or the call throws
    /// InvalidCastException.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarationByType(EdiDeclarationDeclarationTypeEnum type)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(Model.DeclarationModel.IdxTypeIndex, new object[] { type });
    }

    /// <summary>
    /// SetIndexToQuery and SetValuesForIndex are chained on the caller's queryContext. What the
    /// last call returns is what GetInstancesFromIndex receives, so the index and values come out
    /// the same as in the context-free overload.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarationByType(SbfQueryContext queryContext  , 
                               EdiDeclarationDeclarationTypeEnum                   type)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.DeclarationModel.IdxTypeIndex)
                        .SetValuesForIndex(new object[] { type }));
    }

    /// <summary>
    /// suchThat, distinctOn and sortedBy reach GetAllInstances unchanged together with
    /// ColDeclarationProperty. Their syntax and the handling of empty or null values are left to
    /// the base.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarations(string suchThat,
                                                   string distinctOn,
                                                   string sortedBy)
    {
      return (UbiList<EdiDeclaration>)base.GetAllInstances(Model.ColDeclarationProperty,suchThat,distinctOn,sortedBy);
    }

    /// <summary>
    /// Unlike the index finders, this overload does not configure queryContext; the context is
    /// handed to GetAllInstances as received, before the collection property and the three query
    /// strings.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarations(SbfQueryContext queryContext  , 
                                                   string suchThat               ,
                                                   string distinctOn             ,
                                                   string sortedBy               )
    {
      return (UbiList<EdiDeclaration>)base.GetAllInstances(queryContext,Model.ColDeclarationProperty,suchThat,distinctOn,sortedBy);
    }

    /// <summary>
    /// Uses KeyDecAuthorizationIndex of the declaration sub-factory, so it returns declarations
    /// that match the authorization identifier, not the authorization itself.
    /// </summary>
    public UbiList<EdiDeclaration> GetByDecAuthorization(string authorizationSBMId)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(Model.DeclarationModel.KeyDecAuthorizationIndex, new object[] { authorizationSBMId });
    }

    public UbiList<EdiDeclaration> GetByDecAuthorization(SbfQueryContext queryContext  , 
                                                         string         authorizationSBMId)
    {
      // The same one-element key array as the overload above, set on queryContext after the index
      // is chosen.
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.DeclarationModel.KeyDecAuthorizationIndex)
                        .SetValuesForIndex(new object[] { authorizationSBMId }));
    }

    /// <summary>
    /// A list result, not a single instance, is returned even though only one value (refDossier)
    /// forms the key.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossier(string refDossier)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(Model.DeclarationModel.IdxRefDossierIndex, new object[] { refDossier });
    }

    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossier(SbfQueryContext queryContext  ,
                                                                 string refDossier)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.DeclarationModel.IdxRefDossierIndex)
                        .SetValuesForIndex(new object[] { refDossier }));
    }

    /// <summary>
    /// Builds a two-value key in the order refDossier, isFinalStatus. For example, ("D1", true)
    /// becomes new object[] { "D1", true }, with the bool boxed as an object.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinal(string refDossier, bool isFinalStatus)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(Model.DeclarationModel.IdxRefDossierIsFinalIndex, new object[] { refDossier,isFinalStatus });
    }

    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinal(SbfQueryContext queryContext  ,
                                                                        string refDossier             ,
                                                                        bool isFinalStatus)
    {
      // The key values are set in the same order as the context-free overload, after
      // SetIndexToQuery selects the two-part index.
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.DeclarationModel.IdxRefDossierIsFinalIndex)
                        .SetValuesForIndex(new object[] { refDossier,isFinalStatus }));
    }

    /// <summary>
    /// Three-value key in the order refDossier, isFinalStatus, isSendBack, matched against
    /// IdxRefDossierIsFinalIsSendBackIndex.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinalIsSendBack(string refDossier, bool isFinalStatus, bool isSendBack)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(Model.DeclarationModel.IdxRefDossierIsFinalIsSendBackIndex, new object[] { refDossier,isFinalStatus,isSendBack });
    }

    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinalIsSendBack(SbfQueryContext queryContext  ,
                                                                                  string refDossier             ,
                                                                                  bool isFinalStatus            ,
                                                                                  bool isSendBack)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.DeclarationModel.IdxRefDossierIsFinalIsSendBackIndex)
                        .SetValuesForIndex(new object[] { refDossier,isFinalStatus,isSendBack }));
    }

    /// <summary>
    /// isArchive takes the third slot here. The query uses its own index,
    /// IdxRefDossierIsFinalIsArchiveIndex, separate from the SendBack variant even though the
    /// arrays have the same length.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinalIsArchive(string refDossier, bool isFinalStatus, bool isArchive)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(Model.DeclarationModel.IdxRefDossierIsFinalIsArchiveIndex, new object[] { refDossier,isFinalStatus,isArchive });
    }

    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinalIsArchive(SbfQueryContext queryContext  ,
                                                                                 string refDossier             ,
                                                                                 bool isFinalStatus            ,
                                                                                 bool isArchive)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.DeclarationModel.IdxRefDossierIsFinalIsArchiveIndex)
                        .SetValuesForIndex(new object[] { refDossier,isFinalStatus,isArchive }));
    }

    /// <summary>
    /// The widest declaration key: four values in the order refDossier, isFinalStatus, isSendBack,
    /// isArchive.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinalIsSendBackIsArchive(string refDossier, bool isFinalStatus, bool isSendBack, bool isArchive)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(Model.DeclarationModel.IdxRefDossierIsFinalIsSendBackIsArchiveIndex, new object[] { refDossier,isFinalStatus,isSendBack,isArchive });
    }

    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinalIsSendBackIsArchive(SbfQueryContext queryContext  ,
                                                                                           string refDossier             ,
                                                                                           bool isFinalStatus            ,
                                                                                           bool isSendBack               ,
                                                                                           bool isArchive)
    {
      // Chains the four-value key onto queryContext after selecting the four-part index.
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.DeclarationModel.IdxRefDossierIsFinalIsSendBackIsArchiveIndex)
                        .SetValuesForIndex(new object[] { refDossier,isFinalStatus,isSendBack,isArchive }));
    }

    /// <summary>
    /// Two-value key that skips isFinalStatus and pairs refDossier directly with isArchive.
    /// </summary>
    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsArchive(string refDossier, bool isArchive)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(Model.DeclarationModel.IdxRefDossierIsArchiveIndex, new object[] { refDossier,isArchive });
    }

    public UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsArchive(SbfQueryContext queryContext  ,
                                                                          string refDossier             ,
                                                                          bool isArchive)
    {
      return (UbiList<EdiDeclaration>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.DeclarationModel.IdxRefDossierIsArchiveIndex)
                        .SetValuesForIndex(new object[] { refDossier,isArchive }));
    }

    /// <summary>
    /// Primary-key lookup by Guid through GetInstanceFromPK. Because the cast is a reference cast,
    /// a null base result stays null rather than throwing.
    /// </summary>
    public EdiDeclaration GetDeclaration(Guid instanceId)
    {
      return (EdiDeclaration) base.GetInstanceFromPK(Model.DeclarationModel, instanceId);
    }

    /// <summary>
    /// Uses the singular GetInstanceFromIndex, so one EdiDeclaration (or null) is returned for the
    /// shownId key instead of a list.
    /// </summary>
    public EdiDeclaration GetDeclarationByIdxShownId(string shownId)
    {
      return (EdiDeclaration) base.GetInstanceFromIndex(Model.DeclarationModel.IdxShownIdIndex, new object[] { shownId });
    }

    #endregion

    #region EdiStatusDetail
    /// <summary>
    /// Reads the whole ColStatusDetailProperty collection with no filter, distinct or sort
    /// arguments.
    /// </summary>
    public UbiList<EdiStatusDetail> GetAllStatusDetails()
    {
      return (UbiList<EdiStatusDetail>)base.GetAllInstances(Model.ColStatusDetailProperty);
    }

    /// <summary>
    /// Same as above, but queryContext is handed to the base unchanged.
    /// </summary>
    public UbiList<EdiStatusDetail> GetAllStatusDetails(SbfQueryContext queryContext)
    {
      return (UbiList<EdiStatusDetail>)base.GetAllInstances(queryContext,Model.ColStatusDetailProperty);
    }

    /// <summary>
    /// Seven-value SecondaryKey in the order declarationId, taxDebtorId, recipientId, facilityId,
    /// periodBegin, periodEnd, statusId. Every value must be supplied to address a single status
    /// detail.
    /// </summary>
    public EdiStatusDetail GetStatusDetail(string declarationId, string taxDebtorId, string recipientId, string facilityId, UbiDate periodBegin, UbiDate periodEnd, string statusId)
    {
      return (EdiStatusDetail) base.GetInstanceFromIndex  (Model.StatusDetailModel.SecondaryKey , 
                                               new object[] { declarationId, taxDebtorId, recipientId, facilityId, periodBegin, periodEnd, statusId });
    }

    /// <summary>
    /// Asserts the status detail is non-null, then returns base.Delete's result with errorContainer
    /// passed through.
    /// </summary>
    public bool DeleteStatusDetail(EdiStatusDetail statusDetail,UbiErrorContainer errorContainer)
    {
      UbiCore.Assert(statusDetail != null);

      return base.Delete(statusDetail, errorContainer);
    }

    /// <summary>
    /// Filtering, distinct and sort strings are forwarded untouched alongside
    /// ColStatusDetailProperty.
    /// </summary>
    public UbiList<EdiStatusDetail> GetStatusDetails(string suchThat,
                                                   string distinctOn,
                                                   string sortedBy)
    {
      return (UbiList<EdiStatusDetail>)base.GetAllInstances(Model.ColStatusDetailProperty,suchThat,distinctOn,sortedBy);
    }

    public UbiList<EdiStatusDetail> GetStatusDetails(SbfQueryContext queryContext  , 
                                                   string suchThat               ,
                                                   string distinctOn             ,
                                                   string sortedBy               )
    {
      return (UbiList<EdiStatusDetail>)base.GetAllInstances(queryContext,Model.ColStatusDetailProperty,suchThat,distinctOn,sortedBy);
    }

    /// <summary>
    /// IdxStatusIndex needs only declarationId and statusId, so it can return several status
    /// details where the seven-value secondary key returns one.
    /// </summary>
    public UbiList<EdiStatusDetail> GetStatusDetailByIdxStatus(string declarationId, string statusId)
    {
      return (UbiList<EdiStatusDetail>)base.GetInstancesFromIndex(Model.StatusDetailModel.IdxStatusIndex, new object[] { declarationId, statusId });
    }

    public UbiList<EdiStatusDetail> GetStatusDetailByIdxStatus(SbfQueryContext queryContext  , 
                                                                     string          declarationId     , 
                                                                     string          statusId)
    {
      // The two key values are set on queryContext in the same declarationId, statusId order.
      return (UbiList<EdiStatusDetail>)base.GetInstancesFromIndex(queryContext
                      .SetIndexToQuery(Model.StatusDetailModel.IdxStatusIndex)
                        .SetValuesForIndex(new object[] { declarationId, statusId }));
    }

    /// <summary>
    /// Primary-key lookup on the status detail sub-factory; the cast passes a null result through.
    /// </summary>
    public EdiStatusDetail GetStatusDetail(Guid instanceId)
    {
      return (EdiStatusDetail) base.GetInstanceFromPK(Model.StatusDetailModel, instanceId);
    }

    #endregion

    #region EdiAuthorization
    /// <summary>
    /// Returns the full ColAuthorizationProperty collection cast to
    /// UbiList&lt;EdiAuthorization&gt;.
    /// </summary>
    public UbiList<EdiAuthorization> GetAllAuthorizations()
    {
      return (UbiList<EdiAuthorization>)base.GetAllInstances(Model.ColAuthorizationProperty);
    }

    public UbiList<EdiAuthorization> GetAllAuthorizations(SbfQueryContext queryContext)
    {
      return (UbiList<EdiAuthorization>)base.GetAllInstances(queryContext,Model.ColAuthorizationProperty);
    }

    /// <summary>
    /// The SecondaryKey of the authorization sub-factory is a single value, sBMId, and yields one
    /// instance.
    /// </summary>
    public EdiAuthorization GetAuthorization(string sBMId)
    {
      return (EdiAuthorization) base.GetInstanceFromIndex(Model.AuthorizationModel.SecondaryKey, new object[] { sBMId });
    }

    /// <summary>
    /// Asserts a non-null authorization before deleting it through the base with errorContainer
    /// passed along.
    /// </summary>
    public bool DeleteAuthorization(EdiAuthorization authorization,UbiErrorContainer errorContainer)
    {
      UbiCore.Assert(authorization != null);

      return base.Delete(authorization, errorContainer);
    }

    /// <summary>
    /// The three query strings and ColAuthorizationProperty go to GetAllInstances without any
    /// checks here.
    /// </summary>
    public UbiList<EdiAuthorization> GetAuthorizations(string suchThat,
                                                   string distinctOn,
                                                   string sortedBy)
    {
      return (UbiList<EdiAuthorization>)base.GetAllInstances(Model.ColAuthorizationProperty,suchThat,distinctOn,sortedBy);
    }

    public UbiList<EdiAuthorization> GetAuthorizations(SbfQueryContext queryContext  , 
                                                   string suchThat               ,
                                                   string distinctOn             ,
                                                   string sortedBy               )
    {
      return (UbiList<EdiAuthorization>)base.GetAllInstances(queryContext,Model.ColAuthorizationProperty,suchThat,distinctOn,sortedBy);
    }

    /// <summary>
    /// Takes the same kind of sBMId argument as GetAuthorization but looks it up in AuthDeclIndex
    /// rather than SecondaryKey. Both return at most one EdiAuthorization.
    /// </summary>
    public EdiAuthorization GetByAuthDecl(string sBMId)
    {
      return (EdiAuthorization) base.GetInstanceFromIndex(Model.AuthorizationModel.AuthDeclIndex, new object[] { sBMId });
    }

    /// <summary>
    /// Guid primary-key lookup on the authorization sub-factory.
    /// </summary>
    public EdiAuthorization GetAuthorization(Guid instanceId)
    {
      return (EdiAuthorization) base.GetInstanceFromPK(Model.AuthorizationModel, instanceId);
    }

    #endregion

    #region EdiDeclarationVisuel
    /// <summary>
    /// Returns every EdiDeclarationVisuel in ColDeclarationVisuelProperty.
    /// </summary>
    public UbiList<EdiDeclarationVisuel> GetAllDeclarationVisuels()
    {
      return (UbiList<EdiDeclarationVisuel>)base.GetAllInstances(Model.ColDeclarationVisuelProperty);
    }

    public UbiList<EdiDeclarationVisuel> GetAllDeclarationVisuels(SbfQueryContext queryContext)
    {
      return (UbiList<EdiDeclarationVisuel>)base.GetAllInstances(queryContext,Model.ColDeclarationVisuelProperty);
    }

    /// <summary>
    /// Single-value SecondaryKey lookup on the declaration-visuel sub-factory; overloaded with the
    /// Guid variant below.
    /// </summary>
    public EdiDeclarationVisuel GetDeclarationVisuel(string sBMid)
    {
      return (EdiDeclarationVisuel) base.GetInstanceFromIndex(Model.DeclarationVisuelModel.SecondaryKey, new object[] { sBMid });
    }

    /// <summary>
    /// Forwards suchThat, distinctOn and sortedBy with ColDeclarationVisuelProperty.
    /// </summary>
    public UbiList<EdiDeclarationVisuel> GetDeclarationVisuels(string suchThat,
                                                   string distinctOn,
                                                   string sortedBy)
    {
      return (UbiList<EdiDeclarationVisuel>)base.GetAllInstances(Model.ColDeclarationVisuelProperty,suchThat,distinctOn,sortedBy);
    }

    public UbiList<EdiDeclarationVisuel> GetDeclarationVisuels(SbfQueryContext queryContext  , 
                                                   string suchThat               ,
                                                   string distinctOn             ,
                                                   string sortedBy               )
    {
      return (UbiList<EdiDeclarationVisuel>)base.GetAllInstances(queryContext,Model.ColDeclarationVisuelProperty,suchThat,distinctOn,sortedBy);
    }

    /// <summary>
    /// Asserts a non-null declarationVisuel, then returns base.Delete's outcome with errorContainer
    /// passed through.
    /// </summary>
    public bool DeleteDeclarationVisuel(EdiDeclarationVisuel declarationVisuel,UbiErrorContainer errorContainer)
    {
      UbiCore.Assert(declarationVisuel != null);

      return base.Delete(declarationVisuel, errorContainer);
    }

    /// <summary>
    /// Guid primary-key lookup; the string overload above searches the secondary key instead.
    /// </summary>
    public EdiDeclarationVisuel GetDeclarationVisuel(Guid instanceId)
    {
      return (EdiDeclarationVisuel) base.GetInstanceFromPK(Model.DeclarationVisuelModel, instanceId);
    }

    #endregion

    #region EdiTvaOgaUsed
    /// <summary>
    /// Returns the whole ColTvaOgaUsedProperty collection.
    /// </summary>
    public UbiList<EdiTvaOgaUsed> GetAllTvaOgaUseds()
    {
      return (UbiList<EdiTvaOgaUsed>)base.GetAllInstances(Model.ColTvaOgaUsedProperty);
    }

    public UbiList<EdiTvaOgaUsed> GetAllTvaOgaUseds(SbfQueryContext queryContext)
    {
      return (UbiList<EdiTvaOgaUsed>)base.GetAllInstances(queryContext,Model.ColTvaOgaUsedProperty);
    }

    /// <summary>
    /// Single-value SecondaryKey lookup on the TvaOgaUsed sub-factory.
    /// </summary>
    public EdiTvaOgaUsed GetTvaOgaUsed(string sBMId)
    {
      return (EdiTvaOgaUsed) base.GetInstanceFromIndex(Model.TvaOgaUsedModel.SecondaryKey, new object[] { sBMId });
    }

    /// <summary>
    /// The three query strings reach GetAllInstances with ColTvaOgaUsedProperty unchanged.
    /// </summary>
    public UbiList<EdiTvaOgaUsed> GetTvaOgaUseds(string suchThat,
                                                   string distinctOn,
                                                   string sortedBy)
    {
      return (UbiList<EdiTvaOgaUsed>)base.GetAllInstances(Model.ColTvaOgaUsedProperty,suchThat,distinctOn,sortedBy);
    }

    public UbiList<EdiTvaOgaUsed> GetTvaOgaUseds(SbfQueryContext queryContext  , 
                                                   string suchThat               ,
                                                   string distinctOn             ,
                                                   string sortedBy               )
    {
      return (UbiList<EdiTvaOgaUsed>)base.GetAllInstances(queryContext,Model.ColTvaOgaUsedProperty,suchThat,distinctOn,sortedBy);
    }

    /// <summary>
    /// Asserts a non-null tvaOgaUsed before the base deletes it with errorContainer.
    /// </summary>
    public bool DeleteTvaOgaUsed(EdiTvaOgaUsed tvaOgaUsed,UbiErrorContainer errorContainer)
    {
      UbiCore.Assert(tvaOgaUsed != null);

      return base.Delete(tvaOgaUsed, errorContainer);
    }

    /// <summary>
    /// Looks up by RefClientIndex with sirenClient as the only key value, and returns one instance
    /// rather than a list.
    /// </summary>
    public EdiTvaOgaUsed GetTvaOgaUsedByRefClient(string sirenClient)
    {
      return (EdiTvaOgaUsed) base.GetInstanceFromIndex(Model.TvaOgaUsedModel.RefClientIndex, new object[] { sirenClient });
    }

    /// <summary>
    /// Guid primary-key lookup on the TvaOgaUsed sub-factory.
    /// </summary>
    public EdiTvaOgaUsed GetTvaOgaUsed(Guid instanceId)
    {
      return (EdiTvaOgaUsed) base.GetInstanceFromPK(Model.TvaOgaUsedModel, instanceId);
    }

    #endregion

    #region Create Methods
    /// <summary>
    /// Each Create method asks the base to build an instance from the matching typed sub-factory
    /// and casts the result. Whether it is stored is decided by the base.
    /// </summary>
    public EdiDeclaration CreateDeclaration()
    {
      return ((EdiDeclaration) base.CreateInstance(Model.DeclarationModel)); 
    }

    public EdiStatusDetail CreateStatusDetail()
    {
      return ((EdiStatusDetail) base.CreateInstance(Model.StatusDetailModel)); 
    }

    public EdiAuthorization CreateAuthorization()
    {
      return ((EdiAuthorization) base.CreateInstance(Model.AuthorizationModel)); 
    }

    public EdiDeclarationVisuel CreateDeclarationVisuel()
    {
      return ((EdiDeclarationVisuel) base.CreateInstance(Model.DeclarationVisuelModel)); 
    }

    public EdiTvaOgaUsed CreateTvaOgaUsed()
    {
      return ((EdiTvaOgaUsed) base.CreateInstance(Model.TvaOgaUsedModel)); 
    }

    #endregion

    #region Meta Methods       
    /// <summary>
    /// Adds nothing to the base behaviour; it only forwards to base.ReleaseMemory.
    /// </summary>
    public override void ReleaseMemory() 
    {
      base.ReleaseMemory();
    }

    #endregion

    #endregion

    #region Properties
    #region Meta Properties

    /// <summary>
    /// Every lookup and create call here goes through this cast of base.GetFactory(). A factory
    /// that is not an EdiDeclarationManagerModel would make each of them throw
    /// InvalidCastException.
    /// </summary>
    private EdiDeclarationManagerModel Model 
    { 
      get 
      { 
        return (EdiDeclarationManagerModel) base.GetFactory(); 
      } 
    }

    #endregion
    #endregion

    #region Factory
    /// <summary>
    /// Nested factory derived from EdiDeclarationManagerModel; it narrows the sub-factory types and
    /// creates manager instances.
    /// </summary>
    [Serializable]
    public sealed class Factory : EdiDeclarationManagerModel
    { 
      /// <summary>
      /// Empty hook, called as the last step of the constructor.
      /// </summary>
      private void ConstructorUserCode() 
      {
      }
      /// <summary>
      /// Passes the model, the manager's runtime type and the same "DeclarationManager" string
      /// twice to the base constructor.
      /// </summary>
      public Factory(Model.Main.EdiModel model) : 
               base(model, 
                    typeof(EdiDeclarationManagerObject),
                    "DeclarationManager",
                    "DeclarationManager")
      { 
        ConstructorUserCode(); 
      }

      /// <summary>
      /// The new modifier hides the base property with the narrower EdiDeclarationObject.Factory
      /// type. The getter casts the base value, and the private setter limits assignment to this
      /// class.
      /// </summary>
      public new EdiDeclarationObject.Factory DeclarationModel
      {
        get
        {
          return (EdiDeclarationObject.Factory) base.DeclarationModel;
        }

        private set
        {
          base.DeclarationModel = value;
        }
      }

      /// <summary>
      /// Same hiding pattern for the status detail sub-factory; the getter throws
      /// InvalidCastException if the base holds another factory type.
      /// </summary>
      public new EdiStatusDetailObject.Factory StatusDetailModel
      {
        get
        {
          return (EdiStatusDetailObject.Factory) base.StatusDetailModel;
        }

        private set
        {
          base.StatusDetailModel = value;
        }
      }

      /// <summary>
      /// Narrows the authorization sub-factory; assignment happens only inside this Factory.
      /// </summary>
      public new EdiAuthorizationObject.Factory AuthorizationModel
      {
        get
        {
          return (EdiAuthorizationObject.Factory) base.AuthorizationModel;
        }

        private set
        {
          base.AuthorizationModel = value;
        }
      }

      /// <summary>
      /// Narrows the declaration-visuel sub-factory through the same get/private-set pair.
      /// </summary>
      public new EdiDeclarationVisuelObject.Factory DeclarationVisuelModel
      {
        get
        {
          return (EdiDeclarationVisuelObject.Factory) base.DeclarationVisuelModel;
        }

        private set
        {
          base.DeclarationVisuelModel = value;
        }
      }

      /// <summary>
      /// Narrows the TvaOgaUsed sub-factory; the setter writes through to base.TvaOgaUsedModel.
      /// </summary>
      public new EdiTvaOgaUsedObject.Factory TvaOgaUsedModel
      {
        get
        {
          return (EdiTvaOgaUsedObject.Factory) base.TvaOgaUsedModel;
        }

        private set
        {
          base.TvaOgaUsedModel = value;
        }
      }


      /// <summary>
      /// Builds each of the five typed sub-factories from WorldObject and stores them through the
      /// private setters. That is where the getters' casts get their matching types.
      /// </summary>
      protected override void InitSubFactories()
      {
        DeclarationModel = new EdiDeclarationObject.Factory(WorldObject);
        StatusDetailModel = new EdiStatusDetailObject.Factory(WorldObject);
        AuthorizationModel = new EdiAuthorizationObject.Factory(WorldObject);
        DeclarationVisuelModel = new EdiDeclarationVisuelObject.Factory(WorldObject);
        TvaOgaUsedModel = new EdiTvaOgaUsedObject.Factory(WorldObject);
      }

      /// <summary>
      /// Creates a manager and passes this factory and mainManager to its constructor.
      /// </summary>
      public override UbiBaseObject NewInstance(UbiMainManager mainManager)
      {
        return new EdiDeclarationManagerObject(this, mainManager);
      }
    }
    #endregion
    #region Delegates
      /// <summary>
      /// Internal delegate type taking a string, an int and an AskPasswordPortal and returning a
      /// non-generic ArrayList. No code here creates or invokes it.
      /// </summary>
      internal delegate System.Collections.ArrayList ManageRestoreDeclarationFromString(string str,
                                                                                      int iVersion,
                                                                                      Eai.Shell.Model.Shared.AskPasswordPortal askPassword);
    #endregion
  }
  #endregion
}
