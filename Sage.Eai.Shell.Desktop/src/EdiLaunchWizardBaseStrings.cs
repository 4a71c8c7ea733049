namespace Eai.Shell.Desktop {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez le fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class EdiLaunchWizardBaseStrings {
        
        /// <summary>
        /// Created on first use by ResourceManager and then reused for every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Null means lookups follow the calling thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal EdiLaunchWizardBaseStrings() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Not locked: two threads arriving at once may each build a manager, which is
                // harmless because both read the same resources and one simply replaces the other.
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The base name must match the embedded resource name; renaming the class or
                    // namespace without regenerating makes every GetString below return null or
                    // throw MissingManifestResourceException.
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Shell.Desktop.EdiLaunchWizardBaseStrings", typeof(EdiLaunchWizardBaseStrings).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                // Setting this value changes the culture of every property in this class for all
                // callers, since it is static.
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Êtes-vous sûr de vouloir annuler le processus de paramétrage du logiciel {0} ?.
        /// </summary>
        internal static string CancelMessage {
            get {
                // Contains a {0} placeholder; use EdiLaunchWizardStrings.CancelMessage to fill in
                // the product name instead of showing it raw.
                return ResourceManager.GetString("CancelMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Êtes-vous sûr de vouloir annuler le processus de paramétrage du logiciel Edi ?.
        /// </summary>
        internal static string CancelMessageFromMenu {
            get {
                // Same question with no placeholder, for cancelling from a menu where no product
                // name is passed.
                return ResourceManager.GetString("CancelMessageFromMenu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service d&apos;archivage.
        /// </summary>
        internal static string CGUArchivage {
            get {
                return ResourceManager.GetString("CGUArchivage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service En direct archivage.
        /// </summary>
        internal static string CGUDirectArchive {
            get {
                return ResourceManager.GetString("CGUDirectArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service En direct bancaire.
        /// </summary>
        internal static string CGUDirectBancaire {
            get {
                return ResourceManager.GetString("CGUDirectBancaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service En direct déclaration.
        /// </summary>
        internal static string CGUDirectDeclaration {
            get {
                return ResourceManager.GetString("CGUDirectDeclaration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule archivage.
        /// </summary>
        internal static string CGUFormuleArchive {
            get {
                return ResourceManager.GetString("CGUFormuleArchive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule bancaire.
        /// </summary>
        internal static string CGUFormuleBancaire {
            get {
                return ResourceManager.GetString("CGUFormuleBancaire", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule déclaration.
        /// </summary>
        internal static string CGUFormuleDADSUDeclaration {
            // Its text matches CGUFormuleDeclaration but it is a separate resource key, so each
            // can be translated or changed independently.
            get {
                return ResourceManager.GetString("CGUFormuleDADSUDeclaration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule déclaration.
        /// </summary>
        internal static string CGUFormuleDeclaration {
            get {
                return ResourceManager.GetString("CGUFormuleDeclaration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule ducs déclaration.
        /// </summary>
        internal static string CGUFormuleDeclarationDUCS {
            get {
                return ResourceManager.GetString("CGUFormuleDeclarationDUCS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule notice DUCS déclaration.
        /// </summary>
        internal static string CGUFormuleDeclarationNoticeDUCS {
            get {
                return ResourceManager.GetString("CGUFormuleDeclarationNoticeDUCS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule tdfc déclaration.
        /// </summary>
        internal static string CGUFormuleDeclarationTDFC {
            get {
                return ResourceManager.GetString("CGUFormuleDeclarationTDFC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule En direct déclaration.
        /// </summary>
        internal static string CGUFormuleDirectDeclaration {
            get {
                return ResourceManager.GetString("CGUFormuleDirectDeclaration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule Edi paiement.
        /// </summary>
        internal static string CGUFormuleEdiPaiement {
            get {
                return ResourceManager.GetString("CGUFormuleEdiPaiement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule paiement.
        /// </summary>
        internal static string CGUFormulePaiement {
            get {
                return ResourceManager.GetString("CGUFormulePaiement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule DUCS paiement.
        /// </summary>
        internal static string CGUFormulePaiementDUCS {
            get {
                return ResourceManager.GetString("CGUFormulePaiementDUCS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule Fiscal paiement.
        /// </summary>
        internal static string CGUFormulePaiementFiscal {
            get {
                return ResourceManager.GetString("CGUFormulePaiementFiscal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions pour le service Formule TVA paiement.
        /// </summary>
        internal static string CGUFormulePaiementTVA {
            get {
                return ResourceManager.GetString("CGUFormulePaiementTVA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez entrer l&apos;adresse du serveur de Messagerie.
        /// </summary>
        internal static string EMailServiceMissing {
            get {
                return ResourceManager.GetString("EMailServiceMissing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur : .
        /// </summary>
        internal static string ErreurEMail {
            // Ends with a colon and a space so that the error detail can be appended directly.
            get {
                return ResourceManager.GetString("ErreurEMail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous souhaitez puis-je vous présenter un bilan de situation du marché {0} ?.
        /// </summary>
        internal static string MarketTDFC {
            get {
                // Contains a {0} placeholder filled by EdiLaunchWizardStrings.MarketTDFC with the
                // company name.
                return ResourceManager.GetString("MarketTDFC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Si vous souhaitez des informations sur un des services, sélectionnez-le puis cliquez sur le bouton &apos;Conditions&apos; à sa droite..
        /// </summary>
        internal static string ServiceCGUInfo {
            get {
                // Refers to a button labelled Conditions; keep this text in step with that
                // button's caption.
                return ResourceManager.GetString("ServiceCGUInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à J&apos;ai pris connaissance des conditions relatives aux services coché et m&apos;engage à respecter les procédures indiquées le long des diverses parties du processus de paramétrage..
        /// </summary>
        internal static string ValidationCGU {
            get {
                return ResourceManager.GetString("ValidationCGU", resourceCulture);
            }
        }
    }
}
