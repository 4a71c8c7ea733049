// Contract of the shell's shared manager (logins, event journal, notification addresses, settings, portal access),
// written from the members its callers use; implemented by Eai.Shell.Bizlog.Shared.EaiSharedManagerObject.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Xml;
using System.Xml.XPath;
using Eai.Shell.Model.SagePortal;
using Sage.EdiPostFront;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using EdiPortal = Eai.Shell.Model.EdiPortal;
using ServiceTypeEnum = Eai.Shell.Kernel.ServiceTypeEnum;

namespace Eai.Shell.Model.Shared
{
    public interface IEaiSharedManager : UbiManager
    {
        Eai.Shell.Model.Main.IEaiMainManager MainManager { get; }
        void RemoveVolatileLogins();
        string GetNotificationEMails(ServiceTypeEnum type, string reference);
        bool VerifyLogin();
        string GetProductName();
        EaiLogin GetAuthorizationPortalLogin();
        EaiLogin CreateTmpPortalLogin(string loginName, string password, bool keepPassword);
        EaiNotificationEMail UpdateNotificationEmail(string sbmId, ServiceTypeEnum type, string email, bool persistantEmail);
        EaiNotificationEMail CreateNotificationEmail(ServiceTypeEnum type, string email, bool persistantEmail, string reference);
        EaiEventLog LogEvent(string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string userMessage, string errorMessage, UbiTimestamp stamp);
        EaiEventLog LogEvent(string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string errorMessage);
        EaiConfigurationInfo LoadConnexionConfiguration();
        void SaveConnexionConfiguration(EaiConfigurationInfo configuration);
        bool CompareSignature(string login, string password, string operationKey, DateTime stamp, string seed, string signature);
        string ComputeSignature(string login, string password, string operationKey, DateTime stamp, string seed);
        void CreatePortalLogin(string portalName, string loginName, string password, bool keepPassword);
        void CreateXslTransform(string authorisationUrl, string fileName, EaiXslTransformTransformTypeEnum xslTransformType, string identificateur);
        bool TestConnectionEdiPortal(string adresse);
        string TestConnectionSagePortal(EaiConfigurationInfo configuration, EaiLogin testLogin);
        bool RetrieveFormTvaConfig(string adresse);
        bool RecoverPassword(string codeClient, string serialNumber, string emailresponse);
        void DeleteLogin(string serviceName);
        void DeleteLogin(EaiLogin login);
        void DownloadAllStyleSheet();
        bool DownloadStyleSheet(string fileName, bool bancaire);
        byte[] UnZipDocumentToByte(string innerText);
        string ZipBytesDocumentToString(byte[] document);
        string DecryptedPassword(string str, string seed);
        string[] EncryptPassword(string password);
        string ConvertTypeLabelToTypeString(string label);
        EaiLogin CreateLogin(string serviceName, string login, string pwd, bool keep);
        EbicsRights GetEbicsRight(string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo);
        EbicsTransfert CreateTransfertEbics(string codeBic, string identifiant, bool isTest, string resultat, string sens, string typeTransfert, string serviceType, string bankCode, string bankName, bool signataire);
        EbicsRights CountTransfertEbics(string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo);
        string StyleSheetDir();
        string DefaultSagePortalUrl();
        bool NeedVerifyLoginPassword(string identifiant, string authorizationPortalName);
        void DeleteNotificationEMail(EaiNotificationEMail Email);
        bool DataUpload(string refName, System.IO.Stream refStream);
        bool DataDownload(string refName, ref System.IO.Stream refStream);
        void TransformByXSLView(XmlDocument doc, string stylesheet, Stream outputFile);
        bool TestServeur();
        EaiCategoryOption CreateCategory(string Name, string Valeur);
        List<IEaiCertificatValue> GetListCertificat(string store, bool StoreLocationUser, bool? hasPrivateKey, bool? ExportPrivateKey, bool? withAutority);
        void DeleteLogEvents(string[] tabIdentifiant);
        bool IsServerNotFailed();
        bool FileExist(string fileName, bool fromDataRacine);
        EdiPostFrontManager PostFrontManager();
        void CreateEdiLogin(string customerCode);
        EaiLogin GetAuthorizationEdiLogin();
        void GetIsProvisionningOpen();
        void ModifyPortalLogin(string loginName, string password, bool keepPassword);
        IXPathNavigable UnZipXmlDocument(IXPathNavigable zippedDocument);
        IXPathNavigable ZipXmlDocument(IXPathNavigable document);
        IXPathNavigable ZipXmlDocument(char[] text);
        SagePortalService GetSageService(string adresse);
        EdiPortal.EdiPortalService GetEdiService(string adresse);
        EdiPortal.AuthenticationHeader GetEdiSendAuthenticationHeader(AuthorizationInfo authorizationInfo);
        AuthenticationHeader GetSageAuthenticationHeader(string operationKey, string subOpe);
        void ModifyLogin(string smbId, string service, string login, string pwd, bool keep);
        EdiPortal.AuthenticationHeader GetEdiStatusAuthenticationHeader(string operationKey, string sagePortalUrl, string trackingUrl, string methode);
        IXPathNavigable TransformByXSL(IXPathNavigable doc, string stylesheet);
        void TransformByXSLView(IXPathNavigable doc, string stylesheet, string fileOutput);
        void AddThreadToKill(Thread t);
        EaiEventLog GetEventLog(string sBMId);
        bool DeleteEventLog(EaiEventLog eventLog, UbiErrorContainer errorContainer);
        UbiList<EaiEventLog> GetEventLogs(string suchThat, string distinctOn, string sortedBy);
        UbiList<EaiEventLog> GetEventLogs(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
        EaiEventLog GetEventLog(System.Guid instanceId);
        EaiXslTransform CreateXslTransform();
        UbiList<EaiLogin> GetAllLogins();
        UbiList<EaiLogin> GetAllLogins(SbfQueryContext queryContext);
        bool DeleteLogin(EaiLogin login, UbiErrorContainer errorContainer);
        EaiLogin GetLoginByServiceName(string serviceName);
        EaiLogin CreateLogin();
        UbiList<EaiNotificationEMail> GetAllNotificationEMails();
        UbiList<EaiNotificationEMail> GetAllNotificationEMails(SbfQueryContext queryContext);
        EaiNotificationEMail GetNotificationEMail(string sBMId);
        bool DeleteNotificationEMail(EaiNotificationEMail notificationEMail, UbiErrorContainer errorContainer);
        UbiList<EaiNotificationEMail> GetNotificationEMails(string suchThat, string distinctOn, string sortedBy);
        UbiList<EaiNotificationEMail> GetNotificationEMails(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
        EaiNotificationEMail GetNotificationEMail(System.Guid instanceId);
        UbiList<EaiCategoryOption> GetAllCategoryOptions();
        UbiList<EaiCategoryOption> GetAllCategoryOptions(SbfQueryContext queryContext);
    }
}
