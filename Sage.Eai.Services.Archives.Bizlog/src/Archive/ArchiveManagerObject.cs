using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web.Services.Protocols;
using System.Xml;
using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Eai.Services.Archives.Protocol;
using Eai.Shell.Adaptor;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Domains;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// Entry point for the archives business: archives received from the accounting programs, their items, the tables
    /// of contents and applications that the portal publishes, the portal's authorizations and the e-mail results.
    /// </summary>
    [Serializable]
    public sealed class ArchiveManagerObject : ArchivesManagerObject, IArchiveManager
    {
        private readonly ArchivePortailObject _portailSingleton;

        private ArchiveManagerObject(ArchiveManagerModel model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
            // enregistrement du plugin
            _portailSingleton = new ArchivePortailObject(this);
            RegisterProcess(_portailSingleton);
        }

        private ArchiveManagerObject.Factory Model
        {
            get { return (ArchiveManagerObject.Factory)GetFactory(); }
        }

        public IPortail Portail
        {
            get { return _portailSingleton; }
        }

        /// <summary>
        /// The label an archive state is shown and stored with.
        /// </summary>
        internal static string StateLabel(ArchiveState state)
        {
            return UbiCSharpEnum.Domain.GetSqlValue(state).ToString();
        }

        #region Archives received

        /// <summary>
        /// Creates the archive that an accounting program sends: one item per entry of the table of contents of its
        /// application (the file of that name when the archive holds it, else the entry marked absent). Returns null
        /// for an archive of no file, or when it cannot be stored.
        /// </summary>
        public IArchive CreateArchive(string Id, ArchivesInfo archivesInfo, EaiApplicationInfo applicationInfo)
        {
            if (archivesInfo.Files == null || archivesInfo.Files.Length == 0)
            {
                UbiLog.Warning("CreateArchive", "Archive " + Id + " sans fichier : elle n'est pas créée");
                return null;
            }
            IModelSummaryHeader header = _getModelToc(applicationInfo.ProductId, applicationInfo.Version);
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                IArchive archive = CreateArchive();
                archive.Identifiant = Guid.NewGuid().ToString();
                archive.IdFromOther = Id;
                archive.Societe = archivesInfo.Societe;
                archive.Siret = archivesInfo.Siret;
                archive.SerialNumber = archivesInfo.SerialNumber;
                archive.Commentaire = archivesInfo.Commentaire;
                archive.SourceData = archivesInfo.SourceData;
                archive.SourceArchive = archivesInfo.SourceArchive;
                archive.TargetArchive = archivesInfo.TargetArchive;
                archive.FileTableOfContents = archivesInfo.TargetTOC;
                archive.PeriodBegin = archivesInfo.PeriodBegin;
                archive.PeriodeEnd = archivesInfo.PeriodEnd;
                archive.TypePeriod = archivesInfo.TypePeriode;
                archive.CodeApp = applicationInfo.ProductId;
                archive.Version = applicationInfo.Version;
                archive.Status = ArchiveState.ReceivedByPilote;
                archive.StatusLabel = StateLabel(ArchiveState.ReceivedByPilote);
                if (header != null)
                {
                    archive.IdentifiantModelToc = header.Identifiant;
                    foreach (IModelSummaryItem entry in header.ModelSummuryItem)
                    {
                        string file = Array.Find(archivesInfo.Files, f => File.Exists(f) && string.Equals(FileWithoutPath(f), entry.FileName, StringComparison.OrdinalIgnoreCase));
                        IArchiveSummaryItem item = CreateArchiveSummaryItem();
                        item.Identifiant = Guid.NewGuid().ToString();
                        item.IdentifiantArchive = archive.Identifiant;
                        item.IdentifiantModelItemToc = entry.Identifiant;
                        item.Label = entry.Label;
                        item.ModelSummary = entry.ModelSummary;
                        item.FileName = file ?? entry.FileName;
                        item.CheckFile = file == null ? null : CheckSum(File.ReadAllBytes(file));
                        item.ItemState = file == null ? ArchiveItem.Absent : ArchiveItem.EnAttente;
                    }
                }
                return ValidateTransactionScope(scope) ? archive : null;
            }
        }

        /// <summary>
        /// Creates an archive of the files of a folder for one of the applications known.
        /// </summary>
        public IArchive CreateArchive(string societe, string strApplicationName, string version, string commentaire, string cheminOrigine, TypePeriode typePeriode, string strDep, string strArr)
        {
            IApplicationLaunch application = GetApplicationLaunchByIdxApplicationName(strApplicationName);
            if (application == null)
            {
                return null;
            }
            ArchivesInfo archivesInfo = new ArchivesInfo
            {
                Societe = societe, Commentaire = commentaire, SourceData = strApplicationName, SourceArchive = cheminOrigine,
                TypePeriode = typePeriode, PeriodBegin = strDep, PeriodEnd = strArr,
                Files = Directory.Exists(cheminOrigine) ? Directory.GetFiles(cheminOrigine) : null
            };
            return CreateArchive(null, archivesInfo, new EaiApplicationInfo { Name = strApplicationName, ProductId = application.CodeApplication, Version = version });
        }

        /// <summary>
        /// The table of contents of an application: the one of its version, else any of the application.
        /// </summary>
        private IModelSummaryHeader _getModelToc(string codeApplication, string version)
        {
            UbiList<IModelSummaryHeader> headers = GetModelSummaryHeaders("CodeApplication = " + UbiString.Quote(codeApplication) + " AND Version = " + UbiString.Quote(version), null, null);
            if (headers.Count == 0)
            {
                headers = GetModelSummaryHeaders("CodeApplication = " + UbiString.Quote(codeApplication), null, null);
            }
            return headers.FirstElement;
        }

        internal static string FileWithoutPath(string fileName)
        {
            return fileName.Substring(fileName.LastIndexOfAny(new[] { '\\', '/' }) + 1);
        }

        /// <summary>
        /// MD5 of a content, in base 64.
        /// </summary>
        internal static string CheckSum(byte[] content)
        {
            return Convert.ToBase64String(MD5.Create().ComputeHash(content));
        }

        public void DeleteListArchive(IList<IArchive> list)
        {
            foreach (IArchive archive in list)
            {
                DeleteArchive(archive);
            }
        }

        public void DeleteArchive(IArchive arr)
        {
            DeleteArchive(arr, new UbiErrorContainer());
        }

        /// <summary>
        /// Deletes the archive with its items.
        /// </summary>
        public bool DeleteArchive(IArchive archive, UbiErrorContainer errorContainer)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                foreach (IArchiveSummaryItem item in archive.ArchiveSummuryItem)
                {
                    item.Delete();
                }
                archive.Delete();
                return scope.Commit(errorContainer);
            }
        }

        public void UpdateArchiveIsArchive(ArrayList ar, bool value)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                foreach (IArchive archive in ar)
                {
                    archive.IsArchive = value;
                }
                scope.Commit();
            }
        }

        /// <summary>
        /// Reads back the archives that IArchive.Transferer wrote: each one is created again (under a new identifier if
        /// its own is taken), with its items; their files are written to the folder when asked; the portal login that
        /// went with an archive is created again with the password that the user gives.
        /// </summary>
        public object[] FileToArchiveBase(ArrayList ar, string fileName, bool filesContents, string folder, AskPasswordPortal ask)
        {
            XmlDocument document = new XmlDocument();
            document.Load(fileName);
            if (ar == null)
            {
                ar = new ArrayList();
            }
            foreach (XmlElement element in document.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                string identifiant = element.GetAttribute("Identifiant");
                ArchiveObject archive;
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    archive = (ArchiveObject)CreateArchive();
                    archive.FromXml(element);
                    archive.Identifiant = GetArchive(identifiant) == null ? identifiant : Guid.NewGuid().ToString();
                    archive.Status = ArchiveState.ReceivedByPilote;
                    archive.StatusLabel = StateLabel(ArchiveState.ReceivedByPilote);
                    foreach (XmlElement itemElement in element.ChildNodes.OfType<XmlElement>())
                    {
                        ((ArchiveSummaryItemObject)CreateArchiveSummaryItem()).FromXml(itemElement, archive.Identifiant, filesContents ? folder : null);
                    }
                    if (!ValidateTransactionScope(scope))
                    {
                        continue;
                    }
                }
                string login = element.GetAttribute("Login");
                string password = login.Length == 0 || ask == null ? null : ask(login);
                if (password != null)
                {
                    SharedManager.CreatePortalLogin(archive.Identifiant, login, password, false);
                }
                ar.Add(archive);
            }
            return ar.ToArray();
        }

        #endregion

        #region Portal

        /// <summary>
        /// The vendor portal's client (the connection configuration's address, else the default one), signed with the
        /// login of the given service (the portal login when it has none).
        /// </summary>
        private SagePortalService _getSageService(string operationKey, string loginServiceName)
        {
            string url = SharedManager.LoadConnexionConfiguration().DeclarationSageUrl;
            if (!UbiString.IsValidUrl(url))
            {
                url = SharedManager.DefaultSagePortalUrl();
            }
            SagePortalService service = SharedManager.GetSageService(url);
            service.AuthenticationHeaderValue = SharedManager.GetSageAuthenticationHeader(operationKey, loginServiceName);
            return service;
        }

        /// <summary>
        /// Runs a download from the portal: a failure is thrown when messageException asks for it, else it is logged
        /// and reported by the result.
        /// </summary>
        private bool _download(bool messageException, XmlDataId data, EaiLogin login, Action<XmlElement> store)
        {
            try
            {
                XmlNode xml = _getSageService("GetPortalXmlData", login == null ? null : login.ServiceName).GetPortalXmlData(data).XmlFile;
                if (xml == null)
                {
                    throw new ArchiveException(ArchiveExceptionErrorEnum.FromWebService, "Le portail n'a pas envoyé les données " + data);
                }
                store((XmlElement)xml);
                return true;
            }
            catch (Exception e)
            {
                UbiLog.Exception(e);
                if (messageException)
                {
                    throw e as ArchiveException ?? new ArchiveException(ArchiveExceptionErrorEnum.FromWebService, e.Message, e);
                }
                return false;
            }
        }

        public bool DownloadApplicationNames(bool messageException)
        {
            return DownloadApplicationNames(messageException, null);
        }

        /// <summary>
        /// Brings the applications known up to date with the portal's list (Application elements: Code, Nom, Version);
        /// a new one starts hidden.
        /// </summary>
        public bool DownloadApplicationNames(bool messageException, EaiLogin login)
        {
            return _download(messageException, XmlDataId.ArchiveApplicationNames, login, delegate(XmlElement applications)
            {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    foreach (XmlElement element in applications.ChildNodes.OfType<XmlElement>())
                    {
                        IApplicationLaunch application = GetApplicationLaunchByIdxCodeApplication(element.GetAttribute("Code"));
                        if (application == null)
                        {
                            application = CreateApplicationLaunch();
                            application.Identifiant = Guid.NewGuid().ToString();
                            application.CodeApplication = element.GetAttribute("Code");
                            application.IsVisible = false;
                        }
                        application.ApplicationName = element.GetAttribute("Nom");
                        application.Version = element.GetAttribute("Version");
                    }
                    scope.Commit();
                }
            });
        }

        public bool DownloadStandardModelTOC(bool messageException)
        {
            return DownloadStandardModelTOC(messageException, null);
        }

        /// <summary>
        /// Replaces the standard tables of contents with the portal's (Modele elements: Identifiant, Code, Version,
        /// Nom, SousNom, Periode, Date, holding Element entries: Identifiant, Libelle, Fichier, Rubrique).
        /// </summary>
        public bool DownloadStandardModelTOC(bool messageException, EaiLogin loginParam)
        {
            return _download(messageException, XmlDataId.ArchiveStandardModelTOC, loginParam, delegate(XmlElement tables)
            {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    foreach (IModelSummaryHeader old in GetAllModelSummaryHeaders().Where(h => h.TypeHeader == SummaryHeaderType.Standard))
                    {
                        foreach (IModelSummaryItem entry in old.ModelSummuryItem)
                        {
                            entry.Delete();
                        }
                        old.Delete();
                    }
                    foreach (XmlElement model in tables.ChildNodes.OfType<XmlElement>())
                    {
                        IModelSummaryHeader header = CreateModelSummaryHeader();
                        header.Identifiant = model.GetAttribute("Identifiant");
                        header.TypeHeader = SummaryHeaderType.Standard;
                        header.CodeApplication = model.GetAttribute("Code");
                        header.Version = model.GetAttribute("Version");
                        header.Name = model.GetAttribute("Nom");
                        header.SubName = model.GetAttribute("SousNom");
                        header.DateCreation = model.GetAttribute("Date");
                        header.TypePeriod = (TypePeriode)Enum.Parse(typeof(TypePeriode), model.GetAttribute("Periode"), true);
                        foreach (XmlElement element in model.ChildNodes.OfType<XmlElement>())
                        {
                            IModelSummaryItem entry = CreateModelSummaryItem();
                            entry.Identifiant = element.GetAttribute("Identifiant");
                            entry.IdentifiantPere = header.Identifiant;
                            entry.Label = element.GetAttribute("Libelle");
                            entry.FileName = element.GetAttribute("Fichier");
                            entry.ModelSummary = element.GetAttribute("Rubrique");
                            entry.IsModify = false;
                        }
                    }
                    scope.Commit();
                }
            });
        }

        /// <summary>
        /// Asks the portal to authorize the archive (its description and the MD5 of each file, sent with their
        /// fingerprint); once granted, the authorization is kept and the seal file (the description signed by the
        /// portal) is written. A refusal of the portal is thrown; false when it answers without authorizing.
        /// </summary>
        public bool GetArchiveAuthorizationFromService(IArchive archive, string nomFichierScellement)
        {
            XmlDocument seal = new XmlDocument();
            XmlElement root = (XmlElement)seal.AppendChild(seal.CreateElement("Scellement"));
            root.AppendChild(((ArchiveObject)archive).ToXml(seal, false));
            string fingerprint = CheckSum(Encoding.UTF8.GetBytes(root.InnerXml));

            SagePortalService service = _getSageService("GetDeclarationAuthorization", ServiceCapabilities.Instance.AuthorizationPortalName + archive.Identifiant);
            DeclarationInfo declaration = new DeclarationInfo
            {
                DeclarationId = archive.Identifiant, UserCode = service.AuthenticationHeaderValue.Login,
                OpCoCode = (ServiceOpCoCodeEnum)Enum.Parse(typeof(ServiceOpCoCodeEnum), ServiceCapabilities.Instance.OpCoCode.ToString()),
                CreationStamp = archive.CreationStamp.ToDateTime(), Comments = archive.Commentaire, Description = archive.Societe + " " + archive.SourceData,
                DocumentHash = fingerprint, DocumentFormat = DocumentFormatEnum.Xml
            };
            ProductInfo product = new ProductInfo { ProductId = archive.CodeApp, SerialNumber = archive.SerialNumber, Version = archive.Version };
            AuthorizationInfo info;
            try
            {
                info = service.GetDeclarationAuthorization(ServiceTypeEnum.Archive, declaration, product, root);
            }
            catch (SoapException e)
            {
                // The portal answered and refused: its reason follows the refusal (one that cannot be reached is FromWebService).
                throw new ArchiveException(ArchiveExceptionErrorEnum.WrongParameters, UbiCSharpEnum.Domain.GetSqlValue(ArchiveState.ArchiveWebServiceError) + "\r\n" + e.Message, e);
            }
            catch (System.Net.WebException e)
            {
                throw new ArchiveException(ArchiveExceptionErrorEnum.FromWebService, e.Message, e);
            }
            if (info == null || info.Status != StatusEnum.Authorized)
            {
                return false;
            }
            string stamp = info.AuthorizationStamp.ToString("s", CultureInfo.InvariantCulture);
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                IArchiveAuthorization authorization = CreateArchiveAuthorization();
                authorization.ArchiveId = archive.Identifiant;
                authorization.AuthorizationInfo = info.CustomerCode ?? "";
                authorization.PortalLogin = info.PortalLogin ?? "";
                authorization.PortalName = info.PortalName ?? "";
                authorization.OperationKey = info.OperationKey ?? "";
                authorization.Seed = info.Seed;
                authorization.AuthorizationStamp = stamp;
                authorization.ArchiveKey = info.Signature ?? "";
                authorization.Status = info.Status.ToString();
                if (!ValidateTransactionScope(scope))
                {
                    return false;
                }
            }
            XmlElement granted = (XmlElement)root.AppendChild(seal.CreateElement("Autorisation"));
            granted.SetAttribute("Portail", info.PortalName);
            granted.SetAttribute("Login", info.PortalLogin);
            granted.SetAttribute("Cle", info.OperationKey);
            granted.SetAttribute("Graine", info.Seed);
            granted.SetAttribute("Horodatage", stamp);
            granted.SetAttribute("Empreinte", fingerprint);
            granted.SetAttribute("Signature", info.Signature);
            seal.Save(nomFichierScellement);
            return true;
        }

        #endregion

        #region EMailResultat

        public IEMailResultat CreateEMailResultat(string email, string applicationCode, string libelle, TypeEmail notificationType)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                IEMailResultat result = CreateEMailResultat();
                result.Identifiant = Guid.NewGuid().ToString();
                result.Email = email;
                result.ApplicationCode = applicationCode;
                result.LibelleApplication = libelle;
                result.Type = notificationType;
                return ValidateTransactionScope(scope) ? result : null;
            }
        }

        #endregion

        #region Queries

        /// <summary>
        /// Deletes one object at once.
        /// </summary>
        private bool _delete(UbiTransactable instance, UbiErrorContainer errorContainer)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                Delete(instance, errorContainer);
                return scope.Commit(errorContainer);
            }
        }

        public UbiList<IArchive> GetAllArchives() { return (UbiList<IArchive>)GetAllInstances(Model.ColArchiveProperty); }
        public UbiList<IArchive> GetAllArchives(SbfQueryContext queryContext) { return (UbiList<IArchive>)GetAllInstances(queryContext, Model.ColArchiveProperty); }
        public IArchive GetArchive(string identifiant) { return (IArchive)GetInstanceFromIndex(Model.ArchiveModel.SecondaryKey, new object[] { identifiant }); }
        public UbiList<IArchive> GetArchives(string suchThat, string distinctOn, string sortedBy) { return (UbiList<IArchive>)GetAllInstances(Model.ColArchiveProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IArchive> GetArchives(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy) { return (UbiList<IArchive>)GetAllInstances(queryContext, Model.ColArchiveProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IArchive> GetArchives(string suchThat, string distinctOn, string sortedBy, bool readOnly) { return (UbiList<IArchive>)Model.ArchiveModel.NewCollection(GetArchives(suchThat, distinctOn, sortedBy).ToArray(), null, 0, null, readOnly); }
        public IArchive GetArchive(Guid instanceId) { return (IArchive)GetInstanceFromPK(Model.ArchiveModel, new object[] { instanceId }); }
        public IArchive CreateArchive() { return (IArchive)CreateInstance(Model.ArchiveModel); }

        public UbiList<IModelSummaryItem> GetAllModelSummaryItems() { return (UbiList<IModelSummaryItem>)GetAllInstances(Model.ColModelSummaryItemProperty); }
        public UbiList<IModelSummaryItem> GetAllModelSummaryItems(SbfQueryContext queryContext) { return (UbiList<IModelSummaryItem>)GetAllInstances(queryContext, Model.ColModelSummaryItemProperty); }
        public IModelSummaryItem GetModelSummaryItem(string identifiant) { return (IModelSummaryItem)GetInstanceFromIndex(Model.ModelSummaryItemModel.SecondaryKey, new object[] { identifiant }); }
        public UbiList<IModelSummaryItem> GetModelSummaryItems(string suchThat, string distinctOn, string sortedBy) { return (UbiList<IModelSummaryItem>)GetAllInstances(Model.ColModelSummaryItemProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IModelSummaryItem> GetModelSummaryItems(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy) { return (UbiList<IModelSummaryItem>)GetAllInstances(queryContext, Model.ColModelSummaryItemProperty, suchThat, distinctOn, sortedBy); }
        public bool DeleteModelSummaryItem(IModelSummaryItem modelSummaryItem, UbiErrorContainer errorContainer) { return _delete(modelSummaryItem, errorContainer); }
        public UbiList<IModelSummaryItem> GetParentSummuryItem(string identifiantPere) { return (UbiList<IModelSummaryItem>)GetInstancesFromIndex(Model.ModelSummaryItemModel.IdxSecondarySummuryItemIndex, new object[] { identifiantPere }); }
        public UbiList<IModelSummaryItem> GetParentSummuryItem(SbfQueryContext queryContext, string identifiantPere) { return (UbiList<IModelSummaryItem>)GetInstancesFromIndex(queryContext.SetIndexToQuery(Model.ModelSummaryItemModel.IdxSecondarySummuryItemIndex).SetValuesForIndex(new object[] { identifiantPere })); }
        public UbiList<IModelSummaryItem> GetByIndexLabelName(string identifiantPere, string label) { return (UbiList<IModelSummaryItem>)GetInstancesFromIndex(Model.ModelSummaryItemModel.LabelNameIndex, new object[] { identifiantPere, label }); }
        public UbiList<IModelSummaryItem> GetByIndexLabelName(SbfQueryContext queryContext, string identifiantPere, string label) { return (UbiList<IModelSummaryItem>)GetInstancesFromIndex(queryContext.SetIndexToQuery(Model.ModelSummaryItemModel.LabelNameIndex).SetValuesForIndex(new object[] { identifiantPere, label })); }
        public IModelSummaryItem GetModelSummaryItem(Guid instanceId) { return (IModelSummaryItem)GetInstanceFromPK(Model.ModelSummaryItemModel, new object[] { instanceId }); }
        public IModelSummaryItem CreateModelSummaryItem() { return (IModelSummaryItem)CreateInstance(Model.ModelSummaryItemModel); }

        public UbiList<IArchiveSummaryItem> GetAllArchiveSummaryItems() { return (UbiList<IArchiveSummaryItem>)GetAllInstances(Model.ColArchiveSummaryItemProperty); }
        public UbiList<IArchiveSummaryItem> GetAllArchiveSummaryItems(SbfQueryContext queryContext) { return (UbiList<IArchiveSummaryItem>)GetAllInstances(queryContext, Model.ColArchiveSummaryItemProperty); }
        public IArchiveSummaryItem GetArchiveSummaryItem(string identifiant) { return (IArchiveSummaryItem)GetInstanceFromIndex(Model.ArchiveSummaryItemModel.SecondaryKey, new object[] { identifiant }); }
        public UbiList<IArchiveSummaryItem> GetArchiveSummaryItems(string suchThat, string distinctOn, string sortedBy) { return (UbiList<IArchiveSummaryItem>)GetAllInstances(Model.ColArchiveSummaryItemProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IArchiveSummaryItem> GetArchiveSummaryItems(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy) { return (UbiList<IArchiveSummaryItem>)GetAllInstances(queryContext, Model.ColArchiveSummaryItemProperty, suchThat, distinctOn, sortedBy); }
        public bool DeleteArchiveSummaryItem(IArchiveSummaryItem archiveSummaryItem, UbiErrorContainer errorContainer) { return _delete(archiveSummaryItem, errorContainer); }
        public UbiList<IArchiveSummaryItem> GetParentArchiveItem(string identifiantArchive) { return (UbiList<IArchiveSummaryItem>)GetInstancesFromIndex(Model.ArchiveSummaryItemModel.IdxSecondaryArchiveItemIndex, new object[] { identifiantArchive }); }
        public UbiList<IArchiveSummaryItem> GetParentArchiveItem(SbfQueryContext queryContext, string identifiantArchive) { return (UbiList<IArchiveSummaryItem>)GetInstancesFromIndex(queryContext.SetIndexToQuery(Model.ArchiveSummaryItemModel.IdxSecondaryArchiveItemIndex).SetValuesForIndex(new object[] { identifiantArchive })); }
        public UbiList<IArchiveSummaryItem> GetByIndexFileName(string fileName) { return (UbiList<IArchiveSummaryItem>)GetInstancesFromIndex(Model.ArchiveSummaryItemModel.IdxSecondaryFileNameIndex, new object[] { fileName }); }
        public UbiList<IArchiveSummaryItem> GetByIndexFileName(SbfQueryContext queryContext, string fileName) { return (UbiList<IArchiveSummaryItem>)GetInstancesFromIndex(queryContext.SetIndexToQuery(Model.ArchiveSummaryItemModel.IdxSecondaryFileNameIndex).SetValuesForIndex(new object[] { fileName })); }
        public IArchiveSummaryItem GetArchiveSummaryItem(Guid instanceId) { return (IArchiveSummaryItem)GetInstanceFromPK(Model.ArchiveSummaryItemModel, new object[] { instanceId }); }
        public IArchiveSummaryItem CreateArchiveSummaryItem() { return (IArchiveSummaryItem)CreateInstance(Model.ArchiveSummaryItemModel); }

        public UbiList<IModelSummaryHeader> GetAllModelSummaryHeaders() { return (UbiList<IModelSummaryHeader>)GetAllInstances(Model.ColModelSummaryHeaderProperty); }
        public UbiList<IModelSummaryHeader> GetAllModelSummaryHeaders(SbfQueryContext queryContext) { return (UbiList<IModelSummaryHeader>)GetAllInstances(queryContext, Model.ColModelSummaryHeaderProperty); }
        public IModelSummaryHeader GetModelSummaryHeader(string identifiant) { return (IModelSummaryHeader)GetInstanceFromIndex(Model.ModelSummaryHeaderModel.SecondaryKey, new object[] { identifiant }); }
        public UbiList<IModelSummaryHeader> GetModelSummaryHeaders(string suchThat, string distinctOn, string sortedBy) { return (UbiList<IModelSummaryHeader>)GetAllInstances(Model.ColModelSummaryHeaderProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IModelSummaryHeader> GetModelSummaryHeaders(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy) { return (UbiList<IModelSummaryHeader>)GetAllInstances(queryContext, Model.ColModelSummaryHeaderProperty, suchThat, distinctOn, sortedBy); }
        public bool DeleteModelSummaryHeader(IModelSummaryHeader modelSummaryHeader, UbiErrorContainer errorContainer) { return _delete(modelSummaryHeader, errorContainer); }
        public IModelSummaryHeader GetModelSummaryHeader(Guid instanceId) { return (IModelSummaryHeader)GetInstanceFromPK(Model.ModelSummaryHeaderModel, new object[] { instanceId }); }
        public IModelSummaryHeader CreateModelSummaryHeader() { return (IModelSummaryHeader)CreateInstance(Model.ModelSummaryHeaderModel); }

        public UbiList<IApplicationLaunch> GetAllApplicationLaunchs() { return (UbiList<IApplicationLaunch>)GetAllInstances(Model.ColApplicationLaunchProperty); }
        public UbiList<IApplicationLaunch> GetAllApplicationLaunchs(SbfQueryContext queryContext) { return (UbiList<IApplicationLaunch>)GetAllInstances(queryContext, Model.ColApplicationLaunchProperty); }
        public IApplicationLaunch GetApplicationLaunch(string identifiant) { return (IApplicationLaunch)GetInstanceFromIndex(Model.ApplicationLaunchModel.SecondaryKey, new object[] { identifiant }); }
        public UbiList<IApplicationLaunch> GetApplicationLaunchs(string suchThat, string distinctOn, string sortedBy) { return (UbiList<IApplicationLaunch>)GetAllInstances(Model.ColApplicationLaunchProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IApplicationLaunch> GetApplicationLaunchs(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy) { return (UbiList<IApplicationLaunch>)GetAllInstances(queryContext, Model.ColApplicationLaunchProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IApplicationLaunch> GetApplicationLaunchs(string suchThat, string distinctOn, string sortedBy, bool readOnly) { return (UbiList<IApplicationLaunch>)Model.ApplicationLaunchModel.NewCollection(GetApplicationLaunchs(suchThat, distinctOn, sortedBy).ToArray(), null, 0, null, readOnly); }
        public bool DeleteApplicationLaunch(IApplicationLaunch applicationLaunch, UbiErrorContainer errorContainer) { return _delete(applicationLaunch, errorContainer); }
        public IApplicationLaunch GetApplicationLaunchByIdxApplicationName(string applicationName) { return (IApplicationLaunch)GetInstanceFromIndex(Model.ApplicationLaunchModel.IdxApplicationNameIndex, new object[] { applicationName }); }
        public IApplicationLaunch GetApplicationLaunchByIdxCodeApplication(string codeApplication) { return (IApplicationLaunch)GetInstanceFromIndex(Model.ApplicationLaunchModel.IdxCodeApplicationIndex, new object[] { codeApplication }); }
        public IApplicationLaunch GetApplicationLaunch(Guid instanceId) { return (IApplicationLaunch)GetInstanceFromPK(Model.ApplicationLaunchModel, new object[] { instanceId }); }
        public IApplicationLaunch CreateApplicationLaunch() { return (IApplicationLaunch)CreateInstance(Model.ApplicationLaunchModel); }

        public UbiList<IEMailResultat> GetAllEMailResultats() { return (UbiList<IEMailResultat>)GetAllInstances(Model.ColEMailResultatProperty); }
        public UbiList<IEMailResultat> GetAllEMailResultats(SbfQueryContext queryContext) { return (UbiList<IEMailResultat>)GetAllInstances(queryContext, Model.ColEMailResultatProperty); }
        public IEMailResultat GetEMailResultat(string identifiant) { return (IEMailResultat)GetInstanceFromIndex(Model.EMailResultatModel.SecondaryKey, new object[] { identifiant }); }
        public UbiList<IEMailResultat> GetEMailResultats(string suchThat, string distinctOn, string sortedBy) { return (UbiList<IEMailResultat>)GetAllInstances(Model.ColEMailResultatProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IEMailResultat> GetEMailResultats(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy) { return (UbiList<IEMailResultat>)GetAllInstances(queryContext, Model.ColEMailResultatProperty, suchThat, distinctOn, sortedBy); }
        public bool DeleteEMailResultat(IEMailResultat eMailResultat, UbiErrorContainer errorContainer) { return _delete(eMailResultat, errorContainer); }
        public IEMailResultat GetEMailResultat(Guid instanceId) { return (IEMailResultat)GetInstanceFromPK(Model.EMailResultatModel, new object[] { instanceId }); }
        public IEMailResultat CreateEMailResultat() { return (IEMailResultat)CreateInstance(Model.EMailResultatModel); }

        public UbiList<ISignatureOfArchive> GetAllSignatureOfArchives() { return (UbiList<ISignatureOfArchive>)GetAllInstances(Model.ColSignatureOfArchiveProperty); }
        public UbiList<ISignatureOfArchive> GetAllSignatureOfArchives(SbfQueryContext queryContext) { return (UbiList<ISignatureOfArchive>)GetAllInstances(queryContext, Model.ColSignatureOfArchiveProperty); }
        public ISignatureOfArchive GetSignatureOfArchive(string identifiant) { return (ISignatureOfArchive)GetInstanceFromIndex(Model.SignatureOfArchiveModel.SecondaryKey, new object[] { identifiant }); }
        public UbiList<ISignatureOfArchive> GetSignatureOfArchives(string suchThat, string distinctOn, string sortedBy) { return (UbiList<ISignatureOfArchive>)GetAllInstances(Model.ColSignatureOfArchiveProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<ISignatureOfArchive> GetSignatureOfArchives(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy) { return (UbiList<ISignatureOfArchive>)GetAllInstances(queryContext, Model.ColSignatureOfArchiveProperty, suchThat, distinctOn, sortedBy); }
        public bool DeleteSignatureOfArchive(ISignatureOfArchive signatureOfArchive, UbiErrorContainer errorContainer) { return _delete(signatureOfArchive, errorContainer); }
        public ISignatureOfArchive GetSignatureOfArchive(Guid instanceId) { return (ISignatureOfArchive)GetInstanceFromPK(Model.SignatureOfArchiveModel, new object[] { instanceId }); }
        public ISignatureOfArchive CreateSignatureOfArchive() { return (ISignatureOfArchive)CreateInstance(Model.SignatureOfArchiveModel); }

        public UbiList<IArchiveAuthorization> GetAllArchiveAuthorizations() { return (UbiList<IArchiveAuthorization>)GetAllInstances(Model.ColArchiveAuthorizationProperty); }
        public UbiList<IArchiveAuthorization> GetAllArchiveAuthorizations(SbfQueryContext queryContext) { return (UbiList<IArchiveAuthorization>)GetAllInstances(queryContext, Model.ColArchiveAuthorizationProperty); }
        public IArchiveAuthorization GetArchiveAuthorization(string seed) { return (IArchiveAuthorization)GetInstanceFromIndex(Model.ArchiveAuthorizationModel.SecondaryKey, new object[] { seed }); }
        public UbiList<IArchiveAuthorization> GetArchiveAuthorizations(string suchThat, string distinctOn, string sortedBy) { return (UbiList<IArchiveAuthorization>)GetAllInstances(Model.ColArchiveAuthorizationProperty, suchThat, distinctOn, sortedBy); }
        public UbiList<IArchiveAuthorization> GetArchiveAuthorizations(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy) { return (UbiList<IArchiveAuthorization>)GetAllInstances(queryContext, Model.ColArchiveAuthorizationProperty, suchThat, distinctOn, sortedBy); }
        public bool DeleteArchiveAuthorization(IArchiveAuthorization archiveAuthorization, UbiErrorContainer errorContainer) { return _delete(archiveAuthorization, errorContainer); }
        public IArchiveAuthorization GetArchiveAuthorization(Guid instanceId) { return (IArchiveAuthorization)GetInstanceFromPK(Model.ArchiveAuthorizationModel, new object[] { instanceId }); }
        public IArchiveAuthorization CreateArchiveAuthorization() { return (IArchiveAuthorization)CreateInstance(Model.ArchiveAuthorizationModel); }

        #endregion

        /// <summary>
        /// Model of the archive manager; it makes the factories of every archives object.
        /// </summary>
        [Serializable]
        public sealed new class Factory : ArchiveManagerModel
        {
            public Factory(ArchivesModel model)
                : base(model, typeof(ArchiveManagerObject), "ArchiveManager", "ArchiveManager")
            {
            }

            protected override void InitSubFactories()
            {
                ArchivesModel world = (ArchivesModel)WorldObject;
                ArchiveModel = new ArchiveObject.Factory(world);
                ModelSummaryItemModel = new ModelSummaryItemObject.Factory(world);
                ArchiveSummaryItemModel = new ArchiveSummaryItemObject.Factory(world);
                ModelSummaryHeaderModel = new ModelSummaryHeaderObject.Factory(world);
                ApplicationLaunchModel = new ApplicationLaunchObject.Factory(world);
                EMailResultatModel = new EMailResultatObject.Factory(world);
                SignatureOfArchiveModel = new SignatureOfArchiveObject.Factory(world);
                ArchiveAuthorizationModel = new ArchiveAuthorizationObject.Factory(world);
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new ArchiveManagerObject(this, mainManager);
            }
        }
    }
}
