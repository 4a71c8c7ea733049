// Contract of the shell's remote service: the operations EaiRemoteAgent publishes and EaiRelay calls.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Eai.Shell.Kernel;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Shared;
using Sage.EdiPostFront;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Remoting;
using ServiceTypeEnum = Eai.Shell.Kernel.ServiceTypeEnum;

namespace Eai.Shell.Model.Main
{
    public interface IEaiRemoteService : UbiRemoteService
    {
        void LoginModifyPortalLogin(UbiRemotingContext context, UbiRemoteKey loginInstanceKey, string loginName, string password, bool keepPassword);
        void LoginModifyLogin(UbiRemotingContext context, UbiRemoteKey loginInstanceKey, string serviceName, string login, string pwd, bool keep);
        void LoginModifyEdiLogin(UbiRemotingContext context, UbiRemoteKey loginInstanceKey, string customerCode);
        void CategoryOptionUpdate(UbiRemotingContext context, UbiRemoteKey categoryOptionInstanceKey, string Valeur);
        void SharedManagerRemoveVolatileLogins(UbiRemotingContext context);
        string SharedManagerGetNotificationEMails(UbiRemotingContext context, ServiceTypeEnum type, string reference);
        bool SharedManagerVerifyLogin(UbiRemotingContext context);
        string SharedManagerGetProductName(UbiRemotingContext context);
        EaiLogin SharedManagerGetAuthorizationPortalLogin(UbiRemotingContext context);
        EaiLogin SharedManagerCreateTmpPortalLogin(UbiRemotingContext context, string loginName, string password, bool keepPassword);
        UbiRemoteKey SharedManagerUpdateNotificationEmail(UbiRemotingContext context, string sbmId, ServiceTypeEnum type, string email, bool persistantEmail);
        UbiRemoteKey SharedManagerCreateNotificationEmail(UbiRemotingContext context, ServiceTypeEnum type, string email, bool persistantEmail, string reference);
        UbiRemoteKey SharedManagerLogEvent(UbiRemotingContext context, string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string userMessage, string errorMessage, UbiTimestamp stamp);
        UbiRemoteKey SharedManagerLogEvent(UbiRemotingContext context, string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string errorMessage);
        EaiConfigurationInfo SharedManagerLoadConnexionConfiguration(UbiRemotingContext context);
        void SharedManagerSaveConnexionConfiguration(UbiRemotingContext context, EaiConfigurationInfo configuration);
        bool SharedManagerCompareSignature(UbiRemotingContext context, string login, string password, string operationKey, System.DateTime stamp, string seed, string signature);
        string SharedManagerComputeSignature(UbiRemotingContext context, string login, string password, string operationKey, System.DateTime stamp, string seed);
        void SharedManagerCreatePortalLogin(UbiRemotingContext context, string portalName, string loginName, string password, bool keepPassword);
        void SharedManagerCreateXslTransform(UbiRemotingContext context, string authorisationUrl, string fileName, EaiXslTransformTransformTypeEnum xslTransformType, string identificateur);
        bool SharedManagerTestConnectionEdiPortal(UbiRemotingContext context, string adresse);
        string SharedManagerTestConnectionSagePortal(UbiRemotingContext context, EaiConfigurationInfo configuration, UbiRemoteKey testLoginKey);
        bool SharedManagerRetrieveFormTvaConfig(UbiRemotingContext context, string adresse);
        bool SharedManagerRecoverPassword(UbiRemotingContext context, string codeClient, string serialNumber, string emailresponse);
        void SharedManagerDeleteLogin(UbiRemotingContext context, string serviceName);
        void SharedManagerDeleteLogin(UbiRemotingContext context, UbiRemoteKey loginKey);
        void SharedManagerDownloadAllStyleSheet(UbiRemotingContext context);
        bool SharedManagerDownloadStyleSheet(UbiRemotingContext context, string fileName, bool bancaire);
        byte[] SharedManagerUnZipDocumentToByte(UbiRemotingContext context, string innerText);
        string SharedManagerZipBytesDocumentToString(UbiRemotingContext context, byte[] document);
        string SharedManagerDecryptedPassword(UbiRemotingContext context, string str, string seed);
        string[] SharedManagerEncryptPassword(UbiRemotingContext context, string password);
        string SharedManagerConvertTypeLabelToTypeString(UbiRemotingContext context, string label);
        UbiRemoteKey SharedManagerCreateLogin(UbiRemotingContext context, string serviceName, string login, string pwd, bool keep);
        EbicsRights SharedManagerGetEbicsRight(UbiRemotingContext context, string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo);
        EbicsTransfert SharedManagerCreateTransfertEbics(UbiRemotingContext context, string codeBic, string identifiant, bool isTest, string resultat, string sens, string typeTransfert, string serviceType, string bankCode, string bankName, bool signataire);
        EbicsRights SharedManagerCountTransfertEbics(UbiRemotingContext context, string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo);
        string SharedManagerStyleSheetDir(UbiRemotingContext context);
        string SharedManagerDefaultSagePortalUrl(UbiRemotingContext context);
        bool SharedManagerNeedVerifyLoginPassword(UbiRemotingContext context, string identifiant, string authorizationPortalName);
        void SharedManagerDeleteNotificationEMail(UbiRemotingContext context, UbiRemoteKey EmailKey);
        bool SharedManagerDataUpload(UbiRemotingContext context, string refName, Stream refStream);
        bool SharedManagerDataDownload(UbiRemotingContext context, string refName, ref Stream refStream);
        void SharedManagerTransformByXSLView(UbiRemotingContext context, XmlDocument doc, string stylesheet, Stream outputFile);
        bool SharedManagerTestServeur(UbiRemotingContext context);
        UbiRemoteKey SharedManagerCreateCategory(UbiRemotingContext context, string Name, string Valeur);
        List<IEaiCertificatValue> SharedManagerGetListCertificat(UbiRemotingContext context, string store, bool StoreLocationUser, bool? hasPrivateKey, bool? ExportPrivateKey, bool? withAutority);
        void SharedManagerDeleteLogEvents(UbiRemotingContext context, string[] tabIdentifiant);
        bool SharedManagerIsServerNotFailed(UbiRemotingContext context);
        bool SharedManagerFileExist(UbiRemotingContext context, string fileName, bool fromDataRacine);
        EdiPostFrontManager SharedManagerPostFrontManager(UbiRemotingContext context);
        void SharedManagerCreateEdiLogin(UbiRemotingContext context, string customerCode);
        UbiRemoteKey SharedManagerGetAuthorizationEdiLogin(UbiRemotingContext context);
        void SharedManagerGetIsProvisionningOpen(UbiRemotingContext context);
    }
}
