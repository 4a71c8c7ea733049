using Eai.Services.Archives.Model.Archive;

namespace Eai.Services.Archives.Bizlog.Archive
{
    /// <summary>
    /// Fetches the standard tables of contents from the portal for the archive manager.
    /// </summary>
    public sealed class ArchivePortailObject : IPortail
    {
        private readonly ArchiveManagerObject _manager;

        public ArchivePortailObject(ArchiveManagerObject manager)
        {
            _manager = manager;
        }

        public IArchiveManager Manager
        {
            get { return _manager; }
        }

        /// <summary>
        /// Reports a failure by its result.
        /// </summary>
        public bool DownloadDefaultTableOfContentFromProtal()
        {
            return _manager.DownloadStandardModelTOC(false);
        }

        /// <summary>
        /// Throws on a failure.
        /// </summary>
        public void DownloadStandardTableOfContentFromProtal()
        {
            _manager.DownloadStandardModelTOC(true);
        }
    }
}
