/*
 * Provides localized text read from the resource set embedded in this assembly under this type's
 * full name. Each string property looks up a fixed key through one shared ResourceManager, passing
 * the culture stored in Culture. The manager is created on first use under a lock on a lazily
 * created sync object, and later reads reuse the cached instance. Because Culture is a single
 * static field, changing it affects every later lookup on every thread.
 */
namespace Eai.Services.BankEbics.Desktop {
    /// <summary>
    ///   Une classe de ressource fortement typée permettant, entre autres, de rechercher des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class BkEBankEbicsBaseStrings {
        
        /// <summary>
        /// Null until the first read of ResourceManager, then set once and reused for every lookup.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        /// Lock that guards creation of resourceMan; InternalSyncObject creates it on demand.
        /// </summary>
        private static object _internalSyncObject;
        
        /// <summary>
        /// Culture passed to every GetString call; while it is null, GetString uses the current
        /// thread's CurrentUICulture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        /// <summary>
        /// All members are static, so no instance is needed; the attribute suppresses the analyzer
        /// warning about this uncalled constructor.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal BkEBankEbicsBaseStrings() {
        }
        
        public static object InternalSyncObject {
            get {
                if (object.ReferenceEquals(_internalSyncObject, null)) {
                    // CompareExchange stores the new object only if the field is still null, so
                    // racing threads all return the same lock object and any extra object is
                    // discarded.
                    global::System.Threading.Interlocked.CompareExchange(ref _internalSyncObject, new object(), null);
                }
                return _internalSyncObject;
            }
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    // The outer null check lets later reads skip the lock once the manager exists;
                    // the inner check stops a thread that waited on the lock from building a
                    // second manager.
                    global::System.Threading.Monitor.Enter(InternalSyncObject);
                    try {
                        if (object.ReferenceEquals(resourceMan, null)) {
                            // The base name must match the namespace-qualified name of the
                            // embedded resource. If it doesn't, the constructor still succeeds,
                            // and the error shows up only when a string property is read.
                            global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Services.BankEbics.Desktop.BkEBankEbicsBaseStrings", typeof(BkEBankEbicsBaseStrings).Assembly);
                            // Interlocked.Exchange publishes the finished manager with a full
                            // fence, so threads that skip the lock see a fully built object.
                            global::System.Threading.Interlocked.Exchange(ref resourceMan, temp);
                        }
                    }
                    finally {
                        global::System.Threading.Monitor.Exit(InternalSyncObject);
                    }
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
                // Setting null brings back the per-thread CurrentUICulture fallback for all
                // callers.
                resourceCulture = value;
            }
        }
        
        public static string ConfirmeSuppresBank {
            get {
                // Every string property follows this pattern: the resource key equals the property
                // name. GetString returns null when the key is absent from the chosen culture and
                // from every culture it falls back to.
                return ResourceManager.GetString("ConfirmeSuppresBank", resourceCulture);
            }
        }

        public static string ConfirmeSuppresService {
            get {
                return ResourceManager.GetString("ConfirmeSuppresService", resourceCulture);
            }
        }

        public static string ConfirmeSuppresSession {
            get {
                return ResourceManager.GetString("ConfirmeSuppresSession", resourceCulture);
            }
        }

        public static string MessageErreur {
            get {
                return ResourceManager.GetString("MessageErreur", resourceCulture);
            }
        }

        public static string NomGlobalBanque {
            get {
                return ResourceManager.GetString("NomGlobalBanque", resourceCulture);
            }
        }

        public static string NomGrpAdministration {
            get {
                return ResourceManager.GetString("NomGrpAdministration", resourceCulture);
            }
        }
        
        public static string NomGrpCommunication {
            get {
                return ResourceManager.GetString("NomGrpCommunication", resourceCulture);
            }
        }

        public static string NomGrpJournal {
            get {
                return ResourceManager.GetString("NomGrpJournal", resourceCulture);
            }
        }

        public static string NomSousGrpBanque {
            get {
                return ResourceManager.GetString("NomSousGrpBanque", resourceCulture);
            }
        }

        public static string NomSousGrpCle {
            get {
                return ResourceManager.GetString("NomSousGrpCle", resourceCulture);
            }
        }

        public static string NomSousGrpServices {
            get {
                return ResourceManager.GetString("NomSousGrpServices", resourceCulture);
            }
        }

        public static string NomSousGrpSession {
            get {
                return ResourceManager.GetString("NomSousGrpSession", resourceCulture);
            }
        }

        public static string NomTableBank {
            get {
                return ResourceManager.GetString("NomTableBank", resourceCulture);
            }
        }

        public static string NomTableHistorique {
            get {
                return ResourceManager.GetString("NomTableHistorique", resourceCulture);
            }
        }

        public static string NomTableService {
            get {
                return ResourceManager.GetString("NomTableService", resourceCulture);
            }
        }

        public static string NomTableSession {
            get {
                return ResourceManager.GetString("NomTableSession", resourceCulture);
            }
        }

        public static string NomTableSessionService {
            get {
                // If a key is renamed in the resource file without regenerating this class, this
                // getter quietly returns null instead of failing at build time.
                return ResourceManager.GetString("NomTableSessionService", resourceCulture);
            }
        }
    }
}
