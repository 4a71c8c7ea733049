/*
 * Represents an EBICS service set up for one bank. It holds stored settings such as the file path,
 * direction, type labels and CRLF options, and associations to the bank, the file type, session
 * services, H003 options and signature rules. Computed properties inspect the file system through
 * the file path. Update and rule actions open a transaction scope on the main manager and ask the
 * bank manager to validate it; new rules come from the bank manager's factory method. The nested
 * Factory builds instances, and its schema patch rewrites old TypeService labels when the stored
 * meta-model version is below 2.
 */
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using System;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Meta.Information;
using Ubiquis.Kernel.Reflection;
using Eai.Services.BankEbics.Bizlog.Main;
using System.Collections.Generic;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Sql;
using System.IO;

//@UBIQUIS BEGIN AUTO GENERATED CODE (LEVEL 1)
namespace Eai.Services.BankEbics.Bizlog.Bank {

    [Serializable()]
    public sealed class BkEServiceBankObject : BkEEbicsObject, BkEServiceBank {
    //@UBIQUIS END AUTO GENERATED CODE

        // Constructeur
        BkEServiceBankObject(BkEServiceBankModel model, UbiMainManager mainManager)
            : base(model, mainManager) {
            // C# constructor order runs the base constructor first, so this hook already has the
            // model and the main manager.
            ConstructorUserCode();
        }


        //@UBIQUIS BEGIN AUTO GENERATED CODE (LEVEL 1)

        // IMPLEMENTATION ACCESSORS

        // Propriété NomService
        public string NomService {
            get {
                // Each stored property is read and written through its descriptor on Model; the
                // base object holds the value under that descriptor, and this class keeps no field
                // for it.
                return StringPropertyValue(Model.NomServiceProperty);
            }
            set {
                SetStringPropertyValue(Model.NomServiceProperty, value);
            }
        }

        // Propriété CheminFichier
        public string CheminFichier {
            get {
                return StringPropertyValue(Model.CheminFichierProperty);
            }
            set {
                SetStringPropertyValue(Model.CheminFichierProperty, value);
            }
        }

        // Propriété Mode
        public BkETypeSens Mode {
            get {
                // The enum helper returns an untyped value, hence the cast to BkETypeSens.
                return (BkETypeSens)EnumPropertyValue(Model.ModeProperty);
            }
            set {
                SetEnumPropertyValue(Model.ModeProperty, value);
            }
        }

        // Propriété TypeService
        public string TypeService {
            get {
                return StringPropertyValue(Model.TypeServiceProperty);
            }
            set {
                SetStringPropertyValue(Model.TypeServiceProperty, value);
            }
        }

        // Propriété IdentifiantBanque
        public Guid IdentifiantBanque {
            get {
                return GuidPropertyValue(Model.IdentifiantBanqueProperty);
            }
            set {
                SetGuidPropertyValue(Model.IdentifiantBanqueProperty, value);
            }
        }

        // Propriété TypeEbics
        public string TypeEbics {
            get {
                return StringPropertyValue(Model.TypeEbicsProperty);
            }
            set {
                SetStringPropertyValue(Model.TypeEbicsProperty, value);
            }
        }

        // Propriété Test
        public bool Test {
            get {
                return BooleanPropertyValue(Model.TestProperty);
            }
            set {
                SetBooleanPropertyValue(Model.TestProperty, value);
            }
        }

        // Propriété NomMdp
        public string NomMdp {
            get {
                return StringPropertyValue(Model.NomMdpProperty);
            }
            set {
                SetStringPropertyValue(Model.NomMdpProperty, value);
            }
        }

        // Propriété PrintAfterTransmis
        public bool PrintAfterTransmis {
            get {
                return BooleanPropertyValue(Model.PrintAfterTransmisProperty);
            }
            set {
                SetBooleanPropertyValue(Model.PrintAfterTransmisProperty, value);
            }
        }

        // Propriété InstanceIdTypeFichier
        public Guid? InstanceIdTypeFichier {
            get {
                // The getter returns Guid?, so callers must handle a missing file type id.
                return NullableGuidPropertyValue(Model.InstanceIdTypeFichierProperty);
            }
            set {
                SetGuidPropertyValue(Model.InstanceIdTypeFichierProperty, value);
            }
        }

        // Propriété IsSupCRLF
        public bool IsSupCRLF {
            get {
                return BooleanPropertyValue(Model.IsSupCRLFProperty);
            }
            set {
                SetBooleanPropertyValue(Model.IsSupCRLFProperty, value);
            }
        }

        // Propriété ParamOptionH003Enable
        public bool ParamOptionH003Enable {
            get {
                return BooleanPropertyValue(Model.ParamOptionH003EnableProperty);
            }
            set {
                SetBooleanPropertyValue(Model.ParamOptionH003EnableProperty, value);
            }
        }

