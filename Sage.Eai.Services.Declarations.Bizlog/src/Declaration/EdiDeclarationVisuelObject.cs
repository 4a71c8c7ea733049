using System;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Declarations.Bizlog.Declaration
{
    /// <summary>
    /// Bizlog object implementation for the entity <code>EdiDeclarationVisuel</code>: how a group of declarations is shown.
    /// </summary>
    [Serializable]
    public sealed class EdiDeclarationVisuelObject : EdiDeclObject, EdiDeclarationVisuel
    {
        /// <summary>
        /// Private constructor. Instances are created only through Factory.NewInstance, which passes the Factory itself
        /// as the model.
        /// </summary>
        private EdiDeclarationVisuelObject(EdiDeclarationVisuelModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        /// <summary>
        /// Gets or sets the <code>SBMid</code> property for this object.
        /// </summary>
        public string SBMid
        {
            get
            {
                return this.StringPropertyValue(this.Model.SBMidProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.SBMidProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Label</code> property for this object.
        /// </summary>
        public string Label
        {
            get
            {
                return this.StringPropertyValue(this.Model.LabelProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.LabelProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>IsExpanded</code> property for this object.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.BooleanPropertyValue(this.Model.IsExpandedProperty);
            }
            set
            {
                this.SetBooleanPropertyValue(this.Model.IsExpandedProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>LastModificationStamp</code> property for this object.
        /// </summary>
        public UbiTimestamp LastModificationStamp
        {
            get
            {
                return this.TimestampPropertyValue(this.Model.LastModificationStampProperty);
            }
            set
            {
                this.SetTimestampPropertyValue(this.Model.LastModificationStampProperty, value);
            }
        }
        private EdiDeclarationVisuelModel Model
        {
            get
            {
                return ((EdiDeclarationVisuelModel)(this.GetFactory()));
            }
        }
        /// <summary>
        /// Bizlog object factory for the entity <code>EdiDeclarationVisuel</code>.
        /// </summary>
        [Serializable]
        public sealed class Factory : EdiDeclarationVisuelModel
        {
            internal Factory(EdiModel model) :
                    base(((UbiBaseWorld)(model)), typeof(EdiDeclarationVisuelObject), "EdiDeclarationVisuel")
            {
                this.Context = new EdiDeclarationVisuelObject.Factory.FactoryContext(this);
            }
            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new EdiDeclarationVisuelObject(this, mainManager);
            }
            /// <summary>
            /// The factory context for the entity <code>EdiDeclarationVisuel</code>.
            /// </summary>
            public sealed class FactoryContext : EdiDeclObject.Factory.FactoryContext
            {
                internal FactoryContext(EdiDeclarationVisuelModel model) :
                        base(model)
                {
                }
                public new EdiDeclarationVisuelModel Model
                {
                    get
                    {
                        return ((EdiDeclarationVisuelModel)(base.Model));
                    }
                }
            }
        }
    }
}
