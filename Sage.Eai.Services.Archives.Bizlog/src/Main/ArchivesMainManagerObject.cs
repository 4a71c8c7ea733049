using System;
using Eai.Services.Archives.Bizlog.Archive;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Eai.Shell.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Main
{
    /// <summary>
    /// Root main manager of the archives service; it owns the shell sub manager and the archive manager.
    /// </summary>
    [Serializable]
    public sealed class ArchivesMainManagerObject : SbfBaseMainManager, IArchivesMainManager
    {
        private Shell.Bizlog.Main.EaiMainManagerObject _importedEaiMainManagerObject;
        private ArchiveManagerObject _archiveManager;

        private ArchivesMainManagerObject(ArchivesMainManagerObject.Factory factory, UbiMainManager mainManager)
            : base(factory, mainManager)
        {
        }

        /// <summary>
        /// Sub managers have to exist before the base initialization runs, because it may reach them.
        /// </summary>
        public override void InitMainManager()
        {
            // The shell manager already in the process is reused; a new one is made only when there is none.
            _importedEaiMainManagerObject = RegisterSubMainManager<Shell.Bizlog.Main.EaiMainManagerObject>(delegate { return (Shell.Bizlog.Main.EaiMainManagerObject)World.EaiWorld.MainManagerModel.NewInstance(this); });
            _archiveManager = (ArchiveManagerObject)World.ArchiveModel.NewInstance(this);
            base.InitMainManager();
        }

        public IArchiveManager ArchiveManager
        {
            get { return _archiveManager; }
        }

        public ArchiveManagerObject ArchiveManagerObject
        {
            get { return _archiveManager; }
        }

        /// <summary>
        /// Null until InitMainManager has run.
        /// </summary>
        public IEaiMainManager EaiMainManager
        {
            get { return _importedEaiMainManagerObject; }
        }

        internal new ArchivesWorld World
        {
            get { return (ArchivesWorld)base.World; }
        }

        /// <summary>
        /// Releases the memory consumed by this object and its archive manager.
        /// </summary>
        public override void ReleaseMemory()
        {
            base.ReleaseMemory();
            _archiveManager.ReleaseMemory();
        }

        [Serializable]
        public new sealed class Factory : ArchivesMainManagerModel
        {
            public Factory(ArchivesModel model)
                : base(model, typeof(ArchivesMainManagerObject), "IArchivesMainManager")
            {
                // Marks this factory as the root of the model.
                SetIsRoot();
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new ArchivesMainManagerObject(this, mainManager);
            }
        }
    }
}
