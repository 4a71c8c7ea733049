/*
 * Base type for declaration files. A factory maps each declaration type to a concrete subclass,
 * and type-specific behaviour is reached through abstract or virtual members. Create returns a
 * fresh instance bound to one EdiDeclaration. The static helpers instead go through _getInstance,
 * which caches one instance per type, set up only with manager and type. Other members build
 * storage paths from preferences, creation stamp and id, load the stored document, post it to the
 * frontal service, and pull software, period and company data out of a document.
 */
namespace Eai.Services.Declarations.Bizlog.Declaration.Files {
  using System;
  using System.IO;
  using System.Collections;
  using System.Globalization;
  using System.Xml;

  using Eai.Shell.Model.Shared;
  using Eai.Shell.Model.Services;
  using Eai.Shell.Kernel;
  using Eai.Shell.Model.EdiPortal;
  using Eai.Shell.Bizlog.Main;
  using Eai.Shell.Bizlog;
  using Eai.Services.Declarations.Model.Declaration;

  using Ubiquis.Kernel.Core;
  using Ubiquis.Kernel.IO;
  using Ubiquis.Kernel.DateTime;
  using Ubiquis.Kernel.Cryptography;

  using Sage.Edi.Declarations.Data;
  using Sage.Edi.Declarations.Data.Interface;
  using Sage.Edi.Declarations.Data.Common;
  using System.Xml.XPath;
  using ServiceOpCoCodeEnum = Eai.Shell.Model.EdiPortal.ServiceOpCoCodeEnum;


  public abstract partial class EaiDeclarationFile {
    protected EaiDeclarationFile() {
    }

