/*
 * Drives a disc recorder through the IMAPI wrapper to pick a drive, read the state of the medium
 * in it and burn an archive onto it. SelectDiscRecorder stores the chosen recorder index and
 * caches the media flags, free blocks, session count and maximum write speed. The state properties
 * and the speed list only read those cached values. OpenClose, GetDefaultDiscRecorder and
 * RecordWithOption reuse the stored index, and every recorder operation creates its own DiscMaster
 * and disposes it before returning. During RecordWithOption the library events go through private
 * handlers into the optional SuiviByValeur callback, each tagged with a MessageFrom value, and the
 * callback's answer to a cancel query can stop the burn.
 */
namespace Eai.Services.Archives.Desktop
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using Eai.Services.Archives.Model.Archive;
    using Ubiquis.Kernel.Core;
    using vbAccelerator.Components.ImapiWrapper;

    /// <summary>
    ///  Gestion du multiGraveur
    /// </summary>
    internal class ArchiveManageGraveur : IDisposable
    {
        /// <summary>
        /// Calcul du temps
        /// </summary>
        /// <param name="ival">evenement</param>
        public delegate void CalculTempsEstime(int ival);

        /// <summary>
        /// Suivi de l'operation du Graveur
        /// </summary>
        /// <param name="str">Chaine de retour</param>
        public delegate void InformationSuiviGraveur(string str);

        /// <summary>
        /// Suivi de l'operation du Graveur par valeur (modularisé)
        /// </summary>
        /// <param name="from">MessageFrom</param>
        /// <param name="val1">entier 1 reçu</param>
        /// <param name="val2">entier 2 reçu</param>
        /// <returns>bool pour arreter les operations en cours</returns>
        public delegate bool InformationSuiviGraveurByValeur(MessageFrom from, int val1, int val2);

        /// <summary>
        /// Enumération des messages de retours
        /// </summary>
        internal enum MessageFrom
        {
            /// <summary>
            /// From addProgress
            /// </summary>
            addProgress = 0,

            /// <summary>
            /// From blockProgress
            /// </summary>
            blockProgress = 1,

            /// <summary>
            /// From burnComplete
            /// </summary>
            burnComplete = 2,

            /// <summary>
            /// From closingDisc
            /// </summary>
            closingDisc = 3,

            /// <summary>
            /// From eraseComplete
            /// </summary>
            eraseComplete = 4,

            /// <summary>
            /// From pnPActivity
            /// </summary>
            pnPActivity = 5,

            /// <summary>
            /// From preparingBurn
            /// </summary>
            preparingBurn = 6,

            /// <summary>
            /// From queryCancel
            /// </summary>
            queryCancel = 7,

            /// <summary>
            /// From trackProgress
            /// </summary>
            trackProgress = 8
        }

        /// <summary>
        /// ref calcul du temps
        /// </summary>
        private CalculTempsEstime _calculTempsEstime;

        /// <summary>
        /// free block detecté
        /// </summary>
        private int _freeBlock;

        /// <summary>
        /// mediaflags detecté
        /// </summary>
        private MEDIA_FLAGS _mediaFlags;

        /// <summary>
        /// media présent
        /// </summary>
        private bool _mediaPresent;

        /// <summary>
        /// session
        /// </summary>
        private byte _session;

        /// <summary>
        /// vitesse maximum
        /// </summary>
        private int _vitesseMax;

        /// <summary>
        /// index du graveur pour MultiGraveur
        /// </summary>
        private int _indexeGraveur;

        /// <summary>
        /// liste des vitesses possibles
        /// </summary>
        private List<string> _listVitesse;

        /// <summary>
        /// archive
        /// </summary>
        private IArchive _archive;

        /// <summary>
        /// manager d'archive
        /// </summary>
        private IArchiveManager _manager;

        /// <summary>
        /// suivi de l'operation du graveur par valeur (modularisé)
        /// </summary>
        private InformationSuiviGraveurByValeur _suiviByValeur;

        /// <summary>
        /// Sets SuiviByValeur
        /// </summary>
        public InformationSuiviGraveurByValeur SuiviByValeur
        {
            set
            {
                // Every event handler below forwards to this callback. While it is null, events go
                // unreported and QueryCancel leaves the library's cancel flag untouched.
                _suiviByValeur = value;
            }
        }

        /// <summary>
        /// recupère la liste des vitesse possible pour les propositions
        /// </summary>
        public List<string> ListVitesse
        {
            get
            {
                // Stays null until SelectDiscRecorder has run once, and is replaced by a new list
                // on each later selection.
                return _listVitesse;
            }
        }

        /// <summary>
        /// test si le graveur est en état de gravé Vide/Ok
        /// </summary>
        public EtatCD_DVD GraveurOk
        {
            get
            {
                // The disc must be both present and flagged writable. A present disc without the
                // writable flag falls to the else branch and is reported as Vide, the same as an
                // empty drive.
                if ((this._mediaFlags & MEDIA_FLAGS.writable) == MEDIA_FLAGS.writable
                    && this._mediaPresent)
                {
                        if ((this._mediaFlags & MEDIA_FLAGS.unrecognizedformat) == MEDIA_FLAGS.unrecognizedformat)
                        {
                            // Reading this property shows a warning dialog as a side effect, so
                            // each read made while the format is unrecognized shows it again.
                            Ubiquis.Desktop.Forms.UbiAlert.Warning(Eai.Shell.Model.Services.ServiceCapabilities.Instance.FullApplicationName,
                                EaiDesktopArchiveStringsBase.ArchiveAlimentationErrorIMAPI);
                            return EtatCD_DVD.CD_Illisible;
                        }
                       else
                        {
                            return EtatCD_DVD.Pret;
                        }
                }
                else
                {
                    return EtatCD_DVD.Vide;
                }
            }
        }

        /// <summary>
        /// etat cd dvd lu par le graveur
        /// </summary>
        public string EtatCD_DVDLabel
        {
            get
            {
                // Unlike GraveurOk, this label ignores the writable flag, so a present,
                // recognized, non-writable disc is labelled ready here while GraveurOk reports it
                // as Vide.
                if (this._mediaPresent)
                {
                    if ((this._mediaFlags & MEDIA_FLAGS.unrecognizedformat) == MEDIA_FLAGS.unrecognizedformat)
                    {
                        return EaiDesktopArchiveStringsBase.ArchiveAlimentationGraveurErreur.ToString();
                    }
                    else
                    {
                        return EaiDesktopArchiveStringsBase.ArchiveAlimentationGraveurPret.ToString();
                    }
                }
                else
                {
                    return EaiDesktopArchiveStringsBase.ArchiveAlimentationGraveurVide.ToString();
                }
            }
        }

        /// <summary>
        /// cf freeblock
        /// </summary>
        public int FreeBlock
        {
            get
            {
                // Cached by the last SelectDiscRecorder call, and 0 before any selection.
                return _freeBlock;
            }
        }

        /// <summary>
        /// cf session
        /// </summary>
        public byte Sessions
        {
            get
            {
                // Cached by the last SelectDiscRecorder call, and 0 before any selection.
                return _session;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="archive">archive à grave</param>
        /// <param name="manager">manager de l'archive</param>
        public ArchiveManageGraveur(IArchive archive, IArchiveManager manager)
        {
            // The archive may be null. RecordWithOption then returns before anything is staged or
            // burned.
            _archive = archive;
            _manager = manager;
        }

        /// <summary>
        /// suivi de progression de la gravure
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="args">standard</param>
        private void _master_TrackProgress(object sender, ProgressEventArgs args)
        {
            if (_suiviByValeur != null)
            {
                // Completed and Total go out as val1 and val2. The callback's return value is
                // ignored here.
                _suiviByValeur(MessageFrom.trackProgress, args.Completed, args.Total);
            }
        }

        /// <summary>
        /// requete d'annulation
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="args">standard</param>
        private void _master_QueryCancel(object sender, QueryCancelEventArgs args)
        {
            if (_suiviByValeur != null)
            {
                // The callback's result becomes the cancel answer, so returning true stops the
                // running operation. The zeros carry no data.
                args.Cancel = _suiviByValeur(MessageFrom.queryCancel, 0, 0);
            }
        }

        /// <summary>
        /// preparation de graver - synchronisation
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="args">standard</param>
        private void _master_PreparingBurn(object sender, EstimatedTimeOperationEventArgs args)
        {
            if (_calculTempsEstime != null)
            {
                _calculTempsEstime(args.EstimatedSeconds);
            }

            if (_suiviByValeur != null)
            {
                // The estimated seconds go out as val1, and val2 is always 0.
                _suiviByValeur(MessageFrom.preparingBurn, args.EstimatedSeconds, 0);
            }
        }

        /// <summary>
        /// activité d'acces du graveur
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="e">standard object event</param>
        private void _master_PnPActivity(object sender, EventArgs e)
        {
            // Writes the event arguments to the console before notifying the callback.
            Console.WriteLine("PnPActivity:" + e);
            if (_suiviByValeur != null)
            {
                _suiviByValeur(MessageFrom.pnPActivity, 0, 0);
            }
        }
    
        /// <summary>
        /// action Efface complete
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="args">standard</param>
        private void _master_EraseComplete(object sender, CompletionStatusEventArgs args)
        {
            if (_suiviByValeur != null)
            {
                // Only the eraseComplete tag is sent, with zeros. The completion status in args is
                // not passed on.
                _suiviByValeur(MessageFrom.eraseComplete, 0, 0);
            }
        }

        /// <summary>
        /// action Fermeture du disque
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="args">standard</param>
        private void _master_ClosingDisc(object sender, EstimatedTimeOperationEventArgs args)
        {
            if (_suiviByValeur != null)
            {
                // As with preparingBurn, the estimated seconds go in val1 and val2 is 0.
                _suiviByValeur(MessageFrom.closingDisc, args.EstimatedSeconds, 0);
            }
        }

        /// <summary>
        /// Gravé completement en standard
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="args">standard</param>
        private void _master_BurnComplete(object sender, CompletionStatusEventArgs args)
        {
        }

        /// <summary>
        /// Block Progress
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="args">standard</param>
        private void _master_BlockProgress(object sender, ProgressEventArgs args)
        {
            if (_suiviByValeur != null)
            {
                // Completed and Total of the block progress go out as val1 and val2. The return
                // value is ignored.
                _suiviByValeur(MessageFrom.blockProgress, args.Completed, args.Total);
            }
        }

        /// <summary>
        /// progression de l'ajout des fichiers
        /// </summary>
        /// <param name="sender">standard</param>
        /// <param name="args">standard</param>
        private void _master_AddProgress(object sender, ProgressEventArgs args)
        {
            if (_suiviByValeur != null)
            {
                // Reports file-adding progress as Completed/Total in val1/val2. The return value
                // is ignored.
                _suiviByValeur(MessageFrom.addProgress, args.Completed, args.Total);
            }
        }

        /// <summary>
        /// Libération, supprime la finalisation
        /// </summary>
        public void Dispose()
        {
            // Every method that uses a DiscMaster disposes it itself, so the only work here is
            // suppressing finalization.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Detection de tous les disques gravable
        /// </summary>
        /// <returns>retourne une liste map de l'emplacement + nom du disque gravable, sinon null</returns>
        internal static string[] FindAllRecordableDisk()
        {
            try
            {
                using (DiscMaster master = new DiscMaster())
                {
                    // Returns null rather than an empty array when no recorder exists. It also
                    // returns null on any exception, which is only logged at debug level.
                    if (master.DiscRecorders.Count > 0)
                    {
                        string[] tableau = new string[master.DiscRecorders.Count];
                        int i = 0;
                        foreach (DiscRecorder recorder in master.DiscRecorders)
                        {
                            // The drive letter and PnP identifier are concatenated with no
                            // separator, whereas GetDefaultDiscRecorder puts ": " between them.
                            // The array order follows the enumeration order of DiscRecorders.
                            tableau[i] = recorder.DriveLetter + recorder.PnPID;
                            i++;
                        }

                        return tableau;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (Exception exception)
            {
                UbiLog.Debug(exception);
                return null;
            }
        }

        /// <summary>
        /// Detection du premier graveur bon
        /// </summary>
        /// <returns>retourne une map map de l'emplacement + nom du disque gravable, sinon null</returns>
        public string GetDefaultDiscRecorder()
        {
            try
            {
                using (DiscMaster master = new DiscMaster())
                {
                    if (master.DiscRecorders.Count > 0)
                    {
                        // Uses the stored index, which is 0 until SelectDiscRecorder runs. An
                        // index out of range throws inside the try, so the caller gets an empty
                        // string and a debug log entry.
                        return master.DiscRecorders[_indexeGraveur].DriveLetter + ": " + master.DiscRecorders[_indexeGraveur].PnPID;
                    }
                    else
                    {
                        return string.Empty;
                    }
                }
            }
            catch (Exception exception)
            {
                UbiLog.Debug(exception);
                return string.Empty;
            }
        }

        /// <summary>
        /// Sélectionne un graveur en particulier et lit les informations dessus
        /// </summary>
        /// <param name="indexe">indexe du graveur</param>
        public void SelectDiscRecorder(int indexe)
        {
            Console.WriteLine("On entre");
            using (DiscMaster master = new DiscMaster())
            {
                master.PreparingBurn += new EstimatedTimeOperationEventHandler(this._master_PreparingBurn);

                // The index is stored before the recorder is accessed, so it is already updated
                // even if a later step in this method throws.
                _indexeGraveur = indexe;
                DiscRecorder recorder = master.DiscRecorders[indexe];

                // Exclusive access is held while media details and properties are read, and is
                // released by CloseExclusive at the end. An exception in between leaves this
                // method without reaching that call.
                recorder.OpenExclusive();
                MediaDetails media = recorder.GetMediaDetails();

                // These four values feed FreeBlock, GraveurOk, EtatCD_DVDLabel and Sessions until
                // the next selection.
                _freeBlock = media.FreeBlocks;
                _mediaFlags = media.MediaFlags;
                _mediaPresent = media.MediaPresent;
                _session = media.Sessions;

                foreach (Property maxWrite in recorder.Properties)
                {
                    // Every property is scanned, so if several carry this name the last one wins.
                    // If none does, _vitesseMax keeps its previous value, which is 0 on a first
                    // call and gives an empty speed list.
                    if (maxWrite.Name.Equals("MaxWriteSpeed"))
                    {
                        // The property value is converted with the current culture. A value that
                        // is not numeric throws out of this method.
                        _vitesseMax = Convert.ToInt32(maxWrite.Value, CultureInfo.CurrentCulture);
                    }
                }
                // Must run after _vitesseMax has been read, because the list is derived from it.
                this._createLabelVitesse();
                recorder.CloseExclusive();
                Console.WriteLine("On sort");
            }
        }

        /// <summary>
        /// Sert à Fermer-ouvrir le graveur pour faire de la synchronisation
        /// </summary>
        /// <returns>bool si q tjr la ou non</returns>
        public bool OpenClose()
        {
            bool ok = true;
            using (DiscMaster master = new DiscMaster())
            {
                // The recorder lookup sits outside the try, so a bad index throws to the caller.
                // Only failures while opening, ejecting or closing produce false.
                DiscRecorder recorder = master.DiscRecorders[_indexeGraveur];
                try
                {
                    recorder.OpenExclusive();
                    // Ejects the tray between acquiring and releasing exclusive access. A failure
                    // is logged as an exception, not at debug level.
                    recorder.Eject();
                    recorder.CloseExclusive();
                }
                catch (Exception exception)
                {
                    ok = false;
                    UbiLog.Exception(exception);
                }
            }

            return ok;
        }

        /// <summary>
        /// record avec options
        /// </summary>
        /// <param name="simulate">simuler un enregistrement</param>
        /// <param name="FileNameTemp">fichier SCL temp</param>
        internal void RecordWithOption(bool simulate, string FileNameTemp)
        {
            string checkSum = string.Empty;
            // Built up below as "Societe SourceData Year[ Period]" and used only to name the table
            // of contents and the Scl file at the disc root.
            string name = string.Empty;
            using (DiscMaster master = new DiscMaster())
            {
                // All handlers are attached to this DiscMaster only and are released with it at
                // the end of the using block, so no subscription outlives one call.
                master.AddProgress += new ProgressEventHandler(this._master_AddProgress);
                master.BlockProgress += new ProgressEventHandler(this._master_BlockProgress);
                master.BurnComplete += new CompletionStatusEventHandler(this._master_BurnComplete);
                master.ClosingDisc += new EstimatedTimeOperationEventHandler(this._master_ClosingDisc);
                master.EraseComplete += new CompletionStatusEventHandler(this._master_EraseComplete);
                master.PnPActivity += new EventHandler(this._master_PnPActivity);
                master.PreparingBurn += new EstimatedTimeOperationEventHandler(this._master_PreparingBurn);
                master.QueryCancel += new QueryCancelEventHandler(this._master_QueryCancel);
                master.TrackProgress += new ProgressEventHandler(this._master_TrackProgress);

                using (JolietDiscMaster jolietMaster = master.JolietDiscMaster())
                {
                    bool styleCopy = false;
                    DiscRecorder recorder = master.DiscRecorders[_indexeGraveur];
                    // Makes the stored recorder the active target before any content is staged.
                    master.DiscRecorders.ActiveDiscRecorder = recorder;
                    // With no archive, the method returns here without burning. The using blocks
                    // still dispose the Joliet master and the DiscMaster.
                    if (_archive == null)
                    {
                       return; 
                    }

                    name = UbiString.MakeValidFileName(_archive.Societe);

                    // pathFile mirrors the folder path being created on the disc, starting with a
                    // backslash at the root. It is later handed to the stylesheet rewrite and to
                    // the table of contents.
                    string pathFile = @"\" + UbiString.MakeValidFileName(_archive.Societe);
                    JolietDiscMasterStorage societeFolder = jolietMaster.RootStorage.CreateSubFolder(UbiString.MakeValidFileName(_archive.Societe));

                    pathFile = pathFile + @"\" + _archive.SourceData;
                    name = name + " " + _archive.SourceData;
                    JolietDiscMasterStorage dataMasterFolder = societeFolder.CreateSubFolder(_archive.SourceData);

                    // Both period bounds are parsed with the current culture. A string in another
                    // format throws FormatException before anything is burned.
                    DateTime beginDate = DateTime.Parse(_archive.PeriodBegin, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None);
                    DateTime endDate = DateTime.Parse(_archive.PeriodeEnd, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None);

                    // The year folder name is computed from both dates, and its FolderName is what
                    // gets appended to pathFile and name.
                    dataMasterFolder = dataMasterFolder.CreateSubFolder(ArchiveFonctionUtile.ContruitDossierAnnee(beginDate, endDate));
                    pathFile = pathFile + @"\" + dataMasterFolder.FolderName;
                    // For company S, source D and year folder Y, Annee gives name "S D Y" and path
                    // "\S\D\Y". Mois and Trimestre add a further subfolder M, giving "S D Y M" and
                    // "\S\D\Y\M". Any other period type adds nothing beyond the year.
                    switch (_archive.TypePeriod)
                    {
                        case TypePeriode.Annee:
                            {
                                name = name + " " + dataMasterFolder.FolderName;
                                break;
                            }

                        case TypePeriode.Mois:
                            {
                                dataMasterFolder = dataMasterFolder.CreateSubFolder(ArchiveFonctionUtile.ContruitDossierMois(beginDate, endDate));
                                pathFile = pathFile + @"\" + dataMasterFolder.FolderName;
                                name = name + " " + dataMasterFolder.FolderName;
                                break;
                            }

                        case TypePeriode.Trimestre:
                            {
                                dataMasterFolder = dataMasterFolder.CreateSubFolder(ArchiveFonctionUtile.ContruitDossierMois(beginDate, endDate));
                                pathFile = pathFile + @"\" + dataMasterFolder.FolderName;
                                name = name + " " + dataMasterFolder.FolderName;
                                break;
                            }
                    }

                    // Files are added to the deepest folder reached above. A file that no longer
                    // exists on disk is skipped silently.
                    foreach (IArchiveSummaryItem summaryItem in _archive.ArchiveSummuryItem)
                    {
                        if (System.IO.File.Exists(summaryItem.FileName))
                        {
                            checkSum = checkSum + ArchiveFonctionUtile.CalculCheckSumFile(summaryItem.FileName);

                            // Only for these two application codes, XML files that carry a TOC
                            // identifier are rewritten before burning; all other files are copied
                            // as they are.
                            if (_archive.CodeApp == "100CPT" || _archive.CodeApp == "030CPT")
                            {
                                if (summaryItem.FileName.EndsWith(".xml", false, null)
                                    && summaryItem.IdentifiantModelItemToc != null)
                                {
                                    // The rewrite is done on a temporary copy so the source file
                                    // stays untouched. The copy is burned under the original
                                    // file's name.
                                    string fileModified = Path.GetTempFileName();
                                    File.Copy(summaryItem.FileName, fileModified, true);
                                    summaryItem.ModifyXmlFileWithStyleSheetFile(fileModified, "AccountArchStyleSheetView.xsl", pathFile);
                                    dataMasterFolder.AddFile(fileModified, summaryItem.FileName.Substring(summaryItem.FileName.LastIndexOf(Path.DirectorySeparatorChar) + 1));
                                    // styleCopy makes sure the stylesheet is added to the folder
                                    // only once, however many XML files are rewritten.
                                    if (!styleCopy)
                                    {
                                        dataMasterFolder.AddFile(UbiApplicationData.CommonFolder + @"\StyleSheets\AccountArchStyleSheetView.xsl", "AccountArchStyleSheetView.xsl");
                                    }

                                    styleCopy = true;
                                    // Skips the plain AddFile below, so the unmodified original is
                                    // not added as well.
                                    continue;
                                }
                            }

                            // Keeps the part after the last directory separator. If there is none,
                            // LastIndexOf returns -1 and the whole name is kept.
                            dataMasterFolder.AddFile(summaryItem.FileName, summaryItem.FileName.Substring(summaryItem.FileName.LastIndexOf(Path.DirectorySeparatorChar) + 1));
                        }
                    }

                    {
                        // The table of contents is built from the on-disc path computed above, so
                        // its links match the folder layout just staged.
                        XmlDocument toc = ArchiveFonctionUtile.CreateTOC(pathFile, _archive);
                        {
                            string fileTemp = Path.GetTempFileName();
                            ArchiveFonctionUtile.CreateTOCinFile(toc, fileTemp);
                            {
                                // nameTemp must be taken before name is overwritten on the next
                                // line. With name "S D Y", this gives "Scl S D Y.xml" and
                                // "TableMatiere S D Y.html".
                                string nameTemp = "Scl " + name + ".xml";
                                name = "TableMatiere " + name + ".html";

                                // The table of contents file, written to a temp file, goes to the
                                // disc root under the .html name.
                                jolietMaster.RootStorage.AddFile(fileTemp, name);
                                // The caller's temporary file is placed at the disc root under the
                                // Scl name.
                                jolietMaster.RootStorage.AddFile(FileNameTemp, nameTemp);

                                // ajouter les images et le xsl pour la consultation
                                // si les fichiers sont présent sur le cd on ne les copies pas

                                if (!_imageHere(recorder.DriveLetter, "body-bg.png"))
                                {
                                    // Each image is checked against the disc currently in the
                                    // drive, so a disc that already holds it from an earlier
                                    // session does not get it added again.
                                    jolietMaster.RootStorage.AddFile(UbiApplicationData.CommonFolder + @"\StyleSheets\body-bg.png", "body-bg.png");
                                }

                                if (!_imageHere(recorder.DriveLetter, "imprimer.png"))
                                {
                                    jolietMaster.RootStorage.AddFile(UbiApplicationData.CommonFolder + @"\StyleSheets\imprimer.png", "imprimer.png");
                                }

                                if (!_imageHere(recorder.DriveLetter, "entete-bg.jpg"))
                                {
                                    jolietMaster.RootStorage.AddFile(UbiApplicationData.CommonFolder + @"\StyleSheets\entete-bg.jpg", "entete-bg.jpg");
                                }

                                if (!_imageHere(recorder.DriveLetter, "logo-sage.png"))
                                {
                                    jolietMaster.RootStorage.AddFile(UbiApplicationData.CommonFolder + @"\StyleSheets\logo-sage.png", "logo-sage.png");
                                }

                                // Stages all the added files and folders. This must come before
                                // RecordDisc, and simulate is passed through from the caller.
                                jolietMaster.AddData(false);
                                master.RecordDisc(simulate, true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// test si le fichier est present dans le dossiers en question
        /// </summary>
        /// <param name="folder">répertoire</param>
        /// <param name="filename">nom du fichier a rechercher</param>
        /// <returns>true si le fichier existe sinon false</returns>
        private bool _imageHere(string folder, string filename)
        {
            string pathFile;

            // Builds the path to check: "D:\" and "D:" both give "D:\" followed by the file name.
            if (folder.EndsWith(@"\"))
            {
                pathFile = folder + filename;
            }
            else
            {
                pathFile = folder + @"\" + filename;
            }

            // Only the file's existence is checked; its content is not compared.
            if (File.Exists(pathFile))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Cree la liste des vitesses possible et les met dans la liste dédiées
        /// </summary>
        private void _createLabelVitesse()
        {
            // A fresh list is built on each call, from the fastest speed down. For a maximum of 40
            // it holds the 32, 24, 16 and 12 labels in that order. Below 12 the list stays empty.
            _listVitesse = new List<string>();
            if (_vitesseMax >= 48)
            {
                _listVitesse.Add(EaiDesktopArchiveStringsBase.ArchiveVitesse48);
            }

            if (_vitesseMax >= 44)
            {
                _listVitesse.Add(EaiDesktopArchiveStringsBase.ArchiveVitesse44);
            }

            if (_vitesseMax >= 32)
            {
                _listVitesse.Add(EaiDesktopArchiveStringsBase.ArchiveVitesse32);
            }

            if (_vitesseMax >= 24)
            {
                _listVitesse.Add(EaiDesktopArchiveStringsBase.ArchiveVitesse24);
            }

            if (_vitesseMax >= 16)
            {
                _listVitesse.Add(EaiDesktopArchiveStringsBase.ArchiveVitesse16);
            }

            if (_vitesseMax >= 12)
            {
                _listVitesse.Add(EaiDesktopArchiveStringsBase.ArchiveVitesse12);
            }
        }
    }
}
