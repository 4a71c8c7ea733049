/*
 * Exposes the operations of a remote shell service as local methods on a relay object. Each
 * operation method runs the same sequence. It gets a remoting context with GetContext and
 * allocates a service instance with AllocService. It then forwards the call with the context as
 * the first argument, and returns the instance through FreeService in a finally block, so the
 * instance is released even when the remote call throws. Model objects going out are reduced to
 * remote keys, through their RemoteKey property or GetRemoteKey. Several results coming back are
 * wrapped with GetProxy before being cast to the expected model type. The constructor binds the
 * relay to the EaiWorld singleton and creates the main manager that the MainManager property later
 * casts back.
 */
using System;

using System.IO;
using System.Xml;
using Ubiquis.Proxy.Main;
using Eai.Shell.Model.Main;
using Ubiquis.Kernel.Remoting;

namespace Eai.Shell.Bizlog.Main
{
  /// <summary>
  /// Relies on GetContext, AllocService, FreeService, GetProxy and GetRemoteKey from its base
  /// chain; this class adds typing plus one forwarding method per remote operation.
  /// </summary>
  public class EaiRelay : SbfRelay
  {
    /// <summary>
    /// Hands the EaiWorld singleton and a fixed name to the base, then asks the world's
    /// main-manager model for a new instance, passing this relay and null.
    /// </summary>
    public EaiRelay() :
      base(EaiWorld.Instance, "Eai.Shell")
    {
      // The new instance is cast first to IEaiMainManager and then to UbiMainManager; both casts
      // are checked at runtime, so construction throws InvalidCastException if either fails, and
      // MainManager depends on the stored object implementing IEaiMainManager.
      this.UbiMainManager = (Ubiquis.Kernel.Meta.UbiMainManager)(IEaiMainManager)EaiWorld.Instance.MainManagerModel.
        NewInstance(this, null);
    }
    /// <summary>
    /// Callers supply only the host; port and service name always come from
    /// EaiRemoteServiceRegistration, so SetConnectionInfo("srv") becomes the base call with ("srv",
    /// DefaultPort, ServiceName).
    /// </summary>
    public override void SetConnectionInfo(string host)
    {
      base.SetConnectionInfo(
        host,
        EaiRemoteServiceRegistration.DefaultPort,
        EaiRemoteServiceRegistration.ServiceName);
    }

    /// <summary>
    /// Typed view of the manager stored by the constructor; the cast throws if base.UbiMainManager
    /// has since been set to an object that does not implement IEaiMainManager.
    /// </summary>
    public IEaiMainManager MainManager
    {
      get { return (IEaiMainManager)base.UbiMainManager; }
    }
    /// <summary>
    /// Reports the remote interface type to the base; AllocService below casts the base result to
    /// this same type.
    /// </summary>
    public override Type RemoteInterface
    {
      get { return typeof(IEaiRemoteService); }
    }
    /// <summary>
    /// Declared new rather than override, so code holding this object as the base type still calls
    /// the untyped base method; the cast throws InvalidCastException if the allocated object does
    /// not implement IEaiRemoteService.
    /// </summary>
    public new IEaiRemoteService AllocService()
    {
      return (IEaiRemoteService)base.AllocService();
    }

