/*
 * Gathers the shared business operations behind one manager: most public operations test Layer and
 * either run their private Implementation counterpart in this process or pass the same arguments
 * to the EaiRelay sub-relay of ProxyContext.Relay. The implementation side stores logins,
 * notification e-mails, event logs, XSL transform records and category options inside
 * UbiTransactionScope blocks that _validateTransactionScope commits. It also builds web service
 * clients whose proxy comes from PortailSage and whose authentication headers carry a
 * ComputeSignature MD5 over login, operation key, UTC stamp, seed and password. The connection
 * configuration is read once and then kept in _configuration, and compiled stylesheets are shared
 * through the static _xslCache. Stylesheet and banking files are downloaded into folders under
 * EaiPreferences.CommonFolder, and the nested Factory builds the sub-factories that the typed Get,
 * Create and Delete helpers query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Services;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;

using Microsoft.Win32;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Shared;
using Eai.Shell.Model.Services;
using Eai.Shell.Kernel;
using Sage.EdiPostFront;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Cryptography;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Diagnostics;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Meta;

using EdiPortal = Eai.Shell.Model.EdiPortal;
using ServiceTypeEnum = Eai.Shell.Kernel.ServiceTypeEnum;
using ServiceOpCoCodeEnum = Eai.Shell.Kernel.ServiceOpCoCodeEnum;
using PortalServiceTypeEnum = Eai.Shell.Model.SagePortal.ServiceTypeEnum;
using PortalOpCoCodeEnum = Eai.Shell.Model.SagePortal.ServiceOpCoCodeEnum;

namespace Eai.Shell.Bizlog.Shared
{
    /// <summary>
    /// Entry point for Shared business.
    /// </summary>
    [Serializable]
    public sealed class EaiSharedManagerObject : EaiManagerObject, IEaiSharedManager, UbiManager
    {
        /// <summary>
        /// Constructor du contexte Proxy
        /// </summary>
        /// <param name="model"></param>
        /// <param name="mainManager"></param>
        private EaiSharedManagerObject(EaiSharedManagerModel model, UbiMainManager mainManager)
            : base(model, mainManager) 
        {
            // The constructor is private, so Factory.NewInstance is how this code makes a manager.
            // The base constructor has already stored the model and main manager before the plugin
            // registration and the download lists below are set up.
            CommonInitializations(mainManager);
        }

        #region Attributes

        /// <summary>
        /// Threads handed to AddThreadToKill, kept without duplicates because AddThreadToKill
        /// checks Contains first. FreeThreadToKill aborts the live ones but leaves the list filled,
        /// so a finished thread stays referenced here.
        /// </summary>
        private ArrayList _threadToKill = new ArrayList();

        /// <summary>
        /// File names fetched by DownloadAllStyleSheetImplementation with bancaire false: each is
        /// requested with the OpCoCode text in front of its name, stored under the StyleSheets
        /// folder, and downloaded asynchronously.
        /// </summary>
        private List<string> stylesheets;
        /// <summary>
        /// File names fetched with bancaire true: requested under their own names from the banking
        /// folder of the download server and stored in the local Banques folder rather than in
        /// StyleSheets.
        /// </summary>
        private List<string> bankFiles;
        /// <summary>
        /// Cached connection configuration, null until LoadConnexionConfigurationImplementation or
        /// SaveConnexionConfigurationImplementation sets it. Later loads hand back this same object
        /// without reading configuration.xml, so a caller that edits the returned object, as
        /// _testConnexion does, edits the cache too.
        /// </summary>
        private EaiConfigurationInfo _configuration;
        /// <summary>
        /// A folder name, not a path: it is combined with EaiPreferences.CommonFolder by
        /// _saveStyleSheet and by both download methods, and returned unchanged by
        /// StyleSheetDirImplementation.
        /// </summary>
        private const string _styleSheetDir = "StyleSheets";
        /// <summary>
        /// Created on the first PostFrontManagerImplementation call from the EdiHelper values read
        /// at that moment, then reused for the life of this manager.
        /// </summary>
        private EdiPostFrontManager _postFrontManager;
        /// <summary>
        /// Built in CommonInitializations with this manager as argument. PortailSage exposes it,
        /// and its GetWebProxy supplies the proxy of every portal, EDI and password-recovery client
        /// built in this class.
        /// </summary>
        private EaiPortailSageObject _portailSageSingleton;
        /// <summary>
        /// Static, so one cache serves every manager instance in the process, keyed by the
        /// stylesheet path exactly as passed to the TransformByXSLView methods. Nothing in this
        /// class removes entries, so a stylesheet file replaced on disk after its first use goes on
        /// being applied in the form compiled at that first use.
        /// </summary>
        private static UbiHashtable _xslCache = new UbiHashtable();

        #endregion Attributes

        #region Constructors (1)

        /// <summary>
        /// Runs once from the constructor: the plugin object is created and registered before
        /// ConstructorUserCode fills the two download lists.
        /// </summary>
        private void CommonInitializations(UbiMainManager mainManager)
        {
            // enregistrement du plugin
            _portailSageSingleton = new EaiPortailSageObject(this);
            // The object registered here is the same one PortailSage returns, so the proxy lookups
            // made by the client builders go through the registered plugin.
            RegisterProcess(_portailSageSingleton);

            ConstructorUserCode();
        }

        private void ConstructorUserCode()
        {
            // Twenty-seven names. Besides the .xsl files the list holds two .xml files and one
            // .png, which take the same download, OpCoCode prefix and rename path as the
            // stylesheets.
            stylesheets = new List<string>();
            stylesheets.AddRange(new string[]
            {
                "DueStyleSheetView.xsl", "DucsStyleSheetView.xsl", "DadsStyleSheetView.xsl", "DadsStyleSheetViewBilan.xsl",
                "TvaStyleSheetView.xsl", "TdfcStyleSheetView.xsl", "TvaStyleSheetViewBilan.xsl", "TdfcStyleSheetViewBilan.xsl",
                "TableMatiere.xsl", "AccountArchStyleSheetView.xsl", "AedStyleSheetView.xsl", "AedStyleSheetViewBilan.xsl",
                "RibToIbanStyleSheet.xsl", "RibToIbanStyleSheetView.xsl", "RibToIbanStyleSheetViewBilan.xsl",
                "DueStyleSheetViewBilan.xsl", "DucsStyleSheetViewBilan.xsl", "DadsuInscriptionStyleSheet.xsl",
                "PaiementStyleSheetView.xsl", "PaiementStyleSheetViewBilan.xsl", "listerub.xml",
                "EdiRequeteStyleSheetView.xsl", "EdiRequeteStyleSheetViewBilan.xsl", "DsnStyleSheetView.xsl",
                "DsnStyleSheetViewBilan.xsl", "logo-sage.png", "listerubDsn.xml"
            });
            // Three names, downloaded after all the stylesheets whenever
            // DownloadAllStyleSheetImplementation decides a download is due.
            bankFiles = new List<string>();
            bankFiles.AddRange(new string[] { "BankUpdate.xml", "TypeServiceGenerique.xml", "Annuaire.xml" });
        }

        #endregion Constructors

        #region Properties (1)

        /// <summary>
        /// Get the Process 
        /// </summary>
        public IEaiPortailSage PortailSage
        {
            // Returns the plugin built in CommonInitializations; the field is set there and not
            // reassigned anywhere in this class.
            get { return _portailSageSingleton;}
        }

        #endregion Properties

        #region callable from client

        /// <summary>
        /// Supprime les logins volatiles (keepPassword == false).
        /// </summary>
        public void RemoveVolatileLogins()
        {
            // When Layer is Implementation the work runs here; on any other layer the call goes to
            // the EaiRelay sub-relay of ProxyContext.Relay instead. The public operations below
            // written with this same test follow this rule, and RemoveVolatileLoginsImplementation
            // decides which logins are removed.
            if (Layer == LayerEnum.Implementation)
            {
                RemoveVolatileLoginsImplementation();
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerRemoveVolatileLogins();
        }

        /// <summary>
        /// Retourne la liste des adresses e-mails futures notifaciton, pour un type défini, séparés par des ';'.
        /// </summary>
        /// <param name="type">Type du service</param>
        /// <param name="reference">Référence que l'on souhaite notifier (une offre de souscription)</param>
        /// <returns>null si aucun mail pour le type donné.</returns>
        public string GetNotificationEMails(ServiceTypeEnum type, string reference)
        {
            // The implementation joins the matching addresses with ';' and returns null, not an
            // empty string, when none matches; GetNotificationEMailsImplementation holds the rules
            // that tie an address to reference.
            if (Layer == LayerEnum.Implementation)
                return GetNotificationEMailsImplementation(type, reference);

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerGetNotificationEMails(type, reference);
        }


        /// <summary>
        /// Vérifie la validité d'un couple login/password.
        /// </summary>
        /// <returns>true si valide; sinon false.</returns>
        public bool VerifyLogin()
        {
            // The implementation answers true at once when EdiHelper.PostAzure is set; otherwise
            // the portal login must exist and carry a non-empty Login and a non-empty Password.
            if (Layer == LayerEnum.Implementation)
                return VerifyLoginImplementation();

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerVerifyLogin();
        }

        /// <summary>
        /// Retourne le nom du produit.
        /// </summary>
        public string GetProductName()
        {
            // The name comes from ServiceCapabilities.Instance.FullApplicationName; ZipXmlDocument
            // and the OpCoCode converters put it in front of their error texts.
            if (Layer == LayerEnum.Implementation)
                return GetProductNameImplementation();

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerGetProductName();
        }

        /// <summary>
        /// Retourne le login de l'autorisation portail.
        /// </summary>
        public EaiLogin GetAuthorizationPortalLogin()
        {
            // Looked up by the service name ServiceCapabilities.Instance.AuthorizationPortalName.
            // Null when no login has that name, and several methods here fall back to this login
            // when a more specific one is missing.
            if (Layer == LayerEnum.Implementation)
            {
                return GetAuthorizationPortalLoginImplementation();
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerGetAuthorizationPortalLogin();
        }

        /// <summary>
        /// Crée un login/mot de passe d'autorisation portail temporaire.
        /// </summary>
        /// <param name="loginName">Login sur le portail.</param>
        /// <param name="password">Mot de passe sur le portail.</param>
        /// <param name="keepPassword">Garder le couple login/mot de passe.</param>    
        public EaiLogin CreateTmpPortalLogin(string loginName, string password, bool keepPassword)
        {
            // Whatever keepPassword holds, the implementation stores the new login with
            // KeepPassword false under AuthorizationPortalName followed by Temporaire, one of the
            // names RemoveVolatileLoginsImplementation deletes.
            if (Layer == LayerEnum.Implementation)
                return CreateTmpPortalLoginImplementation(loginName, password, keepPassword);

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCreateTmpPortalLogin(loginName, password, keepPassword);
        }

        /// <summary>
        /// Modifie une adresse e-mail future notifaciton.
        /// </summary>
        /// <remarks>
        /// <para>Une adresse e-mail future notifaciton est définie par un libellé et des droits CRUD sur un service.</para>
        /// </remarks>
        /// <param name="sbmId">Identifiant de l'instance</param>
        /// <param name="type">Service concerné.</param>
        /// <param name="email">Adresse e-mail</param>
        /// <param name="persistantEmail">Boolean de persistance du mail</param>
        /// <returns></returns>
        public EaiNotificationEMail UpdateNotificationEmail(string sbmId, ServiceTypeEnum type, string email, bool persistantEmail)
        {
            // The implementation returns null when sbmId matches no record, and returns the record
            // unchanged when email is null; otherwise type, address and persistence are replaced
            // in one committed scope.
            if (Layer == LayerEnum.Implementation)
                return UpdateNotificationEmailImplementation(sbmId, type, email, persistantEmail);

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerUpdateNotificationEmail(sbmId, type, email, persistantEmail);
        }

        /// <summary>
        /// Créer une instance de notification e-mail.
        /// </summary>
        /// <param name="type">Service concerné.</param>
        /// <param name="email">Adresse e-mail.</param>
        /// <param name="persistantEmail">email source</param>
        /// <param name="reference">Référence de l'offre transmise</param>
        /// <returns></returns>
        public EaiNotificationEMail CreateNotificationEmail(ServiceTypeEnum type, string email, bool persistantEmail, string reference)
        {
            // A value holding ';' after its first character is split and one record handled per
            // part; only the record for the last part is returned.
            if (Layer == LayerEnum.Implementation)
                return CreateNotificationEmailImplementation(type, email, persistantEmail, reference);

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCreateNotificationEmail(type, email, persistantEmail, reference);
        }

        /// <summary>
        /// Log de l'évènement spécifié.
        /// </summary>
        /// <remarks>
        /// <para>Un événement correspond toujours à un changement d'état d'une ressource informatique: déclaration, endpoint, etc.</para>
        /// <para>Les événements concernent un identifiant défini dans un métier, et sont stockés pour chaque changement d'état.</para>
        /// </remarks>
        /// <param name="codeEvent">Code de libellé associé aux messages, définit l'objet qui est logué, et le type de transaction.</param>
        /// <param name="itemIdentification">ID de la resource informatique impactée par l'événement: SBMID du login, de l'offre, du endpoint, OperationKey s'il n'y a pas d'offre.</param>
        /// <param name="serviceName">Type du service comme défini dans EaiServiceCapabilities.ServiceName.</param>
        /// <param name="severity">Criticité de l'événement.</param>
        /// <param name="userMessage">Message utilisateur éventuellement associé à l'événement.</param>
        /// <param name="errorMessage">Exception.</param>
        /// <param name="stamp">Date de l'événement.</param>
        /// <returns></returns>
        public EaiEventLog LogEvent(string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string userMessage, string errorMessage, UbiTimestamp stamp)
        {
            // In the implementation an Error event gets errorMessage appended to userMessage, a
            // Warning or Information event first deletes the Error events stored for the same
            // itemIdentification, and an event matching an unfiled one with the same item and
            // description only refreshes that one's date and time.
            if (Layer == LayerEnum.Implementation)
                return LogEventImplementation(codeEvent, itemIdentification, serviceName, severity, userMessage, errorMessage, stamp);

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerLogEvent(codeEvent, itemIdentification, serviceName, severity, userMessage, errorMessage, stamp);
        }

        /// <summary>
        /// Log de l'évènement spécifié.
        /// </summary>
        public EaiEventLog LogEvent(string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string errorMessage)
        {
            // This overload takes the current time as stamp and stores errorMessage as the
            // description; unlike the seven-argument one it neither deletes earlier Error events
            // nor merges or shortens the text.
            if (Layer == LayerEnum.Implementation)
            {
                return LogEventImplementation(codeEvent, itemIdentification, serviceName, severity, errorMessage);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerLogEvent(codeEvent, itemIdentification, serviceName, severity, errorMessage);
        }

        /// <summary>
        /// Charge la configuration de l'application.
        /// </summary>
        /// <returns></returns>
        public EaiConfigurationInfo LoadConnexionConfiguration()
        {
            // The first implementation call reads configuration.xml or builds defaults; later
            // calls return the cached object held in _configuration.
            if (Layer == LayerEnum.Implementation)
                return LoadConnexionConfigurationImplementation();
            
            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerLoadConnexionConfiguration();
        }

        /// <summary>
        /// Sauvegarde la configuration de l'application.
        /// </summary>
        /// <param name="configuration"></param>
        public void SaveConnexionConfiguration(EaiConfigurationInfo configuration)
        {
            // The implementation writes configuration.xml under CommonFolder\Configuration on
            // every call and then makes the given object the cached configuration.
            if (Layer == LayerEnum.Implementation)
            {
                SaveConnexionConfigurationImplementation(configuration);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerSaveConnexionConfiguration(configuration);
        }

        /// <summary>
        /// Vérifie la signature du message.
        /// </summary>
        /// <returns>true si la signature est validée, sinon false.</returns>
        public bool CompareSignature(string login, string password,
            string operationKey, DateTime stamp, string seed, string signature)
        {
            // The implementation recomputes the signature with ComputeSignature and compares it
            // case-sensitively with signature, so stamp must be the same instant and seed the same
            // text that produced it.
            if (Layer == LayerEnum.Implementation)
                return CompareSignatureImplementation(login, password, operationKey,
                    stamp, seed, signature);

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCompareSignature(login, password, operationKey,
                        stamp, seed, signature);

        }

        /// <summary>
        /// Calcul d'une signature.
        /// </summary>
        /// <param name="login">Login de connexion.</param>
        /// <param name="password">Mot de passe de connexion.</param>
        /// <param name="operationKey">Le nom de la méthode.</param>
        /// <param name="stamp">La date de construction du message.</param>
        /// <param name="seed">Graine aléatoire rendant le calcul unitaire.</param>
        /// <returns>La chaine de la signature.</returns>
        public string ComputeSignature(string login, string password,
            string operationKey, DateTime stamp, string seed)
        {
            // ComputeSignatureImplementation converts the stamp to UTC before hashing, so a local
            // and a UTC DateTime for the same instant give the same signature; a stamp of
            // unspecified kind is treated as local.
            if (Layer == LayerEnum.Implementation)
                return ComputeSignatureImplementation(login, password, operationKey, stamp, seed);

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerComputeSignature(login, password, operationKey, stamp, seed);

        }

        /// <summary>
        /// Crée ou modifie le login principal d'autorisation d'entrée sur le portail (SOCH).
        /// </summary>
        /// <remarks>
        /// Ce login permets d'envoyer des transferts avec déclaration.
        /// </remarks>
        /// <param name="portalName">Nom du portail auquel sera attaché ce login.</param>
        /// <param name="loginName">Login de connexion.</param>
        /// <param name="password">Mot de passe en clair de la connexion.</param>
        /// <param name="keepPassword">Conserve le mot de passe.</param>
        public void CreatePortalLogin(string portalName, string loginName, string password, bool keepPassword)
        {
            // _createPortalLogin appends portalName, when given, to AuthorizationPortalName to
            // form the service name of a new login, and decides between creating and updating from
            // the current portal login and keepPassword.
            if (Layer == LayerEnum.Implementation)
            {
                CreatePortalLoginImplementation(portalName, loginName, password, keepPassword);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCreatePortalLogin(portalName, loginName, password, keepPassword);
        }        
        
        /// <summary>
        /// Création d'une tramsformation.
        /// </summary>
        /// <param name="fileName">Le nom du fichier XSL.</param>
        /// <param name="xslTransformType">Intitulé de la tramsformation dans notre local.</param>
        public void CreateXslTransform(string authorisationUrl, string fileName, EaiXslTransformTransformTypeEnum xslTransformType, string identificateur)
        {
            // The implementation asks the portal only when fileName does not exist, when no record
            // exists for xslTransformType, or when that record's expiration date is not later than
            // a new UbiDate; otherwise the call does nothing.
            if (Layer == LayerEnum.Implementation)
            {
                CreateXslTransformImplementation(authorisationUrl, fileName, xslTransformType, identificateur);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCreateXslTransform(authorisationUrl, fileName, xslTransformType, identificateur);
        }

        /// <summary>
        /// Test la connexion vers le portail, soumet une requête simple.
        /// </summary>
        /// <returns>Retourne vrai si la connexion est un succès, sinon faux.</returns>
        public bool TestConnectionEdiPortal(string adresse)
        {
            // The implementation throws a UbiException for a null or invalid address, but answers
            // false when the TestConnection call itself fails.
            if (Layer == LayerEnum.Implementation)
            {
                return TestConnectionEdiPortalImplementation(adresse);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerTestConnectionEdiPortal(adresse);
        }

        /// <summary>
        /// Asks the portal for its service addresses with the given login, copies them into
        /// configuration, saves it and returns the declaration address.
        /// </summary>
        public string TestConnectionSagePortal(EaiConfigurationInfo configuration, EaiLogin testLogin)
        {
            if (Layer == LayerEnum.Implementation)
            {
                return TestConnectionSagePortalImplementation(configuration, testLogin);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerTestConnectionSagePortal(configuration, testLogin);
        }

        /// <summary>
        /// Downloads the FormTva XML data from the portal and writes it to a fixed file under the
        /// common application data folder; returns true or throws.
        /// </summary>
        public bool RetrieveFormTvaConfig(string adresse)
        {
            if (Layer == LayerEnum.Implementation)
            {
                return RetrieveFormTvaConfigImplementation(adresse);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerRetrieveFormTvaConfig(adresse);
        }

        /// <summary>
        /// Envoi d'une demande de changement de mot de passe.
        /// </summary>
        /// <param name="codeClient">Le nom de login pour lequel on souhaite réinitialiser le mot de passe (numéro client).</param>
        /// <param name="serialNumber">Le numéro de série du produit pour lequel on souhaite réinitialiser le mot de passe.</param>
        /// <param name="emailresponse">Un email de réponse indiquant que le mot de passe a bien été reçu et que cela est opérationnel.</param>
        /// <returns>Retourne faux si une page a été ouverte pour poursuivre la demande, sinon vrai.</returns>
        public bool RecoverPassword(string codeClient, string serialNumber, string emailresponse)
        {
            // The implementation answers false after opening a page when the portal returns a
            // non-empty address, and true when it returns none; failures are rethrown to the
            // caller.
            if (Layer == LayerEnum.Implementation)
            {
                return RecoverPasswordImplementation(codeClient,serialNumber,emailresponse);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerRecoverPassword(codeClient, serialNumber, emailresponse);
        }

        /// <summary>
        /// Supprime un login.
        /// </summary>
        /// <param name="serviceName">Nom du service.</param>
        public void DeleteLogin(string serviceName)
        {
            // A name with no login is ignored; otherwise the login found is passed to the
            // DeleteLogin overload taking the object, which tests Layer again.
            if (Layer == LayerEnum.Implementation)
            {
                DeleteLoginImplementation(serviceName);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDeleteLogin(serviceName);
        }

        /// <summary>
        /// Supprime un login.
        /// </summary>
        /// <param name="login">login.</param>
        public void DeleteLogin(EaiLogin login)
        {
            // A null login still makes the implementation open and commit an empty transaction
            // scope.
            if (Layer == LayerEnum.Implementation)
            {
                DeleteLoginImplementation(login);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDeleteLogin(login);
        }

        /// <summary>
        /// Télécharge les feuilles de style.
        /// </summary>
        public void DownloadAllStyleSheet()
        {
            // The implementation downloads only when no download is recorded, when the recorded
            // next date has come, or when the assembly version is newer than the recorded one.
            if (Layer == LayerEnum.Implementation)
            {
                DownloadAllStyleSheetImplementation();
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDownloadAllStyleSheet();
        }

        /// <summary>
        /// Téléchargement de la feuille de style asynchrone
        /// </summary>
        /// <param name="fileName">nom du fichier</param>
        /// <param name="bancaire">true si banque sinon rien</param>
        /// <returns>true si success</returns>
        public bool DownloadStyleSheet(string fileName, bool bancaire)
        {
            // For non-banking files a true result from the implementation means only that the
            // download started; wc_DownloadFileCompleted later moves the file into place or
            // deletes it.
            if (Layer == LayerEnum.Implementation)
            {
                return DownloadStyleSheetImplementation(fileName, bancaire);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDownloadStyleSheet(fileName, bancaire);
        }

        /// <summary>
        /// Dézippe un document.
        /// </summary>
        /// <param name="innerText">le contenu du document zippé.</param>
        /// <returns>le document dézippé.</returns>
        public byte[] UnZipDocumentToByte(string innerText)
        {
            // innerText is Base64; it is decoded and then unzipped by UbiIO.UnzipBytes, the
            // reverse of ZipBytesDocumentToString.
            if (Layer == LayerEnum.Implementation)
            {
                return UnZipDocumentToByteImplementation(innerText);
            }
            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerUnZipDocumentToByte(innerText);
        }

        /// <summary>
        /// Zippe un document.
        /// </summary>
        /// <param name="document">Document à zipper</param>
        /// <returns>le contenu du document zippé.</returns>
        public string ZipBytesDocumentToString(byte[] document)
        {
            // Zips the bytes with UbiIO.ZipBytes and returns them as Base64, which
            // UnZipDocumentToByte reverses.
            if (Layer == LayerEnum.Implementation)
            {
                return ZipBytesDocumentToStringImplementation(document);
            }
            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerZipBytesDocumentToString(document);
        }

        /// <summary>
        /// Décrypte le mot de passe.
        /// </summary>
        /// <param name="str">le mot de passe à décrypter.</param>
        /// <param name="seed">la froume d'encryptage</param>
        /// <returns>retourne une chaine de caractère.</returns>
        public string DecryptedPassword(string str, string seed)
        {
            // seed must be the second element EncryptPassword returned along with str. The
            // implementation answers null when decryption fails, and throws when seed is not valid
            // Base64.
            if (Layer == LayerEnum.Implementation)
            {
                return DecryptedPasswordImplementation(str,seed);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDecryptedPassword(str,seed);
        }

        /// <summary>
        /// Crypte le mot de passe
        /// </summary>
        /// <param name="password">le mot de passe à crypter.</param>
        /// <returns>Retourne le mot de passe crypté et la graine d'encryptage.</returns>
        public string[] EncryptPassword(string password)
        {
            // The implementation returns two Base64 strings, the cipher text first and then the
            // seed it was made with; both must be kept together to decrypt.
            if (Layer == LayerEnum.Implementation)
            {
                return EncryptPasswordImplementation(password);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerEncryptPassword(password);
        }

        /// <summary>
        /// Convertit le type déclaratif en type string.
        /// </summary>
        /// <param name="label">Type de la déclaration.</param>
        /// <returns></returns>
        public string ConvertTypeLabelToTypeString(string label)
        {
            // The implementation compares label exactly against thirteen localized labels and
            // returns the matching portal service type name, or null when none matches.
            if (Layer == LayerEnum.Implementation)
            {
                return ConvertTypeLabelToTypeStringImplementation(label);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerConvertTypeLabelToTypeString(label);
        }

        /// <summary>
        /// Crée un login par service.
        /// </summary>
        /// <param name="serviceName">Le nom du service.</param>
        /// <param name="login">Login.</param>
        /// <param name="pwd">Mot de passe.</param>
        /// <param name="keep">conserver le mot de passe.</param>
        /// <returns></returns>
        public EaiLogin CreateLogin(string serviceName, string login, string pwd, bool keep)
        {
            // The implementation creates a new record with a new SBMId on every call, without
            // looking for another login already using serviceName.
            if (Layer == LayerEnum.Implementation)
            {
                return CreateLoginImplementation(serviceName, login, pwd, keep);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCreateLogin(serviceName, login, pwd, keep);
        }

        /// <summary>
        /// Obtiens les droits Ebics informations sur le code client ainsi que sur les différentes souscriptions
        /// </summary>
        /// <param name="urlWS">L'url à utiliser</param>
        /// <param name="tabTransfert">Liste des différentes souscriptions à tester</param>
        /// <param name="productInfo">Information sur l'utilisateur</param>
        /// <returns>Retourne les droits ebics</returns>
        public EbicsRights GetEbicsRight(string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo)
        {
            // productInfo may be null; the implementation then sends one whose ProductId,
            // SerialNumber and Version are empty strings.
            if (Layer == LayerEnum.Implementation)
            {
                return GetEbicsRightImplementation(urlWS, tabTransfert, productInfo);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerGetEbicsRight(urlWS, tabTransfert, productInfo);
        }

        /// <summary>
        /// Créer une ligne de transfert Ebics
        /// </summary>
        /// <param name="codeBic">Code BIC</param>
        /// <param name="identifiant">Numéro de compte</param>
        /// <param name="isTest">Version test ou non</param>
        /// <param name="resultat">Résultat de la requête</param>
        /// <param name="sens">Le sens</param>
        /// <param name="typeTransfert">Le type de transfert</param>
        /// <param name="serviceType">Service de transfert (chaque service supporte le transport de différents types de documents</param>
        /// <param name="bankCode">Code de la banque</param>
        /// <param name="bankName">Nom de la banque</param>
        /// <param name="signataire">Certificat de signature ou non</param>
        /// <returns></returns>
        public EbicsTransfert CreateTransfertEbics(string codeBic, string identifiant, bool isTest, string resultat, string sens,
            string typeTransfert, string serviceType, string bankCode, string bankName, bool signataire)
        {
            // The implementation only builds the object and stores nothing; signataire becomes
            // TS_Signatory.
            if (Layer == LayerEnum.Implementation)
            {
                return CreateTransfertEbicsImplementation(codeBic, identifiant, isTest, resultat, sens,
                   typeTransfert, serviceType, bankCode, bankName, signataire);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCreateTransfertEbics(codeBic, identifiant, isTest, resultat, sens,
                typeTransfert, serviceType, bankCode, bankName, signataire);
        }

        /// <summary>
        /// Obtiens les droits Ebics informations sur le code client ainsi que sur les différentes souscriptions
        /// </summary>
        /// <param name="tabTransfert">Liste des différentes souscriptions à compter</param>
        /// <param name="productInfo">Information sur l'utilisateur</param>
        /// <returns>Retourne les droits ebics</returns>
        public EbicsRights CountTransfertEbics(string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo)
        {
            // The implementation uses urlWS only when the configuration has no
            // EbicsDeclarationUrl, and unlike GetEbicsRight it makes no second attempt after a web
            // error.
            if (Layer == LayerEnum.Implementation)
            {
                return CountTransfertEbicsImplementation(urlWS, tabTransfert, productInfo);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCountTransfertEbics(urlWS, tabTransfert, productInfo);
        }

        /// <summary>
        /// StyleSheet Dir.
        /// </summary>
        /// <returns>StyleSheetDir.</returns>
        public string StyleSheetDir()
        {
            // Returns the folder name only; the download methods in this class build the full path
            // by combining it with EaiPreferences.CommonFolder.
            if (Layer == LayerEnum.Implementation)
            {
                return StyleSheetDirImplementation();
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerStyleSheetDir();
        }

        /// <summary>
        /// URL du portail SAGE du module.
        /// </summary>
        public string DefaultSagePortalUrl()
        {
            // The implementation returns the fixed default portal address that
            // _initConnexionConfiguration also puts in DeclarationSageUrl and BankingSageUrl.
            if (Layer == LayerEnum.Implementation)
            {
                return DefaultSagePortalUrlImplementation();
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDefaultSagePortalUrl();
        }

        /// <summary>
        /// Need Verify Password
        /// </summary>
        public bool NeedVerifyLoginPassword(string identifiant, string authorizationPortalName)
        {
            // The implementation answers true when a login exists under authorizationPortalName
            // followed by identifiant, or else under authorizationPortalName alone.
            if (Layer == LayerEnum.Implementation)
            {
                return NeedVerifyLoginPasswordImplementation(identifiant, authorizationPortalName);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerNeedVerifyLoginPassword(identifiant, authorizationPortalName);
        }

        /// <summary>
        /// Supprime une instance d'adresse mail future notification.
        /// </summary>
        /// <param name="Email">Un email.</param>
        public void DeleteNotificationEMail(EaiNotificationEMail Email)
        {
            // A null Email is ignored by the implementation; otherwise the record is deleted in
            // its own committed scope.
            if (Layer == LayerEnum.Implementation)
            {
                DeleteNotificationEMailImplementation(Email);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDeleteNotificationEMail(Email);
        }


        /// <summary>
        /// Data
        /// </summary>
        /// <param name="refName">name datat</param>
        /// <param name="refStream">stream to Save</param>
        /// <returns></returns>
        public bool DataUpload(string refName, System.IO.Stream refStream)
        {
            // The implementation rewinds refStream to position 0, so it must be seekable, and
            // appends refName directly to CommonFolder, so refName needs its own leading
            // separator.
            if (Layer == LayerEnum.Implementation)
            {
                return DataUploadImplementation(refName,refStream);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDataUpload(refName,refStream);
        }


        /// <summary>
        /// Data
        /// </summary>
        /// <param name="refName">name data</param>
        /// <param name="refStream">ref stream to Save</param>
        /// <returns></returns>
        public bool DataDownload(string refName, ref System.IO.Stream refStream)
        {
            // The implementation opens CommonFolder\refName read-only and hands the open stream
            // back through refStream; the caller owns it and must close it.
            if (Layer == LayerEnum.Implementation)
            {
                return DataDownloadImplementation(refName, ref refStream);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDataDownload(refName, ref refStream);
        }


        /// <summary>
        /// Archive transformByXSLView
        /// </summary>
        /// <param name="doc">Le document à transformer.</param>
        /// <param name="stylesheet">La feuille xslt.</param>
        /// <param name="outputFile">Le fichier resultat.</param>
        public void TransformByXSLView(XmlDocument doc, string stylesheet, Stream outputFile)
        {
            // The implementation writes the transformation to outputFile at its current position
            // and leaves that stream open.
            if (Layer == LayerEnum.Implementation)
            {
                TransformByXSLViewImplementation(doc,stylesheet,outputFile);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerTransformByXSLView(doc,stylesheet,outputFile);
        }

        /// <summary>
        /// The implementation answers true in every case, so the result tells only that the call
        /// came back.
        /// </summary>
        public bool TestServeur()
        {
            if (Layer == LayerEnum.Implementation)
            {
                return TestServeurImplementation();
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerTestServeur();
        }


        /// <summary>
        /// Création d'une option de catégorie
        /// </summary>
        /// <param name="Name">Nom</param>
        /// <param name="Valeur">Valeur</param>
        /// <returns>L'option créée</returns>
        public EaiCategoryOption CreateCategory(string Name, string Valeur)
        {
            // The implementation creates and commits a new option on every call, with Valeur
            // stored as StringValue.
            if (Layer == LayerEnum.Implementation)
            {
                return CreateCategoryImplementation(Name, Valeur);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCreateCategory(Name, Valeur);
        }


        /// <summary>
        /// Lists certificates of the named store in the current user or local machine location;
        /// each nullable filter is skipped when null and must match when set.
        /// </summary>
        public List<IEaiCertificatValue> GetListCertificat(string store, bool StoreLocationUser, bool? hasPrivateKey, bool? ExportPrivateKey, bool? withAutority)
        {
            if (Layer == LayerEnum.Implementation)
            {
                return GetListCertificatImplementation(store, StoreLocationUser, hasPrivateKey, ExportPrivateKey, withAutority);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerGetListCertificat(store, StoreLocationUser, hasPrivateKey, ExportPrivateKey, withAutority);
        }

        /// <summary>
        /// Supprime des événements en fonction de leurs identifiants.
        /// </summary>
        /// <param name="tabIdentifiant">Le tableau des identifiants des événements.</param>
        public void DeleteLogEvents(string[] tabIdentifiant)
        {
            // Each identifier is an event SBMId; in the implementation all deletions share one
            // scope.
            if (Layer == LayerEnum.Implementation)
            {
                DeleteLogEventsImplementation(tabIdentifiant);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerDeleteLogEvents(tabIdentifiant);
        }


        /// <summary>
        /// Test existance server taxe. 
        /// </summary>        
        /// <returns>True</returns>
        public bool IsServerNotFailed()
        {
            // The implementation answers true in every case.
            if (Layer == LayerEnum.Implementation)
            {
                return IsServerNotFailedImplementation();
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerIsServerNotFailed();
        }
        
        /// <summary>
        /// Verify if filename exist, just for smb Configuration.
        /// </summary>
        /// <param name="fileName">Name of the file to be verified.</param>
        /// <param name="fromDataRacine">If TRUE insert "commonFolder/Declaration Documents/" before the file's name.</param>
        public bool FileExist(string fileName, bool fromDataRacine)
        {
            // With fromDataRacine the name is looked up under CommonFolder\Declaration Documents;
            // otherwise fileName is checked as given.
            if (Layer == LayerEnum.Implementation)
            {
                return FileExistImplementation(fileName, fromDataRacine);
            }

            return ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerFileExist(fileName, fromDataRacine);
        }


        /// <summary>
        /// Gets the PostFront Manager.
        /// </summary>
        public EdiPostFrontManager PostFrontManager()
        {
            // No Layer test here: the manager is created or reused in this process whatever Layer
            // is.
            return PostFrontManagerImplementation();
        }


        /// <summary>
        /// Create a new Edi login.
        /// </summary>
        public void CreateEdiLogin(string customerCode)
        {
            // The implementation stores customerCode as the login under AuthorizationEdiName with
            // an empty password and KeepPassword true, without looking for an existing one.
            if (Layer == LayerEnum.Implementation)
            {
                CreateEdiLoginImplementation(customerCode);
                return;
            }

            ProxyContext.Relay.GetSubRelay<EaiRelay>().SharedManagerCreateEdiLogin(customerCode);
        }

        /// <summary>
        /// Returns the Edi login.
        /// </summary>
        public EaiLogin GetAuthorizationEdiLogin()
        {
            // Runs locally whatever Layer is; null when no login has the AuthorizationEdiName
            // service name.
            return GetAuthorizationEdiLoginImplementation();
        }

        /// <summary>
        /// Retourne l'état de la provision de son tracking.
        /// </summary>
        public void GetIsProvisionningOpen()
        {
            // Nothing is returned: the answer is written to EaiPreferences.IsProvisionningOpen,
            // and on any failure the preference keeps its previous value.
            GetIsProvisionningOpenImplementation();
        }

        #endregion

        #region Public helpers

        /// <summary>
        /// Modifie le login principal d'autorisation portail.
        /// </summary>
        public void ModifyPortalLogin(string loginName, string password, bool keepPassword)
        {
            // The current portal login is read first; when either argument is null or empty
            // nothing is written at all.
            EaiLogin login = GetAuthorizationPortalLogin();
            if (!string.IsNullOrEmpty(loginName) && !string.IsNullOrEmpty(password))
            {
                // One scope covers creation and field updates, so a new login is committed with
                // its SBMId, service name and credentials together.
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    if (login == null)
                    {
                        // A missing portal login is created here under AuthorizationPortalName,
                        // the service name GetAuthorizationPortalLogin looks up.
                        login = CreateLogin();
                        login.SBMId = Guid.NewGuid().ToString();
                        login.ServiceName = ServiceCapabilities.Instance.AuthorizationPortalName;
                    }
                    login.Login = loginName;
                    login.DecryptPassword = password;
                    login.KeepPassword = keepPassword;
                    _validateTransactionScope(scope);
                }
                login = GetLogin(login.SBMId);
            }
        }

        /// <summary>
        /// Dézippe un document XML.
        /// </summary>
        public IXPathNavigable UnZipXmlDocument(IXPathNavigable zippedDocument)
        {
            // Reverses ZipXmlDocument: the wrapper's InnerText is Base64, decoded, unzipped and
            // read as UTF-8 XML. The argument must be an XmlDocument, since the cast result is
            // used without a test.
            string xml = UbiString.FromUtfBytes(UbiIO.UnzipBytes(Convert.FromBase64String((zippedDocument as XmlDocument).InnerText)));
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return document;
        }

        /// <summary>
        /// Zippe un document XML.
        /// </summary>
        public IXPathNavigable ZipXmlDocument(IXPathNavigable document)
        {
            XmlDocument source = null;
            try
            {
                source = document as XmlDocument;
                // Only DocumentElement.OuterXml is zipped, so the XML declaration and anything
                // outside the root element are not carried.
                byte[] bytes = UbiString.ToUtfBytes(source.DocumentElement.OuterXml);
                bytes = UbiIO.ZipBytes(bytes);
                string zipped = Convert.ToBase64String(bytes, 0, bytes.Length);
                XmlDocument result = new XmlDocument();
                // The Base64 text becomes the content of a single Zip element in the EDI portal
                // namespace, the shape UnZipXmlDocument reads back.
                result.LoadXml("<Zip xmlns=\"http://edi.example/EdiPortal/V3.0/\">" + zipped + "</Zip>");
                return result;
            }
            catch (Exception e)
            {
                // The failure is logged with the source element name as item identification and
                // the product name in front of the message, then rethrown wrapped in a
                // UbiException.
                LogEvent(EaiSharedBaseStrings.ZipDocument, source.Name, "ZipXmlDocument", EaiEventLogSeverityEnum.Error, GetProductName() + " : " + e.Message, GetProductName() + " : " + e.Message, new UbiTimestamp());
                throw new UbiException(e, e.Message);
            }
        }

        /// <summary>
        /// Zippe un texte XML.
        /// </summary>
        public IXPathNavigable ZipXmlDocument(char[] text)
        {
            try
            {
                // This overload zips the raw characters, so the whole text, declaration included,
                // is carried, unlike the XmlDocument overload.
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                bytes = UbiIO.ZipBytes(bytes);
                string zipped = Convert.ToBase64String(bytes, 0, bytes.Length);
                // The byte array reference is dropped and a full collection forced before the
                // Base64 text is parsed into the result document.
                bytes = null;
                GC.Collect();
                XmlDocument result = new XmlDocument();
                result.LoadXml("<Zip xmlns=\"http://edi.example/EdiPortal/V3.0/\">" + zipped + "</Zip>");
                return result;
            }
            catch (Exception e)
            {
                // No source document exists here, so the event is logged with an empty item
                // identification.
                LogEvent(EaiSharedBaseStrings.ZipDocument, "", "ZipXmlDocument", EaiEventLogSeverityEnum.Error, GetProductName() + " : " + e.Message, GetProductName() + " : " + e.Message, new UbiTimestamp());
                throw new UbiException(e, e.Message);
            }
        }

        /// <summary>
        /// Construit le client du service portail.
        /// </summary>
        public SagePortalService GetSageService(string adresse)
        {
            // Each call builds a new client; the proxy is set only when PortailSage returns one
            // for this address.
            SagePortalService service = new SagePortalService();
            service.Url = adresse;
            IWebProxy proxy = PortailSage.GetWebProxy(adresse);
            if (proxy != null)
            {
                service.Proxy = proxy;
            }
            // A timeout of -1 removes the client limit, so a call waits until the server answers
            // or the connection fails.
            service.Timeout = -1;
            service.RequestEncoding = Encoding.UTF8;
            service.AllowAutoRedirect = true;
            // Every request carries an environment header with the current culture name and
            // service version 1.
            service.EnvironmentHeaderValue = new EnvironmentHeader();
            service.EnvironmentHeaderValue.Culture = CultureInfo.CurrentCulture.Name;
            service.EnvironmentHeaderValue.ServiceVersion = "1";
            return service;
        }

        /// <summary>
        /// Construit le client du service EDI.
        /// </summary>
        public EdiPortal.EdiPortalService GetEdiService(string adresse)
        {
            // A null address is replaced by the text null only so that the exception message can
            // show it.
            if (adresse == null || !UbiString.IsValidUrl(adresse))
            {
                if (adresse == null)
                {
                    adresse = "null";
                }
                throw new UbiException(EaiSharedStrings.InvalidEdiUrlMessage(adresse));
            }
            EdiPortal.EdiPortalService service = new EdiPortal.EdiPortalService();
            service.Url = adresse;
            IWebProxy proxy = PortailSage.GetWebProxy(adresse);
            if (proxy != null)
            {
                service.Proxy = proxy;
            }
            service.Timeout = -1;
            service.RequestEncoding = Encoding.UTF8;
            if (proxy != null)
            {
                service.Proxy = proxy;
            }
            service.AllowAutoRedirect = true;
            service.EnvironmentHeaderValue = new EdiPortal.EnvironmentHeader();
            service.EnvironmentHeaderValue.Culture = CultureInfo.CurrentCulture.Name;
            service.EnvironmentHeaderValue.ServiceVersion = "1";
            return service;
        }

        /// <summary>
        /// Supprime les e-mails de notification non persistants d'un type.
        /// </summary>
        public void RemoveVolatileEmails(ServiceTypeEnum type)
        {
            // Only non-persistent records of the type are deleted, each through
            // DeleteNotificationEMail with one shared error container; no transaction scope is
            // opened here, unlike DeleteNotificationEMailImplementation.
            UbiErrorContainer errors = new UbiErrorContainer();
            foreach (EaiNotificationEMail email in GetNotificationEMailByType(type))
            {
                if (!email.Persistent)
                {
                    DeleteNotificationEMail(email, errors);
                }
            }
        }

        /// <summary>
        /// Entête d'authentification pour l'envoi EDI.
        /// </summary>
        public EdiPortal.AuthenticationHeader GetEdiSendAuthenticationHeader(AuthorizationInfo authorizationInfo)
        {
            // No signature is computed here: login, key, seed, stamp, signature and customer code
            // are copied from authorizationInfo, which must already hold a matching signature.
            return new EdiPortal.AuthenticationHeader
            {
                Method = EdiPortal.AuthenticationMethod.SageBasicMD5,
                Login = authorizationInfo.Login,
                OperationKey = authorizationInfo.OperationKey,
                Seed = authorizationInfo.Seed,
                Stamp = authorizationInfo.AuthorizationStamp,
                Signature = authorizationInfo.Signature,
                CustomerCode = authorizationInfo.CustomerCode
            };
        }

        /// <summary>
        /// Désarchive les événements.
        /// </summary>
        public void ArchiveToEventLog(IList eventLogs)
        {
            // Clears IsArchive on each archived log; all changes share one scope, and any
            // exception, including a list item of another type failing the cast, is written to the
            // debug log and swallowed.
            try
            {
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    foreach (EaiEventLogObject eventLog in eventLogs)
                    {
                        if (eventLog.IsArchive)
                        {
                            eventLog.IsArchive = false;
                        }
                    }
                    _validateTransactionScope(scope);
                }
            }
            catch (Exception e)
            {
                UbiLog.Debug(e);
            }
        }

        /// <summary>
        /// Archive les événements.
        /// </summary>
        /// <returns>Le nombre d'événements archivés.</returns>
        public int EventLogToArchive(IList eventLogs)
        {
            // Only logs not yet archived are changed and counted. Example: five logs of which two
            // are archived give 3. If an exception occurs it is debug-logged and the count reached
            // so far is returned.
            int count = 0;
            try
            {
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    foreach (EaiEventLogObject eventLog in eventLogs)
                    {
                        if (!eventLog.IsArchive)
                        {
                            eventLog.IsArchive = true;
                            count++;
                        }
                    }
                    _validateTransactionScope(scope);
                }
            }
            catch (Exception e)
            {
                UbiLog.Debug(e);
            }
            return count;
        }

        /// <summary>
        /// Supprime une collection d'événements.
        /// </summary>
        /// <returns>Le nombre d'événements supprimés, 0 en cas d'erreur.</returns>
        public int DeleteEventLogByCollection(UbiList<EaiEventLog> eventLogs)
        {
            // Each log gets its own scope, so deletions already committed stay when a later one
            // fails. The counter rises before each delete, and a UbiException returns 0: with
            // three logs and a failure on the third, two are deleted and 0 is returned.
            int count = 0;
            foreach (EaiEventLogObject eventLog in eventLogs)
            {
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    try
                    {
                        count++;
                        UbiErrorContainer errors = new UbiErrorContainer();
                        DeleteEventLog(eventLog, errors);
                    }
                    catch (UbiException e)
                    {
                        UbiLog.Debug(e);
                        return 0;
                    }
                    _validateTransactionScope(scope);
                }
            }
            return count;
        }

        /// <summary>
        /// Construit le client du service de réinitialisation de mot de passe.
        /// </summary>
        public SageRecoverPassword.SagePortalMembershipInternal GetSageServiceRecoverPassword(string adresse)
        {
            // Same address checks and client settings as GetEdiService, except that the error text
            // adds ConfigurationFileIncorrect on its own line and the environment header gets no
            // ServiceVersion.
            if (adresse == null || !UbiString.IsValidUrl(adresse))
            {
                if (adresse == null)
                {
                    adresse = "null";
                }
                throw new UbiException(string.Concat(EaiSharedStrings.InvalidAuthorizationUrlMessage(adresse, ServiceCapabilities.Instance.AuthorizationPortalName) + "\n", EaiSharedBaseStrings.ConfigurationFileIncorrect, "\n"));
            }
            SageRecoverPassword.SagePortalMembershipInternal service = new SageRecoverPassword.SagePortalMembershipInternal();
            service.Url = adresse;
            IWebProxy proxy = PortailSage.GetWebProxy(adresse);
            if (proxy != null)
            {
                service.Proxy = proxy;
            }
            service.Timeout = -1;
            service.RequestEncoding = Encoding.UTF8;
            service.AllowAutoRedirect = true;
            service.EnvironmentHeaderValue = new SageRecoverPassword.EnvironmentHeader();
            service.EnvironmentHeaderValue.Culture = CultureInfo.CurrentCulture.Name;
            return service;
        }

        /// <summary>
        /// Met à jour le dossier de sauvegarde des événements.
        /// </summary>
        public void UpdateEventLogFolderTag(UbiList<EaiEventLog> col, string folder)
        {
            // One scope per log, so each change commits separately. Setting folder to an empty
            // string makes these logs candidates again for the merge query in
            // LogEventImplementation, which only looks at logs whose SaveFolder is empty.
            foreach (EaiEventLog eventLog in col)
            {
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    eventLog.SaveFolder = folder;
                    _validateTransactionScope(scope);
                }
            }
        }

        /// <summary>
        /// Entête d'authentification du portail.
        /// </summary>
        public AuthenticationHeader GetSageAuthenticationHeader(string operationKey, string subOpe)
        {
            // No test login: the login is chosen from subOpe as in _getSageAuthenticationHeader,
            // and the signature uses its decrypted password.
            return _getSageAuthenticationHeader(operationKey, null, subOpe);
        }

        /// <summary>
        /// Modifie un login existant.
        /// </summary>
        public void ModifyLogin(string smbId, string service, string login, string pwd, bool keep)
        {
            // smbId must name an existing login, since the result of GetLogin is used without a
            // null test; all four fields change in one scope.
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                EaiLogin existing = GetLogin(smbId);
                existing.KeepPassword = keep;
                existing.Login = login;
                existing.DecryptPassword = pwd;
                existing.ServiceName = service;
                _validateTransactionScope(scope);
            }
        }

        /// <summary>
        /// Entête d'authentification pour le suivi EDI.
        /// </summary>
        public EdiPortal.AuthenticationHeader GetEdiStatusAuthenticationHeader(string operationKey, string sagePortalUrl, string trackingUrl, string methode)
        {
            // methode is used as a service name: a login stored under it wins, otherwise the
            // portal login is used, and with neither LoginMissing is thrown.
            EaiLogin login = GetLoginByServiceName(methode);
            if (login == null)
            {
                login = GetAuthorizationPortalLogin();
            }
            if (login == null)
            {
                throw new UbiException(EaiSharedBaseStrings.LoginMissing);
            }
            // The tracking credentials come from a stored login that has not expired or from the
            // portal, which _getTrackingInfo then stores.
            TrackingInfo trackingInfo = _getTrackingInfo(sagePortalUrl, trackingUrl, login);
            if (trackingInfo == null)
            {
                throw new UbiException(EaiSharedBaseStrings.TrackingInfoMissing);
            }
            EdiPortal.AuthenticationHeader header = new EdiPortal.AuthenticationHeader();
            header.Method = EdiPortal.AuthenticationMethod.SageBasicMD5;
            header.Login = trackingInfo.Login;
            header.OperationKey = operationKey;
            // A fresh GUID seed and the local time stamp are signed with the tracking password,
            // not the portal password; ComputeSignature converts the stamp to UTC.
            header.Seed = Guid.NewGuid().ToString();
            header.Stamp = DateTime.Now;
            string password = trackingInfo.Password;
            header.Signature = ComputeSignature(header.Login, password, header.OperationKey, header.Stamp, header.Seed);
            return header;
        }

        /// <summary>
        /// Transforme un document par une feuille XSL.
        /// </summary>
        public IXPathNavigable TransformByXSL(IXPathNavigable doc, string stylesheet)
        {
            try
            {
                // Nothing is cached here: the stylesheet is loaded and compiled again on each
                // call, with default XsltSettings.
                XslCompiledTransform transform = new XslCompiledTransform();
                transform.Load(stylesheet);
                MemoryStream stream = new MemoryStream();
                XPathNavigator navigator = doc.CreateNavigator();
                XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
                transform.Transform(navigator, writer);
                stream.Position = 0;
                string result = new StreamReader(stream).ReadToEnd();
                writer.Close();
                // Every escaped > in the output text is turned back into > before the text is
                // parsed again as the result document.
                result = result.Replace("&gt;", ">");
                XmlDocument document = new XmlDocument();
                document.LoadXml(result);
                return document;
            }
            catch (Exception e)
            {
                UbiLog.Debug(e);
                throw new UbiException(EaiSharedBaseStrings.XslTransformationFailure);
            }
        }

        /// <summary>
        /// Transforme un document par une feuille XSL vers un fichier.
        /// </summary>
        public void TransformByXSLView(IXPathNavigable doc, string stylesheet, string fileOutput)
        {
            // Compiled transforms are looked up in _xslCache first; a stylesheet path that is
            // neither cached nor on disk makes the method return without writing anything and
            // without an error.
            try
            {
                XslCompiledTransform transform = null;
                if (_xslCache.ContainsKey(stylesheet))
                {
                    transform = (XslCompiledTransform)_xslCache[stylesheet];
                }
                if (transform == null && File.Exists(stylesheet))
                {
                    transform = new XslCompiledTransform();
                    XsltSettings settings = new XsltSettings();
                    // Embedded scripts are refused while the document() function is allowed, so a
                    // view stylesheet can read other XML files but not run code of its own.
                    settings.EnableScript = false;
                    settings.EnableDocumentFunction = true;
                    transform.Load(stylesheet, settings, null);
                    _xslCache[stylesheet] = transform;
                }
                if (transform != null)
                {
                    XPathNavigator navigator = doc.CreateNavigator();
                    // fileOutput is a path; the writer creates the file and closes it when the
                    // transformation ends.
                    using (XmlTextWriter writer = new XmlTextWriter(fileOutput, Encoding.UTF8))
                    {
                        transform.Transform(navigator, writer);
                    }
                }
            }
            catch (Exception e)
            {
                UbiLog.Debug(e);
                throw new UbiException(EaiSharedBaseStrings.XslTransformationFailure);
            }
        }

        /// <summary>
        /// Ajoute un thread à arrêter.
        /// </summary>
        public void AddThreadToKill(Thread t)
        {
            // Thread does not override Equals, so Contains compares references and the same thread
            // object is listed once.
            if (!_threadToKill.Contains(t))
            {
                _threadToKill.Add(t);
            }
        }

        /// <summary>
        /// Arrête les threads enregistrés.
        /// </summary>
        public void FreeThreadToKill()
        {
            // Open message boxes are closed first; then each registered thread still alive is
            // aborted. The list is not cleared, so a later call goes over the same threads again.
            MessageBoxCloser.CloseAll();
            foreach (Thread thread in _threadToKill)
            {
                if (thread.IsAlive)
                {
                    thread.Abort();
                }
            }
        }

        #endregion

        #region Implementations

        private string GetProductNameImplementation()
        {
            return ServiceCapabilities.Instance.FullApplicationName;
        }

        private EaiLogin GetAuthorizationPortalLoginImplementation()
        {
            return GetLoginByServiceName(ServiceCapabilities.Instance.AuthorizationPortalName);
        }

        /// <summary>
        /// The new login is committed with KeepPassword false and the Temporaire suffix, and the
        /// object created here is returned without being read back by SBMId.
        /// </summary>
        private EaiLogin CreateTmpPortalLoginImplementation(string loginName, string password, bool keepPassword)
        {
            string portalName = ServiceCapabilities.Instance.AuthorizationPortalName;
            EaiLogin login = null;
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                login = CreateLogin();
                login.SBMId = Guid.NewGuid().ToString();
                login.Login = loginName;
                login.KeepPassword = false;
                login.ServiceName = portalName + "Temporaire";
                login.DecryptPassword = password;
                _validateTransactionScope(scope);
            }
            return login;
        }

        private void CreatePortalLoginImplementation(string portalName, string loginName, string password, bool keepPassword)
        {
            _createPortalLogin(portalName, loginName, password, keepPassword);
        }

        /// <summary>
        /// The service name is AuthorizationPortalName followed by portalName, but the current
        /// login is looked up under AuthorizationPortalName alone. With keepPassword false a new
        /// login is created on every call. With keepPassword true a new one is created when there
        /// is no current login or the current one does not keep its password; otherwise the current
        /// login is updated in place, but only when loginName and password are both non-empty.
        /// </summary>
        private void _createPortalLogin(string portalName, string loginName, string password, bool keepPassword)
        {
            EaiLogin login = null;
            string serviceName = ServiceCapabilities.Instance.AuthorizationPortalName;
            EaiLogin currentLogin = GetAuthorizationPortalLogin();
            if (!string.IsNullOrEmpty(portalName))
            {
                // Example: portal name X gives the service name AuthorizationPortalName followed
                // by X, which RemoveVolatileLoginsImplementation keeps because it contains the
                // portal name and differs from the two names it targets.
                serviceName += portalName;
            }
            if (!keepPassword)
            {
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    login = CreateLogin();
                    login.SBMId = Guid.NewGuid().ToString();
                    login.Login = loginName;
                    login.KeepPassword = keepPassword;
                    login.ServiceName = serviceName;
                    login.DecryptPassword = password;
                    _validateTransactionScope(scope);
                    login = GetLogin(login.SBMId);
                }
            }
            else
            {
                // && binds before ||, and keepPassword is true here, so the test reduces to
                // currentLogin null or currentLogin.KeepPassword false; a kept current login with
                // another login name falls through to the update below.
                if (currentLogin == null || (!currentLogin.KeepPassword && currentLogin.Login != loginName || currentLogin.KeepPassword != keepPassword))
                {
                    string sbmId = Guid.NewGuid().ToString();
                    using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                    {
                        login = CreateLogin();
                        login.SBMId = sbmId;
                        login.Login = loginName;
                        login.KeepPassword = keepPassword;
                        login.ServiceName = serviceName;
                        login.DecryptPassword = password;
                        _validateTransactionScope(scope);
                    }
                    login = GetLogin(login.SBMId);
                    return;
                }
                if (!string.IsNullOrEmpty(loginName) && !string.IsNullOrEmpty(password))
                {
                    using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                    {
                        // The update reuses the current login, so its service name stays
                        // AuthorizationPortalName even when portalName was given.
                        login = currentLogin;
                        login.Login = loginName;
                        login.DecryptPassword = password;
                        login.KeepPassword = keepPassword;
                        _validateTransactionScope(scope);
                    }
                    login = GetLogin(login.SBMId);
                }
            }
        }

        /// <summary>
        /// Hashes the UTF-8 text login/operationKey/stamp/seed/password with MD5 and returns the
        /// 16-byte digest as 24 Base64 characters. The stamp is converted to UTC and written as
        /// yyyy-MM-ddTHH:mm:ss followed by +00:00; the : in the pattern is the current culture's
        /// time separator, so signer and checker need compatible cultures. Example: login a, key K,
        /// seed s and password p hash the text a/K/stamp+00:00/s/p.
        /// </summary>
        private string ComputeSignatureImplementation(string login, string password, string operationKey, DateTime stamp, string seed)
        {
            DateTime universal = stamp.ToUniversalTime();
            string formattedStamp = universal.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.CurrentInfo) + "+00:00";
            string content = login + "/" + operationKey + "/" + formattedStamp + "/" + seed + "/" + password;
            return Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(content)));
        }

        private bool CompareSignatureImplementation(string login, string password, string operationKey, DateTime stamp, string seed, string signature)
        {
            // String.Equals is ordinal, so the letter case of the Base64 text matters, and a null
            // signature gives false.
            return ComputeSignature(login, password, operationKey, stamp, seed).Equals(signature);
        }

        private byte[] UnZipDocumentToByteImplementation(string innerText)
        {
            return UbiIO.UnzipBytes(Convert.FromBase64String(innerText));
        }

        private string ZipBytesDocumentToStringImplementation(byte[] document)
        {
            byte[] zipped = UbiIO.ZipBytes(document);
            return Convert.ToBase64String(zipped, 0, zipped.Length);
        }

        /// <summary>
        /// Default portal service address; _initConnexionConfiguration puts it in both
        /// DeclarationSageUrl and BankingSageUrl.
        /// </summary>
        private string _defaultSagePortalUrl
        {
            get { return "https://portal.example/services/getportalservices3.asp"; }
        }

        /// <summary>
        /// Default EDI service address, used when a new configuration has no
        /// DeclarationPortalEdiSageUrl.
        /// </summary>
        private string _defaultSageEdiUrl
        {
            get { return "https://edi.example/EdiPortalService.asmx"; }
        }

        /// <summary>
        /// Builds defaults stamped with the current ProductVersion, so the saved file passes the
        /// version check of a later first load. ConnectionTest is the opposite of
        /// EaiPreferences.UpdateDeclarationOnBegin. Saving goes through SaveConnexionConfiguration,
        /// which also makes this object the cached one.
        /// </summary>
        private EaiConfigurationInfo _initConnexionConfiguration()
        {
            EaiConfigurationInfo configuration = new EaiConfigurationInfo((object)null);
            configuration.Version = ServiceCapabilities.Instance.ProductVersion;
            configuration.DeclarationSageUrl = _defaultSagePortalUrl;
            configuration.BankingSageUrl = _defaultSagePortalUrl;
            if (string.IsNullOrEmpty(configuration.DeclarationPortalEdiSageUrl))
            {
                configuration.DeclarationPortalEdiSageUrl = _defaultSageEdiUrl;
            }
            if (EaiPreferences.UpdateDeclarationOnBegin)
            {
                configuration.ConnectionTest = false;
            }
            else
            {
                configuration.ConnectionTest = true;
            }
            SaveConnexionConfiguration(configuration);
            return configuration;
        }

        private bool VerifyLoginImplementation()
        {
            // With EdiHelper.PostAzure set, verification succeeds without reading any login.
            if (EdiHelper.PostAzure)
            {
                return true;
            }
            EaiLogin login = GetAuthorizationPortalLogin();
            // Password here is the login's Password property, not the DecryptPassword used for
            // signatures.
            return login != null && !string.IsNullOrEmpty(login.Login) && !string.IsNullOrEmpty(login.Password);
        }

        private bool RetrieveFormTvaConfigImplementation(string adresse)
        {
            // Signed with the portal login, no sub-operation, for the GetPortalXmlData operation;
            // a missing XmlFile throws XmlDataMissing.
            SagePortalService service = GetSageService(adresse);
            service.AuthenticationHeaderValue = GetSageAuthenticationHeader("GetPortalXmlData", null);
            XmlNode xmlFile = service.GetPortalXmlData(XmlDataId.FormTva).XmlFile;
            if (xmlFile == null)
            {
                throw new UbiException(EaiSharedBaseStrings.XmlDataMissing);
            }
            XmlDocument document = new XmlDocument();
            document.LoadXml(xmlFile.OuterXml);
            // A fixed file name under CommonApplicationData; an existing file is deleted before
            // the folder is created and the new document saved.
            string path = UbiApplicationData.CommonApplicationData + "\\Sage\\FormTvaAx\\F3310CA3.xml";
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            // The folder is the path up to its last backslash; CreateDirectory does nothing when
            // it already exists.
            Directory.CreateDirectory(path.Substring(0, path.LastIndexOf('\\')));
            document.Save(path);
            return true;
        }

        /// <summary>
        /// Saves into CommonFolder\StyleSheets, adding a backslash when CommonFolder lacks a
        /// trailing one; CommonFolder must not be empty, since its last character is read directly.
        /// </summary>
        private static void _saveStyleSheet(XmlDocument doc, string fileName)
        {
            string folder = EaiPreferences.CommonFolder;
            if (folder[folder.Length - 1] != '\\')
            {
                folder += "\\";
            }
            string styleSheetFolder = folder + _styleSheetDir;
            if (!Directory.Exists(styleSheetFolder))
            {
                Directory.CreateDirectory(styleSheetFolder);
            }
            UbiFile.SaveXmlDocument(styleSheetFolder + "\\" + fileName, doc);
        }

        private bool TestConnectionEdiPortalImplementation(string adresse)
        {
            // Address checks match GetEdiService, but this client keeps the default timeout and
            // encoding and sends no environment header.
            if (adresse == null || !UbiString.IsValidUrl(adresse))
            {
                if (adresse == null)
                {
                    adresse = "null";
                }
                throw new UbiException(EaiSharedStrings.InvalidEdiUrlMessage(adresse));
            }
            EdiPortal.EdiPortalService service = new EdiPortal.EdiPortalService();
            service.Url = adresse;
            IWebProxy proxy = PortailSage.GetWebProxy(adresse);
            if (proxy != null)
            {
                service.Proxy = proxy;
            }
            // Any failure of the test call is logged and reported as false, while a bad address
            // has already thrown above.
            try
            {
                return service.TestConnection();
            }
            catch (Exception e)
            {
                UbiLog.Exception(e);
                return false;
            }
        }

        /// <summary>
        /// All logins are read before the scope opens, and every deletion commits together at the
        /// end. Only logins that do not keep their password are candidates.
        /// </summary>
        private void RemoveVolatileLoginsImplementation()
        {
            UbiList<EaiLogin> logins = GetAllLogins();
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                foreach (EaiLogin login in logins)
                {
                    if (!login.KeepPassword)
                    {
                        string portalName = ServiceCapabilities.Instance.AuthorizationPortalName;
                        // A candidate goes when its name equals the portal name, equals it
                        // followed by Temporaire, or does not contain it. Example with portal name
                        // P: P, PTemporaire and Q are deleted, PX stays.
                        if (login.ServiceName.Equals(portalName) || login.ServiceName.Equals(portalName + "Temporaire") || login.ServiceName.IndexOf(portalName) == -1)
                        {
                            ((UbiTransactable)login).Delete();
                        }
                    }
                }
                _validateTransactionScope(scope);
            }
        }

        /// <summary>
        /// A persistent address always counts; a volatile one bound to an IdentifiantRattachement
        /// counts only when that equals reference; a volatile unbound one always counts. Example
        /// with reference R2: persistent a, volatile b bound to R1 and volatile c unbound give a;c.
        /// </summary>
        private string GetNotificationEMailsImplementation(ServiceTypeEnum type, string reference)
        {
            StringBuilder emails = new StringBuilder();
            foreach (EaiNotificationEMail email in GetNotificationEMailByType(type))
            {
                bool include = false;
                if (email.Persistent)
                {
                    include = true;
                }
                else if (!string.IsNullOrEmpty(email.IdentifiantRattachement))
                {
                    if (email.IdentifiantRattachement.Equals(reference))
                    {
                        include = true;
                    }
                }
                else
                {
                    include = true;
                }
                if (include)
                {
                    if (emails.Length > 0)
                    {
                        emails.Append(";");
                    }
                    emails.Append(email.EMail);
                }
            }
            if (emails.Length != 0)
            {
                return emails.ToString();
            }
            return null;
        }

        /// <summary>
        /// Only the first record for this address and type is looked at. A new record is made when
        /// none exists, when the request is not persistent, or when that first record is volatile
        /// and bound to a reference; otherwise the first record is returned unchanged, so a
        /// persistent request does not upgrade an unbound volatile address.
        /// </summary>
        private EaiNotificationEMail _createNotificationEMail(ServiceTypeEnum type, string email, bool persistentEmail, string param)
        {
            UbiList<EaiNotificationEMail> existing = GetNotificationEMailByEmail_Type(email, type);
            if (existing.Count == 0
                || !persistentEmail
                || (!existing[0].Persistent && !string.IsNullOrEmpty(existing[0].IdentifiantRattachement)))
            {
                EaiNotificationEMail created;
                string sbmId = Guid.NewGuid().ToString();
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    created = CreateNotificationEMail();
                    created.SBMId = sbmId;
                    created.Type = type;
                    created.EMail = email;
                    created.Persistent = persistentEmail;
                    created.IdentifiantRattachement = param;
                    _validateTransactionScope(scope);
                }
                return created;
            }
            return existing[0];
        }

        /// <summary>
        /// Login choice in order: testLogin when given, else the login stored under subOpe, else
        /// the portal login; with none, LoginMissing is thrown. The signature uses a new GUID seed,
        /// the local time stamp and the decrypted password.
        /// </summary>
        private AuthenticationHeader _getSageAuthenticationHeader(string operationKey, EaiLogin testLogin, string subOpe)
        {
            AuthenticationHeader header = new AuthenticationHeader();
            EaiLogin login = null;
            if (string.IsNullOrEmpty(subOpe))
            {
                login = GetAuthorizationPortalLogin();
            }
            else
            {
                login = GetLoginByServiceName(subOpe);
                if (login == null)
                {
                    login = GetAuthorizationPortalLogin();
                }
            }
            if (testLogin != null)
            {
                login = testLogin;
            }
            if (login == null)
            {
                throw new UbiException(EaiSharedBaseStrings.LoginMissing);
            }
            header.Method = AuthenticationMethod.SageBasicMD5;
            header.Seed = Guid.NewGuid().ToString();
            header.Login = login.Login;
            header.OperationKey = operationKey;
            header.Stamp = DateTime.Now;
            header.Signature = ComputeSignature(header.Login, login.DecryptPassword, header.OperationKey, header.Stamp, header.Seed);
            return header;
        }

        private PortalOpCoCodeEnum _convertOpCoCodeToSagePortal(ServiceOpCoCodeEnum opCoCode)
        {
            // Only the two enum values tested here map; any other value throws with the product
            // name in front of the message.
            if (opCoCode.Equals(ServiceOpCoCodeEnum.Ciel))
            {
                return PortalOpCoCodeEnum.Ciel;
            }
            if (opCoCode.Equals(ServiceOpCoCodeEnum.SageFrance))
            {
                return PortalOpCoCodeEnum.SageFrance;
            }
            throw new UbiException(GetProductName() + " : " + EaiSharedStrings.UnexpectedOpcoCodeMessage(opCoCode));
        }

        private SageRecoverPassword.ServiceOpCoCodeEnum _convertOpCoCodeToSageRecoverPassword(ServiceOpCoCodeEnum opCoCode)
        {
            // Same mapping as _convertOpCoCodeToSagePortal, into the enum of the password-recovery
            // service.
            if (opCoCode.Equals(ServiceOpCoCodeEnum.Ciel))
            {
                return SageRecoverPassword.ServiceOpCoCodeEnum.Ciel;
            }
            if (opCoCode.Equals(ServiceOpCoCodeEnum.SageFrance))
            {
                return SageRecoverPassword.ServiceOpCoCodeEnum.SageFrance;
            }
            throw new UbiException(GetProductName() + " : " + EaiSharedStrings.UnexpectedOpcoCodeMessage(opCoCode));
        }

        /// <summary>
        /// A stored login named after trackingUrl is reused when its expiration date is set and
        /// later than a new UbiDate. Otherwise the portal is asked, signing with loginPas or else
        /// the portal login; the received password is decrypted when its CryptoMethod is Rijndael
        /// and used as is otherwise, and the result is stored through _saveTrackingInfo.
        /// </summary>
        private TrackingInfo _getTrackingInfo(string sagePortalUrl, string trackingUrl, EaiLogin loginPas)
        {
            SagePortalService service = GetSageService(sagePortalUrl);
            EaiLogin trackingLogin = GetLoginByServiceName(trackingUrl);
            TrackingInfo trackingInfo = new TrackingInfo();
            if (trackingLogin != null && trackingLogin.ExpirationDate != null && trackingLogin.ExpirationDate.CompareTo(new UbiDate()) > 0)
            {
                trackingInfo.Login = trackingLogin.Login;
                trackingInfo.ExpirationDate = trackingLogin.ExpirationDate.ToDateTime();
                trackingInfo.CryptoMethod = CryptoMethodEnum.Rijndael;
                trackingInfo.Password = trackingLogin.DecryptPassword;
            }
            else
            {
                EaiLogin portalLogin = loginPas;
                if (portalLogin == null)
                {
                    portalLogin = GetAuthorizationPortalLogin();
                }
                if (portalLogin == null)
                {
                    throw new UbiException(EaiSharedBaseStrings.LoginMissing);
                }
                string portalPassword = portalLogin.DecryptPassword;
                // Keyed from the portal password; its Seed is sent Base64 with the request, and
                // the same object decrypts the returned password.
                UbiRijndael rijndael = new UbiRijndael((byte[])null, portalPassword, Encoding.ASCII.GetBytes("<TRACKING_SALT>"));
                service.AuthenticationHeaderValue = _getSageAuthenticationHeader("GetTrackingInfo", portalLogin, null);
                TrackingInfo received = service.GetTrackingInfo(Convert.ToBase64String(rijndael.Seed), trackingUrl, _convertOpCoCodeToSagePortal(ServiceCapabilities.Instance.OpCoCode));
                if (received == null)
                {
                    throw new UbiException(EaiSharedBaseStrings.TrackingInfoMissing);
                }
                if (string.IsNullOrEmpty(received.Password))
                {
                    throw new UbiException(EaiSharedBaseStrings.PasswordMissing);
                }
                CryptoMethodEnum cryptoMethod = received.CryptoMethod;
                string password = null;
                try
                {
                    if (cryptoMethod == CryptoMethodEnum.Rijndael)
                    {
                        byte[] decrypted = rijndael.Decrypt(Convert.FromBase64String(received.Password));
                        password = Encoding.UTF8.GetString(decrypted);
                    }
                    else
                    {
                        password = received.Password;
                    }
                }
                catch (CryptographicException)
                {
                    // A decryption failure becomes a plain Exception with a fixed message, not a
                    // UbiException.
                    throw new Exception("Echec d'identification au portail EDI.");
                }
                trackingInfo.ExpirationDate = received.ExpirationDate;
                if (received.Login == null || received.Login.Length == 0)
                {
                    throw new UbiException(EaiSharedBaseStrings.LoginMissing);
                }
                trackingInfo.Login = received.Login;
                trackingInfo.CryptoMethod = cryptoMethod;
                trackingInfo.Password = password;
                _saveTrackingInfo(trackingInfo, trackingUrl);
            }
            return trackingInfo;
        }

        /// <summary>
        /// Creates a login named after trackingUrl when none exists. An existing one is updated
        /// only while its expiration date is later than a new UbiDate; an expired one is left as
        /// is, so the next _getTrackingInfo call goes to the portal again.
        /// </summary>
        private void _saveTrackingInfo(TrackingInfo trackingInfo, string trackingUrl)
        {
            string serviceName = trackingUrl;
            EaiLogin existing = GetLoginByServiceName(serviceName);
            EaiLogin login = null;
            if (existing == null)
            {
                string sbmId = Guid.NewGuid().ToString();
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    login = CreateLogin();
                    login.SBMId = sbmId;
                    login.ServiceName = serviceName;
                    login.DecryptPassword = trackingInfo.Password;
                    login.Login = trackingInfo.Login;
                    login.ExpirationDate = new UbiDate(trackingInfo.ExpirationDate);
                    _validateTransactionScope(scope);
                }
                login = GetLogin(login.SBMId);
                return;
            }
            if (existing.ExpirationDate.CompareTo(new UbiDate()) > 0)
            {
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    login = existing;
                    login.SBMId = existing.SBMId;
                    login.ServiceName = existing.ServiceName;
                    login.Login = trackingInfo.Login;
                    login.ExpirationDate = new UbiDate(trackingInfo.ExpirationDate);
                    login.DecryptPassword = trackingInfo.Password;
                    _validateTransactionScope(scope);
                }
                login = GetLogin(login.SBMId);
            }
        }

        /// <summary>
        /// Field order differs from ComputeSignatureImplementation: logOn/password/seed/stamp, and
        /// the stamp gets neither UTC conversion nor a +00:00 suffix, so the caller passes a UTC
        /// value.
        /// </summary>
        private static string ComputeSignatureRecoverPassword(string logOn, string password, DateTime stamp, string seed)
        {
            string content = logOn + "/" + password + "/" + seed + "/" + stamp.ToString("yyyy-MM-ddTHH:mm:ss", DateTimeFormatInfo.CurrentInfo);
            return Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(content)));
        }

        private static SageRecoverPassword.AuthenticationHeader _getRecoverPasswordAuthenticationHeader(string operationKey, string login)
        {
            // The header signs login and a random seed with a constant from this method in place
            // of a user password; the operationKey argument is not part of the signature.
            SageRecoverPassword.AuthenticationHeader header = new SageRecoverPassword.AuthenticationHeader();
            header.AuthenticationMethod = SageRecoverPassword.AuthenticationMethod.SageBasicMD5;
            byte[] seedBytes = new byte[4];
            using (RandomNumberGenerator generator = RandomNumberGenerator.Create())
            {
                generator.GetBytes(seedBytes);
            }
            // Four random bytes are read as an Int32 with the sign bit cleared and written in
            // decimal, so the seed lies between 0 and 2147483647; bytes reading as -5 become
            // 2147483643.
            header.Seed = (BitConverter.ToInt32(seedBytes, 0) & int.MaxValue).ToString(CultureInfo.CurrentCulture);
            header.Login = login;
            header.Stamp = DateTime.UtcNow;
            string secret = "<RECOVER_PASSWORD_SECRET>";
            header.Signature = ComputeSignatureRecoverPassword(header.Login, secret, header.Stamp, header.Seed);
            return header;
        }

        private static void _requesteIEPage(string adresse)
        {
            // Reads the default value of this App Paths key from the local machine registry and
            // starts that program with the address as its argument, without the shell and without
            // a window of its own.
            string keyPath = "Software\\Microsoft\\Windows\\CurrentVersion\\App Paths\\IExplore.exe\\";
            string browserPath = UbiRegistry.GetStringValue(Registry.LocalMachine, keyPath, "");
            UbiProcess process = new UbiProcess();
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardOutput = false;
            process.StartInfo.WorkingDirectory = null;
            process.StartInfo.FileName = browserPath;
            process.StartInfo.Arguments = adresse;
            process.Start();
        }

        /// <summary>
        /// Non-banking files are requested with the OpCoCode text in front: an OpCoCode whose text
        /// is Abc turns TableMatiere.xsl into AbcTableMatiere.xsl. Each file first lands under _tmp
        /// plus its name and is moved into place by wc_DownloadFileCompleted only after a
        /// successful download.
        /// </summary>
        private bool DownloadStyleSheetImplementation(string fileName, bool bancaire)
        {
            string remoteName;
            if (!bancaire)
            {
                remoteName = ServiceCapabilities.Instance.OpCoCode + fileName;
            }
            else
            {
                remoteName = fileName;
            }
            try
            {
                using (WebClient client = new WebClient())
                {
                    // DontUseProxy wins over ProxyUrl; with neither set, WebClient keeps its
                    // default proxy.
                    if (EaiPreferences.DontUseProxy)
                    {
                        client.Proxy = null;
                    }
                    else if (!string.IsNullOrEmpty(EaiPreferences.ProxyUrl))
                    {
                        client.Proxy = new WebProxy(EaiPreferences.ProxyUrl);
                        // An empty ProxyChecksum means ProxyPwd is used as it is; otherwise
                        // ProxyChecksum serves as the seed DecryptedPassword needs to read
                        // ProxyPwd.
                        if (string.IsNullOrEmpty(EaiPreferences.ProxyChecksum))
                        {
                            client.Proxy.Credentials = new NetworkCredential(EaiPreferences.ProxyLogin, EaiPreferences.ProxyPwd);
                        }
                        else
                        {
                            client.Proxy.Credentials = new NetworkCredential(EaiPreferences.ProxyLogin, DecryptedPassword(EaiPreferences.ProxyPwd, EaiPreferences.ProxyChecksum));
                        }
                    }
                    string localPath = EaiPreferences.CommonFolder;
                    if (bancaire)
                    {
                        // The banking folder as its readers name it (the names of files are case-sensitive off Windows).
                        localPath = Path.Combine(localPath, "Banques");
                    }
                    else
                    {
                        localPath = Path.Combine(localPath, _styleSheetDir);
                    }
                    if (!Directory.Exists(localPath))
                    {
                        Directory.CreateDirectory(localPath);
                    }
                    // Example: BankUpdate.xml is first written as _tmpBankUpdate.xml in the same
                    // folder.
                    localPath = Path.Combine(localPath, "_tmp" + fileName);
                    Uri uri;
                    if (!bancaire)
                    {
                        uri = new Uri("http://downloads.example/produits/direcTel/StyleSheets/" + remoteName);
                    }
                    else
                    {
                        uri = new Uri("http://downloads.example/produits/direcTel/Banques/" + remoteName);
                    }
                    if (bancaire)
                    {
                        // The banking files are read as soon as this returns (the banking options' "Pré-paramétrage"):
                        // they are downloaded before it does, and a failed download answers false.
                        try
                        {
                            client.DownloadFile(uri, localPath);
                        }
                        catch
                        {
                            File.Delete(localPath);
                            throw;
                        }
                        // The completion handler is called directly with localPath as user state
                        // and no error, so banking files go through the same rename as
                        // asynchronous ones.
                        wc_DownloadFileCompleted(client, new AsyncCompletedEventArgs(null, false, localPath));
                    }
                    else
                    {
                        // Asynchronous path: the method returns true as soon as the download
                        // starts, and wc_DownloadFileCompleted later moves or deletes the file.
                        client.DownloadFileCompleted += new AsyncCompletedEventHandler(wc_DownloadFileCompleted);
                        client.DownloadFileAsync(uri, localPath, localPath);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures while creating the folder or the proxy are logged and answered false as
                // well.
                UbiLog.Exception(e);
                return false;
            }
            return true;
        }

        /// <summary>
        /// e.UserState carries the temporary path. On success the four-character _tmp prefix is
        /// removed, any older file with the final name is deleted and the temporary file moved into
        /// place; on error the temporary file is deleted. Exceptions here are logged, not rethrown.
        /// </summary>
        private void wc_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            try
            {
                string tempPath = (string)e.UserState;
                if (e.Error == null)
                {
                    UbiLog.Info("DownloadCompleted", tempPath);
                    string tempName = Path.GetFileName(tempPath);
                    // Example: _tmpDsnStyleSheetView.xsl becomes DsnStyleSheetView.xsl in the same
                    // folder.
                    string finalPath = Path.Combine(Path.GetDirectoryName(tempPath), tempName.Remove(0, 4));
                    if (File.Exists(finalPath))
                    {
                        File.Delete(finalPath);
                    }
                    File.Move(tempPath, finalPath);
                }
                else
                {
                    UbiLog.Debug("DownloadStyleSheet failed : " + tempPath);
                    UbiLog.Exception(e.Error);
                    File.Delete(tempPath);
                }
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
            }
        }

        /// <summary>
        /// Parses with the current culture; an unreadable value gives the current time, which makes
        /// a download due at once.
        /// </summary>
        private static DateTime _getNewDateDownloadStyleSheet(string date)
        {
            try
            {
                return Convert.ToDateTime(date, CultureInfo.CurrentCulture);
            }
            catch
            {
            }
            return DateTime.Now;
        }

        /// <summary>
        /// Stores the date seven days ahead, so the preference holds the next due date rather than
        /// the last download. ToLongDateString drops the time, so a value written at 15:00 is read
        /// back as midnight of the day seven days later.
        /// </summary>
        private static void _writeNewDateDownloadStyleSheet()
        {
            DateTime nextDate = DateTime.Now;
            nextDate = nextDate.AddDays(7d);
            EaiPreferences.StyleSheetDateLastDownload = nextDate.ToLongDateString();
        }

        /// <summary>
        /// Falls back to version 0.0 when the assembly version cannot be read; the version
        /// comparison then does not make a download due.
        /// </summary>
        private static Version getCurrentVersion()
        {
            Version version = new Version();
            try
            {
                version = Assembly.GetExecutingAssembly().GetName().Version;
            }
            catch (Exception e)
            {
                UbiLog.Exception(e);
            }
            return version;
        }

        /// <summary>
        /// A download is due when no date or version is recorded, when the recorded date has come,
        /// or when the assembly version is greater than the recorded one; an unreadable recorded
        /// version is logged and counts as not due. The next date and current version are written
        /// before any download starts, so failed files wait for the next due date or a newer
        /// version.
        /// </summary>
        private void DownloadAllStyleSheetImplementation()
        {
            string lastDate = EaiPreferences.StyleSheetDateLastDownload;
            DateTime nextDate = DateTime.Now;
            bool needDownload = false;
            string lastVersion = EaiPreferences.StyleSheetVersionLastDownload;
            Version currentVersion = getCurrentVersion();
            if (lastDate.Length == 0 || lastVersion.Length == 0)
            {
                needDownload = true;
            }
            else
            {
                nextDate = _getNewDateDownloadStyleSheet(lastDate);
                // DateTime.Now must reach the stored date, so downloads become due from midnight
                // of the recorded day.
                needDownload = DateTime.Now >= nextDate;
                if (!needDownload)
                {
                    try
                    {
                        Version downloadedVersion = new Version(EaiPreferences.StyleSheetVersionLastDownload);
                        needDownload = currentVersion > downloadedVersion;
                    }
                    catch (Exception e)
                    {
                        UbiLog.Exception(e);
                    }
                }
            }
            if (needDownload)
            {
                _writeNewDateDownloadStyleSheet();
                EaiPreferences.StyleSheetVersionLastDownload = currentVersion.ToString();
                string folder = Path.Combine(EaiPreferences.CommonFolder, _styleSheetDir);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                // Each file goes through the public DownloadStyleSheet, so the Layer test applies
                // to every file; the results are not checked.
                for (int i = 0; i < stylesheets.Count; i++)
                {
                    string stylesheet = stylesheets[i];
                    DownloadStyleSheet(stylesheet, false);
                }
                for (int i = 0; i < bankFiles.Count; i++)
                {
                    string bankFile = bankFiles[i];
                    DownloadStyleSheet(bankFile, true);
                }
            }
        }

        private string DecryptedPasswordImplementation(string str, string seed)
        {
            // seed is decoded outside the try block, so a seed that is not Base64 throws; an
            // invalid str or a failed decryption returns null.
            UbiRijndael rijndael = new UbiRijndael(Convert.FromBase64String(seed), "<PASSWORD_KEY>", Encoding.ASCII.GetBytes("<PASSWORD_SALT>"));
            byte[] decrypted = null;
            try
            {
                decrypted = rijndael.Decrypt(Convert.FromBase64String(str));
            }
            catch (Exception e)
            {
                UbiLog.Exception(e);
                return null;
            }
            return Encoding.UTF8.GetString(decrypted);
        }

        private string[] EncryptPasswordImplementation(string password)
        {
            // Built without a seed and then its Seed read back; cipher text and seed go out as two
            // Base64 strings, in the order DecryptedPassword takes them.
            UbiRijndael rijndael = new UbiRijndael((byte[])null, "<PASSWORD_KEY>", Encoding.ASCII.GetBytes("<PASSWORD_SALT>"));
            byte[] seed = rijndael.Seed;
            byte[] encrypted = rijndael.Encrypt(Encoding.UTF8.GetBytes(password));
            return new string[] { Convert.ToBase64String(encrypted), Convert.ToBase64String(seed) };
        }

        private string ConvertTypeLabelToTypeStringImplementation(string label)
        {
            // label must not be null, since Equals is called on it; each comparison is ordinal and
            // case-sensitive.
            if (label.Equals(EaiSharedBaseStrings.DadsText))
                return PortalServiceTypeEnum.Dads.ToString();
            if (label.Equals(EaiSharedBaseStrings.Dadsu_AssurText))
                return PortalServiceTypeEnum.DadsuAssur.ToString();
            if (label.Equals(EaiSharedBaseStrings.AedText))
                return PortalServiceTypeEnum.Aed.ToString();
            if (label.Equals(EaiSharedBaseStrings.DucsText))
                return PortalServiceTypeEnum.Ducs.ToString();
            if (label.Equals(EaiSharedBaseStrings.DueText))
                return PortalServiceTypeEnum.Due.ToString();
            if (label.Equals(EaiSharedBaseStrings.IjssText))
                return PortalServiceTypeEnum.Ijss.ToString();
            if (label.Equals(EaiSharedBaseStrings.IjssInscriptionText))
                return PortalServiceTypeEnum.IjssInscription.ToString();
            if (label.Equals(EaiSharedBaseStrings.TdfcText))
                return PortalServiceTypeEnum.Tdfc.ToString();
            if (label.Equals(EaiSharedBaseStrings.TvaText))
                return PortalServiceTypeEnum.Tva.ToString();
            if (label.Equals(EaiSharedBaseStrings.RibText))
                return PortalServiceTypeEnum.Rib.ToString();
            if (label.Equals(EaiSharedBaseStrings.PaiementText))
                return PortalServiceTypeEnum.Paiement.ToString();
            if (label.Equals(EaiSharedBaseStrings.EdiRequeteText))
                return PortalServiceTypeEnum.EdiRequete.ToString();
            if (label.Equals(EaiSharedBaseStrings.DsnText))
                return PortalServiceTypeEnum.Dsn.ToString();
            // Null for any label not among the thirteen checked above.
            return null;
        }

        /// <summary>
        /// Commits the scope into a new error container; when the errors are not accepted, their
        /// count and each message go to the debug log and false is returned. A null scope counts as
        /// success. Callers in this class go on the same way whatever the result.
        /// </summary>
        private bool _validateTransactionScope(UbiTransactionScope scope)
        {
            if (scope != null)
            {
                UbiErrorContainer errors = new UbiErrorContainer();
                scope.Commit(errors, false);
                if (!errors.IsAccepted(false))
                {
                    UbiLog.Debug("COMMIT|Nb Erreur : " + errors.ErrorCount.ToString(NumberFormatInfo.CurrentInfo));
                    foreach (UbiError error in errors.Errors)
                    {
                        UbiLog.Debug(error.Message);
                    }
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Without an EBICS address, or on a web error, the portal connection is tested again and the
        /// rights asked once more; that second request, made with testConnexion false, passes its
        /// failure to the caller.
        /// </summary>
        private EbicsRights GetEbicsRightImplementation(string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo, bool testConnexion = true)
        {
            // productInfo may be null and is replaced by one with empty strings. When the
            // configured EBICS address is empty, _testConnexion runs first and may already fetch
            // rights; the address is then reloaded and the rights requested again, and this second
            // answer is the one returned.
            EbicsRights rights = null;
            try
            {
                if (productInfo == null)
                {
                    productInfo = new ProductInfo();
                    productInfo.ProductId = "";
                    productInfo.SerialNumber = "";
                    productInfo.Version = "";
                }
                string ebicsUrl = LoadConnexionConfiguration().EbicsDeclarationUrl;
                if (string.IsNullOrEmpty(ebicsUrl) && testConnexion)
                {
                    rights = _testConnexion(urlWS, tabTransfert, productInfo);
                    ebicsUrl = LoadConnexionConfiguration().EbicsDeclarationUrl;
                }
                SagePortalService service = GetSageService(ebicsUrl);
                service.AuthenticationHeaderValue = GetSageAuthenticationHeader("GetDeclarationAuthorization", null);
                // The OpCoCode is mapped to the portal enum by name with Enum.Parse, so a name
                // missing from that enum throws ArgumentException.
                rights = service.GetEbicsBankingRight((PortalOpCoCodeEnum)Enum.Parse(typeof(PortalOpCoCodeEnum), ServiceCapabilities.Instance.OpCoCode.ToString()), productInfo, tabTransfert).EbicsRights;
            }
            catch (WebException)
            {
                if (!testConnexion)
                {
                    throw;
                }
                // A WebException on the first attempt leads to one more attempt through
                // _testConnexion; that attempt runs with testConnexion false, so its own
                // WebException reaches the caller.
                rights = _testConnexion(urlWS, tabTransfert, productInfo);
            }
            return rights;
        }

        /// <summary>
        /// Puts urlWS into the loaded configuration, which on this layer is the cached object, then
        /// tests the connection with the portal login; TestConnectionSagePortal saves the refreshed
        /// addresses. Rights are fetched only when the test returns a declaration address,
        /// otherwise null is returned.
        /// </summary>
        private EbicsRights _testConnexion(string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo)
        {
            EbicsRights rights = null;
            EaiConfigurationInfo configuration = LoadConnexionConfiguration();
            configuration.DeclarationSageUrl = urlWS;
            if (TestConnectionSagePortal(configuration, GetAuthorizationPortalLogin()) != null)
            {
                rights = GetEbicsRightImplementation(urlWS, tabTransfert, productInfo, false);
            }
            return rights;
        }

        private EbicsTransfert CreateTransfertEbicsImplementation(string codeBic, string identifiant, bool isTest, string resultat, string sens,
            string typeTransfert, string serviceType, string bankCode, string bankName, bool signataire)
        {
            return new EbicsTransfert
            {
                BicCode = codeBic,
                Identifiant = identifiant,
                IsTest = isTest,
                Resultat = resultat,
                Sens = sens,
                TypeTransfert = typeTransfert,
                ServiceType = serviceType,
                BankCode = bankCode,
                BankName = bankName,
                TS_Signatory = signataire
            };
        }

        private EbicsRights CountTransfertEbicsImplementation(string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo)
        {
            // Falls back to urlWS when no EBICS address is configured; there is no second attempt,
            // so a WebException reaches the caller.
            string ebicsUrl = LoadConnexionConfiguration().EbicsDeclarationUrl;
            if (string.IsNullOrEmpty(ebicsUrl))
            {
                ebicsUrl = urlWS;
            }
            SagePortalService service = GetSageService(ebicsUrl);
            if (productInfo == null)
            {
                productInfo = new ProductInfo();
                productInfo.ProductId = "";
                productInfo.SerialNumber = "";
                productInfo.Version = "";
            }
            service.AuthenticationHeaderValue = GetSageAuthenticationHeader("GetDeclarationAuthorization", null);
            return service.CountEbicsBankingRight((PortalOpCoCodeEnum)Enum.Parse(typeof(PortalOpCoCodeEnum), ServiceCapabilities.Instance.OpCoCode.ToString()), productInfo, tabTransfert).EbicsRights;
        }

        /// <summary>
        /// The login found goes through the public DeleteLogin overload, which tests Layer again
        /// before reaching DeleteLoginImplementation(EaiLogin).
        /// </summary>
        private void DeleteLoginImplementation(string serviceName)
        {
            EaiLogin login = GetLoginByServiceName(serviceName);
            if (login != null)
            {
                DeleteLogin(login);
            }
        }

        private void DeleteLoginImplementation(EaiLogin login)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                if (login != null)
                {
                    ((UbiTransactable)login).Delete();
                }
                _validateTransactionScope(scope);
            }
        }

        /// <summary>
        /// Maps the severity to a log level, writes errorMessage to UbiLog under codeEvent, builds
        /// the description, then stores the event. Warning and Information map to their own levels;
        /// any other value stays Info.
        /// </summary>
        private EaiEventLog LogEventImplementation(string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string userMessage, string errorMessage, UbiTimestamp stamp)
        {
            UbiLog.SeverityEnum logSeverity = UbiLog.SeverityEnum.Info;
            if (severity == EaiEventLogSeverityEnum.Error)
            {
                logSeverity = UbiLog.SeverityEnum.Error;
            }
            else if (severity == EaiEventLogSeverityEnum.Warning)
            {
                logSeverity = UbiLog.SeverityEnum.Warning;
            }
            else if (severity == EaiEventLogSeverityEnum.Information)
            {
                logSeverity = UbiLog.SeverityEnum.Info;
            }
            UbiLog.Log(logSeverity, codeEvent, errorMessage);
            // For Error, a non-empty errorMessage different from userMessage is appended: Send
            // failed and timeout give Send failed : timeout, and a null or empty userMessage
            // becomes the error text alone.
            if (logSeverity == UbiLog.SeverityEnum.Error && !string.IsNullOrEmpty(errorMessage) && userMessage != errorMessage)
            {
                if (!string.IsNullOrEmpty(userMessage))
                {
                    userMessage += " : ";
                }
                userMessage += errorMessage;
            }
            // Example: a 300-character description keeps its first 249 characters and is then
            // trimmed.
            if (userMessage != null && userMessage.Length > 250)
            {
                userMessage = userMessage.Substring(0, 249);
            }
            if (!string.IsNullOrEmpty(userMessage))
            {
                userMessage = userMessage.Trim();
            }
            // Inside one scope: a non-Error event first deletes the stored Error events of the
            // same item, and failures of that clean-up are only debug-logged. Then an unfiled
            // event with the same item and description has its date and time refreshed instead of
            // a new one being made.
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                UbiList<EaiEventLog> eventLogs = null;
                EaiEventLog eventLog;
                switch (logSeverity)
                {
                    case UbiLog.SeverityEnum.Error:
                        break;
                    case UbiLog.SeverityEnum.Fatal:
                        break;
                    default:
                        // une réussite efface les erreurs précédentes de la ressource
                        try
                        {
                            eventLogs = GetEventLogs("ItemIdentification = " + UbiString.Quote(itemIdentification), "", "");
                            foreach (EaiEventLog previous in eventLogs)
                            {
                                UbiErrorContainer errors = new UbiErrorContainer();
                                if (previous.Severity == EaiEventLogSeverityEnum.Error)
                                {
                                    DeleteEventLog(previous, errors);
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            UbiLog.Debug(e);
                        }
                        break;
                }
                // Only events with an empty SaveFolder are merged; the code, severity and service
                // of the matched event stay as they were.
                eventLogs = GetEventLogs("ItemIdentification = " + UbiString.Quote(itemIdentification) + " AND Description = " + UbiString.Quote(userMessage) + " AND SaveFolder =''", "", "");
                eventLog = null;
                if (eventLogs.Count > 0)
                {
                    eventLog = eventLogs[0];
                    eventLog.CreationDate = stamp.LocalDate;
                    eventLog.CreationTime = stamp.LocalTime;
                }
                else
                {
                    eventLog = CreateEventLog();
                    if (eventLog != null)
                    {
                        string sbmId = Guid.NewGuid().ToString();
                        eventLog.SBMId = sbmId;
                        eventLog.CodeEvent = codeEvent;
                        // An empty itemIdentification is replaced by the new SBMId, so a later
                        // event with an empty item does not match this one and is stored
                        // separately.
                        if (string.IsNullOrEmpty(itemIdentification))
                        {
                            eventLog.ItemIdentification = sbmId;
                        }
                        else
                        {
                            eventLog.ItemIdentification = itemIdentification;
                        }
                        eventLog.Service = serviceName;
                        eventLog.Description = userMessage;
                        eventLog.Severity = severity;
                        eventLog.CreationDate = stamp.LocalDate;
                        eventLog.CreationTime = stamp.LocalTime;
                    }
                }
                _validateTransactionScope(scope);
                return eventLog;
            }
        }

        /// <summary>
        /// Same lookup and creation as the seven-argument overload, with the current time as stamp
        /// and errorMessage as description; there is no Error clean-up, no appending and no length
        /// limit.
        /// </summary>
        private EaiEventLog LogEventImplementation(string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string errorMessage)
        {
            UbiLog.SeverityEnum logSeverity = UbiLog.SeverityEnum.Info;
            if (severity == EaiEventLogSeverityEnum.Error)
            {
                logSeverity = UbiLog.SeverityEnum.Error;
            }
            else if (severity == EaiEventLogSeverityEnum.Warning)
            {
                logSeverity = UbiLog.SeverityEnum.Warning;
            }
            else if (severity == EaiEventLogSeverityEnum.Information)
            {
                logSeverity = UbiLog.SeverityEnum.Info;
            }
            UbiLog.Log(logSeverity, codeEvent, errorMessage);
            UbiTimestamp now = new UbiTimestamp(DateTime.Now);
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                UbiList<EaiEventLog> eventLogs = null;
                eventLogs = GetEventLogs("ItemIdentification = " + UbiString.Quote(itemIdentification) + " AND Description = " + UbiString.Quote(errorMessage) + " AND SaveFolder =''", "", "");
                EaiEventLog eventLog = null;
                if (eventLogs.Count > 0)
                {
                    eventLog = eventLogs[0];
                    eventLog.CreationDate = now.LocalDate;
                    eventLog.CreationTime = now.LocalTime;
                }
                else
                {
                    eventLog = CreateEventLog();
                    if (eventLog != null)
                    {
                        string sbmId = Guid.NewGuid().ToString();
                        eventLog.SBMId = sbmId;
                        eventLog.CodeEvent = codeEvent;
                        if (string.IsNullOrEmpty(itemIdentification))
                        {
                            eventLog.ItemIdentification = sbmId;
                        }
                        else
                        {
                            eventLog.ItemIdentification = itemIdentification;
                        }
                        eventLog.Service = serviceName;
                        eventLog.Description = errorMessage;
                        eventLog.Severity = severity;
                        // A new event takes its date from the local time and its time from
                        // now.GmtTime, while a matched event gets LocalTime.
                        eventLog.CreationDate = new UbiDate(now.ToDateTime());
                        eventLog.CreationTime = now.GmtTime;
                    }
                }
                _validateTransactionScope(scope);
                return eventLog;
            }
        }

        /// <summary>
        /// Creates CommonFolder\Configuration when missing and overwrites configuration.xml with
        /// configuration.ToXmlDocument(); the object then becomes the cached configuration, so
        /// later loads return it without reading the file.
        /// </summary>
        private void SaveConnexionConfigurationImplementation(EaiConfigurationInfo configuration)
        {
            string folder = EaiPreferences.CommonFolder;
            folder += "\\Configuration";
            if (!Directory.Exists(folder))
            {
                Directory.CreateDirectory(folder);
            }
            string path = folder + "\\configuration.xml";
            XmlDocument document = configuration.ToXmlDocument();
            UbiFile.SaveXmlDocument(path, document);
            _configuration = configuration;
        }

        /// <summary>
        /// Read once per manager: a missing file, a file that fails to load, or one whose Version
        /// differs from the current ProductVersion is replaced by saved defaults. Example: a file
        /// written under another product version is discarded together with every address it held.
        /// </summary>
        private EaiConfigurationInfo LoadConnexionConfigurationImplementation()
        {
            if (_configuration == null)
            {
                string path = string.Concat(EaiPreferences.CommonFolder + "\\Configuration", "\\configuration.xml");
                if (!File.Exists(path))
                {
                    _configuration = _initConnexionConfiguration();
                }
                else
                {
                    try
                    {
                        XmlDocument document = UbiFile.LoadXmlDocument(path);
                        _configuration = (EaiConfigurationInfo)EaiConfigurationInfo.FACTORY.CreateFromXmlDocument((UbiBaseWorld)null, document);
                        if (_configuration.Version == null || !_configuration.Version.Equals(ServiceCapabilities.Instance.ProductVersion))
                        {
                            _configuration = _initConnexionConfiguration();
                        }
                    }
                    catch (Exception e)
                    {
                        UbiLog.Exception(e);
                        _configuration = _initConnexionConfiguration();
                    }
                }
            }
            return _configuration;
        }

        private string TestConnectionSagePortalImplementation(EaiConfigurationInfo configuration, EaiLogin testLogin)
        {
            // Signs the TestConnection operation with testLogin when given, else with the portal
            // login.
            string portalUrl = configuration.DeclarationSageUrl;
            SagePortalService service = GetSageService(portalUrl);
            service.AuthenticationHeaderValue = _getSageAuthenticationHeader("TestConnection", testLogin, null);
            UrlsInfo urls = service.TestConnection(_convertOpCoCodeToSagePortal(ServiceCapabilities.Instance.OpCoCode));
            // A null answer throws; otherwise each returned address is copied into configuration,
            // which is then saved and so becomes the cached one.
            if (urls == null)
            {
                throw new UbiException(EaiSharedBaseStrings.TestConnectionResponseMissing);
            }
            string declarationUrl = urls.DeclarationUrl;
            string trackingUrl = urls.TrackingUrl;
            string rescueUrl = urls.RescueUrl;
            configuration.DeclarationEdiUrl = declarationUrl;
            configuration.DeclarationEdiNewSageUrl = urls.DeclarationUrl;
            configuration.DeclarationEdiNewSageTrackingUrl = urls.TrackingUrl;
            configuration.DeclarationEdiTrackingUrl = trackingUrl;
            configuration.DeclarationEdiRescueUrl = rescueUrl;
            configuration.FormAdhesionTelereglementDUCS = urls.FormAdhesionTelereglementDUCS;
            configuration.FormAdhesionTelereglementTVA = urls.FormAdhesionTelereglementTVA;
            configuration.FormSouscriptionDUCS = urls.FormSouscriptionDUCS;
            configuration.FormSouscriptionTDFC = urls.FormSouscriptionTDFC;
            configuration.FormSouscriptionTVA = urls.FormSouscriptionTVA;
            configuration.FormAdhesionEdiPaiement = urls.FormAdhesionEdiPaiement;
            configuration.ArchiveServiceUrl = urls.ArchiveServiceUrl;
            // ValidationCGU and ArchiveValidationCGU are read without a null test, while
            // EbicsValidationCGU is optional below. ValidationStatus counts as validated only when
            // it equals 1; the two other statuses count whenever they differ from 0.
            configuration.ValidationUrl = urls.ValidationCGU.ValidationUrl;
            configuration.ValidationStatus = urls.ValidationCGU.ValidationStatus == 1;
            configuration.ArchivePortalUrl = urls.ArchivePortalUrl;
            configuration.ArchiveValidationCGU = urls.ArchiveValidationCGU.ArchiveValidationUrl;
            configuration.ArchiveValidationCGUStatus = urls.ArchiveValidationCGU.ArchiveValidationStatus != 0;
            configuration.EbicsDeclarationUrl = urls.EbicsDeclarationUrl;
            configuration.EbicsFluxUrl = urls.EbicsFluxUrl;
            configuration.EbicsUpsellUrl = urls.EbicsUpsellUrl;
            if (urls.EbicsValidationCGU != null)
            {
                configuration.EbicsValidationCGU = urls.EbicsValidationCGU.EbicsValidationUrl;
                configuration.EbicsValidationCGUStatus = urls.EbicsValidationCGU.EbicsValidationStatus != 0;
            }
            SaveConnexionConfiguration(configuration);
            // May be null when the portal sends no declaration address; _testConnexion then skips
            // fetching rights.
            return declarationUrl;
        }

        /// <summary>
        /// The address comes from EaiPreferences.UrlSagePortalMembershipInternal and is checked by
        /// GetSageServiceRecoverPassword; codeClient goes into a header signed by
        /// _getRecoverPasswordAuthenticationHeader.
        /// </summary>
        private bool RecoverPasswordImplementation(string codeClient, string serialNumber, string emailresponse)
        {
            try
            {
                string url = EaiPreferences.UrlSagePortalMembershipInternal;
                SageRecoverPassword.SagePortalMembershipInternal service = GetSageServiceRecoverPassword(url);
                service.AuthenticationHeaderValue = _getRecoverPasswordAuthenticationHeader("RecoverPassword", codeClient);
                url = service.RecoverPassword(emailresponse, serialNumber, _convertOpCoCodeToSageRecoverPassword(ServiceCapabilities.Instance.OpCoCode));
                // A non-empty address from the portal means the request continues in a browser
                // page, which is opened here, and false is returned.
                if (url != null && url.Length > 0)
                {
                    _requesteIEPage(url);
                    return false;
                }
            }
            catch (Exception e)
            {
                // Failures are debug-logged and rethrown unchanged.
                UbiLog.Debug(e);
                throw;
            }
            return true;
        }

        private EaiLogin CreateLoginImplementation(string serviceName, string login, string pwd, bool keep)
        {
            EaiLogin created = null;
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                created = CreateLogin();
                created.SBMId = Guid.NewGuid().ToString();
                created.KeepPassword = keep;
                created.Login = login;
                created.DecryptPassword = pwd;
                created.ServiceName = serviceName;
                _validateTransactionScope(scope);
            }
            return created;
        }

        private string StyleSheetDirImplementation()
        {
            return _styleSheetDir;
        }

        private string DefaultSagePortalUrlImplementation()
        {
            return _defaultSagePortalUrl;
        }

        private bool NeedVerifyLoginPasswordImplementation(string identifiant, string authorizationPortalName)
        {
            // Example: identifiant 42 with portal name P looks up P42 first, then P.
            EaiLogin login = GetLoginByServiceName(authorizationPortalName + identifiant);
            if (login == null)
            {
                login = GetLoginByServiceName(authorizationPortalName);
            }
            if (login != null)
            {
                return true;
            }
            return false;
        }

        private EaiNotificationEMail UpdateNotificationEmailImplementation(string sbmId, ServiceTypeEnum type, string email, bool persistantEmail)
        {
            EaiNotificationEMail notification = GetNotificationEMail(sbmId);
            if (email != null && notification != null)
            {
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    notification.Type = type;
                    notification.EMail = email;
                    notification.Persistent = persistantEmail;
                    _validateTransactionScope(scope);
                }
            }
            return notification;
        }

        private EaiNotificationEMail CreateNotificationEmailImplementation(ServiceTypeEnum type, string email, bool persistantEmail, string reference)
        {
            EaiNotificationEMail notification = null;
            // A null or blank email creates nothing and returns null.
            if (email == null || email.Trim().Length == 0)
            {
                return null;
            }
            // The split happens only when ';' occurs after the first character: a;b gives two
            // records, while ;a is stored whole. Parts are not trimmed and empty parts are kept,
            // so a;;b also passes an empty address to _createNotificationEMail.
            if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(email, ";") > 0)
            {
                string[] emails = email.Split(new string[] { ";" }, StringSplitOptions.None);
                for (int i = 0; i < emails.Length; i++)
                {
                    notification = _createNotificationEMail(type, emails[i], persistantEmail, reference);
                }
            }
            else
            {
                notification = _createNotificationEMail(type, email, persistantEmail, reference);
            }
            return notification;
        }

        private void DeleteNotificationEMailImplementation(EaiNotificationEMail Email)
        {
            if (Email != null)
            {
                using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                {
                    ((UbiTransactable)Email).Delete();
                    _validateTransactionScope(scope);
                }
            }
        }

        /// <summary>
        /// Creates or overwrites the file before copying, in chunks of 1,000,000 bytes from
        /// position 0. A failure during the copy returns false and leaves what was written so far;
        /// a failure opening the file is thrown.
        /// </summary>
        private bool DataUploadImplementation(string refName, Stream refStream)
        {
            using (FileStream file = new FileStream(EaiPreferences.CommonFolder + refName, FileMode.Create))
            {
                try
                {
                    byte[] buffer = new byte[1000000];
                    refStream.Position = 0;
                    int read;
                    while ((read = refStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, read);
                    }
                }
                catch
                {
                    return false;
                }
                finally
                {
                    file.Close();
                }
            }
            return true;
        }

        private bool DataDownloadImplementation(string refName, ref Stream refStream)
        {
            // A missing file throws FileNotFoundException from the constructor; the returned
            // stream is the caller's to close.
            FileStream file = new FileStream(EaiPreferences.CommonFolder + "\\" + refName, FileMode.Open, FileAccess.Read);
            refStream = file;
            return true;
        }

        private void TransformByXSLViewImplementation(XmlDocument doc, string stylesheet, Stream outputFile)
        {
            try
            {
                // Shares _xslCache and its rules with the path-based TransformByXSLView: a
                // stylesheet neither cached nor on disk writes nothing and raises no error.
                XslCompiledTransform transform = null;
                if (_xslCache.ContainsKey(stylesheet))
                {
                    transform = (XslCompiledTransform)_xslCache[stylesheet];
                }
                if (transform == null && File.Exists(stylesheet))
                {
                    transform = new XslCompiledTransform();
                    XsltSettings settings = new XsltSettings();
                    settings.EnableScript = false;
                    settings.EnableDocumentFunction = true;
                    transform.Load(stylesheet, settings, null);
                    _xslCache[stylesheet] = transform;
                }
                if (transform != null)
                {
                    XPathNavigator navigator = doc.CreateNavigator();
                    // Written whole to the caller's stream, which may be remote: under Mono a writer hands a stream
                    // spans, which remoting cannot carry.
                    MemoryStream view = new MemoryStream();
                    // The writer is flushed, not closed, and the whole buffer is then written to
                    // outputFile; the length is cast to int, which holds for outputs under 2 GB.
                    XmlTextWriter writer = new XmlTextWriter(view, Encoding.UTF8);
                    transform.Transform(navigator, writer);
                    writer.Flush();
                    outputFile.Write(view.ToArray(), 0, (int)view.Length);
                }
            }
            catch (Exception e)
            {
                UbiLog.Debug(e);
                throw new UbiException(EaiSharedBaseStrings.XslTransformationFailure);
            }
        }

        private bool TestServeurImplementation()
        {
            return true;
        }

        private EaiCategoryOption CreateCategoryImplementation(string Name, string Valeur)
        {
            EaiCategoryOption option = null;
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                option = CreateCategoryOption();
                option.Name = Name;
                option.StringValue = Valeur;
                _validateTransactionScope(scope);
            }
            return option;
        }

        private void DeleteLogEventsImplementation(string[] tabIdentifiant)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                // Each identifier must match an event SBMId, since the lookup result is deleted
                // without a null test; all deletions share one scope.
                foreach (string identifiant in tabIdentifiant)
                {
                    ((UbiTransactable)GetEventLog(identifiant)).Delete();
                }
                _validateTransactionScope(scope);
            }
        }

        /// <summary>
        /// Null filters are skipped. hasPrivateKey must equal HasPrivateKey. ExportPrivateKey true
        /// keeps certificates whose key has PersistKeyInCsp false, and false keeps those where it
        /// is true; a certificate without a private key fails either way. withAutority asks whether
        /// any certificate in the built chain carries a BasicConstraints extension marking a
        /// certificate authority.
        /// </summary>
        private List<IEaiCertificatValue> GetListCertificatImplementation(string store, bool StoreLocationUser, bool? hasPrivateKey, bool? ExportPrivateKey, bool? withAutority)
        {
            List<IEaiCertificatValue> result = new List<IEaiCertificatValue>();
            StoreLocation location = StoreLocation.CurrentUser;
            if (!StoreLocationUser)
            {
                location = StoreLocation.LocalMachine;
            }
            X509Store certificateStore = new X509Store(store, location);
            certificateStore.Open(OpenFlags.ReadOnly);
            foreach (X509Certificate2 certificate in certificateStore.Certificates)
            {
                bool accepted = true;
                if (hasPrivateKey.HasValue)
                {
                    accepted = hasPrivateKey.Value == certificate.HasPrivateKey;
                    if (!accepted)
                    {
                        continue;
                    }
                }
                if (ExportPrivateKey.HasValue)
                {
                    if (ExportPrivateKey.Value)
                    {
                        // The private key is cast to RSACryptoServiceProvider, so a key of another
                        // type throws instead of being filtered out.
                        accepted &= certificate.PrivateKey != null ? !((RSACryptoServiceProvider)certificate.PrivateKey).PersistKeyInCsp : false;
                    }
                    else
                    {
                        accepted &= certificate.PrivateKey != null ? ((RSACryptoServiceProvider)certificate.PrivateKey).PersistKeyInCsp : false;
                    }
                    if (!accepted)
                    {
                        continue;
                    }
                }
                if (withAutority.HasValue)
                {
                    X509Chain chain = new X509Chain();
                    // Revocation is not checked and the Build result is ignored, so the elements
                    // of a partial chain are still examined.
                    chain.ChainPolicy.RevocationFlag = X509RevocationFlag.EntireChain;
                    chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
                    chain.Build(certificate);
                    bool isAuthority = false;
                    // Example: an end-entity certificate whose chain reaches its issuing authority
                    // counts as an authority here, because the issuer's extension is found;
                    // withAutority false keeps only certificates whose whole built chain has no
                    // authority flag.
                    foreach (X509ChainElement element in chain.ChainElements)
                    {
                        foreach (X509Extension extension in element.Certificate.Extensions)
                        {
                            X509BasicConstraintsExtension constraints = extension as X509BasicConstraintsExtension;
                            if (constraints != null)
                            {
                                isAuthority = constraints.CertificateAuthority;
                                break;
                            }
                        }
                        if (isAuthority)
                        {
                            break;
                        }
                    }
                    if (withAutority.Value)
                    {
                        accepted &= isAuthority;
                    }
                    else
                    {
                        accepted &= !isAuthority;
                    }
                    if (!accepted)
                    {
                        continue;
                    }
                }
                // For each accepted certificate only the store name, the raw certificate bytes and
                // the location are kept.
                EaiCertificatValue value = new EaiCertificatValue(store, certificate.GetRawCertData(), location);
                result.Add(value);
            }
            return result;
        }

        private bool IsServerNotFailedImplementation()
        {
            return true;
        }

        private bool FileExistImplementation(string fileName, bool fromDataRacine)
        {
            if (fromDataRacine)
            {
                return File.Exists(EaiPreferences.CommonFolder + "\\Declaration Documents\\" + fileName);
            }
            return File.Exists(fileName);
        }

        private void CreateXslTransformImplementation(string authorisationUrl, string fileName, EaiXslTransformTransformTypeEnum xslTransformType, string identificateur)
        {
            EaiXslTransform xslTransform = GetXslTransform(xslTransformType);
            // Refreshes when fileName is missing, when no record exists for the type, or when the
            // record's ExpirationDate is not later than a new UbiDate.
            if (!File.Exists(fileName) || xslTransform == null || xslTransform.ExpirationDate.CompareTo(new UbiDate()) <= 0)
            {
                PortalServiceTypeEnum serviceType;
                // Seventeen transform types map to the portal service type of the same name; any
                // other value throws XslTransformationFailure before the portal is called.
                switch (xslTransformType)
                {
                    case EaiXslTransformTransformTypeEnum.Archive:
                        serviceType = PortalServiceTypeEnum.Archive;
                        break;
                    case EaiXslTransformTransformTypeEnum.Dadsu:
                        serviceType = PortalServiceTypeEnum.Dadsu;
                        break;
                    case EaiXslTransformTransformTypeEnum.Ducs:
                        serviceType = PortalServiceTypeEnum.Ducs;
                        break;
                    case EaiXslTransformTransformTypeEnum.Tdfc:
                        serviceType = PortalServiceTypeEnum.Tdfc;
                        break;
                    case EaiXslTransformTransformTypeEnum.Tva:
                        serviceType = PortalServiceTypeEnum.Tva;
                        break;
                    case EaiXslTransformTransformTypeEnum.Dads:
                        serviceType = PortalServiceTypeEnum.Dads;
                        break;
                    case EaiXslTransformTransformTypeEnum.Due:
                        serviceType = PortalServiceTypeEnum.Due;
                        break;
                    case EaiXslTransformTransformTypeEnum.DadsuInscription:
                        serviceType = PortalServiceTypeEnum.DadsuInscription;
                        break;
                    case EaiXslTransformTransformTypeEnum.Ijss:
                        serviceType = PortalServiceTypeEnum.Ijss;
                        break;
                    case EaiXslTransformTransformTypeEnum.IjssInscription:
                        serviceType = PortalServiceTypeEnum.IjssInscription;
                        break;
                    case EaiXslTransformTransformTypeEnum.DadsuAssur:
                        serviceType = PortalServiceTypeEnum.DadsuAssur;
                        break;
                    case EaiXslTransformTransformTypeEnum.Rib:
                        serviceType = PortalServiceTypeEnum.Rib;
                        break;
                    case EaiXslTransformTransformTypeEnum.Ebics:
                        serviceType = PortalServiceTypeEnum.Ebics;
                        break;
                    case EaiXslTransformTransformTypeEnum.Aed:
                        serviceType = PortalServiceTypeEnum.Aed;
                        break;
                    case EaiXslTransformTransformTypeEnum.Paiement:
                        serviceType = PortalServiceTypeEnum.Paiement;
                        break;
                    case EaiXslTransformTransformTypeEnum.EdiRequete:
                        serviceType = PortalServiceTypeEnum.EdiRequete;
                        break;
                    case EaiXslTransformTransformTypeEnum.Dsn:
                        serviceType = PortalServiceTypeEnum.Dsn;
                        break;
                    default:
                        throw new UbiException(EaiSharedBaseStrings.XslTransformationFailure);
                }
                SagePortalService service = GetSageService(authorisationUrl);
                // identificateur acts as the sub-operation: a login stored under that name signs
                // the request, else the portal login does.
                service.AuthenticationHeaderValue = GetSageAuthenticationHeader("GetPortalTransformation", identificateur);
                TransformationInfo transformation = service.GetPortalTransformation(serviceType);
                UbiDate expirationDate = new UbiDate(transformation.ExpirationDate);
                XmlNode styleSheet = transformation.StyleSheet;
                if (styleSheet == null)
                {
                    throw new UbiException(EaiSharedStrings.TransformationDocumentMissing(ServiceCapabilities.Instance.CompanyName));
                }
                XmlDocument document = new XmlDocument();
                document.LoadXml(styleSheet.OuterXml);
                // Only the file name part of fileName is used: the stylesheet is saved under
                // CommonFolder\StyleSheets whatever folder fileName names, while the existence
                // test above used fileName as given.
                FileInfo fileInfo = new FileInfo(fileName);
                _saveStyleSheet(document, fileInfo.Name);
                // The record holds the type and expiration date; it is created on the first
                // download and only its date is updated afterwards.
                if (xslTransform == null)
                {
                    using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                    {
                        EaiXslTransform created = CreateXslTransform();
                        created.TransformType = xslTransformType;
                        created.ExpirationDate = expirationDate;
                        _validateTransactionScope(scope);
                    }
                }
                else
                {
                    using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
                    {
                        xslTransform.ExpirationDate = expirationDate;
                        _validateTransactionScope(scope);
                    }
                }
            }
        }

        private EdiPostFrontManager PostFrontManagerImplementation()
        {
            if (_postFrontManager == null)
            {
                // EdiHelper.IsTest is negated for the first argument; the OAuth values and
                // customer code are taken as they are at this first call.
                _postFrontManager = new EdiPostFrontManager(!EdiHelper.IsTest, EdiHelper.OAuthScope, EdiHelper.OAuthCle, EdiHelper.CodeClient);
            }
            return _postFrontManager;
        }

        private void CreateEdiLoginImplementation(string customerCode)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope((UbiMainManager)MainManager))
            {
                EaiLogin login = CreateLogin();
                login.SBMId = Guid.NewGuid().ToString();
                login.Login = customerCode;
                login.KeepPassword = true;
                login.ServiceName = ServiceCapabilities.Instance.AuthorizationEdiName;
                login.DecryptPassword = string.Empty;
                _validateTransactionScope(scope);
            }
        }

        private EaiLogin GetAuthorizationEdiLoginImplementation()
        {
            return GetLoginByServiceName(ServiceCapabilities.Instance.AuthorizationEdiName);
        }

        private void GetIsProvisionningOpenImplementation()
        {
            try
            {
                // The address is the cached configuration's DeclarationSageUrl; any OpCoCode other
                // than ServiceOpCoCodeEnum.Ciel is sent as PortalOpCoCodeEnum.SageFrance here,
                // where _convertOpCoCodeToSagePortal would throw.
                EaiPreferences.IsProvisionningOpen = GetSageService(LoadConnexionConfiguration().DeclarationSageUrl).IsProvisionningOpen(
                    ServiceCapabilities.Instance.OpCoCode == ServiceOpCoCodeEnum.Ciel ? PortalOpCoCodeEnum.Ciel : PortalOpCoCodeEnum.SageFrance);
            }
            catch
            {
            }
        }

        #endregion

        #region EaiEventLog methods (10)

        /// <summary>
        /// Returns all Eai Event Logs.
        /// </summary>
        /// <returns>Returns all Eai Event Logs.</returns>
        public UbiList<EaiEventLog> GetAllEventLogs()
        {
            // Reads every stored event log through the ColEventLogProperty collection of the
            // model, with no filter or order.
            return (UbiList<EaiEventLog>)GetAllInstances(this.Model.ColEventLogProperty);
        }

        /// <summary>
        /// Returns all Eai Event Logs.
        /// </summary>
        /// <returns>Returns all Eai Event Logs.</returns>
        public UbiList<EaiEventLog> GetAllEventLogs(SbfQueryContext queryContext)
        {
            return (UbiList<EaiEventLog>)GetAllInstances(queryContext, this.Model.ColEventLogProperty);
        }

        /// <summary>
        /// Definition exhaustive des événements de la plateforme.
        /// </summary>
        /// <remarks>
        /// <para>Les evenements ont une finalité de log des transferts, et de support au développement du produit</para>
        /// </remarks>
        /// <param name="sBMId">Identifier of the object</param>
        /// <returns>EaiEventLog instance.</returns>
        public EaiEventLog GetEventLog(string sBMId)
        {
            // Looks up an event by its SBMId through the secondary key;
            // DeleteLogEventsImplementation relies on this lookup.
            return (EaiEventLog)GetInstanceFromIndex(this.Model.EventLogModel.SecondaryKey, new object[] { sBMId });
        }

        /// <summary>
        /// Delete an EaiEventLog.
        /// </summary>
        /// <param name="eventLog">eventLog EaiEventLog instance to delete.</param>
        /// <param name="errorContainer">errorContainer in which errors are stored.</param>
        /// <returns>Returns true if EaiEventLog was deleted.</returns>
        public bool DeleteEventLog(EaiEventLog eventLog, UbiErrorContainer errorContainer)
        {
            // The assertion runs before Delete; errors of the delete are reported through
            // errorContainer.
            UbiCore.Assert(eventLog!=null);
            return Delete(eventLog, errorContainer);
        }

        /// <summary>
        /// Returns EaiEventLogs from database with conditions.
        /// </summary>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiEventLogs from database with conditions.</returns>
        public UbiList<EaiEventLog> GetEventLogs(string suchThat, string distinctOn, string sortedBy)
        {
            // suchThat is a query condition as text, built in LogEventImplementation with
            // UbiString.Quote around each value.
            return (UbiList<EaiEventLog>)GetAllInstances(this.Model.ColEventLogProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Returns EaiEventLogs from database with conditions.
        /// </summary>
        /// <param name="queryContext">QueryContext instance.</param>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiEventLogs from database with conditions.</returns>
        public UbiList<EaiEventLog> GetEventLogs(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiEventLog>)GetAllInstances(queryContext, this.Model.ColEventLogProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Get specified Eai Event Log instance.
        /// </summary>
        /// <param name="instanceId">Guid of the object.</param>
        /// <returns>Returns specified Eai Event Log instance.</returns>
        public EaiEventLog GetEventLog(System.Guid instanceId)
        {
            // Primary-key lookup by Guid, distinct from the SBMId lookup through the secondary
            // key.
            return (EaiEventLog)GetInstanceFromPK(this.Model.EventLogModel, new object[] { instanceId });
        }

        /// <summary>
        /// Liste des événements classés par identifiant.
        /// </summary>
        /// <param name="itemIdentification">Identifier of the resource, not another event.</param>
        /// <returns>EaiEventLog instance.</returns>
        public UbiList<EaiEventLog> GetEventLogByByIdentifiant(string itemIdentification)
        {
            // Returns every event stored for one resource through ByIdentifiantIndex.
            return (UbiList<EaiEventLog>)GetInstancesFromIndex(this.Model.EventLogModel.ByIdentifiantIndex, new object[] { itemIdentification });
        }

        /// <summary>
        /// Liste des événements classés par identifiant.
        /// </summary>
        /// <param name="itemIdentification">Identifier of the resource, not another event.</param>
        /// <param name="queryContext">Context that qualifies this query.</param>
        /// <returns>EaiEventLog instance.</returns>
        public UbiList<EaiEventLog> GetEventLogByByIdentifiant(SbfQueryContext queryContext, string itemIdentification)
        {
            // The query context is pointed at the same index and given the value before the
            // lookup.
            return (UbiList<EaiEventLog>)GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.EventLogModel.ByIdentifiantIndex).SetValuesForIndex(new object[] { itemIdentification }));
        }

        /// <summary>
        /// Create an EaiEventLog instance.
        /// </summary>
        /// <returns>EaiEventLog instance.</returns>
        public EaiEventLog CreateEventLog()
        {
            // Each caller in this class fills the new event inside a UbiTransactionScope and
            // commits it through _validateTransactionScope.
            return (EaiEventLog)CreateInstance(this.Model.EventLogModel);
        }

        #endregion

        #region EaiXslTransform methods (9)

        /// <summary>
        /// Returns all Eai XSL Transforms.
        /// </summary>
        /// <returns>Returns all Eai XSL Transforms.</returns>
        public UbiList<EaiXslTransform> GetXslTransforms()
        {
            return (UbiList<EaiXslTransform>)GetAllInstances(this.Model.ColXslTransformProperty);
        }

        /// <summary>
        /// Returns all Eai XSL Transforms.
        /// </summary>
        /// <returns>Returns all Eai XSL Transforms.</returns>
        public UbiList<EaiXslTransform> GetXslTransforms(SbfQueryContext queryContext)
        {
            return (UbiList<EaiXslTransform>)GetAllInstances(queryContext, this.Model.ColXslTransformProperty);
        }

        /// <summary>
        /// Définition des feuilles de transformation exposées par le portail.
        /// </summary>
        /// <remarks>
        /// <para>Les feuilles sont stockées de manière references pour les tables metiers correspondantes</para>
        /// </remarks>
        /// <param name="transformType">Identifier type of object.</param>
        /// <returns>EaiXslTransform instance.</returns>
        public EaiXslTransform GetXslTransform(EaiXslTransformTransformTypeEnum transformType)
        {
            // One record per transform type is found through the secondary key;
            // CreateXslTransformImplementation creates it when this returns null.
            return (EaiXslTransform)GetInstanceFromIndex(this.Model.XslTransformModel.SecondaryKey, new object[] { transformType });
        }

        /// <summary>
        /// Delete an EaiXslTransform.
        /// </summary>
        /// <param name="xslTransform">xslTransform EaiXslTransform instance to delete.</param>
        /// <param name="errorContainer">errorContainer in which errors are stored.</param>
        /// <returns>Returns true if EaiXslTransform was deleted.</returns>
        public bool DeleteXslTransform(EaiXslTransform xslTransform, UbiErrorContainer errorContainer)
        {
            UbiCore.Assert(xslTransform!=null);
            return Delete(xslTransform, errorContainer);
        }

        /// <summary>
        /// Returns EaiXslTransforms from database with conditions.
        /// </summary>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiXslTransforms from database with conditions.</returns>
        public UbiList<EaiXslTransform> GetXslTransforms(string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiXslTransform>)GetAllInstances(this.Model.ColXslTransformProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Returns EaiXslTransforms from database with conditions.
        /// </summary>
        /// <param name="queryContext">QueryContext instance.</param>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiXslTransforms from database with conditions.</returns>
        public UbiList<EaiXslTransform> GetXslTransforms(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiXslTransform>)GetAllInstances(queryContext, this.Model.ColXslTransformProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Get specified Eai XSL Transform instance.
        /// </summary>
        /// <param name="instanceId">Guid of the object.</param>
        /// <returns>Returns specified Eai XSL Transform instance.</returns>
        public EaiXslTransform GetXslTransform(System.Guid instanceId)
        {
            return (EaiXslTransform)GetInstanceFromPK(this.Model.XslTransformModel, new object[] { instanceId });
        }

        /// <summary>
        /// Create an EaiXslTransform instance.
        /// </summary>
        /// <returns>EaiXslTransform instance.</returns>
        public EaiXslTransform CreateXslTransform()
        {
            // In this class it is called inside the scope of CreateXslTransformImplementation,
            // which sets TransformType and ExpirationDate before committing.
            return (EaiXslTransform)CreateInstance(this.Model.XslTransformModel);
        }

        #endregion

        #region EaiSetting methods (7)

        /// <summary>
        /// Returns all Eai Settings.
        /// </summary>
        /// <returns>Returns all Eai Settings.</returns>
        public UbiList<EaiSetting> GetAllSettings()
        {
            return (UbiList<EaiSetting>)GetAllInstances(this.Model.ColSettingProperty);
        }

        /// <summary>
        /// Returns all Eai Settings.
        /// </summary>
        /// <returns>Returns all Eai Settings.</returns>
        public UbiList<EaiSetting> GetAllSettings(SbfQueryContext queryContext)
        {
            return (UbiList<EaiSetting>)GetAllInstances(queryContext, this.Model.ColSettingProperty);
        }

        /// <summary>
        /// Paramètres de début d'application.
        /// </summary>
        /// <param name="key">Identifier key of the setting.</param>
        /// <returns>EaiSetting instance.</returns>
        public EaiSetting GetSetting(string key)
        {
            // Lookup by setting key through the secondary key index.
            return (EaiSetting)GetInstanceFromIndex(this.Model.SettingModel.SecondaryKey, new object[] { key });
        }

        /// <summary>
        /// Delete an EaiSetting.
        /// </summary>
        /// <param name="setting">setting EaiSetting instance to delete.</param>
        /// <param name="errorContainer">errorContainer in which errors are stored.</param>
        /// <returns>Returns true if EaiSetting was deleted.</returns>
        public bool DeleteSetting(EaiSetting setting, UbiErrorContainer errorContainer)
        {
            UbiCore.Assert(setting!=null);
            return Delete(setting, errorContainer);
        }

        /// <summary>
        /// Returns EaiSettings from database with conditions.
        /// </summary>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiSettings from database with conditions.</returns>
        public UbiList<EaiSetting> GetSettings(string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiSetting>)GetAllInstances(this.Model.ColSettingProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Returns EaiSettings from database with conditions.
        /// </summary>
        /// <param name="queryContext">QueryContext instance.</param>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiSettings from database with conditions.</returns>
        public UbiList<EaiSetting> GetSettings(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiSetting>)GetAllInstances(queryContext, this.Model.ColSettingProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Get specified Eai Setting instance.
        /// </summary>
        /// <param name="instanceId">Guid of the object.</param>
        /// <returns>Returns specified Eai Setting instance.</returns>
        public EaiSetting GetSetting(System.Guid instanceId)
        {
            return (EaiSetting)GetInstanceFromPK(this.Model.SettingModel, new object[] { instanceId });
        }

        /// <summary>
        /// Create an EaiSetting instance.
        /// </summary>
        /// <returns>EaiSetting instance.</returns>
        public EaiSetting CreateSetting()
        {
            return (EaiSetting)CreateInstance(this.Model.SettingModel);
        }

        #endregion

        #region EaiLogin methods (12)

        /// <summary>
        /// Return all Eai Logins.
        /// </summary>
        /// <returns>Return all Eai Logins.</returns>
        public UbiList<EaiLogin> GetAllLogins()
        {
            // Used by RemoveVolatileLoginsImplementation, which reads all logins before opening
            // its scope.
            return (UbiList<EaiLogin>)GetAllInstances(this.Model.ColLoginProperty);
        }

        /// <summary>
        /// Return all Eai Logins.
        /// </summary>
        /// <returns>Return all Eai Logins.</returns>
        public UbiList<EaiLogin> GetAllLogins(SbfQueryContext queryContext)
        {
            return (UbiList<EaiLogin>)GetAllInstances(queryContext, this.Model.ColLoginProperty);
        }

        /// <summary>
        /// Liste des identifiants de connexion pour chaque service souscrit.
        /// </summary>
        /// <remarks>
        /// <para>L'identifiant correspond à l'identifiant du service au sein du portail.</para>
        /// <para>Les mots de passe stockés sont soit volatiles (keepPassword), soit persistants stockés chiffrés.</para>
        /// </remarks>
        /// <param name="sBMId">Identifier of the object</param>
        /// <returns>EaiLogin instance.</returns>
        public EaiLogin GetLogin(string sBMId)
        {
            // Used after commits in this class to read a login back by the SBMId given to it at
            // creation.
            return (EaiLogin)GetInstanceFromIndex(this.Model.LoginModel.SecondaryKey, new object[] { sBMId });
        }

        /// <summary>
        /// Delete an EaiLogin.
        /// </summary>
        /// <param name="login">login EaiLogin instance to delete.</param>
        /// <param name="errorContainer">errorContainer in which errors are stored.</param>
        /// <returns>Returns true if EaiLogin was deleted.</returns>
        public bool DeleteLogin(EaiLogin login, UbiErrorContainer errorContainer)
        {
            UbiCore.Assert(login!=null);
            return Delete(login, errorContainer);
        }

        /// <summary>
        /// Liste des identifiants de connexion pour chaque service souscrit, par service.
        /// </summary>
        /// <remarks>
        /// <para>L'identifiant correspond à l'identifiant du service au sein du portail</para>
        /// <para>Les mots de passe stockés sont soit volatiles (keepPassword), soit persistants stockés chiffrés</para>
        /// </remarks>
        /// <param name="login">Identifiant</param>
        /// <param name="serviceName">Chaine serviceName formatté</param>
        /// <param name="keepPassword">KeepPassword attribut of EaiLogin</param>
        /// <returns>EaiLogin instances.</returns>
        public UbiList<EaiLogin> GetLoginByLogin_ServiceName(string login, string serviceName, bool keepPassword, string user)
        {
            // The index takes four values in this order: login, service name, keepPassword, user.
            return (UbiList<EaiLogin>)GetInstancesFromIndex(this.Model.LoginModel.IdxLogin_ServiceNameIndex, new object[] { login, serviceName, keepPassword, user });
        }

        /// <summary>
        /// Liste des identifiants de connexion pour chaque service souscrit, par service.
        /// </summary>
        /// <param name="queryContext">Context that qualifies this query.</param>
        /// <param name="login">Identifiant</param>
        /// <param name="serviceName">Chaine serviceName formatté</param>
        /// <param name="keepPassword">KeepPassword attribut of EaiLogin</param>
        /// <returns>EaiLogin instances.</returns>
        public UbiList<EaiLogin> GetLoginByLogin_ServiceName(SbfQueryContext queryContext, string login, string serviceName, bool keepPassword, string user)
        {
            return (UbiList<EaiLogin>)GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.LoginModel.IdxLogin_ServiceNameIndex).SetValuesForIndex(new object[] { login, serviceName, keepPassword, user }));
        }

        /// <summary>
        /// Liste des identifiants de connexion pour chaque service souscrit.
        /// </summary>
        /// <remarks>
        /// <para>L'identifiant correspond à l'identifiant du service au sein du portail</para>
        /// <para>Les mots de passe stockés sont soit volatiles (keepPassword), soit persistants stockés chiffrés</para>
        /// </remarks>
        /// <param name="serviceName">Nom du service sur le portail</param>
        /// <returns>EaiLogin instance.</returns>
        public EaiLogin GetLoginByServiceName(string serviceName)
        {
            // Returns one login for a service name; this is the lookup behind the portal, EDI,
            // tracking and sub-operation logins used above.
            return (EaiLogin)GetInstanceFromIndex(this.Model.LoginModel.IdxServiceNameIndex, new object[] { serviceName });
        }

        /// <summary>
        /// Returns EaiLogins from database with conditions.
        /// </summary>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiLogins from database with conditions.</returns>
        public UbiList<EaiLogin> GetLogins(string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiLogin>)GetAllInstances(this.Model.ColLoginProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Returns EaiLogins from database with conditions.
        /// </summary>
        /// <param name="queryContext">QueryContext instance.</param>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiLogins from database with conditions.</returns>
        public UbiList<EaiLogin> GetLogins(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiLogin>)GetAllInstances(queryContext, this.Model.ColLoginProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Get specified Eai Login instance.
        /// </summary>
        /// <param name="instanceId">Guid of the object.</param>
        /// <returns>Returns specified Eai Login instance.</returns>
        public EaiLogin GetLogin(System.Guid instanceId)
        {
            return (EaiLogin)GetInstanceFromPK(this.Model.LoginModel, new object[] { instanceId });
        }

        /// <summary>
        /// Create an EaiLogin instance.
        /// </summary>
        /// <returns>EaiLogin instance.</returns>
        public EaiLogin CreateLogin()
        {
            return (EaiLogin)CreateInstance(this.Model.LoginModel);
        }

        #endregion

        #region EaiNotificationEMail methods (9)

        /// <summary>
        /// Returns all Eai Notification EMails.
        /// </summary>
        /// <returns>Returns all Eai Notification EMails.</returns>
        public UbiList<EaiNotificationEMail> GetAllNotificationEMails()
        {
            return (UbiList<EaiNotificationEMail>)GetAllInstances(this.Model.ColNotificationEMailProperty);
        }

        /// <summary>
        /// Returns all Eai Notification EMails.
        /// </summary>
        /// <returns>Returns all Eai Notification EMails.</returns>
        public UbiList<EaiNotificationEMail> GetAllNotificationEMails(SbfQueryContext queryContext)
        {
            return (UbiList<EaiNotificationEMail>)GetAllInstances(queryContext, this.Model.ColNotificationEMailProperty);
        }

        /// <summary>
        /// Adresses e-mails futures notifications.
        /// </summary>
        /// <remarks>
        /// <para>Une adresse e-mail future notifaciton est définie par un libellé et des droits CRUD sur un service</para>
        /// </remarks>
        /// <param name="sBMId">Identifier of the object</param>
        /// <returns>EaiNotificationEMail instance.</returns>
        public EaiNotificationEMail GetNotificationEMail(string sBMId)
        {
            // Lookup by SBMId; UpdateNotificationEmailImplementation returns its result, null
            // included.
            return (EaiNotificationEMail)GetInstanceFromIndex(this.Model.NotificationEMailModel.SecondaryKey, new object[] { sBMId });
        }

        /// <summary>
        /// Delete an EaiNotificationEMail.
        /// </summary>
        /// <param name="notificationEMail">notificationEMail EaiNotificationEMail instance to delete.</param>
        /// <param name="errorContainer">errorContainer in which errors are stored.</param>
        /// <returns>Returns true if EaiNotificationEMail was deleted.</returns>
        public bool DeleteNotificationEMail(EaiNotificationEMail notificationEMail, UbiErrorContainer errorContainer)
        {
            UbiCore.Assert(notificationEMail!=null);
            return Delete(notificationEMail, errorContainer);
        }

        /// <summary>
        /// Adresses e-mails futures notifications.
        /// </summary>
        /// <remarks>
        /// <para>Une adresse e-mail future notification est définie par un libellé et des droits CRUD sur un service</para>
        /// </remarks>
        /// <param name="type">Identifier type of the report</param>
        /// <returns>EaiNotificationEMail instance.</returns>
        public UbiList<EaiNotificationEMail> GetNotificationEMailByType(ServiceTypeEnum type)
        {
            // All addresses of one service type; GetNotificationEMailsImplementation and
            // RemoveVolatileEmails filter them further.
            return (UbiList<EaiNotificationEMail>)GetInstancesFromIndex(this.Model.NotificationEMailModel.IdxTypeIndex, new object[] { type });
        }

        /// <summary>
        /// Adresses e-mails futures notifications.
        /// </summary>
        /// <remarks>
        /// <para>Une adresse e-mail future notification est définie par un libellé et des droits CRUD sur un service</para>
        /// </remarks>
        /// <param name="type">Identifier type of the report</param>
        /// <param name="queryContext">Context that qualifies this query.</param>
        /// <returns>EaiNotificationEMail instance.</returns>
        public UbiList<EaiNotificationEMail> GetNotificationEMailByType(SbfQueryContext queryContext, ServiceTypeEnum type)
        {
            return (UbiList<EaiNotificationEMail>)GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.NotificationEMailModel.IdxTypeIndex).SetValuesForIndex(new object[] { type }));
        }

        /// <summary>
        /// Returns EaiNotificationEMails by UK indexes in the database.
        /// </summary>
        /// <param name="eMail">Adresse e-mail.</param>
        /// <param name="type">Service concerné.</param>
        /// <returns>EaiNotificationEMail instance.</returns>
        public UbiList<EaiNotificationEMail> GetNotificationEMailByEmail_Type(string eMail, Eai.Shell.Kernel.ServiceTypeEnum type)
        {
            // Records for one address and type; _createNotificationEMail decides from the first
            // one returned.
            return (UbiList<EaiNotificationEMail>)GetInstancesFromIndex(this.Model.NotificationEMailModel.IdxEmail_TypeIndex, new object[] { eMail, type });
        }

        /// <summary>
        /// Returns EaiNotificationEMails by UK indexes in the database.
        /// </summary>
        /// <param name="eMail">Adresse e-mail.</param>
        /// <param name="type">Service concerné.</param>
        /// <param name="queryContext">Context that qualifies this query.</param>
        /// <returns>EaiNotificationEMail instance.</returns>
        public UbiList<EaiNotificationEMail> GetNotificationEMailByEmail_Type(SbfQueryContext queryContext, string eMail, Eai.Shell.Kernel.ServiceTypeEnum type)
        {
            return (UbiList<EaiNotificationEMail>)GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.NotificationEMailModel.IdxEmail_TypeIndex).SetValuesForIndex(new object[] { eMail, type }));
        }

        /// <summary>
        /// Returns EaiNotificationEMails from database with conditions.
        /// </summary>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiNotificationEMails from database with conditions.</returns>
        public UbiList<EaiNotificationEMail> GetNotificationEMails(string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiNotificationEMail>)GetAllInstances(this.Model.ColNotificationEMailProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Returns EaiNotificationEMails from database with conditions.
        /// </summary>
        /// <param name="queryContext">QueryContext instance.</param>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiNotificationEMails from database with conditions.</returns>
        public UbiList<EaiNotificationEMail> GetNotificationEMails(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiNotificationEMail>)GetAllInstances(queryContext, this.Model.ColNotificationEMailProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Get specified Eai Notification EMail instance.
        /// </summary>
        /// <param name="instanceId">Guid of the object.</param>
        /// <returns>Returns specified Eai Notification EMail instance.</returns>
        public EaiNotificationEMail GetNotificationEMail(System.Guid instanceId)
        {
            return (EaiNotificationEMail)GetInstanceFromPK(this.Model.NotificationEMailModel, new object[] { instanceId });
        }

        /// <summary>
        /// Create an EaiNotificationEMail instance.
        /// </summary>
        /// <returns>EaiNotificationEMail instance.</returns>
        public EaiNotificationEMail CreateNotificationEMail()
        {
            // In this class it is filled and committed inside the scope of
            // _createNotificationEMail.
            return (EaiNotificationEMail)CreateInstance(this.Model.NotificationEMailModel);
        }

        #endregion

        #region EaiCategoryOption methods (5)

        /// <summary>
        /// Returns all Eai Category Options.
        /// </summary>
        /// <returns>Returns all Eai Category Options.</returns>
        public UbiList<EaiCategoryOption> GetAllCategoryOptions()
        {
            return (UbiList<EaiCategoryOption>)GetAllInstances(this.Model.ColCategoryOptionProperty);
        }

        /// <summary>
        /// Returns all Eai Category Options.
        /// </summary>
        /// <returns>Returns all Eai Category Options.</returns>
        public UbiList<EaiCategoryOption> GetAllCategoryOptions(SbfQueryContext queryContext)
        {
            return (UbiList<EaiCategoryOption>)GetAllInstances(queryContext, this.Model.ColCategoryOptionProperty);
        }

        /// <summary>
        /// Get specified Eai Category Option instance.
        /// </summary>
        /// <param name="instanceId">Guid of the object.</param>
        /// <returns>Returns specified Eai Category Option instance.</returns>
        public EaiCategoryOption GetCategoryOption(System.Guid instanceId)
        {
            return (EaiCategoryOption)GetInstanceFromPK(this.Model.CategoryOptionModel, new object[] { instanceId });
        }

        /// <summary>
        /// Returns EaiCategoryOptions from database with conditions.
        /// </summary>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiCategoryOptions from database with conditions.</returns>
        public UbiList<EaiCategoryOption> GetCategoryOptions(string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiCategoryOption>)GetAllInstances(this.Model.ColCategoryOptionProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Returns EaiCategoryOptions from database with conditions.
        /// </summary>
        /// <param name="queryContext">QueryContext instance.</param>
        /// <param name="suchThat">suchThat request part.</param>
        /// <param name="distinctOn">distinctOn request part.</param>
        /// <param name="sortedBy">sortedBy request part.</param>
        /// <returns>Returns EaiCategoryOptions from database with conditions.</returns>
        public UbiList<EaiCategoryOption> GetCategoryOptions(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy)
        {
            return (UbiList<EaiCategoryOption>)GetAllInstances(queryContext, this.Model.ColCategoryOptionProperty, suchThat, distinctOn, sortedBy);
        }

        /// <summary>
        /// Create an EaiCategoryOption instance.
        /// </summary>
        /// <returns>EaiCategoryOption instance.</returns>
        public EaiCategoryOption CreateCategoryOption()
        {
            // In this class it is filled and committed inside the scope of
            // CreateCategoryImplementation.
            return (EaiCategoryOption)CreateInstance(this.Model.CategoryOptionModel);
        }

        #endregion

        /// <summary>
        /// Releasing memory.
        /// </summary>
        public override void ReleaseMemory()
        {
            // Adds nothing to the release done by the base class.
            base.ReleaseMemory();
        }

        /// <summary>
        /// Get the EaiSharedManagerModel instance.
        /// </summary>
        private EaiSharedManagerModel Model
        {
            get
            {
                // The factory held by the base class is this manager's model; the typed
                // sub-factory properties used by every query helper come from it.
                return (EaiSharedManagerModel)GetFactory();
            }
        }

        /// <summary>
        /// Model of EaiSharedManager.
        /// </summary>
        [Serializable]
        public sealed class Factory : EaiSharedManagerModel
        {
            private void ConstructorUserCode()
            {
            }
            /// <summary>
            /// Constructs a new Factory.
            /// </summary>
            public Factory(EaiModel model)
                : base(model, typeof(EaiSharedManagerObject), "SharedManager", "SharedManager")
            {
                // The base receives this manager type and the name SharedManager twice; the
                // ConstructorUserCode called here does nothing.
                ConstructorUserCode();
            }

            /// <summary>
            /// Get or set EaiEventLog model.
            /// </summary>
            public new EaiEventLogObject.Factory EventLogModel
            {
                // Each typed property casts the base model to its concrete factory; the private
                // setters are used by InitSubFactories.
                get
                {
                    return (EaiEventLogObject.Factory)base.EventLogModel;
                }
                private set
                {
                    base.EventLogModel = value;
                }
            }
            /// <summary>
            /// Get or set EaiXslTransform model.
            /// </summary>
            public new EaiXslTransformObject.Factory XslTransformModel
            {
                get
                {
                    return (EaiXslTransformObject.Factory)base.XslTransformModel;
                }
                private set
                {
                    base.XslTransformModel = value;
                }
            }
            /// <summary>
            /// Get or set EaiSetting model.
            /// </summary>
            public new EaiSettingObject.Factory SettingModel
            {
                get
                {
                    return (EaiSettingObject.Factory)base.SettingModel;
                }
                private set
                {
                    base.SettingModel = value;
                }
            }
            /// <summary>
            /// Get or set EaiLogin model.
            /// </summary>
            public new EaiLoginObject.Factory LoginModel
            {
                get
                {
                    return (EaiLoginObject.Factory)base.LoginModel;
                }
                private set
                {
                    base.LoginModel = value;
                }
            }
            /// <summary>
            /// Get or set EaiNotificationEMail model.
            /// </summary>
            public new EaiNotificationEMailObject.Factory NotificationEMailModel
            {
                get
                {
                    return (EaiNotificationEMailObject.Factory)base.NotificationEMailModel;
                }
                private set
                {
                    base.NotificationEMailModel = value;
                }
            }
            /// <summary>
            /// Get or set EaiCategoryOption model.
            /// </summary>
            public new EaiCategoryOptionObject.Factory CategoryOptionModel
            {
                get
                {
                    return (EaiCategoryOptionObject.Factory)base.CategoryOptionModel;
                }
                private set
                {
                    base.CategoryOptionModel = value;
                }
            }


            /// <summary>
            /// Initializes sub factories.
            /// </summary>
            protected override void InitSubFactories()
            {
                // Builds the six sub-factories on WorldObject; the query and create helpers above
                // reach them through Model.
                EventLogModel = new EaiEventLogObject.Factory(WorldObject);
                XslTransformModel = new EaiXslTransformObject.Factory(WorldObject);
                SettingModel = new EaiSettingObject.Factory(WorldObject);
                LoginModel = new EaiLoginObject.Factory(WorldObject);
                NotificationEMailModel = new EaiNotificationEMailObject.Factory(WorldObject);
                CategoryOptionModel = new EaiCategoryOptionObject.Factory(WorldObject);
            }

            /// <summary>
            /// Creates a new instance.
            /// Creates a new instance of type <code>EaiSharedManagerObject</code>.
            /// </summary>
            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                // The one place in this class that calls the private constructor, passing this
                // factory as the model.
                return new EaiSharedManagerObject(this, mainManager);
            }
        }
    }

}