        // Propriété calculée IsEmptyFile
        public bool IsEmptyFile {
            get {
                // Computed on each read by scanning the disk (see IsEmptyFileImplementation);
                // nothing is stored.
                return IsEmptyFileImplementation;
            }
        }

        // Propriété calculée IsFileExist
        public bool IsFileExist {
            get {
                return IsFileExistImplementation;
            }
        }

        // Propriété calculée NbSignaturesReel
        public int NbSignaturesReel {
            get {
                // Always yields 1 (see NbSignaturesReelImplementation).
                return NbSignaturesReelImplementation;
            }
        }

        // Propriété AddCrLF
        public bool AddCrLF {
            get {
                // UpdateServiceBank never assigns AddCrLF; its AjoutCRLF argument goes to
                // AddCrLfCFonb instead.
                return BooleanPropertyValue(Model.AddCrLFProperty);
            }
            set {
                SetBooleanPropertyValue(Model.AddCrLFProperty, value);
            }
        }

        // Propriété AddCrLfCFonb
        public bool AddCrLfCFonb {
            get {
                return BooleanPropertyValue(Model.AddCrLfCFonbProperty);
            }
            set {
                SetBooleanPropertyValue(Model.AddCrLfCFonbProperty, value);
            }
        }

        // Association SessionService
        public UbiList<BkESessionService> SessionService {
            get {
                // For a collection association, the base object supplies the list for the
                // descriptor and the cast gives it its element type.
                return (UbiList<BkESessionService>)CollectionPropertyValue(Model.SessionServiceProperty);
            }
        }

        public BkESessionService GetFromSessionService(Guid instanceService) {
            // Searches a model-wide index keyed only by instanceService and returns the first hit;
            // the result is not filtered by this service's id.
            return (BkESessionService)World.BankModel.SessionServiceModel.GetByIndexSessionServiceServiceIndex.GetFirstThat(MainManagerObject, instanceService);
        }

        // Association TypeFichier
        public BkETypeFichier TypeFichier {
            get {
                return (BkETypeFichier)GetPropertyValue(Model.TypeFichierProperty);
            }
            set {
                SetPropertyValue(Model.TypeFichierProperty, value);
            }
        }

        // Association ParamOptionH003
        public UbiList<BkEParamOptionH003> ParamOptionH003 {
            get {
                return (UbiList<BkEParamOptionH003>)CollectionPropertyValue(Model.ParamOptionH003Property);
            }
        }

        public BkEParamOptionH003 GetFromParamOptionH003(Guid? instanceIdExternService) {
            // Uses the same pattern on the H003 option index, keyed only by the given id, which
            // may be null.
            return (BkEParamOptionH003)World.BankModel.ParamOptionH003Model.ParamH003VersServiceIndex.GetFirstThat(MainManagerObject, instanceIdExternService);
        }

        // Association Signataire
        public UbiList<BkESignataire> Signataire {
            get {
                // Signers are reached indirectly through the signature-rule descriptor, so this
                // list follows the contents of ReglesDeSignature.
                return (UbiList<BkESignataire>)GetIndirectCollection(Model.ReglesDeSignatureProperty);
            }
        }

        public BkERegleDeSignature AddSignataire(BkESignataire signataire) {
            // Creates a rule holding only the service id and the first signer id; unlike
            // CreateLinkToSignataire, it opens no transaction scope and leaves Montant unset.
            BkERegleDeSignature regle = MainManager.BankManager.CreateRegleDeSignature();
            regle.IdService = this.InstanceId;
            regle.IdSignataire1 = signataire.InstanceId;
            return regle;
        }

        // Association ReglesDeSignature
        public UbiList<BkERegleDeSignature> ReglesDeSignature {
            get {
                return (UbiList<BkERegleDeSignature>)CollectionPropertyValue(Model.ReglesDeSignatureProperty);
            }
        }

        public BkERegleDeSignature GetFromReglesDeSignature(Guid idSignataire1, Guid? idSignataire2) {
            // The secondary key combines this service's id with both signer ids; idSignataire2 may
            // be null.
            return (BkERegleDeSignature)World.BankModel.RegleDeSignatureModel.SecondaryKey.GetFirstThat(MainManagerObject, InstanceId, idSignataire1, idSignataire2);
        }

        // Association BankEbics
        public BkEBankEbics BankEbics {
            get {
                return (BkEBankEbics)GetPropertyValue(Model.BankEbicsProperty);
            }
            set {
                SetPropertyValue(Model.BankEbicsProperty, value);
            }
        }

