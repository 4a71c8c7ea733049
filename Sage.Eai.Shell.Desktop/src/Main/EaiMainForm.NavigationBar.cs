using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.UI;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Core;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;

namespace Eai.Shell.Desktop.Main
{
	public delegate void SetWindowStateDelegate(FormWindowState state);
	public delegate void ShowSplashDelegate(string[] strTab);
	public delegate bool DelegateSelectGroupPanel(string name, string type);
	public delegate void ControlRefreshGroupBarDelegate();
	public delegate void ThreadControlStartAnimationDelegate();
	public delegate void ThreadControlStopAnimationDelegate();

	/// <summary>
	/// Start of the main window, the navigation bar's building from the services' registrations,
	/// and the handlers the designer wires.
	/// </summary>
	public partial class EaiMainForm
	{
		/// <summary>
		/// Creates the main window of the application, with its services loaded.
		/// </summary>
		/// <param name="selectedServiceName">Service asked by the caller (e.g. "VATBankEbics"), or null.</param>
		/// <param name="openByComInterface">True when another program opened the window.</param>
		public static EaiMainForm Create(string selectedServiceName, bool openByComInterface)
		{
			return new EaiMainForm(selectedServiceName, openByComInterface);
		}

		internal ImageList SupervisionImages
		{
			get { return _imageListSupervisionSmall; }
		}

		#region Navigation bar

		/// <summary>
		/// Adds a group to the navigation bar and returns its tag.
		/// </summary>
		internal int AddGroupBarItem(EaiGroupBarItemInfo item, bool withArchive, int indexImage)
		{
			int tag = _genTag();
			_buildPanel(item.Text, new EaiTagObject(TagTypeEnum.Generic, tag), false, false, indexImage, withArchive);
			return tag;
		}

		/// <summary>
		/// Adds a page to its group (under the parent page when one is given), registers it and,
		/// when asked, hands the group's trees to the page.
		/// </summary>
		internal object AddGroupViewItem(EaiGroupViewItemInfo parent, EaiGroupViewItemInfo item, bool registerTreeViewEvent)
		{
			Image image = null;
			if (item.SmallImageList != null && item.ImageIndex >= 0 && item.ImageIndex < item.SmallImageList.Images.Count)
			{
				image = item.SmallImageList.Images[item.ImageIndex];
			}
			Image largeImage = image;
			if (item.LargeImageList != null && item.ImageIndex >= 0 && item.ImageIndex < item.LargeImageList.Images.Count)
			{
				largeImage = item.LargeImageList.Images[item.ImageIndex];
			}
			_addNodeTreeOrList(item.ParentTag, item.Text, image, largeImage, new EaiTagObject(TagTypeEnum.Generic, item.Tag), null, true, parent != null ? parent.Text : null);
			_registerPage(item.Tag, item.Control);
			if (registerTreeViewEvent)
			{
				RegisterTreeViewEvent(item, item.Control);
			}
			return item.Tag;
		}

		/// <summary>
		/// Selects a group and activates one of its pages with a condition.
		/// </summary>
		internal void SelectGroupPageWithCondition(object fromGroup, object fromPage, object groupTag, object pageTag, object condition)
		{
			UIPanelGroup group = _findGroupPanelItem(groupTag);
			if (group != null)
			{
				_uiPanelGroupAllPanel.SelectPanel(group, true);
			}
			_activatePageWithCondition(fromGroup, fromPage, pageTag, condition);
		}

