/*
 * Persistent business object for one signature record. It holds a transfer identifier, signature
 * text, type, user id, serial number, issuer, a real-certificate flag, a checksum, a signer Guid,
 * and links to a signer and a connection history entry. The class declares no fields of its own:
 * each accessor goes to the base class with a descriptor from the model. That model is the nested
 * Factory, which is the only creator of instances.
 */
using System;
using Eai.Services.BankEbics.Model.Main;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Bizlog.Main;

namespace Eai.Services.BankEbics.Bizlog.Bank
{
    [Serializable]
    public sealed class BkESignatureObject : BkEEbicsObject, BkESignature
    {
        // Constructeur
        private BkESignatureObject(BkESignatureModel model, UbiMainManager mainManager)
            : base(model, mainManager)
        {
            // Empty hook that runs after the base constructor has attached the model and manager.
            ConstructorUserCode();
        }
        // Accesseurs des slots persistants
        public Guid? IdentifiantTransfert
        {
            // Guid? slot read and written through the base helpers; IdSignataire follows the same
            // pattern.
            get { return NullableGuidPropertyValue(Model.IdentifiantTransfertProperty); }
            set { SetGuidPropertyValue(Model.IdentifiantTransfertProperty, value); }
        }

        public string FileSignature
        {
            // The signature is held as a string; this class does not check it against Checksum.
            get { return StringPropertyValue(Model.FileSignatureProperty); }
            set { SetStringPropertyValue(Model.FileSignatureProperty, value); }
        }

        public string Type
        {
            get { return StringPropertyValue(Model.TypeProperty); }
            set { SetStringPropertyValue(Model.TypeProperty, value); }
        }

        public string UserID
        {
            get { return StringPropertyValue(Model.UserIDProperty); }
            set { SetStringPropertyValue(Model.UserIDProperty, value); }
        }

        public string SerialNumber
        {
            // SerialNumber and Issuer are independent strings; nothing here ties them to a
            // certificate or to each other.
            get { return StringPropertyValue(Model.SerialNumberProperty); }
            set { SetStringPropertyValue(Model.SerialNumberProperty, value); }
        }

        public string Issuer
        {
            get { return StringPropertyValue(Model.IssuerProperty); }
            set { SetStringPropertyValue(Model.IssuerProperty, value); }
        }

        public bool IsSignWithRealCertificat
        {
            // Boolean slot read through BooleanPropertyValue; this class does not derive it from
            // the other fields.
            get { return BooleanPropertyValue(Model.IsSignWithRealCertificatProperty); }
            set { SetBooleanPropertyValue(Model.IsSignWithRealCertificatProperty, value); }
        }

        public string Checksum
        {
            get { return StringPropertyValue(Model.ChecksumProperty); }
            set { SetStringPropertyValue(Model.ChecksumProperty, value); }
        }
        
        public Guid? IdSignataire
        {
            // Stored apart from the Signataire association below; neither accessor updates the
            // other.
            get { return NullableGuidPropertyValue(Model.IdSignataireProperty); }
            set { SetGuidPropertyValue(Model.IdSignataireProperty, value); }
        }

        // Accesseurs des associations persistantes
        public BkESignataire Signataire
        {
            // Association read through GetPropertyValue and cast to BkESignataire; the value set
            // is stored as given.
            get { return (BkESignataire)GetPropertyValue(Model.SignataireProperty); }
            set { SetPropertyValue(Model.SignataireProperty, value); }
        }
        public BkEHistoriqueConnexion HistoriqueConnexion
        {
            // Same association pattern, cast to BkEHistoriqueConnexion.
            get { return (BkEHistoriqueConnexion)GetPropertyValue(Model.HistoriqueConnexionProperty); }
            set { SetPropertyValue(Model.HistoriqueConnexionProperty, value); }
        }
        // Association du templateModel
        private BkESignatureModel Model
        {
            // Valid because Factory derives from BkESignatureModel and is the factory given to the
            // constructor.
            get { return (BkESignatureModel)GetFactory(); }
        }
        // Association de la factoryContext
        private BkESignatureObject.Factory.FactoryContext FactoryContext
        {
            // Holds because the Factory constructor assigns a FactoryContext to Context.
            get { return (BkESignatureObject.Factory.FactoryContext)GetFactory().Context; }
        }
        // Zone de fin du constructeur
        private void ConstructorUserCode()
        {
        }
        
        /// <summary>
        /// Read-only alias of the base InstanceId, exposing the framework-assigned identity as the
        /// record's key.
        /// </summary>
        public Guid ClefPrimaire{ get { return InstanceId; } }
            
        // Classe Factory
        [Serializable]
        public sealed class Factory : BkESignatureModel
        {
            // Constructeur interne
            internal Factory(BkEModel model) :
                base(model, typeof(BkESignatureObject), "BkESignature")
            {
                // The context is built with this factory as its model, which FactoryContext.Model
                // casts back.
                Context = new FactoryContext(this);
            }
            // Crée une instance de l'objet
            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
            {
                // The only way to reach the private constructor.
                return new BkESignatureObject(this, mainManager);
            }
            // Sous-classe FactoryContext
            public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext
            {
                // Constructeur interne
                internal FactoryContext(BkESignatureModel model) : base(model)
                {
                    FactoryContextConstructorUserCode();
                }
                // Accesseur de la classe d'association templateModel
                public new BkESignatureModel Model
                {
                    // Narrows the base Model; the cast holds because the context is only created
                    // with a BkESignatureModel.
                    get { return (BkESignatureModel)base.Model; }
                }
                // Zone de fin du constructeur interne
                private void FactoryContextConstructorUserCode()
                {
                }
            }
        }
        
        
    }
}
