namespace Eai.Shell.Desktop.Main
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;

	using Sage.EdiPostFront;

	using Janus.Windows.Common;
	using Janus.Windows.UI.CommandBars;
	using Janus.Windows.UI.Dock;
	using Janus.Windows.Ribbon;

	using Eai.Shell.Desktop.Services;

	using System.Collections;

    /// <summary>
    /// Description résumée de EaiMainForm.
    /// </summary>
    public partial class EaiMainForm : Form
    {
        #region Constantes

        #region Noms des "Cartes" dont la visibilité est cochable dans Options/Utilisateurs uniquement
        /// <summary>
        /// A public const is copied into every assembly that references it at compile time.
        /// Changing this text means rebuilding those assemblies, or they keep the old name.
        /// </summary>
        public const string GROUPPANEL_DECLARATION_NAME = "Déclarations";
        #endregion

    // Constantes pour la gestion des erreurs ou non des envois dans Quadra
        private const string Connexion = "Connexion";
        /// <summary>
        /// These are private, so only this class reads them. The accented characters are part of
        /// the value, so any comparison against these labels must use the same text.
        /// </summary>
        private const string ConnexionEdi = "Connexion EDI";
        /// <summary>
        /// The text must match character for character wherever it is compared, including the
        /// accent.
        /// </summary>
        private const string DeconnexionEdi = "Déconnexion EDI";

        /// <summary>
        /// Message Windows de (dés)activation du rafraîchissement
        /// </summary>
        private const int WM_SETREDRAW = 11;

        #endregion

        #region PInvoke
		/// <summary>
		/// This is used with WM_SETREDRAW: wParam 0 stops the window repainting and 1 turns it back
		/// on. Calls must be paired or the window stays frozen. Changes made while painting is off
		/// are not drawn until the window is invalidated or refreshed. Reading Handle to pass it
		/// creates the window handle if it does not exist yet.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern bool SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);
		#endregion

        #region Fields
		/// <summary>
		/// Holds the command definitions that the menu, toolbar and context menus display. Each
		/// definition appears in a bar through a link, so one command can show in several places.
		/// Removing or renaming a command affects every bar that links to it.
		/// </summary>
		private UICommandManager _commandManager;
		/// <summary>
		/// One rebar per form edge gives the command manager a place to dock command bars. Dropping
		/// one stops bars from docking on that edge.
		/// </summary>
		private UIRebar BottomRebar1;
		private UIRebar LeftRebar1;
		private UIRebar RightRebar1;
		private UIRebar TopRebar1;
		/// <summary>
		/// This bar serves as the form's menu, and _toolbar below serves as its toolbar. Both hold
		/// links to commands kept in _commandManager.
		/// </summary>
		private UICommandBar _mainMenu;
		private UICommandBar _toolbar;
		/// <summary>
		/// Each context menu is shown for a different kind of node: the top of the tree, a folder
		/// or an archive. The position of the click is kept in _ctxMenuPos.
		/// </summary>
		private UIContextMenu _ctxMenuTopTree;
		private UIContextMenu _ctxMenuFolder;
		private UIContextMenu _ctxMenuArchive;
		/// <summary>
		/// Status text and the status image are shown through label commands rather than plain
		/// controls, so they update like any other command.
		/// </summary>
		private RibbonStatusBar _ribbonStatusBar;
		private LabelCommand _labelStatus;
		private LabelCommand _imgStatus;
		/// <summary>
		/// One manager shares a single visual style across the Janus controls linked to it.
		/// Controls not linked to it keep their own look.
		/// </summary>
		private VisualStyleManager vsm;
		/// <summary>
		/// Designer container, released in Dispose below.
		/// </summary>
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Image lists hold native image handles that are released only when the lists are
		/// disposed. Indexes into them are positional, so reordering images shifts every index used
		/// by menus and trees.
		/// </summary>
		private ImageList _imageListEdit;
		private ImageList _imageListSupervisionSmall;
		private ImageList _imageLisSmallGroupBarCtx;
		private ImageList _imageListSmallTools;
		private ImageList _imageListFile;
		private ImageList _imageListFolder;
		private ImageList _imageListTree;
		private Panel _panelAll;
		private Panel _panelTreeview;
		/// <summary>
		/// The panel manager owns the docking layout. The groups and inner containers below are
		/// children of it and are laid out through it, not through the form.
		/// </summary>
		private UIPanelManager _uiPanelManagerAllFolder;
		private UIPanelGroup _uiPanelGroupAllPanel;
		/// <summary>
		/// The page panel shows its content through its inner container. Controls must be added to
		/// _uiPanelPageMainContainer, not to the panel itself.
		/// </summary>
		private UIPanel _uiPanelPageMain;
		private UIPanelInnerContainer _uiPanelPageMainContainer;
		private UIPanelGroup _uiPanelPageGroup;

    /// <summary>
    /// This timer raises Elapsed on a thread-pool thread unless SynchronizingObject is set. A
    /// handler that touches controls must marshal back with Invoke or BeginInvoke.
    /// </summary>
    private System.Timers.Timer _timerImageAnimator;

    /// <summary>
    /// Ornement de la fenêtre
    /// </summary>
    private OfficeFormAdorner _formAdorner;
   
    /// <summary>
    /// Index courant des groupes de panel
    /// </summary>
    private int _indexGroup;
	
    /// <summary>
    /// Index courant panel des sous groupes
    /// </summary>
    private int _indexePanelSousGroup;
	
    /// <summary>
    /// Index courant des InnerContainer des  panel
    /// </summary>
    private int _indexePanelContainer;
	
    /// <summary>
    /// Variable pour passage en mode developpeur
    /// </summary>
    private bool _devilInside;
	
    /// <summary>
    /// Index de l'image splash en cours d'affichage
    /// </summary>
    private string _idSplash;
	
    /// <summary>
    /// Type de la page en cours d'affichage
    /// </summary>
    private string _type;
	
    /// <summary>
    /// Les information de la barre d'état
    /// </summary>
    private StatusBar _statusBarMainForm;
	
    /// <summary>
    /// Statut bar
    /// </summary>
    private StatusBarPanel _statusBarPanelFirst;
	
    /// <summary>
    /// second statut bar
    /// </summary>
    private StatusBarPanel _statusBarPanelSecond;
	
    /// <summary>
    /// troisieme statut bar
    /// </summary>
    private StatusBarPanel _statusBarPanelThird;
	
    /// <summary>
    /// Hashtable des noeud d'archive de tous type
    /// </summary>
    private readonly Hashtable _tableNoeud;
	
    /// <summary>
    /// Hashtable des noeud d'archive visibles
    /// </summary>
    private readonly Hashtable _tableNoeudVisible;
	
    /// <summary>
    /// _currentlyAnimating
    /// </summary>
    private bool _currentlyAnimating;
	
    /// <summary>
    /// _animated Image
    /// </summary>
    private readonly Bitmap _animatedImage;
	
    /// <summary>
    /// Interface ouverte par l'interface de communication
    /// </summary>
    private readonly bool _openByComInterface;
	
    /// <summary>
    /// Service name
    /// </summary>
    private readonly string _selectedServiceName;

    /// <summary>
    /// Instance de la fenêtre principale
    /// </summary>
    private static EaiMainForm _mainForm;

    /// <summary>
    /// Test bancaire effectué une seule fois
    /// </summary>
    private static bool onceTestBank;
	
    /// <summary>
    /// Menu et menu contextuel
    /// </summary>
    private UICommand _cmdFile;
	
    /// <summary>
    /// _cmdPrint
    /// </summary>
    private UICommand _cmdPrint;
	
    /// <summary>
    /// _cmdPreview
    /// </summary>
    private UICommand _cmdPreview;
	
    /// <summary>
    /// _cmdQuit
    /// </summary>
    private UICommand _cmdQuit;
	
    /// <summary>
    /// _cmdPrintLink
    /// </summary>
    private UICommand _cmdPrintLink;
	
    /// <summary>
    /// _cmdPreviewLink
    /// </summary>
    private UICommand _cmdPreviewLink;
	
    /// <summary>
    /// _cmdQuitLink
    /// </summary>
    private UICommand _cmdQuitLink;
	
    /// <summary>
    /// _cmdDebug
    /// </summary>
    private UICommand _cmdDebug;
	
    /// <summary>
    /// _cmdDebugShowDeclaration
    /// </summary>
    private UICommand _cmdDebugShowDeclaration;
	
    /// <summary>
    /// _cmdDebugAddDeclaration
    /// </summary>
    private UICommand _cmdDebugAddDeclaration;
	
    /// <summary>
    /// _cmdDebugAddDeclarationLink
    /// </summary>
    private UICommand _cmdDebugAddDeclarationLink;
	
    /// <summary>
    /// _cmdDebugClearDeclaration
    /// </summary>
    private UICommand _cmdDebugClearDeclaration;
	
    /// <summary>
    /// _cmdDebugClearDeclarationLink
    /// </summary>
    private UICommand _cmdDebugClearDeclarationLink;
	
    /// <summary>
    /// _cmdDebugShowDeclarationLink
    /// </summary>
    private UICommand _cmdDebugShowDeclarationLink;
	
    /// <summary>
    /// _cmdDebugShowToaster
    /// </summary>
    private UICommand _cmdDebugShowToaster;
	
    /// <summary>
    /// _cmdDebugShowToasterLink
    /// </summary>
    private UICommand _cmdDebugShowToasterLink;
	
    /// <summary>
    /// _cmdDebugRecoverPassword
    /// </summary>
    private UICommand _cmdDebugRecoverPassword;
	
    /// <summary>
    /// _cmdDebugRecoverPasswordLink
    /// </summary>
    private UICommand _cmdDebugRecoverPasswordLink;
	
    /// <summary>
    /// _cmdDebugLink
    /// </summary>
    private UICommand _cmdDebugLink;
	
    /// <summary>
    /// _cmdFileLink
    /// </summary>
    private UICommand _cmdFileLink;
	
    /// <summary>
    /// _cmdEdit
    /// </summary>
    private UICommand _cmdEdit;
	
    /// <summary>
    /// _cmdEditLink
    /// </summary>
    private UICommand _cmdEditLink;
	
    /// <summary>
    /// _cmdSelectAll
    /// </summary>
    private UICommand _cmdSelectAll;
	
    /// <summary>
    /// _cmdSelectAllLink
    /// </summary>
    private UICommand _cmdSelectAllLink;
	
    /// <summary>
    /// _cmdView
    /// </summary>
    private UICommand _cmdView;
	
    /// <summary>
    /// _cmdViewLink
    /// </summary>
    private UICommand _cmdViewLink;
	
    /// <summary>
    /// _cmdCardsViewLink
    /// </summary>
    private UICommand _cmdCardsViewLink;
	
    /// <summary>
    /// _cmdCardsView
    /// </summary>
    private UICommand _cmdCardsView;
	
    /// <summary>
    /// _cmdSingleCardLink
    /// </summary>
    private UICommand _cmdSingleCardLink;
	
    /// <summary>
    /// _cmdSingleCard
    /// </summary>
    private UICommand _cmdSingleCard;
	
    /// <summary>
    /// _cmdGridViewLink
    /// </summary>
    private UICommand _cmdGridViewLink;
	
    /// <summary>
    /// _cmdGridView
    /// </summary>
    private UICommand _cmdGridView;
	
    /// <summary>
    /// _cmdExpandAllLink
    /// </summary>
    private UICommand _cmdExpandAllLink;
	
    /// <summary>
    /// _cmdExpandAll
    /// </summary>
    private UICommand _cmdExpandAll;
	
    /// <summary>
    /// _cmdCollapseAllLink
    /// </summary>
    private UICommand _cmdCollapseAllLink;
	
    /// <summary>
    /// _cmdCollapseAll
    /// </summary>
    private UICommand _cmdCollapseAll;
	
    /// <summary>
    /// _cmdToolsCommonArchiveLink
    /// </summary>
    private UICommand _cmdToolsCommonArchiveLink;
	
    /// <summary>
    /// _cmdToolsCommonArchive
    /// </summary>
    private UICommand _cmdToolsCommonArchive;
	
    /// <summary>
    /// _cmdToolsArchiveLink
    /// </summary>
    private UICommand _cmdToolsArchiveLink;
	
    /// <summary>
    /// _cmdToolsArchive
    /// </summary>
    private UICommand _cmdToolsArchive;
	
    /// <summary>
    /// _cmdToolsShowArchiveLink
    /// </summary>
    private UICommand _cmdToolsShowArchiveLink;
	
    /// <summary>
    /// _cmdToolsShowArchive
    /// </summary>
    private UICommand _cmdToolsShowArchive;
	
    /// <summary>
    /// _cmdCustomizeLink
    /// </summary>
    private UICommand _cmdCustomizeLink;
	
    /// <summary>
    /// _cmdCustomize
    /// </summary>
    private UICommand _cmdCustomize;
	
    /// <summary>
    /// _cmdDefaultViewLink
    /// </summary>
    private UICommand _cmdDefaultViewLink;
	
    /// <summary>
    /// _cmdDefaultView
    /// </summary>
    private UICommand _cmdDefaultView;
	
    /// <summary>
    /// _cmdColumnChooserLink
    /// </summary>
    private UICommand _cmdColumnChooserLink;
	
    /// <summary>
    /// _cmdColumnChooser
    /// </summary>
    private UICommand _cmdColumnChooser;
	
    /// <summary>
    /// _cmdService
    /// </summary>
    private UICommand _cmdService;
	
    /// <summary>
    /// _cmdServiceLink
    /// </summary>
    private UICommand _cmdServiceLink;
	
    /// <summary>
    /// _cmdTools
    /// </summary>
    private UICommand _cmdTools;
	
    /// <summary>
    /// _cmdDelete
    /// </summary>
    private UICommand _cmdDelete;
	
    /// <summary>
    /// _cmdOptions
    /// </summary>
    private UICommand _cmdOptions;
	
    /// <summary>
    /// _cmdOnline
    /// </summary>
    private UICommand _cmdOnline;
	
    /// <summary>
    /// _cmdToolsLink
    /// </summary>
    private UICommand _cmdToolsLink;
	
    /// <summary>
    /// _cmdDeleteLink
    /// </summary>
    private UICommand _cmdDeleteLink;
	
    /// <summary>
    /// _cmdOptionsLink
    /// </summary>
    private UICommand _cmdOptionsLink;
	
    /// <summary>
    /// _cmdOnlineLink
    /// </summary>
    private UICommand _cmdOnlineLink;
	
    /// <summary>
    /// _cmdHelp
    /// </summary>
    private UICommand _cmdHelp;
	
    /// <summary>
    /// _cmdHelpOnline
    /// </summary>
    private UICommand _cmdHelpOnline;
	
    /// <summary>
    /// _cmdHelpOpen
    /// </summary>
    private UICommand _cmdHelpOpen;
	
    /// <summary>
    /// _cmdAbout
    /// </summary>
    private UICommand _cmdAbout;
	
    /// <summary>
    /// _cmdHelpLink
    /// </summary>
    private UICommand _cmdHelpLink;
	
    /// <summary>
    /// _cmdHelpOnlineLink
    /// </summary>
    private UICommand _cmdHelpOnlineLink;
	
    /// <summary>
    /// _cmdHelpOpenLink
    /// </summary>
    private UICommand _cmdHelpOpenLink;
	
    /// <summary>
    /// _cmdAboutLink
    /// </summary>
    private UICommand _cmdAboutLink;
	
    /// <summary>
    /// _cmdPrintBis
    /// </summary>
    private UICommand _cmdPrintBis;
	
    /// <summary>
    /// _cmdRefreshAll
    /// </summary>
    private UICommand _cmdRefreshAll;
	
    /// <summary>
    /// _cmdRefreshList
    /// </summary>
    private UICommand _cmdRefreshList;
	
    /// <summary>
    /// _cmdIEBar
    /// </summary>
    private UICommand _cmdIEBar;
	
    /// <summary>
    /// _cmdJournal
    /// </summary>
    private UICommand _cmdJournal;
	
    /// <summary>
    /// _cmdContrat
    /// </summary>
    private UICommand _cmdContrat;
	
    /// <summary>
    /// _cmdBack
    /// </summary>
    private UICommand _cmdBack;
	
    /// <summary>
    /// _cmdNext
    /// </summary>
    private UICommand _cmdNext;
	
    /// <summary>
    /// _cmdPrintBisLink
    /// </summary>
    private UICommand _cmdPrintBisLink;
	
    /// <summary>
    /// _cmdRefreshAllLink
    /// </summary>
    private UICommand _cmdRefreshAllLink;
	
    /// <summary>
    /// _cmdRefreshListLink
    /// </summary>
    private UICommand _cmdRefreshListLink;
	
    /// <summary>
    /// _cmdIEBarLink
    /// </summary>
    private UICommand _cmdIEBarLink;
	
    /// <summary>
    /// _cmdJournalLink
    /// </summary>
    private UICommand _cmdJournalLink;
	
    /// <summary>
    /// _cmdContratLink
    /// </summary>
    private UICommand _cmdContratLink;
	
    /// <summary>
    /// _cmdBackLink
    /// </summary>
    private UICommand _cmdBackLink;
	
    /// <summary>
    /// _cmdNextLink
    /// </summary>
    private UICommand _cmdNextLink;
	
    /// <summary>
    /// _cmdExpandTree
    /// </summary>
    private UICommand _cmdExpandTree;
	
    /// <summary>
    /// _cmdCollapseTree
    /// </summary>
    private UICommand _cmdCollapseTree;
	
    /// <summary>
    /// _cmdResetNavBar
    /// </summary>
    private UICommand _cmdResetNavBar;
	
    /// <summary>
    /// _cmdExpandTreeLink
    /// </summary>
    private UICommand _cmdExpandTreeLink;
	
    /// <summary>
    /// _cmdCollapseTreeLink
    /// </summary>
    private UICommand _cmdCollapseTreeLink;
	
    /// <summary>
    /// _cmdResetNavBarLink
    /// </summary>
    private UICommand _cmdResetNavBarLink;
	
    /// <summary>
    /// _cmdAddFolder
    /// </summary>
    private UICommand _cmdAddFolder;
	
    /// <summary>
    /// _cmdModifyFolder
    /// </summary>
    private UICommand _cmdModifyFolder;
	
    /// <summary>
    /// _cmdDeleteFolder
    /// </summary>
    private UICommand _cmdDeleteFolder;
	
    /// <summary>
    /// _cmdExpandFolder
    /// </summary>
    private UICommand _cmdExpandFolder;
	
    /// <summary>
    /// _cmdCollapseFolder
    /// </summary>
    private UICommand _cmdCollapseFolder;
	
    /// <summary>
    /// _cmdExpandFolderLink
    /// </summary>
    private UICommand _cmdExpandFolderLink;
	
    /// <summary>
    /// _cmdCollapseFolderLink
    /// </summary>
    private UICommand _cmdCollapseFolderLink;
	
    /// <summary>
    /// _cmdArchiveRestore
    /// </summary>
    private UICommand _cmdArchiveRestore;
	
    /// <summary>
    /// _cmdArchiveDelete
    /// </summary>
    private UICommand _cmdArchiveDelete;
	
    /// <summary>
    /// _cmdAddFolderLink
    /// </summary>
    private UICommand _cmdAddFolderLink;
	
    /// <summary>
    /// _cmdModifyFolderLink
    /// </summary>
    private UICommand _cmdModifyFolderLink;
	
    /// <summary>
    /// _cmdDeleteFolderLink
    /// </summary>
    private UICommand _cmdDeleteFolderLink;
	
    /// <summary>
    /// _cmdArchiveRestoreLink
    /// </summary>
    private UICommand _cmdArchiveRestoreLink;
	
    /// <summary>
    /// _cmdArchiveDeleteLink
    /// </summary>
    private UICommand _cmdArchiveDeleteLink;
	
    /// <summary>
    /// _cmdConnectLink
    /// </summary>
    private UICommand _cmdConnectLink;
	
    /// <summary>
    /// _cmdOpenOnlineLink
    /// </summary>
    private UICommand _cmdOpenOnlineLink;
	
    /// <summary>
    /// NavBar LogonLogoff
    /// </summary>
    private UICommand[] _pageOutilsCmds;
	
    /// <summary>
    /// NavBar Fichier
    /// </summary>
    private UICommand[] _pageFichierCmds;
	
    /// <summary>
    /// Lock to prevent multiple calls to isServerAlive
    /// </summary>
    private Thread _isServerAlive;
	
    /// <summary>
    /// Lock to prevent multiple selection change
    /// </summary>
    private bool _lockSelectNode;
	
    /// <summary>
    /// Position of the click
    /// </summary>
    private Point _ctxMenuPos;
	
    /// <summary>
    /// Flag de lancement du thread pour l'animation de l'image
    /// </summary>
    private bool _startImageThread;
	
    /// <summary>
    /// Flag de lancement direct de l'animation de l'image
    /// </summary>
    private bool _startImageDirect;
	
    /// <summary>
    /// Verrou sur le développement du treeview
    /// </summary>
    private bool _lockRowExpanded;
	
    /// <summary>
    /// Anciens status pour verrou pour le treenode
    /// </summary>
    private int _lastTag;
	
    /// <summary>
    /// Lock flag
    /// </summary>
    private bool _forceAllowedApplicationToClose = false;

    /// <summary>
    /// Splash form
    /// </summary>
    private SplashForm splashForm = null;

    /// <summary>
    /// This timer ticks on the UI thread through the message loop, so its handler may touch
    /// controls directly. A long Tick handler freezes the window, and ticks stop while the loop is
    /// blocked.
    /// </summary>
    private System.Windows.Forms.Timer _timer;
	
    /// <summary>
    /// loadFinished
    /// </summary>
    private bool loadFinished;
	
    /// <summary>
    /// timerFinished
    /// </summary>
    private bool timerFinished;
	
    /// <summary>
    /// Temporary close permission flag
    /// </summary>
    private bool _allowedApplicationToCloseTemp;
	
    /// <summary>
    /// managerPost
    /// </summary>
    private EdiPostFrontManager _managerPost;
	
    /// <summary>
    /// Gestionnaire de services utilisateurs
    /// </summary>
    private readonly EaiDesktopManager _serviceLoader;
	
    /// <summary>
    /// Groupes de panels
    /// </summary>
    private readonly UIPanelGroup[] _groupPanel;
	
    /// <summary>
    /// Sous groupes de panels
    /// </summary>
    private readonly UIPanel[] _panelSousGroup;
	
    /// <summary>
    /// InnerContainer des panels
    /// </summary>
    private readonly UIPanelInnerContainer[] _panelInnerContainer;
	
    /// <summary>
    /// Point de position de la souris
    /// </summary>
    private Point _mouseLocation;
	
    /// <summary>
    /// Page courante
    /// </summary>
    private EaiIPage _currentPage;
	
    /// <summary>
    /// Indique si on peut afficher la barre de progression durant une deconnexion 
    /// Et empecher l'utilisateur de faire diverses actions pendent la deonnexion
    /// </summary>
    private bool _typeUserViewer = false;
    #endregion

        #region Dispose

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed objects are released only on an explicit Dispose or Close, never on the
            // finalizer path, because other managed objects may already have been finalized by
            // then. components stays null when the designer registered nothing with it, so the
            // null check is needed.
            if (disposing && components != null)
            {
                // Only objects registered in this container are disposed here, and the container
                // releases them in reverse order of registration. A field created outside the
                // container, such as a timer built with new, is not released by this call.
                components.Dispose();
            }
            // This runs on both paths, so Form can destroy its window handle and dispose the
            // controls in its Controls collection. It comes after the container so those
            // components go while the form still exists.
            base.Dispose(disposing);
        }
        #endregion
    }
}