    /// <summary>
    /// Sends only the login's RemoteKey, not the object; because RemoteKey is read inside the try,
    /// a null loginInstance throws NullReferenceException after allocation, and the finally still
    /// frees the service.
    /// </summary>
    public void LoginModifyPortalLogin(
      Eai.Shell.Model.Shared.EaiLogin loginInstance,
      string loginName,
      string password,
      bool keepPassword)
    {
      // GetContext and AllocService run before the try, so if either throws there is no instance
      // to release and the finally is never entered.
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.LoginModifyPortalLogin(context, loginInstance.RemoteKey, loginName, password, keepPassword);
      }
      finally
      {
        // FreeService takes a UbiRemoteService, so the allocated object must also derive from that
        // class; otherwise this cast throws inside the finally and replaces any exception the
        // remote call raised.
        this.FreeService((UbiRemoteService)service);
      }      
    }
    /// <summary>
    /// serviceName, login and pwd are adjacent strings forwarded in exactly this order, so swapping
    /// two of them at a call site compiles but sends the wrong values.
    /// </summary>
    public void LoginModifyLogin(
      Eai.Shell.Model.Shared.EaiLogin loginInstance,
      string serviceName,
      string login,
      string pwd,
      bool keep)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.LoginModifyLogin(context, loginInstance.RemoteKey, serviceName, login, pwd, keep);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }      
    }
    /// <summary>
    /// Only the customer code travels with the login's key; as in the other Login methods, a null
    /// login still lets the finally free the service.
    /// </summary>
    public void LoginModifyEdiLogin(
      Eai.Shell.Model.Shared.EaiLogin loginInstance,
      string customerCode)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.LoginModifyEdiLogin(context, loginInstance.RemoteKey, customerCode);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The option is identified to the service only by its RemoteKey and Valeur is sent as a plain
    /// string, so no other local changes on the option object are sent.
    /// </summary>
    public void CategoryOptionUpdate(
      Eai.Shell.Model.Shared.EaiCategoryOption categoryOptionInstance,
      string Valeur)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.CategoryOptionUpdate(context, categoryOptionInstance.RemoteKey, Valeur);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Takes nothing but the context, so the choice of which logins are removed rests entirely with
    /// the service.
    /// </summary>
    public void SharedManagerRemoveVolatileLogins()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerRemoveVolatileLogins(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public string SharedManagerGetNotificationEMails(
      Eai.Shell.Kernel.ServiceTypeEnum type,
      string reference)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        // Returning inside the try captures the remote result first, then the finally frees the
        // service, and only then does the value reach the caller.
        return service.SharedManagerGetNotificationEMails(context, type, reference);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerVerifyLogin()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerVerifyLogin(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public string SharedManagerGetProductName()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerGetProductName(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The service result is returned directly with no GetProxy step, unlike
    /// SharedManagerGetAuthorizationEdiLogin, so the caller receives exactly what the service call
    /// yields.
    /// </summary>
    public Eai.Shell.Model.Shared.EaiLogin SharedManagerGetAuthorizationPortalLogin()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerGetAuthorizationPortalLogin(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Like the method above, the created login is returned without being passed through GetProxy.
    /// </summary>
    public Eai.Shell.Model.Shared.EaiLogin SharedManagerCreateTmpPortalLogin(
      string loginName,
      string password,
      bool keepPassword)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerCreateTmpPortalLogin(context, loginName, password, keepPassword);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public Eai.Shell.Model.Shared.EaiNotificationEMail SharedManagerUpdateNotificationEmail(
      string sbmId,
      Eai.Shell.Kernel.ServiceTypeEnum type,
      string email,
      bool persistantEmail)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        // GetProxy turns the service result into a local proxy and the cast requires it to be an
        // EaiNotificationEMail; if it is not, InvalidCastException is thrown after the remote
        // update has already happened.
        return (Eai.Shell.Model.Shared.EaiNotificationEMail)GetProxy(service.SharedManagerUpdateNotificationEmail(context, sbmId, type, email, persistantEmail));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Argument order differs from the update method: here reference comes last, while there sbmId
    /// comes first.
    /// </summary>
    public Eai.Shell.Model.Shared.EaiNotificationEMail SharedManagerCreateNotificationEmail(
      Eai.Shell.Kernel.ServiceTypeEnum type,
      string email,
      bool persistantEmail,
      string reference)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return (Eai.Shell.Model.Shared.EaiNotificationEMail)GetProxy(service.SharedManagerCreateNotificationEmail(context, type, email, persistantEmail, reference));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Full overload with separate user and error messages and an explicit timestamp; the shorter
    /// overload below calls a different service overload, so the relay itself supplies no default
    /// userMessage or stamp.
    /// </summary>
    public Eai.Shell.Model.Shared.EaiEventLog SharedManagerLogEvent(
      string codeEvent,
      string itemIdentification,
      string serviceName,
      Eai.Shell.Model.Shared.EaiEventLogSeverityEnum severity,
      string userMessage,
      string errorMessage,
      Ubiquis.Kernel.DateTime.UbiTimestamp stamp)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return (Eai.Shell.Model.Shared.EaiEventLog)GetProxy(service.SharedManagerLogEvent(context, codeEvent, itemIdentification, serviceName, severity, userMessage, errorMessage, stamp));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Forwards to the five-argument service overload; the result is wrapped with GetProxy and cast
    /// exactly as in the full overload.
    /// </summary>
    public Eai.Shell.Model.Shared.EaiEventLog SharedManagerLogEvent(
      string codeEvent,
      string itemIdentification,
      string serviceName,
      Eai.Shell.Model.Shared.EaiEventLogSeverityEnum severity,
      string errorMessage)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return (Eai.Shell.Model.Shared.EaiEventLog)GetProxy(service.SharedManagerLogEvent(context, codeEvent, itemIdentification, serviceName, severity, errorMessage));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Loads the configuration as one object; SharedManagerSaveConnexionConfiguration sends the
    /// same type back whole.
    /// </summary>
    public Eai.Shell.Model.Shared.EaiConfigurationInfo SharedManagerLoadConnexionConfiguration()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerLoadConnexionConfiguration(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public void SharedManagerSaveConnexionConfiguration(
      Eai.Shell.Model.Shared.EaiConfigurationInfo configuration)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerSaveConnexionConfiguration(context, configuration);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// All six values are forwarded unchanged and the boolean comes solely from the service;
    /// nothing is compared locally.
    /// </summary>
    public bool SharedManagerCompareSignature(
      string login,
      string password,
      string operationKey,
      DateTime stamp,
      string seed,
      string signature)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerCompareSignature(context, login, password, operationKey, stamp, seed, signature);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Takes the same arguments as SharedManagerCompareSignature in the same order, minus the
    /// signature, and returns the service's string.
    /// </summary>
    public string SharedManagerComputeSignature(
      string login,
      string password,
      string operationKey,
      DateTime stamp,
      string seed)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerComputeSignature(context, login, password, operationKey, stamp, seed);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public void SharedManagerCreatePortalLogin(
      string portalName,
      string loginName,
      string password,
      bool keepPassword)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerCreatePortalLogin(context, portalName, loginName, password, keepPassword);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The transform type and identifier are forwarded unchanged; fileName travels as a plain
    /// string and no file is read locally.
    /// </summary>
    public void SharedManagerCreateXslTransform(
      string authorisationUrl,
      string fileName,
      Eai.Shell.Model.Shared.EaiXslTransformTransformTypeEnum xslTransformType,
      string identificateur)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerCreateXslTransform(context, authorisationUrl, fileName, xslTransformType, identificateur);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerTestConnectionEdiPortal(string adresse)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerTestConnectionEdiPortal(context, adresse);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The configuration object is sent whole, while the test login is reduced to a key with
    /// GetRemoteKey.
    /// </summary>
    public string SharedManagerTestConnectionSagePortal(
      Eai.Shell.Model.Shared.EaiConfigurationInfo configuration,
      Eai.Shell.Model.Shared.EaiLogin testLogin)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerTestConnectionSagePortal(
          context, 
          configuration,
          GetRemoteKey(testLogin));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerRetrieveFormTvaConfig(string adresse)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerRetrieveFormTvaConfig(context, adresse);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerRecoverPassword(
      string codeClient,
      string serialNumber,
      string emailresponse)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerRecoverPassword(context, codeClient, serialNumber, emailresponse);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Overloaded with the EaiLogin version below; a call with a literal null matches both
    /// overloads and fails to compile as ambiguous, so a typed null is required.
    /// </summary>
    public void SharedManagerDeleteLogin(string serviceName)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerDeleteLogin(context, serviceName);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public void SharedManagerDeleteLogin(
      Eai.Shell.Model.Shared.EaiLogin login)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        // The key here comes from GetRemoteKey rather than the RemoteKey property read by the
        // Login methods above.
        service.SharedManagerDeleteLogin(context, GetRemoteKey(login));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public void SharedManagerDownloadAllStyleSheet()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerDownloadAllStyleSheet(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerDownloadStyleSheet(
      string fileName,
      bool bancaire)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerDownloadStyleSheet(context, fileName, bancaire);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Pairs with SharedManagerZipBytesDocumentToString; both conversions run on the service, so
    /// each one costs a remote round trip and the full data is sent across.
    /// </summary>
    public byte[] SharedManagerUnZipDocumentToByte(string innerText)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerUnZipDocumentToByte(context, innerText);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public string SharedManagerZipBytesDocumentToString(byte[] document)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerZipBytesDocumentToString(context, document);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public string SharedManagerDecryptedPassword(string str, string seed)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerDecryptedPassword(context, str, seed);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The array is returned exactly as the service produces it; its length and the meaning of each
    /// element are set by the service.
    /// </summary>
    public string[] SharedManagerEncryptPassword(string password)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerEncryptPassword(context, password);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public string SharedManagerConvertTypeLabelToTypeString(string label)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerConvertTypeLabelToTypeString(context, label);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public Eai.Shell.Model.Shared.EaiLogin SharedManagerCreateLogin(
      string serviceName,
      string login,
      string pwd,
      bool keep)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return (Eai.Shell.Model.Shared.EaiLogin)GetProxy(service.SharedManagerCreateLogin(context, serviceName, login, pwd, keep));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Takes the same three arguments as SharedManagerCountTransfertEbics and returns the same
    /// type, but calls a different service operation.
    /// </summary>
    public Eai.Shell.Model.SagePortal.EbicsRights SharedManagerGetEbicsRight(
      string urlWS,
      Eai.Shell.Model.SagePortal.EbicsTransfert[] tabTransfert,
      Eai.Shell.Model.SagePortal.ProductInfo productInfo)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerGetEbicsRight(context, urlWS, tabTransfert, productInfo);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Ten positional arguments include a run of adjacent strings (resultat through bankName); they
    /// are forwarded in this exact order, so a swapped pair compiles but sends wrong data.
    /// </summary>
    public Eai.Shell.Model.SagePortal.EbicsTransfert SharedManagerCreateTransfertEbics(
      string codeBic,
      string identifiant,
      bool isTest,
      string resultat,
      string sens,
      string typeTransfert,
      string serviceType,
      string bankCode,
      string bankName,
      bool signataire)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerCreateTransfertEbics(context, codeBic, identifiant, isTest, resultat, sens, typeTransfert, serviceType, bankCode, bankName, signataire);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public Eai.Shell.Model.SagePortal.EbicsRights SharedManagerCountTransfertEbics(
      string urlWS,
      Eai.Shell.Model.SagePortal.EbicsTransfert[] tabTransfert,
      Eai.Shell.Model.SagePortal.ProductInfo productInfo)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerCountTransfertEbics(context, urlWS, tabTransfert, productInfo);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public string SharedManagerStyleSheetDir()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerStyleSheetDir(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public string SharedManagerDefaultSagePortalUrl()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerDefaultSagePortalUrl(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerNeedVerifyLoginPassword(
      string identifiant,
      string authorizationPortalName)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerNeedVerifyLoginPassword(context, identifiant, authorizationPortalName);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Only the key of Email is sent; this method does not change the local object.
    /// </summary>
    public void SharedManagerDeleteNotificationEMail(
      Eai.Shell.Model.Shared.EaiNotificationEMail Email)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerDeleteNotificationEMail(context, GetRemoteKey(Email));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The relay neither rewinds, closes nor disposes refStream, so the caller keeps ownership of
    /// it before and after the call.
    /// </summary>
    public bool SharedManagerDataUpload(
      string refName,
      Stream refStream)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerDataUpload(context, refName, refStream);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Passed by ref, so if the service assigns another stream to the parameter, the caller's
    /// variable sees the replacement; the relay disposes neither the original nor any replacement.
    /// </summary>
    public bool SharedManagerDataDownload(
      string refName,
      ref Stream refStream)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerDataDownload(context, refName, ref refStream);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The relay does not flush or close outputFile; the document, stylesheet name and stream are
    /// forwarded as given.
    /// </summary>
    public void SharedManagerTransformByXSLView(
      XmlDocument doc,
      string stylesheet,
      Stream outputFile)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerTransformByXSLView(context, doc, stylesheet, outputFile);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerTestServeur()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerTestServeur(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public Eai.Shell.Model.Shared.EaiCategoryOption SharedManagerCreateCategory(
      string Name,
      string Valeur)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return (Eai.Shell.Model.Shared.EaiCategoryOption)GetProxy(service.SharedManagerCreateCategory(context, Name, Valeur));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The nullable filters are forwarded unchanged, so a null still reaches the service distinct
    /// from false.
    /// </summary>
    public System.Collections.Generic.List<Eai.Shell.Model.Shared.IEaiCertificatValue> SharedManagerGetListCertificat(
      string store,
      bool StoreLocationUser,
      bool? hasPrivateKey,
      bool? ExportPrivateKey,
      bool? withAutority)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerGetListCertificat(context, store, StoreLocationUser, hasPrivateKey, ExportPrivateKey, withAutority);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The identifier array is forwarded as given; the relay does not check it for null, emptiness
    /// or duplicates.
    /// </summary>
    public void SharedManagerDeleteLogEvents(string[] tabIdentifiant)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerDeleteLogEvents(context, tabIdentifiant);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerIsServerNotFailed()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerIsServerNotFailed(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public bool SharedManagerFileExist(
      string fileName,
      bool fromDataRacine)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerFileExist(context, fileName, fromDataRacine);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// Returns the object the service call yields with no GetProxy step.
    /// </summary>
    public Sage.EdiPostFront.EdiPostFrontManager SharedManagerPostFrontManager()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        return service.SharedManagerPostFrontManager(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    /// <summary>
    /// The login is created from the customer code alone and nothing is returned to the caller.
    /// </summary>
    public void SharedManagerCreateEdiLogin(string customerCode)
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerCreateEdiLogin(context, customerCode);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public Eai.Shell.Model.Shared.EaiLogin SharedManagerGetAuthorizationEdiLogin()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        // Unlike SharedManagerGetAuthorizationPortalLogin, this result goes through GetProxy
        // before the cast, so it throws InvalidCastException if the proxy is not an EaiLogin.
        return (Eai.Shell.Model.Shared.EaiLogin)GetProxy(service.SharedManagerGetAuthorizationEdiLogin(context));
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
    public void SharedManagerGetIsProvisionningOpen()
    {
      UbiRemotingContext context = GetContext();
      IEaiRemoteService service = AllocService();
      try
      {
        service.SharedManagerGetIsProvisionningOpen(context);
      }
      finally
      {
        this.FreeService((UbiRemoteService)service);
      }
    }
  }
}
