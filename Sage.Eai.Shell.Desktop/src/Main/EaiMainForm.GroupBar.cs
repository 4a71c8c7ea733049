/*
 * Builds and maintains the group bar of the main form and switches the page shown beside it. Each
 * group is a Janus panel group holding a TreeView or a ListView. Entries are added with their
 * images, and selection, focus and context-menu handlers are hooked onto the trees. Pages are
 * registered in _pages and brought to the front of the main page panel when activated. Entries
 * tagged Custom are saved to a group bar config plus PNG image files and restored from them.
 * _initItemDefaultLabels must run before custom entries are restored, because _serializeGroupBar
 * later looks up built-in group names by panel index in the labels it records.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;

using System.Resources;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;
using Microsoft.Win32;

using Janus.Windows.CalendarCombo;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.Ribbon;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;
using BorderStyle = System.Windows.Forms.BorderStyle;

using Ubiquis.Kernel.Core;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Eai.Shell.Model.Services;
using Eai.Shell.Desktop.Main.Serialization;

// NameSpace pour la sécurité.
using Eai.Shell.Kernel;

namespace Eai.Shell.Desktop.Main
{
   /// <summary>
   ///    Formulaire principal d'application.
   /// </summary>
   public partial class EaiMainForm : Form
   {
        /// <summary>
        /// Builds a page group panel with its tree and, unless customizing or when withArchive is
        /// false, a second collapsible "Tous les dossiers" panel with an archive tree. The archive
        /// panel and its container are written into the same array slots as the page group, so
        /// afterwards those slots refer to the archive panel. The page group stays reachable
        /// through sousPanel and panelGroup. With the archive the container index advances by two,
        /// without it by one, and the sub-group index advances by one either way.
        /// </summary>
        private void _buildTrees(string strName, UIPanelGroup panelGroup, bool isCustomize, EaiTagObject tag, bool withNode, bool withArchive)
        {
            // ******** Groupe de page ********
            _panelSousGroup[_indexePanelSousGroup] = new UIPanel();
            UIPanel sousPanel = _panelSousGroup[_indexePanelSousGroup];

            _panelSousGroup[_indexePanelSousGroup].ActiveCaptionMode = ActiveCaptionMode.None;
            _panelSousGroup[_indexePanelSousGroup].BorderCaption = InheritableBoolean.True;
            _panelSousGroup[_indexePanelSousGroup].BorderPanel = InheritableBoolean.True;

            _panelSousGroup[_indexePanelSousGroup].Text = strName;
            // Takes the shared counter and then increments it, so successive page groups get
            // increasing tab indexes, while the archive panel always gets 101.
            _panelSousGroup[_indexePanelSousGroup].TabIndex = _indexePanel++;
            _panelSousGroup[_indexePanelSousGroup].InnerAreaStyle = PanelInnerAreaStyle.Group;
            _panelSousGroup[_indexePanelSousGroup].CaptionStyle = PanelCaptionStyle.Normal;
            _panelSousGroup[_indexePanelSousGroup].CaptionFormatStyle.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            _panelSousGroup[_indexePanelSousGroup].CaptionVisible = InheritableBoolean.True;

            _panelInnerContainer[_indexePanelContainer] = new UIPanelInnerContainer();
            _panelInnerContainer[_indexePanelContainer].AllowDrop = false;
            _panelInnerContainer[_indexePanelContainer].Visible = true;
            _panelInnerContainer[_indexePanelContainer].Padding = new Padding(2);
            _panelSousGroup[_indexePanelSousGroup].InnerContainer = _panelInnerContainer[_indexePanelContainer];
            _panelInnerContainer[_indexePanelContainer].Name = strName + "1";

            panelGroup.Panels.Add(_panelSousGroup[_indexePanelSousGroup]);

            // Tree number 0 is the main tree, wired for selection, entry and label editing.
            _buildTree(strName, _panelInnerContainer[_indexePanelContainer], false, tag, 0, withNode);


            // ******** Groupe de raccourcis ********
            if (!isCustomize && withArchive)
            {
                _panelSousGroup[_indexePanelSousGroup] = new UIPanel();

                _panelSousGroup[_indexePanelSousGroup].BorderCaption = InheritableBoolean.True;
                _panelSousGroup[_indexePanelSousGroup].BorderPanel = InheritableBoolean.True;
                _panelSousGroup[_indexePanelSousGroup].ActiveCaptionMode = ActiveCaptionMode.None;
                _panelSousGroup[_indexePanelSousGroup].CaptionStyle = PanelCaptionStyle.CollapseAlways;

                _panelSousGroup[_indexePanelSousGroup].InnerAreaStyle = PanelInnerAreaStyle.Group;

                _panelSousGroup[_indexePanelSousGroup].Text = "Tous les dossiers";

                _panelInnerContainer[_indexePanelContainer] = new UIPanelInnerContainer();

                _panelInnerContainer[_indexePanelContainer].AllowDrop = true;
                _panelInnerContainer[_indexePanelContainer].Visible = true;
                _panelSousGroup[_indexePanelSousGroup].InnerContainer = _panelInnerContainer[_indexePanelContainer];
                _panelInnerContainer[_indexePanelContainer].Name = _panelSousGroup[_indexePanelSousGroup].Text;
                _panelInnerContainer[_indexePanelContainer].Padding = new Padding(2);

                _panelSousGroup[_indexePanelSousGroup].TabIndex = 101;

                panelGroup.Panels.Add(_panelSousGroup[_indexePanelSousGroup]);

                // The archive tree is named after the page group's caption, so both trees carry
                // the same Name and the same tag.
                _buildTree(sousPanel.Text, _panelInnerContainer[_indexePanelContainer], false, tag, 1, withNode);

                _indexePanelContainer++;
            }

            _indexePanelSousGroup++;
            _indexePanelContainer++;
            
        }
        /// <summary>
        /// Creates a borderless TreeView that fills the given container and carries tag. Tree
        /// number 0 gets the selection, focus, mouse and label-edit handlers, plus a root node
        /// titled strName when withNode is set. Any other number makes an archive tree with its own
        /// mouse handler.
        /// </summary>
        private void _buildTree(string strName, UIPanelInnerContainer panel, bool drag, EaiTagObject tag, int numberTree, bool withNode)
        {
            var tv = new TreeView();
            tv.BorderStyle = BorderStyle.None;
            tv.FullRowSelect = true;
            tv.HideSelection = false;
            tv.AllowDrop = drag;
            tv.Name = strName;
            tv.Dock = DockStyle.Fill;
            tv.Tag = tag;

            if (numberTree == 0)
            {
                tv.AfterSelect += tv_AfterSelect;
                tv.Enter += tv_Enter;
                tv.MouseDown += tv_MouseDown;

                if (withNode)
                {
                    TreeNode tn = new TreeNode(strName);
                    tv.Nodes.Add(tn);
                }
                tv.AfterLabelEdit += tv_AfterLabelEdit;
                tv.BeforeLabelEdit += tv_BeforeLabelEdit;

                tv.LabelEdit = true;
            }
            else
            {
                // Archive trees accept drops whatever drag says; both callers pass false, so only
                // archive trees accept drops.
                tv.AllowDrop = true;
                tv.LabelEdit = true;
                tv.MouseDown += tvArchive_MouseDown;
            }
            panel.Controls.Add(tv); // Ajout de l'arbre au élément (nouveau paneau)
        }
        /// <summary>
        /// Switches the four folder commands of the flyout menu on or off together.
        /// </summary>
        private void _accessFlyMenuFolderSave(bool enable)
        {
            _cmdExpandAll.Enabled = _convertBool(enable);
            _cmdCollapseAll.Enabled = _convertBool(enable);
            _cmdModifyFolder.Enabled = _convertBool(enable);
            _cmdDeleteFolder.Enabled = _convertBool(enable);
        }

        /// <summary>
        /// Returns the first group whose tag is an EaiTagObject with a Value equal to tag, or null
        /// if none matches.
        /// </summary>
        private UIPanelGroup _findGroupPanelItem(object tag)
        {
            foreach (UIPanelGroup gp in _uiPanelGroupAllPanel.Panels)
            {
                if (gp.Tag != null && gp.Tag is EaiTagObject && ((EaiTagObject)gp.Tag).Value.Equals(tag))
                {
                    return gp;
                }
            }
            return null;
        }
        /// <summary>
        /// Matches the group caption exactly, with a case-sensitive ordinal comparison, and logs a
        /// debug line before returning null when no caption matches.
        /// </summary>
        private UIPanelGroup _findGroupPanelItem(string groupName)
        {
            foreach (UIPanelGroup gp in _uiPanelGroupAllPanel.Panels)
            {
                if (gp.Text.Equals(groupName))
                {
                    return gp;
                }
            }
            UbiLog.Debug("GroupBar not found: Text=" + groupName);
            return null;
        }
        /// <summary>
        /// Adds an entry named name to a group found by caption when groupName is set, otherwise by
        /// parent tag. If no group is found, nothing happens. A TreeView gets a TreeNode, and any
        /// other control is treated as a ListView and gets an item with both a small and a large
        /// image.
        /// </summary>
        private void _addNodeTreeOrList(object parentTag, string name, Image smallImage, Image largeImage, EaiTagObject tag, string groupName, bool view, string pereNode)
        {
            UIPanelGroup existingPanel;
            if (groupName != null)
            {
                existingPanel = _findGroupPanelItem(groupName);
            }
            else
            {
                // parentTag is typed object, so the object overload is chosen even when a string
                // is passed here.
                existingPanel = _findGroupPanelItem(parentTag);
            }
            if (existingPanel != null)
            {
                if (_getControlFromPanel(_getPanelUpFromGroupPanel(existingPanel)) is TreeView)
                {
                    TreeView tv = (TreeView)_getControlFromPanel(_getPanelUpFromGroupPanel(existingPanel));
                    TreeNode tn = new TreeNode(name);
                    tn.Tag = tag;

                    // Only the first node registered under a name is kept in _tableNoeud; later
                    // nodes with the same name are still added to the tree.
                    if (!_tableNoeud.Contains(name))
                    {
                        _tableNoeud.Add(name, tn);
                    }

                    // With view false the node is created, registered and given an image, but it
                    // is not attached to the tree.
                    if (view)
                    {
                        if (string.IsNullOrEmpty(pereNode))
                        {
                            tv.Nodes.Add(tn);
                        }
                        else
                        {
                            tv.Nodes.Find(pereNode, false);

                            // Only top-level nodes are compared by text; if none matches pereNode,
                            // the node is not attached.
                            foreach (TreeNode node in tv.Nodes)
                            {
                                if (node.Text.Equals(pereNode))
                                {
                                    node.Nodes.Add(tn);
                                    break;
                                }
                            }
                        }
                    }

                    if (tv.ImageList == null)
                    {
                        ImageList imageList = new ImageList();
                        tv.ImageList = imageList;
                    }
                    if (smallImage != null)
                    {
                        // The index is read before the add, so it points at the image about to be
                        // appended; with 3 images present, the node gets index 3 and the clone
                        // lands at index 3.
                        tn.ImageIndex = tv.ImageList.Images.Count;
                        tn.SelectedImageIndex = tv.ImageList.Images.Count;
                        // A clone is stored, so the tree's image list holds its own copy of the
                        // caller's image.
                        tv.ImageList.Images.Add((Image)smallImage.Clone());
                    }
                }
                else
                {
                    ListView lv = (ListView)_getControlFromPanel(_getPanelUpFromGroupPanel(existingPanel));
                    ListViewItem lvi = new ListViewItem();
                    lvi.Text = name;
                    lvi.Tag = tag;

                    if (lv.SmallImageList == null)
                    {
                        ImageList imageList = new ImageList();
                        lv.SmallImageList = imageList;
                    }
                    if (lv.LargeImageList == null)
                    {
                        ImageList imageList = new ImageList();
                        lv.LargeImageList = imageList;
                    }

                    // One index is used for both lists, which only works because each item adds
                    // exactly one small and one large image. _serializeGroupBar reads both lists
                    // with this same index.
                    lvi.ImageIndex = lv.SmallImageList.Images.Count;

                    lv.SmallImageList.Images.Add(smallImage);
                    lv.LargeImageList.Images.Add(largeImage);

                    lv.Items.Add(lvi);
                }
            }
        }

        /// <summary>
        /// Stores page under pageName and, the first time a page is seen, subscribes to its title
        /// changes and, for grid pages, to grid changes.
        /// </summary>
        private void _registerPage(object pageName, EaiIPage page)
        {
            // Read before the assignment below, so the test reflects the pages registered before
            // this call.
            bool containsTitlePageCurrent = DistinctPages.Contains(page);
            _pages[pageName] = page;

            if (!containsTitlePageCurrent)
            {
                page.TextTitleChanged += _onPageTitleChanged;

                if (page is EaiGridPage eaigridpage)
                {
                    eaigridpage.CurrentGridChanged += EaiMainForm_CurrentGridChanged;
                    // When the grid page already has a grid, the handler runs at once so the form
                    // is in step without waiting for a change event.
                    if (eaigridpage.CurrentGrid != null)
                    {
                        EaiMainForm_CurrentGridChanged(eaigridpage, EventArgs.Empty);
                    }
                }
            }
        }
        /// <summary>
        /// Maps a bool to the Janus True or False value; Default is never returned.
        /// </summary>
        private InheritableBoolean _convertBool(bool b)
        {
            if (!b)
            {
                return InheritableBoolean.False;
            }
            return InheritableBoolean.True;
        }
        /// <summary>
        /// A null name returns null without touching _pages.
        /// </summary>
        private EaiIPage _findPage(object pageName)
        {
            if (pageName != null)
            {
                return (EaiIPage)_pages[pageName];
            }
            
            return null;
        }
        /// <summary>
        /// Makes the page registered under tag the current one, refreshes it (with the given source
        /// group, page and condition when withConditions is set) and shows its control in the main
        /// page panel. A null tag finds no page and returns at once. So does the page that is
        /// already current when tag equals its Tag, while the same page with a different tag is
        /// refreshed.
        /// </summary>
        private void _activatePage(object tag, object fromgroup, object frompage, object condition, bool withConditions, bool verifyClose)
        {
            EaiIPage page = _findPage(tag);
            if (page == null || (page == CurrentPage && tag.Equals(CurrentPage.Tag)))
            {
                return;
            }
            try
            {
                EaiIPage previousPage = CurrentPage;

                // With verifyClose set, a previous page whose ClosePage returns false cancels the
                // switch and CurrentPage is left unchanged.
                if (previousPage != null && verifyClose && !previousPage.ClosePage())
                {
                    return;
                }

                // Set before UpdatePageSetting and the refresh so both see the new page. If a
                // later step throws, the exception is logged and CurrentPage stays switched.
                CurrentPage = page;

                UpdatePageSetting();

                if (tag != null)
                {
                    // The tag is stored before the refresh so the page refreshes for the requested
                    // entry.
                    page.Tag = tag;
                    if (withConditions)
                    {
                        page.RefreshDisplayWithCondition(fromgroup, frompage, condition);
                    }
                    else
                    {
                        page.RefreshDisplay();
                    }
                    _uiPanelPageGroup.Image = page.ImageRessource;

                    SetDocumentText(page.TextTitle);
                }

                // The window title is the page's own title, or the full application name when the
                // page has none. It is only assigned when it differs from the current text.
                if (string.IsNullOrEmpty(page.ApplicationTitle))
                {
                    if (!string.Equals(Text, ServiceCapabilities.Instance.FullApplicationName))
                    {
                        Text = ServiceCapabilities.Instance.FullApplicationName;
                    }
                }
                else if (!string.Equals(Text, page.ApplicationTitle))
                {
                    Text = page.ApplicationTitle;
                }

                if (page != previousPage)
                {
                    // A page control is added to the main container once and docked to fill it.
                    // Later activations only bring it to the front, so earlier pages' controls
                    // stay in the container behind it.
                    if (!_uiPanelPageMain.InnerContainer.Controls.Contains(page.ThisControl)) {
                        _uiPanelPageMain.InnerContainer.Controls.Add(page.ThisControl);
                        page.ThisControl.Dock = DockStyle.Fill;
                    }
                    page.ThisControl.BringToFront();
                }
            }
            catch (Exception exc)
            {
                UbiLog.Exception(exc);
            }
        }
        private void _activatePage(object tag)
        {
            // Plain activation: no conditions, and the current page is asked to close first.
            _activatePage(tag, null, null, null, false, true);
        }
        /// <summary>
        /// Note the argument order here: fromgroup, frompage, tag, condition.
        /// </summary>
        private void _activatePageWithCondition(object fromgroup, object frompage, object tag, object condition)
        {
            _activatePage(tag, fromgroup, frompage, condition, true, true);
        }

        /// <summary>
        /// Depth-first search of tnPere's descendants, not tnPere itself, for a node whose tag has
        /// the same Value and Next as tag. Only nodes whose Tag is an EaiTagObject are descended
        /// into, so children of an untagged node are not searched. tag must be an EaiTagObject or
        /// the cast throws.
        /// </summary>
        private TreeNode _findItemTreeFromTag(TreeNode tnPere, object tag)
        {
            EaiTagObject subTag;

            EaiTagObject tagObject = (EaiTagObject)tag;

            foreach (TreeNode tn in tnPere.Nodes)
            {
                // le Tag ici est TagItemTreeView
                if (tn.Tag is EaiTagObject)
                {
                    subTag = tn.Tag as EaiTagObject;
                    // Tags match when Value and Next are equal by value.
                    if (Equals(subTag.Value, tagObject.Value) && Equals(subTag.Next, tagObject.Next))
                    {
                        return tn;
                    }
                    else
                    {
                        TreeNode tnRes = _findItemTreeFromTag(tn, tagObject);
                        if (tnRes != null)
                            return tnRes;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Pre-order depth-first search of nodes for the entry described by tagObjet. On the first
        /// match it selects the group panel and the node and returns true, which stops the search
        /// at every level.
        /// </summary>
        private bool _processPanelViewItem(UIPanelGroup item, EaiTagObject tagObjet, TreeView tv, TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                // A node without a tag object is not compared, but its children are searched.
                EaiTagObject tagCourant = node.Tag as EaiTagObject;
                if (tagCourant == null)
                {
                    if (node.Nodes.Count > 0 && _processPanelViewItem(item, tagObjet, tv, node.Nodes))
                    {
                        return true;
                    }
                    continue;
                }
                // When the target has a Next, Type, Value and Next must all match; otherwise only
                // Type and Value are compared and the node's Next is ignored.
                if (tagObjet.Next != null)
                {
                    Console.WriteLine("Item SEL : " + tagCourant.Type + "|" + tagCourant.Value + "|" + tagCourant.Next);
                    if (tagCourant.Type.Equals(tagObjet.Type) && tagCourant.Value.Equals(tagObjet.Value) && tagObjet.Next.Equals(tagCourant.Next))
                    {
                        Console.WriteLine("Find");
                        _uiPanelGroupAllPanel.SelectPanel(item, true);
                        tv.SelectedNode = node;
                        return true;
                    }
                }
                else if (tagCourant.Type.Equals(tagObjet.Type) && tagCourant.Value.Equals(tagObjet.Value))
                {
                    _uiPanelGroupAllPanel.SelectPanel(item, true);
                    tv.SelectedNode = node;
                    return true;
                }
                if (node.Nodes.Count > 0 && _processPanelViewItem(item, tagObjet, tv, node.Nodes))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Searches every group whose tag is an EaiTagObject and whose control is a TreeView. The
        /// result of each search is ignored, so each group holding a match selects its panel in
        /// turn and the last such group ends up selected.
        /// </summary>
        private void _focusGroupPanelViewItem(EaiTagObject tagObjet)
        {
            foreach (UIPanelGroup item in _uiPanelGroupAllPanel.Panels)
            {
                if (item.Tag != null && item.Tag is EaiTagObject && _getControlFromPanel(_getPanelUpFromGroupPanel(item)) is TreeView)
                {
                    var tv = _getControlFromPanel(_getPanelUpFromGroupPanel(item)) as TreeView;
                    _processPanelViewItem(item, tagObjet, tv, tv.Nodes);
                }
            }
        }

        private void _showGroupContextualMenu(Control ctrl, Point pos)
        {
            // The position is stored before the menu opens so its command handlers can tell where
            // it was opened.
            _ctxMenuPos = pos;
            _ctxMenuTopTree.Show(ctrl, pos);
        }

        /// <summary>
        /// Accepts null, empty text and text made only of letters, digits and white space.
        /// Otherwise it shows an error naming the first offending character and returns false; for
        /// "a-b" the loop stops at '-'.
        /// </summary>
        private bool _checkCharacters(string text)
        {
            if (text == null)
            {
                return true;
            }

            for (int i = 0; i < text.Length; i++)
            {
                if (!Char.IsLetterOrDigit(text, i) && !Char.IsWhiteSpace(text, i))
                {
                    MessageBox.Show(this,
                        EaiMainStringsBase.RenameWithInvalidCharMessage + " " + text[i].ToString(),
                        EaiMainStringsBase.RenameWithInvalidCharTitle,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }

        private void _saveDisplayPreferences()
        {
            // Mise à jour des préférences d'affichage de la page courante
            if (CurrentPage != null)
            {
                // Page preferences are saved first, then the group bar layout.
                CurrentPage.SaveConfiguration();
            }
            
            // Mise à jour des préférences d'affichage pour la barre principale
            _serializeGroupBar();
        }

        /// <summary>
        /// Puts an ampersand before the first letter or digit not yet used as a shortcut and
        /// records that character. If 'F' is taken, "Fichiers" becomes "F&amp;ichiers" and 'i' is
        /// recorded. Characters are compared case-sensitively, and text with no free character is
        /// returned unchanged.
        /// </summary>
        private string _addShortcutCharacter(string text)
        {
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (!_shortcutList.Contains(c) && Char.IsLetterOrDigit(text, i) && !Char.IsWhiteSpace(text, i))
                {
                    _shortcutList.Add(c);
                    return text.Insert(i, "&");
                }
            }
            return text;
        }
        /// <summary>
        /// The config is read outside the try, so a failure there reaches the caller, while
        /// failures while restoring items are only logged.
        /// </summary>
        private void _deserializeGroupBar()
        {
            EaiGroupBarConfig restoreGroupBar = EaiSerializationTools.DeserializeGroupBar();
            try
            {
                // Default labels are recorded before the null check and before any custom entry is
                // added, so they always describe the built-in layout only.
                _initItemDefaultLabels();
                if (null == restoreGroupBar)
                {
                    return;
                }
                
                foreach (EaiGroupBarItemConfig groupConfig in restoreGroupBar.GroupBarItems)
                {
                    // Groups of another type are only logged, and their items are still restored.
                    if (!groupConfig.Type.Equals(TagTypeEnum.Generic))
                    {
                        UbiLog.Debug("__deserializeGroupBar newGroupBarItem.Type != Generic");
                    }

                    foreach (EaiGroupViewItemConfig itemConfig in groupConfig.Items)
                    {
                        // *.100.jpg
                        string bigImageFileName = Path.Combine(EaiSerializationTools.ImageDirectory,
                            itemConfig.LargeImage);
                        // An item is restored only when both its large and small image files
                        // exist; otherwise it is skipped without a message.
                        if (File.Exists(bigImageFileName))
                        {
                            Image bigImage;
                            Image smallImage;

                            using (var fs = new FileStream(bigImageFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                            {
                                // Image.FromStream needs its stream for the image's lifetime, so
                                // the image is cloned before the stream is closed.
                                bigImage = (Image)Image.FromStream(fs).Clone();
                            }

                            // *.16.jpg
                            string smallImageFileName = Path.Combine(EaiSerializationTools.ImageDirectory,
                                itemConfig.SmallImage);

                            if (File.Exists(smallImageFileName))
                            {
                                using (var fs = new FileStream(smallImageFileName, FileMode.Open, FileAccess.Read, FileShare.None))
                                {
                                    smallImage = (Image)Image.FromStream(fs).Clone();
                                }

                                // The parent tag 0 plays no part, since the group name is given.
                                // Each restored entry is tagged Custom with its stored target as
                                // the value.
                                _addNodeTreeOrList(0, itemConfig.ItemText, smallImage,
                                bigImage, new EaiTagObject(TagTypeEnum.Custom, itemConfig.Target),
                                groupConfig.GroupName, true, null);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                UbiLog.Exception(e);
            }
        }

        /// <summary>
        /// Records the built-in captions under string keys: "g" for the group at index g and "g_j"
        /// for its top-level node or item at index j. The first node of the third group gives keys
        /// "2" and "2_0". Nested tree nodes are not recorded.
        /// </summary>
        private void _initItemDefaultLabels()
        {
            foreach (UIPanelGroup item in _uiPanelGroupAllPanel.Panels)
            {
                int index = _uiPanelGroupAllPanel.Panels.IndexOf(item);
                _barItemDefaultLabels.Add(index + "",
                    item.Text);

                if (_getControlFromPanel(_getPanelUpFromGroupPanel(item)) is TreeView)
                {
                    var tv = _getControlFromPanel(_getPanelUpFromGroupPanel(item)) as TreeView;
                    foreach (TreeNode node in tv.Nodes)
                    {
                        int j = tv.Nodes.IndexOf(node);
                        _barItemDefaultLabels.Add(index + "_" + j,
                            node.Text);
                    }
                }
                else
                {
                    var lv = _getControlFromPanel(_getPanelUpFromGroupPanel(item)) as ListView;
                    foreach (ListViewItem node in lv.Items)
                    {
                        int j = lv.Items.IndexOf(node);
                        _barItemDefaultLabels.Add(index + "_" + j,
                            node.Text);
                    }
                }
            }
        }
        /// <summary>
        /// Only group-level keys are read here, using the panel index as text.
        /// </summary>
        private string _getGroupBarItemDefaultLabel(int index)
        {
            return (string)_barItemDefaultLabels[index + ""];
        }
        /// <summary>
        /// Removes user customizations. Groups tagged Custom are taken out of the bar after the
        /// image files of their Custom items are deleted. In every other group, top-level Custom
        /// nodes are removed together with their image files.
        /// </summary>
        private void _loadDefaultGroupBar()
        {
            var itemsToKeep = new ArrayList();

            foreach (UIPanelGroup item in _uiPanelGroupAllPanel.Panels)
            {
                if (!(item.Tag is EaiTagObject))
                {
                    continue;
                }

                var tag = (EaiTagObject)item.Tag;

                if (tag == null)
                {
                    continue;
                }

                if (tag.Type.Equals(TagTypeEnum.Custom))
                {
                    itemsToKeep.Add(item);

                    var lv = (ListView)_getControlFromPanel(_getPanelUpFromGroupPanel(item));
                    foreach (ListViewItem lvi in lv.Items)
                    {
                        EaiTagObject tagLi = null;
                        if (lvi.Tag != null && lvi.Tag is EaiTagObject)
                        {
                            tagLi = (EaiTagObject)lvi.Tag;
                        }

                        if (tagLi != null && tagLi.Type.Equals(TagTypeEnum.Custom))
                        {
                            _deleteSmallAndLargeImageFile(lvi.Text, item.Text);
                        }
                    }
                }
                else
                {
                    var tv = (TreeView)_getControlFromPanel(_getPanelUpFromGroupPanel(item));
                    // Enumerates a copy of the nodes so removing from tv.Nodes does not disturb
                    // the loop.
                    foreach (TreeNode tn in new ArrayList(tv.Nodes))
                    {
                        var tagTn = (EaiTagObject)tn.Tag;
                        if (tagTn != null && tagTn.Type.Equals(TagTypeEnum.Custom))
                        {

                            _deleteSmallAndLargeImageFile(tn.Text, item.Text);
                            tv.Nodes.Remove(tn);
                        }

                    }
                }
            }

            // Groups are removed only after the loop because Panels is being enumerated above.
            foreach (UIPanelGroup item in itemsToKeep)
            {
                _uiPanelGroupAllPanel.Panels.Remove(item);
            }
        }
        /// <summary>
        /// Rebuilds the whole group bar config from the current panels and writes it once at the
        /// end. Only entries tagged Custom are saved, and for tree groups only top-level nodes.
        /// </summary>
        private void _serializeGroupBar()
        {
            var groupBar = new EaiGroupBarConfig();
            groupBar.GroupBarItems.Clear();

            foreach (UIPanelGroup item in _uiPanelGroupAllPanel.Panels)
            {
                EaiTagObject tag = null;
                if (item.Tag != null && item.Tag is EaiTagObject)
                {
                    tag = (EaiTagObject)item.Tag;
                }

                if (tag != null)
                {
                    var newGroupBarItem = new EaiGroupBarItemConfig();

                    // Custom groups keep their current caption and visibility. Built-in groups are
                    // saved under the caption recorded at their index, so a renamed built-in group
                    // keeps its original name and visibility is not stored for it.
                    if (tag.Type.Equals(TagTypeEnum.Custom))
                    {
                        newGroupBarItem.GroupName = item.Text;
                        newGroupBarItem.View = item.Visible;
                    }
                    else
                    {
                        newGroupBarItem.GroupName = _getGroupBarItemDefaultLabel(
                            _uiPanelGroupAllPanel.Panels.IndexOf(item));
                    }

                    newGroupBarItem.Type = (TagTypeEnum)(tag.Type);
                    newGroupBarItem.Items.Clear();

                    if (tag.Type.Equals(TagTypeEnum.Custom))
                    {
                        var lv = (ListView)_getControlFromPanel(_getPanelUpFromGroupPanel(item));
                        foreach (ListViewItem lvi in lv.Items)
                        {
                            EaiTagObject lviTag = null;
                            if (lvi.Tag != null && lvi.Tag is EaiTagObject)
                            {
                                lviTag = (EaiTagObject)lvi.Tag;
                            }

                            if (lviTag != null && lviTag.Type.Equals(TagTypeEnum.Custom))
                            {
                                var newItemConfig = new EaiGroupViewItemConfig();

                                // The ".lnk" extension is removed from the saved text and from the
                                // image file names.
                                newItemConfig.ItemText = UbiString.Replace(lvi.Text, ".lnk", "");
                                newItemConfig.Target = (string)lviTag.Value;

                                Image iBig = lv.LargeImageList.Images[lvi.ImageIndex];
                                Image iSmall = lv.SmallImageList.Images[lvi.ImageIndex];

                                // Names have no extension and combine group caption and entry
                                // text: group "Outils" with entry "Calc.lnk" gives
                                // "Large_Outils_Calc" and "Small_Outils_Calc".
                                string bigImage = "Large_" + item.Text + "_" + UbiString.Replace(lvi.Text, ".lnk", "");
                                string smallImage = "Small_" + item.Text + "_" + UbiString.Replace(lvi.Text, ".lnk", "");

                                string bigImageFileName = EaiSerializationTools.ImageDirectory + @"\" + bigImage;
                                string smallImageFileName = EaiSerializationTools.ImageDirectory + @"\" + smallImage;

                                // Files are only written when missing, so an existing file with
                                // the same name keeps its earlier image.
                                if (!File.Exists(bigImageFileName))
                                {
                                    using (var fs = new FileStream(bigImageFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                    {
                                        // The image is copied into a new Bitmap of the same size
                                        // and saved as PNG.
                                        var bitmap = new Bitmap(iBig, iBig.Width, iBig.Height);
                                        bitmap.Save(fs, ImageFormat.Png);
                                    }
                                }

                                if (!File.Exists(smallImageFileName))
                                {
                                    using (var fs = new FileStream(smallImageFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                    {
                                        var bitmap = new Bitmap(iSmall, iSmall.Width, iSmall.Height);
                                        bitmap.Save(fs, ImageFormat.Png);
                                    }
                                }

                                newItemConfig.LargeImage = bigImage;
                                newItemConfig.SmallImage = smallImage;

                                newGroupBarItem.Items.Add(newItemConfig);
                            }
                        }

                        groupBar.GroupBarItems.Add(newGroupBarItem);
                    }
                    else
                    {
                        var tv = (TreeView)_getControlFromPanel(_getPanelUpFromGroupPanel(item));
                        foreach (TreeNode tn in tv.Nodes)
                        {
                            EaiTagObject tnTag = null;
                            if (tn.Tag != null && tn.Tag is EaiTagObject)
                            {
                                tnTag = (EaiTagObject)tn.Tag;
                            }

                            if (tnTag != null && tnTag.Type.Equals(TagTypeEnum.Custom))
                            {
                                var itemConfig = new EaiGroupViewItemConfig();

                                itemConfig.ItemText = UbiString.Replace(tn.Text, ".lnk", "");
                                itemConfig.Target = (string)tnTag.Value;

                                // Trees have a single image list, so the large and small files
                                // hold the same image.
                                Image iBig = tv.ImageList.Images[tn.ImageIndex];
                                Image iSmall = tv.ImageList.Images[tn.ImageIndex];

                                string bigImage = "Large_" + item.Text + "_" + UbiString.Replace(tn.Text, ".lnk", "");
                                string smallImage = "Small_" + item.Text + "_" + UbiString.Replace(tn.Text, ".lnk", "");

                                string bigImageFileName = EaiSerializationTools.ImageDirectory + @"\" + bigImage;
                                string smallImageFileName = EaiSerializationTools.ImageDirectory + @"\" + smallImage;

                                if (!File.Exists(bigImageFileName))
                                {
                                    using (var fs = new FileStream(bigImageFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                    {
                                        var bitmap = new Bitmap(iBig, iBig.Width, iBig.Height);
                                        bitmap.Save(fs, ImageFormat.Png);
                                    }
                                }

                                if (!File.Exists(smallImageFileName))
                                {
                                    using (var fs = new FileStream(smallImageFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                                    {
                                        var bitmap = new Bitmap(iSmall, iSmall.Width, iSmall.Height);
                                        bitmap.Save(fs, ImageFormat.Png);
                                    }
                                }

                                itemConfig.LargeImage = bigImage;
                                itemConfig.SmallImage = smallImage;

                                newGroupBarItem.Items.Add(itemConfig);
                            }
                        }

                        groupBar.GroupBarItems.Add(newGroupBarItem);
                    }
                }
            }

            EaiSerializationTools.SerializeGroupBar(groupBar);
        }
    }
}
