using Eai.Shell.Kernel;
using Eai.Shell.Model.Shared;

namespace Eai.Shell.Desktop.Services
{
	/// <summary>
	/// A service of the desktop: it is found by the desktop manager through the assembly's
	/// [assembly: EaiExtension.Factory(...)] attributes, registers its pages in the navigation bar
	/// and gives access to its shared manager.
	/// </summary>
	public abstract class EaiDesktopService : EaiExtension
	{
		protected EaiDesktopService(EaiDesktopManager desktopManager)
			: base(desktopManager)
		{
		}

		/// <summary>
		/// The manager that loaded this service.
		/// </summary>
		public EaiDesktopManager DesktopManager
		{
			get { return (EaiDesktopManager)Loader; }
		}

		public abstract string Name { get; }
		public abstract string Version { get; }
		public abstract string Description { get; }
		public abstract IEaiSharedManager SharedManager { get; }

		/// <summary>Adds the service's pages to the navigation bar.</summary>
		public abstract void RegisterUI();

		/// <summary>Shows the service's user interface.</summary>
		public abstract void DisplayUI();

		/// <summary>Runs the service's checks once the main window is shown (e.g. the connection test).</summary>
		public abstract void ConfigurationWindow();

		/// <summary>Refreshes the service's pages.</summary>
		public abstract void RefreshAllPages(object from);
	}
}
