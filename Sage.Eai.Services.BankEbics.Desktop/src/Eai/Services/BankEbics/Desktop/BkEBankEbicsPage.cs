/*
 * Hosts the EBICS bank management page, built on the shared grid page, with a main grid (_gridEX)
 * and a secondary grid (_gridEXSousListe). The constructor gets the bank and shared managers from
 * the main manager. It loads the list of transfer operations that EBICS cannot perform, creates
 * the working folders under the common Banques folder, wires the grid events and finally marks
 * stale connection history entries as errors. Group expand state lives in _htExpands under keys
 * built as page name + "#" + group caption. _manageCollapsingRow updates that table and persists
 * it through bank visuel records, and _updateRow reapplies it whenever a group row is formatted.
 * Icons in the StatusBank and BankState columns are custom-painted from each row's IconIndex
 * field. Style, default-view and TypeView changes are applied to both grids in turn.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Janus.Windows.UI.Dock;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;

using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Collections;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Shared;
using Eai.Services.BankEbics.Model.Main;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Desktop.Main.Serialization;

namespace Eai.Services.BankEbics.Desktop
{
    /// <summary> 
    /// Page de gestion des banques EBICS
    /// </summary>
    public partial class BkEBankEbicsPage : EaiGridPage, EaiIPage
    {
        #region Variables statiques


        #endregion Variables statiques

        #region Variables privées
        /// <summary>
        /// Bank manager taken from mainManager.BankManager in the constructor; it supplies
        /// connection history, bank visuel records and the service file types.
        /// </summary>
        private IBkEBankManager _bkEManager;

        /// <summary>
        /// Shared manager taken from mainManager.EaiMainManager.SharedManager.
        /// </summary>
        private IEaiSharedManager _sharedManager;

        private BkESignaturePresentation _signaturePage;

        public BkESignaturePresentation SignaturePage
        {
          get { return _signaturePage; }
          set { _signaturePage = value; }
        }
        private BkESignaturePreuve _signaturePreuve;

        public BkESignaturePreuve SignaturePreuve
        {
            get { return _signaturePreuve;}
            set { _signaturePreuve = value;}
        }

        private BkEBankEbicsGridDataSource _bankDataSource;

        private BkEServiceBankGridDataSource _serviceDataSource;

        private BkEHistoriqueGridDataSource _historiqueDataSource;

        private BkESessionEbicsGridDataSource _sessionDataSource;

        private BkESessionServiceGridDataSource _sessionServiceDataSource;

        private BkEHistoriqueGridDataSource _historiqueEnCoursDataSource;

        private BkESauvegardeGridDataSource _sauvegardeDataSource;

        private BkESignataireGridDataSource _signataireDataSource;

        private BkEBankSignataireGridDataSource _banktosignataireDataSource;

        private BkEPrepareToSignatureGridDataSource _preparertosignatureDataSource;

        private Hashtable _gridDefaultLayouts;

        private bool _bInitStyle;

        private EaiGridConfig _gridConfig;

        /// <summary>
        /// Current page; it is the prefix of every group expand key and limits the StatusBank
        /// column pinning to the historique page.
        /// </summary>
        private EbicsPageName _currentPage;

        private bool _autoClose;

        private int _autoCloseSignature;

        /// <summary>
        /// Loaded from ebicsMissing.xml at construction and replaced by an empty array when the
        /// import returns null, so SaveConfiguration always has an array to write back to the same
        /// file.
        /// </summary>
        private EbicsTransfert[] _tabTransfertToCount;

        /// <summary>
        /// Value "Communication" read from HKLM SOFTWARE\SAGE\Cbase; it stays null when that key
        /// does not exist.
        /// </summary>
        private string _defaultPath;

        /// <summary>
        /// Set in RegisterTreeViewEvent; the parent chain of this tree has its docking panels
        /// hidden there.
        /// </summary>
        private TreeView _tvArchive;

        /// <summary>
        /// Set in RegisterTreeViewEvent and expanded again by RefreshDisplay, so
        /// RegisterTreeViewEvent has to run before RefreshDisplay.
        /// </summary>
        private TreeView _tvHead;

        private string _commandLine;

        private int _dxButton;

        private System.Threading.Thread threadAssistant;

        private GridEXFilterCondition _filter;

        private UbiList<Guid> _listCommand;

        /// <summary>Taken by lanceThreadCom and by the worker to share the queues and _communicationThread.</summary>
        private readonly object _lockCommand = new object();

        private UbiList<string> _listCptRd;

        private Hashtable _listProduct;

        private System.Threading.Thread _communicationThread;

        private UbiList<DefinitionTransfertTS> _listCommandSignature;

        private System.Threading.Thread _communicationThreadSignature;

        private bool _oneShot;

        private bkERessources _resources = new bkERessources();

        private int _forceDataSourcePosition = -1;

        private EbicsPageName _forceDataSourcePage = EbicsPageName.historique;
        #endregion  Variables privées

        #region Variables Publiques
        public bool LockWizard;
        #endregion  Variables Publiques

        //configuration du service banque
        private BankEbicsDesktopService _serviceBank;

        /// <summary>
        /// Created first in the constructor, because _cleanHistory at the end of construction moves
        /// history entries through its data sources.
        /// </summary>
        private BkEManageDataBinding _dataBinding;

        public BkEManageDataBinding DataBinding
        {
            get { return _dataBinding; }
        }

        /// <summary>
        /// Group keys ("page#caption") of the groups the user has expanded; only the presence of a
        /// key matters, and its value is always true.
        /// </summary>
        private Hashtable _htExpands;

        /// <summary>
        /// Group keys whose row expanded state _updateRow must leave unchanged, even when they are
        /// absent from _htExpands.
        /// </summary>
        private Hashtable _htInitExpands;

        /// <summary>
        /// Constructeur de la page.
        /// </summary>
        public BkEBankEbicsPage(BankEbicsDesktopService service,IBkEMainManager mainManager) : base(service) 
        {
            // Designer de formulaire.
            this.InitializeComponent();

            // Must exist before _cleanHistory runs at the end of the constructor, which removes
            // and updates entries through this binding.
            _dataBinding = new BkEManageDataBinding();
            //Banque service
            _serviceBank = service;

            //recherche du fichier dans le dossier commun
            //qui contient les opérations impossibles depuis EBICS
            _tabTransfertToCount = _importEbicsTransport(UbiApplicationData.CommonFolder + "\\Banques\\ebicsMissing.xml");
            // A null import result becomes an empty array, so the rest of the page never has to
            // check this field for null.
            if (_tabTransfertToCount == null)
            {
                _tabTransfertToCount = new EbicsTransfert[0];
            }

            // Sauvegarde du gestionnaire.
            _bkEManager = mainManager.BankManager;
            // Both managers must be set before _loadConfiguration, _initDatasource and
            // _cleanHistory run further down.
            _sharedManager = mainManager.EaiMainManager.SharedManager;

            // Both tables are created before the FormattingRow, ExpandingRow and CollapsingRow
            // handlers are registered, because those handlers read and write them.
            _htExpands = new Hashtable();
            _htInitExpands = new Hashtable();

            // Configuration de la grille.
            CurrentGrid = _gridEX;

            //initialisation des boutons 
            EaiMainForm form = service.DesktopManager.MainForm;
            // Every action button takes the main form's visual style manager, so the page matches
            // the shell's theme.
            this._btnInit.VisualStyleManager = form.VisualStyleManager;
            this._btnOk.VisualStyleManager = form.VisualStyleManager;
            this._btnSupprimer.VisualStyleManager = form.VisualStyleManager;
            this._btnModifier.VisualStyleManager = form.VisualStyleManager;
            this._btnTransmettre.VisualStyleManager = form.VisualStyleManager;
            this._btnViewFile.VisualStyleManager = form.VisualStyleManager;
            this._btnAnnuler.VisualStyleManager = form.VisualStyleManager;
            this._btnSignature.VisualStyleManager = form.VisualStyleManager;
            this._btnSigner.VisualStyleManager = form.VisualStyleManager;

            this.uiPanelManager1.VisualStyleManager = form.VisualStyleManager;
            this.uiCommandManager1.VisualStyleManager = form.VisualStyleManager;

            // Clicks on the page's toolbar and context menu commands all go through
            // OnCommandClick.
            this.uiCommandManager1.CommandClick += new CommandEventHandler(this.OnCommandClick);

            //initiaisation de la configuration de la grille (grille des banques)

            this._loadConfiguration();

            // Default layouts are loaded after the saved configuration; RestoreDefaultView later
            // reuses them through _loadDefaultLayout.
            this._loadDefaultAllLayout();

            // The image list is attached before the DrawGridArea handler, which takes its icons
            // from ImageList.Images by each row's IconIndex.
            _gridEX.ImageList = this._imageListState;

            _gridEX.DrawGridArea += new DrawGridAreaEventHandler(OnGridEXDrawGridArea);

            this._initDatasource();


            // The generic service file types come from an embedded XML resource; its text is
            // turned into UTF-8 bytes before the manager parses it.
            _bkEManager.LoadTypeFichierFromXml(UTF8Encoding.UTF8.GetBytes(global::Eai.Services.BankEbics.Desktop.Properties.Resources.TypeServiceGenerique));


            //----INITIALISATION DU REPERTOIRE DE SAUVEGARDE---
            //on set le repertoire de connexion par défaut pour le type sauvagegarde des connexions
            //effectuées depuis ebics
            string _strCheminrepertoire = UbiApplicationData.CommonFolder + "\\Banques\\SaveEbicsFile";

            // Creates the default save folder for files exchanged through EBICS; CreateDirectory
            // also builds any missing parent folders.
            if (!Directory.Exists(_strCheminrepertoire))
            {
                Directory.CreateDirectory(_strCheminrepertoire);
            }
            //Gestion de la répertoire de sauvgarde par défaut
            if (string.IsNullOrEmpty(EaiPreferences.BankEbicsSauveRepertoire))
            {
                // Only an empty preference receives the default folder, so a folder the user
                // already chose is kept.
                EaiPreferences.BankEbicsSauveRepertoire = _strCheminrepertoire;
            }

            //Gestion du répertoire des traces
            if (!string.IsNullOrEmpty(EaiPreferences.BankEbicsPathTrace))
            {
                // The trace path comes from a user preference, so failing to create it is only
                // logged at debug level and construction continues.
                try
                {
                    if (!System.IO.Directory.Exists(EaiPreferences.BankEbicsPathTrace))
                    {
                        System.IO.Directory.CreateDirectory(EaiPreferences.BankEbicsPathTrace);
                    }
                }
                catch (Exception ex)
                {
                    UbiLog.Debug(ex);
                }
            }

            // Unlike the preference folder above, the fixed folders (Traces, temp, Rapport,
            // Certificat, Signatures) are created without a try block, so an IO error here leaves
            // the constructor with an exception.
            _strCheminrepertoire = UbiApplicationData.CommonFolder + "\\Banques\\Traces";

            if (!Directory.Exists(_strCheminrepertoire))
            {
                Directory.CreateDirectory(_strCheminrepertoire);
            }

            _strCheminrepertoire = UbiApplicationData.CommonFolder + "\\Banques\\temp";

            if (!Directory.Exists(_strCheminrepertoire))
            {
                Directory.CreateDirectory(_strCheminrepertoire);
            }

            _strCheminrepertoire = UbiApplicationData.CommonFolder + "\\Banques\\Rapport";

            if (!Directory.Exists(_strCheminrepertoire))
            {
                Directory.CreateDirectory(_strCheminrepertoire);
            }

            _strCheminrepertoire = UbiApplicationData.CommonFolder + "\\Banques\\Certificat";

            if (!Directory.Exists(_strCheminrepertoire))
            {
                Directory.CreateDirectory(_strCheminrepertoire);
            }

            _strCheminrepertoire = UbiApplicationData.CommonFolder + "\\Banques\\Signatures\\";

            if (!Directory.Exists(_strCheminrepertoire))
            {
                Directory.CreateDirectory(_strCheminrepertoire);
            }
            //FIN DE L'INITIALISATION

            _gridEX.FormattingRow += new RowLoadEventHandler(this.OnGridFormattingRow);
            // Both grids report focus, so CurrentGrid always names the grid the user last entered
            // and page commands act on it.
            _gridEX.Enter += new EventHandler(this.OnGridEnter);
            _gridEXSousListe.Enter += new EventHandler(this.OnGridEnter);
            _gridEX.ClearFilterButtonClick += new ColumnActionEventHandler(this.OnGridClearButtonClick);
            _gridEX.ApplyingFilter += new CancelEventHandler(this.OnGridApplyingFilter);
            _gridEX.ColumnMoved += new ColumnActionEventHandler(this.OnGridColumnMoved);
            _gridEX.CollapsingRow += new RowActionCancelEventHandler(this.OnGridCollapsingRow);
            // Expand and collapse are both routed to _manageCollapsingRow, which persists group
            // state.
            _gridEX.ExpandingRow += new RowActionCancelEventHandler(OnGridExpandingRow);

            // ouvre la clé de base de registre HKML
            RegistryKey baseKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SOFTWARE\\SAGE\\Cbase");

            // When the registry key is missing, _defaultPath keeps its null value.
            if (baseKey != null)
            {
                _defaultPath = (string)baseKey.GetValue("Communication");
            }

            // Runs last, once _bkEManager and _dataBinding are both set.
            _cleanHistory();
        }

        /// <summary>
        /// Permet d'indiquer si la page dispose du purger automatique
        /// ou, non.
        /// </summary>
        public override bool PurgeAutoEnabled()
        {
            // Automatic purge is not offered on this page.
            return false;
        }

        /// <summary>
        /// Marks every stored connection still in state Gen or Cde as Err, with the
        /// ErrorHistoryInvalideState message and its test flag and transaction id unchanged. For
        /// example, an entry left in Cde becomes Err, is removed from the "Communication"
        /// (in-progress) data source and is updated in the "Historique" data source. When
        /// UpdateHistoriqueConnexion returns null, neither data source is touched.
        /// </summary>
        private void _cleanHistory()
        {
            //chargement de la liste des historiques de connexions
            UbiList<BkEHistoriqueConnexion> listHistorique = _bkEManager.GetAllHistoriqueConnexions();
            BkEHistoriqueConnexion historiqueToCount;
            foreach (BkEHistoriqueConnexion histo in listHistorique)
            {
                if (histo.EtatTransfert == BkEEtatTransfert.Gen || histo.EtatTransfert == BkEEtatTransfert.Cde)
                {
                    historiqueToCount = histo.UpdateHistoriqueConnexion(null, BkEEtatTransfert.Err, BkEBankEbicsStringsBase.ErrorHistoryInvalideState, null, histo.Test, histo.TransactionId, null, null);

                    if (historiqueToCount != null)
                    {
                        _dataBinding.DeleteElementDataSource("Communication", historiqueToCount, null, _dataBinding.HistoriqueEnCoursDataSource, null);
                        _dataBinding.UpdateDataSource("Historique", historiqueToCount, null, _dataBinding.HistoriqueDataSource, null);

                    }
                }

            }
        }

        /// <summary>
        /// Persists the expand state of group header rows only; data rows are ignored. For a group
        /// "Group A" on page historique the key is "historique#Group A". Expanding calls
        /// ChangeBankVisuelExpandByLabel with that key and records it in _htExpands. Collapsing
        /// removes the key and deletes every bank visuel whose Label equals the quoted key, each
        /// deletion with its own error container.
        /// </summary>
        private void _manageCollapsingRow(GridEXRow row, bool expand)
        {
            // While _canRaiseGridEvent is above zero, expand and collapse changes are neither
            // stored in _htExpands nor persisted.
            if (_canRaiseGridEvent > 0)
                return;
            //Il faut enregister les groupes qui sont collapse dans la base de données si l'on est un expand d'un
            //noeud de la grid
            if (row.RowType == RowType.GroupHeader)
            {
                string group = _currentPage.ToString() + "#" + row.GroupCaption;
                if (expand)
                {
                    //on est sur un expand, on supprime le collapse du noeud inscrit dans la base de données
                    _bkEManager.ChangeBankVisuelExpandByLabel(group, expand);
                    _htExpands[group] = true;
                }
                else
                {
                    //on est sur un collapse, on l'inscrit dans la base de données

                    if (_htExpands.ContainsKey(group))
                        _htExpands.Remove(group);

                    UbiList<Model.Bank.BkEBankVisuel> lList = _bkEManager.GetBankVisuels("Label=" + UbiString.Quote(group), "", "");
                    for (int j = 0; j < lList.Count; j++)
                    {
                        UbiErrorContainer ubiErrors = new UbiErrorContainer();
                        _bkEManager.DeleteBankVisuel(lList[j],ubiErrors);
                    }
                }
            }
        }
        /// <summary>
        /// A null row is ignored; otherwise the row is handled as a collapse.
        /// </summary>
        private void OnGridCollapsingRow(object sender, RowActionCancelEventArgs e)
        {
            if (e.Row != null)
            {
                _manageCollapsingRow(e.Row, false);
            }
        }

        /// <summary>
        /// A null row is ignored; otherwise the row is handled as an expand.
        /// </summary>
        private void OnGridExpandingRow(object sender, RowActionCancelEventArgs e)
        {
            if (e.Row != null)
            {
                _manageCollapsingRow(e.Row, true);
            }
        }

        /// <summary>
        /// Each formatted row goes through _updateRow, which is where saved group expand state is
        /// applied to the grid.
        /// </summary>
        private void OnGridFormattingRow(object sender, RowLoadEventArgs e)
        {
            _updateRow(e.Row);
        }

        /// <summary>
        /// Méthode appelée lors du double clic sur la grille. 
        /// </summary>
        /// <param name="sender">Initiateur du message</param>
        /// <param name="e">Paramètres associés</param>
        protected override void OnGridDoubleClick(object sender, EventArgs e)
        {
            // Only a double click on a cell of the main grid counts; the secondary grid and
            // headers or blank areas do nothing.
            if (_gridEX == _currentGrid && _currentGrid.HitTest() == GridArea.Cell)
            {
                GridEXRow row = _gridEX.GetRow();
                if (row != null && row.DataRow != null)
                {
                    // Group header rows have no DataRow, so only a data row opens the modify
                    // action.
                    _actionModify();
                }
            }
        }

        /// <summary>
        /// Méthode appelée pour mettre à jour une ligne de la grille. 
        /// </summary>
        /// <param name="r">row</param>
        private void _updateRow(GridEXRow r)
        {
            // Only group header rows (no DataRow) are affected: a group is expanded exactly when
            // its key is in _htExpands, so a group never expanded stays collapsed. A key listed in
            // _htInitExpands keeps whatever state the row already has. The work sits inside
            // BeginUpdateGrid/EndUpdateGrid.
            BeginUpdateGrid();
            string group = null;
            bool s = r.DataRow != null;
            if (!s)
            {
                group = _currentPage.ToString() + "#" + r.GroupCaption;
                if (!_htInitExpands.ContainsKey(group))
                {
                    r.Expanded = _htExpands.ContainsKey(group);
                }
            }
            EndUpdateGrid();
        }

        private void OnGridClearButtonClick(object sender, ColumnActionEventArgs e)
        {
            // Both Text and Value of the column's filter cell are cleared before the permanent
            // filter is recomputed from the filter row.
            _gridEX.FilterRow.Cells[e.Column].Text = "";
            _gridEX.FilterRow.Cells[e.Column].Value = null;
            _updatePermanentFilter();
        }

        /// <summary>
        /// Permet de contrôler tout déplacement de la colonne de statut.
        /// </summary>
        private void OnGridColumnMoved(object sender, ColumnActionEventArgs e)
        {
            // On the historique page StatusBank stays the first column. Moving it anywhere puts it
            // back at 0, and moving another column to position 0 pushes that column to 1. Other
            // pages allow any move.
            if (_currentPage == EbicsPageName.historique)
            {
                if (e.Column.Key.Equals("StatusBank"))
                {
                    e.Column.Position = 0;
                }
                else if (e.Column.Position == 0)
                {
                    e.Column.Position = 1;
                }
            }
        }

        private void OnGridApplyingFilter(object sender, CancelEventArgs e)
        {
            if (_canRaiseGridEvent > 0)
                return;
            // As with expand state, filter changes made while _canRaiseGridEvent is above zero do
            // not update the permanent filter.
            _updatePermanentFilter();
        }

        /// <summary>
        /// Appelé lorsque la grille reçoit le focus clavier.
        /// </summary>
        /// <param name="sender">Initiateur du message</param>
        /// <param name="e">Paramètres associés</param>
        private void OnGridEnter(object sender, EventArgs e)
        {
            // The sender is always one of the two grids whose Enter event is wired in the
            // constructor.
            this.CurrentGrid = (GridEX)sender;
        }

        /// <summary>
        /// Setting e.Handled stops the grid from drawing these two columns itself; the icon (and
        /// for BankState the text) is painted by hand. Any exception is logged at debug level so a
        /// painting error does not break grid drawing.
        /// </summary>
        private void OnGridEXDrawGridArea(object sender, Janus.Windows.GridEX.DrawGridAreaEventArgs e)
        {
            try
            {
            if (e.Row != null && e.Row.DataRow != null)
            {
                // StatusBank is skipped when IconIndex is null. Otherwise the icon is centred:
                // with bounds X=100, width 40 and a 16-pixel image, imgX = 100 + (40 - 16) / 2 - 1
                // = 111.
                if (e.Column.Key == "StatusBank")
                {
                    e.Handled = true;
                    e.PaintBackground();
                    EaiGridRow row = (EaiGridRow)e.Row.DataRow;
                    if (row.GetField("IconIndex") != null)
                    {
                        int iconIndex = (int)row.GetField("IconIndex");
                        e.Row.Cells[e.Column.Key].Column.CellStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
                        e.Row.Cells[e.Column.Key].ImageIndex = iconIndex;
                        Image img = e.Row.GridEX.ImageList.Images[iconIndex];

                        // dessine l'image
                        int imgX = e.Bounds.X + ((e.Bounds.Width - img.Width) / 2) - 1;
                        int imgY = e.Bounds.Y + ((e.Bounds.Height - img.Height) / 2);

                        e.Graphics.DrawImageUnscaled(img, imgX, imgY);
                    }
                }
                

                else if (e.Column.Key == "BankState")
                {
                    // BankState reads IconIndex without a null check; a null value throws into the
                    // catch below, and the cell then shows only its painted background.
                    e.Handled = true;
                    e.PaintBackground();
                    EaiGridRow row = (EaiGridRow)e.Row.DataRow;
                    int iconIndex = (int)row.GetField("IconIndex");

                    GridEXCell cell = e.Row.Cells[e.Column.Key];
                    e.Column.CellStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Left;
                    string stateValue = cell.Text;
                    cell.ImageIndex = iconIndex;

                    Image img = e.Row.GridEX.ImageList.Images[iconIndex];

                    //pour l'image
                    int imgX = e.Bounds.X + 2;
                    int imgY = e.Bounds.Y + ((e.Bounds.Height - img.Height) / 2);

                    e.Graphics.DrawImageUnscaled(img, imgX, imgY);

                    // dessine la description
                    RectangleF rect = e.Bounds;

                    // The text rectangle starts after the image plus 4 pixels: with a 16-pixel
                    // image it moves right by 20 and loses 20 of its width.
                    int positionAfterImagePosition = img.Width + 4;

                    rect.Offset(positionAfterImagePosition, 0);
                    rect.Width -= positionAfterImagePosition;

                    StringFormat stringFormatString = e.StringFormat;
                    Font fontString = ((GridEX)e.Row.GridEX).Font;

                    // The cell text is drawn with the grid font and the cell's own brush and
                    // string format.
                    e.Graphics.DrawString(stateValue, fontString, e.ForeBrush, rect, stringFormatString);
                }
            }
            }
            catch (Exception ex)
            {
                UbiLog.Debug(ex);
            }

        }

        /// <summary>
        /// Retourne le nombre de pages de configuration.
        /// </summary>
        public override int CountConfigurationPage
        {
            get
            {
                // Matches GetConfigurationPage, which returns a page only for index 0.
                return 1;
            }
        }

        /// <summary>
        /// Retourne une page de configuration pour un utilisateur spécifié.
        /// </summary>
        /// <param name="numPage">Numéro de la page</param>
        /// <returns>Objet représentant la page</returns>
        public override object GetConfigurationPage(int numPage)
        {
            if (numPage == 0)
            {
                // The option page shares this page's data binding and bank manager; any other
                // index returns null.
                BankTabOption ctrlBankOptions = new BankTabOption(_dataBinding);
                ctrlBankOptions.Manager = _bkEManager;

                return ctrlBankOptions;
            }
            else
                return null;
        }

        /// <summary>
        /// Enregistrer la configuration des données.
        /// </summary>
        public override void SaveConfiguration()
        {
            //sauvegarde des opérations impossibles depuis EBICS
            _exportEbicsTransport(UbiApplicationData.CommonFolder + "\\Banques\\ebicsMissing.xml", _tabTransfertToCount);

            _saveCurrentGridContext();

            _saveGridContext();
        }

        /// <summary>
        /// Created lazily by GetMenuOutilsCommands and reused on later calls.
        /// </summary>
        UICommand _cmdInitWizard;

        /// <summary>
        /// Retourner les ordres à ajouter dans le menu Outils.
        /// </summary>
        /// <returns>Ordres</returns>
        public override UICommand[] GetMenuOutilsCommands()
        {
            if (_cmdInitWizard == null)
            {
                _cmdInitWizard = new UICommand("InitBankWizard", "Assistant de &création d'une banque", -1);
                // The handler is added only when the command is created, so each click launches
                // the wizard once.
                _cmdInitWizard.Click += new CommandEventHandler(_cmdInitWizard_Click);
            }

            UICommand[] uiCommands = new UICommand[] { _cmdInitWizard };

            return uiCommands;
        }
        private void _cmdInitWizard_Click(object sender, CommandEventArgs e)
        {
            // Passing a null bank starts the wizard for a new bank.
            BkEWizardLaunch.LaunchWizardBank(_bkEManager,(BkEBankEbics)null,_dataBinding);
        }

        /// <summary>
        /// Permet de rafraichir l'affichage des données utilisateurs.
        /// </summary>
        public override void RefreshDisplay() 
        {
            // Showing this page enables the IE bar of the main form and disables the DSIJ contract
            // bar.
            _desktopService.DesktopManager.MainForm.BarIE.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            _desktopService.DesktopManager.MainForm.BarContratDsij.Enabled = Janus.Windows.UI.InheritableBoolean.False;

            _updateGrid();
            UpdateUI();

            // _tvHead is set by RegisterTreeViewEvent, which therefore has to have run before this
            // call.
            _tvHead.ExpandAll();
            

        }


        #region IEaiPage Membres

        /// <summary>
        /// Fermeture de la page
        /// </summary>
        /// <returns>false pour annuler la fermeture</returns>
        public override bool ClosePage() {
            // Closing is never refused; the current grid context is saved first.
            _saveCurrentGridContext();
            return true;
        }
        #endregion

        #region EaiGridPage Membres

        /// <summary>
        /// Snapshot of the secondary grid's configuration, held only while the appearance dialog is
        /// open.
        /// </summary>
        EaiGridConfig _memoConf;
        /// <summary>
        /// Snapshot of the main grid's configuration, held only while the appearance dialog is
        /// open.
        /// </summary>
        EaiGridConfig _memoConf2;

        /// <summary>
        /// Customization de la page: ouvre la page d'apparence graphique
        /// </summary>
        public override void CustomizePage()
        {
            _memoConf = new EaiGridConfig();
            // Both grids are captured before the dialog opens so that a cancel can put them back.
            EaiSerializationTools.UpdateGridConfig(_gridEXSousListe, _memoConf, true);

            _memoConf2 = new EaiGridConfig();
            EaiSerializationTools.UpdateGridConfig(_gridEX, _memoConf2, true);


            EaiApparenceDialog dialog = new EaiApparenceDialog(this, _gridEX, null, null);
            dialog.GridStyleChanged += new EventHandler(dialog_GridStyleChanged);
            dialog.GridStyleCanceled += new EventHandler(dialog_GridStyleCanceled);
            dialog.GridStyleDefaultApplied += new EventHandler(dialog_GridStyleDefaultApplied);
            // The dialog is modal, so the snapshots are released only after every style event has
            // been handled.
            dialog.ShowDialog(this);

            _memoConf = null;
            _memoConf2 = null;
        }

        private void dialog_GridStyleDefaultApplied(object sender, EventArgs e)
        {            
            // Restoring the defaults in the dialog goes through the same path as the page's own
            // RestoreDefaultView.
            RestoreDefaultView();
        }

        private void dialog_GridStyleCanceled(object sender, EventArgs e)
        {
            // Cancelling reloads both grids from the snapshots taken in CustomizePage.
            EaiSerializationTools.LoadGridConfig(_gridEX, _memoConf2, true);
            EaiSerializationTools.LoadGridConfig(_gridEXSousListe, _memoConf, true);
        }

        private void dialog_GridStyleChanged(object sender, EventArgs e)
        {
            // If filtering is on in any mode, it is forced to Automatic.
            if (_gridEX.FilterMode != FilterMode.None)
                _gridEX.FilterMode = FilterMode.Automatic;

            // The main grid's style is copied to the secondary grid, which never shows a group-by
            // box or a filter row.
            EaiGridConfig conf = new EaiGridConfig();
            EaiSerializationTools.UpdateGridStyle(_gridEX, conf);
            conf.GroupByBoxVisible = false;
            conf.FilterMode = FilterMode.None;
            EaiSerializationTools.LoadGridConfig(_gridEXSousListe, conf);
        }        

        /// <summary>
        /// Restaurer le format de la vue.
        /// </summary>
        public override void RestoreDefaultView()
        {   
            // Builds a scratch GridEX, loads a default layout into it, takes its configuration and
            // loads that into the real grid. The same config object is filled twice, first for the
            // main grid and then for the secondary grid.
            base.RestoreDefaultView();

            GridEX grid = new GridEX();
            // Default layout loaded with false for the main grid; the colour and line settings
            // below are set only once and stay on the scratch grid for the second capture.
            this._loadDefaultLayout(grid, false);
            grid.AlternatingColors = false;
            grid.GridLines = GridLines.Horizontal;
            grid.GridLineStyle = GridLineStyle.Dotted;
            grid.FilterMode = FilterMode.Automatic;
            // The scratch grid takes the target grid's root table key before its configuration is
            // captured.
            grid.RootTable.Key = _gridEX.RootTable.Key;

            EaiGridConfig conf = new EaiGridConfig();
            EaiSerializationTools.UpdateGridConfig(grid, conf, true);
            EaiSerializationTools.LoadGridConfig(_gridEX, conf, true);

            // Default layout loaded with true for the configuration copied to _gridEXSousListe.
            this._loadDefaultLayout(grid, true);

            grid.RootTable.Key = _gridEXSousListe.RootTable.Key;
            EaiSerializationTools.UpdateGridConfig(grid, conf, true);
            conf.FilterMode = FilterMode.None;
            conf.GroupByBoxVisible = false;

            // The secondary grid again gets no filter row and no group-by box.
            EaiSerializationTools.LoadGridConfig(_gridEXSousListe, conf, true);

            // Goes through the overridden TypeView setter, which applies the view to both grids
            // and reformats the columns.
            TypeView = EaiGridTypeView.Default;

        }
        #endregion

        #region EaiGridPage Members
        public override void RegisterTreeViewEvent(TreeView tvHead, TreeView tv) {

            // The base registration runs first, and the head tree is fully expanded.
            base.RegisterTreeViewEvent(tvHead, tv);

            tvHead.ExpandAll();

            _tvArchive=tv;
            _tvHead=tvHead;
            //désactive le label edit pour les treeview
            _tvHead.LabelEdit = false;

            // Walks every ancestor of the archive tree and hides each UIPanel on the way; the loop
            // ends when Parent returns null.
            Control ctrl = tv;

            while(ctrl!=null){
                ctrl = ctrl.Parent;
                if (ctrl is UIPanel) {
                    ctrl.Visible = false;
                }
            }
        }

        /// <summary>
        /// Get/SetTypeView
        /// </summary>
        public override EaiGridTypeView TypeView
        {
            get
            {
                return base.TypeView;
            }
            set
            {
                //change _currentGrid too because it is used in base.TypeView setter
                GridEX oldCurrentGrid = _currentGrid;

                // The secondary grid receives the view first and the main grid second, each
                // through the base setter.
                _currentGrid = _gridEXSousListe;
                base.TypeView = value;
                _currentGrid = _gridEX;
                base.TypeView = value;
                // The grid that was current before is restored, so the focus tracked by
                // OnGridEnter is kept.
                _currentGrid = oldCurrentGrid;

                // Columns are reformatted once, after both grids have the new view.
                _formatColumns();
            }
        }

        /// <summary>
        /// Icone pour chaque page.
        /// </summary>
        /// <returns>Image de la page</returns>
        public override System.Drawing.Image ImageRessource
        {
            get
            {
                // The page icon is image 1 of the resource image list.
                return this._resources.ListImage.Images[1];
            }
        }
        #endregion

        #region Composants du concepteur

        /// <summary>
        /// Controls built by InitializeComponent, which the constructor calls before anything else.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList _imageListState;
        /// <summary>
        /// Secondary grid; its style follows _gridEX, without a group-by box or filter row.
        /// </summary>
        private Janus.Windows.GridEX.GridEX _gridEXSousListe;
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
        private Janus.Windows.UI.Dock.UIPanelGroup uiPanel0;
        private Janus.Windows.UI.Dock.UIPanel uiPanel1;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel1Container;
        private System.Windows.Forms.Panel _panelButton;
        private Janus.Windows.UI.Dock.UIPanel uiPanel2;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel2Container;
        private Janus.Windows.EditControls.UIButton _btnSupprimer;
        private Janus.Windows.EditControls.UIButton _btnModifier;
        private Janus.Windows.EditControls.UIButton _btnOk;
        private Janus.Windows.EditControls.UIButton _btnInit;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar2;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager1;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar2;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar2;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar2;
        private Janus.Windows.UI.CommandBars.UICommand cmdAddBank;
        private Janus.Windows.UI.CommandBars.UICommand cmdModifyBank;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteBank;
        private Janus.Windows.UI.CommandBars.UIContextMenu _popupBank;
        private Janus.Windows.UI.CommandBars.UICommand cmdAddService;
        private Janus.Windows.UI.CommandBars.UICommand cmdModifyService;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteService;
        private Janus.Windows.UI.CommandBars.UICommand cmdUpdateBank;
        private Janus.Windows.UI.CommandBars.UICommand cmdTransmettre;
        private Janus.Windows.UI.CommandBars.UICommand cmdViewFile;
        private Janus.Windows.UI.CommandBars.UICommand cmdWizardBank;
        private Janus.Windows.UI.CommandBars.UICommand cmdAddSession;
        private Janus.Windows.UI.CommandBars.UICommand cmdModifySession;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteSession;
        private Janus.Windows.UI.CommandBars.UIContextMenu _popupService;
        private Janus.Windows.UI.CommandBars.UICommand cmdAddService2;
        private Janus.Windows.UI.CommandBars.UICommand cmdModifyService2;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteService2;
        private Janus.Windows.UI.CommandBars.UICommand Separator5;
        private Janus.Windows.UI.CommandBars.UICommand cmdTransmettre2;
        private Janus.Windows.UI.CommandBars.UICommand Separator6;
        private Janus.Windows.UI.CommandBars.UICommand cmdViewFile1;
        private Janus.Windows.UI.CommandBars.UIContextMenu _popupSession;
        private Janus.Windows.UI.CommandBars.UICommand cmdAddSession1;
        private Janus.Windows.UI.CommandBars.UICommand cmdModifySession1;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteSession1;
        private Janus.Windows.EditControls.UIButton _btnTransmettre;
        private Janus.Windows.EditControls.UIButton _btnViewFile;
        private Janus.Windows.EditControls.UIButton _btnAnnuler;
        private Janus.Windows.UI.CommandBars.UICommand Separator2;
        private Janus.Windows.UI.CommandBars.UICommand cmdTransmettre1;
        private Syncfusion.Windows.Forms.Tools.FlowLayout flowLayout1;
        /// <summary>
        /// Main grid, set as CurrentGrid in the constructor; its rows get custom icon painting,
        /// saved group expand state and filter handling.
        /// </summary>
        private Janus.Windows.GridEX.GridEX _gridEX;
        private Janus.Windows.UI.CommandBars.UICommand cmdTransmettreDate;
        private Janus.Windows.UI.CommandBars.UICommand cmdTransmettreDate1;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteCommunication;
        private Janus.Windows.UI.CommandBars.UICommand cmdAnnulerCommunication;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteJournal;
        private Janus.Windows.UI.CommandBars.UICommand cmdLancerJournal;
        private Janus.Windows.UI.CommandBars.UICommand cmdSignatureJournal;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteSauvegarde;
        private Janus.Windows.UI.CommandBars.UICommand cmdApercuSauvegarde;
        private Janus.Windows.UI.CommandBars.UIContextMenu _popupCommunication;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteCommunication1;
        private Janus.Windows.UI.CommandBars.UICommand cmdAnnulerCommunication1;
        private Janus.Windows.UI.CommandBars.UIContextMenu _popupJournal;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteJournal1;
        private Janus.Windows.UI.CommandBars.UICommand cmdLancerJournal1;
        private Janus.Windows.UI.CommandBars.UICommand cmdSignatureJournal1;
        private Janus.Windows.UI.CommandBars.UIContextMenu _popupSauvegarde;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteSauvegarde1;
        private Janus.Windows.UI.CommandBars.UICommand cmdApercuSauvegarde1;
        private Janus.Windows.UI.CommandBars.UICommand cmdSignatureJournal2;
        private Janus.Windows.EditControls.UIButton _btnSigner;
        private Janus.Windows.EditControls.UIButton _btnSignature;
        private Janus.Windows.UI.CommandBars.UICommand cmdInitialise;
        private Janus.Windows.UI.CommandBars.UIRebar BottomRebar3;
        private Janus.Windows.UI.CommandBars.UICommandManager uiCommandManager2;
        private Janus.Windows.UI.CommandBars.UIRebar LeftRebar3;
        private Janus.Windows.UI.CommandBars.UIRebar RightRebar3;
        private Janus.Windows.UI.CommandBars.UIRebar TopRebar3;
        private Janus.Windows.UI.CommandBars.UIContextMenu _popupBankSignataire;
        private Janus.Windows.UI.CommandBars.UICommand cmdInitialise1;
        private Janus.Windows.UI.CommandBars.UICommand cmdExportBank;
        private Janus.Windows.UI.CommandBars.UICommand cmdWizardBank1;
        private Janus.Windows.UI.CommandBars.UICommand Separator3;
        private Janus.Windows.UI.CommandBars.UICommand cmdAddBank1;
        private Janus.Windows.UI.CommandBars.UICommand cmdModifyBank1;
        private Janus.Windows.UI.CommandBars.UICommand cmdDeleteBank1;
        private Janus.Windows.UI.CommandBars.UICommand Separator1;
        private Janus.Windows.UI.CommandBars.UICommand cmdAddService1;
        private Janus.Windows.UI.CommandBars.UICommand Separator4;
        private Janus.Windows.UI.CommandBars.UICommand cmdUpdateBank1;
        private Janus.Windows.UI.CommandBars.UICommand Separator7;
        private Janus.Windows.UI.CommandBars.UICommand cmdExportBank1;
        private Janus.Windows.UI.CommandBars.UICommand cmdSigner;
        private Janus.Windows.UI.CommandBars.UICommand cmdSigner1;

        #endregion
    }
}
