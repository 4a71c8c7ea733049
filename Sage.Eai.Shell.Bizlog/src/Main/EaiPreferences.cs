/*
 * Exposes the program's user preferences as static properties backed by one lazily created
 * settings store. Each getter reads a fixed key with a hard-coded fallback, and each setter writes
 * the same key back. The store is built on first use from CommonFolder, which resolves and caches
 * a data folder read from a second settings file under the roaming application-data folder. Many
 * path fallbacks are built by appending a subpath to that same folder. A few members read a
 * separate configuration source or change values before returning them, and four methods build
 * keys from a name the caller passes in. Every member initialises what it needs on first access,
 * so callers need no setup call.
 */
using System;
using System.Linq;
using Ubiquis.Kernel.Core;
using Eai.Shell.Model.Services;
using Sage.Common.Tools.Configuration;

namespace Eai.Shell.Bizlog.Main
{
    /// <summary>
    /// Holds no instance state: all members are static, so every caller in the process shares the
    /// one cached store behind Settings.
    /// </summary>
    public class EaiPreferences
    {
        /// <summary>
        /// Backing cache for Settings, null until the first read. Because the field is public,
        /// other code can assign or clear it. If it is set back to null, the next Settings read
        /// rebuilds the store from CommonFolder.
        /// </summary>
        public static UbiApplicationSettings _settings;
        
        public static UbiApplicationSettings Settings
        {
            get
            {
                // Only the first read, or the first read after the field has been cleared, builds
                // a store; later reads return the same instance.
                if (_settings == null)
                {
                    // Building the store reads CommonFolder, which itself opens a second store to
                    // resolve the folder. The first preference read in a process therefore does
                    // both lookups, and the store's location stays fixed for the rest of the
                    // process.
                    _settings = new UbiApplicationSettings(CommonFolder);
                }
               
                return _settings;
            }
        }

        /// <summary>
        /// Stored as an int with fallback 0. This property only stores and returns the number;
        /// callers decide what unit the interval counts.
        /// </summary>
        public static int PurgeAutoStopQuestionNextDateInterval
        {
            get
            {
                return Settings.GetIntValue("PurgeAutoStopQuestionNextDateInterval", 0);
            }
            set
            {
                Settings.SetIntValue("PurgeAutoStopQuestionNextDateInterval", value);
            }
        }

	/// <summary>
	/// The key word order differs from the property name (AskBefore comes first in the key). Search
	/// for the key as written when tracing where the value is used. Fallback is true, so the
	/// question is asked until someone turns it off.
	/// </summary>
	public static bool PurgerAutoAskBefore
        {
            get
            {
                return Settings.GetBooleanValue("AskBeforePurgerAuto",true);
            }
            set
            {
                Settings.SetBooleanValue("AskBeforePurgerAuto", value);
            }
        }

        public static bool PurgeAutoStopQuestionDate
        {
            get
            {
                // Fallback false: until something writes this flag, the stop-question date is
                // treated as not set.
                return Settings.GetBooleanValue("PurgeAutoStopQuestionDate", false);
            }
            set
            {
                Settings.SetBooleanValue("PurgeAutoStopQuestionDate", value);
            }
        }

        public static string PurgeAutoStopQuestionNextDate
        {
            get
            {
                // The date is kept as a plain string with an empty fallback. No format is enforced
                // here, so parsing and handling an empty value are left to callers.
                return Settings.GetStringValue("PurgeAutoStopQuestionNextDate", "");
            }
            set
            {
                Settings.SetStringValue("PurgeAutoStopQuestionNextDate", value);
            }
        }

        #region " **************   Onglet archivage des documents   **************"

