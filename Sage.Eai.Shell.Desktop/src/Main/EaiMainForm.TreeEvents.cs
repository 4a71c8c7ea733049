/*
 * Handles the main form's tree, list and grid events, runs form load and close, and builds the
 * navigation group panels and the service menu that mirrors them. A right-click on a tree first
 * moves the selection through the current grid page, then picks and shows a context menu. A
 * selected node is routed to _afterSelectNode, which either activates a page or launches a target.
 * Grid event handlers are rewired each time the current grid changes, and the row handlers share
 * the _lockRowExpanded guard. _buildPanel inserts groups into _uiPanelGroupAllPanel, and any
 * visibility change rebuilds the service menu, whose commands are tracked in _serviceCmds so the
 * next rebuild can remove them first.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Janus.Windows.GridEX;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;

namespace Eai.Shell.Desktop.Main
{
	/// <summary>
	/// Description résumée de EaiMainForm.
	/// </summary>
	public partial class EaiMainForm : System.Windows.Forms.Form
	{
        #region Private methods

        /// <summary>
        /// Acts only on the right button. It brings the tree selection to the clicked node, then
        /// chooses between the folder menu and the archive menu. If the clicked node is not already
        /// selected and the current page is not a grid page, it returns without showing a menu.
        /// </summary>
        private void tvArchive_MouseDown(object sender, MouseEventArgs e)
        {

            if (e.Button == MouseButtons.Right)
            {
                bool defaultNodeArchive = true;

                _mouseLocation = e.Location;
                TreeView tv = (TreeView)sender;
                // to force selectNode
                foreach (UICommand cmd in _ctxMenuFolder.Commands)
                {
                    // The sending tree is stored in each folder-menu command's Tag, so a command
                    // handler can find which tree was clicked.
                    cmd.Tag = sender;
                }

                // GetNodeAt returns null for a click on empty space. Null differs from any
                // selected node, so that case also goes through DoSelectNode.
                TreeNode selectedNode = tv.GetNodeAt(e.Location);
                if (selectedNode != tv.SelectedNode)
                {
                    if (CurrentPage is EaiGridPage)
                    {
                        ((EaiGridPage)CurrentPage).DoSelectNode(selectedNode);
                    }
                    else
                    {
                        return;
                    }
                }

                // The selection is read again because DoSelectNode may have changed it.
                TreeNode nodeSelect = tv.SelectedNode;
                tv.Focus();
                // activation/desactivation menu selon parent
                if (nodeSelect == null || nodeSelect.Parent == null)
                {
                    // With no selection, or with a root node, the save command is disabled and
                    // defaultNodeArchive blocks the archive-menu fallback below.
                    defaultNodeArchive = false;
                    _accessFlyMenuFolderSave(false);
                }
                else
                {
                    _accessFlyMenuFolderSave(true);
                }

                // The folder menu is used when the selected node's full path contains the full
                // path of the tree's first root, using a culture-aware substring search. Example:
                // root path "X" and node path "X\Y" give a match, so the folder menu is shown.
                if (nodeSelect != null)
                {
                    // pour l'archive
                    // si le noeud courant est un noeud fils de l'arborescence de l'archivage alors
                    // afficher le bon menu (sinon menu defaut)

                    if (CultureInfo.CurrentCulture.CompareInfo.IndexOf(nodeSelect.FullPath, tv.Nodes[0].FullPath, CompareOptions.None) != -1)
                    {
                        // Expand and collapse are enabled in opposite ways. An expanded node can
                        // only be collapsed, and a collapsed node can only be expanded, in each
                        // case only if it has children. A leaf node gets both commands disabled.
                        if (nodeSelect.IsExpanded)
                        {
                            _cmdExpandFolder.Enabled = InheritableBoolean.False;
                            if (nodeSelect.Nodes.Count > 0)
                            {
                                _cmdCollapseFolder.Enabled = InheritableBoolean.True;
                            }
                            else
                            {
                                _cmdCollapseFolder.Enabled = InheritableBoolean.False;
                            }
                        }
                        else
                        {
                            _cmdCollapseFolder.Enabled = InheritableBoolean.False;
                            if (nodeSelect.Nodes.Count > 0)
                            {
                                _cmdExpandFolder.Enabled = InheritableBoolean.True;
                            }
                            else
                            {
                                _cmdExpandFolder.Enabled = InheritableBoolean.False;
                            }
                        }

                        // The menu opens at the click point, relative to the tree.
                        _ctxMenuFolder.Show(tv, e.Location);
                    }
                    else if (defaultNodeArchive)
                    {
                        // The archive menu is reached only for a non-root node outside the first
                        // root's path. Its commands get the same sender Tag as the folder
                        // commands.
                        foreach (UICommand cmd in _ctxMenuArchive.Commands)
                        {
                            cmd.Tag = sender;
                        }

                        _ctxMenuArchive.Show(tv, e.Location);
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same selection sync as tvArchive_MouseDown, without choosing a menu. The menu
        /// for the clicked tree is left to _showGroupContextualMenu.
        /// </summary>
        private void tv_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                TreeView tv = (TreeView)sender;
                TreeNode selectedNode = tv.GetNodeAt(e.Location);

                if (selectedNode != tv.SelectedNode)
                {
                    if (CurrentPage is EaiGridPage)
                    {
                        ((EaiGridPage)CurrentPage).DoSelectNode(selectedNode);
                    }
                    else
                    {
                        return;
                    }
                }

                _showGroupContextualMenu((TreeView)sender, e.Location);
            }
        }

        /// <summary>
        /// Clears the selection when the tree gains focus. A later click on the node that was
        /// selected before then counts as a new selection, because WinForms raises AfterSelect only
        /// when SelectedNode actually changes.
        /// </summary>
        private void tv_Enter(object sender, EventArgs e)
        {
            ((TreeView)sender).SelectedNode = null;
        }

        /// <summary>
        /// The selection is forwarded only while _canSelect is set. Nodes without a Tag are
        /// ignored, because _afterSelectNode casts the Tag to EaiTagObject.
        /// </summary>
        private void tv_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (_canSelect)
            {
                if (e.Node.Tag != null)
                {
                    _afterSelectNode(e.Node, e.Action);
                }
            }
        }

        private void EaiMainForm_CurrentGridChanged(object sender, System.EventArgs e)
        {
            // The sender is cast to EaiGridPage. When it has no current grid, the handlers stay on
            // whatever grid was wired before.
            EaiGridPage vGridPage = (EaiGridPage)sender;
            if (vGridPage.CurrentGrid != null)
            {
                _setCurrentGrid(vGridPage.CurrentGrid);
            }
        }

        /// <summary>
        /// Each handler is removed before it is added, so a grid that becomes current many times
        /// keeps exactly one subscription per event. Removing a delegate that is not attached does
        /// nothing in .NET.
        /// </summary>
        private void _setCurrentGrid(GridEX grid)
        {
            #region RowCollapsed/Expanded

            // ajustement de l'arborescence en fonction de l'affichage GridEx
            grid.RowCollapsed -= new RowActionEventHandler(CurrentGrid_RowCollapsed);
            grid.RowExpanded -= new RowActionEventHandler(CurrentGrid_RowExpanded);
            grid.GroupsChanged -= new GroupsChangedEventHandler(CurrentGrid_GroupsChanged);

            grid.RowCollapsed += new RowActionEventHandler(CurrentGrid_RowCollapsed);
            grid.RowExpanded += new RowActionEventHandler(CurrentGrid_RowExpanded);
            grid.GroupsChanged += new Janus.Windows.GridEX.GroupsChangedEventHandler(CurrentGrid_GroupsChanged);

            #endregion

            // Edit events follow the same remove-then-add pattern, so the Delete shortcut toggling
            // below happens once per edit.
            grid.EditingCell -= grid_EditingCell;
            grid.UpdatingCell -= grid_UpdatingCell;
            grid.CancelingCellEdit -= grid_CancelingCellEdit;

            grid.EditingCell += grid_EditingCell;
            grid.UpdatingCell += grid_UpdatingCell;
            grid.CancelingCellEdit += grid_CancelingCellEdit;

        }

        /// <summary>
        /// Cancelling an edit gives the Del key back to _cmdDelete.
        /// </summary>
        private void grid_CancelingCellEdit(object sender, Janus.Windows.GridEX.ColumnActionCancelEventArgs e)
        {
            _cmdDelete.Shortcut = Shortcut.Del;
        }

        /// <summary>
        /// Committing a cell value also gives the Del key back to _cmdDelete.
        /// </summary>
        private void grid_UpdatingCell(object sender, Janus.Windows.GridEX.UpdatingCellEventArgs e)
        {
            _cmdDelete.Shortcut = Shortcut.Del;
        }

        private void grid_EditingCell(object sender, Janus.Windows.GridEX.EditingCellEventArgs e)
        {
            // While a cell is being edited, the Del shortcut is removed from _cmdDelete so the key
            // reaches the cell editor instead of firing the command.
            _cmdDelete.Shortcut = Shortcut.None;
        }

        /// <summary>
        /// The three grid handlers share _lockRowExpanded. _manageRowExpandedOrCollapse therefore
        /// runs once per user action, even if it expands or collapses rows itself and raises these
        /// events again.
        /// </summary>
        private void CurrentGrid_GroupsChanged(object sender, GroupsChangedEventArgs e)
        {
            if (!_lockRowExpanded)
            {
                _lockRowExpanded = true;

                _manageRowExpandedOrCollapse();

                _lockRowExpanded = false;
            }
        }

        private void CurrentGrid_RowExpanded(object sender, RowActionEventArgs e)
        {
            if(!_lockRowExpanded)
            {
                _lockRowExpanded = true;

                _manageRowExpandedOrCollapse();

                _lockRowExpanded = false;
            }          
        }

        private void CurrentGrid_RowCollapsed(object sender, RowActionEventArgs e)
        {
            if (!_lockRowExpanded)
            {
                _lockRowExpanded = true;

                _manageRowExpandedOrCollapse();

                _lockRowExpanded = false;
            }
        }
        
        #endregion

        #region Private events

        /// <summary>
        /// Refreshes the status bar so the animated image is repainted. The form's status bar is
        /// used when it exists, otherwise the ribbon status bar. _devilInside skips a tick that
        /// arrives while an earlier one is still running, and the finally block resets it even when
        /// Refresh throws.
        /// </summary>
        private void _timerImageAnimator_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if ((_currentlyAnimating == true))
            {
                if ((_devilInside == false))
                {
                    _devilInside = true;
                    try
                    {
                        // Refresh animation
                        if ((_statusBarMainForm != null))
                        {
                            if (_statusBarMainForm.InvokeRequired == true)
                            {
                                // Because the tick comes from System.Timers, the code checks
                                // InvokeRequired. BeginInvoke posts the refresh to the UI thread
                                // without blocking the timer thread.
                                this.BeginInvoke(new RefreshDisplay(_statusBarMainForm.Refresh));
                            }
                            else
                            {
                                _statusBarMainForm.Refresh();
                            }
                        }
                        else
                        {
                            if (_ribbonStatusBar.InvokeRequired == true)
                            {
                                this.BeginInvoke(new RefreshDisplay(_ribbonStatusBar.Refresh));
                            }
                            else
                            {
                                _ribbonStatusBar.Refresh();
                            }
                        }
                    }
                    finally
                    {
                        _devilInside = false;
                    }
                }
            }
        }

        /// <summary>
        /// This is the ImageAnimator frame callback. It advances the frame, and any exception is
        /// swallowed so the animation cannot break the caller.
        /// </summary>
        private void _onFrameChanged(object o, EventArgs e)
        {
            try
            {
                ImageAnimator.UpdateFrames(_animatedImage);
            }
            catch
            {
            }
        }

        private void lv_DoubleClick(object sender, EventArgs e)
        {
            ListView lv = (ListView)sender;
            if (lv != null)
            {
                if (lv.SelectedItems.Count > 0)
                {
                    EaiTagObject tag = (EaiTagObject)lv.SelectedItems[0].Tag;
                    LaunchTarget((string)tag.Value);
                }
            }
        }

        /// <summary>
        /// Draws the current frame at its own size, 5 pixels right of _imgStatus and centred
        /// vertically. Example: bounds height 22 and image height 16 give r.Y += 3. Drawing errors
        /// are ignored.
        /// </summary>
        private void ribbonStatusBar1_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Create the animated image and the handler's synchrone to paint an image
            if ((_currentlyAnimating == true))
            {
                try
                {
                    ImageAnimator.UpdateFrames(_animatedImage);
                    Rectangle r = _imgStatus.Bounds;
                    r.Y += ((r.Height - _animatedImage.Height) / 2);
                    r.X += 5;
                    e.Graphics.DrawImageUnscaled(_animatedImage, r);
                }
                catch
                {
                }
            }
        }

        private void _splashPanelMessage_Click(object sender, System.EventArgs e)
        {
            // A minimized form is restored first, because bringing it to the front alone would
            // leave it minimized.
            if (WindowState == FormWindowState.Minimized)
            {
                SetWindowState(FormWindowState.Normal);
            }

            BringToFront();
        }

        /// <summary>
        /// Shows the form, selects the declaration group's tree item for the type converted from
        /// the _type label, and then, if _idSplash is set and the current page is a grid page,
        /// selects that record.
        /// </summary>
        private void _labelSplashTitle_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetVisibleCore(true);

            Focus();

            // The maximize button is enabled only when the minimize box is enabled.
            if (MinimizeBox == true)
            {
                MaximizeBox = true;
            }

            MyBringToFront();
            SelectItemTreeByType(GROUPPANEL_DECLARATION_NAME, Eai.Shell.Desktop.Services.EaiDesktopManager.MainManager.SharedManager.ConvertTypeLabelToTypeString(_type));
            if (string.IsNullOrEmpty(_idSplash) == false)
            {
                if (_currentPage is EaiGridPage)
                {
                    (_currentPage as EaiGridPage).SelectEnregistrementIdentifiant(_idSplash);
                }
            }
        }

        /// <summary>
        /// Display preferences are saved first, even when the close is then cancelled. Without
        /// either allow flag and with the question preference on, a busy page cancels the close,
        /// and otherwise the end-wait dialog must be answered Yes. With an allow flag, the plain
        /// quit dialog is shown only when _canLeaveApplicationWithoutMessage returns false.
        /// </summary>
        private void EaiMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (EaiPreferences.SaveDisplayPreferencesBeforeLeaving)
            {
                _saveDisplayPreferences();
            }

            if (_allowedApplicationToClose == false
                && _forceAllowedApplicationToClose == false)
            {
                if (EaiPreferences.QuestionOnLeaveApplication)
                {
                    // Traitement de la touche cross (si des traitements, questioner un arret ou pas )
                    foreach (EaiIPage page in DistinctPages)
                    {
                        // The first busy page is enough to cancel. Background work and the status
                        // animation are stopped instead of asking the user.
                        if (( page.IsBusy() ))
                        {
                            e.Cancel = true;
                            _processBackgroundEnd();
                            
                            ImageAnimator.StopAnimate(_animatedImage, new EventHandler(_onFrameChanged));

                            // Invalidate makes the status bar repaint after the animation stops.
                            if (_statusBarMainForm != null)
                                _statusBarMainForm.Invalidate();
                            else
                                _ribbonStatusBar.Invalidate();
                            
                            return;
                        }
                    }

                    // Form message if get down
                    if (EaiPreferences.QuestionOnLeaveApplication)
                    {
                        // Any answer other than Yes cancels the close. Ticking the dialog's
                        // checkbox turns the question off for later closes.
                        EaiQuitDialog dialog = new EaiQuitDialog(EaiMainStringsBase.EndWait, EaiMainStringsBase.AllowApplicationCloseMessage);
                        if (dialog.ShowDialog() != DialogResult.Yes)
                        {
                            e.Cancel = true;
                            return;
                        }

                        if (dialog.CheckBoxDisplay.Checked)
                        {
                            EaiPreferences.QuestionOnLeaveApplication = false;
                        }
                        
                    }
                }
            }
            else
            {
                // With an allow flag set, the question is still asked unless
                // _canLeaveApplicationWithoutMessage returns true.
                if (EaiPreferences.QuestionOnLeaveApplication && !_canLeaveApplicationWithoutMessage())
                {
                    EaiQuitDialog dialog = new EaiQuitDialog();
                    if (dialog.ShowDialog() != DialogResult.Yes)
                    {
                        e.Cancel = true;
                        return;
                    }

                    if (dialog.CheckBoxDisplay.Checked)
                    {
                        EaiPreferences.QuestionOnLeaveApplication = false;
                    }
                }
            }

            // This point is reached only when the close was not cancelled. Preference-saving
            // errors are swallowed so closing continues to dispose the service loader and store
            // the window settings.
            _closeApplication();

            try
            {
                _savePreferencesAndRemoveVolatile();
            }
            catch
            {
            }

            _serviceLoader.Dispose();

            #region Save GUI settings

            // save form's data
            EaiApplicationSettings settings = EaiApplicationSettings.Instance;
            // Size and location are stored only when the window is not maximized, so the saved
            // normal bounds are not replaced by the maximized ones. The state is always stored.
            if (WindowState != FormWindowState.Maximized)
            {
                settings.ClientSize = ClientSize;
                settings.Location = Location;
            }
            settings.WindowState = WindowState;
            #endregion

            // Keeps the question preference as it stands at the end of closing.
            // EaiMainForm_FormClosed writes it back afterwards.
            _allowedApplicationToCloseTemp = EaiPreferences.QuestionOnLeaveApplication;
        }

        /// <summary>
        /// The group bar is deserialized before the contents menu is generated, because the menu is
        /// built from the group panels. A negative Left or Top is clamped to 0 so the window's
        /// top-left corner is not off screen.
        /// </summary>
        private void EaiMainForm_Load(object sender, EventArgs e)
        {
            _initProductBranding();

            _deserializeGroupBar();

            _generateContentsMenu();

            _manageOldPilotePassWord();

            if (this.Left < 0)
                this.Left = 0;
            if (this.Top < 0)
                this.Top = 0;

            // Initialisation du catégorie version on ne mets pas -le counter devient 0 s'il n'y a pas de ligne ou bien il y a trop de ligne dans le select where name='Version')
            var listVersion = EaiDesktopManager.MainManager.SharedManager.GetAllCategoryOptions().SuchThat("Name='Version'");
            // With no "Version" category, one is created with the product version. Otherwise, each
            // entry whose value sorts before the product version (a string comparison) is updated
            // to it.
            if (listVersion.Count == 0)
            {
                EaiDesktopManager.MainManager.SharedManager.CreateCategory("Version", ServiceCapabilities.Instance.ProductVersion);
            }
            else
            {
                foreach (var version in listVersion)
                {
                    if (version.StringValue.CompareTo(ServiceCapabilities.Instance.ProductVersion) < 0)
                    {
                        version.Update(ServiceCapabilities.Instance.ProductVersion);
                    }
                }
            }

            //Serveur
            if (((UbiBaseObject)EaiDesktopManager.MainManager.SharedManager).Layer == UbiBaseObject.LayerEnum.Server)
            {
                // The thread is started only when the shared manager's layer is Server.
                _isServerAlive = new Thread(new ThreadStart(IsServerAlive));
                _isServerAlive.Start();
            }

            // The form is left hidden at the end of Load, and InitOAuth then runs.
            this.Visible = false;

            InitOAuth();
        }

        private void IsServerAlive()
        {
        }

        /// <summary>
        /// On restaure les preferences à l'origine
        /// </summary>
        private void EaiMainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs after FormClosing and restores the value that handler captured in
            // _allowedApplicationToCloseTemp.
            EaiPreferences.QuestionOnLeaveApplication = _allowedApplicationToCloseTemp;
        }

        #region Private small methods

        /// <summary>
        /// Does nothing while _lockSelectNode is set, which cmdLink_Click uses to select tree items
        /// without running this logic. A Generic tag finds and activates the page named by its
        /// value. Any other tag is launched as a target, but only when the selection came from the
        /// keyboard.
        /// </summary>
        private void _afterSelectNode(TreeNode item, TreeViewAction action)
        {
            if(_lockSelectNode)
            {
                return;
            }

            EaiTagObject tag = (EaiTagObject)item.Tag;

            // if tag is a Page
            if (tag.Type.Equals(TagTypeEnum.Generic))
            {
                object name = tag.Value;
                _findPage(name);
                _activatePage(name);
            }
            // if tag is an URL
            else
            {
                if (action == TreeViewAction.ByKeyboard)
                {
                    string goTo = (string)tag.Value;
                    LaunchTarget(goTo);
                }
            }
        }

        /// <summary>
        /// Passes the same command line to each page in DistinctPages.
        /// </summary>
        private void _executeCommandLine(string commandLine)
        {
            foreach (EaiIPage page in DistinctPages)
            {
                page.ExecuteCommandLine(commandLine);
            }
        }

        /// <summary>
        /// Creates the working folders under CommonFolder, and existing folders are left untouched.
        /// The second block runs only when SettingUpdate is false. Directory.CreateDirectory also
        /// creates missing parents, so "Pdf\TVA" creates both levels.
        /// </summary>
        private void _initDirectories()
        {
            if (!Directory.Exists(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Declaration Documents")))
            {
                Directory.CreateDirectory(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Declaration Documents"));
            }

            if (!Directory.Exists(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Edi Files")))
            {
                Directory.CreateDirectory(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Edi Files"));
            }

            if (!Directory.Exists(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Export")))
            {
                Directory.CreateDirectory(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Export"));
            }
            if (!EaiPreferences.SettingUpdate)
            {
                if (!Directory.Exists(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Edi Files")))
                {
                    Directory.CreateDirectory(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Edi Files"));
                }

                if (!Directory.Exists(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Declaration Documents")))
                {
                    Directory.CreateDirectory(System.IO.Path.Combine(EaiPreferences.CommonFolder, "Declaration Documents"));
                }

                if (!Directory.Exists(Path.Combine(EaiPreferences.CommonFolder, @"Pdf\TVA")))
                {
                    Directory.CreateDirectory(Path.Combine(EaiPreferences.CommonFolder, @"Pdf\TVA"));
                }
            }
        }

        /// <summary>
        /// The help commands are visible only when the service has integrated help. Both about
        /// captions are the about prefix, the full application name and " ...".
        /// </summary>
        private void _initProductBranding()
        {
            EaiServiceCapabilities sc = ServiceCapabilities.Instance;
            _cmdHelpOpenLink.Visible = (sc.HasIntegratedHelp() ? InheritableBoolean.True : InheritableBoolean.False);
            _cmdHelpOpen.Visible = (sc.HasIntegratedHelp() ? InheritableBoolean.True : InheritableBoolean.False);
            Icon = sc.ApplicationIcon;

            _cmdAboutLink.Text = EaiMainStringsBase.HelpAboutProduct + ServiceCapabilities.Instance.FullApplicationName + " ...";
            _cmdAbout.Text = EaiMainStringsBase.HelpAboutProduct + ServiceCapabilities.Instance.FullApplicationName + " ...";
        }

        /// <summary>
        /// Keys of the form "i" rename panel i, and keys of the form "i_j" rename item j of the
        /// tree or list in panel i. Example: "2_0" sets the first node of panel 2, and "3" sets
        /// panel 3's caption. Out-of-range indices are ignored. A key whose first character is '_'
        /// takes the "i" branch, because IndexOf must be greater than 0.
        /// </summary>
        private void _initBarItemLabels()
        {
            foreach (string key in _barItemDefaultLabels.Keys)
            {
                string text = (string)_barItemDefaultLabels[key];
                if (key.IndexOf('_') > 0)
                {
                    UIPanelGroup group;
                    string[] twoIndex = key.Split(new string[] { "_" }, StringSplitOptions.None);
                    int indexI = UbiInteger.Parse(twoIndex[0]);
                    int indexJ = UbiInteger.Parse(twoIndex[1]);
                    if (indexI >= 0 && indexI < _uiPanelGroupAllPanel.Panels.Count)
                    {
                        group = (UIPanelGroup)_uiPanelGroupAllPanel.Panels[indexI];
                        var panel = _getPanelUpFromGroupPanel(group);
                        // Any control that is not a TreeView is treated as a ListView.
                        if (_getControlFromPanel(panel) is TreeView)
                        {
                            // ressources sur les Elements des points d'entrées
                            TreeView treeview = _getControlFromPanel(panel) as TreeView;
                            if (indexJ >= 0 && indexJ < treeview.Nodes.Count)
                            {
                                treeview.Nodes[indexJ].Text = text;
                            }
                        }
                        else
                        {
                            //ressources sur les Elements des points d'entrées
                            ListView listview = _getControlFromPanel(panel) as ListView;
                            if (indexJ >= 0 && indexJ < listview.Items.Count)
                            {
                                listview.Items[indexJ].Text = text;
                            }
                        }
                    }
                }
                else
                {
                    int indexI = UbiInteger.Parse(key);
                    if (indexI >= 0 && indexI < _uiPanelGroupAllPanel.Panels.Count)
                    {
                        //ressources sur les Noms des points d'entrées
                        _uiPanelGroupAllPanel.Panels[indexI].Text = text;
                    }
                }
            }
        }
        
        /// <summary>
        /// Removes every group so the panels can be rebuilt from scratch.
        /// </summary>
        private void _initGroupBarTags()
        {
            //Modifié ou ajouté pour recreer les volets après chaque edition de session
            _uiPanelGroupAllPanel.Panels.Clear();
        }

        // generate command and fill contents menu
        private void _generateContentsMenu()
        {
            // Commands created by the previous build are first removed from their command manager
            // and from the service menu, so rebuilding does not pile up duplicates. Only visible
            // groups get menu entries. shortCutParentGlobal is shared by all group captions, so
            // their shortcut characters are chosen against one another.
            ArrayList shortCutParentGlobal = new ArrayList();
            for (int i = 0; i < _serviceCmds.Count; i++)
            {
                UICommand cmd = (UICommand)_serviceCmds[i];
                cmd.CommandManager.Commands.Remove(cmd);
            }

            _serviceCmds.Clear();
            _cmdService.Commands.Clear();
            _cmdServiceLink.Commands.Clear();
            
            foreach (UIPanelGroup group in _uiPanelGroupAllPanel.Panels)
            {
                if (group.Visible)
                {
                    _generatePanelGroupItemMenu(group, shortCutParentGlobal);
                }
            }
        }

        // generate command and fill contents menu
        private void _generatePanelGroupItemMenu(UIPanelGroup item, ArrayList alShortCutParent)
        {
            // Each entry produces two commands: a "Menu" copy registered in _commandManager and
            // tracked in _serviceCmds, and a visible copy added under _cmdService. Keys chain with
            // "_", e.g. group A, node B and subnode C give "A_B_C" (before
            // _addShortcutCharacterSubItem changes the text). Items within a group share
            // shortCutParent.
            ArrayList shortCutParent = new ArrayList();
            string key = _addShortcutCharacterSubItem(item.Text, alShortCutParent);

            UICommand cmdMenu = new UICommand(key, key);
            UICommand cmd = new UICommand(key, key);

            _commandManager.Commands.Add(cmdMenu);
            _cmdService.Commands.Add(cmd);

            _serviceCmds.Add(cmdMenu);

            if (_isControlFromPanel(_getPanelUpFromGroupPanel(item)))
            {
                if (_getControlFromPanel(_getPanelUpFromGroupPanel(item)) is TreeView)
                {
                    foreach (TreeNode node in (_getControlFromPanel(_getPanelUpFromGroupPanel(item)) as TreeView).Nodes)
                    {
                        key = _addShortcutCharacterSubItem(node.Text, shortCutParent);
                        // A node with children becomes a submenu one level deep, and only its
                        // children get the click handler. A leaf node is added directly with the
                        // handler.
                        if (node.Nodes.Count > 0)
                        {
                            UICommand cmdNodeMenu = new UICommand(cmdMenu.Key + "_" + key, key);
                            UICommand cmdNode = new UICommand(cmdMenu.Key + "_" + key, key);
                            // A tree image is copied only when the node has an index and the tree
                            // has an image list.
                            if (node.ImageIndex != -1 && node.TreeView.ImageList != null)
                            {
                                cmdNode.Image = node.TreeView.ImageList.Images[node.ImageIndex];
                            }
                            cmdNodeMenu.Tag = node.Tag;
                            cmdNode.Tag = node.Tag;

                            _serviceCmds.Add(cmdNodeMenu);
                            _commandManager.Commands.Add(cmdNodeMenu);

                            cmd.Commands.Add(cmdNode);

                            foreach (TreeNode subnode in node.Nodes)
                            {
                                key = _addShortcutCharacterSubItem(subnode.Text, shortCutParent);
                                UICommand cmdSubNodeMenu = new UICommand(cmdNodeMenu.Key + "_" + key, key);
                                UICommand cmdSubNode = new UICommand(cmdNodeMenu.Key + "_" + key, key);
                                cmdSubNodeMenu.Tag = subnode.Tag;
                                cmdSubNode.Tag = subnode.Tag;
                                cmdSubNode.Click += cmdLink_Click;

                                _serviceCmds.Add(cmdSubNodeMenu);
                                _commandManager.Commands.Add(cmdSubNodeMenu);

                                cmdNodeMenu.Commands.Add(cmdSubNode);
                            }
                        }
                        else
                        {
                            UICommand cmdSubNodeMenu = new UICommand(cmdMenu.Key + "_" + key, key);
                            UICommand cmdSubNode = new UICommand(cmdMenu.Key + "_" + key, key);
                            if (node.ImageIndex != -1 && node.TreeView.ImageList != null)
                            {
                                cmdSubNode.Image = node.TreeView.ImageList.Images[node.ImageIndex];
                            }
                            cmdSubNodeMenu.Tag = node.Tag;
                            cmdSubNode.Tag = node.Tag;
                            cmdSubNode.Click += cmdLink_Click;

                            _serviceCmds.Add(cmdSubNodeMenu);
                            _commandManager.Commands.Add(cmdSubNodeMenu);

                            cmd.Commands.Add(cmdSubNode);
                        }
                    }
                }
                else
                {
                    foreach (ListViewItem item1 in (_getControlFromPanel(_getPanelUpFromGroupPanel(item)) as ListView).Items)
                    {
                        key = _addShortcutCharacterSubItem(item1.Text, shortCutParent);
                        UICommand cmdNodeMenu = new UICommand(cmdMenu.Key + "_" + key, key);
                        UICommand cmdNode = new UICommand(cmdMenu.Key + "_" + key, key);
                        // List items copy their image from SmallImageList without the checks used
                        // for trees.
                        cmdNode.Image = item1.ListView.SmallImageList.Images[item1.ImageIndex];
                        cmdNodeMenu.Tag = item1.Tag;
                        cmdNode.Tag = item1.Tag;
                        cmdNode.Click += cmdLink_Click;

                        _serviceCmds.Add(cmdNodeMenu);
                        _commandManager.Commands.Add(cmdNodeMenu);

                        cmd.Commands.Add(cmdNode);
                    }
                }
            }
        }

        /// <summary>
        /// A Custom tag launches its value as a target and stops. Otherwise _lockSelectNode stays
        /// set while the group panel, view item and page are selected, so tree events do not re-run
        /// _afterSelectNode. The finally block clears the flag, including after the early return.
        /// </summary>
        private void cmdLink_Click(object sender, CommandEventArgs e)
        {
            EaiTagObject tag = null;
            if (e.Command.Tag != null && e.Command.Tag is EaiTagObject)
            {
                tag = (EaiTagObject)e.Command.Tag;
            }

            // on vérifie si un lien personnalisé a été défini
            if (tag != null && tag.Type.Equals(TagTypeEnum.Custom))
            {
                string goTo = (string)tag.Value;
                LaunchTarget(goTo);
                return;
            }
            _lockSelectNode = true;
            try
            {
                // Commands whose key contains "Transferts bancaires" go on only when CanUseBank
                // allows it.
                if (e.Command.Key.Contains("Transferts bancaires") && !CanUseBank()) return;
                SelectGroupPanel(tag.Value.ToString(), tag.Type.ToString());
                _focusGroupPanelViewItem(tag);
                _activatePage(tag.Value);
            }
            finally
            {
                _lockSelectNode = false;
            }
        }

        /// <summary>
        /// si vat module n'est pas present alors on demande ce password pour autoriser l'acces aux transferts bancaire
        /// </summary>
        /// <returns></returns>
        private bool CanUseBank()
        {
            // The literal service name skips the check. A successful CheckPassword is cached in
            // onceTestBank, so it is asked once per run, while a failure asks again next time.
            if (_selectedServiceName == "VATBankEbics") return true;
            if (!onceTestBank) onceTestBank = CheckPassword();
            return onceTestBank;
        }

        private int _genTag()
        {
            // Post-increment: returns the current _lastTag and then advances it, so the first call
            // returns the field's initial value.
            return _lastTag++;
        }

        private void _buildPanel(string strName, EaiTagObject tag, bool isCustomize, bool withNode, int indexImage, bool withArchive)
        {
            // This overload builds the panel visible.
            _buildPanel(strName, tag, isCustomize, withNode, indexImage, true, withArchive);
        }

        /// <summary>
        /// Fills the _groupPanel slot at _indexGroup, then advances _indexGroup and _indexePanel.
        /// _buildTrees fills the group before it is inserted at position 0, so the most recently
        /// built group comes first. Closed mirrors !visible.
        /// </summary>
        private void _buildPanel(string strName, EaiTagObject tag, bool isCustomize, bool withNode, int indexImage, bool visible, bool withArchive)
        {
            _groupPanel[_indexGroup] = new UIPanelGroup();
            _groupPanel[_indexGroup].DockStyle = PanelDockStyle.Left;
            _groupPanel[_indexGroup].Text = strName;
            _groupPanel[_indexGroup].ActiveCaptionMode = ActiveCaptionMode.ActiveSelectedTab;
            _groupPanel[_indexGroup].BorderCaption = InheritableBoolean.False;
            _groupPanel[_indexGroup].BorderPanel = InheritableBoolean.False;
            _groupPanel[_indexGroup].DockState = PanelDockState.Floating;
            _groupPanel[_indexGroup].GroupStyle = PanelGroupStyle.Office2003;
            _groupPanel[_indexGroup].CaptionStyle = PanelCaptionStyle.Normal;
            _groupPanel[_indexGroup].StaticGroup = true;
            _groupPanel[_indexGroup].AllowPanelDrop = InheritableBoolean.True;
            _groupPanel[_indexGroup].AllowResize = InheritableBoolean.True;
            _groupPanel[_indexGroup].AllowPanelDrag = InheritableBoolean.False;
            _groupPanel[_indexGroup].AutoHideButtonVisible = InheritableBoolean.False;
            _groupPanel[_indexGroup].AutoHideTabDisplay = TabDisplayMode.IconAndActiveText;
            _groupPanel[_indexGroup].TabDisplay = TabDisplayMode.IconAndActiveText;
            _groupPanel[_indexGroup].TabIndex = _indexePanel;            
            _groupPanel[_indexGroup].CaptionStyle = PanelCaptionStyle.Normal;
            _groupPanel[_indexGroup].Tag = tag;
            _groupPanel[_indexGroup].CaptionVisible = InheritableBoolean.False;
            _groupPanel[_indexGroup].Visible = visible;
            _groupPanel[_indexGroup].Closed = !visible;
            _indexePanel++;            
            _groupPanel[_indexGroup].Image = _imageListFolder.Images[indexImage];
            _uiPanelGroupAllPanel.StaticGroup = true;
            _buildTrees(strName, _groupPanel[_indexGroup], isCustomize, tag, withNode, withArchive);
            _uiPanelGroupAllPanel.Panels.Insert(0, _groupPanel[_indexGroup]);
            _groupPanel[_indexGroup].ParentGroup = _uiPanelGroupAllPanel;
            // This subscription ties each group's visibility to the contents menu.
            _groupPanel[_indexGroup].VisibleChanged +=new EventHandler(PanelGroup_VisibleChanged);
            _indexGroup++;
        }

        private void PanelGroup_VisibleChanged(object sender, EventArgs e)
        {
            // The menu is rebuilt on each visibility change, because only visible groups get
            // entries.
            _generateContentsMenu();
        }
        #endregion
        #endregion
    }

}
