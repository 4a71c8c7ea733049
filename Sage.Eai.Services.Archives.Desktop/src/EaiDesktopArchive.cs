using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Services;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// The archives' group of the navigation bar.
    /// </summary>
    internal static class EaiDesktopArchive
    {
        private static EaiDesktopManager _manager;
        private static int _archivesTag;

        /// <summary>
        /// The tag of the "Archives" group, which is added (with its tree of saved information) the first time it is asked for.
        /// </summary>
        public static int GetArchivesTag(EaiDesktopManager desktopManager)
        {
            if (_manager != desktopManager)
            {
                _archivesTag = desktopManager.AddGroupBarItem(new EaiGroupBarItemInfo("Archives"), true, 0);
                _manager = desktopManager;
            }
            return _archivesTag;
        }
    }
}
