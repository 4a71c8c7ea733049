/*
 * Builds the main form's whole command set on a Janus UICommandManager: the File, Edit, View,
 * Services, Tools and Help menus, an optional Debug menu, the toolbar, and three context menus for
 * archive entries, folders and the top of the navigation tree. Most actions are created twice
 * under one key: the instance registered in the manager's Commands carries the Click handler, and
 * a "Link" instance with the same key, text and often the same image is placed in a menu, the
 * toolbar or a context menu. The build runs between BeginInit and EndInit on the manager.
 * EdiHelper.PostAzure and DebugMode are read once, during the build, to decide whether the online
 * entry and the Debug menu appear. After the commands are in place, the post-front manager is
 * created and kept in _managerPost.
 */
namespace Eai.Shell.Desktop.Main {
    using System;
    using System.Windows.Forms;
    using Eai.Shell.Desktop;

    public partial class EaiMainForm : System.Windows.Forms.Form {
        #region Méthodes
        /// <summary>
        /// Fills the command manager, main menu, toolbar and context menus in a single pass. It
        /// needs the image lists and the _commandManager, _mainMenu and _toolbar objects to exist
        /// already, because it reads images by index and adds to those collections without creating
        /// them. Running it a second time would create new instances and run every AddRange again
        /// against collections that are already filled, and would replace _managerPost.
        /// </summary>
        private void _init() {
            ((System.ComponentModel.ISupportInitialize)(this._commandManager)).BeginInit();
            // The manager is put into initialization mode just above so the changes below are
            // applied as a batch; the matching EndInit sits in a try at the end of the method.
            // These settings remove the customize command, the add/remove button and the
            // quick-customize menu, so users cannot rearrange the layout built here.
            this._commandManager.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
            this._commandManager.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
            this._commandManager.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.False;
            this._commandManager.ShowQuickCustomizeMenu = false;
            // Tooltips are switched on for menu entries as well as toolbar buttons, so the
            // ToolTipText values set later on Delete, Customize, Back and Next appear in both
            // places.
            this._commandManager.ShowToolTipOnMenus = true;
            this._commandManager.ShowToolTips = true;
            // 
            // _cmdPrint
            // 
            this._cmdPrint = new Janus.Windows.UI.CommandBars.UICommand("Print", "&Imprimer", -1, Shortcut.CtrlP);
            // The handler goes on the instance that is registered in the manager. Ctrl+P is given
            // here in the constructor and assigned again near the end of the method.
            this._cmdPrint.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdPrint_Click);
            // Images are taken from _imageListFile by position, so reordering that list changes
            // the icon of every command that uses the same index. Print, PrintBis and their links
            // all use index 3.
            this._cmdPrint.Image = this._imageListFile.Images[3];
            // 
            // _cmdPreview
            // 
            this._cmdPreview = new Janus.Windows.UI.CommandBars.UICommand("Preview", "Aperçu");
            // Preview follows the same pattern as Print: the handler is on this instance and the
            // image index (2) is repeated on the link.
            this._cmdPreview.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdPreview_Click);
            this._cmdPreview.Image = this._imageListFile.Images[2];
            // 
            // _cmdQuit
            // 
            this._cmdQuit = new Janus.Windows.UI.CommandBars.UICommand("Quit", "&Quitter");
            // Neither Quit instance is given an image; the File menu shows it after a separator.
            this._cmdQuit.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdQuit_Click);
            // 
            // _cmdFile
            // 
            this._cmdFile = new Janus.Windows.UI.CommandBars.UICommand("File", "&Fichier");
            // 
            // _cmdFileLink
            // 
            this._cmdFileLink = new Janus.Windows.UI.CommandBars.UICommand("File", "&Fichier", -1);
            // 
            // _cmdPrintLink
            // 
            this._cmdPrintLink = new Janus.Windows.UI.CommandBars.UICommand("Print", "&Imprimer", -1, Shortcut.CtrlP);
            // The link repeats _cmdPrint's key, text, shortcut and image but has no Click handler.
            // It is the object placed in the File menu, which is built below from the three links
            // plus a separator before Quit.
            this._cmdPrintLink.Image = this._imageListFile.Images[3];
            // 
            // _cmdPreviewLink
            // 
            this._cmdPreviewLink = new Janus.Windows.UI.CommandBars.UICommand("Preview", "Aperçu avant impression");
            // The link has a longer label than _cmdPreview; the two instances share key and image
            // but not text.
            this._cmdPreviewLink.Image = this._imageListFile.Images[2];
            // 
            // _cmdQuitLink
            // 
            this._cmdQuitLink = new Janus.Windows.UI.CommandBars.UICommand("Quit", "&Quitter");
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdFile,
            this._cmdPrint,
            this._cmdPreview,
            this._cmdQuit});
            // 
            // _cmdFile
            // 
            this._cmdFile.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdPrintLink,
            this._cmdPreviewLink,
            new Janus.Windows.UI.CommandBars.UICommand("sep1", "sep1", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdQuitLink});
            // 
            // _cmdEdit
            // 
            this._cmdEdit = new Janus.Windows.UI.CommandBars.UICommand("Edition", "&Edition", -1);
            // 
            // _cmdEditLink
            // 
            this._cmdEditLink = new Janus.Windows.UI.CommandBars.UICommand("Edition", "&Edition", -1);
            // 
            // _cmdSelectAll
            // 
            this._cmdSelectAll = new Janus.Windows.UI.CommandBars.UICommand("SelectAll", "Sélectionner &tout", -1, Shortcut.CtrlA);
            // Ctrl+A and the handler are on the registered instance. Like the other registered
            // commands, it is not placed in any bar directly.
            this._cmdSelectAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdSelectAll_Click);
            // 
            // _cmdSelectAllLink
            // 
            this._cmdSelectAllLink = new Janus.Windows.UI.CommandBars.UICommand("SelectAll", "Sélectionner &tout", -1, Shortcut.CtrlA);
            // This one link object goes into both the Edit menu and the toolbar, so any property
            // set on it shows in both places.
            this._cmdSelectAllLink.Image = this._imageListFile.Images[WM_SETREDRAW];
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdEdit,
            this._cmdSelectAll});
            // 
            // _cmdEdit
            // 
            this._cmdEdit.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdSelectAllLink});
            // 
            // _cmdView
            // 
            this._cmdView = new Janus.Windows.UI.CommandBars.UICommand("View", "&Affichage", -1);
            // 
            // _cmdViewLink
            // 
            this._cmdViewLink = new Janus.Windows.UI.CommandBars.UICommand("View", "&Affichage", -1);
            // 
            // _cmdCardsViewLink
            // 
            this._cmdCardsViewLink = new Janus.Windows.UI.CommandBars.UICommand("CardsView", "Fiches &multiples", -1);
            // In the View entries, each link gets an image from _imageListFile (cards 6, single
            // card 7, grid 5). The registered instance of each pair gets only the handler.
            this._cmdCardsViewLink.Image = this._imageListFile.Images[6];
            // 
            // _cmdCardsView
            // 
            this._cmdCardsView = new Janus.Windows.UI.CommandBars.UICommand("CardsView", "Fiches &multiples", -1);
            // Handler for the multiple-cards view, reached through the link of the same key in the
            // View menu.
            this._cmdCardsView.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdCardsView_Click);
            // 
            // _cmdSingleCardLink
            // 
            this._cmdSingleCardLink = new Janus.Windows.UI.CommandBars.UICommand("SingleCard", "Fic&he unique", -1);
            this._cmdSingleCardLink.Image = this._imageListFile.Images[7];
            // 
            // _cmdSingleCard
            // 
            this._cmdSingleCard = new Janus.Windows.UI.CommandBars.UICommand("SingleCard", "Fic&he unique", -1);
            // Handler for the single-card view; this pair is shaped like the cards pair above.
            this._cmdSingleCard.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdSingleCard_Click);
            // 
            // _cmdGridViewLink
            // 
            this._cmdGridViewLink = new Janus.Windows.UI.CommandBars.UICommand("GridView", "&Liste", -1);
            this._cmdGridViewLink.Image = this._imageListFile.Images[5];
            // 
            // _cmdGridView
            // 
            this._cmdGridView = new Janus.Windows.UI.CommandBars.UICommand("GridView", "&Liste", -1);
            // Handler for the grid view, the last of the three view-mode entries in the View menu.
            this._cmdGridView.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdGridView_Click);
            // 
            // _cmdExpandAllLink
            // 
            this._cmdExpandAllLink = new Janus.Windows.UI.CommandBars.UICommand("ExpandAll", "Tout développer", -1);
            // 
            // _cmdExpandAll
            // 
            this._cmdExpandAll = new Janus.Windows.UI.CommandBars.UICommand("ExpandAll", "Tout développer", -1);
            // Expand all and collapse all have handlers but no images on either instance; their
            // links sit between the two View menu separators.
            this._cmdExpandAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdExpandAll_Click);
            // 
            // _cmdCollapseAllLink
            // 
            this._cmdCollapseAllLink = new Janus.Windows.UI.CommandBars.UICommand("CollapseAll", "Tout réduire", -1);
            // 
            // _cmdCollapseAll
            // 
            this._cmdCollapseAll = new Janus.Windows.UI.CommandBars.UICommand("CollapseAll", "Tout réduire", -1);
            this._cmdCollapseAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdCollapseAll_Click);
            // 
            // _cmdToolsShowArchiveLink
            // 
            this._cmdToolsShowArchiveLink = new Janus.Windows.UI.CommandBars.UICommand("ToolsShowArchive", Properties.Resources.Archive_Montrer, -1);
            // 
            // _cmdToolsShowArchive
            // 
            this._cmdToolsShowArchive = new Janus.Windows.UI.CommandBars.UICommand("ToolsShowArchive", Properties.Resources.Archive_Montrer, -1);
            // The text comes from a resource string rather than a literal, as it does for the two
            // archive pairs that follow. The icon is set on the link, from _imageListSmallTools at
            // index 2.
            this._cmdToolsShowArchive.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdToolsShowArchive_Click);
            this._cmdToolsShowArchiveLink.Image = this._imageListSmallTools.Images[2];
            // 
            // _cmdToolsArchiveLink
            // 
            this._cmdToolsArchiveLink = new Janus.Windows.UI.CommandBars.UICommand("ToolsArchive", Properties.Resources.Archive_Masquer, -1);
            // 
            // _cmdToolsArchive
            // 
            this._cmdToolsArchive = new Janus.Windows.UI.CommandBars.UICommand("ToolsArchive", Properties.Resources.Archive_Masquer, -1);
            // This pair has the same resource text (Archive_Masquer) as the common-archive pair
            // below and the same icon index.
            this._cmdToolsArchive.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdToolsArchive_Click);
            this._cmdToolsArchiveLink.Image = this._imageListSmallTools.Images[2];
            // Both instances are hidden at creation, and nothing in this method makes them
            // visible.
            this._cmdToolsArchive.Visible = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdToolsArchiveLink.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // _cmdToolsCommonArchiveLink
            // 
            this._cmdToolsCommonArchiveLink = new Janus.Windows.UI.CommandBars.UICommand("ToolsCommonArchive", Properties.Resources.Archive_Masquer, -1);
            // 
            // _cmdToolsCommonArchive
            // 
            this._cmdToolsCommonArchive = new Janus.Windows.UI.CommandBars.UICommand("ToolsCommonArchive", Properties.Resources.Archive_Masquer, -1);
            // Common archive is registered in the manager and its link is on the toolbar. Only
            // this pair of the three archive pairs is placed anywhere in this method.
            this._cmdToolsCommonArchive.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdToolsCommonArchive_Click);
            this._cmdToolsCommonArchiveLink.Image = this._imageListSmallTools.Images[2];
            // Both instances start with Visible set to False, so the toolbar button stays hidden
            // for as long as that value is kept.
            this._cmdToolsCommonArchive.Visible = Janus.Windows.UI.InheritableBoolean.False;
            this._cmdToolsCommonArchiveLink.Visible = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // _cmdCustomizeLink
            // 
            this._cmdCustomizeLink = new Janus.Windows.UI.CommandBars.UICommand("Customize", "&Préférences ...", -1, Shortcut.F4);
            // 
            // _cmdCustomize
            // 
            this._cmdCustomize = new Janus.Windows.UI.CommandBars.UICommand("Customize", "&Préférences ...", -1, Shortcut.F4);
            // F4 and the handler are on the registered instance. The image and the tooltip are set
            // only on the link, which is the one shown in the View menu.
            this._cmdCustomize.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdCustomize_Click);
            this._cmdCustomizeLink.Image = this._imageListFile.Images[4];
            // The tooltip text starts with a space, and it is shown as written.
            this._cmdCustomizeLink.ToolTipText = " Personnaliser l\'affichage en cours";
            // 
            // _cmdDefaultViewLink
            // 
            this._cmdDefaultViewLink = new Janus.Windows.UI.CommandBars.UICommand("DefaultView", "Présentation par défaut", -1);
            // 
            // _cmdDefaultView
            // 
            this._cmdDefaultView = new Janus.Windows.UI.CommandBars.UICommand("DefaultView", "Présentation par défaut", -1);
            // The default-view handler is attached here. The link shows as text only in the View
            // menu, after Customize.
            this._cmdDefaultView.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdDefaultView_Click);
			// 
			// _cmdColumnChooserLink
			// 
			this._cmdColumnChooserLink = new Janus.Windows.UI.CommandBars.UICommand("ColumnChooser", "Sé&lecteur de champs", -1);
			// 
			// _cmdColumnChooser
			// 
			this._cmdColumnChooser = new Janus.Windows.UI.CommandBars.UICommand("ColumnChooser", "Sé&lecteur de champs", -1);
			// The handler is attached to the registered instance as usual, and the link of the
			// same key closes the View menu.
			this._cmdColumnChooser.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdColumnChooser_Click);
			// Unlike most pairs, the image is set on the registered instance, taken from
			// _imageLisSmallGroupBarCtx, and the link gets none. The View menu built next groups
			// its links into three blocks (view modes, expand/collapse, layout settings) divided
			// by two separators, each a new instance.
			this._cmdColumnChooser.Image = this._imageLisSmallGroupBarCtx.Images[2];
			// 
			// _commandManager
			// 
			this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdView,
            this._cmdCardsView,
            this._cmdSingleCard,
            this._cmdGridView,
            this._cmdExpandAll,
            this._cmdCollapseAll,
            this._cmdToolsCommonArchive,
            this._cmdCustomize,
            this._cmdDefaultView,
			this._cmdColumnChooser});
            // 
            // _cmdView
            // 
            this._cmdView.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdCardsViewLink,
            this._cmdSingleCardLink,
            this._cmdGridViewLink,
            new Janus.Windows.UI.CommandBars.UICommand("sep1", "sep1", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdExpandAllLink,
            this._cmdCollapseAllLink,
            new Janus.Windows.UI.CommandBars.UICommand("sep1", "sep1", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdCustomizeLink,
            this._cmdDefaultViewLink,
			this._cmdColumnChooserLink});
            // 
            // _cmdService
            // 
            this._cmdService = new Janus.Windows.UI.CommandBars.UICommand("Service", "&Services", -1);
            // 
            // _cmdServiceLink
            // 
            this._cmdServiceLink = new Janus.Windows.UI.CommandBars.UICommand("Service", "&Services", -1);
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] { this._cmdService});
            // 
            // _cmdTools
            // 
            this._cmdTools = new Janus.Windows.UI.CommandBars.UICommand("Tools", "&Outils", -1);
            // 
            // _cmdDelete
            // 
            this._cmdDelete = new Janus.Windows.UI.CommandBars.UICommand("Delete", "Su&pprimer", -1);
            // Delete is registered with its handler, an image from _imageListEdit at index 3, and
            // a tooltip. The Del shortcut is given only near the end of the method.
            this._cmdDelete.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdDelete_Click);
            this._cmdDelete.Image = this._imageListEdit.Images[3];
            this._cmdDelete.ToolTipText = "Supprimer élément";
            // 
            // _cmdOptions
            // 
            this._cmdOptions = new Janus.Windows.UI.CommandBars.UICommand("Options", "&Options...", -1);
            // Options is reached through its link, the last fixed entry in the Tools menu.
            this._cmdOptions.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdOptions_Click);
            // 
            // _cmdOnline
            // 
            this._cmdOnline = new Janus.Windows.UI.CommandBars.UICommand("Online", "&Sage EDI Online", -1);
            // The online command is always registered with its handler. Its link reaches the Tools
            // menu only when EdiHelper.PostAzure is false.
            this._cmdOnline.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdOnline_Click);
            // 
            // _cmdToolsLink
            // 
            this._cmdToolsLink = new Janus.Windows.UI.CommandBars.UICommand("Tools", "&Outils", -1);
            // 
            // _cmdDeleteLink
            // 
            this._cmdDeleteLink = new Janus.Windows.UI.CommandBars.UICommand("Delete", "Su&pprimer", -1);
            // The Delete link repeats the image and tooltip because it is the visible object, and
            // it is placed both in the Tools menu and on the toolbar.
            this._cmdDeleteLink.Image = this._imageListEdit.Images[3];
            this._cmdDeleteLink.ToolTipText = "Supprimer élément";
            // 
            // _cmdOptionsLink
            // 
            this._cmdOptionsLink = new Janus.Windows.UI.CommandBars.UICommand("Options", "&Options ...", -1);
            // 
            // _cmdOnlineLink
            // 
            this._cmdOnlineLink = new Janus.Windows.UI.CommandBars.UICommand("Online", "&Sage EDI Online", -1);
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdTools,
            this._cmdDelete,
            this._cmdOptions,
            this._cmdOnline});
            // 
            // _cmdTools
            // 
            this._cmdTools.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdDeleteLink,
            new Janus.Windows.UI.CommandBars.UICommand("sep1", "sep1", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdOptionsLink});
            // The second separator and the online link are added only when EdiHelper.PostAzure is
            // false. When it is true, the Tools menu ends with Options, while _cmdOnline stays
            // registered in the manager with its handler.
            if (!Eai.Shell.Bizlog.Main.EdiHelper.PostAzure) {
                // The separator key "sep2" keeps it apart from the "sep1" already in this menu;
                // each separator is a new UICommand instance.
                this._cmdTools.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
                new Janus.Windows.UI.CommandBars.UICommand("sep2", "sep2", Janus.Windows.UI.CommandBars.CommandType.Separator),
                this._cmdOnlineLink});
            }
            // 
            // _cmdHelp
            // 
            this._cmdHelp = new Janus.Windows.UI.CommandBars.UICommand("Help", "A&ide", -1);
            // 
            // _cmdHelpLink
            // 
            this._cmdHelpLink = new Janus.Windows.UI.CommandBars.UICommand("Help", "A&ide", -1);
            // 
            // _cmdHelpOnline
            // 
            this._cmdHelpOnline = new Janus.Windows.UI.CommandBars.UICommand("HelpOnline", "&Aide en ligne", -1, Shortcut.F1);
            // F1 opens the online help; the key is given in the constructor and again in the
            // shortcut block at the end.
            this._cmdHelpOnline.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdHelpOnline_Click);
            // 
            // _cmdHelpOpen
            // 
            this._cmdHelpOpen = new Janus.Windows.UI.CommandBars.UICommand("HelpOpen", "&Manuel en ligne", -1, Shortcut.F11);
            // F11 is handled the same way as F1, with the shortcut set both here and at the end.
            this._cmdHelpOpen.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdHelpOpen_Click);
            // 
            // _cmdAbout
            // 
            this._cmdAbout = new Janus.Windows.UI.CommandBars.UICommand("About", "A p&ropos de Sage Pilote ...", -1);
            // The About command gets its handler here; its link follows a separator at the bottom
            // of the Help menu.
            this._cmdAbout.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdAbout_Click);
            // 
            // _cmdHelpOnlineLink
            // 
            this._cmdHelpOnlineLink = new Janus.Windows.UI.CommandBars.UICommand("HelpOnline", "&Aide en ligne", -1, Shortcut.F1);
            // 
            // _cmdHelpOpenLink
            // 
            this._cmdHelpOpenLink = new Janus.Windows.UI.CommandBars.UICommand("HelpOpen", "&Manuel en ligne", -1, Shortcut.F11);
            // 
            // _cmdAboutLink
            // 
            this._cmdAboutLink = new Janus.Windows.UI.CommandBars.UICommand("About", "A p&ropos de Sage Pilote ...", -1);
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdHelp,
            this._cmdHelpOnline,
            this._cmdHelpOpen,
            this._cmdAbout});
            // 
            // _cmdHelp
            // 
            this._cmdHelp.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdHelpOnlineLink,
            this._cmdHelpOpenLink,
            new Janus.Windows.UI.CommandBars.UICommand("sep1", "sep1", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdAboutLink});
            // 
            // _cmdDebug
            // 
            this._cmdDebug = new Janus.Windows.UI.CommandBars.UICommand("Debug", "&Debug");
            // 
            // _cmdDebugAddDeclaration
            // 
            this._cmdDebugAddDeclaration = new Janus.Windows.UI.CommandBars.UICommand("DebugAddDeclaration", "Insérer une déclaration");
            // 
            // _cmdDebugClearDeclaration
            // 
            this._cmdDebugClearDeclaration = new Janus.Windows.UI.CommandBars.UICommand("DebugClearDeclaration", "Vider les déclarations");
            // 
            // _cmdDebugShowDeclaration
            // 
            this._cmdDebugShowDeclaration = new Janus.Windows.UI.CommandBars.UICommand("DebugShowDeclaration", "Visualiser le xml de la déclaration");
            // 
            // _cmdDebugShowToaster
            // 
            this._cmdDebugShowToaster = new Janus.Windows.UI.CommandBars.UICommand("DebugShowToaster", "Visualiser une notification");
            // 
            // _cmdDebugRecoverPassword
            // 
            this._cmdDebugRecoverPassword = new Janus.Windows.UI.CommandBars.UICommand("DebugRecoverPassword", "RecoverPassword");
            // 
            // _cmdDebugAddDeclaration
            // 
            this._cmdDebugAddDeclaration.Tag = Eai.Shell.Desktop.Main.EnumDebugCommand.AddDeclaration;
            // As with AddDeclaration, each debug command carries an EnumDebugCommand value in Tag.
            // All five share the _cmdDebug_Click handler attached below, so that handler can tell
            // them apart only by the Tag of the clicked command. A new debug entry therefore needs
            // both a new enum value here and a case in that handler.
            this._cmdDebugClearDeclaration.Tag = Eai.Shell.Desktop.Main.EnumDebugCommand.ClearDeclaration;
            this._cmdDebugShowDeclaration.Tag = Eai.Shell.Desktop.Main.EnumDebugCommand.ShowDeclaration;
            this._cmdDebugShowToaster.Tag = Eai.Shell.Desktop.Main.EnumDebugCommand.ShowNotification;
            // Registration in the manager below places two separators among the debug commands,
            // but the Debug menu itself is filled with only the five links and no separators.
            this._cmdDebugRecoverPassword.Tag = Eai.Shell.Desktop.Main.EnumDebugCommand.RecoverPassword;
			// 
			// _cmdDebugAddDeclaration
			// 
			this._cmdDebugAddDeclaration.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdDebug_Click);
			// 
			// _cmdDebugClearDeclaration
			// 
			this._cmdDebugClearDeclaration.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdDebug_Click);
			// 
			// _cmdDebugShowDeclaration
			// 
			this._cmdDebugShowDeclaration.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdDebug_Click);
			// 
			// _cmdDebugShowToaster
			// 
			this._cmdDebugShowToaster.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdDebug_Click);
			// 
			// _cmdDebugRecoverPassword
			// 
			this._cmdDebugRecoverPassword.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdDebug_Click);
			// 
			// _cmdDebugLink
			// 
			this._cmdDebugLink = new Janus.Windows.UI.CommandBars.UICommand("Debug", "&Debug");
            // 
            // _cmdDebugAddDeclarationLink
            // 
            this._cmdDebugAddDeclarationLink = new Janus.Windows.UI.CommandBars.UICommand("DebugAddDeclaration", "Insérer une déclaration");
            // 
            // _cmdDebugClearDeclarationLink
            // 
            this._cmdDebugClearDeclarationLink = new Janus.Windows.UI.CommandBars.UICommand("DebugClearDeclaration", "Vider les déclarations");
            // 
            // _cmdDebugShowDeclarationLink
            // 
            this._cmdDebugShowDeclarationLink = new Janus.Windows.UI.CommandBars.UICommand("DebugShowDeclaration", "Visualiser le xml de la déclaration");
            // 
            // _cmdDebugShowToasterLink
            // 
            this._cmdDebugShowToasterLink = new Janus.Windows.UI.CommandBars.UICommand("DebugShowToaster", "Visualiser une notification");
            // 
            // _cmdDebugRecoverPasswordLink
            // 
            this._cmdDebugRecoverPasswordLink = new Janus.Windows.UI.CommandBars.UICommand("DebugRecoverPassword", "RecoverPassword");
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdDebug,
            this._cmdDebugAddDeclaration,
            this._cmdDebugClearDeclaration,
            new Janus.Windows.UI.CommandBars.UICommand("sep1", "sep1", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdDebugShowDeclaration,
            new Janus.Windows.UI.CommandBars.UICommand("sep2", "sep2", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdDebugShowToaster,
            this._cmdDebugRecoverPassword});
            // 
            // _cmdDebug
            // 
            this._cmdDebug.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdDebugAddDeclarationLink,
            this._cmdDebugClearDeclarationLink,
            this._cmdDebugShowDeclarationLink,
            this._cmdDebugShowToasterLink,
            this._cmdDebugRecoverPasswordLink});
            // 
            // _cmdPrintBis
            // 
            this._cmdPrintBis = new Janus.Windows.UI.CommandBars.UICommand("PrintBis", "Imprimer", -1);
            // PrintBis is a second print command with its own key and handler and no shortcut. Its
            // link is the print button on the toolbar, while the File menu uses _cmdPrintLink.
            this._cmdPrintBis.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdPrintBis_Click);
            // It shares image index 3 with Print, so both print entries show the same icon.
            this._cmdPrintBis.Image = this._imageListFile.Images[3];
            // 
            // _cmdRefreshAll
            // 
            this._cmdRefreshAll = new Janus.Windows.UI.CommandBars.UICommand("RefreshAll", "Tout &Actualiser", -1);
            this._cmdRefreshAll.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdRefreshAll_Click);
            this._cmdRefreshAll.Image = this._imageListFile.Images[9];
            // 
            // _cmdRefreshList
            // 
            this._cmdRefreshList = new Janus.Windows.UI.CommandBars.UICommand("RefreshList", "Actualiser la sélection", -1);
            // Refreshing the selection uses image index 9, the same index as RefreshAll. Its link
            // is the last toolbar item before the first separator.
            this._cmdRefreshList.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdRefreshList_Click);
            this._cmdRefreshList.Image = this._imageListFile.Images[9];
            // 
            // _cmdIEBar
            // 
            this._cmdIEBar = new Janus.Windows.UI.CommandBars.UICommand("IEBar", "Tableau de bord", -1);
            // The dashboard command takes its image from _imageListSupervisionSmall (index 1), not
            // from _imageListFile.
            this._cmdIEBar.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdIEBar_Click);
            this._cmdIEBar.Image = this._imageListSupervisionSmall.Images[1];
            // 
            // _cmdJournal
            // 
            this._cmdJournal = new Janus.Windows.UI.CommandBars.UICommand("Journal", "Journal", -1);
            // The journal handler and its image index (3 in _imageListSupervisionSmall) are set on
            // the registered instance.
            this._cmdJournal.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdJournal_Click);
            this._cmdJournal.Image = this._imageListSupervisionSmall.Images[3];
            // 
            // _cmdContrat
            // 
            this._cmdContrat = new Janus.Windows.UI.CommandBars.UICommand("Contrat", "Contrats Dsij", -1);
            // The contracts command is registered with its handler, and its link sits on the
            // toolbar between the dashboard and journal buttons.
            this._cmdContrat.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdContrat_Click);
            this._cmdContrat.Image = this._imageListSupervisionSmall.Images[3];
            // 
            // _cmdBack
            // 
            this._cmdBack = new Janus.Windows.UI.CommandBars.UICommand("Back", "Précédent", -1);
            // Back and Next use indices 0 and 1 of _imageListFile. Both instances of each pair
            // carry the image.
            this._cmdBack.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdBack_Click);
            this._cmdBack.Image = this._imageListFile.Images[0];
            // 
            // _cmdNext
            // 
            this._cmdNext = new Janus.Windows.UI.CommandBars.UICommand("Next", "Suivant", -1);
            this._cmdNext.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdNext_Click);
            this._cmdNext.Image = this._imageListFile.Images[1];
            // 
            // _cmdPrintBisLink
            // 
            this._cmdPrintBisLink = new Janus.Windows.UI.CommandBars.UICommand("PrintBis", "Imprimer", -1);
            this._cmdPrintBisLink.Image = this._imageListFile.Images[3];
            // 
            // _cmdRefreshAllLink
            // 
            this._cmdRefreshAllLink = new Janus.Windows.UI.CommandBars.UICommand("RefreshAll", "Tout &Actualiser", -1);
            this._cmdRefreshAllLink.Image = this._imageListFile.Images[9];
            // 
            // _cmdRefreshListLink
            // 
            this._cmdRefreshListLink = new Janus.Windows.UI.CommandBars.UICommand("RefreshList", "Actualiser la sélection", -1);
            this._cmdRefreshListLink.Image = this._imageListFile.Images[9];
            // 
            // _cmdIEBarLink
            // 
            this._cmdIEBarLink = new Janus.Windows.UI.CommandBars.UICommand("IEBar", "Tableau de bord", -1);
            this._cmdIEBarLink.Image = this._imageListSupervisionSmall.Images[1];
            // 
            // _cmdJournalLink
            // 
            this._cmdJournalLink = new Janus.Windows.UI.CommandBars.UICommand("Journal", "Journal", -1);
            this._cmdJournalLink.Image = this._imageListSupervisionSmall.Images[3];
            // 
            // _cmdContratLink
            // 
            this._cmdContratLink = new Janus.Windows.UI.CommandBars.UICommand("Contrat", "Contrats Dsij", -1);
            this._cmdContratLink.Image = this._imageListSupervisionSmall.Images[1];
            // 
            // _cmdBackLink
            // 
            this._cmdBackLink = new Janus.Windows.UI.CommandBars.UICommand("Back", "Précédent", -1);
            this._cmdBackLink.Image = this._imageListFile.Images[0];
            // Both Back instances use TextImage so the label is shown next to the icon. This
            // differs from the default style the other toolbar buttons keep.
            this._cmdBack.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            this._cmdBackLink.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            // The tooltip is copied from the link's own Text after construction, so it always
            // matches whatever label the constructor was given.
            this._cmdBackLink.ToolTipText = this._cmdBackLink.Text;
            // 
            // _cmdNextLink
            // 
            this._cmdNextLink = new Janus.Windows.UI.CommandBars.UICommand("Next", "Suivant", -1);
            // Next gets the same style and tooltip treatment as Back. The tooltip is copied only
            // after the constructor has set Text.
            this._cmdNext.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            this._cmdNextLink.ToolTipText = this._cmdNextLink.Text;
            this._cmdNextLink.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.TextImage;
            this._cmdNextLink.Image = this._imageListFile.Images[1];
            // 
            // _cmdConnectLink
            // 
            this._cmdConnectLink = new Janus.Windows.UI.CommandBars.UICommand("ConnectEDI", ConnexionEdi, -1);
            // The label comes from ConnexionEdi, and the style is text only. This link is never
            // added to the manager's Commands in this method, so its handler is attached directly
            // to the toolbar instance.
            this._cmdConnectLink.CommandStyle = Janus.Windows.UI.CommandBars.CommandStyle.Text;
            // Because no registered twin exists, this Click subscription is the only route from
            // the toolbar button to _cmdConnect_Click.
            this._cmdConnectLink.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdConnect_Click);
            // 
            // _cmdOpenOnlineLink
            // 
            this._cmdOpenOnlineLink = new Janus.Windows.UI.CommandBars.UICommand("OpenOnline", EaiMainStringsBase.CmdOpenOnlineTitle, -1);
            // The open-online button follows the same direct pattern as Connect. Its text comes
            // from EaiMainStringsBase.CmdOpenOnlineTitle, and its image is index 1 of
            // _imageListSupervisionSmall.
            this._cmdOpenOnlineLink.Image = this._imageListSupervisionSmall.Images[1];
            // The handler is on the link itself; these two links are placed last on the toolbar,
            // after the second separator.
            this._cmdOpenOnlineLink.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdOpenOnline_Click);
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdPrintBis,
            this._cmdIEBar,
            this._cmdJournal,
            this._cmdRefreshList,
            this._cmdContrat,
            this._cmdBack,
            this._cmdNext});
            // 
            // _cmdAddFolder
            // 
            this._cmdAddFolder = new Janus.Windows.UI.CommandBars.UICommand("AddFolder", "Nouveau dossier ...", -1);
            // 
            // _cmdModifyFolder
            // 
            this._cmdModifyFolder = new Janus.Windows.UI.CommandBars.UICommand("ModifyFolder", "Renommer ce dossier ...", -1);
            // 
            // _cmdDeleteFolder
            // 
            this._cmdDeleteFolder = new Janus.Windows.UI.CommandBars.UICommand("DeleteFolder", "Supprimer ce dossier", -1);
            // 
            // _cmdExpandFolder
            // 
            this._cmdExpandFolder = new Janus.Windows.UI.CommandBars.UICommand("ExpandFolder", "Développer", -1);
            // 
            // _cmdCollapseFolder
            // 
            this._cmdCollapseFolder = new Janus.Windows.UI.CommandBars.UICommand("CollapseFolder", "Replier", -1);
            // 
            // _cmdAddFolderLink
            // 
            this._cmdAddFolderLink = new Janus.Windows.UI.CommandBars.UICommand("AddFolder", "Nouveau dossier ...", -1);
            // 
            // _cmdModifyFolderLink
            // 
            this._cmdModifyFolderLink = new Janus.Windows.UI.CommandBars.UICommand("ModifyFolder", "Renommer ce dossier ...", -1);
            // 
            // _cmdDeleteFolderLink
            // 
            this._cmdDeleteFolderLink = new Janus.Windows.UI.CommandBars.UICommand("DeleteFolder", "Supprimer ce dossier", -1);
            // 
            // _cmdExpandFolderLink
            // 
            this._cmdExpandFolderLink = new Janus.Windows.UI.CommandBars.UICommand("ExpandFolder", "Développer", -1);
            // 
            // _cmdCollapseFolderLink
            // 
            this._cmdCollapseFolderLink = new Janus.Windows.UI.CommandBars.UICommand("CollapseFolder", "Replier", -1);
            // 
            // _cmdAddFolder
            // 
            this._cmdAddFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdAddFolder_Click);
            // 
            // _cmdModifyFolder
            // 
            this._cmdModifyFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdModifyFolder_Click);
            // 
            // _cmdDeleteFolder
            // 
            this._cmdDeleteFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdDeleteFolder_Click);
            // 
            // _cmdExpandFolder
            // 
            this._cmdExpandFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdExpandFolder_Click);
            // 
            // _cmdCollapseFolder
            // 
            this._cmdCollapseFolder.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdCollapseFolder_Click);
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdAddFolder,
            this._cmdModifyFolder,
            this._cmdDeleteFolder,
            this._cmdExpandFolder,
            this._cmdCollapseFolder});
            // 
            // _cmdArchiveRestore
            // 
            this._cmdArchiveRestore = new Janus.Windows.UI.CommandBars.UICommand("ArchiveRestore", "Restaurer", -1);
            // 
            // _cmdArchiveDelete
            // 
            this._cmdArchiveDelete = new Janus.Windows.UI.CommandBars.UICommand("ArchiveDelete", "Supprimer", -1);
            // 
            // _cmdArchiveRestoreLink
            // 
            this._cmdArchiveRestoreLink = new Janus.Windows.UI.CommandBars.UICommand("ArchiveRestore", "Restaurer", -1);
            // 
            // _cmdArchiveDeleteLink
            // 
            this._cmdArchiveDeleteLink = new Janus.Windows.UI.CommandBars.UICommand("ArchiveDelete", "Supprimer", -1);
            // 
            // _cmdArchiveDelete
            // 
            this._cmdArchiveDelete.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdArchiveDelete_Click);
            // 
            // _cmdArchiveRestore
            // 
            this._cmdArchiveRestore.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdArchiveRestore_Click);
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {this._cmdArchiveRestore,this._cmdArchiveDelete});
            // 
            // _cmdExpandTree
            // 
            this._cmdExpandTree = new Janus.Windows.UI.CommandBars.UICommand("ExpandTree", "Développer", -1);
            // 
            // _cmdCollapseTree
            // 
            this._cmdCollapseTree = new Janus.Windows.UI.CommandBars.UICommand("CollapseTree", "Replier", -1);
            // 
            // _cmdResetNavBar
            // 
            this._cmdResetNavBar = new Janus.Windows.UI.CommandBars.UICommand("ResetNavBar", "Réinitialiser la barre de navigation", -1);
            // 
            // _cmdExpandTree
            // 
            this._cmdExpandTree.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdExpandTree_Click);
            // 
            // _cmdCollapseTree
            // 
            this._cmdCollapseTree.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdCollapseTree_Click);
            // 
            // _cmdResetNavBar
            // 
            this._cmdResetNavBar.Click += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._cmdResetNavBar_Click);
            // 
            // _cmdExpandTreeLink
            // 
            this._cmdExpandTreeLink = new Janus.Windows.UI.CommandBars.UICommand("ExpandTree", "Développer", -1);
            // 
            // _cmdCollapseTreeLink
            // 
            this._cmdCollapseTreeLink = new Janus.Windows.UI.CommandBars.UICommand("CollapseTree", "Replier", -1);
            // 
            // _cmdResetNavBarLink
            // 
            this._cmdResetNavBarLink = new Janus.Windows.UI.CommandBars.UICommand("ResetNavBar", "Réinitialiser la barre de navigation", -1);
            // 
            // _commandManager
            // 
            this._commandManager.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {this._cmdExpandTree,this._cmdCollapseTree,this._cmdResetNavBar});
            // 
            // _ctxMenuArchive
            // 
            this._ctxMenuArchive = new Janus.Windows.UI.CommandBars.UIContextMenu();
            // Code that looks up these menus by key must use the exact strings: the archive menu
            // has no leading underscore, while the folder and tree menus do.
            this._ctxMenuArchive.Key = "ctxMenuArchive";
            // The context menu is attached to the same manager as the main menu and toolbar before
            // its commands are added. Its entries are the link instances whose registered twins
            // (restore and delete, with handlers) were added to the manager above.
            this._ctxMenuArchive.CommandManager = _commandManager;
            this._ctxMenuArchive.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {this._cmdArchiveRestoreLink, this._cmdArchiveDeleteLink});
            // 
            // _ctxMenuFolder
            // 
            this._ctxMenuFolder = new Janus.Windows.UI.CommandBars.UIContextMenu();
            // The folder menu gets its key and manager the same way as the archive menu.
            this._ctxMenuFolder.Key = "_ctxMenuFolder";
            this._ctxMenuFolder.CommandManager = _commandManager;
            // The folder menu starts with a separator, followed by the new, rename, delete, expand
            // and collapse folder links. Their registered twins carry the five folder handlers.
            this._ctxMenuFolder.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            new Janus.Windows.UI.CommandBars.UICommand("sep1", "sep1", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdAddFolderLink,
            this._cmdModifyFolderLink,
            this._cmdDeleteFolderLink,
            this._cmdExpandFolderLink,
            this._cmdCollapseFolderLink});
            // 
            // _ctxMenuTopTree
            // 
            this._ctxMenuTopTree = new Janus.Windows.UI.CommandBars.UIContextMenu();
            // The tree-top menu holds a single entry: the link for resetting the navigation bar.
            this._ctxMenuTopTree.Key = "_ctxMenuTopTree";
            this._ctxMenuTopTree.CommandManager = _commandManager;
            // Of the three tree links created above, only the reset link is placed in a menu here.
            this._ctxMenuTopTree.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] { this._cmdResetNavBarLink});
            // 
            // _mainMenu
            // 

            this._mainMenu.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdFileLink,
            this._cmdEditLink,
            this._cmdViewLink,
            this._cmdServiceLink,
            this._cmdToolsLink,
            this._cmdHelpLink});
            // The main menu has just received its six top-level links in a fixed order. The Debug
            // link is appended after them only if DebugMode is true when _init runs; this method
            // never adds or removes it at any other point.
            if (DebugMode) {
                // The toolbar that follows mixes links of registered commands with the two
                // direct-handler links (open online and connect). Separators set off Back and
                // Next, and then those two.
                this._mainMenu.Commands.Add(this._cmdDebugLink);
            }
			// 
			// _toolbar
			// 
			this._toolbar.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this._cmdPrintBisLink,
            this._cmdSelectAllLink,
            this._cmdToolsCommonArchiveLink,
            this._cmdDeleteLink,
            this._cmdIEBarLink,
            this._cmdContratLink,
            this._cmdJournalLink,
            this._cmdRefreshListLink,
            new Janus.Windows.UI.CommandBars.UICommand("sep1", "sep1", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdBackLink,
            this._cmdNextLink,
            new Janus.Windows.UI.CommandBars.UICommand("sep2", "sep2", Janus.Windows.UI.CommandBars.CommandType.Separator),
            this._cmdOpenOnlineLink,
			this._cmdConnectLink});

			// 
			// _cmdPrint
			// 
			this._cmdPrint.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
			// 
			// _cmdSelectAll
			// 
			this._cmdSelectAll.Shortcut = System.Windows.Forms.Shortcut.CtrlA;
			// 
			// _cmdCustomize
			// 
			this._cmdCustomize.Shortcut = System.Windows.Forms.Shortcut.F4;
			// 
			// _cmdBack
			// 
			this._cmdBack.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
			// 
			// _cmdDelete
			// 
			this._cmdDelete.Shortcut = System.Windows.Forms.Shortcut.Del;
			// 
			// _cmdHelpOnline
			// 
			this._cmdHelpOnline.Shortcut = System.Windows.Forms.Shortcut.F1;
			// 
			// _cmdHelpOpen
			// 
			this._cmdHelpOpen.Shortcut = System.Windows.Forms.Shortcut.F11;

			// Before EndInit, the shortcut block re-assigns keys on the registered instances.
			// Print, SelectAll, Customize, HelpOnline and HelpOpen already had theirs from the
			// constructor; Back and Delete receive a shortcut only there.
			try {
				((System.ComponentModel.ISupportInitialize)(this._commandManager)).EndInit();
			} catch (Exception ex) {
				// An exception from EndInit is only logged at debug level and not rethrown, so the
				// form goes on with the commands as they were added.
				Ubiquis.Kernel.Core.UbiLog.Debug(ex);
			}
		    // The post-front manager is built even if EndInit failed, because that exception is
		    // caught above. Its arguments are read from EdiHelper when _init runs, and the first
		    // one is the negation of IsTest.
		    _managerPost = new Sage.EdiPostFront.EdiPostFrontManager(!Bizlog.Main.EdiHelper.IsTest, Eai.Shell.Bizlog.Main.EdiHelper.OAuthScope,
		        Eai.Shell.Bizlog.Main.EdiHelper.OAuthCle, "");
		}
        #endregion
    }
}
