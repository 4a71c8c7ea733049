/*
 * Event handlers and properties for the main window. Each ribbon and context-menu command either
 * forwards to the current page, to every distinct page, or to the navigation tree the menu was
 * opened on. Most page actions first check that the current page is an EaiGridPage and do nothing
 * otherwise. Context-menu handlers find their tree view through the Tag of the command with the
 * same key in _ctxMenuArchive or _ctxMenuFolder. The properties expose command links and panels so
 * pages and background workers can enable items, read the selection, or call back into the form
 * through fresh delegates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;
using Janus.Windows.EditControls;
using Janus.Windows.Ribbon;
using Janus.Windows.Common;

using UbiKernel = Ubiquis.Kernel.Core;
using UbiForms = Ubiquis.Desktop.Forms;

using Eai.Shell.Kernel;


using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Desktop.Services;

using Eai.Shell.Bizlog.Main;

using Eai.Shell.Model.Services;
using Sage.EdiPostFront;



namespace Eai.Shell.Desktop.Main
{
    /// <summary>
    /// Form principale de l'application.
    /// </summary>
    public partial class EaiMainForm : Form
    {
        /// <summary>
        /// Returns false, so callers always take the non-debug path.
        /// </summary>
        public Boolean DebugMode
        {
            get
            {
                return false;
            }
        }

        private void _cmdDebug_Click(Object sender, CommandEventArgs e)
        {

            try
            {
                // The clicked command's Tag must hold an EnumDebugCommand; any other Tag makes the
                // cast throw, and the catch below reports it as an error alert.
                EnumDebugCommand debugCommand = (EnumDebugCommand)e.Command.Tag;

                // DistinctPages is used so that a page registered under several keys receives the
                // debug command only once.
                foreach (EaiIPage page in this.DistinctPages)
                {
                    page.DebugCommand(debugCommand);
                }
            }
            catch (Exception ex)
            {
                UbiForms.UbiAlert.Error(ex);
            }
        }

        private void _cmdArchiveDelete_Click(Object sender, CommandEventArgs e)
        {
            // The archive context menu keeps the tree view it was opened on in the Tag of the
            // command with this key; a null or non-TreeView Tag makes the handler do nothing.
            TreeView treeView = _ctxMenuArchive.Commands[e.Command.Key].Tag as TreeView;

            if (treeView != null)
                treeView.SelectedNode.Remove();
        }


        private void _cmdArchiveRestore_Click(Object sender, CommandEventArgs e)
        {
            // Restoring is only possible on grid pages; on other pages the command is ignored.
            if (this.CurrentPage is EaiGridPage)
            {
                EaiGridPage p = (EaiGridPage)this.CurrentPage;
                
                TreeView treeView = _ctxMenuArchive.Commands[e.Command.Key].Tag as TreeView;
                // Walks three parents up from the archive tree, then takes the first child three
                // levels down to reach the group bar's tree. The layout must keep this nesting, or
                // the cast or an index throws.
                TreeView treeGroupBar = (TreeView)treeView.Parent.Parent.Parent.Controls[0].Controls[0].Controls[0];

                // The selected archive node's text is used as the name of the save to restore.
                // Focus then returns to the group bar tree.
                p.RestoreSave(treeView.SelectedNode.Text);
                treeGroupBar.Focus();
            }
        }

        private void _cmdAddFolder_Click(Object sender, CommandEventArgs e)
        {
            TreeView treeView = _ctxMenuFolder.Commands[e.Command.Key].Tag as TreeView;

            // The tree view only acts as a gate here; the dialog receives the form, not the tree.
            if (treeView != null)
            {
                EaiNewFolderDialog ndlg = new EaiNewFolderDialog(this);
                ndlg.ShowDialog();
            }
        }

        private void _cmdModifyFolder_Click(Object sender, CommandEventArgs e)
        {
            UICommand uicommand = _ctxMenuFolder.Commands[e.Command.Key];

            // While the form shows the wait cursor, folder edits are ignored.
            if (this.Cursor != Cursors.WaitCursor)
            {
                TreeView treeView = uicommand.Tag as TreeView;

                if (treeView != null)
                {
                    TreeNode node = treeView.SelectedNode;
                    if (node != null)
                    {
                        // Root nodes (no parent) cannot be modified; only child folders reach
                        // ModifyFolder on the current grid page.
                        if (node.Parent != null)
                        {
                            EaiGridPage view = this.CurrentPage as EaiGridPage;
                            if (view != null)
                                view.ModifyFolder();
                        }
                    }
                }
            }
        }

        private void _cmdDeleteFolder_Click(Object sender, CommandEventArgs e)
        {
            TreeView treeView = _ctxMenuFolder.Commands[e.Command.Key].Tag as TreeView;
            if (treeView != null)
            {
                TreeNode node = treeView.SelectedNode;

                if (node != null)
                {
                    // Root nodes are never deleted. A child node leaves the tree only when
                    // DeleteDossierInfoSave reports success, so a failed delete leaves the node
                    // shown.
                    if (node.Parent != null)
                    {
                        if (this._currentPage is EaiGridPage)
                        {
                            if (((EaiGridPage)this._currentPage).DeleteDossierInfoSave(node))
                                node.Parent.Nodes.Remove(node);
                        }
                    }
                }
            }
        }

        private void _cmdExpandFolder_Click(Object sender, CommandEventArgs e)
        {
            // Relies on the command Tag holding a tree view with a selected node; no null check is
            // made here.
            TreeView treeView = _ctxMenuFolder.Commands[e.Command.Key].Tag as TreeView;
            treeView.SelectedNode.Expand();
        }

        private void _cmdCollapseFolder_Click(Object sender, CommandEventArgs e)
        {
            TreeView treeView = _ctxMenuFolder.Commands[e.Command.Key].Tag as TreeView;
            treeView.SelectedNode.Collapse();
        }

        private void _cmdExpandTree_Click(Object sender, CommandEventArgs e)
        {
            // The command Tag is cast directly to TreeNode, so a null Tag passes through to the
            // null check but any other type throws.
            TreeNode node = (TreeNode)e.Command.Tag;
            // Expands only a collapsed node that has children; a leaf or an already expanded node
            // is left as is.
            if (node != null && !node.IsExpanded && node.Nodes.Count > 0)
                node.Expand();
        }

        private void _cmdCollapseTree_Click(Object sender, CommandEventArgs e)
        {
            TreeNode node = (TreeNode)e.Command.Tag;
            if (node != null && node.IsExpanded)
                node.Collapse();
        }

        private void _cmdResetNavBar_Click(Object sender, CommandEventArgs e)
        {
            // Asks for confirmation first; on refusal nothing changes.
            if (UbiForms.UbiAlert.Confirm(EaiMainStringsBase.InitGroupBarTitle, EaiMainStringsBase.InitGroupBarMessage, true))
            {
                // Labels, the default group bar and the contents menu are rebuilt before the saved
                // group bar is deleted, so the next load also starts from the default layout.
                this._initBarItemLabels();
                this._loadDefaultGroupBar();
                this._generateContentsMenu();

                EaiSerializationTools.DeleteSerializedGroupBar();
            }
        }

        private void _cmdExpandAll_Click(Object sender, CommandEventArgs e)
        {
            EaiGridPage page = this.CurrentPage as EaiGridPage;
            if (page != null)
            {
                page.ExpandAll();
                // After the page expands every row, the form is told so it can react to the new
                // row state.
                this._manageRowExpandedOrCollapse();
            }
        }

        private void _cmdCollapseAll_Click(Object sender, CommandEventArgs e)
        {
            EaiGridPage page = this.CurrentPage as EaiGridPage;
            if (page != null)
            {
                page.CollapseAll();
                // Same as expand-all: the page collapses, then the form updates its
                // expand/collapse handling.
                this._manageRowExpandedOrCollapse();
            }
        }

        private void _cmdToolsShowArchive_Click(object sender, CommandEventArgs e)
        {
            EaiGridPage page = this.CurrentPage as EaiGridPage;
            if (page != null)
                page.DesarchiveItems();
        }

        private void _cmdToolsArchive_Click(Object sender, CommandEventArgs e)
        {
            EaiGridPage page = this.CurrentPage as EaiGridPage;
            if (page != null)
                page.ArchiveItems();
        }

        private void _cmdToolsCommonArchive_Click(Object sender, CommandEventArgs e)
        {
            EaiGridPage page = this.CurrentPage as EaiGridPage;
            if (page != null)
            {
                // One toggle command: IsArchiveAction decides whether the current selection is
                // archived or brought back from the archive.
                if (page.IsArchiveAction())
                    page.ArchiveItems();
                else
                    page.DesarchiveItems();
            }
        }

        private void _cmdCustomize_Click(Object sender, CommandEventArgs e)
        {
            this.CurrentPage.CustomizePage();
        }

        private void _cmdDefaultView_Click(Object sender, CommandEventArgs e)
        {
            // Reloads the default group bar before the page restores its own default view; unlike
            // the navigation reset, the saved group bar is not deleted here.
            this._loadDefaultGroupBar();
            this.CurrentPage.RestoreDefaultView();
        }

        private void _cmdColumnChooser_Click(Object sender, CommandEventArgs e)
        {
            this.CurrentPage.ShowFieldChooser();
        }

        private void _cmdBackup_Click(Object sender, CommandEventArgs e)
        {
            if (this.CurrentPage is EaiGridPage)
                ((EaiGridPage)this.CurrentPage).SaveItems();
        }

        private void _cmdRestore_Click(Object sender, CommandEventArgs e)
        {
            this.CurrentPage.RestoreSave();
        }

        private void _cmdDelete_Click(Object sender, CommandEventArgs e)
        {
            this.CurrentPage.DeleteSelectedItems();
        }

        private void _cmdOptions_Click(Object sender, CommandEventArgs e)
        {
            EaiOptionTabDialog dlg = new EaiOptionTabDialog(this, EaiDesktopManager.MainManager.SharedManager);
            

            // Pages are touched only when the dialog closes with OK; a cancelled dialog leaves
            // every page unchanged.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Each distinct grid page refreshes its tree header so option changes show at
                // once; non-grid pages are skipped.
                foreach (EaiIPage page in this.DistinctPages)
                {
                    EaiGridPage gridPage = page as EaiGridPage;
                    if(gridPage != null)
                    {
                        gridPage.UpdateTreeHeader();
                    }
                }
            }
        }

        private void _cmdOnline_Click(Object sender, CommandEventArgs e)
        {
            EaiOnlineDialog dlg = new EaiOnlineDialog();
            dlg.ShowDialog();
        }

        private void _cmdHelpOnline_Click(Object sender, CommandEventArgs e)
        {
            String helpFilePath = ServiceCapabilities.Instance.HelpFullPath;
            // A missing path or a file that does not exist shows an error box naming the company
            // and product instead of trying to open it.
            if (helpFilePath == null || !File.Exists(helpFilePath))
            {
                MessageBox.Show(this, EaiMainStrings.HelpMissingError(ServiceCapabilities.Instance.CompanyName, ServiceCapabilities.Instance.ProductName), EaiMainStringsBase.HelpTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, 0);
            }
            else
            {
                try
                {
                    // Process.Start opens the help file with the program the system associates
                    // with its type; any failure is shown as an error alert.
                    Process.Start(helpFilePath);
                }
                catch (Exception ex)
                {
                    UbiForms.UbiAlert.Error(ex);
                }
            }
        }

        private void _cmdHelpOpen_Click(Object sender, CommandEventArgs e)
        {
            string url = "";
            // The operating company code picks which of two PDF manuals to open; every other code
            // gets the second one.
            if (ServiceCapabilities.Instance.OpCoCode == ServiceOpCoCodeEnum.SAGEDIRECT) url = "http://docs.example/manuals/guide-a.pdf";

            else url = "http://docs.example/manuals/guide-b.pdf";

            // Ouverture du manuel au format PDF.
            try
            {
                // Any failure to open the manual is caught without detail and shown as a warning
                // about the PDF reader.
                Process.Start(url);
            }
            catch
            {
                UbiForms.UbiAlert.Warning(EaiMainStringsBase.AcrobatReaderNotInstalled);
            }
        }

        private void _cmdAbout_Click(Object sender, CommandEventArgs e)
        {
            EaiAboutDialog dlg = new EaiAboutDialog();
            dlg.ShowDialog(this);
        }

        private void _cmdPrintBis_Click(Object sender, CommandEventArgs e)
        {
            this.CurrentPage.Print();
        }

        private void _cmdIEBar_Click(Object sender, CommandEventArgs e)
        {

            // Maps the current page's Name to the matching portal page; any name not listed falls
            // back to the same portal page as the declaration page.
            if (this.CurrentPage.Name == "EaiArchivagePage")
                _activatePage(StandardPageEnum.NavigationPortalSageArchive);
            else if (this.CurrentPage.Name == "EdiDeclarationPage")
                _activatePage(StandardPageEnum.NavigationPortalSagePage);
            else if (this.CurrentPage.Name == "BkEBankEbicsPage")
                _activatePage(StandardPageEnum.NavigationPortalSageBanking);
            else
                _activatePage(StandardPageEnum.NavigationPortalSagePage);
        }

        private void _cmdRefreshAll_Click(Object sender, CommandEventArgs e)
        {
            // The type test and the as-cast check the same thing, so the inner null test always
            // passes once inside.
            if (this.CurrentPage is EaiGridPage)
            {
                EaiGridPage view = this.CurrentPage as EaiGridPage;
                // Passes false to UpdateAllDeclarationFromWeek on the current grid page.
                if (view != null)
                    view.UpdateAllDeclarationFromWeek(false);
            }
        }

        private void _cmdRefreshList_Click(Object sender, CommandEventArgs e)
        {
            if (this.CurrentPage is EaiGridPage)
            {
                EaiGridPage view = this.CurrentPage as EaiGridPage;
                if (view != null)
                    view.RefreshList();
            }
        }

        private void _cmdJournal_Click(Object sender, CommandEventArgs e)
        {
            // Goes straight through the service loader rather than the form's _activatePage
            // helper.
            _serviceLoader.ActivatePage(StandardPageEnum.EventLogPage);
        }

        private void _cmdContrat_Click(Object sender, CommandEventArgs e)
        {
            _activatePage(StandardPageEnum.NavigationContratSagePage);
        }

        private void _cmdBack_Click(Object sender, CommandEventArgs e)
        {
            
        }

        private void _cmdNext_Click(Object sender, CommandEventArgs e)
        {
            
        }

        private void _cmdConnect_Click(Object sender, CommandEventArgs e)
        {
            // The link text acts as the connection state: text starting with Connexion means
            // disconnected, so a click connects; any other text means connected, so a click
            // disconnects and the label is set back to ConnexionEdi.
            if (!_cmdConnectLink.Text.StartsWith(Connexion))
            {
                var manager = EaiDesktopManager.MainManager.SharedManager;
                manager.PostFrontManager().OAuthHelper.Disconnect();

                _cmdConnectLink.Text = ConnexionEdi;
            }
            else
            {
                ConnectOAuth();
            }
        }

        private void _cmdOpenOnline_Click(Object sender, CommandEventArgs e)
        {
            // Chooses the test or production base address from EdiHelper.IsTest and appends the
            // client code before opening it.
            Process.Start((EdiHelper.IsTest ? EaiMainStringsBase.OpenOnlineURLTest : EaiMainStringsBase.OpenOnlineURL) + EdiHelper.CodeClient);
        }

        private void _cmdGridView_Click(Object sender, CommandEventArgs e)
        {
            EaiGridPage view = this.CurrentPage as EaiGridPage;

            if (view != null)
            {
                // The new view type is set before OnPageTypeViewChanged runs, so the form reacts
                // to the updated value.
                view.TypeView = EaiGridTypeView.Grid;
                this.OnPageTypeViewChanged(view);
            }
        }

        private void _cmdSingleCard_Click(Object sender, CommandEventArgs e)
        {
            EaiGridPage view = this.CurrentPage as EaiGridPage;
            if (view != null)
            {
                // Same order as the grid view: set SingleCard, then notify the form.
                view.TypeView = EaiGridTypeView.SingleCard;
                this.OnPageTypeViewChanged(view);
            }
        }

        private void _cmdCardsView_Click(Object sender, CommandEventArgs e)
        {
            EaiGridPage view = this.CurrentPage as EaiGridPage;
            if (view != null)
            {
                // Same order as the grid view: set Cards, then notify the form.
                view.TypeView = EaiGridTypeView.Cards;
                this.OnPageTypeViewChanged(view);
            }
        }

        private void _cmdSelectAll_Click(Object sender, CommandEventArgs e)
        {
            // Delegates directly to the current page; no page-type check is made.
            this.CurrentPage.SelectAllElements();
        }

        private void _cmdQuit_Click(Object sender, CommandEventArgs e)
        {
            // Closing the form goes through the normal FormClosing path.
            this.Close();
        }

        private void _cmdPreview_Click(Object sender, CommandEventArgs e)
        {
            this.CurrentPage.PrintPreview();
        }

        private void _cmdPrint_Click(Object sender, CommandEventArgs e)
        {
            this.CurrentPage.Print();
        }

        #region Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIPanelManager PanelManager
        {
            get { return _uiPanelManagerAllFolder; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public VisualStyleManager VisualStyleManager
        {
            get { return this.vsm; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OfficeFormAdorner OfficeFormAdorner
        {
            get { return _formAdorner; }
        }

        

       

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<EaiIPage> DistinctPages
        {
            // _pages can map several keys to one page instance. The loop keeps the first
            // occurrence of each, using List.Contains equality. For example, keys A and B mapping
            // to P1 and key C mapping to P2 give [P1, P2]. A new list is built on each read.
            get
            {
                // Constitution de la liste distincte des pages.
                List<EaiIPage> listDistinctPages = new List<EaiIPage>();

                foreach (EaiIPage page in _pages.Values)
                {
                    if (!listDistinctPages.Contains(page))
                        listDistinctPages.Add(page);
                }

                // On retourne une version en lecture seulement de cette collection.
                return listDistinctPages.AsReadOnly();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean OpenByComInterface
        {
            get { return _openByComInterface; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean TypeUserViewer
        {
            get { return _typeUserViewer; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String SelectedServiceName
        {
            get { return _selectedServiceName; }
        }

        /// <summary>
        /// Fonction permettant de savoir si le services bancaires est active ou non
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean BankingServiceExists
        {
            get
            {
                // Each entry in Services is cast to EaiDesktopService; the scan stops at the first
                // one named EdiBanking and returns true, or returns false when none matches or the
                // list is empty.
                foreach (Object o in _serviceLoader.Services)
                {
                    if (((EaiDesktopService)o).Name == "EdiBanking")
                        return true;
                }
                return false;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean ProcessRunning
        {
            // True while the application is not allowed to close, i.e. while background work is in
            // progress.
            get { return !_allowedApplicationToClose; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ThreadControlRefreshAllEndDelegate BackgroundThreadRefreshAllEndDelegate
        {
            // Each read creates a new delegate bound to this form's handler, so callers can invoke
            // it from the thread manager without holding a form reference.
            get { return new ThreadControlRefreshAllEndDelegate(_backgroundThreadRefreshAllEnd); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ThreadControlDelegate BackgroundThreadBeginDelegate
        {
            get { return new ThreadControlDelegate(_backgroundThreadBegin); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ThreadControlEndDelegate BackgroundThreadEndDelegate
        {
            get { return new ThreadControlEndDelegate(_backgroundThreadEnd); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RefreshDisplay BackgroundRefreshDisplay
        {
            get { return new RefreshDisplay(_refreshDisplay); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ThreadControlEndWithoutMessageDelegate BackgroundThreadEndWithoutMessageDelegate
        {
            get { return new ThreadControlEndWithoutMessageDelegate(_backgroundThreadEndWithoutMessage); }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EaiIPage CurrentPage
        {
            get { return _currentPage; }
            private set
            {
                // Assigns only when a different instance is given; setting the same page again has
                // no effect, and no notification is raised here either way.
                if (!Object.ReferenceEquals(value, _currentPage))
                {
                    _currentPage = value;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String CurrentPanelName
        {
            get
            {
                // Returns the text of the selected panel in the all-panels group, or null when
                // none is selected.
                if (_uiPanelGroupAllPanel.SelectedPanel != null)
                    return _uiPanelGroupAllPanel.SelectedPanel.Text;

                return null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object CurrentPageType
        {
            get
            {
                // Casts the selected panel to UIPanelGroup, climbs to its upper panel and checks
                // whether that panel hosts a tree view; any other control yields null.
                if (this._getControlFromPanel(this._getPanelUpFromGroupPanel((UIPanelGroup)_uiPanelGroupAllPanel.SelectedPanel)) is TreeView)
                {
                    TreeView treeView = this._getControlFromPanel(this._getPanelUpFromGroupPanel((UIPanelGroup)_uiPanelGroupAllPanel.SelectedPanel)) as TreeView;

                    // Uses the selected node's Tag, or the first root node's Tag when nothing is
                    // selected; this expects the tree to have at least one node.
                    if (treeView.SelectedNode != null)
                        return treeView.SelectedNode.Tag;
                    else
                        return treeView.Nodes[0].Tag;
                }

                return null;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean BarItemColumnChooserEnabled
        {
            // The getter is true only for InheritableBoolean.True; Default or False both read as
            // false.
            get { return this._cmdColumnChooser.Enabled == InheritableBoolean.True; }
            set { this._cmdColumnChooser.Enabled = value ? InheritableBoolean.True : InheritableBoolean.False; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean ItemToutActualiser
        {
            get { return this._cmdRefreshAllLink.Enabled == InheritableBoolean.True; }
            set { this._cmdRefreshAllLink.Enabled = value ? InheritableBoolean.True : InheritableBoolean.False; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean ItemActualiserList
        {
            get { return this._cmdRefreshListLink.Enabled == InheritableBoolean.True; }
            set { this._cmdRefreshListLink.Enabled = value ? InheritableBoolean.True : InheritableBoolean.False; }
        }
     
        public Boolean BarItemArchiveEnabled
        {
            // The getter reads only the common archive link, while the setter applies the same
            // value to all three archive links, so they stay in step when set through this
            // property.
            get { return this._cmdToolsCommonArchiveLink.Enabled == InheritableBoolean.True; }
            set
            {
                this._cmdToolsArchiveLink.Enabled = this._convertBool(value);
                this._cmdToolsShowArchiveLink.Enabled = this._convertBool(value);
                this._cmdToolsCommonArchiveLink.Enabled = this._convertBool(value);
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand ItemShowArchive
        {
            get { return this._cmdToolsShowArchiveLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand ItemCommonArchive
        {
            get { return this._cmdToolsCommonArchiveLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand ItemArchive
        {
            get { return this._cmdToolsArchiveLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand BarItemNext
        {
            get { return this._cmdNextLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand BarItemPrevious
        {
            get { return this._cmdBackLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand BarIE
        {
            get { return this._cmdIEBarLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand BarContratDsij
        {
            get { return this._cmdContratLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand BarJournal
        {
            get { return this._cmdJournalLink; }
        }
      

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand BarDefaultView
        {
            get { return this._cmdDefaultViewLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand BarItemCollapseAll
        {
            get { return this._cmdCollapseAllLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand BarItemExpandAll
        {
            get { return this._cmdExpandAllLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand DeleteBarItem
        {
            get { return this._cmdDeleteLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand SelectAllBarItem
        {
            get { return this._cmdSelectAllLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand PrintBarItem
        {
            get { return this._cmdPrintLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand PrintBisBarItem
        {
            get { return this._cmdPrintBisLink; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UICommand PrintPreviewBarItem
        {
            get { return this._cmdPreviewLink; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Permet d'intercepter les messages envoyés par le gestionnaire de threads.
        /// </summary>
        internal ThreadControlStartAnimationDelegate BackgroundStartAnimationDelegate
        {
            // Each read wraps _processBackgroundBegin in a new delegate that the thread manager
            // calls when a background animation starts.
            get { return new ThreadControlStartAnimationDelegate(_processBackgroundBegin); }
        }

        /// <summary>
        /// Permet d'intercepter les messages envoyés par le gestionnaire de threads.
        /// </summary>
        internal ThreadControlStopAnimationDelegate BackgroundStopAnimationDelegate
        {
            // Each read wraps _processBackgroundEnd in a new delegate that the thread manager
            // calls when the animation stops.
            get { return new ThreadControlStopAnimationDelegate(_processBackgroundEnd); }
        }

        internal ControlRefreshGroupBarDelegate RefreshGroupBarDelegate
        {
            // Each read creates a new delegate so other components can ask the form to refresh its
            // group bar.
            get { return new ControlRefreshGroupBarDelegate(this.RefreshGroupBar); }
        }

        #endregion

        public static EaiMainForm MainForm
        {
            // Static access to the single main form kept in _mainForm.
            get { return EaiMainForm._mainForm; }
        }

        #region Event's handlers

        private void _onPageTitleChanged(Object sender, EventArgs e)
        {
            // The sender must be an EaiIPage; its new title is copied to the document caption.
            EaiIPage page = (EaiIPage)sender;
            this.SetDocumentText(page.TextTitle);
        }

        private void _onThreadException(Object sender, System.Threading.ThreadExceptionEventArgs t)
        {
            // The exception is logged first, then its message is shown under the application's
            // full name.
            UbiKernel.UbiLog.Exception(t.Exception);
            UbiForms.UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, t.Exception.Message);
        }

        private void lv_AfterLabelEdit(Object sender, LabelEditEventArgs e)
        {
            // Label is null when the edit was cancelled or left unchanged, so nothing is saved.
            if (e.Label == null)
                return;

            ((ListView)sender).Items[e.Item].Text = e.Label;

            // The group bar is serialized and the contents menu rebuilt so the rename persists and
            // shows in the menu.
            this._serializeGroupBar();
            this._generateContentsMenu();
        }

        private void lv_MouseDown(Object sender, MouseEventArgs e)
        {
            // Only the right button opens the group context menu, at the click point in list view
            // coordinates.
            if (e.Button == MouseButtons.Right)
            {
                ListView lv = ((ListView)sender);
                this._showGroupContextualMenu(lv, e.Location);
            }
        }

        private void tv_BeforeLabelEdit(Object sender, NodeLabelEditEventArgs e)
        {
            // Nodes tagged as Generic cannot be renamed; the edit is cancelled before it starts.
            if (e.Node.Tag is EaiTagObject && ((EaiTagObject)e.Node.Tag).Type == TagTypeEnum.Generic)
                e.CancelEdit = true;
        }

        private void tv_AfterLabelEdit(Object sender, NodeLabelEditEventArgs e)
        {
            if (e.Label == null)
                return;

            // Only nodes tagged Custom get their new text applied and the group bar saved and the
            // menu rebuilt; other nodes are not persisted here.
            if (e.Node.Tag is EaiTagObject && ((EaiTagObject)e.Node.Tag).Type == TagTypeEnum.Custom)
            {
                e.Node.Text = e.Label;

                this._serializeGroupBar();
                this._generateContentsMenu();
            }
        }

        #endregion
    }
}
