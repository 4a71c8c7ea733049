using System;
using Eai.Shell.Bizlog.Shared;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Meta;

namespace Eai.Shell.Bizlog.Main
{
    /// <summary>
    /// Root main manager of the shell; it owns the shared manager.
    /// </summary>
    [Serializable]
    public sealed class EaiMainManagerObject : SbfBaseMainManager, IEaiMainManager
    {
        private EaiSharedManagerObject _sharedManager;

        private EaiMainManagerObject(EaiMainManagerObject.Factory factory, UbiMainManager mainManager)
            : base(factory, mainManager)
        {
        }

        /// <summary>
        /// The shared manager has to exist before the base initialization runs.
        /// </summary>
        public override void InitMainManager()
        {
            _sharedManager = (EaiSharedManagerObject)World.SharedManagerModel.NewInstance(this);
            base.InitMainManager();
        }

        /// <summary>
        /// Null until InitMainManager has run.
        /// </summary>
        public IEaiSharedManager SharedManager
        {
            get { return _sharedManager; }
        }

        public EaiSharedManagerObject SharedManagerObject
        {
            get { return _sharedManager; }
        }

        internal new EaiWorld World
        {
            get { return (EaiWorld)base.World; }
        }

        /// <summary>
        /// Releases the memory consumed by this object and its shared manager.
        /// </summary>
        public override void ReleaseMemory()
        {
            base.ReleaseMemory();
            _sharedManager.ReleaseMemory();
        }

        [Serializable]
        public new sealed class Factory : EaiMainManagerModel
        {
            public Factory(EaiModel model)
                : base(model, typeof(EaiMainManagerObject), "IEaiMainManager")
            {
                // Marks this factory as the root of the model.
                SetIsRoot();
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new EaiMainManagerObject(this, mainManager);
            }
        }
    }
}
