using System;
using Eai.Services.BankEbics.Model.Main;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Remoting;

namespace Eai.Services.BankEbics.Bizlog.Main
{
    /// <summary>
    /// Base for manager objects that resolve their main manager lazily through the service
    /// container.
    /// </summary>
    [Serializable]
    public abstract class BkEManagerObject : UbiManagerObject
    {
        #region logs--------------------------------------------------------------------------------
        #endregion

        #region fields ------------------------------------------------------------------------------
        /// <summary>
        /// Not serialized; after deserialization it is looked up again the first time it is used.
        /// </summary>
        [NonSerialized]
        private IBkEMainManager _mainManager;
        #endregion

        #region germinatedFields ----------------------

        //	This block contains fields built during Germination

        #endregion

        #region ConstructorsAndBuilders ------------------------------------------------------------

        protected BkEManagerObject(BkEEbicsTransactableModel model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
            ConstructorUserCode();
        }

        #endregion

        #region Properties --------------------------------------------------------------------------

        public BkEMainManagerObject MainManagerObject
        {
            get
            {
                // The cast throws if the provider returns an IBkEMainManager that is not a
                // BkEMainManagerObject.
                return (BkEMainManagerObject)MainManager;
            }
        }

        /// <summary>
        /// The first read asks the local provider service for the main manager and caches it; later
        /// reads return the cached value.
        /// </summary>
        public IBkEMainManager MainManager
        {
            get
            {
                // It is important to only instantiate from the local object service
                if (_mainManager == null)
                    _mainManager = SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IBkEMainManager>(this);
                return _mainManager;
            }
        }

        /// <summary>
        /// The base class sees the same lazily resolved manager as callers of MainManager.
        /// </summary>
        protected override UbiMainManager ProtectedMainManager
        {
            get { return MainManager; }
        }

        #endregion

        #region Methods ----------------------------------------------------------------------------

        #endregion

        #region UserCode ----------------------------------------------------------------------------
        //	This block of user code is not touched by the buildStart, buildEnd update process.

        /// <summary>
        /// This method is called by the constructor method during object initialization.
        /// It is intended to be used to pass additional context to the constructor method.
        /// </summary>
        private void ConstructorUserCode()
        {
        }

        #endregion

        #region Factory Inner Class -----------------------------------------------------------------
        /// <summary>
        /// Factories of bank manager objects; they must belong to a BkEModel.
        /// </summary>
        [Serializable]
        public new abstract class Factory : UbiManagerObject.Factory
        {
            #region Constructor ------------------------------------------------------------------------

            protected Factory(BkEModel model, Type type, string name)
                : base(model, type, name)
            {
                ConstructorUserCode();
            }

            #endregion

            #region Properties -------------------------------------------------------------------------

            /// <summary>
            /// Returns the model for this factory object
            /// </summary>
            public BkEModel BkEModel
            {
                // The cast assumes the world passed to the constructor was a BkEModel, which the
                // constructor's signature enforces.
                get { return (BkEModel)WorldObject; }
            }

            #endregion

            #region UserCode ---------------------------------------------------------------------------
            //	This block of user code is not touched by the buildStart, buildEnd update process.

            /// <summary>
            /// This method is called by the constructor method during object initialization.
            /// It is intended to be used to pass additional context to the constructor method.
            /// </summary>
            private void ConstructorUserCode()
            {
            }

            #endregion
        }
        #endregion
    }
}
