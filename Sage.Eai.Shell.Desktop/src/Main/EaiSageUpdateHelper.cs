using System.Windows.Forms;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Model.Services;

namespace Eai.Shell.Desktop.Main.SageUpdate
{
	/// <summary>
	/// Looks for a newer version of the product. No update service is reachable from this
	/// installation, so there is never one to download.
	/// </summary>
	public class EaiSageUpdateHelper
	{
		private readonly EaiDesktopManager _desktopManager;

		public EaiSageUpdateHelper(EaiDesktopManager desktopManager)
		{
			_desktopManager = desktopManager;
		}

		/// <summary>
		/// True when an update was downloaded; when asked by the user, says that none is available.
		/// </summary>
		public bool DownloadUpdatesIfAny(bool askedByUser)
		{
			if (askedByUser)
			{
				MessageBox.Show(_desktopManager.MainForm, "Aucune mise à jour n'est disponible.", ServiceCapabilities.Instance.FullApplicationName,
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return false;
		}
	}
}
