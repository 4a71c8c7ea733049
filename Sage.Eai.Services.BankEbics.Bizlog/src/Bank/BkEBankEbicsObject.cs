/*
 * Wraps one EBICS bank record as a persistent object whose properties read and write through
 * descriptors on its model, and adds the business operations that change that record. A nested
 * factory builds instances for the model layer, and each instance reaches its model and factory
 * context through GetFactory. Every mutating operation opens an UbiTransactionScope on the main
 * manager, assigns properties inside it, and then passes the scope to the bank manager's
 * ValidateTransactionScope. How that result becomes each method's return value differs from method
 * to method and is noted at each one. Lookups into related services, H003 options and signatory
 * links go through indexes on the world's bank model.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Ubiquis.Kernel;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;


using Eai.Services.BankEbics.Model.Bank;

using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.Model.Main;




namespace Eai.Services.BankEbics.Bizlog.Bank {
  [Serializable]
  sealed public class BkEBankEbicsObject : Main.BkEEbicsObject, Eai.Services.BankEbics.Model.Bank.BkEBankEbics {
    /// <summary>
    /// Meta model for this entity. It passes the parent model, this class's type and the name
    /// "BkEBankEbics" to its base, and it creates new instances bound to itself.
    /// </summary>
    [Serializable]
    public sealed class Factory : Eai.Services.BankEbics.Model.Bank.BkEBankEbicsModel {
      #region Construction
      /// <summary>
      /// The context is created after the base constructor has run and receives this factory as its
      /// model. Instances later reach it through GetFactory().Context.
      /// </summary>
      internal Factory (Eai.Services.BankEbics.Model.Main.BkEModel model) : base (model, typeof (BkEBankEbicsObject), "BkEBankEbics") {
        Context = new FactoryContext (this);
      }
      #endregion
      #region UbiMetaModel
      /// <summary>
      /// Because the constructor below is private, this nested factory is the path shown for
      /// creating instances; each one is bound to this factory and the given main manager.
      /// </summary>
      public override UbiBaseObject NewInstance (UbiMainManager mainManager) {
        var instance = new BkEBankEbicsObject (this, mainManager);
        return instance;
      }

      #endregion
      /// <summary>
      /// Its Model property narrows the base model to BkEBankEbicsModel by a cast, which holds
      /// because the constructor accepts only that type.
      /// </summary>
      public sealed class FactoryContext : Eai.Services.BankEbics.Bizlog.Main.BkEEbicsObject.Factory.FactoryContext {
        #region Construction
        /// <summary>
        /// Crée le contexte de la fabrique.
        /// </summary>
        internal FactoryContext (Eai.Services.BankEbics.Model.Bank.BkEBankEbicsModel model) : base (model) {
          FactoryContextConstructorUserCode ();
        }
        #endregion        
        #region Properties
        public new Eai.Services.BankEbics.Model.Bank.BkEBankEbicsModel Model { get { return (Eai.Services.BankEbics.Model.Bank.BkEBankEbicsModel)base.Model; } }
        #endregion
        #region User Code
        private void FactoryContextConstructorUserCode () { }
        #endregion  
      }
    }
    #region Construction
    /// <summary>
    /// Private, so outside code obtains instances through Factory.NewInstance.
    /// </summary>
    private BkEBankEbicsObject (Eai.Services.BankEbics.Model.Bank.BkEBankEbicsModel model, UbiMainManager mainManager) : base (model, mainManager) {
      ConstructorUserCode ();
    }
    #endregion
    #region Properties

    /// <summary>
    /// The simple properties below keep no fields. Getters and setters delegate to the base class,
    /// keyed by the matching descriptor on Model, so the descriptor is what decides which value is
    /// read or written.
    /// </summary>
    public System.String Nom {
      get { return StringPropertyValue (Model.NomProperty); }
      set { SetStringPropertyValue (Model.NomProperty, value); }
    }
    public System.String CodeBank {
      get { return StringPropertyValue (Model.CodeBankProperty); }
      set { SetStringPropertyValue (Model.CodeBankProperty, value); }
    }
    public System.String ContactBank {
      get { return StringPropertyValue (Model.ContactBankProperty); }
      set { SetStringPropertyValue (Model.ContactBankProperty, value); }
    }
    public Eai.Services.BankEbics.Model.Bank.BkEBankState StatusBank {
      get { return (Eai.Services.BankEbics.Model.Bank.BkEBankState)EnumPropertyValue (Model.StatusBankProperty); }
      set { SetEnumPropertyValue (Model.StatusBankProperty, value); }
    }
    public System.String UrlBank {
      get { return StringPropertyValue (Model.UrlBankProperty); }
      set { SetStringPropertyValue (Model.UrlBankProperty, value); }
    }
    public System.String HostID {
      get { return StringPropertyValue (Model.HostIDProperty); }
      set { SetStringPropertyValue (Model.HostIDProperty, value); }
    }
    public System.String UserID {
      get { return StringPropertyValue (Model.UserIDProperty); }
      set { SetStringPropertyValue (Model.UserIDProperty, value); }
    }
    public System.String PartnerID {
      get { return StringPropertyValue (Model.PartnerIDProperty); }
      set { SetStringPropertyValue (Model.PartnerIDProperty, value); }
    }
    /// <summary>
    /// UpdateBankData writes Guid.Empty here, not null, when its certifE002 argument is null. The
    /// same holds for CertifX002, CertifA005, CertifBankE002 and CertifBankX002 with their matching
    /// arguments.
    /// </summary>
    public System.Guid? CertifE002 {
      get { return NullableGuidPropertyValue (Model.CertifE002Property); }
      set { SetGuidPropertyValue (Model.CertifE002Property, value); }
    }
    public System.Guid? CertifX002 {
      get { return NullableGuidPropertyValue (Model.CertifX002Property); }
      set { SetGuidPropertyValue (Model.CertifX002Property, value); }
    }
    public System.Guid? CertifBankE002 {
      get { return NullableGuidPropertyValue (Model.CertifBankE002Property); }
      set { SetGuidPropertyValue (Model.CertifBankE002Property, value); }
    }
    public System.Guid? CertifA005 {
      get { return NullableGuidPropertyValue (Model.CertifA005Property); }
      set { SetGuidPropertyValue (Model.CertifA005Property, value); }
    }
    public System.String OrderIDINI {
      get { return StringPropertyValue (Model.OrderIDINIProperty); }
      set { SetStringPropertyValue (Model.OrderIDINIProperty, value); }
    }
    public System.String OrderIDHIA {
      get { return StringPropertyValue (Model.OrderIDHIAProperty); }
      set { SetStringPropertyValue (Model.OrderIDHIAProperty, value); }
    }
    public System.String OrderIDHPB {
      get { return StringPropertyValue (Model.OrderIDHPBProperty); }
      set { SetStringPropertyValue (Model.OrderIDHPBProperty, value); }
    }
    public Ubiquis.Kernel.DateTime.UbiTimestamp DateINI {
      get { return TimestampPropertyValue (Model.DateINIProperty); }
      set { SetTimestampPropertyValue (Model.DateINIProperty, value); }
    }
    public Ubiquis.Kernel.DateTime.UbiTimestamp DateHIA {
      get { return TimestampPropertyValue (Model.DateHIAProperty); }
      set { SetTimestampPropertyValue (Model.DateHIAProperty, value); }
    }
    /// <summary>
    /// Read-only and computed on each read; it maps StatusBank to a localized label, see
    /// StatusLabelBankImplementation.
    /// </summary>
    public System.String StatusLabelBank { get { return StatusLabelBankImplementation; } }
    /// <summary>
    /// <para>Identifiant X509 du certificat de signature x002 de la banque.</para>
    /// </summary>
    public System.Guid? CertifBankX002 {
      get { return NullableGuidPropertyValue (Model.CertifBankX002Property); }
      set { SetGuidPropertyValue (Model.CertifBankX002Property, value); }
    }
    public System.String OrderID {
      get { return StringPropertyValue (Model.OrderIDProperty); }
      set { SetStringPropertyValue (Model.OrderIDProperty, value); }
    }
    public System.Guid? CertifBankSsl {
      get { return NullableGuidPropertyValue (Model.CertifBankSslProperty); }
      set { SetGuidPropertyValue (Model.CertifBankSslProperty, value); }
    }
    public System.String LibelleInitialisation {
      get { return StringPropertyValue (Model.LibelleInitialisationProperty); }
      set { SetStringPropertyValue (Model.LibelleInitialisationProperty, value); }
    }
    public System.Boolean RsaKey {
      get { return BooleanPropertyValue (Model.RsaKeyProperty); }
      set { SetBooleanPropertyValue (Model.RsaKeyProperty, value); }
    }
    public System.String PSR {
      get { return StringPropertyValue (Model.PSRProperty); }
      set { SetStringPropertyValue (Model.PSRProperty, value); }
    }
    public System.String LastError {
      get { return StringPropertyValue (Model.LastErrorProperty); }
      set { SetStringPropertyValue (Model.LastErrorProperty, value); }
    }
    public System.String CountryCode {
      get { return StringPropertyValue (Model.CountryCodeProperty); }
      set { SetStringPropertyValue (Model.CountryCodeProperty, value); }
    }
    public System.Boolean UseSSL3 {
      get { return BooleanPropertyValue (Model.UseSSL3Property); }
      set { SetBooleanPropertyValue (Model.UseSSL3Property, value); }
    }
    /// <summary>
    /// <para>Nom du fichier d'export du certificat de la banque avec la signature d'un fichier externe.</para>
    /// </summary>
    public System.String CertificatA005File {
      get { return StringPropertyValue (Model.CertificatA005FileProperty); }
      set { SetStringPropertyValue (Model.CertificatA005FileProperty, value); }
    }
    public System.Boolean SignatureExterne {
      get { return BooleanPropertyValue (Model.SignatureExterneProperty); }
      set { SetBooleanPropertyValue (Model.SignatureExterneProperty, value); }
    }


    /// <summary>
    /// Computed on every read from the current certificates and identity fields; nothing is cached.
    /// </summary>
    public System.Boolean IsBankDataOkForInitialisation { get { return IsBankDataOkForInitialisationImplementation; } }
    /// <summary>
    /// Reference properties like this one cast the result of GetPropertyValue to BkECertificatX509.
    /// IsBankDataOkForInitialisation treats a null result here as a missing certificate.
    /// </summary>
    public Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertificatX509_E002 { 
      get { return (Eai.Services.BankEbics.Model.Bank.BkECertificatX509)GetPropertyValue (Model.CertificatX509_E002Property); }
      set { SetPropertyValue (Model.CertificatX509_E002Property, value); }
    }
    public Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertificatX509_X002 { 
      get { return (Eai.Services.BankEbics.Model.Bank.BkECertificatX509)GetPropertyValue (Model.CertificatX509_X002Property); }
      set { SetPropertyValue (Model.CertificatX509_X002Property, value); }
    }
    /// <summary>
    /// Collection read from the ServiceBank descriptor; GetServiceByName scans it in order.
    /// </summary>
    public Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank> ServiceBank { 
      get { return (Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank>)CollectionPropertyValue (Model.ServiceBankProperty); }
    }
    /// <summary>
    /// Returns the first entry of the service model's LienBanqueIndex for the given identifier
    /// within this object's main manager. The key is the argument, not this bank's InstanceId.
    /// </summary>
    public Eai.Services.BankEbics.Model.Bank.BkEServiceBank GetFromServiceBank (System.Guid identifiantBanque) { return (Eai.Services.BankEbics.Model.Bank.BkEServiceBank)World.BankModel.ServiceBankModel.LienBanqueIndex.GetFirstThat (MainManagerObject, identifiantBanque); }
    public Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertificatX509BankE002 { 
      get { return (Eai.Services.BankEbics.Model.Bank.BkECertificatX509)GetPropertyValue (Model.CertificatX509BankE002Property); }
      set { SetPropertyValue (Model.CertificatX509BankE002Property, value); }
    }
    public Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertificatX509_A005 { 
      get { return (Eai.Services.BankEbics.Model.Bank.BkECertificatX509)GetPropertyValue (Model.CertificatX509_A005Property); }
      set { SetPropertyValue (Model.CertificatX509_A005Property, value); }
    }
    public Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertificatX509BankX002 { 
      get { return (Eai.Services.BankEbics.Model.Bank.BkECertificatX509)GetPropertyValue (Model.CertificatX509BankX002Property); }
      set { SetPropertyValue (Model.CertificatX509BankX002Property, value); }
    }
    public Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertificatX509_BankSSL { 
      get { return (Eai.Services.BankEbics.Model.Bank.BkECertificatX509)GetPropertyValue (Model.CertificatX509_BankSSLProperty); }
      set { SetPropertyValue (Model.CertificatX509_BankSSLProperty, value); }
    }
    public Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003> ParamOptionH003 { 
      get { return (Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003>)CollectionPropertyValue (Model.ParamOptionH003Property); }
    }
    /// <summary>
    /// Same pattern over ParamH003VersBankIndex; a null key is passed to the index unchanged.
    /// </summary>
    public Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003 GetFromParamOptionH003 (System.Guid? instanceIdExternBank) { return (Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003)World.BankModel.ParamOptionH003Model.ParamH003VersBankIndex.GetFirstThat (MainManagerObject, instanceIdExternBank); }
    /// <summary>
    ///   Contenu de la collection Signataire.
    /// </summary>
    public Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkESignataire> Signataire { 
      // Signatories are reached indirectly through the link objects stored under LinksProperty,
      // the same links that AddSignataire creates and GetFromLinks looks up.
      get { return (Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkESignataire>)GetIndirectCollection (Model.LinksProperty, false); }
    }
    /// <summary>
    ///   Ajout d'un objet Signataire.
    /// </summary>
    public Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink AddSignataire (Eai.Services.BankEbics.Model.Bank.BkESignataire signataire) {
      // Creates a link through the bank manager and fills both ends with instance ids. signataire
      // must be non-null because its InstanceId is read. Unlike the update methods, this method
      // opens and validates no transaction scope itself.
      var link = MainManager.BankManager.CreateBankEbicsToSignataireLink ();
      link.SourceBankEbicsInstanceId = InstanceId;
      link.TargetSignataireInstanceId = signataire.InstanceId;
      return link;
    }
    /// <summary>
    ///   Contenu de la collection Links.
    /// </summary>
    public Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink> Links {
      get { return (Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink>) CollectionPropertyValue (Model.LinksProperty); }
    }
    /// <summary>
    ///   Accès à un lien par sa clé secondaire.
    /// </summary>
    public Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink GetFromLinks (
                  System.Guid targetSignataireInstanceId) {
      // Finds the link by the composite secondary key made of this bank's InstanceId and the
      // target signatory id, returning the first match.
      return (Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink)World.BankModel.BankEbicsToSignataireLinkModel.SecondaryKey.GetFirstThat (MainManagerObject, InstanceId, targetSignataireInstanceId);
    }

    /// <summary>
    /// The public operations below only forward to the private Implementation members further down.
    /// Their return conventions are described at those members.
    /// </summary>
    public Eai.Services.BankEbics.Model.Bank.BkEBankEbics UpdateBankEbicsCertificat (Eai.Services.BankEbics.Model.Bank.BkETypeCertificat type, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certificat) { return UpdateBankEbicsCertificatImplementation (type, certificat); }
    public System.Boolean UpdateBankState (Eai.Services.BankEbics.Model.Bank.BkEBankState status) { return UpdateBankStateImplementation (status); }
    public Eai.Services.BankEbics.Model.Bank.BkEBankEbics UpdateBankData (System.String codeBank, System.String contactBank, System.String hostID, System.String nom, System.String partnerID, System.String url, System.String userID, Eai.Services.BankEbics.Model.Bank.BkEBankState status, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifE002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifX002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifA005, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifBankE002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifBankX002, System.String libelle, System.String countryCode) { return UpdateBankDataImplementation (codeBank, contactBank, hostID, nom, partnerID, url, userID, status, certifE002, certifX002, certifA005, certifBankE002, certifBankX002, libelle, countryCode); }
    public System.Boolean UpdateBankSignatureExterne (System.Boolean useSecurite, System.String fileName) { return UpdateBankSignatureExterneImplementation (useSecurite, fileName); }
    /// <summary>
    /// Forwards all thirteen arguments, including AjoutCRLFCFonb, to the thirteen-parameter
    /// CreateServiceBankImplementation overload.
    /// </summary>
    public Eai.Services.BankEbics.Model.Bank.BkEServiceBank CreateServiceBank (System.String nom, System.String typeFichier, System.String CheminFichier, System.String typeEbics, System.Boolean test, Eai.Services.BankEbics.Model.Bank.BkETypeSens mode, System.String mdpCode, System.Boolean print, Eai.Services.BankEbics.Model.Bank.BkETypeFichier tf, System.Boolean crlf, System.Boolean paramH003, System.Int32 nbSignatures, System.Boolean AjoutCRLFCFonb) { return CreateServiceBankImplementation (nom, typeFichier, CheminFichier, typeEbics, test, mode, mdpCode, print, tf, crlf, paramH003, nbSignatures, AjoutCRLFCFonb); }
    public System.Boolean IncrementBankOrder () { return IncrementBankOrderImplementation (); }
    public System.Boolean SetOrderIdBank (System.String ini, System.String hia, System.String hpb, System.String orderId, System.String orderPSR, System.Boolean useRSA, System.DateTime? dateIni, System.DateTime? dateHia, System.String countryCode, System.Boolean useSsl3) { return SetOrderIdBankImplementation (ini, hia, hpb, orderId, orderPSR, useRSA, dateIni, dateHia, countryCode, useSsl3); }
    public Eai.Services.BankEbics.Model.Bank.BkEServiceBank GetServiceByName (System.String nomService) { return GetServiceByNameImplementation (nomService); }
    #endregion
    #region Private Properties
    /// <summary>
    /// Narrows GetFactory to this entity's model so descriptors such as NomProperty can be reached.
    /// Every property accessor depends on this cast.
    /// </summary>
    private Eai.Services.BankEbics.Model.Bank.BkEBankEbicsModel Model { get { return (Eai.Services.BankEbics.Model.Bank.BkEBankEbicsModel)GetFactory (); } }
    private Factory.FactoryContext FactoryContext { get { return (Factory.FactoryContext)GetFactory ().Context; } }
    #endregion
    #region User Code
    private void ConstructorUserCode () { }
    #endregion
    

    /// <summary>
    /// Exposes the instance id as the primary key value.
    /// </summary>
    public System.Guid ClefPrimaire { get { return InstanceId; } }
    /// <summary>
    /// Assigns the certificate to one reference property, chosen by type, inside a transaction
    /// scope. It returns this, or null when ValidateTransactionScope returns false. A005_CLIENT and
    /// A006_CLIENT both land in CertificatX509_A005. Any type not listed in the switch changes
    /// nothing, yet the scope is still validated and this is returned if validation succeeds.
    /// CertificatX509BankX002 and CertificatX509_BankSSL cannot be set through this method.
    /// </summary>
    private Eai.Services.BankEbics.Model.Bank.BkEBankEbics UpdateBankEbicsCertificatImplementation(Eai.Services.BankEbics.Model.Bank.BkETypeCertificat type, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certificat)
    {
      using (UbiTransactionScope tr = new UbiTransactionScope(MainManager)) {
          switch (type)
          {
              case BkETypeCertificat.A005_CLIENT:
              case BkETypeCertificat.A006_CLIENT:
                  CertificatX509_A005 = certificat;
                  break;
              case BkETypeCertificat.X002_CLIENT:
                  CertificatX509_X002 = certificat;
                  break;
              case BkETypeCertificat.E002_CLIENT:
                  CertificatX509_E002 = certificat;
                  break;
              case BkETypeCertificat.E002_BANK:
                  CertificatX509BankE002 = certificat;
                  break;
          }

          // Validation runs before the using block ends. Returning null from inside the block
          // still disposes the scope.
          if (!MainManagerObject.BankManagerObject.ValidateTransactionScope(tr))
          {
              return null;
          }
      }

      return this;
    }
    
    /// <summary>
    /// Sets StatusBank inside a scope. It returns the negation of ValidateTransactionScope, so true
    /// means validation returned false.
    /// </summary>
    private System.Boolean UpdateBankStateImplementation(Eai.Services.BankEbics.Model.Bank.BkEBankState status)
    {
      using (UbiTransactionScope tr = new UbiTransactionScope(MainManager)) {
          StatusBank = status;

          return !MainManagerObject.BankManagerObject.ValidateTransactionScope(tr);
      }
    }

    /// <summary>
    /// Overwrites the identity fields, the URL and StatusBank unconditionally, so a null argument
    /// clears the matching field. For each of the five certificates, a null argument sets the
    /// matching Guid property to Guid.Empty, while a non-null argument sets the reference property.
    /// The method returns this, or null when validation fails.
    /// </summary>
    private Eai.Services.BankEbics.Model.Bank.BkEBankEbics UpdateBankDataImplementation(System.String codeBank, System.String contactBank, System.String hostID, System.String nom, System.String partnerID, System.String url, System.String userID, Eai.Services.BankEbics.Model.Bank.BkEBankState status, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifE002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifX002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifA005, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifBankE002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifBankX002, System.String libelle, System.String countryCode)
    {
      using (UbiTransactionScope tr = new UbiTransactionScope(MainManager)) {
          CodeBank = codeBank;
          ContactBank = contactBank;
          HostID = hostID;
          Nom = nom;
          PartnerID = partnerID;
          StatusBank = status;
          UrlBank = url;
          UserID = userID;

          // Example: with certifX002 null and certifE002 set, the call sets CertifX002 to
          // Guid.Empty and CertificatX509_E002 to certifE002.
          if(certifX002 == null)
          {
              CertifX002 = Guid.Empty;
          }
          else
          {
              CertificatX509_X002 = certifX002;
          }

          if (certifE002 == null)
          {
              CertifE002 = Guid.Empty;
          }
          else
          {
              CertificatX509_E002 = certifE002;
          }

          if (certifA005 == null)
          {
              CertifA005 = Guid.Empty;
          }
          else
          {
              CertificatX509_A005 = certifA005;
          }

          if (certifBankE002 == null)
          {
              CertifBankE002 = Guid.Empty;
          }
          else
          {
              CertificatX509BankE002 = certifBankE002;
          }

          if (certifBankX002 == null)
          {
              CertifBankX002 = Guid.Empty;
          }
          else
          {
              CertificatX509BankX002 = certifBankX002;
          }

          // PSR is given the default only when it is currently empty, so a value already set by
          // SetOrderIdBank survives this call.
          if (string.IsNullOrEmpty(PSR))
          {
              PSR = "pain.002.001.02.ack";
          }

          // libelle is stored into LastError only when it is non-empty; a null or empty libelle
          // keeps the previous LastError.
          if (!string.IsNullOrEmpty(libelle))
          {
              LastError = libelle;
          }

          // Unlike libelle, countryCode is copied even when it is null or empty.
          CountryCode = countryCode;

          // A failed validation returns null instead of this, as UpdateBankEbicsCertificat does.
          if (!MainManagerObject.BankManagerObject.ValidateTransactionScope(tr))
          {
              return null;
          }
        
      }

      return this;
    }

    /// <summary>
    /// Stores the external-signature flag and the file name; fileName is stored even when null.
    /// retour holds the validation result and the method returns its negation, so true means
    /// ValidateTransactionScope returned false.
    /// </summary>
    private System.Boolean UpdateBankSignatureExterneImplementation(System.Boolean useSecurite, System.String fileName)
    {
      System.Boolean retour=false;

      using (UbiTransactionScope tr = new UbiTransactionScope(MainManager)) {
          this.SignatureExterne = useSecurite;
          
          this.CertificatA005File = fileName;

          retour = MainManagerObject.BankManagerObject.ValidateTransactionScope(tr);
      }

      return !retour;
      
    }

    /// <summary>
    /// Returns the next character and sets needNext. '9' becomes 'A' and 'Z' becomes '0', both with
    /// needNext true. Any other character becomes the next UTF-16 code with needNext false, so '3'
    /// gives '4' and 'A' gives 'B'.
    /// </summary>
    private char _incrementCaractere(char car, ref bool needNext)
    {
        switch(car)
        {
            case '9':
                needNext = true;
                return 'A';
            case 'Z':
                needNext = true;
                return '0';
        }

        needNext = false;
        // Adds one to the character code through Int16. Characters other than '9' and 'Z' never
        // carry, so lowercase letters or punctuation simply advance by code.
        car = Convert.ToChar(Convert.ToInt16(car) + 1);
        return car;
    }
    
    /// <summary>
    /// Increments the four-character OrderID from the right, carrying leftward while
    /// _incrementCaractere asks for it. It returns the negation of ValidateTransactionScope, so
    /// true means validation returned false.
    /// </summary>
    private System.Boolean IncrementBankOrderImplementation()
    {
      using (UbiTransactionScope tr = new UbiTransactionScope(MainManager)) {
          // Gestion incrément id.
          bool next = true;

          // Gestion de l'id de la banque au cas où pas instancié.
          
          if (string.IsNullOrEmpty(OrderID))
          {
              // An empty id is first set to "A001" and then incremented in the same call, so the
              // stored result is "A002".
              OrderID = "A001";
          }

          // Walks positions 3 down to 0, and next starts true, so the last character always
          // advances. Example "A009": position 3 '9' gives 'A' with a carry, position 2 '0' gives
          // '1' without a carry, and positions 1 and 0 are copied, giving "A01A". "AZZZ" carries
          // three times and becomes "B000". "ZZZZ" becomes "0000", and the final carry is dropped.
          int i = 3;
          char[] c = new char[5];

          // OrderID must hold at least four characters, otherwise OrderID[i] throws. Characters
          // past the fourth are dropped, because only c[0] to c[3] form the new id.
          do
          {
              if (next)
              {
                  c[i] = _incrementCaractere(OrderID[i], ref next);
              }
              else
              {
                  c[i] = OrderID[i];
              }

              i--;
          } while (i >=0);

          // Only four characters are copied into the new string, so this terminator never reaches
          // OrderID.
          c[4]='\0';

          OrderID = new string(c, 0, 4);

          
          // Same negated return as UpdateBankState.
          return !MainManagerObject.BankManagerObject.ValidateTransactionScope(tr);
      }
    }
    
    /// <summary>
    /// Each order id is copied only when its argument is non-empty, so null or empty keeps the
    /// stored value; dates are likewise written only when given. Unlike the other update methods,
    /// this one returns ValidateTransactionScope's result directly, not negated.
    /// </summary>
    private System.Boolean SetOrderIdBankImplementation(System.String ini, System.String hia, System.String hpb, System.String orderId, System.String orderPSR, System.Boolean useRSA, System.DateTime? dateIni, System.DateTime? dateHia, System.String countryCode, System.Boolean useSsl3)
    {
      using (UbiTransactionScope tr = new UbiTransactionScope(MainManager)) {
          if (!String.IsNullOrEmpty(orderId))
          {
              OrderID = orderId;
          }

          if (!String.IsNullOrEmpty(ini))
          {
              OrderIDINI = ini;
          }

          if (!String.IsNullOrEmpty(hia))
          {
              OrderIDHIA = hia;
          }

          if (!String.IsNullOrEmpty(hpb))
          {
              OrderIDHPB = hpb;
          }

          // PSR, by contrast, is always written. An empty orderPSR resets it to
          // "pain.002.001.02.ack", the same default UpdateBankData applies.
          if (!string.IsNullOrEmpty(orderPSR))
          {
              PSR = orderPSR;
          }
          else
          {
              PSR = "pain.002.001.02.ack";
          }

          // Each DateTime is wrapped in a new UbiTimestamp; a null date leaves DateINI or DateHIA
          // unchanged.
          if (dateIni != null)
          {
              DateINI = new UbiTimestamp(dateIni.Value);
          }

          if (dateHia != null)
          {
              DateHIA = new UbiTimestamp(dateHia.Value);
          }

          // These three are overwritten on every call, including with a null countryCode.
          CountryCode = countryCode;
          RsaKey = useRSA;
          UseSSL3 = useSsl3;
        
          return MainManagerObject.BankManagerObject.ValidateTransactionScope(tr);
      }
    }

    /// <summary>
    /// Builds a service exactly like the thirteen-parameter overload below, except that
    /// AddCrLfCFonb is not set. The public CreateServiceBank forwards to the other overload.
    /// </summary>
    private Eai.Services.BankEbics.Model.Bank.BkEServiceBank CreateServiceBankImplementation(System.String nom, System.String typeFichier, System.String CheminFichier, System.String typeEbics, System.Boolean test, Eai.Services.BankEbics.Model.Bank.BkETypeSens mode, System.String mdpCode, System.Boolean print, Eai.Services.BankEbics.Model.Bank.BkETypeFichier tf, System.Boolean crlf, System.Boolean paramH003, System.Int32 nbSignatures)
    {
      Eai.Services.BankEbics.Model.Bank.BkEServiceBank service = null;

      using (UbiTransactionScope tr = new UbiTransactionScope(MainManager)) {
          // The service is created and linked to this bank inside the same scope, so the BankEbics
          // link and all its fields are validated together.
          service = MainManager.BankManager.CreateServiceBank();

          service.BankEbics = this;
          service.CheminFichier = CheminFichier;
          service.NomService = nom;
          service.TypeService = typeFichier;
          service.Mode = mode;
          service.TypeEbics = typeEbics;
          service.Test = test;
          service.NomMdp = mdpCode;
          service.PrintAfterTransmis = print;
          service.IsSupCRLF = crlf;
          service.ParamOptionH003Enable = paramH003;
        
          // A null tf leaves the service's TypeFichier as the bank manager created it.
          if(tf != null)
          {
              service.TypeFichier = tf;
          }

          // When validation returns false, the method returns null instead of the service created
          // and filled above.
          if (!MainManagerObject.BankManagerObject.ValidateTransactionScope(tr))
          {
              return null;
          }
      }

      return service;
    }

    /// <summary>
    /// Returns the first service in ServiceBank whose NomService equals nomService by
    /// case-sensitive ordinal comparison. It returns null when none matches or the collection is
    /// empty, and a null nomService matches nothing.
    /// </summary>
    private Eai.Services.BankEbics.Model.Bank.BkEServiceBank GetServiceByNameImplementation(string nomService)
    {
        foreach (var service in ServiceBank)
        {
            if(service.NomService.Equals(nomService))
            {
                return service;
            }
        }

        return null;
    }

    /// <summary>
    /// Maps each listed BkEBankState to its localized string from BkEBankBaseStrings. A state
    /// missing from the switch yields the empty string assigned before it.
    /// </summary>
    private System.String StatusLabelBankImplementation
    {
        get
        {
            String etat = "";

            switch(StatusBank)
            {
                case BkEBankState.Unknow:
                    etat = BkEBankBaseStrings.BkEBankStateUnknow;
                    break;

                case BkEBankState.IniRequest:
                    etat = BkEBankBaseStrings.BkEBankStateIniRequest;
                    break;

                case BkEBankState.IniResponse:
                    etat = BkEBankBaseStrings.BkEBankStateIniResponse;
                    break;

                case BkEBankState.HiaRequest:
                    etat = BkEBankBaseStrings.BkEBankStateHiaRequest;
                    break;

                case BkEBankState.HiaResponse:
                    etat = BkEBankBaseStrings.BkEBankStateHiaResponse;
                    break;

                case BkEBankState.HpbRequest:
                    etat = BkEBankBaseStrings.BkEBankStateHpbRequest;
                    break;

                case BkEBankState.HpbResponse:
                    etat = BkEBankBaseStrings.BkEBankStateHpbResponse;
                    break;
                    
                case BkEBankState.HiaError:
                    etat = BkEBankBaseStrings.BkEBankStateHiaError;
                    break;
                    
                case BkEBankState.HpbError:
                    etat = BkEBankBaseStrings.BkEBankStateHpbError;
                    break;

                case BkEBankState.IniError:
                    etat = BkEBankBaseStrings.BkEBankStateIniError;
                    break;
            }

            return etat;
        }
    }

    /// <summary>
    /// True only when the client certificates E002, X002 and A005 are all present, HostID, Nom,
    /// PartnerID and UserID are non-empty, and UbiString.IsValidUrl accepts UrlBank. Bank-side
    /// certificates are not checked. Example: with everything set but UserID empty, the result is
    /// false.
    /// </summary>
    private System.Boolean IsBankDataOkForInitialisationImplementation
    {
        get
        {
            if (CertificatX509_E002 == null 
                || CertificatX509_X002 == null 
                || CertificatX509_A005 == null 
                || string.IsNullOrEmpty(HostID)
                || string.IsNullOrEmpty(Nom)
                || string.IsNullOrEmpty(PartnerID )
                || !UbiString.IsValidUrl(UrlBank)
                || string.IsNullOrEmpty(UserID))
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Called by the public CreateServiceBank. It performs the same steps as the overload above and
    /// additionally sets AddCrLfCFonb.
    /// </summary>
    private Eai.Services.BankEbics.Model.Bank.BkEServiceBank CreateServiceBankImplementation(System.String nom, System.String typeFichier, System.String CheminFichier, System.String typeEbics, System.Boolean test, Eai.Services.BankEbics.Model.Bank.BkETypeSens mode, System.String mdpCode, System.Boolean print, Eai.Services.BankEbics.Model.Bank.BkETypeFichier tf, System.Boolean crlf, System.Boolean paramH003, System.Int32 nbSignatures, System.Boolean AjoutCRLFCFonb)
    {
        Eai.Services.BankEbics.Model.Bank.BkEServiceBank service = null;

        using (UbiTransactionScope tr = new UbiTransactionScope(MainManager))
        {
            service = MainManager.BankManager.CreateServiceBank();

            service.BankEbics = this;
            service.CheminFichier = CheminFichier;
            service.NomService = nom;
            service.TypeService = typeFichier;
            service.Mode = mode;
            service.TypeEbics = typeEbics;
            service.Test = test;
            service.NomMdp = mdpCode;
            service.PrintAfterTransmis = print;
            service.IsSupCRLF = crlf;
            service.ParamOptionH003Enable = paramH003;
            service.AddCrLfCFonb = AjoutCRLFCFonb;

            if (tf != null)
            {
                service.TypeFichier = tf;
            }

            // Returns null when validation fails, as the other overload does.
            if (!MainManagerObject.BankManagerObject.ValidateTransactionScope(tr))
            {
                return null;
            }
        }

        return service;
    }

  }
}