        // ACTIONS
        public BkEServiceBank UpdateServiceBank(string nom, string typeFichier, string CheminFichier, string typeEbics,
        							 bool test, BkETypeSens mode, string mdpCode, bool print, BkETypeFichier tf, bool crlf, bool paramH003, bool AjoutCRLF) {
            // Delegates to the implementation, which returns this on success or null when the bank
            // manager rejects the scope.
            return UpdateServiceBankImplementation(nom, typeFichier, CheminFichier, typeEbics, test, mode, mdpCode, print, tf, crlf, paramH003, AjoutCRLF);
        }

        public BkERegleDeSignature CreateLinkToSignataire(BkESignataire signataire1, BkESignataire signataire2, string montant) {
            return CreateLinkToSignataireImplementation(signataire1, signataire2, montant);
        }

        public bool DeleteRegle(Guid instanceIdRegle) {
            // The result is true even when no rule has that id (see DeleteRegleImplementation).
            return DeleteRegleImplementation(instanceIdRegle);
        }

        public BkERegleDeSignature ModifyRegle(BkERegleDeSignature regle, BkESignataire signataire1, BkESignataire signataire2, string montant) {
            return ModifyRegleImplementation(regle, signataire1, signataire2, montant);
        }

        #region accesseurs

        // Model access property
        BkEServiceBankModel Model {
            get {
                // GetFactory returns the Factory that created this object, and Factory derives
                // from BkEServiceBankModel, so the cast holds.
                return (BkEServiceBankModel)GetFactory();
            }
        }

        // Context access property
        Factory.FactoryContext FactoryContext {
            get {
                return (Factory.FactoryContext)GetFactory().Context;
            }
        }

        #endregion
    //@UBIQUIS END AUTO GENERATED CODE

        void ConstructorUserCode() {
        }

        // Nom de la banque
        public string BankName {
            get {
                // Reads through the BankEbics association; if that association returns null, this
                // throws NullReferenceException.
                return BankEbics.Nom;
            }
        }

        // Etat de la banque
        public BkEBankState BankState {
            get {
                return BankEbics.StatusBank;
            }
        }

        // Clef primaire
        public Guid ClefPrimaire {
            get {
                // Exposes the framework instance id under another name.
                return InstanceId;
            }
        }

