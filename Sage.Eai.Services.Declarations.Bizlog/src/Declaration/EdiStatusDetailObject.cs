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
    /// Bizlog object implementation for the entity <code>EdiStatusDetail</code>: the status of a declaration for one recipient, facility and period.
    /// </summary>
    [Serializable]
    public sealed class EdiStatusDetailObject : EdiDeclObject, EdiStatusDetail
    {
        /// <summary>
        /// Private constructor. Instances are created only through Factory.NewInstance, which passes the Factory itself
        /// as the model.
        /// </summary>
        private EdiStatusDetailObject(EdiStatusDetailModel model, UbiMainManager mainManager) : base(model, mainManager)
        {
        }

        /// <summary>
        /// Gets or sets the <code>SBMId</code> property for this object.
        /// </summary>
        public string SBMId
        {
            get
            {
                return this.StringPropertyValue(this.Model.SBMIdProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.SBMIdProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Declaration</code> property for this object.
        /// </summary>
        public EdiDeclaration Declaration
        {
            get
            {
                return (EdiDeclaration)this.GetPropertyValue(this.Model.DeclarationProperty);
            }
            set
            {
                this.SetPropertyValue(this.Model.DeclarationProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>DeclarationSBMId</code> property for this object.
        /// </summary>
        public string DeclarationSBMId
        {
            get
            {
                return this.StringPropertyValue(this.Model.DeclarationSBMIdProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.DeclarationSBMIdProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>DeclarationId</code> property for this object.
        /// </summary>
        public string DeclarationId
        {
            get
            {
                return this.StringPropertyValue(this.Model.DeclarationIdProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.DeclarationIdProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>TaxDebtorId</code> property for this object.
        /// </summary>
        public string TaxDebtorId
        {
            get
            {
                return this.StringPropertyValue(this.Model.TaxDebtorIdProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.TaxDebtorIdProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>TaxDebtorName</code> property for this object.
        /// </summary>
        public string TaxDebtorName
        {
            get
            {
                return this.StringPropertyValue(this.Model.TaxDebtorNameProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.TaxDebtorNameProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>RecipientId</code> property for this object.
        /// </summary>
        public string RecipientId
        {
            get
            {
                return this.StringPropertyValue(this.Model.RecipientIdProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.RecipientIdProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>RecipientName</code> property for this object.
        /// </summary>
        public string RecipientName
        {
            get
            {
                return this.StringPropertyValue(this.Model.RecipientNameProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.RecipientNameProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>FacilityId</code> property for this object.
        /// </summary>
        public string FacilityId
        {
            get
            {
                return this.StringPropertyValue(this.Model.FacilityIdProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.FacilityIdProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>FacilityName</code> property for this object.
        /// </summary>
        public string FacilityName
        {
            get
            {
                return this.StringPropertyValue(this.Model.FacilityNameProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.FacilityNameProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>PeriodBegin</code> property for this object.
        /// </summary>
        public UbiDate PeriodBegin
        {
            get
            {
                return this.DatePropertyValue(this.Model.PeriodBeginProperty);
            }
            set
            {
                this.SetDatePropertyValue(this.Model.PeriodBeginProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>PeriodEnd</code> property for this object.
        /// </summary>
        public UbiDate PeriodEnd
        {
            get
            {
                return this.DatePropertyValue(this.Model.PeriodEndProperty);
            }
            set
            {
                this.SetDatePropertyValue(this.Model.PeriodEndProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Periodicite</code> property for this object.
        /// </summary>
        public int Periodicite
        {
            get
            {
                return this.IntPropertyValue(this.Model.PeriodiciteProperty);
            }
            set
            {
                this.SetIntPropertyValue(this.Model.PeriodiciteProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Status</code> property for this object.
        /// </summary>
        public DeclarationBizlogStatusEnum Status
        {
            get
            {
                return (DeclarationBizlogStatusEnum)this.EnumPropertyValue(this.Model.StatusProperty);
            }
            set
            {
                this.SetEnumPropertyValue(this.Model.StatusProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>StatusName</code> property for this object.
        /// </summary>
        public string StatusName
        {
            get
            {
                return this.StringPropertyValue(this.Model.StatusNameProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.StatusNameProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>StatusId</code> property for this object.
        /// </summary>
        public string StatusId
        {
            get
            {
                return this.StringPropertyValue(this.Model.StatusIdProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.StatusIdProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>IsFinalStatus</code> property for this object.
        /// </summary>
        public bool IsFinalStatus
        {
            get
            {
                return this.BooleanPropertyValue(this.Model.IsFinalStatusProperty);
            }
            set
            {
                this.SetBooleanPropertyValue(this.Model.IsFinalStatusProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>IsLinked</code> property for this object.
        /// </summary>
        public bool IsLinked
        {
            get
            {
                return this.BooleanPropertyValue(this.Model.IsLinkedProperty);
            }
            set
            {
                this.SetBooleanPropertyValue(this.Model.IsLinkedProperty, value);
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
        /// <summary>
        /// Gets or sets the <code>TypeDocument</code> property for this object.
        /// </summary>
        public string TypeDocument
        {
            get
            {
                return this.StringPropertyValue(this.Model.TypeDocumentProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.TypeDocumentProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Montant</code> property for this object.
        /// </summary>
        public string Montant
        {
            get
            {
                return this.StringPropertyValue(this.Model.MontantProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.MontantProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>NIR</code> property for this object.
        /// </summary>
        public string NIR
        {
            get
            {
                return this.StringPropertyValue(this.Model.NIRProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.NIRProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Matricule</code> property for this object.
        /// </summary>
        public string Matricule
        {
            get
            {
                return this.StringPropertyValue(this.Model.MatriculeProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.MatriculeProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>DateArret</code> property for this object.
        /// </summary>
        public UbiDate DateArret
        {
            get
            {
                return this.DatePropertyValue(this.Model.DateArretProperty);
            }
            set
            {
                this.SetDatePropertyValue(this.Model.DateArretProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Salaried</code> property for this object.
        /// </summary>
        public string Salaried
        {
            get
            {
                return this.StringPropertyValue(this.Model.SalariedProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.SalariedProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Motif</code> property for this object.
        /// </summary>
        public string Motif
        {
            get
            {
                return this.StringPropertyValue(this.Model.MotifProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.MotifProperty, value);
            }
        }
        /// <summary>
        /// Gets or sets the <code>Entreprise</code> property for this object.
        /// </summary>
        public string Entreprise
        {
            get
            {
                return this.StringPropertyValue(this.Model.EntrepriseProperty);
            }
            set
            {
                this.SetStringPropertyValue(this.Model.EntrepriseProperty, value);
            }
        }
        private EdiStatusDetailModel Model
        {
            get
            {
                return ((EdiStatusDetailModel)(this.GetFactory()));
            }
        }
        /// <summary>
        /// Bizlog object factory for the entity <code>EdiStatusDetail</code>.
        /// </summary>
        [Serializable]
        public sealed class Factory : EdiStatusDetailModel
        {
            internal Factory(EdiModel model) :
                    base(((UbiBaseWorld)(model)), typeof(EdiStatusDetailObject), "EdiStatusDetail")
            {
                this.Context = new EdiStatusDetailObject.Factory.FactoryContext(this);
            }
            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                return new EdiStatusDetailObject(this, mainManager);
            }
            /// <summary>
            /// The factory context for the entity <code>EdiStatusDetail</code>.
            /// </summary>
            public sealed class FactoryContext : EdiDeclObject.Factory.FactoryContext
            {
                internal FactoryContext(EdiStatusDetailModel model) :
                        base(model)
                {
                }
                public new EdiStatusDetailModel Model
                {
                    get
                    {
                        return ((EdiStatusDetailModel)(base.Model));
                    }
                }
            }
        }
    }
}
