#pragma warning disable 1591

namespace Eai.Services.BankEbics.Desktop {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class BkEBankEbicsStringsBase {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static object _internalSyncObject;
        
        private static global::System.Globalization.CultureInfo _resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BkEBankEbicsStringsBase() {
        }

        /// <summary>
        /// Synchronization object used to protect ResourceManager.
        /// </summary>
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    object instance = new object();
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, instance, null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(_resourceManager, null)) {
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(_resourceManager, null)) {
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Services.BankEbics.Desktop.BkEBankEbicsStringsBase", typeof(BkEBankEbicsStringsBase).Assembly);
                            global::System.Threading.Interlocked.Exchange(ref _resourceManager, temp);
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
                }
                return _resourceManager;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _resourceCulture;
            }
            set {
                _resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention.
        /// </summary>
        public static string Attention {
            get {
                return ResourceManager.GetString("Attention", _resourceCulture);
            }
        }
        
        public static string CertificatA005 {
            get {
                return ResourceManager.GetString("CertificatA005", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certificat E002.
        /// </summary>
        public static string CertificatE002 {
            get {
                return ResourceManager.GetString("CertificatE002", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certificat X002.
        /// </summary>
        public static string CertificatX002 {
            get {
                return ResourceManager.GetString("CertificatX002", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Êtes-vous sûr de vouloir supprimer cette banque ?.
        /// </summary>
        public static string ConfirmeSuppresBank {
            get {
                return ResourceManager.GetString("ConfirmeSuppresBank", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous vraiment supprimer ce service ?.
        /// </summary>
        public static string ConfirmeSuppresService {
            get {
                return ResourceManager.GetString("ConfirmeSuppresService", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Voulez-vous vraiment supprimer cette session et les services afférents ?.
        /// </summary>
        public static string ConfirmeSuppresSession {
            get {
                return ResourceManager.GetString("ConfirmeSuppresSession", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Êtes vous sûr de vouloir supprimer cette ligne de l&apos;historique ?.
        /// </summary>
        internal static string ConfirmSuppresHisto {
            get {
                return ResourceManager.GetString("ConfirmSuppresHisto", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom Partenaire [HostID] doit être strictement inférieur à 35 caractères.
        /// </summary>
        public static string ErrorBankHostIDCaractere {
            get {
                return ResourceManager.GetString("ErrorBankHostIDCaractere", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut entrer le nom HostID dans l&apos;onglet Général.
        /// </summary>
        public static string ErrorBankHostIDMissing {
            get {
                return ResourceManager.GetString("ErrorBankHostIDMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de lancer le serveur ! Il faut une banque initialisée dans votre base.
        /// </summary>
        public static string ErrorBankInvalideForInit {
            get {
                return ResourceManager.GetString("ErrorBankInvalideForInit", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom d&apos;une banque doit être strictement inférieur à 35 caractères.
        /// </summary>
        public static string ErrorBankNomCaractere {
            get {
                return ResourceManager.GetString("ErrorBankNomCaractere", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom Partenaire [PartnerID] doit être strictement inférieur à 35 caractères.
        /// </summary>
        public static string ErrorBankPartnerIDCaractere {
            get {
                return ResourceManager.GetString("ErrorBankPartnerIDCaractere", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut entrer le nom PartnerID dans l&apos;onglet Général.
        /// </summary>
        public static string ErrorBankPartnerIDMissing {
            get {
                return ResourceManager.GetString("ErrorBankPartnerIDMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certaines informations de l&apos;onglet Général sont non defines ou sont en état d&apos;erreur.
        /// </summary>
        public static string ErrorBankState {
            get {
                return ResourceManager.GetString("ErrorBankState", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;url est défini avec une erreur actuellement.
        /// </summary>
        public static string ErrorBankUrlError {
            get {
                return ResourceManager.GetString("ErrorBankUrlError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il doit y avoir une URL spécifiée dans l&apos;onglet Général.
        /// </summary>
        public static string ErrorBankUrlMissing {
            get {
                return ResourceManager.GetString("ErrorBankUrlMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom Partenaire [UserID] doit être strictement inférieur à 35 caractères.
        /// </summary>
        public static string ErrorBankUserIDCaractere {
            get {
                return ResourceManager.GetString("ErrorBankUserIDCaractere", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut entrer le nom UserId dans l&apos;onglet Général.
        /// </summary>
        public static string ErrorBankUserIDMissing {
            get {
                return ResourceManager.GetString("ErrorBankUserIDMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom certificat existe déjà.
        /// </summary>
        internal static string ErrorCertAuthExistingName {
            get {
                return ResourceManager.GetString("ErrorCertAuthExistingName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut entrer le nom du certificat A005.
        /// </summary>
        public static string ErrorCertAuthMissingName {
            get {
                return ResourceManager.GetString("ErrorCertAuthMissingName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom certificat existe déjà.
        /// </summary>
        internal static string ErrorCertEncrExistingName {
            get {
                return ResourceManager.GetString("ErrorCertEncrExistingName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut entrer le nom du certificat E002.
        /// </summary>
        internal static string ErrorCertEncrMissingName {
            get {
                return ResourceManager.GetString("ErrorCertEncrMissingName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez spécifier les certificats de chiffrement et d&apos;authentification de la banque.
        /// </summary>
        public static string ErrorCertificatBankMissing {
            get {
                return ResourceManager.GetString("ErrorCertificatBankMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un des certificats de signataires (DSN01) n&apos;a pas été défini.
        /// </summary>
        public static string ErrorCertificatsDMissing {
            get {
                return ResourceManager.GetString("ErrorCertificatsDMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un des certificats clients (E002,X002,A005) n&apos;a pas été défini.
        /// </summary>
        public static string ErrorCertificatsMissing {
            get {
                return ResourceManager.GetString("ErrorCertificatsMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un des certificats de signataires (RSN01) n&apos;a pas été défini.
        /// </summary>
        public static string ErrorCertificatsSMissing {
            get {
                return ResourceManager.GetString("ErrorCertificatsSMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un des certificats de signataires (TSN01) n&apos;a pas été défini.
        /// </summary>
        public static string ErrorCertificatsTMissing {
            get {
                return ResourceManager.GetString("ErrorCertificatsTMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom certificat existe déjà.
        /// </summary>
        internal static string ErrorCertSignExistingName {
            get {
                return ResourceManager.GetString("ErrorCertSignExistingName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut entrer le nom du certificat X002.
        /// </summary>
        internal static string ErrorCertSignMissingName {
            get {
                return ResourceManager.GetString("ErrorCertSignMissingName", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut spécifier le code banque.
        /// </summary>
        public static string ErrorCodeBankMissing {
            get {
                return ResourceManager.GetString("ErrorCodeBankMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez sélectionner un fichier de communication (statique).
        /// </summary>
        public static string ErrorCommunicationFileMissing {
            get {
                return ResourceManager.GetString("ErrorCommunicationFileMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez spécifier les informations de l&apos;onglet contact de la banque.
        /// </summary>
        public static string ErrorContactBankMissing {
            get {
                return ResourceManager.GetString("ErrorContactBankMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de date, vérifiez le format jj/mm/aa.
        /// </summary>
        public static string ErrorDate {
            get {
                return ResourceManager.GetString("ErrorDate", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre de chiffres de l&apos;infocentre doit être différent de 0.
        /// </summary>
        public static string ErrorDigitHistorique {
            get {
                return ResourceManager.GetString("ErrorDigitHistorique", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre de chiffres de la sauvegarde doit être différent de 0.
        /// </summary>
        public static string ErrorDigitSauvegarde {
            get {
                return ResourceManager.GetString("ErrorDigitSauvegarde", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certificat d&apos;authentification A005 absent, La banque n&apos;est pas configurée pour pouvoir traiter la présente session !.
        /// </summary>
        public static string ErrorExportCertificatAAbsent {
            get {
                return ResourceManager.GetString("ErrorExportCertificatAAbsent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certificat de communication E002 absent, La banque n&apos;est pas configurée pour pouvoir traiter la présente session !.
        /// </summary>
        public static string ErrorExportCertificatEAbsent {
            get {
                return ResourceManager.GetString("ErrorExportCertificatEAbsent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certificat de signature X002 absent, La banque n&apos;est pas configurée pour pouvoir traiter la présente session !.
        /// </summary>
        public static string ErrorExportCertificatXAbsent {
            get {
                return ResourceManager.GetString("ErrorExportCertificatXAbsent", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur d&apos;heure, vérifiez le format HH:mm:ss.
        /// </summary>
        public static string ErrorHeure {
            get {
                return ResourceManager.GetString("ErrorHeure", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur historique d&apos;état invalide.
        /// </summary>
        public static string ErrorHistoryInvalideState {
            get {
                return ResourceManager.GetString("ErrorHistoryInvalideState", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a une erreur sur l&apos;impression du certificat.
        /// </summary>
        public static string ErrorImpressionCertificat {
            get {
                return ResourceManager.GetString("ErrorImpressionCertificat", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom Paramètre %NOM% inconnu.
        /// </summary>
        public static string ErrorInterfaceCom {
            get {
                return ResourceManager.GetString("ErrorInterfaceCom", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Merci de sélèctionner un seul service a modifier.
        /// </summary>
        public static string ErrorListServiceModify {
            get {
                return ResourceManager.GetString("ErrorListServiceModify", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Merci de sélèctionner un seul service dans la liste.
        /// </summary>
        public static string ErrorListTypeServiceModify {
            get {
                return ResourceManager.GetString("ErrorListTypeServiceModify", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom banque déjà attribué.
        /// </summary>
        public static string ErrorNameBankAlreadyExist {
            get {
                return ResourceManager.GetString("ErrorNameBankAlreadyExist", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut entrer le nom de la banque.
        /// </summary>
        public static string ErrorNameBankMissing {
            get {
                return ResourceManager.GetString("ErrorNameBankMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom du fichier de log est incorrect.
        /// </summary>
        public static string ErrorParamH003NomInconnu {
            get {
                return ResourceManager.GetString("ErrorParamH003NomInconnu", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom du fichier de log doit être de type File.
        /// </summary>
        public static string ErrorParamH003TypeValeur {
            get {
                return ResourceManager.GetString("ErrorParamH003TypeValeur", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le site n&apos;est pas accessible actuellement.
        /// </summary>
        public static string ErrorPortailBankInaccessible {
            get {
                return ResourceManager.GetString("ErrorPortailBankInaccessible", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le répertoire de sauvegarde n&apos;existe pas.
        /// </summary>
        public static string ErrorRepSauv {
            get {
                return ResourceManager.GetString("ErrorRepSauv", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le répertoire des logs n&apos;existe pas.
        /// </summary>
        public static string ErrorRepTrace {
            get {
                return ResourceManager.GetString("ErrorRepTrace", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut posséder au moins le service SO1 pour pouvoir travailler avec une banque.
        /// </summary>
        public static string ErrorServiceBankZero {
            get {
                return ResourceManager.GetString("ErrorServiceBankZero", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut spécifier un nom de fichier de service.
        /// </summary>
        public static string ErrorServiceFileMissing {
            get {
                return ResourceManager.GetString("ErrorServiceFileMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom de service déjà attribué.
        /// </summary>
        public static string ErrorServiceNameAlreadyExist {
            get {
                return ResourceManager.GetString("ErrorServiceNameAlreadyExist", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut entrer le nom du service.
        /// </summary>
        public static string ErrorServiceNameMissing {
            get {
                return ResourceManager.GetString("ErrorServiceNameMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du service supérieur à 35 caractères.
        /// </summary>
        public static string ErrorServiceNomCaractere {
            get {
                return ResourceManager.GetString("ErrorServiceNomCaractere", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut selectionner au moins un type d&apos;ebics pour le service.
        /// </summary>
        public static string ErrorServiceTypeBankMissing {
            get {
                return ResourceManager.GetString("ErrorServiceTypeBankMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type d&apos;ebics doit être strictement inférieur à 5 caractères.
        /// </summary>
        public static string ErrorServiceTypeEbicsCaractere {
            get {
                return ResourceManager.GetString("ErrorServiceTypeEbicsCaractere", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut spécifier un type d&apos;ebics.
        /// </summary>
        public static string ErrorServiceTypeEbicsMissing {
            get {
                return ResourceManager.GetString("ErrorServiceTypeEbicsMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom session déjà attribué.
        /// </summary>
        public static string ErrorSessionNameAlreadyExist {
            get {
                return ResourceManager.GetString("ErrorSessionNameAlreadyExist", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut spécifier le nom de la session.
        /// </summary>
        public static string ErrorSessionNameMissing {
            get {
                return ResourceManager.GetString("ErrorSessionNameMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il vous faut spécifier au moins un service à envoyer sur le serveur.
        /// </summary>
        internal static string ErrorSessionServiceMissing {
            get {
                return ResourceManager.GetString("ErrorSessionServiceMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de dégénérer la session !.
        /// </summary>
        public static string ErrorSignInSession {
            get {
                return ResourceManager.GetString("ErrorSignInSession", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez actuellement plus d&apos;une banque initialisée, veuillez vérifier les paires d&apos;hotes entre elles.
        /// </summary>
        public static string ErrorTooManyBank {
            get {
                return ResourceManager.GetString("ErrorTooManyBank", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nombre de jours doit être inférieur ou égale à 180.
        /// </summary>
        public static string ErrorTransmissionDateCount {
            get {
                return ResourceManager.GetString("ErrorTransmissionDateCount", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez spécifier un nom de banque pour réaliser cette opération.
        /// </summary>
        public static string ExportBank {
            get {
                return ResourceManager.GetString("ExportBank", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez spécifier un nom de banque pour réaliser cette opération.
        /// </summary>
        public static string ImportBank {
            get {
                return ResourceManager.GetString("ImportBank", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention, Cette opération va créeer ou modifier votre banque actuelle si elle existe, Êtes-vous sûr de vouloir continuer ?.
        /// </summary>
        public static string LabelLettreInitialisation {
            get {
                return ResourceManager.GetString("LabelLettreInitialisation", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aide.
        /// </summary>
        public static string LabelOptionAide {
            get {
                return ResourceManager.GetString("LabelOptionAide", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attention.
        /// </summary>
        public static string LibelleAttention {
            get {
                return ResourceManager.GetString("LibelleAttention", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rôle du certificat.
        /// </summary>
        public static string LibelleRoleCertificat {
            get {
                return ResourceManager.GetString("LibelleRoleCertificat", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NomFichier.
        /// </summary>
        public static string ListServiceColonneFichier {
            get {
                return ResourceManager.GetString("ListServiceColonneFichier", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Service.
        /// </summary>
        public static string ListServiceColonneService {
            get {
                return ResourceManager.GetString("ListServiceColonneService", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        public static string ListServiceColonneType {
            get {
                return ResourceManager.GetString("ListServiceColonneType", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type Ebics.
        /// </summary>
        public static string ListServiceColonneTypeEbics {
            get {
                return ResourceManager.GetString("ListServiceColonneTypeEbics", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Message d&apos;erreur.
        /// </summary>
        public static string MessageErreur {
            get {
                return ResourceManager.GetString("MessageErreur", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom global.
        /// </summary>
        public static string NomGlobalBanque {
            get {
                return ResourceManager.GetString("NomGlobalBanque", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Administration.
        /// </summary>
        public static string NomGrpAdministration {
            get {
                return ResourceManager.GetString("NomGrpAdministration", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Communication.
        /// </summary>
        public static string NomGrpCommunication {
            get {
                return ResourceManager.GetString("NomGrpCommunication", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Infocentre.
        /// </summary>
        public static string NomGrpHistoriqueToSignature {
            get {
                return ResourceManager.GetString("NomGrpHistoriqueToSignature", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Journal Logs.
        /// </summary>
        public static string NomGrpJournal {
            get {
                return ResourceManager.GetString("NomGrpJournal", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sauvegarde.
        /// </summary>
        public static string NomGrpSauvegarde {
            get {
                return ResourceManager.GetString("NomGrpSauvegarde", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signataire.
        /// </summary>
        public static string NomGrpSignataire {
            get {
                return ResourceManager.GetString("NomGrpSignataire", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Général.
        /// </summary>
        public static string NomSousGrpBanque {
            get {
                return ResourceManager.GetString("NomSousGrpBanque", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Clés.
        /// </summary>
        public static string NomSousGrpCle {
            get {
                return ResourceManager.GetString("NomSousGrpCle", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Services.
        /// </summary>
        public static string NomSousGrpServices {
            get {
                return ResourceManager.GetString("NomSousGrpServices", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Session.
        /// </summary>
        public static string NomSousGrpSession {
            get {
                return ResourceManager.GetString("NomSousGrpSession", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BanqueEBICS.
        /// </summary>
        public static string NomTableBank {
            get {
                return ResourceManager.GetString("NomTableBank", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HistoriqueEBICS.
        /// </summary>
        public static string NomTableHistorique {
            get {
                return ResourceManager.GetString("NomTableHistorique", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ServiceEbics.
        /// </summary>
        public static string NomTableService {
            get {
                return ResourceManager.GetString("NomTableService", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SessionEBICS.
        /// </summary>
        public static string NomTableSession {
            get {
                return ResourceManager.GetString("NomTableSession", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SessionServicesEBICS.
        /// </summary>
        public static string NomTableSessionService {
            get {
                return ResourceManager.GetString("NomTableSessionService", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Insérer.
        /// </summary>
        public static string SecuriteInserer {
            get {
                return ResourceManager.GetString("SecuriteInserer", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Retirer.
        /// </summary>
        public static string SecuriteRetirer {
            get {
                return ResourceManager.GetString("SecuriteRetirer", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun viewer n&apos;est installé pour la visualisation de ce type de fichier !.
        /// </summary>
        public static string ServiceViewFileError {
            get {
                return ResourceManager.GetString("ServiceViewFileError", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de visualiser le fichier étant donné que ses informations n&apos;existent plus.
        /// </summary>
        public static string ServiceViewFileMissing {
            get {
                return ResourceManager.GetString("ServiceViewFileMissing", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistant de création Bank et Service.
        /// </summary>
        internal static string TitreAssistantCreateBankService {
            get {
                return ResourceManager.GetString("TitreAssistantCreateBankService", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistant d&apos;importation à partir d&apos;un fichier telbac.
        /// </summary>
        internal static string TitreAssistantFromTelbac {
            get {
                return ResourceManager.GetString("TitreAssistantFromTelbac", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistant d&apos;acquisition des services .
        /// </summary>
        internal static string TitreAssistantGetService {
            get {
                return ResourceManager.GetString("TitreAssistantGetService", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Création banque.
        /// </summary>
        internal static string TitreCreationBanque {
            get {
                return ResourceManager.GetString("TitreCreationBanque", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modification banque.
        /// </summary>
        internal static string TitreModificationBanque {
            get {
                return ResourceManager.GetString("TitreModificationBanque", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : La banque possède une ou plusieurs sessions. Vous ne pouvez pas changer l&apos;état de la banque.
        /// </summary>
        public static string WarningChangingBankState {
            get {
                return ResourceManager.GetString("WarningChangingBankState", _resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ajouter le service.
        /// </summary>
        public static string WizardAjouterService {
            get {
                return ResourceManager.GetString("WizardAjouterService", _resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
