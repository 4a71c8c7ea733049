namespace Eai.Services.Archives.Model.Archive {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ArchiveBaseStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ArchiveBaseStrings() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Services.Archives.Model.Archive.ArchiveBaseStrings", typeof(ArchiveBaseStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Lancement Application.
        /// </summary>
        public static string ApplicationLaunchInterface {
            get {
                return ResourceManager.GetString("ApplicationLaunchInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Estampille Application.
        /// </summary>
        public static string ApplicationLaunchInterfaceApplicationName {
            get {
                return ResourceManager.GetString("ApplicationLaunchInterfaceApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chemin accés à l&apos;archive.
        /// </summary>
        public static string ApplicationLaunchInterfaceArchiveFolder {
            get {
                return ResourceManager.GetString("ApplicationLaunchInterfaceArchiveFolder", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Graveur.
        /// </summary>
        public static string ApplicationLaunchInterfaceArchiveGraveur {
            get {
                return ResourceManager.GetString("ApplicationLaunchInterfaceArchiveGraveur", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code application.
        /// </summary>
        public static string ApplicationLaunchInterfaceCodeApplication {
            get {
                return ResourceManager.GetString("ApplicationLaunchInterfaceCodeApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant interne.
        /// </summary>
        public static string ApplicationLaunchInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("ApplicationLaunchInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;application doit elle apparaitre ?.
        /// </summary>
        public static string ApplicationLaunchInterfaceIsVisible {
            get {
                return ResourceManager.GetString("ApplicationLaunchInterfaceIsVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version application.
        /// </summary>
        public static string ApplicationLaunchInterfaceVersion {
            get {
                return ResourceManager.GetString("ApplicationLaunchInterfaceVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Authorization Archive.
        /// </summary>
        public static string ArchiveAuthorizationInterface {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ArchiveId.
        /// </summary>
        public static string ArchiveAuthorizationInterfaceArchiveId {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfaceArchiveId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ArchiveKey.
        /// </summary>
        public static string ArchiveAuthorizationInterfaceArchiveKey {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfaceArchiveKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à AuthorizationInfo.
        /// </summary>
        public static string ArchiveAuthorizationInterfaceAuthorizationInfo {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfaceAuthorizationInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Timbre réponse.
        /// </summary>
        public static string ArchiveAuthorizationInterfaceAuthorizationStamp {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfaceAuthorizationStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à OperationKey.
        /// </summary>
        public static string ArchiveAuthorizationInterfaceOperationKey {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfaceOperationKey", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Portal Login.
        /// </summary>
        public static string ArchiveAuthorizationInterfacePortalLogin {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfacePortalLogin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NomPortail.
        /// </summary>
        public static string ArchiveAuthorizationInterfacePortalName {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfacePortalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Seed.
        /// </summary>
        public static string ArchiveAuthorizationInterfaceSeed {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfaceSeed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Status Autorisation.
        /// </summary>
        public static string ArchiveAuthorizationInterfaceStatus {
            get {
                return ResourceManager.GetString("ArchiveAuthorizationInterfaceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Archive.
        /// </summary>
        public static string ArchiveInterface {
            get {
                return ResourceManager.GetString("ArchiveInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Application.
        /// </summary>
        public static string ArchiveInterfaceApplicationName {
            get {
                return ResourceManager.GetString("ArchiveInterfaceApplicationName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code application.
        /// </summary>
        public static string ArchiveInterfaceCodeApp {
            get {
                return ResourceManager.GetString("ArchiveInterfaceCodeApp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaire.
        /// </summary>
        public static string ArchiveInterfaceCommentaire {
            get {
                return ResourceManager.GetString("ArchiveInterfaceCommentaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Estampille création.
        /// </summary>
        public static string ArchiveInterfaceCreationStamp {
            get {
                return ResourceManager.GetString("ArchiveInterfaceCreationStamp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date début exercice.
        /// </summary>
        public static string ArchiveInterfaceExerciceBegin {
            get {
                return ResourceManager.GetString("ArchiveInterfaceExerciceBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant fichier d&apos;Archivage.
        /// </summary>
        public static string ArchiveInterfaceFileSave {
            get {
                return ResourceManager.GetString("ArchiveInterfaceFileSave", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant fichier summury.
        /// </summary>
        public static string ArchiveInterfaceFileTableOfContents {
            get {
                return ResourceManager.GetString("ArchiveInterfaceFileTableOfContents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string ArchiveInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("ArchiveInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant du modèle TOC.
        /// </summary>
        public static string ArchiveInterfaceIdentifiantModelToc {
            get {
                return ResourceManager.GetString("ArchiveInterfaceIdentifiantModelToc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant autre archive.
        /// </summary>
        public static string ArchiveInterfaceIdFromOther {
            get {
                return ResourceManager.GetString("ArchiveInterfaceIdFromOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Est une archive.
        /// </summary>
        public static string ArchiveInterfaceIsArchive {
            get {
                return ResourceManager.GetString("ArchiveInterfaceIsArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date début période.
        /// </summary>
        public static string ArchiveInterfacePeriodBegin {
            get {
                return ResourceManager.GetString("ArchiveInterfacePeriodBegin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date fin période.
        /// </summary>
        public static string ArchiveInterfacePeriodeEnd {
            get {
                return ResourceManager.GetString("ArchiveInterfacePeriodeEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Numéro de série.
        /// </summary>
        public static string ArchiveInterfaceSerialNumber {
            get {
                return ResourceManager.GetString("ArchiveInterfaceSerialNumber", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Société.
        /// </summary>
        public static string ArchiveInterfaceSociete {
            get {
                return ResourceManager.GetString("ArchiveInterfaceSociete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant parent archivage.
        /// </summary>
        public static string ArchiveInterfaceSourceArchive {
            get {
                return ResourceManager.GetString("ArchiveInterfaceSourceArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Source data.
        /// </summary>
        public static string ArchiveInterfaceSourceData {
            get {
                return ResourceManager.GetString("ArchiveInterfaceSourceData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Status.
        /// </summary>
        public static string ArchiveInterfaceStatus {
            get {
                return ResourceManager.GetString("ArchiveInterfaceStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Status.
        /// </summary>
        public static string ArchiveInterfaceStatusLabel {
            get {
                return ResourceManager.GetString("ArchiveInterfaceStatusLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant parent dernier exercice.
        /// </summary>
        public static string ArchiveInterfaceTargetArchive {
            get {
                return ResourceManager.GetString("ArchiveInterfaceTargetArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type période.
        /// </summary>
        public static string ArchiveInterfaceTypePeriod {
            get {
                return ResourceManager.GetString("ArchiveInterfaceTypePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version archive.
        /// </summary>
        public static string ArchiveInterfaceVersion {
            get {
                return ResourceManager.GetString("ArchiveInterfaceVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Absent.
        /// </summary>
        public static string ArchiveItemAbsent {
            get {
                return ResourceManager.GetString("ArchiveItemAbsent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Archive.
        /// </summary>
        public static string ArchiveItemArchive {
            get {
                return ResourceManager.GetString("ArchiveItemArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En attente.
        /// </summary>
        public static string ArchiveItemEnAttente {
            get {
                return ResourceManager.GetString("ArchiveItemEnAttente", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur d&apos;appel du portail.
        /// </summary>
        public static string ArchiveStateArchiveWebServiceError {
            get {
                return ResourceManager.GetString("ArchiveStateArchiveWebServiceError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En cours de transmissio.
        /// </summary>
        public static string ArchiveStateArchiveWebServiceOut {
            get {
                return ResourceManager.GetString("ArchiveStateArchiveWebServiceOut", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un nom complet de fichier portant le même nom complet de fichier jolliet existe déjà dans le répertoire racine.
        /// </summary>
        public static string ArchiveStateImapiBadJolietName {
            get {
                return ResourceManager.GetString("ArchiveStateImapiBadJolietName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disque plein.
        /// </summary>
        public static string ArchiveStateImapiDiscFull {
            get {
                return ResourceManager.GetString("ArchiveStateImapiDiscFull", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fichier déjà existant.
        /// </summary>
        public static string ArchiveStateImapiFileExits {
            get {
                return ResourceManager.GetString("ArchiveStateImapiFileExits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le Disque n&apos;est pas ouvert.
        /// </summary>
        public static string ArchiveStateImapiNotOpen {
            get {
                return ResourceManager.GetString("ArchiveStateImapiNotOpen", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur côté portail.
        /// </summary>
        public static string ArchiveStatePortailFailure {
            get {
                return ResourceManager.GetString("ArchiveStatePortailFailure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reçu par appel WebService ARCHIVE.
        /// </summary>
        public static string ArchiveStateReceivedByPilote {
            get {
                return ResourceManager.GetString("ArchiveStateReceivedByPilote", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En cours de transfert.
        /// </summary>
        public static string ArchiveStateTransfert {
            get {
                return ResourceManager.GetString("ArchiveStateTransfert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interupiton utilisateur.
        /// </summary>
        public static string ArchiveStateUserInterrupt {
            get {
                return ResourceManager.GetString("ArchiveStateUserInterrupt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Traité.
        /// </summary>
        public static string ArchiveStateWaitingEnd {
            get {
                return ResourceManager.GetString("ArchiveStateWaitingEnd", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Délais trop long.
        /// </summary>
        public static string ArchiveStateWaitOutOfTime {
            get {
                return ResourceManager.GetString("ArchiveStateWaitOutOfTime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ecriture Terminer OK.
        /// </summary>
        public static string ArchiveStateWriteEndOk {
            get {
                return ResourceManager.GetString("ArchiveStateWriteEndOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ecriture KO.
        /// </summary>
        public static string ArchiveStateWriteKO {
            get {
                return ResourceManager.GetString("ArchiveStateWriteKO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Echec Ecriture lecture .
        /// </summary>
        public static string ArchiveStateWriteReadKO {
            get {
                return ResourceManager.GetString("ArchiveStateWriteReadKO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface summary.
        /// </summary>
        public static string ArchiveSummaryItemInterface {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à contrôle fichier.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceCheckFile {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceCheckFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NomFichier.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceFileName {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant archive.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceIdentifiantArchive {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceIdentifiantArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant modèle Item Toc.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceIdentifiantModelItemToc {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceIdentifiantModelItemToc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etat de l&apos;Item.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceItemState {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceItemState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etiquette.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceLabel {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Item Model Summary.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceModelSummary {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceModelSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Item Model Summury.
        /// </summary>
        public static string ArchiveSummaryItemInterfaceModelSummury {
            get {
                return ResourceManager.GetString("ArchiveSummaryItemInterfaceModelSummury", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Summury.
        /// </summary>
        public static string ArchiveSummuryItemInterface {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôle d&apos;existence du fichier dans l&apos;arborescence.
        /// </summary>
        public static string ArchiveSummuryItemInterfaceCheckFile {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterfaceCheckFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NomFichier.
        /// </summary>
        public static string ArchiveSummuryItemInterfaceFileName {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterfaceFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant interne.
        /// </summary>
        public static string ArchiveSummuryItemInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant archive.
        /// </summary>
        public static string ArchiveSummuryItemInterfaceIdentifiantArchive {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterfaceIdentifiantArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant modèle Item Toc.
        /// </summary>
        public static string ArchiveSummuryItemInterfaceIdentifiantModelItemToc {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterfaceIdentifiantModelItemToc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etat de l&apos;Item.
        /// </summary>
        public static string ArchiveSummuryItemInterfaceItemState {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterfaceItemState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etiquette.
        /// </summary>
        public static string ArchiveSummuryItemInterfaceLabel {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterfaceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Item Model Summury.
        /// </summary>
        public static string ArchiveSummuryItemInterfaceModelSummury {
            get {
                return ResourceManager.GetString("ArchiveSummuryItemInterfaceModelSummury", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Portail d&apos;authentification.
        /// </summary>
        public static string AuthorizationPortalName {
            get {
                return ResourceManager.GetString("AuthorizationPortalName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code Application.
        /// </summary>
        public static string EMailResultatApplicationCode {
            get {
                return ResourceManager.GetString("EMailResultatApplicationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à EMail Résultat Interface.
        /// </summary>
        public static string EMailResultatInterface {
            get {
                return ResourceManager.GetString("EMailResultatInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code Application.
        /// </summary>
        public static string EMailResultatInterfaceApplicationCode {
            get {
                return ResourceManager.GetString("EMailResultatInterfaceApplicationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Email.
        /// </summary>
        public static string EMailResultatInterfaceEmail {
            get {
                return ResourceManager.GetString("EMailResultatInterfaceEmail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string EMailResultatInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("EMailResultatInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Application.
        /// </summary>
        public static string EMailResultatInterfaceLibelleApplication {
            get {
                return ResourceManager.GetString("EMailResultatInterfaceLibelleApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type.
        /// </summary>
        public static string EMailResultatInterfaceType {
            get {
                return ResourceManager.GetString("EMailResultatInterfaceType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code Application.
        /// </summary>
        public static string EMailResultatModelApplicationCode {
            get {
                return ResourceManager.GetString("EMailResultatModelApplicationCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface summary header.
        /// </summary>
        public static string ModelSummaryHeaderInterface {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code application.
        /// </summary>
        public static string ModelSummaryHeaderInterfaceCodeApplication {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterfaceCodeApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de création.
        /// </summary>
        public static string ModelSummaryHeaderInterfaceDateCreation {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterfaceDateCreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant interne.
        /// </summary>
        public static string ModelSummaryHeaderInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Libellé.
        /// </summary>
        public static string ModelSummaryHeaderInterfaceName {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterfaceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NomSecondaire.
        /// </summary>
        public static string ModelSummaryHeaderInterfaceSubName {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterfaceSubName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type d&apos;entête.
        /// </summary>
        public static string ModelSummaryHeaderInterfaceTypeHeader {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterfaceTypeHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type période.
        /// </summary>
        public static string ModelSummaryHeaderInterfaceTypePeriod {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterfaceTypePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version.
        /// </summary>
        public static string ModelSummaryHeaderInterfaceVersion {
            get {
                return ResourceManager.GetString("ModelSummaryHeaderInterfaceVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Item Model Summary.
        /// </summary>
        public static string ModelSummaryItemInterface {
            get {
                return ResourceManager.GetString("ModelSummaryItemInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du fichier.
        /// </summary>
        public static string ModelSummaryItemInterfaceFileName {
            get {
                return ResourceManager.GetString("ModelSummaryItemInterfaceFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string ModelSummaryItemInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("ModelSummaryItemInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant père.
        /// </summary>
        public static string ModelSummaryItemInterfaceIdentifiantPere {
            get {
                return ResourceManager.GetString("ModelSummaryItemInterfaceIdentifiantPere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifiable.
        /// </summary>
        public static string ModelSummaryItemInterfaceIsModify {
            get {
                return ResourceManager.GetString("ModelSummaryItemInterfaceIsModify", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Libellé.
        /// </summary>
        public static string ModelSummaryItemInterfaceLabel {
            get {
                return ResourceManager.GetString("ModelSummaryItemInterfaceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Model Summary.
        /// </summary>
        public static string ModelSummaryItemInterfaceModelSummary {
            get {
                return ResourceManager.GetString("ModelSummaryItemInterfaceModelSummary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Model Summury.
        /// </summary>
        public static string ModelSummaryItemInterfacemodelSummury {
            get {
                return ResourceManager.GetString("ModelSummaryItemInterfacemodelSummury", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface sommury header.
        /// </summary>
        public static string ModelSummuryHeaderInterface {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code application.
        /// </summary>
        public static string ModelSummuryHeaderInterfaceCodeApplication {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterfaceCodeApplication", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de création.
        /// </summary>
        public static string ModelSummuryHeaderInterfaceDateCreation {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterfaceDateCreation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant interne.
        /// </summary>
        public static string ModelSummuryHeaderInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Libellé.
        /// </summary>
        public static string ModelSummuryHeaderInterfaceName {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterfaceName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à NomSecondaire.
        /// </summary>
        public static string ModelSummuryHeaderInterfaceSubName {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterfaceSubName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type entévtre.
        /// </summary>
        public static string ModelSummuryHeaderInterfaceTypeHeader {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterfaceTypeHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type périmode.
        /// </summary>
        public static string ModelSummuryHeaderInterfaceTypePeriod {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterfaceTypePeriod", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version.
        /// </summary>
        public static string ModelSummuryHeaderInterfaceVersion {
            get {
                return ResourceManager.GetString("ModelSummuryHeaderInterfaceVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Item summury.
        /// </summary>
        public static string ModelSummuryItemInterface {
            get {
                return ResourceManager.GetString("ModelSummuryItemInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contrôle d&apos;existence du fichier.
        /// </summary>
        public static string ModelSummuryItemInterfaceCheckFile {
            get {
                return ResourceManager.GetString("ModelSummuryItemInterfaceCheckFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom du fichier.
        /// </summary>
        public static string ModelSummuryItemInterfaceFileName {
            get {
                return ResourceManager.GetString("ModelSummuryItemInterfaceFileName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string ModelSummuryItemInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("ModelSummuryItemInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant père.
        /// </summary>
        public static string ModelSummuryItemInterfaceIdentifiantPere {
            get {
                return ResourceManager.GetString("ModelSummuryItemInterfaceIdentifiantPere", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Libellé.
        /// </summary>
        public static string ModelSummuryItemInterfaceLabel {
            get {
                return ResourceManager.GetString("ModelSummuryItemInterfaceLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Model summury.
        /// </summary>
        public static string ModelSummuryItemInterfacemodelSummury {
            get {
                return ResourceManager.GetString("ModelSummuryItemInterfacemodelSummury", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface Signature Archive.
        /// </summary>
        public static string SignatureOfArchiveInterface {
            get {
                return ResourceManager.GetString("SignatureOfArchiveInterface", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant.
        /// </summary>
        public static string SignatureOfArchiveInterfaceIdentifiant {
            get {
                return ResourceManager.GetString("SignatureOfArchiveInterfaceIdentifiant", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Identifiant parent archiver.
        /// </summary>
        public static string SignatureOfArchiveInterfaceIdentifiantArchive {
            get {
                return ResourceManager.GetString("SignatureOfArchiveInterfaceIdentifiantArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signature SHA1 [BASE64] des fichiers de détail de l&apos;archive.
        /// </summary>
        public static string SignatureOfArchiveInterfaceSignature {
            get {
                return ResourceManager.GetString("SignatureOfArchiveInterfaceSignature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface sommury header propriétaire.
        /// </summary>
        public static string SummaryHeaderTypeProprietaire {
            get {
                return ResourceManager.GetString("SummaryHeaderTypeProprietaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface sommury header Standard.
        /// </summary>
        public static string SummaryHeaderTypeStandard {
            get {
                return ResourceManager.GetString("SummaryHeaderTypeStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Propriétaire.
        /// </summary>
        public static string SummuryHeaderTypeOwner {
            get {
                return ResourceManager.GetString("SummuryHeaderTypeOwner", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface sommury header propriétaire.
        /// </summary>
        public static string SummuryHeaderTypeProprietaire {
            get {
                return ResourceManager.GetString("SummuryHeaderTypeProprietaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Interface sommury header Standard.
        /// </summary>
        public static string SummuryHeaderTypeStandard {
            get {
                return ResourceManager.GetString("SummuryHeaderTypeStandard", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jamais.
        /// </summary>
        public static string TypeEmailNone {
            get {
                return ResourceManager.GetString("TypeEmailNone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour chaque message.
        /// </summary>
        public static string TypeEmailOnAll {
            get {
                return ResourceManager.GetString("TypeEmailOnAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sur exception.
        /// </summary>
        public static string TypeEmailOnException {
            get {
                return ResourceManager.GetString("TypeEmailOnException", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sur réception des résultats.
        /// </summary>
        public static string TypeEmailOnOk {
            get {
                return ResourceManager.GetString("TypeEmailOnOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuel.
        /// </summary>
        public static string TypePeriodeAnnuel {
            get {
                return ResourceManager.GetString("TypePeriodeAnnuel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mensuel.
        /// </summary>
        public static string TypePeriodeMensuel {
            get {
                return ResourceManager.GetString("TypePeriodeMensuel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Périodique.
        /// </summary>
        public static string TypePeriodePeriodique {
            get {
                return ResourceManager.GetString("TypePeriodePeriodique", resourceCulture);
            }
        }
    }
}
