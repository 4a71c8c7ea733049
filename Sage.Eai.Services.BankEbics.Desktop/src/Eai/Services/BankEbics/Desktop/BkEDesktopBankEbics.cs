using System.Collections;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Services;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The banking group of the navigation bar.
	/// </summary>
	public static class BkEDesktopBankEbics
	{
		private static readonly Hashtable _tags = new Hashtable();

		/// <summary>
		/// The tag of the banking group, which is added to the navigation bar the first time a page
		/// asks for it.
		/// </summary>
		public static int GetDeclarationsTag(EaiDesktopManager desktopManager)
		{
			lock (_tags)
			{
				if (!_tags.ContainsKey(desktopManager))
				{
					_tags[desktopManager] = desktopManager.AddGroupBarItem(new EaiGroupBarItemInfo(BkEBankEbicsStringsBase.NomGlobalBanque), false, 0);
				}
				return (int)_tags[desktopManager];
			}
		}
	}
}
