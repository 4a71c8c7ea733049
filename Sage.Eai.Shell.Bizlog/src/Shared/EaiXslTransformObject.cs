using Ubiquis.Kernel.Meta;

using System;

using Eai.Shell.Model.Shared;
using Eai.Shell.Model.Main;

namespace Eai.Shell.Bizlog.Shared
{
    #region EaiXslTransformObject

    /// <summary>
    /// A published object used to modelize EaiXslTransform occurrences.
    /// </summary>
    [Serializable]
    public sealed class EaiXslTransformObject : Eai.Shell.Bizlog.Main.EaiShellObject, Eai.Shell.Model.Shared.EaiXslTransform
    {
        //---------------------------------------------------
        #region User customizable area
        //-------------------------------------
        #region Constructor user code
        // If needed, declare here static objects which need initializations or model introspection. E.g.:
        private void ConstructorUserCode() 
        {
            // Write here user code
        }
        #endregion
        //-------------------------------------
        #region Static user code
        #endregion
        //-------------------------------------
        #region Namespace user code
        #endregion
        //-------------------------------------
        #region Class user code
        #endregion
        //-------------------------------------
        #region Methods user code
        #endregion
        //-------------------------------------
        #endregion

        /// <summary>
        /// A constructor to initialize the published object using its definition and store.
        /// </summary>
        /// <param name="model">The associated object definition.</param>
        /// <param name="mainManager">The main manager keeping the world</param>
        private EaiXslTransformObject(Eai.Shell.Model.Shared.EaiXslTransformModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
            // Hook for per-instance user code. It runs after the base constructor has received the
            // model and the main manager.
            ConstructorUserCode();
        }

        /// <summary>
        /// A property enabling, in read and write mode, the requested EaiXslTransform property TransformType.
        /// </summary>
        public Eai.Shell.Model.Shared.EaiXslTransformTransformTypeEnum TransformType
        {
            get
            {
                return (Eai.Shell.Model.Shared.EaiXslTransformTransformTypeEnum)base.EnumPropertyValue(Model.TransformTypeProperty);
            }
            set
            {
                base.SetEnumPropertyValue(Model.TransformTypeProperty, value);
            }
        }

        /// <summary>
        /// A property enabling, in read and write mode, the requested EaiXslTransform property ExpirationDate.
        /// </summary>
        public Ubiquis.Kernel.DateTime.UbiDate ExpirationDate
        {
            get
            {
                return (Ubiquis.Kernel.DateTime.UbiDate)base.DatePropertyValue(Model.ExpirationDateProperty);
            }
            set
            {
                base.SetDatePropertyValue(Model.ExpirationDateProperty, value);
            }
        }

        //------------------
        // Accessors
        // This section is reserved for direct access to structural elements, for easy navigation and style checking
        // These accessors have to be used for (de-)referencing elements (properties, links, class) in the model:
        //    Model
        //    FactoryContext

        /// <summary>
        /// Accessor to the object model through type cast.
        /// </summary>
        private new Eai.Shell.Model.Shared.EaiXslTransformModel Model
        {
            get
            {
                // The constructor is private, so instances come only from Factory.NewInstance,
                // which passes the Factory itself as the model. Factory derives from
                // EaiXslTransformModel, which is why this cast holds.
                return (Eai.Shell.Model.Shared.EaiXslTransformModel)base.GetFactory();
            }
        }

        /// <summary>
        /// Accessor to the object factory context through type cast.
        /// </summary>
        private new EaiXslTransformObject.Factory.FactoryContext FactoryContext
        {
            get
            {
                // The Factory constructor always sets Context to this nested FactoryContext, which
                // is what lets the cast hold.
                return (EaiXslTransformObject.Factory.FactoryContext)base.GetFactory().Context;
            }
        }


        //---------------------------------------------------
        #region Factory
        /// <summary>
        /// A factory to get access to the objects defined as TYPE in the knowledge domain.
        /// </summary>
        [Serializable]
        public sealed class Factory : Eai.Shell.Model.Shared.EaiXslTransformModel
        {
            internal Factory(Eai.Shell.Model.Main.EaiModel model)
                : base(
                model,
                typeof(EaiXslTransformObject),
                "EaiXslTransform")
            {
                // Context must be set here because each object's FactoryContext accessor casts it
                // back to this type.
                base.Context = new EaiXslTransformObject.Factory.FactoryContext(this);
            }

            /// <summary>
            /// A method to get new instances of the described published object
            /// </summary>
            /// <param name="mainManager">The main manager keeping the world</param>
            /// <returns>A new instance of the published object</returns>
            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                // This is the only path to the private constructor, and the factory passes itself
                // as the model of the new object.
                return new EaiXslTransformObject(this, mainManager);
            }

            /// <summary>
            /// A context implementation for the published objects based on the EaiXslTransformModel.
            /// </summary>
            public sealed class FactoryContext : Eai.Shell.Bizlog.Main.EaiShellObject.Factory.FactoryContext
            {
                #region Constructor user code
                private void FactoryContextConstructorUserCode()
                {
                    // Write here user code
                }
                #endregion


                internal FactoryContext(Eai.Shell.Model.Shared.EaiXslTransformModel model)
                    : base(model)
                {
                    // Runs after the base context has received the model.
                    FactoryContextConstructorUserCode();
                }

                // to get access to the factory object
                /// <summary>
                /// Accessor to the object model through type cast.
                /// </summary>
                public new Eai.Shell.Model.Shared.EaiXslTransformModel Model
                {
                    get
                    {
                        // The model given to this context is the owning Factory, an
                        // EaiXslTransformModel, so the cast holds.
                        return (Eai.Shell.Model.Shared.EaiXslTransformModel)base.Model;
                    }
                }

            }
        }
        #endregion
    }
    #endregion
}
