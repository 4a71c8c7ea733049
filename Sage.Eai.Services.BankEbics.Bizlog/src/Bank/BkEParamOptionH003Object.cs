/*
 * Persistent business object for one H003 option parameter. It holds a name, a string value, an
 * order, three enum slots, two nullable Guid links and references to a bank and a bank service.
 * Every property reads or writes its slot through base helpers keyed by descriptors of the model,
 * and that model is the nested Factory. Objects are created only through Factory.NewInstance.
 */
using System;
using Eai.Services.BankEbics.Model.Main;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.InterfaceSignatureExterne;

namespace Eai.Services.BankEbics.Bizlog.Bank
{
    [Serializable]
    public sealed class BkEParamOptionH003Object : BkEEbicsObject, BkEParamOptionH003
    {
        // Constructeur
        private BkEParamOptionH003Object(BkEParamOptionH003Model model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
            // Empty hook that runs once the base constructor has attached the model and manager.
            ConstructorUserCode();
        }
        // Accesseurs des slots persistants
        public string Nom
        {
            get { return StringPropertyValue(Model.NomProperty); }
            set { SetStringPropertyValue(Model.NomProperty, value); }
        }

        public string Valeur
        {
            // Valeur is stored as a string whatever TypeDonnee holds; this class does no
            // conversion.
            get { return StringPropertyValue(Model.ValeurProperty); }
            set { SetStringPropertyValue(Model.ValeurProperty, value); }
        }

        public int Ordre
        {
            // Plain int slot; this class places no range or uniqueness check on Ordre.
            get { return IntPropertyValue(Model.OrdreProperty); }
            set { SetIntPropertyValue(Model.OrdreProperty, value); }
        }

        public BkETypeParamOptionH003Valeur TypeDonnee
        {
            // The base returns an untyped value that is cast to BkETypeParamOptionH003Valeur;
            // TypeInstanceExtern and StockageDonnee use the same cast with their own enum types.
            get { return (BkETypeParamOptionH003Valeur)EnumPropertyValue(Model.TypeDonneeProperty); }
            set { SetEnumPropertyValue(Model.TypeDonneeProperty, value); }
        }
        
        public Guid? InstanceIdExternBank
        {
            // InstanceIdExternBank and InstanceIdExternService are Guid? slots stored apart from
            // the Bank and ServiceBank associations; nothing here keeps them in step.
            get { return NullableGuidPropertyValue (Model.InstanceIdExternBankProperty); }
            set { SetGuidPropertyValue (Model.InstanceIdExternBankProperty, value); }
        }
        
        public BkETypeParamOptionH003Relation TypeInstanceExtern
        {
            get { return (BkETypeParamOptionH003Relation)EnumPropertyValue(Model.TypeInstanceExternProperty); }
            set { SetEnumPropertyValue(Model.TypeInstanceExternProperty, value); }
        }
        
        public Guid? InstanceIdExternService
        {
            get { return NullableGuidPropertyValue (Model.InstanceIdExternServiceProperty); }
            set { SetGuidPropertyValue (Model.InstanceIdExternServiceProperty, value); }
        }

        public BkETypeParamOptionH003Reference StockageDonnee
        {
            get { return (BkETypeParamOptionH003Reference)EnumPropertyValue(Model.StockageDonneeProperty); }
            set { SetEnumPropertyValue(Model.StockageDonneeProperty, value); }
        }

        // Accesseurs des associations persistantes
        public BkEBankEbics Bank
        {
            // Association slot read through GetPropertyValue and cast to BkEBankEbics; ServiceBank
            // works the same way with BkEServiceBank.
            get { return (BkEBankEbics)GetPropertyValue(Model.BankProperty); }
            set { SetPropertyValue(Model.BankProperty, value); }
        }

        public BkEServiceBank ServiceBank
        {
            get { return (BkEServiceBank)GetPropertyValue(Model.ServiceBankProperty); }
            set { SetPropertyValue(Model.ServiceBankProperty, value); }
        }

        // Association du templateModel
        private BkEParamOptionH003Model Model
        {
            // Valid because Factory derives from BkEParamOptionH003Model and is the factory passed
            // to the constructor.
            get { return (BkEParamOptionH003Model)GetFactory(); }
        }
        // Association de la factoryContext
        private BkEParamOptionH003Object.Factory.FactoryContext FactoryContext
        {
            get { return (BkEParamOptionH003Object.Factory.FactoryContext)GetFactory().Context; }
        }
        // Zone de fin du constructeur
        private void ConstructorUserCode()
        {
        }

        /// <summary>
        /// Read-only alias of the base InstanceId, so it carries the same identity the framework
        /// assigns to the object.
        /// </summary>
        public Guid ClefPrimaire{ get { return InstanceId; } }
            
        // Classe Factory
        [Serializable]
        public sealed class Factory : BkEParamOptionH003Model
        {
            // Constructeur interne
            internal Factory(BkEModel model) :
                base(model, typeof(BkEParamOptionH003Object), "BkEParamOptionH003")
            {
                // Builds the context around this factory, so both the object's FactoryContext cast
                // and the context's Model cast hold.
                Context = new FactoryContext(this);
            }
            // Crée une instance de l'objet
            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                // The only call site of the private constructor.
                return new BkEParamOptionH003Object(this, mainManager);
            }
            // Sous-classe FactoryContext
            public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext
            {
                // Constructeur interne
                internal FactoryContext(BkEParamOptionH003Model model) : base(model)
                {
                    FactoryContextConstructorUserCode();
                }
                // Accesseur de la classe d'association templateModel
                public new BkEParamOptionH003Model Model
                {
                    // Narrows the base Model; valid because the context is only constructed with a
                    // BkEParamOptionH003Model.
                    get { return (BkEParamOptionH003Model)base.Model; }
                }
                // Zone de fin du constructeur interne
                private void FactoryContextConstructorUserCode()
                {
                }
            }
        }
        
        
    }
}
