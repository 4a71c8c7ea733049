/*
 * Persistent business object holding three nullable Guid slots: CertificatChifrementE002,
 * CertificatSignatureA005 and CertificatAuthentificationX002. The nested Factory is also the
 * model. It is the only creator of instances, and each accessor reads or writes its slot through
 * base helpers keyed by the descriptors that model exposes.
 */
using System;
using Eai.Services.BankEbics.Model.Main;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Bizlog.Main;

namespace Eai.Services.BankEbics.Bizlog.Bank {
    [Serializable]
    public sealed class BkEBanckConfigurationObject : BkEEbicsObject, BkEBanckConfiguration {
        // Constructeur
        private BkEBanckConfigurationObject(BkEBanckConfigurationModel model, UbiMainManager mainManager)
            : base(model, mainManager) {
                // Empty hook that runs after the base constructor has bound the object to its
                // model and manager.
                ConstructorUserCode ();
        }
        // Accesseurs des slots persistants
        public Guid? CertificatChifrementE002 {
            // Reads the slot as Guid? through the base helper, keyed by the descriptor from Model;
            // the other two slots follow the same pattern.
            get { return NullableGuidPropertyValue (Model.CertificatChifrementE002Property); }
            set { SetGuidPropertyValue (Model.CertificatChifrementE002Property, value); }
        }
        
        public Guid? CertificatSignatureA005 {
            get { return NullableGuidPropertyValue (Model.CertificatSignatureA005Property); }
            set { SetGuidPropertyValue (Model.CertificatSignatureA005Property, value); }
        }
        
        public Guid? CertificatAuthentificationX002 {
            get { return NullableGuidPropertyValue (Model.CertificatAuthentificationX002Property); }
            set { SetGuidPropertyValue (Model.CertificatAuthentificationX002Property, value); }
        }
        
        // Association du templateModel
        private BkEBanckConfigurationModel Model {
            // The factory handed to the constructor is a Factory, which derives from
            // BkEBanckConfigurationModel, so this cast returns that factory typed as the model.
            get { return (BkEBanckConfigurationModel) GetFactory (); }
        }
        // Association de la factoryContext
        private BkEBanckConfigurationObject.Factory.FactoryContext FactoryContext {
            // The cast holds because the Factory constructor assigns a FactoryContext to Context.
            get { return (BkEBanckConfigurationObject.Factory.FactoryContext) GetFactory ().Context; }
        }
        // Zone de fin du constructeur
        private void ConstructorUserCode () {
        }
        // Classe Factory
        [Serializable]
        public sealed class Factory : BkEBanckConfigurationModel {
            // Constructeur interne
            internal Factory (BkEModel model) :
                base (model, typeof (BkEBanckConfigurationObject), "BkEBanckConfiguration") {
                    // The context receives this factory as its model, which is what
                    // FactoryContext.Model later casts back.
                    Context = new FactoryContext (this);
            }
            // Crée une instance de l'objet
            public override UbiBaseObject NewInstance (UbiMainManager mainManager) {
                // The constructor is private, so this is the only way to create the object.
                return new BkEBanckConfigurationObject (this, mainManager);
            }
            // Sous-classe FactoryContext
            public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext {
                // Constructeur interne
                internal FactoryContext (BkEBanckConfigurationModel model) : base (model) {
                    FactoryContextConstructorUserCode ();
                }
                // Accesseur de la classe d'association templateModel
                public new BkEBanckConfigurationModel Model {
                    // Hides the base Model with the narrower type; the cast holds because the
                    // context is only built with a BkEBanckConfigurationModel.
                    get { return (BkEBanckConfigurationModel) base.Model; }
                }
                // Zone de fin du constructeur interne
                private void FactoryContextConstructorUserCode () {
                }
            }
        }
    }
}
