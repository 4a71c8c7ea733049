using System;
using Eai.Services.Archives.Model.Main;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Bizlog.Main
{
    /// <summary>
    /// Base for manager objects that resolve their main manager lazily through the service container.
    /// </summary>
    [Serializable]
    public abstract class ArchivesManagerObject : UbiManagerObject
    {
        /// <summary>
        /// Not serialized; after deserialization it is looked up again the first time it is used.
        /// </summary>
        [NonSerialized]
        private IArchivesMainManager _mainManager;

        protected ArchivesManagerObject(ArchivesTransactableModel model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
        }

        public ArchivesMainManagerObject MainManagerObject
        {
            get { return (ArchivesMainManagerObject)MainManager; }
        }

        /// <summary>
        /// The first read asks the local provider service for the main manager and caches it.
        /// </summary>
        public IArchivesMainManager MainManager
        {
            get
            {
                // It is important to only instantiate from the local object service
                if (_mainManager == null)
                    _mainManager = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IArchivesMainManager>(this);
                return _mainManager;
            }
        }

        protected override UbiMainManager ProtectedMainManager
        {
            get { return MainManager; }
        }

        /// <summary>
        /// The shell's shared manager: logins, connection configuration, portal clients.
        /// </summary>
        internal IEaiSharedManager SharedManager
        {
            get { return MainManager.EaiMainManager.SharedManager; }
        }
    }

    /// <summary>
    /// Base for the archives' stored objects; the main manager is resolved lazily and is never serialized.
    /// </summary>
    [Serializable]
    public abstract class ArchivesObject : UbiBaseObject, IArchivesTransactable
    {
        [NonSerialized]
        private IArchivesMainManager _mainManager;

        protected ArchivesObject(UbiBaseObject.Factory model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
        }

        public IArchivesMainManager MainManager
        {
            get
            {
                // It is important to only instantiate from the local object service
                if (_mainManager == null)
                    _mainManager = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IArchivesMainManager>(this);
                return _mainManager;
            }
        }

        protected override UbiMainManager ProtectedMainManager
        {
            get { return MainManager; }
        }

        internal ArchivesMainManagerObject MainManagerObject
        {
            get { return (ArchivesMainManagerObject)MainManager; }
        }

        /// <summary>
        /// Returns the unique id for this object.
        /// </summary>
        public virtual Guid InstanceId
        {
            get { return GuidPropertyValue(((ArchivesTransactableModel)GetFactory()).InstanceIdProperty); }
        }
    }
}