                // Onglet archivage des documents
                    // Activer la purge automatique
                public static bool ArchivagePagePurgerAuto 
                {
                    // Every key in this region starts with EaiArchivagePage_. The trailing //
                    // names beside several declarations are not the keys that are read or written.
                    // Fallback true means automatic purge is on until it is switched off.
                    get
                    {
                        return Settings.GetBooleanValue("EaiArchivagePage_PurgerAuto", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EaiArchivagePage_PurgerAuto", value);
                    }
                }

                    // Dossier utilisé sélectionné par défaut
		 public static bool ArchivagePageMoveEltInFolder //ArchivageDocument_MoveEltInFolder
                {
                    get
                    {
                        // Fallback true, matching the declaration page's MoveEltInFolder default.
                        return Settings.GetBooleanValue("EaiArchivagePage_MoveEltInFolder", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EaiArchivagePage_MoveEltInFolder", value);
                    }
                }
                  /// <summary>
                  /// The fallback is CommonFolder plus Purge\Archive. It is rebuilt on each read
                  /// while nothing is stored, but CommonFolder is cached, so within one process it
                  /// always gives the same path.
                  /// </summary>
                  public static string ArchivagePageFolderPurgeAuto //ArchivageDocuments_FolderPurgeAuto
                {
                    get
                    {
                        return Settings.GetStringValue("EaiArchivagePage_FolderPurgeAuto", CommonFolder + "\\Purge\\Archive");
                    }
                    set
                    {
                        Settings.SetStringValue("EaiArchivagePage_FolderPurgeAuto", value);
                    }
                }

                    // Supprimer définitivement de la base
                 public static bool ArchivagePageRemoveElt //ArchivageDocuments_RemoveElt
               {
                    get
                    {
                        // Fallback false, unlike the PurgerAuto and MoveEltInFolder flags in this
                        // region, which default to true. Permanent removal from the base therefore
                        // stays off until it is chosen explicitly.
                        return Settings.GetBooleanValue("EaiArchivagePage_RemoveElt", false);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EaiArchivagePage_RemoveElt", value);
                    }
                }

                    // Actualisation des paramètres de purge automatique
                public static string ArchivagePagePurgeAutoDate //ArchivageDocuments_PurgeAutoDate
                {
                    get
                    {
                        // Date kept as a string with empty fallback; as with the other purge
                        // dates, the format is set by whatever writes it.
                        return Settings.GetStringValue("EaiArchivagePage_PurgeAutoDate", "");
                    }
                    set
                    {
                        Settings.SetStringValue("EaiArchivagePage_PurgeAutoDate", value);
                    }
                }

               /// <summary>
               /// Fallback 12 for the document page. The declaration page uses 6 and the event log
               /// page uses 3 for the same kind of value, so the three pages do not share a
               /// default.
               /// </summary>
               public static int ArchivagePagePurgerAutoValue //"ArchivageDocuments_PurgerAutoValue"
                {
                    get
                    {
                        return Settings.GetIntValue("EaiArchivagePage_PurgerAutoValue", 12);
                    }
                    set
                    {
                        Settings.SetIntValue("EaiArchivagePage_PurgerAutoValue", value);
                    }
                }
              /// <summary>
              /// Reads and writes the key with the _V2 suffix. A value stored under the same name
              /// without the suffix is never seen by this property.
              /// </summary>
              public static int ArchivagePagePurgerAutoInterval //ArchivageDocuments_PurgerAutoInterval
                {
                    get
                    {
                        return Settings.GetIntValue("EaiArchivagePage_PurgerAutoInterval_V2", 0);
                    }
                    set
                    {
                        Settings.SetIntValue("EaiArchivagePage_PurgerAutoInterval_V2", value);
                    }
                }
               public static int ArchivagePagePurgerCleanValue //ArchivageDocuments_CleanValue
                {
                    get
                    {
                        // Clean value fallback 12, the same as the purge value on this page; the
                        // two are stored and changed independently.
                        return Settings.GetIntValue("EaiArchivagePage_CleanValue", 12);
                    }
                    set
                    {
                        Settings.SetIntValue("EaiArchivagePage_CleanValue", value);
                    }
                }
              public static int ArchivagePagePurgerCleanInterval //ArchivageDocuments_CleanInterval
                {
                    get
                    {
                        // Fallback 0, like the purge interval on this page. Unlike that key, this
                        // key has no _V2 suffix.
                        return Settings.GetIntValue("EaiArchivagePage_CleanInterval", 0);
                    }
                    set
                    {
                        Settings.SetIntValue("EaiArchivagePage_CleanInterval", value);
                    }
                }

               // Consulter la liste des documents archivés
               public static bool ArchivagePageViewFolder 
                {
                    get
                    {
                        // Fallback true, so the archived-documents list view is on by default.
                        return Settings.GetBooleanValue("EaiArchivagePage_ViewFolder", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EaiArchivagePage_ViewFolder", value);
                    }
                }
               /// <summary>
               /// Fallback false here, while the declaration page's checkedSaveFile flag defaults
               /// to true. Each page keeps its own key.
               /// </summary>
               public static bool ArchivagePageCheckedSaveFile //"checkedSaveFile"
                {
                    get
                    {
                        return Settings.GetBooleanValue("EaiArchivagePage_checkedSaveFile", false);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EaiArchivagePage_checkedSaveFile", value);
                    }
                }
                    // Sauvegarder les fichiers dans un dossier
              public static string ArchivagePageSaveFileDirectory //"textSaveFile"
                {
                    // The save directory falls back to an empty string, not a folder under
                    // CommonFolder. A caller that enables CheckedSaveFile may still get an empty
                    // path here.
                    get
                    {
                        return Settings.GetStringValue("EaiArchivagePage_textSaveFile", "");
                    }
                    set
                    {
                        Settings.SetStringValue("EaiArchivagePage_textSaveFile", value);
                    }
                }

        #endregion

        #region " **************   Onglet déclarations émises   **************"

                // Consulter la liste des déclarations émises
                 public static bool DeclarationPageViewFolder
                {
                    // The only key in this region that starts with DeclarationPage_ instead of
                    // EdiDeclarationPage_. Any rename or migration of keys has to treat it
                    // separately.
                    get
                    {
                        return Settings.GetBooleanValue("DeclarationPage_ViewFolder", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("DeclarationPage_ViewFolder", value);
                    }
                }
             // Boite checked parties cliente TDFC EDI
             public static bool DeclarationPageCheckedTDFCEDI //"checkedTDFCEDI"
                {
                    get
                    {
                        // Fallback true, as are the PDF and save-file checkboxes that follow, so
                        // all three options start ticked.
                        return Settings.GetBooleanValue("EdiDeclarationPage_checkedTDFCEDI", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EdiDeclarationPage_checkedTDFCEDI", value);
                    }
                }
            // Boite checked partie cliente PDF
            public static bool DeclarationPageCheckedPdfCerfa //"checkedPdfCerfa"
                {
                    get
                    {
                        // Fallback true; stored independently of the TDFC EDI checkbox above.
                        return Settings.GetBooleanValue("EdiDeclarationPage_checkedPdfCerfa", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EdiDeclarationPage_checkedPdfCerfa", value);
                    }
                }
            // Boite checked Sauvegarde des documents électroniques
            public static bool DeclarationPageCheckedSaveFile //"checkedSaveFile"
                {
                    get
                    {
                        // Fallback true; it is the save-file checkbox paired with the
                        // DeclarationPageSaveFile directory further down.
                        return Settings.GetBooleanValue("EdiDeclarationPage_checkedSaveFile", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EdiDeclarationPage_checkedSaveFile", value);
                    }
                }
           
            // Répertoire TDFC EDI"repertoireTDFCEDI"
            public static string DeclarationPageRepertoireTDFCEDI
                {
                    get
                    {
                        // The fallback is CommonFolder followed by a fixed subfolder name, used
                        // exactly as written in the literal.
                        return Settings.GetStringValue("EdiDeclarationPage_repertoireTDFCEDI", CommonFolder + "\\Edi Files...");
                    }
                    set
                    {
                        Settings.SetStringValue("EdiDeclarationPage_repertoireTDFCEDI", value);
                    }
                }

            // Répertoire PDF"repertoirePdfCerfa"
            public static string DeclarationPageRepertoirePdfCerfa
                {
                    get
                    {
                        // The fallback is CommonFolder plus Pdf\TVA, rebuilt on each read while
                        // the key is absent.
                        return Settings.GetStringValue("EdiDeclarationPage_repertoirePdfCerfa", CommonFolder + "\\Pdf\\TVA");
                    }
                    set
                    {
                        Settings.SetStringValue("EdiDeclarationPage_repertoirePdfCerfa", value);
                    }
                }

                // Répertoire purge auto "ArchivageDeclarations_FolderPurgeAuto"
                public static string DeclarationPageFolderPurgeAuto 
                {
                    get
                    {
                        // The fallback is CommonFolder plus Purge\Declaration, parallel to
                        // Purge\Archive and Purge\Journal on the other pages.
                        return Settings.GetStringValue("EdiDeclarationPage_FolderPurgeAuto", CommonFolder + "\\Purge\\Declaration");
                    }
                    set
                    {
                        Settings.SetStringValue("EdiDeclarationPage_FolderPurgeAuto", value);
                    }
                }

                // Activer la purge automatique "ArchivageDeclarations_PurgerAuto"
                public static bool DeclarationPagePurgerAuto 
                {
                    get
                    {
                        // Fallback true, so automatic purge of declarations is on until it is
                        // switched off.
                        return Settings.GetBooleanValue("EdiDeclarationPage_PurgerAuto", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EdiDeclarationPage_PurgerAuto", value);
                    }
                }

                // Dossier utilisé sélectionné par défaut //"ArchivageDeclarations_MoveEltInFolder"
                public static bool DeclarationPageMoveEltInFolder 
                {
                    // Key EdiDeclarationPage_MoveEltInFolder. EventLogPageMoveEltInFolder reads
                    // and writes this same key, so setting either property changes what both
                    // return.
                    get
                    {
                        return Settings.GetBooleanValue("EdiDeclarationPage_MoveEltInFolder", true);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EdiDeclarationPage_MoveEltInFolder", value);
                    }
                }

                // Supprimer définitivement de la base//"ArchivageDeclarations_RemoveElt"
                 public static bool DeclarationPageRemoveElt
                {
                    get
                    {
                        // Fallback false; permanent removal stays off by default, as on the other
                        // pages.
                        return Settings.GetBooleanValue("EdiDeclarationPage_RemoveElt", false);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EdiDeclarationPage_RemoveElt", value);
                    }
                }

                // Actualisation des paramètres de purge automatique//"ArchivageDeclarations_PurgeAutoDate"
                 public static string DeclarationPagePurgeAutoDate
                {
                    get
                    {
                        // Date string with empty fallback; no parsing happens here.
                        return Settings.GetStringValue("EdiDeclarationPage_PurgeAutoDate", "");
                    }
                    set
                    {
                        Settings.SetStringValue("EdiDeclarationPage_PurgeAutoDate", value);
                    }
                }

                 public static int DeclarationPagePurgerAutoValue //"ArchivageDeclarations_PurgerAutoValue"
                {
                    get
                    {
                        // Fallback 6, between the document page's 12 and the event log's 3.
                        return Settings.GetIntValue("EdiDeclarationPage_PurgerAutoValue", 6);
                    }
                    set
                    {
                        Settings.SetIntValue("EdiDeclarationPage_PurgerAutoValue", value);
                    }
                }
             public static int DeclarationPagePurgerAutoInterval //"ArchivageDeclarations_PurgerAutoInterval"
                {
                    get
                    {
                        // Uses the _V2 key like the other purge intervals. Values under the
                        // unsuffixed key are ignored.
                        return Settings.GetIntValue("EdiDeclarationPage_PurgerAutoInterval_V2", 0);
                    }
                    set
                    {
                        Settings.SetIntValue("EdiDeclarationPage_PurgerAutoInterval_V2", value);
                    }
                }
             public static int DeclarationPagePurgerCleanValue //"ArchivageDeclarations_CleanValue"
                {
                    get
                    {
                        // Fallback 6, the same as the purge value on this page but stored
                        // separately.
                        return Settings.GetIntValue("EdiDeclarationPage_CleanValue", 6);
                    }
                    set
                    {
                        Settings.SetIntValue("EdiDeclarationPage_CleanValue", value);
                    }
                }
             public static int DeclarationPagePurgerCleanInterval //"ArchivageDeclarations_CleanInterval"
                {
                    get
                    {
                        // Fallback 0; this key has no _V2 suffix.
                        return Settings.GetIntValue("EdiDeclarationPage_CleanInterval", 0);
                    }
                    set
                    {
                        Settings.SetIntValue("EdiDeclarationPage_CleanInterval", value);
                    }
                }
             // Effacer tous les éléments "ArchivageDeclarations_DelAllElt"
                 public static bool DeclarationPageDelAllElt
                {
                    get
                    {
                        // Fallback false; only this page has a delete-all flag.
                        return Settings.GetBooleanValue("EdiDeclarationPage_DelAllElt", false);
                    }
                    set
                    {
                        Settings.SetBooleanValue("EdiDeclarationPage_DelAllElt", value);
                    }
                }

            // repertoire sauvegarde des Documents 
              public static string DeclarationPageSaveFile
                {
                    get
                    {
                        // The fallback is CommonFolder followed by a fixed subfolder name, taken
                        // exactly as written in the literal.
                        return Settings.GetStringValue("EdiDeclarationPage_DeclarationSaveFile", CommonFolder + "\\Declaration Documents...");
                    }
                    set
                    {
                        Settings.SetStringValue("EdiDeclarationPage_DeclarationSaveFile", value);
                    }
                }


        #endregion

        #region " **************   Configurer les télétransmissions sécurisées   **************"
            /* ceci concerne EbicsBankAccessPreferencesPage
              */
        #region Journal des événements

            public static int BankEbicsJournal //"BankEbicsJournal"
            {
                get
                {
                    // Fallback 30. The key has no page prefix, unlike the keys of the purge pages.
                    return Settings.GetIntValue("BankEbicsJournal", 30);
                }
                set
                {
                    Settings.SetIntValue("BankEbicsJournal", value);
                }
            }

        #endregion

        #region Sauvegarde des fichiers Banques Ebics

           // 5.1.20 : donc uniquement pour EBICS
               public static int BankEbicsSauve //"BankEbicsSauve"
                {
                    get
                    {
                        // Also falls back to 30, but is stored under its own key, separate from
                        // BankEbicsJournal.
                        return Settings.GetIntValue("BankEbicsSauve", 30);
                    }
                    set
                    {
                        Settings.SetIntValue("BankEbicsSauve", value);
                    }
                }
           public static bool BankCreateService //"BankCreateService"
                {
                    get
                    {
                        // Fallback false.
                        return Settings.GetBooleanValue("BankCreateService", false);
                    }
                    set
                    {
                        Settings.SetBooleanValue("BankCreateService", value);
                    }
                }

           public static string BankEbicsPathTrace //"BankEbicsPathTrace"
                {
                    get
                    {
                        // The trace folder falls back to CommonFolder plus Banques\Traces.
                        return Settings.GetStringValue("BankEbicsPathTrace", CommonFolder + "\\Banques\\Traces");
                    }
                    set
                    {
                        Settings.SetStringValue("BankEbicsPathTrace", value);
                    }
                }

           public static string BankEbicsSauveRepertoire //"BankEbicsSauveRepertoire"
                {
                    get
                    {
                        // The save folder falls back to CommonFolder plus Banques\SaveEbicsFile,
                        // next to the trace folder under the same Banques parent.
                        return Settings.GetStringValue("BankEbicsSauveRepertoire", CommonFolder + "\\Banques\\SaveEbicsFile");
                    }
                    set
                    {
                        Settings.SetStringValue("BankEbicsSauveRepertoire", value);
                    }
                }
           public static bool BankEbicsPrint //"BankEbicsPrint"
                {
                    get
                    {
                        // Fallback false.
                        return Settings.GetBooleanValue("BankEbicsPrint", false);
                    }
                    set
                    {
                        Settings.SetBooleanValue("BankEbicsPrint", value);
                    }
                }

        #endregion

        #region Certificats d'authentification / de chiffrement par défaut

           public static string DefaultCertificatAuthentification //"DefaultCertificatAuthentification"
                {
                    get
                    {
                        // null is passed as the fallback rather than an empty string, so code
                        // reading this, like the two other default-certificate properties, must
                        // expect null when nothing has been chosen.
                        return Settings.GetStringValue("DefaultCertificatAuthentification", null);
                    }
                    set
                    {
                        Settings.SetStringValue("DefaultCertificatAuthentification", value);
                    }
                }
           public static string DefaultCertificatEncryption //"DefaultCertificatEncryption"
                {
                    get
                    {
                        // null fallback, as for the authentication certificate.
                        return Settings.GetStringValue("DefaultCertificatEncryption", null);
                    }
                    set
                    {
                        Settings.SetStringValue("DefaultCertificatEncryption", value);
                    }
                }

        #endregion

        #region Certificat signataire par défaut

           public static string DefaultCertificatSignataire //"DefaultCertificatSignataire"
                {
                    get
                    {
                        // null fallback, as for the other default certificates.
                        return Settings.GetStringValue("DefaultCertificatSignataire", null);
                    }
                    set
                    {
                        Settings.SetStringValue("DefaultCertificatSignataire", value);
                    }
                }

        #endregion

        #region Multi Signature

		 public static bool IsWithMultiSignature //IsWithMultiSignature
                {
                    get
                    {
                        // Read-only and taken from SctConfiguration instead of Settings, so no
                        // setter in this class can change it. Unlike IsBizlog, it is looked up
                        // again on every access instead of being cached.
                        return SctConfiguration.GetBooleanValue("Application.MultiSignature", false);
                      
                    }
                   
                }
        #endregion

        #region Mode de signature TIMESTAMP

            // 0 (signature Timestamp désactivée), 1 (signature Timestamp optionnelle), 2 (signature Timestamp obligatoire)
            // Description "Indique le mode de signature Timestamp pour EAI Shell Direct Cabinet :
			// 0 (signature Timestamp désactivée), 1 (signature Timestamp optionnelle), 2 (signature Timestamp obligatoire)",
            // Valeur par défaut 0
            // Type de valeur système (Integer)
            public static int ModeSignatureTS
            {
                get
                {
                    // No setter, and nothing in this class writes this key. The value is returned
                    // unchecked, so a stored value outside 0 to 2 reaches callers unchanged.
                    return Settings.GetIntValue("ModeSignatureTS", 0);
                }
            }

        #endregion

        #endregion

        #region " **************   Acces a la trace des événements   **************"

        public static string EventLogPageFolderPurgeAuto //EtatTraceEvenement_FolderPurgeAuto
              {
                  get
                  {
                      // The fallback is CommonFolder plus Purge\Journal.
                      return Settings.GetStringValue("EaiEventLogPage_FolderPurgeAuto", CommonFolder + "\\Purge\\Journal");
                  }
                  set
                  {
                      Settings.SetStringValue("EaiEventLogPage_FolderPurgeAuto", value);
                  }
              }

             // Activer la purge automatique //"EtatTraceEvenement_MoveEltInFolder"
            public static bool EventLogPagePurgerAuto 
              {
                  get
                  {
                      // The value is stored under EaiEventLogPage_MoveEltInFolder, not under a
                      // PurgerAuto key. Search for that key when tracing this flag. Fallback true.
                      return Settings.GetBooleanValue("EaiEventLogPage_MoveEltInFolder", true);
                  }
                  set
                  {
                      Settings.SetBooleanValue("EaiEventLogPage_MoveEltInFolder", value);
                  }
              }

              // Dossier utilisé sélectionné par défaut // ce paramètre n'existe pas ?!
              public static bool EventLogPageMoveEltInFolder
              {
                  get
                  {
                      // Uses the EdiDeclarationPage_MoveEltInFolder key shared with
                      // DeclarationPageMoveEltInFolder, so the two properties always return the
                      // same value.
                      return Settings.GetBooleanValue("EdiDeclarationPage_MoveEltInFolder", true);
                  }
                  set
                  {
                      Settings.SetBooleanValue("EdiDeclarationPage_MoveEltInFolder", value);
                  }
              }

             // Supprimer définitivement de la base//"EtatTraceEvenement_RemoveElt"
             public static bool EventLogPageRemoveElt
              {
                  get
                  {
                      // Fallback false, as on the other pages.
                      return Settings.GetBooleanValue("EaiEventLogPage_RemoveElt", false);
                  }
                  set
                  {
                      Settings.SetBooleanValue("EaiEventLogPage_RemoveElt", value);
                  }
              }

             // Actualisation des paramètres de purge automatique//"EtatTraceEvenement_PurgeAutoDate"
             public static string EventLogPagePurgeAutoDate
              {
                  get
                  {
                      // Date string with empty fallback.
                      return Settings.GetStringValue("EaiEventLogPage_PurgeAutoDate", "");
                  }
                  set
                  {
                      Settings.SetStringValue("EaiEventLogPage_PurgeAutoDate", value);
                  }
              }
              public static int EventLogPagePurgerAutoValue //"EtatTraceEvenement_PurgerAutoValue"
              {
                  get
                  {
                      // Fallback 3, the smallest of the three pages' purge values.
                      return Settings.GetIntValue("EaiEventLogPage_PurgerAutoValue", 3);
                  }
                  set
                  {
                      Settings.SetIntValue("EaiEventLogPage_PurgerAutoValue", value);
                  }
              }
            public static int EventLogPagePurgerAutoInterval //"EtatTraceEvenement_PurgerAutoInterval"
              {
                  get
                  {
                      // Uses the _V2 key, so values under the unsuffixed name are not read.
                      return Settings.GetIntValue("EaiEventLogPage_PurgerAutoInterval_V2" , 0);
                  }
                  set
                  {
                      Settings.SetIntValue("EaiEventLogPage_PurgerAutoInterval_V2", value);
                  }
              }
            public static int EventLogPagePurgerCleanValue //"EtatTraceEvenement_CleanValue"
              {
                  get
                  {
                      // Fallback 3, stored separately from the purge value.
                      return Settings.GetIntValue("EaiEventLogPage_CleanValue", 3);
                  }
                  set
                  {
                      Settings.SetIntValue("EaiEventLogPage_CleanValue", value);
                  }
              }
             public static int EventLogPagePurgerCleanInterval //"EtatTraceEvenement_CleanInterval"
              {
                  get
                  {
                      // Fallback 0; this key has no _V2 suffix.
                      return Settings.GetIntValue("EaiEventLogPage_CleanInterval", 0);
                  }
                  set
                  {
                      Settings.SetIntValue("EaiEventLogPage_CleanInterval", value);
                  }
              }

        #endregion

              // Envoi direct/ indirect

            /* 5.1.31
             * 	renommage de getTDFCDirectMode en GetDeclarationTypeDirect
             * 	renommage de getTvaAnnexeDirectMode en GetDeclarationTypeDirect
             * 
             * Signification du typeDeclaration: MT(mode) FR(France) / RdC ...
             * high tradition to continue with it, to keep backward compatibility
             * 
             *  OPERATION=getTDFCTdftMode&getTDFCCerfaMode&getTDFCCertificatMode&getTDFCCivility
             *  OPERATION=getTDFCTdftMode&getTDFCCerfaMode   renamed:GetDeclarationTypeDirect,SetDeclarationTypeDirect
             * OPERATION=getTDFCTdftPath&getTDFCCerfaPath&getTDFCCertificatPath
             *   OPERATION=getTDFCTdftPath&getTDFCCerfaPath  //indirect mode:renamed:GetDeclarationIndirectFolder, SetDeclarationIndirectFolder
             * */

        public static bool GetDeclarationTypeDirect(string name)
        {
            // The key is the name passed in followed by _MT_mode. For example, name "X" reads
            // X_MT_mode. The fallback true means a name with no stored value counts as direct. A
            // null name still works, because C# concatenation turns it into the key _MT_mode.
            return EaiPreferences.Settings.GetBooleanValue(name + "_MT_mode", true);
        }

        public static string GetDeclarationIndirectFolder(string name)
        {
            // Reads name + "_MT_folder" with an empty fallback. For a name never set through
            // SetDeclarationIndirectFolder, the folder comes back empty.
            return EaiPreferences.Settings.GetStringValue(name + "_MT_folder", "");
        }

        public static void SetDeclarationIndirectFolder(string name, string folder)
        {
            // Writes the key that GetDeclarationIndirectFolder reads. The name must match exactly
            // for the value to be found again.
            EaiPreferences.Settings.SetStringValue(name + "_MT_folder", folder);
        }

        public static void SetDeclarationTypeDirect(string name, bool bDirect)
        {
            // Writes the key that GetDeclarationTypeDirect reads. Passing false switches that name
            // to the indirect mode, whose folder is kept under the _MT_folder key.
            EaiPreferences.Settings.SetBooleanValue(name + "_MT_mode", bDirect);
        }

        public static bool ProxyUseLoginPassword
        {
            // Fallback false, so proxy credentials are not used until this flag is set.
            get { return EaiPreferences.Settings.GetBooleanValue("UseProxyLoginPassword", false); }
            set { EaiPreferences.Settings.SetBooleanValue("UseProxyLoginPassword", value); }
        }

        public static bool DontUseProxy
        {
            // Fallback false, so the proxy settings apply unless this flag is set.
            get { return EaiPreferences.Settings.GetBooleanValue("DontUseProxy", false); }
            set { EaiPreferences.Settings.SetBooleanValue("DontUseProxy", value); }
        }

        public static string ProxyPwd
        {
            // Empty fallback; used with ProxyLogin when ProxyUseLoginPassword is set.
            get { return EaiPreferences.Settings.GetStringValue("ProxyPwd", ""); }
            set { EaiPreferences.Settings.SetStringValue("ProxyPwd", value); }
        }

        public static string ProxyUrl
        {
            get 
            {
                // The stored value is read raw and then cleaned, so what the getter returns can
                // differ from what the setter wrote.
                string s = EaiPreferences.Settings.GetStringValue("ProxyUrl", "");
                if (s.Contains("https://"))
                {
                    s = s.Replace("https://", "");
                }
                if (s.Contains("http://"))
                {
                    s = s.Replace("http://", "");
                }

                return s;
            }
            // The setter stores the value as given, scheme included. Only reads strip it.
            set { EaiPreferences.Settings.SetStringValue("ProxyUrl", value); }
        }

        public static string ProxyLogin
        {
            get { return EaiPreferences.Settings.GetStringValue("ProxyLogin", ""); }
            set { EaiPreferences.Settings.SetStringValue("ProxyLogin", value); }
        }

        public static string ProxyChecksum
        {
            // The key is just Checksum, with no Proxy prefix, so search for that name when tracing
            // it.
            get { return EaiPreferences.Settings.GetStringValue("Checksum", ""); }
            set { EaiPreferences.Settings.SetStringValue("Checksum", value); }
        }

        public static string MailerSmtpHost
        {
            // The mailer keys use dotted names with a Mailer. prefix, unlike most keys here. All
            // four mailer properties fall back to an empty string.
            get { return EaiPreferences.Settings.GetStringValue("Mailer.SmtpHost", ""); }
            set { EaiPreferences.Settings.SetStringValue("Mailer.SmtpHost", value); }
        }

        public static string MailerSmtpLogin
        {
            get { return EaiPreferences.Settings.GetStringValue("Mailer.SmtpLogin", ""); }
            set { EaiPreferences.Settings.SetStringValue("Mailer.SmtpLogin", value); }
        }

        public static string MailerSmtpPassword
        {
            get { return EaiPreferences.Settings.GetStringValue("Mailer.SmtpPassword", ""); }
            set { EaiPreferences.Settings.SetStringValue("Mailer.SmtpPassword", value); }
        }

        public static string MailerSmtpEmailTest
        {
            // Empty fallback, like the other mailer settings.
            get { return EaiPreferences.Settings.GetStringValue("Mailer.SmtpEmailTest", ""); }
            set { EaiPreferences.Settings.SetStringValue("Mailer.SmtpEmailTest", value); }
        }

        public static string DADSUExportDirectory
        {
           get
                {
                    // The fallback is CommonFolder followed by a fixed folder name, used exactly
                    // as written in the literal.
                    return Settings.GetStringValue("DADSUExportDirectory", CommonFolder + "\\Export...");
                }
            set
            {
                Settings.SetStringValue("DADSUExportDirectory", value);
            }
        }
        public static string ArchiveGravureDiskPath
        {
            // Empty fallback, so there is no default path.
            get { return EaiPreferences.Settings.GetStringValue("Archive.Gravure.Disque.Chemin", ""); }
            set { EaiPreferences.Settings.SetStringValue("Archive.Gravure.Disque.Chemin", value); }
        }

        public static bool ArchiveGravureAllFiles
        {
            // Fallback true.
            get { return EaiPreferences.Settings.GetBooleanValue("Archive.Gravure.AllFiles", true); }
            set { EaiPreferences.Settings.SetBooleanValue("Archive.Gravure.AllFiles", value); }
        }
        public static int ArchiveGravureNumber
        {
            // Fallback 1.
            get { return EaiPreferences.Settings.GetIntValue("Archive.Gravure.Number", 1); }
            set { EaiPreferences.Settings.SetIntValue("Archive.Gravure.Number", value); }
        }
        public static bool ArchiveGravureChecked
        {
            // Fallback true.
            get { return EaiPreferences.Settings.GetBooleanValue("Archive.Gravure.Checked", true); }
            set { EaiPreferences.Settings.SetBooleanValue("Archive.Gravure.Checked", value); }
        }
            public static bool ConfirmDeleteRecord//ConfirmDeleteRecord
            {
                get
                {
                    // The key is ConfSuppressionEnregistrement, not the property name. Fallback
                    // true, so deletions ask for confirmation until it is turned off.
                    return Settings.GetBooleanValue("ConfSuppressionEnregistrement", true);
                }
                set
                {
                    Settings.SetBooleanValue("ConfSuppressionEnregistrement", value);
                }
            }

            public static bool ShowMessageGenerateTextDADSU //ShowMessageGenerateTextDADSU
            {
                get
                {
                    // Fallback true; a separate key from GenerateTextDADSU.
                    return Settings.GetBooleanValue("ShowMessageGenerateTextDADSU", true);
                }
                set
                {
                    Settings.SetBooleanValue("ShowMessageGenerateTextDADSU", value);
                }
            }

            public static bool GenerateTextDADSU 
            {
                get
                {
                    // The key is ConfGenerateTextDADSU. Fallback false.
                    return Settings.GetBooleanValue("ConfGenerateTextDADSU", false);
                }
                set
                {
                    Settings.SetBooleanValue("ConfGenerateTextDADSU", value);
                }
            }

            public static bool QuestionOnLeaveApplication 
            {
                get
                {
                    // Fallback true.
                    return Settings.GetBooleanValue("QuestionOnLeaveApplication", true);
                }
                set
                {
                    Settings.SetBooleanValue("QuestionOnLeaveApplication", value);
                }
            }

            public static bool StopVignette
            {
                get
                {
                    // The key is Stop_vignette. Fallback false.
                    return Settings.GetBooleanValue("Stop_vignette", false);
                }
                set
                {
                    Settings.SetBooleanValue("Stop_vignette", value);
                }
            }

            public static bool ManualySendDeclaration
            {
                get
                {
                    // The key is FormulaireTVAPDF, which is a different key from the
                    // AfficherFormulaireTVAPDF key used by ShowFormulaireTVAPDF. The two flags are
                    // independent.
                    return Settings.GetBooleanValue("FormulaireTVAPDF", false);
                }
                set
                {
                    Settings.SetBooleanValue("FormulaireTVAPDF", value);
                }
            }

            public static bool ShowFormulaireTVAPDF
            {
                get
                {
                    // Short-circuit AND: when the service capability IsUsableCerfaTva is false,
                    // the stored flag is not read and the getter returns false. For example, with
                    // the capability false and the stored flag true, the result is false.
                    return ServiceCapabilities.Instance.IsUsableCerfaTva && Settings.GetBooleanValue("AfficherFormulaireTVAPDF", true);
                }
                set
                {
                    // The setter always stores the flag, even when the capability would make the
                    // getter return false. The stored choice comes back once the capability is
                    // true.
                    Settings.SetBooleanValue("AfficherFormulaireTVAPDF", value);
                }
            }

             public static bool UpdateDeclarationOnBegin
            {
                get
                {
                    return Settings.GetBooleanValue("UpdateDeclarationOnBegin", true);
                }
                set
                {
                    Settings.SetBooleanValue("UpdateDeclarationOnBegin", value);
                }
            }

            public static bool ShowDlgQuitTvaEditor
            {
                get
                {
                    // The key string must be kept exactly as written, character for character, or
                    // stored values stop being found.
                    return Settings.GetBooleanValue("ShowDlgQuiteTvaEDitor", true);
                }
                set
                {
                    Settings.SetBooleanValue("ShowDlgQuiteTvaEDitor", value);
                }
            }

            public static bool WaitDeclarationFinalStatus
            {
                get
                {
                    // The key is WaitFinalStatus. Fallback true.
                    return Settings.GetBooleanValue("WaitFinalStatus", true);
                }
                set
                {
                    Settings.SetBooleanValue("WaitFinalStatus", value);
                }
            }

            public static int TimerDeclarationStatusRefresh
            {
                get
                {
                    // The key is TimerRefresh. Fallback 60000. The number is returned as stored,
                    // with no range check.
                    return Settings.GetIntValue("TimerRefresh", 60000);
                }
                set
                {
                    Settings.SetIntValue("TimerRefresh", value);
                }
            }

           // chosen for EDIPOST to comply with DAE TVA
           // 30'000'000 + formulaire PDF+SAFE-T+XML+en base64 < 60'000'000 
            public static int MaxDeclarationXmlFileLength
            {
                get
                {
                    int maxFileLength;

                    // The fallback matches the value checked on the next line. An absent key
                    // therefore follows the same path as a stored 2000000.
                    maxFileLength = Settings.GetIntValue("MaxFileLength", 2000000);
                    // Worked cases: with the key absent or holding 2000000, the getter returns
                    // 30000000 and writes it back. A stored 5000000 is returned unchanged.
                    if (2000000 == maxFileLength)//il fallait pouvoir changer pour expedier vers tous les partenaires, et comme comme MaxFileLength c'est couramment 2'000'000, alors que EDIW supporte 30'000'000...
                    {
                        maxFileLength = 30000000;
                        // Writing the value back means later reads return 30000000 directly. A
                        // value of 2000000 set through the setter is replaced on the next read.
                        Settings.SetIntValue("MaxFileLength", maxFileLength);
                    }
                    return maxFileLength;
                }
                set
                {
                    // The setter stores any value without bounds checks; only 2000000 is
                    // rewritten, and only when it is read.
                    Settings.SetIntValue("MaxFileLength", value);
                }
            }

            public static bool SettingUpdate
            {
                get
                {
                    // Fallback false.
                    return Settings.GetBooleanValue("SettingUpdate", false);
                }
                set
                {
                    Settings.SetBooleanValue("SettingUpdate", value);
                }
            }

            public static bool SaveDisplayPreferencesBeforeLeaving
            {
                get
                {
                    // Fallback true.
                    return Settings.GetBooleanValue("SaveDisplayPreferencesBeforeLeaving", true);
                }
                set
                {
                    Settings.SetBooleanValue("SaveDisplayPreferencesBeforeLeaving", value);
                }
            }

            public static bool SavePreference
            {
                get
                {
                    // Fallback true.
                    return Settings.GetBooleanValue("SavePreference", true);
                }
                set
                {
                    Settings.SetBooleanValue("SavePreference", value);
                }
            }

            public static string StyleSheetDateLastDownload
            {
                get
                {
                    // The key is DateLastDownload, with no StyleSheet prefix. The date is kept as
                    // a string with an empty fallback.
                    return Settings.GetStringValue("DateLastDownload", "");
                }
                set
                {
                    Settings.SetStringValue("DateLastDownload", value);
                }
            }

            public static string StyleSheetVersionLastDownload
            {
                get
                {
                    // The key is VersionLastDownload; empty fallback.
                    return Settings.GetStringValue("VersionLastDownload", "");
                }
                set
                {
                    Settings.SetStringValue("VersionLastDownload", value);
                }
            }

            public static bool ShowTestConnection
            {
                get
                {
                    // Fallback true.
                    return Settings.GetBooleanValue("ShowTestConnection", true);
                }
                set
                {
                    Settings.SetBooleanValue("ShowTestConnection", value);
                }
            }
            public static bool ContratDsij
            {
                get
                {
                    // Fallback false.
                    return Settings.GetBooleanValue("ContratDsij", false);
                }
                set
                {
                    Settings.SetBooleanValue("ContratDsij", value);
                }
            }
            public static bool IsBizlog
            {
                get
                {
                    {
                        // The value is read once per process and cached, so later changes to
                        // Application.DataAccessLayer are not picked up until a new process
                        // starts.
                        if (!_isBizlog.HasValue)
                        {
                            // If the key is absent, the fallback "Bizlog" makes the result true.
                            // Equals is an ordinal, case-sensitive comparison, so a stored
                            // "bizlog" gives false.
                            _isBizlog = SctConfiguration.GetStringValue("Application.DataAccessLayer", "Bizlog").Equals("Bizlog");
                        }
                        return _isBizlog.Value;
                    }
                }
            }
            public static string CommonFolder
            {
                get
                {
                    if (_commonFolder == null)
                    {
                        // Opens a second settings store, separate from Settings, at a fixed folder
                        // under roaming application data, and reads Application.DataFolder from
                        // it. Its fallback is another fixed folder under the same root.
                        _commonFolder = new UbiApplicationSettings(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Sage\\generic Application").GetStringValue("Application.DataFolder", System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Sage\\Direct");
                        // Replaces an empty or null result with the same fixed folder used as the
                        // fallback above. The cached folder therefore always ends with a non-empty
                        // subpath.
                        if (String.IsNullOrEmpty(_commonFolder))
                        {
                            _commonFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Sage\\Direct";
                        }
                    }
                    return _commonFolder;
                }
            }
                
            public static string UrlSagePortalMembershipInternal
            {
             get 
                {
                    // When nothing is stored, the fallback is a fixed web-service address held in
                    // the literal.
                    return Settings.GetStringValue("UrlSagePortalMembershipInternal", "http://membership-preprod.example/webservice/MembershipInternal.asmx");
                }
                set 
                {
                    Settings.SetStringValue("UrlSagePortalMembershipInternal", value); 
                }
            }
            /// <summary>
            /// Cache for IsBizlog; null means the configuration has not been read yet.
            /// </summary>
            private static bool? _isBizlog;
            /// <summary>
            /// Cache for CommonFolder; null means the folder has not been resolved yet. Once set,
            /// it is never recomputed in this class.
            /// </summary>
            private static string _commonFolder;

            public static bool DontNotifyUpdate
            {
                get
                {
                    // Fallback false, so update notifications are on unless turned off.
                    return Settings.GetBooleanValue("DontNotifyUpdate", false);
                }
                set
                {
                    Settings.SetBooleanValue("DontNotifyUpdate", value);
                }
            }
           public static bool ForcePDF
            {
                // Fallback false.
                get { return Settings.GetBooleanValue("ForcePDF", false); }
                set { Settings.SetBooleanValue("ForcePDF", value); }
            }
           public static bool IsProvisionningOpen
           {
               get
               {
                   // Fallback false. The key is spelled exactly as written.
                   return Settings.GetBooleanValue("IsProvisionningOpen", false);
               }
               set
               {
                   Settings.SetBooleanValue("IsProvisionningOpen", value);
               }
           }  

    }
}
