/*
 * Implements the public side of the declaration manager. Every relayed operation runs its own
 * Implementation method when the object is in the Bizlog layer; otherwise it forwards the same
 * arguments, ref parameters included, through the EdiRelay sub-relay of the proxy context. The
 * Bizlog implementations here send a declaration to the EDI portal and refresh declaration
 * statuses from the portal, either by explicit ids or by paging through updates for each login
 * since a stored date. They also run the two-step DADSU inscription request: an authorization from
 * one portal service, then a compressed post to the EDI service. Lookup members read declarations
 * straight from the model's collection and secondary-key index, without the layer check.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Eai.Services.Declarations.Bizlog.Declaration.Files;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using EdiPortal = Eai.Shell.Model.EdiPortal;
using SagePortal = Eai.Shell.Model.SagePortal;
using ServiceOpCoCodeEnum = Eai.Shell.Kernel.ServiceOpCoCodeEnum;

namespace Eai.Services.Declarations.Bizlog.Declaration
{  
  public sealed partial class EdiDeclarationManagerObject : EdiManagerObject, IEdiDeclarationManager
  {
    private EdiDeclarationManagerObject(EdiDeclarationManagerModel model, UbiMainManager mainManager)
      : base(model, mainManager)
    {
      // All setup beyond the base constructor happens in CommonInitializations.
      CommonInitializations(mainManager);
    }

    private void CommonInitializations(UbiMainManager mainManager)
    {
      // The analysis process is created and registered before ConstructorUserCode runs, so the
      // field behind AnalyseFichierDonnee is already set when that user code executes.
      _analyseFichierDonneeSingleton = new EdiAnalyseFichierDonneeObject(this);
      RegisterProcess(_analyseFichierDonneeSingleton);
      ConstructorUserCode();
    }

    /// <summary>
    /// Returns the instance made at construction directly; unlike the operations below, it is not
    /// relayed by layer.
    /// </summary>
    public IEdiAnalyseFichierDonnee AnalyseFichierDonnee
    {
      get
      {
        return this._analyseFichierDonneeSingleton;
      }
    }

    public AuthorizationInfo AskPortalAutorization(EdiDeclaration declaration, ref EdiResult Error)
    {
      // This is the layer check shared by every relayed member. In the Bizlog layer the work is
      // done locally; in any other layer the call goes to the relay. Because Error is a ref
      // parameter in both calls, the caller sees whatever the chosen path assigns to it.
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
        return AskPortalAutorizationImplementation(declaration, ref Error);
      return ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerAskPortalAutorization(declaration, ref Error);
    }

    public EdiResult SendToEdiPortal(EdiDeclaration declaration, AuthorizationInfo authorization, ref EdiModifyObject declarationsModified)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
        return SendToEdiPortalImplementation(declaration, authorization, ref declarationsModified);
      return ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerSendToEdiPortal(declaration, authorization, ref declarationsModified);
    }

    public Eai.Shell.Kernel.ServiceTypeEnum ConvertServiceTypeFromAdaptor(EdiDeclarationDeclarationTypeEnum declarationType)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
        return ConvertServiceTypeFromAdaptorImplementation(declarationType);
      return ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerConvertServiceTypeFromAdaptor(declarationType);
    }

    public void DeleteTrackingInfo()
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
      {
        DeleteTrackingInfoImplementation();
        return;
      }
      ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerDeleteTrackingInfo();
    }

    public void UpdateDeclarationFolderTag(IList<EdiDeclaration> ubiCol, string nameFolder)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
      {
        UpdateDeclarationFolderTagImplementation(ubiCol, nameFolder);
        return;
      }
      ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerUpdateDeclarationFolderTag(ubiCol, nameFolder);
    }

    public void DeleteDeclarationWithVisuel(EdiDeclaration declaration)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
      {
        DeleteDeclarationWithVisuelImplementation(declaration);
        return;
      }
      ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerDeleteDeclarationWithVisuel(declaration);
    }

    public EdiResult SendDadsuInscriptionDemande(string document, string declaration)
    {

      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
        return SendDadsuInscriptionDemandeImplementation(document, declaration);
      return ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerSendDadsuInscriptionDemande(document, declaration);
    }

    public void ChangeDeclarationVisuelExpandByLabel(string label, bool state)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
      {
        ChangeDeclarationVisuelExpandByLabelImplementation(label, state);
        return;
      }
      ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerChangeDeclarationVisuelExpandByLabel(label, state);
    }

    public string GetDeclarationTypeName(EdiDeclarationDeclarationTypeEnum type)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
        return GetDeclarationTypeNameImplementation(type);
      return ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerGetDeclarationTypeName(type);
    }

    public EdiTvaOgaUsed CreateTvaOgaUsed(string sirenClient, string numeroOga, string nom, string voie, string ville, string sirenOga, string codePostal, string ReferenceInterne, string numeroVoie)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
        return CreateTvaOgaUsedImplementation(sirenClient, numeroOga, nom, voie, ville, sirenOga, codePostal, ReferenceInterne, numeroVoie);
      return ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerCreateTvaOgaUsed(sirenClient, numeroOga, nom, voie, ville, sirenOga, codePostal, ReferenceInterne, numeroVoie);
    }

    public void DeleteTvaOgaUsed(EdiTvaOgaUsed tvaOga)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
      {
        DeleteTvaOgaUsedImplementation(tvaOga);
        return;
      }
      ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerDeleteTvaOgaUsed(tvaOga);
    }

    public EdiResult UpdateDeclarationStatus(string[] declarationIds, bool bOnlyIds, ref EdiModifyObject declarationsModified)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
        return UpdateDeclarationStatusImplementation(declarationIds, bOnlyIds, ref declarationsModified);
      return ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerUpdateDeclarationStatus(declarationIds, bOnlyIds, ref declarationsModified);
    }

    public bool HasBilan(EdiDeclaration declaration)
    {
      if (Layer == UbiBaseObject.LayerEnum.Bizlog)
        return HasBilanImplementation(declaration);
      return ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationManagerHasBilan(declaration);
    }

    /// <summary>
    /// Read locally on every layer, with no relay check; the result is the instance list for the
    /// model's declaration collection property, cast to its typed form.
    /// </summary>
    public UbiList<EdiDeclaration> GetAllDeclarations()
    {
      return (UbiList<EdiDeclaration>)GetAllInstances(Model.ColDeclarationProperty);
    }

    public UbiList<EdiDeclaration> GetAllDeclarations(SbfQueryContext queryContext)
    {
      return (UbiList<EdiDeclaration>)GetAllInstances(queryContext, Model.ColDeclarationProperty);
    }

    public EdiDeclaration GetDeclaration(string sBMId)
    {
      // Looks the declaration up in the declaration model's secondary-key index, with sBMId as the
      // single key value.
      return (EdiDeclaration)GetInstanceFromIndex(((UbiBaseObject.Factory)Model.DeclarationModel).SecondaryKey, new object[] { sBMId });
    }


    /// <summary>
    /// Sends a declaration file, or translates its pending action, and then applies the resulting
    /// status. Only the send action builds and posts a document. Any other action is turned
    /// straight into a status by the declaration file.
    /// </summary>
    private EdiResult SendToEdiPortalImplementation(EdiDeclaration declaration, AuthorizationInfo authorization, ref EdiModifyObject declarationsModified)
    {
      // Url receives the document hash computed below, not an address, and is passed on to
      // _sendDeclaration.
      var Url = (string)null;
      var config = this.SharedManager.LoadConnexionConfiguration();
      var declarationFile = EaiDeclarationFile.Create(this, declaration);
      // The declaration file chooses the pending action from the URL granted in the authorization.
      var declarationAction = declarationFile.GetActionDeclaration(authorization.DeclarationUrl);

      var declarationStatuts = (DeclarationStatusInfo)null;
      var result = (EdiResult)null;

      if (declarationAction == ActionDeclarationFile.adSend)
      {
        XmlDocument packageDonnee = new XmlDocument();
        try
        {
          // If the declaration document is not well-formed XML, PostAzure mode reports the parse
          // message as a failed result; in any other mode the exception propagates to the caller.
          packageDonnee.LoadXml(declaration.GetDeclarationDocument(true));
        }
        catch (Exception e)
        {
          if (EdiHelper.PostAzure)
            return new EdiResult(false, e.Message, false, true, true);
          throw e;
        }
        // The version attribute is added before hashing, so the hash covers the document exactly
        // as it is handed to _sendDeclaration.
        packageDonnee.DocumentElement.SetAttribute("sdversion", ServiceCapabilities.Instance.ProductVersion);
        Url = _getDeclarationDocumentHash(packageDonnee);

        // _sendDeclaration receives result by ref, but every branch below assigns result again
        // before it is returned.
        declarationStatuts = _sendDeclaration(config.DeclarationEdiUrl, declaration, authorization, packageDonnee, Url, false, ref result);
      }
      else
        declarationStatuts = declarationFile.Translate(declarationAction);

      // In PostAzure mode, a status of IdxStatusReceivedbySBM ends here with a failed result and
      // an empty message, and the status is not applied.
      if (EdiHelper.PostAzure && declarationStatuts.Status == EdiPortal.StatusEnum.IdxStatusReceivedbySBM)
      {
        return new EdiResult(false, string.Empty, false, false);
      }
      else if (declaration.Type == EdiDeclarationDeclarationTypeEnum.Tdfc ||
               declaration.Type == EdiDeclarationDeclarationTypeEnum.TdfcGdSud ||
               declaration.Type == EdiDeclarationDeclarationTypeEnum.Tva ||
               declaration.Type == EdiDeclarationDeclarationTypeEnum.Dsn ||
               declaration.Type == EdiDeclarationDeclarationTypeEnum.Taxud ||
               declaration.Type == EdiDeclarationDeclarationTypeEnum.Tvv ||
               declaration.Type == EdiDeclarationDeclarationTypeEnum.Urssaf ||
               declaration.Type == EdiDeclarationDeclarationTypeEnum.TdsGdSud)
      {
        // For the listed types, a status that carries details is applied to the stored
        // declarations and can record changes in declarationsModified. A status without details,
        // or one for any other type, goes to _manageStatusFromPortailEdi, which builds the result
        // from the bare status.
        if (declarationStatuts.StatusDetails != null)
          result = _updateDeclarationStatus(declarationStatuts, ref declarationsModified);
        else
          result = _manageStatusFromPortailEdi(declaration, declarationStatuts);
      }
      else
        result = _manageStatusFromPortailEdi(declaration, declarationStatuts);
      return result;
    }

    /// <summary>
    /// Returns a successful result in every normal path. Its fourth argument is true when every
    /// paged query found no local declarations, including when there are no login codes at all, and
    /// it is always true in the bOnlyIds path. Any exception, including a missing portal response,
    /// is rethrown wrapped in an UbiException carrying the update-failure message.
    /// </summary>
    private EdiResult UpdateDeclarationStatusImplementation(string[] declarationIds, bool bOnlyIds, ref EdiModifyObject declarationsModified)
    {
      try
      {
        bool bnoMorePages = true;
        UbiLog.Info("UpdateDeclarationStatus sur ", string.Join(",", declarationIds));
        List<string> loginCodes = new List<string>();
        EdiPortalService service;
        EaiConfigurationInfo config = SharedManager.LoadConnexionConfiguration();
        //fait une liste de connexion uniquement pour le status
        foreach (EaiLogin login in SharedManager.GetAllLogins())
          if (!loginCodes.Contains(login.Login.ToUpper()) && !login.Login.ToLower().Equals(@"sbm"))
            loginCodes.Add(login.Login.ToUpper());

        // Login codes are kept upper-cased and unique: the login named sbm, in any case, is
        // skipped, and the client code is added when it is set. For example, logins abc, ABC and
        // Sbm plus client code xyz give ABC and XYZ, so one paged query runs for each.
        if (!string.IsNullOrEmpty(EdiHelper.CodeClient) && !loginCodes.Contains(EdiHelper.CodeClient.ToUpper()))
          loginCodes.Add(EdiHelper.CodeClient.ToUpper());

        // Outside PostAzure mode, the tracking URL comes from configuration, falling back to the
        // authorization of the first id when configuration leaves it empty, and the service gets a
        // status authentication header. In PostAzure mode the service uses EdiHelper.UrlEdi and no
        // header is set here.
        if (!EdiHelper.PostAzure)
        {
          var trackingUrl = config.DeclarationEdiTrackingUrl;
          if (string.IsNullOrEmpty(trackingUrl) && declarationIds.Length > 0)
          {
            var ua = GetAuthorization(declarationIds[0]);
            if (ua != null)
              trackingUrl = ua.TrackingUrl;
          }

          var sageUrl = config.DeclarationSageUrl;
          service = SharedManager.GetEdiService(trackingUrl);
          // The status header is built with the portal name followed by the first id, if any.
          service.AuthenticationHeaderValue = SharedManager.GetEdiStatusAuthenticationHeader(@"GetDeclarationStatuses", sageUrl, trackingUrl, ((EaiServiceCapabilities)DeclarationCapabilities.Instance).AuthorizationPortalName + (declarationIds.Length > 0 ? declarationIds[0] : string.Empty));

        }
        else
        {
          service = SharedManager.GetEdiService(EdiHelper.UrlEdi);
        }

        DeclarationStatusInfo[] statuses = null;
        if(!bOnlyIds)
        {
          foreach (var loginCode in loginCodes)
          {
            // The last update date is stored for each account under a key suffixed with the
            // lower-cased login code. It is written in the general date-time format and read back
            // with TryParse; a missing or unreadable value falls back to a fixed start date.
            var lastDate = EaiPreferences.Settings.GetStringValue(@"DeclarationUpdatedLastDate" + loginCode.ToLower(), string.Empty);
            var dtlast = DateTime.Now;
            if(! DateTime.TryParse(lastDate,out dtlast))
            {
              dtlast = new DateTime(2012, 11, 1);
            }
            var newDate= dtlast;

            DateTime? oldDate = null;
            UbiLog.Debug("Compte (" + loginCode + ") Updated: " + dtlast.ToString("G"));
            // This is the paging loop. Each call leaves in newDate the date the portal returned
            // and, when the portal has more, a continuation date in oldDate. That continuation
            // date becomes the starting date of the next call.
            do
            {
              var more=false;
              if (oldDate != null)
              {
                newDate = oldDate.Value;
                oldDate = null;
              }

              statuses = _getDeclarationPartialStatusInfo(service, loginCode, ref newDate, ref oldDate, ref  more);
              // bnoMorePages takes the first call's flag and is overwritten only while it is still
              // true. Once a call finds local declarations, it stays false for the rest of the
              // method.
              if(bnoMorePages)
              {
                bnoMorePages = more;
              }
              // In a do-while, continue jumps to the while test, so a page with nothing to update
              // still follows any continuation date.
              if (more || statuses==null)
              {
                continue;
              }
              for (var i = 0; i < statuses.Length; i++)
              {
                // A failure on one status is logged at debug level and does not stop the remaining
                // statuses.
                try
                {
                  _updateDeclarationStatus(statuses[i], ref declarationsModified);
                }
                catch (Exception ex)
                {
                  UbiLog.Debug(ex);
                }
              }
            }
            while (oldDate != null);
            // Saved after all pages, so the next run resumes for this account from the last date
            // the portal returned. If an exception escapes earlier, the date is not saved.
            EaiPreferences.Settings.SetStringValue(@"DeclarationUpdatedLastDate" + loginCode.ToLower(), newDate.ToString("G"));
          }

        }
        else
        {
          // With explicit ids, all statuses are fetched in one call tagged with the product
          // version node, and no stored date is read or written.
          XmlNode DirectVersion = _contruitVersion();
          statuses = service.GetDeclarationStatusesWithInformation(declarationIds, EdiPortal.DocumentFormatEnum.Xml, DirectVersion);
          if (statuses == null)
            throw new UbiException(EdiDeclarationBaseStrings.GetDeclarationStatusesResponseMissing);
          for (var i = 0; i < statuses.Length; i++)
          {
            try
            {
              _updateDeclarationStatus(statuses[i], ref declarationsModified);
            }
            catch (Exception ex)
            {
              UbiLog.Debug(ex);
            }
          }
        }


        if (bnoMorePages)
          return new EdiResult(true, null, false, true);
        return new EdiResult(true, null, false, false);
      }
      catch (Exception e)
      {
        throw new UbiException(e, EdiDeclarationBaseStrings.UpdateDeclarationStatusFailure);
      }
    }

    /// <summary>
    /// Builds a one-element document from the product-version string template and returns its root
    /// element. That element belongs to the new document, and each call creates a fresh node.
    /// </summary>
    private XmlNode _contruitVersion()
    {
     
      var docitem = new XmlDocument { InnerXml = EdiDeclarationStrings.XmlNodeProductVersion(@"SageDirectVersion", ServiceCapabilities.Instance.ProductVersion) };
      return docitem.DocumentElement;
    }

    /// <summary>
    /// This is a two-step inscription request. It first asks the portal service at the configured
    /// URL for an authorization for the declaration id. Only when the returned status passes
    /// IsSagePortalStatus, and is not a send error, is the document compressed and posted to the
    /// EDI service. The method returns a failed result with a message at the first step that stops;
    /// on success, it returns the Url found in the post's status details, if any.
    /// </summary>
    private EdiResult SendDadsuInscriptionDemandeImplementation(string document, string declaration)
    {
      // The login is looked up by the portal name followed by the declaration id. A null result is
      // replaced by the authorization-portal login just before the request.
      var loginuser = SharedManager.GetLoginByServiceName(((EaiServiceCapabilities)DeclarationCapabilities.Instance).AuthorizationPortalName + declaration);

      var creationStamp = DateTime.Now;
      var content = new XmlDocument { InnerXml = document };
      // This is the hash of the document as received, before the version attribute is added, and
      // it is the hash sent with the authorization request.
      var Url = _getDeclarationDocumentHash(content);

      var result = (EdiResult)null;

      var config = SharedManager.LoadConnexionConfiguration();

      // ProductId is overwritten below for the two recognised OpCo codes; any other code keeps
      // this default.
      var product = new ProductInfo
      {
        ProductId = "100PAI",
        Version = "1.11", 
        SerialNumber = "54321" 
      };

      var url = config.DeclarationSageUrl;
      
      XmlDocument msgvalue = null;
      try
      {
        msgvalue = new XmlDocument();
        {
          // The message body is a fixed inscription document chosen by OpCo code. For any other
          // code, or if loading fails (which is only logged), msgvalue stays an empty document.
          switch (ServiceCapabilities.Instance.OpCoCode)
          {
            case ServiceOpCoCodeEnum.FRSFPaie:
              {
                product.ProductId = "100PAI"; 
                msgvalue.LoadXml("<EDIDADSSAGE version=''>\r\n" +
                        "                        <DONNEES>\r\n" +
                        "                            <T_IDENTIF>\r\n" +
                        "                                <T_IDENTIF_REDEVABLE>\r\n" +
                        "                                    <SIRET>99500243300010</SIRET>\r\n" +
                        "                                    <NOM_SOCIETE>jeu d'essai</NOM_SOCIETE>\r\n" +
                        "                                </T_IDENTIF_REDEVABLE>\r\n" +
                        "                                <T_IDENTIF_DECLARATION>\r\n" +
                        "                                    <DEBUT_PERIODE>2009-01-01</DEBUT_PERIODE>\r\n" +
                        "                                    <FIN_PERIODE>2009-12-31</FIN_PERIODE>\r\n" +
                        "                                </T_IDENTIF_DECLARATION>\r\n" +
                        "                                <INSCRIPTION>\r\n" +
                        "                                    <DEMANDE>INSCR</DEMANDE>\r\n" +
                        "                                </INSCRIPTION>\r\n" +
                        "                            </T_IDENTIF>\r\n" +
                        "                        </DONNEES>\r\n" +
                        "                    </EDIDADSSAGE>");
                break;
              }
            case ServiceOpCoCodeEnum.FRAltoGE:
              {
                product.ProductId = "WPAYE"; 
                msgvalue.LoadXml("<EDIDADSSAGE version=''>\r\n" +
                        "                        <DONNEES>\r\n" +
                        "                            <T_IDENTIF>\r\n" +
                        "                                <T_IDENTIF_REDEVABLE>\r\n" +
                        "                                    <SIRET>88800406600013</SIRET>\r\n" +
                        "                                    <NOM_SOCIETE>jeu d'essai</NOM_SOCIETE>\r\n" +
                        "                                </T_IDENTIF_REDEVABLE>\r\n" +
                        "                                <T_IDENTIF_DECLARATION>\r\n" +
                        "                                    <DEBUT_PERIODE>2009-01-01</DEBUT_PERIODE>\r\n" +
                        "                                    <FIN_PERIODE>2009-12-31</FIN_PERIODE>\r\n" +
                        "                                </T_IDENTIF_DECLARATION>\r\n" +
                        "                                <INSCRIPTION>\r\n" +
                        "                                    <DEMANDE>INSCR</DEMANDE>\r\n" +
                        "                                </INSCRIPTION>\r\n" +
                        "                            </T_IDENTIF>\r\n" +
                        "                        </DONNEES>\r\n" +
                        "                    </EDIDADSSAGE>");
                break;
              }
          }
        }
      }
      catch (Exception e)
      {
        UbiLog.Exception(e);
      }

      var status = (AuthorizationInfo)null;
      try
      {
        if (loginuser == null)
        {
          loginuser = SharedManager.GetAuthorizationPortalLogin();
        }
          
        var sageService = _getSageService(EdiDeclarationDeclarationTypeEnum.AutorisationDadsu, url, declaration);
        // The header uses the same portal-name-plus-id string as the login lookup.
        sageService.AuthenticationHeaderValue = SharedManager.GetSageAuthenticationHeader(@"GetDeclarationAuthorization", ((EaiServiceCapabilities)DeclarationCapabilities.Instance).AuthorizationPortalName + declaration);
        var declarationInfo = new SagePortal.DeclarationInfo
        {
          DeclarationId = declaration,
          Comments = string.Empty,
          Description = string.Empty,
          UserCode = loginuser.Login,
          OpCoCode = _convertOpCoCodeToSagePortal(((EaiServiceCapabilities)DeclarationCapabilities.Instance).OpCoCode),
          CreationStamp = creationStamp,
          DocumentFormat = SagePortal.DocumentFormatEnum.Xml,
          DocumentHash = Url
        };
        var type = _convertDeclarationTypeToSagePortal(EdiDeclarationDeclarationTypeEnum.AutorisationDadsu);
        status = sageService.GetDeclarationAuthorization(type, declarationInfo, product, msgvalue);

        // A null answer is turned into an exception so that it takes the same path as a service
        // failure below.
        if (status == null)
          throw new UbiException(EdiDeclarationBaseStrings.AuthorizationInfoMissing);
        
        _checkAuthorizationInfo(status);
      }
      catch (Exception e)
      {
        // Any failure in the authorization step becomes a ServiceUnavailable status. Its message
        // is prefixed with the product name, or with the portal name for a SOAP fault, so the
        // checks below handle it like a portal answer.
        UbiLog.Exception(e);
        var soapException = e as System.Web.Services.Protocols.SoapException;
        var messagesys = SharedManager.GetProductName() + @" : " + e.Message;

        if (soapException != null)
          messagesys = ((EaiServiceCapabilities)DeclarationCapabilities.Instance).AuthorizationPortalName + @" : " + soapException.Message;
 
        status = new AuthorizationInfo
        {
          Status = SagePortal.StatusEnum.ServiceUnavailable,
          DeclarationId = declaration,  
          UserMessage = messagesys     
        };
      }

      // A send-error status returns the user message with the third flag set. A status outside the
      // portal set also stops, with a failed result; for StatusToSubmit it uses the portal's own
      // message when there is one. Only a portal status leaves result null, which leads on to the
      // post.
      var statusReturned = _convertStatusToProtocol(status.Status);
      if (IsSendErrorStatus(statusReturned))
      {
        result = new EdiResult(false, status.UserMessage, true);
        return result;
      }

      if (!IsSagePortalStatus(statusReturned))
      {
        if (statusReturned == DeclarationBizlogStatusEnum.StatusToSubmit) // OK
        {
          var messagesys = SharedManager.GetProductName() + @" : " + _getStatusMessage(DeclarationBizlogStatusEnum.StatusToSubmit);

          if (!string.IsNullOrEmpty(status.UserMessage))
            messagesys = ((EaiServiceCapabilities)DeclarationCapabilities.Instance).AuthorizationPortalName + @" : " + status.UserMessage;

          result = new EdiResult(false, messagesys, false, false);
        }
        else
        {
          var str = EdiDeclarationStrings.UnexpectedStatusMessage(statusReturned);
          result = new EdiResult(false, str, false, false);
       }
      }

      if (result == null)
      {
        // Adding the attribute changes the document, so the hash is recomputed and the post
        // carries the new hash.
        content.DocumentElement.SetAttribute("sdversion", ServiceCapabilities.Instance.ProductVersion);
        Url = _getDeclarationDocumentHash(content);

        // The post goes to the URL granted in the authorization when it has one, and otherwise to
        // the configured EDI URL.
        var tracking = config.DeclarationEdiUrl;
        if (status != null && status.DeclarationUrl != null)
          tracking = status.DeclarationUrl;

        var ediService = (_getEdiService(EdiDeclarationDeclarationTypeEnum.Dadsu, tracking,declaration));
        ediService.AuthenticationHeaderValue = SharedManager.GetEdiSendAuthenticationHeader(status);


        var declarationInfo = new EdiPortal.DeclarationInfo
        {
          DeclarationId = declaration,
          UserCode = loginuser.Login,
          CreationStamp = creationStamp,
          Comments = string.Empty,
          Description = string.Empty,
          DocumentHash = Url,
          DocumentFormat = EdiPortal.DocumentFormatEnum.Xml,

          OpCoCode = _convertOpCoCodeToEdiPortal(((EaiServiceCapabilities)DeclarationCapabilities.Instance).OpCoCode),
        };

        // The document is posted in the compressed form returned by ZipXmlDocument.
        var documentCompressed = (XmlDocument)(SharedManager.ZipXmlDocument(content));    


        DeclarationStatusInfo statusEdi = ediService.PostDadsuInscription(declarationInfo, documentCompressed);
        // Unlike the authorization step, a missing post response is thrown to the caller instead
        // of being turned into a result.
        if (statusEdi == null)
          throw new UbiException(SharedManager.GetProductName() + @" : " + EdiDeclarationBaseStrings.PostDadsDeclarationResponseMissing);

        var statusEnum = _convertStatusToProtocol(statusEdi.Status);

        // An error message or a send-error status produces a failed result. Otherwise, the text of
        // an optional Url child of the status details is copied onto the successful result.
        if (!string.IsNullOrEmpty(statusEdi.ErrorMessage) || IsSendErrorStatus(statusEnum))
        {
          result = new EdiResult(false, statusEdi.ErrorMessage, false);
        }
        else
        {
          result = new EdiResult(true, string.Empty, false, false);
          var urlresult = (XmlElement)statusEdi.StatusDetails?.SelectSingleNode(@"Url");
          if (urlresult != null)
            result.Url = urlresult.InnerText;
        }
      }
      return result;
    }

    /// <summary>
    /// Returns false for every declaration, so HasBilan in the Bizlog layer never reports one.
    /// </summary>
    private bool HasBilanImplementation(EdiDeclaration declaration)
    {
      return false;
    }

    /// <summary>
    /// Fetches one page of updated declaration ids for an account, keeps only ids stored locally,
    /// and asks the portal for their statuses. On return, newDate and lastDate hold the portal's
    /// out values. nothingtoDo is set to true only when no local id matched, in which case null is
    /// returned. It is never set to false here, so the caller resets it before each call.
    /// </summary>
    private DeclarationStatusInfo[] _getDeclarationPartialStatusInfo(EdiPortalService portalService, string userCode, ref DateTime newDate, ref DateTime? lastDate, ref bool nothingtoDo)
    {
      var DirectVersion = _contruitVersion();
      var dateBegin = newDate;
      // A continuation date in lastDate takes precedence over newDate and is then cleared, so
      // afterwards lastDate carries only the value the portal sets below.
      if (lastDate != null)
      {
        dateBegin = lastDate.Value;
        lastDate = null;
      }
      UbiLog.Debug("Av GetDeclarationsUpdated : " + dateBegin);
      Console.WriteLine(@"Av GetDeclarationsUpdated : " + dateBegin);
      var declarationIds = portalService.GetDeclarationsUpdated(dateBegin, userCode, out newDate, out lastDate);

      UbiLog.Debug("Ap GetDeclarationsUpdated : " + newDate + "/" + lastDate+ "/" +declarationIds.Length);
      Console.WriteLine(@"Ap GetDeclarationsUpdated : " + newDate + "/" + lastDate+ "/" +declarationIds.Length);

      ArrayList ids = new ArrayList();
      string debuginfo = string.Empty;
      // Ids with no locally stored declaration are dropped. For example, portal ids A, B and C
      // with only B stored give one status request, for B.
      foreach (var declarationId in declarationIds)
      {
        if(GetDeclarationByIdxShownId(declarationId)!=null)
        {
          debuginfo = debuginfo + declarationId + @" ";
          ids.Add(declarationId);
        }
      }

      if (ids.Count>0)
      {
        UbiLog.Debug("Compte ("+userCode+") : " + debuginfo);
        declarationIds = (string[])ids.ToArray(typeof (string));
        var declarationsStatusFormat = portalService.GetDeclarationStatusesWithInformation(declarationIds, EdiPortal.DocumentFormatEnum.Xml, DirectVersion);

        UbiLog.Debug(@"TAILLE RECU :" + declarationsStatusFormat.Length);

        return declarationsStatusFormat;
      }
      else
      {
        nothingtoDo = true;
      }
      return null;
    }
  }
}
