using System;
using System.Drawing;
using System.Windows.Forms;

namespace Eai.Shell.Desktop.Main
{
	public delegate void SplashClose();
	public delegate void RefreshDisplay();
	public delegate void ThreadControlDelegate();
	public delegate void ThreadControlEndDelegate(bool success, string message, string boxTitle);
	public enum EnumDebugCommand
	{
		ClearDeclaration,
		AddDeclaration,
		ShowDeclaration,
		ShowNotification,
		RecoverPassword
	}
	public enum EaiGridTypeView
	{
		Grid,
		Cards,
		SingleCard,
		// Other names of the same views used by the services' pages.
		TableView = Grid, Default = Grid, Liste = Grid,
		CardView = Cards, Fiche = Cards,
		Arborescence = SingleCard
	}
	public enum StandardPageEnum
	{
		NavigationPortalSagePage,
		SecurityPage,
		EventLogPage,
		NavigationPortalSageArchive,
		NavigationContratSagePage,
	    NavigationPortalSageBanking,
		// The portal pages as the archive and banking services register them, and the list view
		// a page is asked to show.
		Portal = NavigationPortalSageArchive,
		AdministrationPortail = NavigationPortalSageBanking,
		List
	}
	public enum TagTypeEnum
	{
		Generic,
		Custom,
		// Archive entries and folders of the services' trees.
		Data,
		Directory
	}
	/// <summary>
	/// Contract every hosted page fulfils; the shell calls the Enabled methods to decide which
	/// commands to offer before invoking the matching action.
	/// </summary>
	public interface EaiIPage
	{
		string Name { get; }
		EaiGridTypeView TypeView { get; set; }
		string TextTitle { get; set; }
		string ApplicationTitle { get; }
		Image ImageRessource { get; }
		int CountConfigurationPage { get; }
		UserControl ThisControl { get; }
		object Tag { get; set; }
		event EventHandler TextTitleChanged;

		#region Actions sur la page
		bool ExecuteCommandLine(string line);
		bool CanCloseWithoutMessage();
		void ImportBackup(); // retorableo
		void RestoreSave(); // restore
		void Print(); // imprimable
		void PrintPreview(); // previewable
		void DeleteSelectedItems(); // supprimable
		void SelectAllElements(); // selectable
		void CustomizePage(); // customizable
		void SaveConfiguration(); // sauvegardable
		void RestoreDefaultView();// default view
		void RefreshDisplay();
		/// <summary>
		/// Parameters are plain objects, so each page must cast them to whatever types it expects.
		/// </summary>
		void RefreshDisplayWithCondition(object fromGroup, object fromPage, object condition);
		void ShowFieldChooser();
		void SaveBeforeEnd();
		/// <summary>
		/// The return value lets a page refuse to close.
		/// </summary>
		bool ClosePage();
		#endregion

		#region fonctions informatives sur l'etat de la page 
		bool IsBusy();
		/// <summary>
		/// Pages are numbered by the caller; numPage should stay below CountConfigurationPage.
		/// </summary>
		object GetConfigurationPage(int numPage);
		void DebugCommand(EnumDebugCommand key);
		bool DeleteSelectedItemsEnabled();
		bool SelectAllElementsEnabled();
		bool PurgeAutoEnabled();
		bool FieldChooserEnabled();
		bool SaveConfigurationEnabled();
		bool CustomizePageEnabled();
		bool PrintEnabled();
		bool PrintPreviewEnabled();
		bool RefreshAllEnabled();
		bool ArchiveEnabled();
		bool RestoreEnabled();
		#endregion

		void CloseApplication();
	}
}
