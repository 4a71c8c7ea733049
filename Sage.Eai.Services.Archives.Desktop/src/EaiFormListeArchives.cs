using System.Windows.Forms;
using Eai.Services.Archives.Model.Archive;
using Eai.Shell.Model.Shared;
using Janus.Windows.GridEX;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// The upper part of the archive page: the grid of the archives received.
    /// </summary>
    public class EaiFormListeArchives : UserControl
    {
        private readonly GridEX _gridArchive = new GridEX();
        private IArchiveManager _managerArchive;
        private IEaiSharedManager _sharedManager;

        public EaiFormListeArchives()
        {
            _gridArchive.Dock = DockStyle.Fill;
            _gridArchive.Name = "_gridArchive";
            _gridArchive.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            Controls.Add(_gridArchive);
        }

        public GridEX GridArchive
        {
            get { return _gridArchive; }
        }

        public IArchiveManager ManagerArchive
        {
            get { return _managerArchive; }
        }

        /// <summary>
        /// The managers the archives shown are read through.
        /// </summary>
        public void InitializeManager(IArchiveManager managerArchive, IEaiSharedManager sharedManager)
        {
            _managerArchive = managerArchive;
            _sharedManager = sharedManager;
        }
    }
}
