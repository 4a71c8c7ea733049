using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Meta.Information;
using Ubiquis.Kernel.Sql;

using System;
using System.Collections.Generic;
using System.Text;

using Eai.Shell.Model.Shared;
using Eai.Shell.Model.Main;
using Eai.Shell.Kernel;

namespace Eai.Shell.Bizlog.Shared
{
    #region EaiNotificationEMailObject

    /// <summary>
    /// A published object used to modelize EaiNotificationEMail occurrences.
    /// </summary>
    [Serializable]
    public sealed class EaiNotificationEMailObject : Eai.Shell.Bizlog.Main.EaiShellObject, Eai.Shell.Model.Shared.EaiNotificationEMail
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
        private EaiNotificationEMailObject(Eai.Shell.Model.Shared.EaiNotificationEMailModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
            // Hook for per-instance user code. It runs after the base constructor has received the
            // model and the main manager.
            ConstructorUserCode();
        }

        /// <summary>
        /// A property enabling, in read and write mode, the requested EaiNotificationEMail property SBMId.
        /// </summary>
        public System.String SBMId
        {
            get
            {
                return base.StringPropertyValue(Model.SBMIdProperty);
            }
            set
            {
                base.SetStringPropertyValue(Model.SBMIdProperty, value);
            }
        }

        /// <summary>
        /// A property enabling, in read and write mode, the requested EaiNotificationEMail property EMail.
        /// </summary>
        public System.String EMail
        {
            get
            {
                return base.StringPropertyValue(Model.EMailProperty);
            }
            set
            {
                base.SetStringPropertyValue(Model.EMailProperty, value);
            }
        }

        /// <summary>
        /// A property enabling, in read and write mode, the requested EaiNotificationEMail property Type.
        /// </summary>
        public Eai.Shell.Kernel.ServiceTypeEnum Type
        {
            get
            {
                // The stored value is cast straight to ServiceTypeEnum, so a number with no
                // matching member is returned as is rather than rejected.
                return (Eai.Shell.Kernel.ServiceTypeEnum)base.EnumPropertyValue(Model.TypeProperty);
            }
            set
            {
                base.SetEnumPropertyValue(Model.TypeProperty, value);
            }
        }

        /// <summary>
        /// A property enabling, in read and write mode, the requested EaiNotificationEMail property Persistent.
        /// </summary>
        public System.Boolean Persistent
        {
            get
            {
                return base.BooleanPropertyValue(Model.PersistentProperty);
            }
            set
            {
                base.SetBooleanPropertyValue(Model.PersistentProperty, value);
            }
        }

        /// <summary>
        /// A property enabling, in read and write mode, the requested EaiNotificationEMail property IdentifiantRattachement.
        /// </summary>
        public System.String IdentifiantRattachement
        {
            get
            {
                return base.StringPropertyValue(Model.IdentifiantRattachementProperty);
            }
            set
            {
                base.SetStringPropertyValue(Model.IdentifiantRattachementProperty, value);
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
        private new Eai.Shell.Model.Shared.EaiNotificationEMailModel Model
        {
            get
            {
                // The constructor is private, so instances come only from Factory.NewInstance,
                // which passes the Factory itself as the model. Factory derives from
                // EaiNotificationEMailModel, which is why this cast holds.
                return (Eai.Shell.Model.Shared.EaiNotificationEMailModel)base.GetFactory();
            }
        }

        /// <summary>
        /// Accessor to the object factory context through type cast.
        /// </summary>
        private new EaiNotificationEMailObject.Factory.FactoryContext FactoryContext
        {
            get
            {
                // The Factory constructor always sets Context to this nested FactoryContext, which
                // is what lets the cast hold.
                return (EaiNotificationEMailObject.Factory.FactoryContext)base.GetFactory().Context;
            }
        }


        //---------------------------------------------------
        #region Factory
        /// <summary>
        /// A factory to get access to the objects defined as TYPE in the knowledge domain.
        /// </summary>
        [Serializable]
        public sealed class Factory : Eai.Shell.Model.Shared.EaiNotificationEMailModel
        {
            // Evolution
            protected override bool DefinesUserDefinedSchemaPatch(IUbiInformation fromInfo)
            {
                // The schema patch applies only when upgrading from a bizlog meta-model version
                // below 1. This test must stay in step with the one in UserDefinedSchemaPatch.
                return fromInfo.BizlogMetaModelVersion < 1;
            }

            protected override void UserDefinedSchemaPatch(
    IUbiInformation fromInfo,
    UbiSqlConnection cnx,
    UbiCache cache,
    string tableName,
    IList<string> sqlCommands)
            {
                // Repeats the version test, so the patch adds no commands if it is called for a
                // store already at version 1 or later.
                if (fromInfo.BizlogMetaModelVersion < 1) // ici, uniquement si l'existhing est inf. a 1
                {
                    // Reads the SBMId of every existing row so that each row can be given its own
                    // InstanceId.
                    using (UbiSqlResultSet rs = cnx.ExecuteQuery(@"Select SBMID  from [" + tableName + @"]"))
                    {
                        while (rs.MoveNext())
                        {
                            String sid = rs.GetString(0);
                            // Commands are only queued in sqlCommands and not run here, so the
                            // table is not changed while the result set is still open. A fresh
                            // Guid is made for each row read and formatted by the connection's
                            // dialect. A quote in the id is doubled, so O'Neil becomes O''Neil
                            // inside the literal.
                            sqlCommands.Add(
                                @"UPDATE " +
                                tableName +
                                " SET InstanceId = " + cnx.Dialect.FormatGuid(Guid.NewGuid()) +
                                "  WHERE SBMId = '" +
                                (sid ?? string.Empty).Replace("'", "''") +
                                @"'"
                                );
                        }
                    }
                }
            }

            internal Factory(Eai.Shell.Model.Main.EaiModel model)
                : base(
                model,
                typeof(EaiNotificationEMailObject),
                "EaiNotificationEMail")
            {
                // Context must be set here because each object's FactoryContext accessor casts it
                // back to this type.
                base.Context = new EaiNotificationEMailObject.Factory.FactoryContext(this);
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
                return new EaiNotificationEMailObject(this, mainManager);
            }

            /// <summary>
            /// A context implementation for the published objects based on the EaiNotificationEMailModel.
            /// </summary>
            public sealed class FactoryContext : Eai.Shell.Bizlog.Main.EaiShellObject.Factory.FactoryContext
            {
                #region Constructor user code
                private void FactoryContextConstructorUserCode()
                {
                    // Write here user code
                }
                #endregion


                internal FactoryContext(Eai.Shell.Model.Shared.EaiNotificationEMailModel model)
                    : base(model)
                {
                    // Runs after the base context has received the model.
                    FactoryContextConstructorUserCode();
                }


                // to get access to the factory object
                /// <summary>
                /// Accessor to the object model through type cast.
                /// </summary>
                public new Eai.Shell.Model.Shared.EaiNotificationEMailModel Model
                {
                    get
                    {
                        // The model given to this context is the owning Factory, an
                        // EaiNotificationEMailModel, so the cast holds.
                        return (Eai.Shell.Model.Shared.EaiNotificationEMailModel)base.Model;
                    }
                }

            }
        }
        #endregion
    }
    #endregion
}