        BkEServiceBank UpdateServiceBankImplementation(string nom, string typeFichier, string CheminFichier, string typeEbics,
                                     bool test, BkETypeSens mode, string mdpCode, bool print, BkETypeFichier tf, bool crlf, bool paramH003, bool AjoutCRLF) {
            // Every setting is assigned inside one scope before validation; the CheminFichier
            // parameter shadows the property, which is why the next line needs this.CheminFichier.
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager)) {
                this.CheminFichier = CheminFichier;
                NomService = nom;
                // The typeFichier string is stored as the TypeService label; the TypeFichier
                // association comes from tf instead.
                TypeService = typeFichier;
                Mode = mode;
                TypeEbics = typeEbics;
                Test = test;
                NomMdp = mdpCode;
                PrintAfterTransmis = print;
                // crlf maps to IsSupCRLF and AjoutCRLF maps to AddCrLfCFonb; AddCrLF itself is
                // left unchanged.
                IsSupCRLF = crlf;
                AddCrLfCFonb = AjoutCRLF;
                ParamOptionH003Enable = paramH003;
                // A null tf keeps the current file type association rather than clearing it.
                if (tf != null) {
                    TypeFichier = tf;
                }
                // Null tells the caller that the bank manager rejected the scope; otherwise the
                // same object is returned.
                if (!MainManagerObject.BankManagerObject.ValidateTransactionScope(scope)) {
                    return null;
                }
            }
            return this;
        }

        BkERegleDeSignature CreateLinkToSignataireImplementation(BkESignataire signataire1, BkESignataire signataire2, string montant) {
            BkERegleDeSignature regle = null;
            // The rule is created and filled inside the scope, so it is validated together with
            // its links to the service and signers.
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager)) {
                regle = MainManager.BankManager.CreateRegleDeSignature();
                regle.IdService = InstanceId;
                regle.IdSignataire1 = signataire1.InstanceId;
                regle.Montant = montant;
                // Without a second signer, IdSignataire2 is not assigned and the rule names a
                // single signer.
                if (signataire2 != null) {
                    regle.IdSignataire2 = signataire2.InstanceId;
                }
                // The validation result is not checked, so the new rule is returned either way.
                MainManagerObject.BankManagerObject.ValidateTransactionScope(scope);
            }
            return regle;
        }

        bool DeleteRegleImplementation(Guid instanceIdRegle) {
            // Fetches the rule by id through the bank manager; nothing checks that the rule
            // belongs to this service.
            BkERegleDeSignature regle = MainManager.BankManager.GetRegleDeSignature(instanceIdRegle);
            if (regle != null) {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager)) {
                    regle.Delete();
                    MainManagerObject.BankManagerObject.ValidateTransactionScope(scope);
                }
            }
            // Also returned when no rule was found, so true does not prove that anything was
            // deleted.
            return true;
        }

        BkERegleDeSignature ModifyRegleImplementation(BkERegleDeSignature regle, BkESignataire signataire1, BkESignataire signataire2, string montant) {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager)) {
                // regle and signataire1 must be non-null, because their members are used directly.
                regle.IdSignataire1 = signataire1.InstanceId;
                regle.Montant = montant;
                // A null signataire2 keeps the rule's existing second signer instead of clearing
                // it.
                if (signataire2 != null) {
                    regle.IdSignataire2 = signataire2.InstanceId;
                }
                // The validation result is ignored, and the rule is returned either way.
                MainManagerObject.BankManagerObject.ValidateTransactionScope(scope);
            }
            return regle;
        }

        // Vrai si aucun fichier correspondant n'a de contenu
        bool IsEmptyFileImplementation {
            get {
                // CheminFichier is split into a directory and a file-name pattern that may hold
                // wildcards: C:\out\*.xml searches C:\out for *.xml. A null path, or one with no
                // directory part, makes the DirectoryInfo constructor throw.
                DirectoryInfo directory = new DirectoryInfo(Path.GetDirectoryName(CheminFichier));
                if (directory.Exists) {
                    foreach (FileInfo file in directory.GetFiles(Path.GetFileName(CheminFichier))) {
                        // Any matching file with content gives false; a missing directory, no
                        // match, or only zero-length matches give true.
                        if (file.Length > 0) {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        // Vrai si au moins un fichier correspond au chemin
        bool IsFileExistImplementation {
            get {
                DirectoryInfo directory = new DirectoryInfo(Path.GetDirectoryName(CheminFichier));
                // The && short-circuits, so GetFiles runs only on an existing directory; the
                // result is true when the pattern matches at least one file.
                return directory.Exists && directory.GetFiles(Path.GetFileName(CheminFichier)).Length != 0;
            }
        }

        int NbSignaturesReelImplementation {
            get {
                // A constant 1, independent of the rules in ReglesDeSignature.
                return 1;
            }
        }

        [Serializable()]
        public sealed class Factory : BkEServiceBankModel {

            /// <summary>
            /// Passes the concrete object type and its name to the base model, then creates the
            /// context, which takes this finished factory as its model.
            /// </summary>
            internal Factory(BkEModel model)
                : base(model, typeof(BkEServiceBankObject), "BkEServiceBank") {
                Context = new FactoryContext(this);
            }

            public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
                // This is the only way to build an instance, because the object's constructor is
                // private and only this nested Factory can reach it.
                return new BkEServiceBankObject(this, mainManager);
            }

            protected override bool DefinesUserDefinedSchemaPatch(IUbiInformation fromInfo) {
                // Requests the custom patch only when the stored schema comes from meta-model
                // version 0 or 1; version 2 and later skip it.
                return fromInfo.BizlogMetaModelVersion < 2;
            }

            protected override void UserDefinedSchemaPatch(IUbiInformation fromInfo, UbiSqlConnection cnx, UbiCache cache, string tableName, IList<string> sqlCommands) {
                // The blocks are cumulative. From version 0, both blocks queue their commands,
                // giving four UPDATE statements; from version 1, only the second block runs,
                // giving two. Each statement renames a stored TypeService label to its current
                // wording.
                if (fromInfo.BizlogMetaModelVersion < 1) {
                    sqlCommands.Add("UPDATE " + tableName + " SET TypeService = 'Remise de prélèvements SEPA' WHERE TypeService = 'Remise de SDD CORE'");
                    sqlCommands.Add("UPDATE " + tableName + " SET TypeService = 'Remise de virements SEPA' WHERE TypeService = 'Remise de virement SEPA'");
                }
                if (fromInfo.BizlogMetaModelVersion < 2) {
                    sqlCommands.Add("UPDATE " + tableName + " SET TypeService = 'Relevé de prélèvements SDD reçus' WHERE TypeService = 'Relevé d’opérations de prélèvements'");
                    sqlCommands.Add("UPDATE " + tableName + " SET TypeService = 'Relevé de virements reçus' WHERE TypeService = 'Relevé d’opérations de virements'");
                }
            }

            public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext {

                internal FactoryContext(BkEServiceBankModel model)
                    : base(model) {
                    FactoryContextConstructorUserCode();
                }

                public new BkEServiceBankModel Model {
                    get {
                        // Typed view of the base Model; the cast holds because the constructor
                        // accepts only a BkEServiceBankModel.
                        return (BkEServiceBankModel)base.Model;
                    }
                }

                void FactoryContextConstructorUserCode() {
                }
            }
        }

    }
}
