using System;
using System.Linq;

using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;

using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Remoting;
using Ubiquis.Kernel.Sql;

namespace Eai.Services.BankEbics.Bizlog.Main
{
    /// <summary>
    /// Base for transactable business objects; the main manager is resolved lazily and is never
    /// serialized.
    /// </summary>
    [Serializable]
    public abstract class BkEEbicsObject : UbiBaseObject,
                                Eai.Services.BankEbics.Model.Main.IBkEEbicsTransactable
    {
        #region logs--------------------------------------------------------------------------------
        #endregion

        #region fields ------------------------------------------------------------------------------

        /// <summary>
        /// Not serialized, so a deserialized object looks its manager up again through the local
        /// provider service.
        /// </summary>
        [NonSerialized]
        private IBkEMainManager _mainManager;

        #endregion

        #region germinatedFields ----------------------

        //	This block contains fields built during Germination

        #endregion

        #region ConstructorsAndBuilders ------------------------------------------------------------
        protected BkEEbicsObject(UbiBaseObject.Factory model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
            ConstructorUserCode();
        }

        #endregion

        #region Properties --------------------------------------------------------------------------

        /// <summary>
        /// The first read asks the local provider service for the main manager and caches it, so
        /// later reads skip the lookup.
        /// </summary>
        public IBkEMainManager MainManager
        {
            get
            {
                // It is important to only instantiate from the local object service
                if (_mainManager == null)
                    _mainManager = Ubiquis.Kernel.Meta.SbfServiceContainer.Instance.GetService<ISbfMainManagerProviderService>().GetMainManager<IBkEMainManager>(this);

                return _mainManager;
            }
        }

        protected override UbiMainManager ProtectedMainManager
        {
            get { return MainManager; }
        }

        /// <summary>
        /// The cast throws if the resolved manager is not a BkEMainManagerObject.
        /// </summary>
        internal BkEMainManagerObject MainManagerObject
        {
            get { return (BkEMainManagerObject)MainManager; }
        }

        /// <summary>
        /// Reaching World resolves the main manager, so it needs a registered provider service.
        /// </summary>
        internal BkEWorld World
        {
            get { return MainManagerObject.World; }
        }

        /// <summary>
        /// Returns the unique id for this object.
        /// </summary>
        public virtual Guid InstanceId
        {
            // The value is read from the instance id property that the model defines.
            get { return GuidPropertyValue(Model.InstanceIdProperty); }
        }

        /// <summary>
        /// Allows strongly typed access to the objects model
        /// </summary>
        private BkEEbicsTransactableModel Model
        {
            // The cast assumes the object was created by a BkEEbicsTransactableModel factory.
            get { return (BkEEbicsTransactableModel)GetFactory(); }
        }

        /// <summary>
        /// Returns the context of the factory that created this object.
        /// </summary>
        private Factory.FactoryContext FactoryContext
        {
            // The cast throws if the factory's context is not of this FactoryContext type.
            get { return (Factory.FactoryContext)GetFactory().Context; }
        }

        #endregion

        #region Methods -----------------------------------------------------------------------------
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

        #region Factory Inner Class ----------

        [Serializable]
        public new abstract class Factory : BkEEbicsTransactableModel
        {
            /// <summary>
            /// The extra parameter only tells this private constructor apart from the protected
            /// one, which forwards to it with null.
            /// </summary>
            private Factory(UbiBaseWorld world, Type type, string name, string externalName, object dummy)
                : base(world, type, name, externalName)
            {
            }

            protected Factory(UbiBaseWorld world, Type type, string name, string externalName)
                : this(world, type, name, externalName, null)
            {
            }

            /// <summary>
            /// allows passing of additional context to the constructor method.
            /// </summary>
            public new abstract class FactoryContext : UbiBaseObject.Factory.FactoryContext
            {
                /// <summary>
                /// The user code hook runs after the base context has stored the model.
                /// </summary>
                protected FactoryContext(BkEEbicsTransactableModel model) : base(model)
                {
                    FactoryContextConstructorUserCode();
                }

                /// <summary>
                /// Allows strongly typed access to the creating model
                /// </summary>
                public new BkEEbicsTransactableModel Model
                {
                    get { return (BkEEbicsTransactableModel)base.Model; }
                }

                /// <summary>
                /// This method is called by the constructor method during object initialization.
                /// It is intended to be used to additional processing the constructor context.
                /// </summary>
                private void FactoryContextConstructorUserCode()
                {
                }
            }
        }

        #endregion
    }
}