    /// <summary>
    /// Several enum values share one class, for example Dads and Dadsu, or RibToIban, RIB and
    /// Cac40SellingPricing. Any value not listed, including Unknown, throws.
    /// </summary>
    private static Type _getClass(EdiDeclarationDeclarationTypeEnum type) {
      Type f = null;

      switch (type) {
        case EdiDeclarationDeclarationTypeEnum.DadsuAssur:
          f = typeof(EaiDadsuAssurDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Affacturage:
          f = typeof(EaiAffacturageDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Dads:
        case EdiDeclarationDeclarationTypeEnum.Dadsu:
          f = typeof(EaiDadsDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Dna:
          f = typeof(EaiDnaDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Ducs:
          f = typeof(EaiDucsDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Due:
          f = typeof(EaiDueDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.InscriptionDads:
        case EdiDeclarationDeclarationTypeEnum.AutorisationDadsu:
          f = typeof(EaiDadsInscriptionDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Tdfc:
          f = typeof(EaiTdfcDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Tds:
          f = typeof(EaiTdsDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Tva:
          f = typeof(EaiTvaDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.RibToIban:
        case EdiDeclarationDeclarationTypeEnum.RIB:
        case EdiDeclarationDeclarationTypeEnum.Cac40SellingPricing:
          f = typeof(EaiRibToIbanDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Paiement:
          f = typeof(EaiPaiementDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Aed:
          f = typeof(EaiAedDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.EdiRequest:
          f = typeof(EaiEdiRequeteDeclarationFile);
          break;
        case EdiDeclarationDeclarationTypeEnum.Dsn:
          f = typeof(EaiDsnDeclarationFile);
          break;
        default:
          throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(type));
      }
      return f;
    }

    /// <summary>
    /// Holds one instance per declaration type, keyed by enum value. It is filled lazily and never
    /// cleared.
    /// </summary>
    private static Hashtable _htClass = new Hashtable();

    /// <summary>
    /// The manager passed on the first call for a type is the one kept; later callers get that same
    /// instance. These cached instances have no declaration, id or creation stamp set.
    /// </summary>
    private static EaiDeclarationFile _getInstance(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type) {
      if (!_htClass.ContainsKey(type)) {
        EaiDeclarationFile f = (EaiDeclarationFile)Activator.CreateInstance(_getClass(type));
        f.Init(manager, type);
        _htClass.Add(type, f);
        return f;
      }
      return (EaiDeclarationFile)_htClass[type];
    }

    protected string _declarationId;
    protected string _refDossier;
    protected UbiTimestamp _createStamp;
    protected EdiDeclarationDeclarationTypeEnum _type;
    protected IEdiDeclarationManager _manager;
    protected EdiDeclaration _declaration;

    /// <summary>
    /// Default folder name placed under CommonFolder when no save folder is configured.
    /// </summary>
    protected string _declarationDir = "Declaration Documents";

    public abstract EaiXslTransformTransformTypeEnum XslType { get; }

    public abstract ServiceTypeEnum ServiceType { get; }

    /// <summary>
    /// By default this throws the unexpected-type error, as do GetFluxData, ToIFlux and
    /// SendDeclarationToPortal. SendDeclarationToFrontal depends on TypeFlux, GetFluxData and
    /// ToIFlux.
    /// </summary>
    public virtual TypeFlux TypeFlux {
      get { throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type)); }
    }

    public abstract string TypeDisplayName { get; }

    public abstract string StyleSheetFileName { get; }

    protected abstract string RootNodeName { get; }

    protected abstract string SubNodeName { get; }

    public abstract bool HasSubDirectory { get; }

    internal virtual string GetFluxData(XmlDocument declDocument) {
      throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type));
    }

    protected abstract void CreateRootNodeAttribute(XmlWriter writer);

    protected virtual void OnBeforeCreateDeclaration(BeforeCreateDeclarationEventArgs e) {
    }

    public static void OnBeforeCreateDeclaration(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type, BeforeCreateDeclarationEventArgs e) {
      _getInstance(manager, type).OnBeforeCreateDeclaration(e);
    }

    /// <summary>
    /// Only types already cached in _htClass are scanned. A type that no static helper has touched
    /// yet is not found, and Unknown is returned.
    /// </summary>
    public static EdiDeclarationDeclarationTypeEnum GetType(IEdiDeclarationManager manager, string rootName) {
      foreach (EdiDeclarationDeclarationTypeEnum t in _htClass.Keys) {
        if (_getInstance(manager, t).RootNodeName == rootName) {
          return t;
        }
      }
      return EdiDeclarationDeclarationTypeEnum.Unknown;
    }

    /// <summary>
    /// Unlike the static helpers, this builds a new uncached instance bound to decl.
    /// </summary>
    public static EaiDeclarationFile Create(IEdiDeclarationManager manager, EdiDeclaration decl) {
      EaiDeclarationFile f = (EaiDeclarationFile)Activator.CreateInstance(_getClass(decl.Type));
      f.Init(manager, decl);

      return f;
    }

    public static EaiXslTransformTransformTypeEnum GetXslType(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type) {
      return _getInstance(manager, type).XslType;
    }

    public static ServiceTypeEnum GetServiceType(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type) {
      return _getInstance(manager, type).ServiceType;
    }

    public static string GetStyleSheetFilePath(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type) {
      EaiDeclarationFile f = _getInstance(manager, type);
      return Path.Combine(f.StyleSheetDirectory, f.StyleSheetFileName);
    }

    public static string GetTypeDisplayName(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type) {
      return _getInstance(manager, type).TypeDisplayName;
    }

    /// <summary>
    /// Enum values are tried in declaration order, and each one is instantiated and cached through
    /// _getInstance before its display name is compared without regard to case.
    /// </summary>
    public static EdiDeclarationDeclarationTypeEnum GetTypeFromDisplayName(IEdiDeclarationManager manager, string typeName) {
      foreach (EdiDeclarationDeclarationTypeEnum t in (EdiDeclarationDeclarationTypeEnum[]) Enum.GetValues(typeof(EdiDeclarationDeclarationTypeEnum))) {
        if (string.Compare(_getInstance(manager, t).TypeDisplayName, typeName, true, CultureInfo.CurrentCulture) == 0) {
          return t;
        }
      }

      return EdiDeclarationDeclarationTypeEnum.Unknown;
    }

    public static DeclarationStatusInfo SendDeclarationToPortal(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type, EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument) {
      return _getInstance(manager, type).SendDeclarationToPortal(service, ediDeclarationInfo, postedDocument);
    }

    public static DeclarationStatusInfo SendDeclarationToFrontal(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type, DeclarationInfo ediDeclarationInfo, XmlDocument declDocument, out string idAzure) {
      return _getInstance(manager, type).SendDeclarationToFrontal(ediDeclarationInfo, declDocument, out idAzure);
    }

    public virtual bool CheckDllProcess() {
      return false;
    }

    /// <summary>
    /// By default every action is reported as a final DataDone status for this declaration.
    /// </summary>
    public virtual DeclarationStatusInfo Translate(ActionDeclarationFile action) {
      return 
        new DeclarationStatusInfo {
          DeclarationId = _declarationId,
          IsFinalStatus = true,
          Status = StatusEnum.DataDone,
          ModificationStamp = DateTime.Now
        };
    }

    public virtual ActionDeclarationFile GetActionDeclaration(string declarationUrl) {
      return ActionDeclarationFile.adSend;
    }

    public string GetXslForAuthorization(string url, EdiDeclaration declaration) {
      string filePath = Path.Combine(StyleSheetDirectory, StyleSheetFileName);
      EaiXslTransformTransformTypeEnum type = XslType;
      // The transform is registered under the authorization portal name followed by the
      // declaration id.
      EaiCacheContainer.MainManager.SharedManager.CreateXslTransform(url, filePath, type, ServiceCapabilities.Instance.AuthorizationPortalName + declaration.SBMId);
      return filePath;
    }

    protected virtual XmlDocument _getDocumentInfosForAuthorization() {
      return GetXmlDocument();
    }

    /// <summary>
    /// If the transform fails, the exception is logged and the stylesheet file is deleted. The
    /// stylesheet is then regenerated and the transform retried once; a second failure propagates.
    /// </summary>
    public virtual XmlDocument ExtractInfosForAuthorization(string url) {
      XmlDocument xmlInfoAuthorization = null;
      EdiDeclaration declaration = Declaration;

      string xslPath = GetXslForAuthorization(url, declaration);


      XmlDocument infosDocument = _getDocumentInfosForAuthorization();
      try {
        xmlInfoAuthorization = (XmlDocument)EaiCacheContainer.MainManager.SharedManager.TransformByXSL(infosDocument, xslPath);
      } catch (Exception exception) {
        UbiLog.Exception(exception);
        if (File.Exists(xslPath)) {
          File.Delete(xslPath);
        }
        xslPath = GetXslForAuthorization(url, declaration);
        xmlInfoAuthorization = (XmlDocument)EaiCacheContainer.MainManager.SharedManager.TransformByXSL(infosDocument, xslPath);

      }
      return xmlInfoAuthorization;
    }
   

    public virtual string StyleSheetDirectory {
      get {
        return Path.Combine(EaiPreferences.CommonFolder, EaiCacheContainer.MainManager.SharedManager.StyleSheetDir());
      }
    }

    public EdiDeclaration Declaration {
      get { return _declaration; }
    }

    /// <summary>
    /// A leading "Edi" in the type name is dropped, so a type named "EdiX" gives "BilanX_". The
    /// full name is "yyyy-MM-dd-" from the creation stamp, then "BilanX_", the id and ".xml".
    /// </summary>
    public virtual string ShortBilanFileName {
      get {
        string n = _type.ToString();
        if (n.StartsWith("Edi", StringComparison.CurrentCultureIgnoreCase)) {
          n = n.Substring(3);
        }
        string bilanFileName = string.Format("Bilan{0}_", n);
        bilanFileName = _createStamp.Format("yyyy-MM-dd-", CultureInfo.InvariantCulture, false) + bilanFileName;
        return bilanFileName + _declarationId + ".xml";
      }
    }

    public virtual string BilanFileName {
      get {
        return Path.Combine(ParentDirectory, ShortBilanFileName);
      }
    }

    public string DeclarationId {
      get { return _declarationId; }
    }

    public EdiDeclarationDeclarationTypeEnum Type {
      get { return _type; }
    }

    protected void Init(IEdiDeclarationManager manager, EdiDeclaration decl) {
      _manager = manager;
      _declarationId = decl.SBMId;
      _refDossier = decl.RefDossier;
      _type = decl.Type;
      _createStamp = decl.CreationStamp;
      _declaration = decl;
    }

    protected void Init(IEdiDeclarationManager manager, EdiDeclarationDeclarationTypeEnum type) {
      _manager = manager;
      _type = type;
      _declarationId = null;
      _createStamp = null;
    }

    public string FileName {
      get { return GetFileName(string.Empty, _createStamp); }
    }

    public virtual string FileNameView {
      get { return GetFileNameView(string.Empty, _createStamp); }
    }

    public virtual bool ShowErrorInCreation {
      get { return true; }
    }
    /// <summary>
    /// A configured folder containing "..." is treated as unset. The fallback is
    /// CommonFolder\Declaration Documents\ followed by the creation stamp as yyyy-MM. The directory
    /// is created on each access when missing.
    /// </summary>
    public string RootDirectory {
      get {
        string rootDir = EaiPreferences.DeclarationPageSaveFile;
        if (rootDir.IndexOf("...") >= 0) {
          rootDir = "";
        }
        if (string.IsNullOrEmpty(rootDir)) {
          string year = Path.Combine(EaiPreferences.CommonFolder, _declarationDir);
          rootDir = Path.Combine(year, _createStamp.Format("yyyy-MM", CultureInfo.InvariantCulture, false));
        }
        if (!Directory.Exists(rootDir)) {
          Directory.CreateDirectory(rootDir);
        }
        return rootDir;
      }
    }


    /// <summary>
    /// When HasSubDirectory is set, each declaration gets its own folder, "yyyy-MM-dd-" plus the
    /// id, under RootDirectory.
    /// </summary>
    public virtual string ParentDirectory {
      get {
        string parentDir = RootDirectory;

        if (HasSubDirectory) {
          string subDir;

          subDir = _createStamp.Format("yyyy-MM-dd-", CultureInfo.InvariantCulture, false);
          subDir = subDir + _declarationId;

          parentDir = Path.Combine(parentDir, subDir);
        }
        return parentDir;
      }
    }

    public virtual DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument) {
      throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type));
    }

    internal virtual IFlux ToIFlux(DeclarationInfo declarationInfo, XmlDocument postedDocument) {
      throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type));
    }

    /// <summary>
    /// The customer code is set on the shared post manager before posting. Status is Sent when the
    /// manager reports no exception and a non-empty id. It is NotAuthorize when the inner exception
    /// is an OAuth cancellation, or an OAuth web error described as "not_registered". Anything else
    /// gives Error with the manager's message, which is logged.
    /// </summary>
    public virtual DeclarationStatusInfo SendDeclarationToFrontal(DeclarationInfo ediDeclarationInfo, XmlDocument declDocument, out string idAzure) {
      EaiCacheContainer.MainManager.SharedManager.PostFrontManager().CustomerCode = EdiHelper.CodeClient;
      idAzure = EaiCacheContainer.MainManager.SharedManager.PostFrontManager().PostAzureHelper.Post(TypeFlux, ToIFlux(ediDeclarationInfo, declDocument), GetFluxData(declDocument));
      DeclarationStatusInfo status = new DeclarationStatusInfo();
      status.DeclarationId = ediDeclarationInfo.DeclarationId;
      status.ModificationStamp = DateTime.Now;

      Exception lastException = EaiCacheContainer.MainManager.SharedManager.PostFrontManager().LastException;
      if (lastException == null && !string.IsNullOrEmpty(idAzure)) {
        status.Status = StatusEnum.Sent;
      } else if (lastException?.InnerException is SageID.OAuthClientLibrary.Interfaces.Exceptions.OAuthCancelledException || (lastException?.InnerException as SageID.OAuthClientLibrary.Interfaces.Exceptions.OAuthSageIDWebException)?.ErrorDescription == "not_registered") {
        status.Status = StatusEnum.NotAuthorize;
      } else {
        status.Status = StatusEnum.Error;
        status.ErrorMessage = EaiCacheContainer.MainManager.SharedManager.PostFrontManager().LastErrorMessage;
        UbiLog.Exception(lastException ?? new UbiException(status.ErrorMessage));
      }

      return status;
    }

    /// <summary>
    /// The file is written, then read back from disk. The result is true only if CheckDocument
    /// finds the period or the company identification nodes.
    /// </summary>
    public bool CreateXmlDocument(string body) {
      CreateFile(body);
      return CheckDocument();
    }

    public XmlReader GetXmlDocumentReader() {
      XmlTextReader reader = new XmlTextReader(FileName);
      reader.DtdProcessing = DtdProcessing.Prohibit;
      reader.Namespaces = true;
      return reader;
    }

    /// <summary>
    /// Throws if the file is missing. For XML-format declarations, the file is loaded, and if its
    /// text contains an EncryptedData element, the decrypted root replaces the content. Otherwise
    /// the raw bytes are zipped, base64-encoded and wrapped in a Zip element of the portal
    /// namespace.
    /// </summary>
    public virtual XmlDocument GetXmlDocument() {
      XmlDocument retValue = new XmlDocument();

      if (!File.Exists(FileName)) {
        throw new UbiException(EdiDeclarationBaseStrings.DeclarationDocumentMissing);
      }

      if (Declaration.IsXmlFormat) {
        XmlReader reader = GetXmlDocumentReader();
        retValue.Load(FileName);
        if (retValue.OuterXml.IndexOf("<EncryptedData>") != -1) {
          XmlNode xnode = UbiProtectedConfigurationProvider.Decrypt(retValue.DocumentElement, "ubiquis");
          retValue.InnerXml = xnode.OuterXml;
        }

        reader.Close();
      } else {
        byte[] bytesRaw = UbiFile.LoadBinary(FileName);
        bytesRaw = UbiIO.ZipBytes(bytesRaw);
        string str = Convert.ToBase64String(bytesRaw, 0, bytesRaw.Length);
        retValue.LoadXml("<Zip xmlns=\"http://sage.com/EdiPortal/V3.0/\">" + str + "</Zip>");
      }
      return retValue;
    }

    public virtual XmlDocument GetConvertedXmlDocument() {
      return GetXmlDocument();
    }

    public bool CheckDocument() {
      return CheckDocument(GetXmlDocument());
    }

    /// <summary>
    /// Child paths are built by plain concatenation of XPatchStart, ComplementXPatch and the
    /// element name, so ComplementXPatch must supply the separator. An sdversion attribute "2" with
    /// VERSION_APPLICATION "9.1" gives "sdversion2;9.1". OpCoCode is set even when the start node
    /// is absent.
    /// </summary>
    internal static Logiciel GetLogiciel(string XPatchStart, string ComplementXPatch, XmlDocument Xml, ServiceOpCoCodeEnum OpCoCode) {
      Logiciel result = new Logiciel();
      XmlNode node = Xml.SelectSingleNode(XPatchStart);
      if (node != null) {
        if (node.Attributes["sdversion"] != null) {
          result.VersionApplication = "sdversion" + node.Attributes["sdversion"].Value + ";";
        }

        XmlNode node2 = Xml.SelectSingleNode(XPatchStart + ComplementXPatch + "NOM_APPLICATION");
        if (node2 != null) {
          result.NomApplication = node2.InnerText;
        }

        node2 = Xml.SelectSingleNode(XPatchStart + ComplementXPatch + "VERSION_APPLICATION");
        if (node2 != null) {
          result.VersionApplication += node2.InnerText;
        }

        node2 = Xml.SelectSingleNode(XPatchStart + ComplementXPatch + "CODE_APPLICATION");
        if (node2 != null) {
          result.CodeApplication = node2.InnerText;

          // For this one code value, NomApplication is overwritten with the same value, replacing
          // any NOM_APPLICATION text.
          if (result.CodeApplication.CompareTo("SageExpert") == 0) {
            result.NomApplication = "SageExpert";
          }
        }
      }

      result.OpCoCode = ToOpCoCode(OpCoCode);
      return result;
    }


    /// <summary>
    /// Five service codes are mapped, and any other value throws.
    /// </summary>
    protected static OpCoCode ToOpCoCode(ServiceOpCoCodeEnum serviceOpCoCode) {
      switch (serviceOpCoCode) {
        case ServiceOpCoCodeEnum.FR:
          return OpCoCode.AA;

        case ServiceOpCoCodeEnum.SP:
          return OpCoCode.BD;

        case ServiceOpCoCodeEnum.UK:
          return OpCoCode.CI;

        case ServiceOpCoCodeEnum.BE:
          return OpCoCode.BE;

        case ServiceOpCoCodeEnum.IT:
          return OpCoCode.IT;

        default:
          throw new Exception(string.Format("{0} not managed", serviceOpCoCode.ToString()));
      }
    }

    /// <summary>
    /// The sender carries the customer code and the notification e-mails configured for this
    /// service type and declaration.
    /// </summary>
    protected void FillEmetteur(DeclarationInfo declarationInfo, IFlux flux) {
      flux.DeclarationEmetteur = new Emetteur {
        CodeOctave = EdiHelper.CodeClient
      };
      string email = EaiCacheContainer.MainManager.SharedManager.GetNotificationEMails(this.ServiceType, declarationInfo.DeclarationId);
      flux.DeclarationEmetteur.Email = email;
    }

    /// <summary>
    /// A missing node leaves DateTime.MinValue. A node present but not in exact yyyy-MM-dd form
    /// throws. Both values are then marked as UTC without shifting the clock time.
    /// </summary>
    protected static Periode GetPeriode(string XPatchStart, XmlDocument document) {
      Periode result = new Periode();
      result.DebutPeriode = DateTime.MinValue;
      result.FinPeriode = DateTime.MinValue;

      XmlNode node2 = document.SelectSingleNode(XPatchStart + "/DONNEES/T_IDENTIF/T_IDENTIF_DECLARATION/DEBUT_PERIODE");
      XmlNode node3 = document.SelectSingleNode(XPatchStart + "/DONNEES/T_IDENTIF/T_IDENTIF_DECLARATION/FIN_PERIODE");
      if (node2 != null) {
        DateTime localDebut;
        if (DateTime.TryParseExact(node2.InnerText, "yyyy-MM-dd", null, DateTimeStyles.None, out localDebut)) {
          result.DebutPeriode = localDebut;
        } else {
          throw new Exception("Début de période invalide");
        }
      }

      if (node3 != null) {
        DateTime localFin;
        if (DateTime.TryParseExact(node3.InnerText, "yyyy-MM-dd", null, DateTimeStyles.None, out localFin)) {
          result.FinPeriode = localFin;
        } else {
          throw new Exception("Fin de période invalide");
        }
      }

      result.DebutPeriode = DateTime.SpecifyKind(result.DebutPeriode, DateTimeKind.Utc);
      result.FinPeriode = DateTime.SpecifyKind(result.FinPeriode, DateTimeKind.Utc);

      return result;
    }

    /// <summary>
    /// Unlike GetPeriode, this expects both NOM_SOCIETE and SIRET to exist under the start path.
    /// </summary>
    protected static EntrepriseDeclare GetEntrepriseDeclare(string XPatchStart, XmlDocument Xml) {
      EntrepriseDeclare entrepriseDeclare = new EntrepriseDeclare();

      entrepriseDeclare.RaisonSociale = Xml.SelectSingleNode(XPatchStart + "/DONNEES/T_IDENTIF/T_IDENTIF_REDEVABLE/NOM_SOCIETE").InnerText;
      entrepriseDeclare.Siret = Xml.SelectSingleNode(XPatchStart + "/DONNEES/T_IDENTIF/T_IDENTIF_REDEVABLE/SIRET").InnerText;

      return entrepriseDeclare;
    }

  }
}
