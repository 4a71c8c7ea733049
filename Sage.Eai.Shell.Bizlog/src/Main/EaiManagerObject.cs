using System;
using Eai.Shell.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Shell.Bizlog.Main
{
    /// <summary>
    /// Base for manager objects that resolve their main manager lazily through the service container.
    /// </summary>
    [Serializable]
    public abstract class EaiManagerObject : UbiManagerObject
    {
        /// <summary>
        /// Not serialized; after deserialization it is looked up again the first time it is used.
        /// </summary>
        [NonSerialized]
        private IEaiMainManager _mainManager;

        protected EaiManagerObject(EaiTransactableModel model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
        }

        public EaiMainManagerObject MainManagerObject
        {
            get { return (EaiMainManagerObject)MainManager; }
        }

        /// <summary>
        /// The first read asks the local provider service for the main manager and caches it.
        /// </summary>
        public IEaiMainManager MainManager
        {
            get
            {
                // It is important to only instantiate from the local object service
                if (_mainManager == null)
                    _mainManager = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IEaiMainManager>(this);
                return _mainManager;
            }
        }

        protected override UbiMainManager ProtectedMainManager
        {
            get { return MainManager; }
        }
    }

    /// <summary>
    /// Base for the shell's stored objects; the main manager is resolved lazily and is never serialized.
    /// </summary>
    [Serializable]
    public abstract class EaiShellObject : UbiBaseObject
    {
        [NonSerialized]
        private IEaiMainManager _mainManager;

        protected EaiShellObject(UbiBaseObject.Factory model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
        }

        public IEaiMainManager MainManager
        {
            get
            {
                // It is important to only instantiate from the local object service
                if (_mainManager == null)
                    _mainManager = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IEaiMainManager>(this);
                return _mainManager;
            }
        }

        protected override UbiMainManager ProtectedMainManager
        {
            get { return MainManager; }
        }

        internal EaiMainManagerObject MainManagerObject
        {
            get { return (EaiMainManagerObject)MainManager; }
        }

        /// <summary>
        /// Returns the unique id for this object.
        /// </summary>
        public virtual Guid InstanceId
        {
            get { return GuidPropertyValue(((EaiTransactableModel)GetFactory()).InstanceIdProperty); }
        }

        [Serializable]
        public new abstract class Factory : EaiTransactableModel
        {
            protected Factory(UbiBaseWorld world, Type type, string name, string externalName)
                : base(world, type, name, externalName)
            {
            }

            /// <summary>
            /// allows passing of additional context to the constructor method.
            /// </summary>
            public new abstract class FactoryContext : UbiBaseObject.Factory.FactoryContext
            {
                protected FactoryContext(EaiTransactableModel model) : base(model)
                {
                }

                /// <summary>
                /// Allows strongly typed access to the creating model
                /// </summary>
                public new EaiTransactableModel Model
                {
                    get { return (EaiTransactableModel)base.Model; }
                }
            }
        }
    }
}
