using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Main
{
    /// <summary>
    /// Singleton model of the archives service, holding the main manager and archive manager factories; it is reached
    /// through Instance and never built elsewhere.
    /// </summary>
    public sealed class ArchivesWorld : ArchivesModel
    {
        private readonly Archive.ArchiveManagerObject.Factory _archiveModel;
        private readonly ArchivesMainManagerObject.Factory _mainManagerModel;

        static ArchivesWorld()
        {
            Instance = new ArchivesWorld();
        }

        /// <summary>
        /// Captured while the object is built, so the shell world exists before the base class imports it.
        /// </summary>
        public readonly Shell.Bizlog.Main.EaiWorld EaiWorld = Shell.Bizlog.Main.EaiWorld.Instance;

        private ArchivesWorld()
        {
            _archiveModel = new Archive.ArchiveManagerObject.Factory(this);
            _mainManagerModel = new ArchivesMainManagerObject.Factory(this);
            // The application launches' schema patch applies to stored schemas older than version 3.
            BizlogMetaModelVersion = 3;
            Verify();
        }

        protected override SbfBaseMainManager.Factory RootFactory
        {
            get { return _mainManagerModel; }
        }

        public override ArchivesMainManagerModel MainManagerModel
        {
            get { return _mainManagerModel; }
        }

        public override ArchiveManagerModel ArchiveModel
        {
            get { return _archiveModel; }
        }

        public static new ArchivesWorld Instance
        {
            get { return (ArchivesWorld)ArchivesModel.Instance; }
            private set { ArchivesModel.Instance = value; }
        }
    }
}
