using System;
using System.Collections;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Main;

namespace Eai.Shell.Desktop.Services
{
	/// <summary>
	/// Loads the desktop services found beside the shell and lets them fill the main window's
	/// navigation bar with their groups and pages.
	/// </summary>
	public class EaiDesktopManager : EaiLoader, IDisposable
	{
		private ICollection _services = new ArrayList();

		public EaiDesktopManager(EaiMainForm mainForm)
		{
			MainForm = mainForm;
		}

		/// <summary>
		/// The shell's main manager.
		/// </summary>
		public static IEaiMainManager MainManager
		{
			get { return EaiCacheContainer.MainManager; }
		}

		public EaiMainForm MainForm { get; private set; }

		/// <summary>
		/// The loaded services, the shell's own first.
		/// </summary>
		public ICollection Services
		{
			get { return _services; }
		}

		/// <summary>
		/// Tag of the "Déclarations" group, where the supervision pages (journal, portals) go.
		/// </summary>
		public object SupervisionTag { get; private set; }

		/// <summary>
		/// Creates the supervision group, loads the services and lets each register its pages.
		/// </summary>
		public void Initialize()
		{
			SupervisionTag = AddGroupBarItem(new EaiGroupBarItemInfo(EaiMainForm.GROUPPANEL_DECLARATION_NAME), false, 0);
			_services = LoadExtensions(typeof(EaiDesktopService));
			foreach (EaiDesktopService service in _services)
			{
				service.RegisterUI();
			}
		}

		/// <summary>
		/// Adds a group to the navigation bar and returns its tag.
		/// </summary>
		public int AddGroupBarItem(EaiGroupBarItemInfo item, bool withArchive, int indexImage)
		{
			return MainForm.AddGroupBarItem(item, withArchive, indexImage);
		}

		/// <summary>
		/// Adds a page to the group named by the item's ParentTag and returns the page's tag.
		/// </summary>
		public object AddGroupViewItem(EaiGroupViewItemInfo item, bool registerTreeViewEvent)
		{
			return MainForm.AddGroupViewItem(null, item, registerTreeViewEvent);
		}

		/// <summary>
		/// Adds a page under another page of the same group.
		/// </summary>
		public object AddSubGroupViewItem(EaiGroupViewItemInfo parent, EaiGroupViewItemInfo item, bool registerTreeViewEvent)
		{
			if (item.ParentTag == null)
			{
				item.ParentTag = parent.ParentTag;
			}
			return MainForm.AddGroupViewItem(parent, item, registerTreeViewEvent);
		}

		public void ActivatePage(object tag)
		{
			MainForm.activatePage(tag);
		}

		/// <summary>
		/// Selects a group and activates one of its pages, which receives the condition.
		/// </summary>
		public void SelectGroupPageWithCondition(object fromGroup, object fromPage, object groupTag, object pageTag, object condition)
		{
			MainForm.SelectGroupPageWithCondition(fromGroup, fromPage, groupTag, pageTag, condition);
		}

		public bool CheckItemGroupName(object groupTag, string itemName)
		{
			return MainForm.CheckItemGroupName(groupTag, itemName);
		}

		public void RefreshAllPages()
		{
			foreach (EaiDesktopService service in _services)
			{
				service.RefreshAllPages(this);
			}
		}

		public void Dispose()
		{
			foreach (EaiDesktopService service in _services)
			{
				(service as IDisposable)?.Dispose();
			}
		}
	}
}
