/*
 * Handles the main window's group-panel and tree-node upkeep, the shutdown sequence, the animated
 * busy indicator shown during background work, skinning, cross-thread window requests and the
 * first-run configuration wizard. Background work brackets itself with a begin call that marks the
 * form as forced closable, resets cursors and starts the status animation, and a matching end call
 * that reverses this. At shutdown, pages are asked whether they can close silently, then saved,
 * then closed. Group panels hold an upper panel and, when there are two or more panels, a lower
 * archive panel, each wrapping one control reached through _getControlFromPanel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.IO.Pipes;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Janus.Windows.UI;
using Sage.Common.Tools;
using Ubiquis.Kernel.Collections;
using Janus.Windows.Common;
using Janus.Windows.Ribbon;
using Janus.Windows.UI.Dock;
using Sage.EdiPostFront;
using Ubiquis.Desktop.Forms;
using Ubiquis.Desktop.Wizard;
using Ubiquis.Kernel.Core;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;

namespace Eai.Shell.Desktop.Main
{
	/// <summary>
	/// Main form of the EAI application.
	/// </summary>
	public partial class EaiMainForm : Form
	{
		/// <summary>
		/// Only groups tagged Custom can be deleted, after an OK on the confirmation box. Generic
		/// groups get a refusal warning, and groups with no EaiTagObject tag are left alone. After
		/// removal, each list item's Large_ and Small_ image files (named group text, underscore,
		/// item text after the .lnk replacement) are deleted, and the group bar is saved and the
		/// menu rebuilt.
		/// </summary>
		private void _removePanelGroupItem(UIPanelGroup grppanelitem)
		{
			EaiTagObject eaiTagObject = null;
			if (grppanelitem.Tag != null && grppanelitem.Tag is EaiTagObject)
			{
				eaiTagObject = (EaiTagObject)grppanelitem.Tag;
			}
			if (eaiTagObject != null && eaiTagObject.Type.Equals(TagTypeEnum.Custom))
			{
				if (MessageBox.Show(this, EaiMainStringsBase.DeleteGroupConfirmMessage + grppanelitem.Text + " ?",
						EaiMainStringsBase.DeleteGroupConfirmTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation,
						MessageBoxDefaultButton.Button1) != DialogResult.OK)
				{
					return;
				}
				_uiPanelGroupAllPanel.Panels.Remove(grppanelitem);
				// The cast assumes the upper panel of a custom group holds a ListView.
				foreach (ListViewItem listViewItem in ((ListView)_getControlFromPanel(_getPanelUpFromGroupPanel(grppanelitem))).Items)
				{
					string str1 = "Large_" + grppanelitem.Text + "_" + UbiString.Replace(listViewItem.Text, ".lnk", "");
					string str2 = "Small_" + grppanelitem.Text + "_" + UbiString.Replace(listViewItem.Text, ".lnk", "");
					string path1 = EaiSerializationTools.ImageDirectory + "\\" + str1;
					string path2 = EaiSerializationTools.ImageDirectory + "\\" + str2;
					if (File.Exists(path1))
					{
						File.Delete(path1);
					}
					if (File.Exists(path2))
					{
						File.Delete(path2);
					}
				}
				_serializeGroupBar();
				_generateContentsMenu();
			}
			else
			{
				if (eaiTagObject == null || !eaiTagObject.Type.Equals(TagTypeEnum.Generic))
					return;
				UbiAlert.Warning(EaiMainStringsBase.DeleteGroupItemRefusedTitle, EaiMainStringsBase.DeleteGroupItemRefusedMessage);
			}
		}

		/// <summary>
		/// Both expand-all and collapse-all stay disabled unless the current page is an
		/// EaiGridPage, which reports the two flags through ref parameters.
		/// </summary>
		private void _manageRowExpandedOrCollapse()
		{
			var canCollapse = false;
			var canExpand = false;
			if (CurrentPage is EaiGridPage ip)
			{
				ip.IsExpandOrCollapse(null, ref canCollapse, ref canExpand);
			}
			_cmdExpandAllLink.Enabled = _convertBool(canCollapse);
			_cmdCollapseAllLink.Enabled = _convertBool(canExpand);
		}

		/// <summary>
		/// Returns false at the first page that would need to show a message; with no pages it
		/// returns true.
		/// </summary>
		private bool _canLeaveApplicationWithoutMessage()
		{
			foreach (var ip in DistinctPages)
			{
				if (!ip.CanCloseWithoutMessage())
				{
					return false;
				}
			}
			return true;
		}

		private void _closeApplication()
		{
			foreach (var ip in DistinctPages)
			{
				if (ip != null)
				{
					ip.CloseApplication();
				}
			}
		}

		/// <summary>
		/// Volatile logins are dropped first, and every page runs SaveBeforeEnd whether or not
		/// preferences are kept. DistinctPages is read once and reused for both loops.
		/// </summary>
		private void _savePreferencesAndRemoveVolatile()
		{
			EaiDesktopManager.MainManager.SharedManager.RemoveVolatileLogins();
			var listPage = DistinctPages;
			foreach (var ip in listPage)
			{
				ip.SaveBeforeEnd();
			}
			if (EaiPreferences.SavePreference)
			{
				foreach (var ip in listPage)
				{
					ip.SaveConfiguration();
				}
				// The follow-up option tab is loaded, updated with the leave-application question
				// setting and saved, so that setting persists too.
				var followUp = new EaiOptionTabFollowUp();
				followUp.LoadSettings();
				followUp._UpdateStateOnClose(EaiPreferences.QuestionOnLeaveApplication);
				followUp.SavePage();
			}
		}

		private EaiConnexionDialog _controlCreateDialog(string serial)
		{
			return new EaiConnexionDialog(null, null, serial, false, false, false);
		}
		
		/// <summary>
		/// Sets the forced-close flag before any page work and resets the form and page cursors to
		/// the default arrow, since the animated status image shows the busy state instead.
		/// </summary>
		private void _processBackgroundBegin()
		{
			_forceAllowedApplicationToClose = true;
			Cursor = Cursors.Default;
			foreach (var ip in DistinctPages)
			{
				ip.ThisControl.Cursor = Cursors.Default;
			}
			_startAnimateImage();
		}
		
		private void _processBackgroundEnd()
		{
			_forceAllowedApplicationToClose = false;
			_stopAnimateImage();
		}
		
		/// <summary>
		/// The _currentlyAnimating guard keeps _onFrameChanged from being registered twice with
		/// ImageAnimator. A non-animatable image shows nothing, and any exception is swallowed so
		/// the indicator never interrupts the caller.
		/// </summary>
		private void _startAnimateImage()
		{
			try
			{
				if (!_currentlyAnimating)
				{
					if (!ImageAnimator.CanAnimate(_animatedImage))
					{
						return;
					}
					_imgStatus.Visible = true;
					_timerImageAnimator.Enabled = true;
					ImageAnimator.Animate(_animatedImage, _onFrameChanged);
					_currentlyAnimating = true;
				}
			}
			catch
			{
				// ignored
			}
		}
		
		/// <summary>
		/// Stopping is skipped while either _startImageDirect or _startImageThread is set, so one
		/// user cannot hide the image another still needs. The status bar is invalidated in every
		/// case so the owner-drawn panel repaints.
		/// </summary>
		private void _stopAnimateImage()
		{
			try
			{
				if (!_startImageDirect && !_startImageThread)
				{
					_imgStatus.Visible = false;
					_currentlyAnimating = false;
					ImageAnimator.StopAnimate(_animatedImage, _onFrameChanged);
					_timerImageAnimator.Enabled = false;
				}
			}
			catch
			{
				// ignored
			}
			// After _createStatusbar runs, _statusBarMainForm is non-null and _ribbonStatusBar is
			// null, so exactly one of the two branches applies.
			if (_statusBarMainForm != null)
			{
				_statusBarMainForm.Invalidate();
			}
			else
			{
				_ribbonStatusBar.Invalidate();
			}
		}
		
		private void _backgroundThreadBegin()
		{
			AllowedApplicationToClose(false, true);
		}
		
		/// <summary>
		/// Always shows the result box, with an Asterisk icon on success and a Hand icon on
		/// failure, after closing is allowed again and all pages are refreshed.
		/// </summary>
		private void _backgroundThreadEnd(bool success, string message, string boxTitle)
		{
			AllowedApplicationToClose(true, true);
			RefreshAllPages();
			MessageBox.Show(this, message, boxTitle, MessageBoxButtons.OK, success ? MessageBoxIcon.Asterisk : MessageBoxIcon.Hand,
				MessageBoxDefaultButton.Button1);
		}

		private void _refreshDisplay()
		{
			RefreshAllPages();
		}

		/// <summary>
		/// Unlike _backgroundThreadEnd, this does not refresh pages and only reports failures,
		/// through UbiAlert with the application name as title.
		/// </summary>
		private void _backgroundThreadEndWithoutMessage(bool success, string message)
		{
			AllowedApplicationToClose(true, true);
			if (!success)
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, message);
			}
		}
		
		/// <summary>
		/// Shows the message only on failure and does not call RefreshAllPages itself.
		/// </summary>
		private void _backgroundThreadRefreshAllEnd(bool success, string message, string boxTitle)
		{
			AllowedApplicationToClose(true, true);
			if (!success)
			{
				MessageBox.Show(this, message, boxTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
		}
		
		/// <summary>
		/// Only EaiGridPage instances take the wizard data; other page types are skipped.
		/// </summary>
		private void _loadInfoFromWizard()
		{
			foreach (var ip in DistinctPages)
			{
				var @page = ip as EaiGridPage;
				if (@page != null)
				{
					@page.LoadInfoFromWizard();
				}
			}
		}
		
		/// <summary>
		/// Inserts an ampersand before the first letter or digit whose char is not yet in
		/// alShortcutList and records that char. For example "Open" with a list holding 'O' returns
		/// "O&amp;pen" and adds 'p'. The char check is case-sensitive, and a null text or a text
		/// with no free character is returned unchanged.
		/// </summary>
		private string _addShortcutCharacterSubItem(string text, ArrayList alShortcutList)
		{
			if (text == null)
			{
				return text;
			}
			for (var pos = 0; pos < text.Length; pos++)
			{
				char ch = text[pos];
				if (!alShortcutList.Contains(ch) && Char.IsLetterOrDigit(text, pos) && !Char.IsWhiteSpace(text, pos))
				{
					alShortcutList.Add(ch);
					return text.Insert(pos, "&");
				}
			}
			return text;
		}
		
		/// <summary>
		/// Builds the same Large_ and Small_ names as _removePanelGroupItem, with "from" as the
		/// group text.
		/// </summary>
		private void _deleteSmallAndLargeImageFile(string Image, string from)
		{
			var largePath = "Large_" + from + "_" + UbiString.Replace(Image, ".lnk", "");
			var smallPath = "Small_" + from + "_" + UbiString.Replace(Image, ".lnk", "");
			_deleteImageFile(largePath);
			_deleteImageFile(smallPath);
		}
		
		/// <summary>
		/// Path.Combine joins the name onto the image directory; a missing file is ignored.
		/// </summary>
		private void _deleteImageFile(string Image)
		{
			string item = Path.Combine(EaiSerializationTools.ImageDirectory, Image);
			if (File.Exists(item))
			{
				File.Delete(item);
			}
		}

		/// <summary>
		/// The login stored under the fixed service name is re-created as the portal login before
		/// the old entry is deleted, so an exception during creation leaves the old login in place.
		/// </summary>
		private void _manageOldPilotePassWord()
		{
			var eaiLogin = EaiDesktopManager.MainManager.SharedManager.GetLoginByServiceName("Portail Sage");
			if (eaiLogin != null)
			{
				EaiDesktopManager.MainManager.SharedManager.CreatePortalLogin(null, eaiLogin.Login, eaiLogin.DecryptPassword, eaiLogin.KeepPassword);
				EaiDesktopManager.MainManager.SharedManager.DeleteLogin(eaiLogin);
			}
		}
		
		/// <summary>
		/// Returns the first control in the panel's inner container, or null for a null panel. A
		/// panel with no controls makes the index throw, which _isControlFromPanel can check first.
		/// </summary>
		private Control _getControlFromPanel(UIPanel panel)
		{
			if (panel != null)
			{
				return panel.InnerContainer.Controls[0];
			}
			return null;
		}
		
		/// <summary>
		/// A group with two or more panels is treated as having a lower archive panel at index 1.
		/// </summary>
		private bool _isPanelGroupWithArchive(UIPanelGroup panelGroup)
		{
			if (panelGroup.Panels.Count <= 1)
			{
				return false;
			}
			return true;
		}
		
		/// <summary>
		/// Callers check _isPanelGroupWithArchive first, since index 1 needs at least two panels.
		/// </summary>
		private UIPanel _getPanelDownFromGroupPanel(UIPanelGroup panelGroup)
		{
			return (UIPanel)panelGroup.Panels[1];
		}
		
		/// <summary>
		/// Returns null for a null or empty group, which _getControlFromPanel then turns into a
		/// null control.
		/// </summary>
		private UIPanel _getPanelUpFromGroupPanel(UIPanelGroup panelGroup)
		{
			if (panelGroup == null)
			{
				return null;
			}
			return (UIPanel)(panelGroup.Panels.Count != 0 ? panelGroup.Panels[0] : null);
		}
		
		private bool _isControlFromPanel(UIPanel panel)
		{
			if (panel != null)
			{
				return panel.InnerContainer.Controls.Count > 0;
			}
			return false;
		}
		
		/// <summary>
		/// The switch enables the two view commands other than the current one, according to
		/// CustomizePageEnabled. The chain after it disables the current view's command and enables
		/// the column chooser only in Grid view. Non-grid pages get all four commands disabled.
		/// </summary>
		internal void OnPageTypeViewChanged(EaiIPage page)
		{
			if (page is EaiGridPage)
			{
				EaiGridPage eaiGridPage = (EaiGridPage)page;
				switch (eaiGridPage.TypeView)
				{
					case EaiGridTypeView.Cards:
						_cmdGridViewLink.Enabled = _convertBool(eaiGridPage.CustomizePageEnabled());
						_cmdSingleCardLink.Enabled = _convertBool(eaiGridPage.CustomizePageEnabled());
						break;
					case EaiGridTypeView.SingleCard:
						_cmdGridViewLink.Enabled = _convertBool(eaiGridPage.CustomizePageEnabled());
						_cmdCardsViewLink.Enabled = _convertBool(eaiGridPage.CustomizePageEnabled());
						break;
					case EaiGridTypeView.Grid:
						_cmdCardsViewLink.Enabled = _convertBool(eaiGridPage.CustomizePageEnabled());
						_cmdSingleCardLink.Enabled = _convertBool(eaiGridPage.CustomizePageEnabled());
						break;
				}

				if (eaiGridPage.TypeView == EaiGridTypeView.Grid)
				{
					_cmdGridViewLink.Enabled = _convertBool(false);
					_cmdColumnChooser.Enabled = _convertBool(true);
				}
				else if (eaiGridPage.TypeView == EaiGridTypeView.SingleCard)
				{
					_cmdSingleCardLink.Enabled = _convertBool(false);
					_cmdColumnChooser.Enabled = _convertBool(false);
				}
				else if (eaiGridPage.TypeView == EaiGridTypeView.Cards)
				{
					_cmdCardsViewLink.Enabled = Janus.Windows.UI.InheritableBoolean.False;
					_cmdColumnChooser.Enabled = _convertBool(false);
				}
			}
			else
			{
				_cmdGridViewLink.Enabled = _convertBool(false);
				_cmdSingleCardLink.Enabled = _convertBool(false);
				_cmdCardsViewLink.Enabled = _convertBool(false);
				_cmdColumnChooser.Enabled = _convertBool(false);
			}
			_manageRowExpandedOrCollapse();
		}

        /// <summary>
        /// Connects only when EdiHelper.PostAzure is set. The connect command text switches to
        /// DeconnexionEdi only when the connection left no LastException and produced a non-empty
        /// access token.
        /// </summary>
        public void InitOAuth()
        {
            UpdateButtonsEDIOnlineVisible();
            if (EdiHelper.PostAzure)
            {
                _managerPost.OAuthHelper.Connect(false);
                if ((_managerPost.LastException == null) && (!string.IsNullOrEmpty(_managerPost.OAuthHelper.AccessToken)))
                {
                    _cmdConnectLink.Text = DeconnexionEdi;
                }
            }
        }
		
		/// <summary>
		/// Replaces the ribbon status bar with a plain WinForms StatusBar of three panels. The
		/// second panel is owner-drawn so the animated image can be painted in it. This
		/// dereferences _ribbonStatusBar and then sets it to null, so it can only run once.
		/// </summary>
		private void _createStatusbar()
		{
			_statusBarMainForm = new System.Windows.Forms.StatusBar();
			_statusBarPanelFirst = new StatusBarPanel();
			_statusBarPanelSecond = new StatusBarPanel();
			_statusBarPanelThird = new StatusBarPanel();
			
			_statusBarMainForm.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			_statusBarMainForm.Location = new System.Drawing.Point(0, 577);
			_statusBarMainForm.Name = "_statusBarMainForm";
			_statusBarMainForm.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {_statusBarPanelFirst, _statusBarPanelSecond, _statusBarPanelThird});
			_statusBarMainForm.ShowPanels = true;
			_statusBarMainForm.Size = new System.Drawing.Size(945, 22);
			_statusBarMainForm.TabIndex = 8;
			_statusBarMainForm.DrawItem += new System.Windows.Forms.StatusBarDrawItemEventHandler(_statusBarMainForm_DrawItem);
			
			_statusBarPanelFirst.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			_statusBarPanelFirst.Name = "_statusBarPanelFirst";
			_statusBarPanelFirst.Width = 728;
			
			_statusBarPanelSecond.Name = "_statusBarPanelSecond";
			_statusBarPanelSecond.Style = System.Windows.Forms.StatusBarPanelStyle.OwnerDraw;
			
			_statusBarPanelThird.Alignment = System.Windows.Forms.HorizontalAlignment.Right;
			_statusBarPanelThird.Name = "_statusBarPanelThird";
			
			this.Controls.Add(_statusBarMainForm);
			_ribbonStatusBar.Parent = null;
			_ribbonStatusBar.Paint -= ribbonStatusBar1_Paint;
			_ribbonStatusBar = null;
		}
		
		/// <summary>
		/// Only the second panel is drawn, and only while animating. UpdateFrames advances the
		/// image to its current frame before it is painted at the panel's top-left corner at its
		/// own size.
		/// </summary>
		private void _statusBarMainForm_DrawItem(object sender, System.Windows.Forms.StatusBarDrawItemEventArgs sbdevent)
		{
			if (sbdevent.Panel.Equals(_statusBarPanelSecond))
			{
				try
				{
					if (_currentlyAnimating)
					{
						ImageAnimator.UpdateFrames(_animatedImage);
						sbdevent.Graphics.DrawImage(_animatedImage, sbdevent.Bounds.X, sbdevent.Bounds.Y, _animatedImage.Width, _animatedImage.Height);
					}
				}
				catch
				{
					// ignored
				}
			}
		}

        /// <summary>
        /// The open-online command copies the connect command's visibility, so both follow
        /// EdiHelper.PostAzure.
        /// </summary>
        public void UpdateButtonsEDIOnlineVisible()
        {
            _cmdConnectLink.Visible = EdiHelper.PostAzure ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
            _cmdOpenOnlineLink.Visible = _cmdConnectLink.Visible;
        }
		
		/// <summary>
		/// Without a skin, the plain status bar is built and the visual style manager and form
		/// adorner are detached. With a skin, nothing happens once vsm is null, and that guard also
		/// keeps the nulled _ribbonStatusBar from being touched. Common color schemes map to their
		/// ribbon equivalents, and any value not listed stays Custom.
		/// </summary>
		public void SetSkin(bool bUseSkin, Color customColor, Janus.Windows.Common.OfficeColorScheme cs)
		{
			if (!bUseSkin)
			{
				_createStatusbar();
				vsm = null;
				_commandManager.VisualStyleManager = vsm;
				_uiPanelManagerAllFolder.VisualStyleManager = vsm;
				OfficeFormAdorner.Form = null;
			}
			else
			{
				if (vsm == null)
				{
					return;
				}
				Janus.Windows.Ribbon.OfficeColorScheme cScheme = Janus.Windows.Ribbon.OfficeColorScheme.Custom;
				switch (cs)
				{
					case Janus.Windows.Common.OfficeColorScheme.Black:
						cScheme = Janus.Windows.Ribbon.OfficeColorScheme.Black;
						break;
					case Janus.Windows.Common.OfficeColorScheme.Blue:
						cScheme = Janus.Windows.Ribbon.OfficeColorScheme.Blue;
						break;
					case Janus.Windows.Common.OfficeColorScheme.Green:
						cScheme = Janus.Windows.Ribbon.OfficeColorScheme.Green;
						break;
					case Janus.Windows.Common.OfficeColorScheme.Custom:
						cScheme = Janus.Windows.Ribbon.OfficeColorScheme.Custom;
						break;
					case Janus.Windows.Common.OfficeColorScheme.Silver:
						cScheme = Janus.Windows.Ribbon.OfficeColorScheme.Silver;
						break;
				}
				if (vsm != null)
				{
					vsm.ColorSchemes[0].OfficeCustomColor = customColor;
					vsm.ColorSchemes[0].OfficeColorScheme = cs;
					_ribbonStatusBar.OfficeColorScheme = cScheme;
					_formAdorner.OfficeColorScheme = cScheme;
					_formAdorner.OfficeCustomColor = customColor;
					_ribbonStatusBar.OfficeCustomColor = customColor;
					_formAdorner.EnableGlassEffect = true;
				}
			}
		}
		
		public void RefreshGroupBar()
		{
			_generateContentsMenu();
			Refresh();
		}
		
		/// <summary>
		/// Only grid pages are wired. The upper tree view is passed as found (null if the control
		/// is not a TreeView), and the lower one only when the group has an archive panel.
		/// </summary>
		public void RegisterTreeViewEvent(EaiGroupViewItemInfo tag, object page)
		{
			EaiGridPage eaiGridPage = page as EaiGridPage;
			if (eaiGridPage != null)
			{
				UIPanelGroup panelGroup = _findGroupPanelItem(tag.ParentTag);
				if (panelGroup != null)
				{
					var control = _getControlFromPanel(_getPanelUpFromGroupPanel(panelGroup)) as TreeView;
					TreeView treeView = null;
					if (_isPanelGroupWithArchive(panelGroup))
					{
						treeView = _getControlFromPanel(_getPanelDownFromGroupPanel(panelGroup)) as TreeView;
					}
					eaiGridPage.RegisterTreeViewEvent(control, treeView);
				}
			}
		}

		/// <summary>
		/// Keeps the Del shortcut on the delete command and its link in step, so both are on or
		/// both off.
		/// </summary>
		public void BarItemDeleteShortCutEnable(bool enable)
		{
			if (!enable)
			{
				_cmdDelete.Shortcut = Shortcut.None;
				_cmdDeleteLink.Shortcut = Shortcut.None;
			}
			else
			{
				_cmdDelete.Shortcut = Shortcut.Del;
				_cmdDeleteLink.Shortcut = Shortcut.Del;
			}
		}
		
		public void HideCommandOnline()
		{
			_cmdOnlineLink.Visible = Janus.Windows.UI.InheritableBoolean.False;
			_cmdTools.Commands["sep2"].Visible = Janus.Windows.UI.InheritableBoolean.False;
		}
		
		/// <summary>
		/// From another thread, a window that is not maximized is maximized, and a maximized one is
		/// set to Normal and back to Maximized, all through Invoke. On the UI thread, a
		/// non-maximized window becomes Normal and the form is then brought to front.
		/// </summary>
		public void MyBringToFront()
		{
			if (InvokeRequired)
			{
				if (WindowState != FormWindowState.Maximized)
				{
					Invoke(new SetWindowStateDelegate(SetWindowState), new object[] {FormWindowState.Maximized});
					return;
				}
				Invoke(new SetWindowStateDelegate(SetWindowState), new object[] {FormWindowState.Normal});
				Invoke(new SetWindowStateDelegate(SetWindowState), new object[] {FormWindowState.Maximized});
				return;
			}
			else
			{
				if (WindowState != FormWindowState.Maximized)
				{
					WindowState = FormWindowState.Normal;
				}
				else
				{
					WindowState = FormWindowState.Normal;
					WindowState = FormWindowState.Maximized;
				}
				BringToFront();
				return;
			}
		}
		
		/// <summary>
		/// Re-enters itself through Invoke when called off the UI thread, so the state is always
		/// set on the thread owning the form.
		/// </summary>
		public void SetWindowState(FormWindowState state)
		{
			if (InvokeRequired)
			{
				Invoke(new SetWindowStateDelegate(SetWindowState), new object[] {state});
			}
			else
			{
				WindowState = state;
			}
		}
		
		public bool IsElementToSave()
		{
			foreach (var ip in DistinctPages)
			{
				var eaiGridPage = ip as EaiGridPage;
				if (eaiGridPage != null && eaiGridPage.IsElementToSave())
				{
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Only the first grid page whose Name matches exactly, case-sensitively, is updated.
		/// </summary>
		public void ManageUpdateService(string pageName)
		{
			foreach (var ip in DistinctPages)
			{
				var eaiGridPage = ip as EaiGridPage;
				if (eaiGridPage != null && eaiGridPage.Name.Equals(pageName))
				{
					eaiGridPage.UpdateAllDeclarationFromWeek(true);
					return;
				}
			}
		}

		/// <summary>
		/// Only top-level nodes of the group's upper tree view are compared, by exact text.
		/// </summary>
		public bool CheckItemGroupName(object groupName, string itemName)
		{
			UIPanelGroup panelGroup = _findGroupPanelItem(groupName);
			if (panelGroup != null && _getControlFromPanel(_getPanelUpFromGroupPanel(panelGroup)) is TreeView treeView)
			{
				foreach (TreeNode treeNode in treeView.Nodes)
				{
					if (treeNode.Text == itemName)
					{
						return true;
					}
				}
			}
			return false;
		}
		
		public EaiGridPage FindFirstGridPage()
		{
			foreach (var ip in DistinctPages)
			{
				var result = ip as EaiGridPage;
				if (result != null)
				{
					return result;
				}
			}
			return null;
		}
		
		/// <summary>
		/// _tableNoeud holds prebuilt nodes by name and _tableNoeudVisible records which of them
		/// are shown. The node goes at the top level of the selected group's upper tree, and is
		/// marked visible only if _tableNoeud has it. The group bar is refreshed even when nothing
		/// was added.
		/// </summary>
		public void AddTreeNodeStandard(string name)
		{
			if (!_tableNoeudVisible.Contains(name))
			{
				if (_uiPanelGroupAllPanel.SelectedPanel == null)
				{
					return;
				}
				// SelectedPanel is cast to UIPanelGroup, so the selected panel must be a group.
				if (_getControlFromPanel(_getPanelUpFromGroupPanel((UIPanelGroup)_uiPanelGroupAllPanel.SelectedPanel)) is TreeView)
				{
					TreeView treeView = _getControlFromPanel(_getPanelUpFromGroupPanel((UIPanelGroup)_uiPanelGroupAllPanel.SelectedPanel)) as TreeView;
					if (_tableNoeud.ContainsKey(name))
					{
						treeView.Nodes.Add((TreeNode)_tableNoeud[name]);
						_tableNoeudVisible.Add(name, true);;
					}
					RefreshGroupBar();
				}
			}
		}
		
		/// <summary>
		/// When pere is empty, the one-argument overload runs first; if it added the node, the
		/// visibility entry makes the rest a no-op.
		/// </summary>
		public void AddTreeNodeStandard(string name, string pere)
		{
			if (string.IsNullOrEmpty(pere))
			{
				AddTreeNodeStandard(name);
			}
            if (!_tableNoeudVisible.Contains(name))
            {
                if (_uiPanelGroupAllPanel.SelectedPanel == null)
                {
                    return;
                }
                if (_getControlFromPanel(_getPanelUpFromGroupPanel((UIPanelGroup)_uiPanelGroupAllPanel.SelectedPanel)) is TreeView)
                {
                    TreeView treeView = _getControlFromPanel(_getPanelUpFromGroupPanel((UIPanelGroup)_uiPanelGroupAllPanel.SelectedPanel)) as TreeView;
                    // The parent is searched by text among top-level nodes only, and the child
                    // goes under the first match.
                    if (_tableNoeud.ContainsKey(name) && _tableNoeud.ContainsKey(pere))
                    {
                        foreach (TreeNode treeNode in treeView.Nodes)
                        {
                            if (treeNode.Text.Equals(pere))
                            {
                                treeNode.Nodes.Add((TreeNode)_tableNoeud[name]);
                                break;
                            }
                        }
                        _tableNoeudVisible.Add(name, true);;
                    }
                    RefreshGroupBar();
                }
            }
		}
		
		/// <summary>
		/// Called from another thread, it re-enters through Invoke and returns that result. The
		/// bank-transfer group is refused when CanUseBank is false. A group is matched by its first
		/// panel's text and activated only if not already active.
		/// </summary>
		public bool SelectGroupPanel(string name, string type)
		{
			if (InvokeRequired)
			{
				object[] parameters = new object[] {name, type};
				return (bool)Invoke(new DelegateSelectGroupPanel(SelectGroupPanel), parameters);
			}

			if (name == "Transferts bancaires" && !CanUseBank())
				return false;

			UIPanelGroup getGroupPanel = GetGroupPanel(name);
			if (getGroupPanel == null)
			{
				return false;
			}
			if (!getGroupPanel.IsActive)
			{
				getGroupPanel.Visible = true;
				getGroupPanel.Activate();
			}
			return true;
		}

		private UIPanelGroup GetGroupPanel(string name)
		{
			foreach (UIPanelGroup panelGroup in _groupPanel)
			{
				if (panelGroup != null && panelGroup.Panels.Count > 0 &&
					panelGroup.Panels[0].Text.Equals(name))
				{
					return panelGroup;
				}
			}
			return null;
		}

        /// <summary>
        /// Activates the group if needed, then selects the first top-level node whose EaiTagObject
        /// value matches strLabel ignoring case through ToUpper.
        /// </summary>
        public void SelectItemTreeByType(string strLabelGroup, string strLabel)
        {
            // on recupere le TreeView de PanelGrp
            UIPanelGroup pg = _findGroupPanelItem(strLabelGroup);
            if (pg != null)
            {
                if (!pg.IsActive)
                {
                    pg.Activate();
                }
                if (pg.IsActive && _getControlFromPanel(_getPanelUpFromGroupPanel(pg)) is TreeView)
                {
                    TreeView tv = (TreeView)_getControlFromPanel(_getPanelUpFromGroupPanel(pg));

                    for (int j = 0; j < tv.Nodes.Count; j++)
                    {
                        TreeNode tn = tv.Nodes[j];
                        if ((tn.Tag is EaiTagObject) && ((EaiTagObject)tn.Tag).Value.ToString().ToUpper().Equals(strLabel.ToUpper()))
                        {
                            tv.SelectedNode = tn;
                            break;
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Clears only the visibility entry, so AddTreeNodeStandard can add the node again; nodes
		/// already in a tree are not touched.
		/// </summary>
		public void DetruitNoeudDansTableau(string nom)
		{
			if (_tableNoeudVisible.Contains(nom))
			{
				_tableNoeudVisible.Remove(nom);
			}
		}
		
		// Toaster
		public void ShowSplash(string[] strTab)
		{
			if (InvokeRequired)
			{
				Invoke(new ShowSplashDelegate(ShowSplash), new object[] {strTab});
			}
			else
			{
				var toaster = Toaster.Instance;
				// Handlers are detached before being attached again on the shared toaster instance,
				// so each click runs them only once.
				toaster.Click -= _splashPanelMessage_Click;
				toaster.Click += _splashPanelMessage_Click;
				toaster._labelSplashTitle.LinkClicked -= _labelSplashTitle_LinkClicked;
				toaster._labelSplashTitle.LinkClicked += _labelSplashTitle_LinkClicked;
				// strTab needs at least eight entries: index 7 is kept as the splash id and index
				// 0 as its type, stored before the toaster is shown.
				_idSplash = strTab[7];
				_type = strTab[0];
				toaster.ShowSplash(strTab);
			}
		}
		
		/// <summary>
		/// The old login is migrated first so that GetAuthorizationPortalLogin can find it and
		/// prefill the identification page.
		/// </summary>
		public void LaunchWizardInit(bool fromMenu)
		{
			_manageOldPilotePassWord();
			var serviceLogin = EaiDesktopManager.MainManager.SharedManager.GetAuthorizationPortalLogin();
			string pwd = null;
			string login = null;
			bool keepPassWord = false;
			if (serviceLogin != null)
			{
				pwd = serviceLogin.DecryptPassword;
				login = serviceLogin.Login;
				keepPassWord = serviceLogin.KeepPassword;
			}
			var ediHandler = new EdiLaunchConfWizardHandler();
			var cEai = new UbiArrayList();
			var wizard = new UbiWizardDialog(ediHandler);
			// At startup the wizard is kept on top and shown in the taskbar; from the menu it
			// stays off the taskbar.
			if (!fromMenu)
			{
				wizard.TopMost = true;
				wizard.ShowInTaskbar = true;
			}
			else
			{
				wizard.ShowInTaskbar = false;
			}
			wizard.Text = ServiceCapabilities.Instance.FullApplicationName + " : Assistant de configuration";
			wizard.Icon = (Icon)ServiceCapabilities.Instance.ApplicationIcon;
			var c2 = new EdiLaunchConfIdentConnexion(ServiceCapabilities.Instance.AuthorizationPortalName, login, pwd, keepPassWord, fromMenu);
			// Pages run in order: introduction, identification, email address, terms page (which
			// reads the identification page), end.
			cEai.Add(new EdiLaunchConfIntroduction(ServiceCapabilities.Instance.ProductType));
			cEai.Add(c2);
			var c3 = new EdiLaunchConfAdresseEMail(EaiDesktopManager.MainManager.SharedManager);
			cEai.Add(c3);
			cEai.Add(new EdiLaunchConfServiceCGU(c2));
			cEai.Add(new EdiLaunchConfEndWizard());
			wizard.Pages = cEai;
			// Results are applied on OK, or after a partial save through the handler even when the
			// dialog was not confirmed.
			if (wizard.ShowDialog(this) == DialogResult.OK || ediHandler.SavePartial)
			{
				if (c2.PageRenseigne)
				{
					// A non-empty login and password replace any stored portal login; if either is
					// empty, the stored one is only deleted.
					if (c2.Login != null && c2.Pwd != null && c2.Login.Length != 0 && c2.Pwd.Length != 0)
					{
						if (serviceLogin != null)
						{
							EaiDesktopManager.MainManager.SharedManager.DeleteLogin(serviceLogin);
						}
						EaiDesktopManager.MainManager.SharedManager.CreatePortalLogin(null, c2.Login, c2.Pwd, c2.Permanent);
					}
					else
					{
						if (serviceLogin != null)
						{
							EaiDesktopManager.MainManager.SharedManager.DeleteLogin(serviceLogin);
						}
					}
				}
				if (c3.PageRenseigne)
				{
					c3.ModifyAllNotificationEMail();
				}
				_loadInfoFromWizard();
				_serviceLoader.RefreshAllPages();
			}
			// TopMost is cleared afterwards so the wizard's on-top setting does not outlast the
			// dialog.
			if (!fromMenu)
			{
				wizard.TopMost = false;
				return;
			}
		}
	}
}