		/// <summary>
		/// Activates the page registered under the tag.
		/// </summary>
		public void activatePage(object tag)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<object>(activatePage), tag);
				return;
			}
			_activatePage(tag);
		}

		#endregion

		#region Pages

		/// <summary>
		/// Shows the current page's title above it.
		/// </summary>
		public void SetDocumentText(string text)
		{
			_uiPanelPageMain.Text = text;
		}

		/// <summary>
		/// Enables the commands that the current page supports.
		/// </summary>
		public void UpdatePageSetting()
		{
			EaiIPage page = CurrentPage;
			if (page == null)
			{
				return;
			}
			_setEnabled(page.PrintEnabled(), _cmdPrint, _cmdPrintLink, _cmdPrintBis, _cmdPrintBisLink);
			_setEnabled(page.PrintPreviewEnabled(), _cmdPreview, _cmdPreviewLink);
			_setEnabled(page.DeleteSelectedItemsEnabled(), _cmdDelete, _cmdDeleteLink);
			_setEnabled(page.SelectAllElementsEnabled(), _cmdSelectAll, _cmdSelectAllLink);
			_setEnabled(page.CustomizePageEnabled(), _cmdCustomize, _cmdCustomizeLink, _cmdDefaultView, _cmdDefaultViewLink);
			_setEnabled(page.FieldChooserEnabled(), _cmdColumnChooser, _cmdColumnChooserLink);
			_setEnabled(page.RefreshAllEnabled(), _cmdRefreshAll, _cmdRefreshAllLink, _cmdRefreshList, _cmdRefreshListLink);
			_setEnabled(page.ArchiveEnabled(), _cmdToolsArchive, _cmdToolsArchiveLink);
			_setEnabled(page.RestoreEnabled(), _cmdToolsShowArchive, _cmdToolsShowArchiveLink);
			OnPageTypeViewChanged(page);
			_manageRowExpandedOrCollapse();
		}

		private void _setEnabled(bool enabled, params UICommand[] commands)
		{
			foreach (UICommand command in commands)
			{
				if (command != null)
				{
					command.Enabled = _convertBool(enabled);
				}
			}
		}

		/// <summary>
		/// Refreshes the pages of every service.
		/// </summary>
		public void RefreshAllPages()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(RefreshAllPages));
				return;
			}
			_serviceLoader.RefreshAllPages();
			if (CurrentPage != null)
			{
				CurrentPage.RefreshDisplay();
			}
		}

		/// <summary>
		/// Adds the option pages of every registered page to the options dialog's list.
		/// </summary>
		public void AddOptionService(ArrayList listPage)
		{
			foreach (EaiIPage page in DistinctPages)
			{
				for (int i = 0; i < page.CountConfigurationPage; i++)
				{
					object optionPage = page.GetConfigurationPage(i);
					if (optionPage != null && !listPage.Contains(optionPage))
					{
						listPage.Add(optionPage);
					}
				}
			}
		}

		#endregion

		#region Application state

		/// <summary>
		/// Allows or forbids closing the application while a process runs; a running process
		/// animates the status bar image.
		/// </summary>
		public void AllowedApplicationToClose(bool allowed, bool fromThread)
		{
			if (InvokeRequired)
			{
				Invoke(new Action<bool, bool>(AllowedApplicationToClose), allowed, fromThread);
				return;
			}
			_allowedApplicationToClose = allowed;
			if (fromThread)
			{
				_startImageThread = !allowed;
			}
			else
			{
				_startImageDirect = !allowed;
			}
			if (allowed)
			{
				_stopAnimateImage();
			}
			else
			{
				_startAnimateImage();
			}
		}

		/// <summary>
		/// Closes the application without the quit question, which is then set back as given.
		/// </summary>
		public void Close(bool questionOnLeaveApplication)
		{
			Close();
			EaiPreferences.QuestionOnLeaveApplication = questionOnLeaveApplication;
		}

		/// <summary>
		/// Opens a custom shortcut's target (a file, a program or an address).
		/// </summary>
		public void LaunchTarget(string target)
		{
			try
			{
				Process.Start(target);
			}
			catch (Exception e)
			{
				UbiLog.Exception(e);
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, e.Message);
			}
		}

		/// <summary>
		/// Asks the portal account and stores it; false when the user gives none.
		/// </summary>
		public bool CreatePortalLogin(string serial)
		{
			if (InvokeRequired)
			{
				return (bool)Invoke(new Func<string, bool>(CreatePortalLogin), serial);
			}
			EaiConnexionDialog dialog = _controlCreateDialog(serial);
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			EaiDesktopManager.MainManager.SharedManager.CreatePortalLogin(null, dialog.SagePortalLoginName, dialog.SagePortalPassword, dialog.KeepPassword);
			return true;
		}

		/// <summary>
		/// Signs in to the EDI posting front end, and shows the connection state on its command.
		/// </summary>
		public void ConnectOAuth()
		{
			if (_managerPost == null)
			{
				return;
			}
			bool connected = _managerPost.OAuthHelper.Connect(true);
			if (!connected && _managerPost.LastException != null)
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, _managerPost.LastException.Message);
			}
			_cmdConnectLink.Text = connected ? DeconnexionEdi : ConnexionEdi;
		}

		#endregion

		#region Designer handlers

		/// <summary>
		/// Once the window shows: the first page is activated, each service runs its start checks
		/// (the connection test), then the command line's orders run.
		/// </summary>
		private void EaiMainForm_Shown(object sender, EventArgs e)
		{
			if (_uiPanelGroupAllPanel.SelectedPanel is UIPanelGroup group)
			{
				_activateGroupPage(group);
			}
			UpdatePageSetting();
			foreach (EaiDesktopService service in _serviceLoader.Services)
			{
				try
				{
					service.ConfigurationWindow();
				}
				catch (Exception ex)
				{
					UbiLog.Exception(ex);
				}
			}
			// The orders of the program's command line go to every page, off the window's thread:
			// the page that runs one waits for the transfers it starts, and hands its window changes
			// to this thread, which made its handle.
			string[] orders = CommandLine;
			if (orders != null && orders.Length > 0)
			{
				foreach (EaiIPage page in DistinctPages)
					_ = page.ThisControl.Handle;
				new System.Threading.Thread(() => Array.ForEach(orders, _executeCommandLine)) { IsBackground = true }.Start();
			}
		}

		/// <summary>
		/// The orders given on the program's command line (such as "/T_type"), run once the window
		/// shows.
		/// </summary>
		public string[] CommandLine { get; set; }

		/// <summary>
		/// After any command, the commands follow the state of the current page.
		/// </summary>
		private void _commandManager_CommandClick(object sender, CommandEventArgs e)
		{
			UpdatePageSetting();
		}

		/// <summary>
		/// Choosing another group of the navigation bar shows its selected (or first) page. The group is
		/// selected first: the page reads it (CurrentPanelName) when it refreshes.
		/// </summary>
		private void _uiPanelGroupAllPanel_SelectedPanelChanging(object sender, PanelActionCancelEventArgs e)
		{
			if (e.Panel is UIPanelGroup group)
			{
				_uiPanelGroupAllPanel.SelectedPanel = group;
				_activateGroupPage(group);
			}
		}

		/// <summary>
		/// Adds a folder under the folder selected in the tree that the folder menu was opened on.
		/// </summary>
		internal void AddFolder(string name)
		{
			TreeNode parent = (_ctxMenuFolder.Commands["AddFolder"].Tag as TreeView)?.SelectedNode;
			if (parent != null)
			{
				parent.Nodes.Add(name);
				parent.Expand();
			}
		}

		private void _activateGroupPage(UIPanelGroup group)
		{
			TreeView tree = _getControlFromPanel(_getPanelUpFromGroupPanel(group)) as TreeView;
			TreeNode node = tree == null ? null : tree.SelectedNode ?? (tree.Nodes.Count > 0 ? tree.Nodes[0] : null);
			if (node != null && node.Tag is EaiTagObject tag && tag.Type.Equals(TagTypeEnum.Generic))
			{
				// The page reads the group's selected node when it refreshes.
				tree.SelectedNode = node;
				_activatePage(tag.Value);
			}
		}

		#endregion
	}
}
