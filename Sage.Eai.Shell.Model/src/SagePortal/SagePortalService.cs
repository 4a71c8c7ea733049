// Client proxy for the vendor portal SOAP service (authorizations, tracking credentials, stylesheets,
// connection URLs, EBICS banking rights). No WSDL survives: it is written from its callers in Shell.Bizlog, Archives.Bizlog, Declarations.Bizlog,
// BankEbics.Bizlog and BankEbics.Desktop, in the style of Shell.Bizlog's generated SageRecoverPassword/Reference.cs.
namespace Eai.Shell.Model.SagePortal {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Xml.Serialization;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="SagePortalServiceSoap", Namespace=SagePortalService.XmlNamespace)]
    public class SagePortalService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>XML namespace of the service and of its data types.</summary>
        public const string XmlNamespace = "http://vendor.example/VendorPortal/V3.0/";

        private AuthenticationHeader authenticationHeaderValueField;

        private EnvironmentHeader environmentHeaderValueField;

        private bool useDefaultCredentialsSetExplicitly;

        public SagePortalService() {
            this.Url = "https://portal.example/services/getportalservices3.asp";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public AuthenticationHeader AuthenticationHeaderValue {
            get { return this.authenticationHeaderValueField; }
            set { this.authenticationHeaderValueField = value; }
        }

        public EnvironmentHeader EnvironmentHeaderValue {
            get { return this.environmentHeaderValueField; }
            set { this.environmentHeaderValueField = value; }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true)
                            && (this.useDefaultCredentialsSetExplicitly == false))
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "TestConnection", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UrlsInfo TestConnection(ServiceOpCoCodeEnum opCoCode) {
            object[] results = this.Invoke("TestConnection", new object[] {
                        opCoCode});
            return ((UrlsInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "GetTrackingInfo", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TrackingInfo GetTrackingInfo(string seed, string trackingUrl, ServiceOpCoCodeEnum opCoCode) {
            object[] results = this.Invoke("GetTrackingInfo", new object[] {
                        seed,
                        trackingUrl,
                        opCoCode});
            return ((TrackingInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "GetDeclarationAuthorization", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public AuthorizationInfo GetDeclarationAuthorization(ServiceTypeEnum serviceType, DeclarationInfo declarationInfo, ProductInfo productInfo, System.Xml.XmlNode declarationData) {
            object[] results = this.Invoke("GetDeclarationAuthorization", new object[] {
                        serviceType,
                        declarationInfo,
                        productInfo,
                        declarationData});
            return ((AuthorizationInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "GetPortalTransformation", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public TransformationInfo GetPortalTransformation(ServiceTypeEnum serviceType) {
            object[] results = this.Invoke("GetPortalTransformation", new object[] {
                        serviceType});
            return ((TransformationInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "GetPortalXmlData", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public XmlDataInfo GetPortalXmlData(XmlDataId xmlDataId) {
            object[] results = this.Invoke("GetPortalXmlData", new object[] {
                        xmlDataId});
            return ((XmlDataInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "GetEbicsBankingRight", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EbicsBankingRightInfo GetEbicsBankingRight(ServiceOpCoCodeEnum opCoCode, ProductInfo productInfo, EbicsTransfert[] transferts) {
            object[] results = this.Invoke("GetEbicsBankingRight", new object[] {
                        opCoCode,
                        productInfo,
                        transferts});
            return ((EbicsBankingRightInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "CountEbicsBankingRight", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public EbicsBankingRightInfo CountEbicsBankingRight(ServiceOpCoCodeEnum opCoCode, ProductInfo productInfo, EbicsTransfert[] transferts) {
            object[] results = this.Invoke("CountEbicsBankingRight", new object[] {
                        opCoCode,
                        productInfo,
                        transferts});
            return ((EbicsBankingRightInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "IsProvisionningOpen", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsProvisionningOpen(ServiceOpCoCodeEnum opCoCode) {
            object[] results = this.Invoke("IsProvisionningOpen", new object[] {
                        opCoCode});
            return ((bool)(results[0]));
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null)
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024)
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }

    // ---- SOAP headers ----

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace=SagePortalService.XmlNamespace, IsNullable=false)]
    public class AuthenticationHeader : System.Web.Services.Protocols.SoapHeader {
        public AuthenticationMethod Method { get; set; }
        public string Login { get; set; }
        public string OperationKey { get; set; }
        public string Seed { get; set; }
        public System.DateTime Stamp { get; set; }
        public string Signature { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace=SagePortalService.XmlNamespace, IsNullable=false)]
    public class EnvironmentHeader : System.Web.Services.Protocols.SoapHeader {
        public string Culture { get; set; }
        public string ServiceVersion { get; set; }
        public string NotificationEMail { get; set; }
    }

    // ---- data types ----

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class UrlsInfo {
        public string DeclarationUrl { get; set; }
        public string TrackingUrl { get; set; }
        public string RescueUrl { get; set; }
        public string FormAdhesionTelereglementDUCS { get; set; }
        public string FormAdhesionTelereglementTVA { get; set; }
        public string FormSouscriptionDUCS { get; set; }
        public string FormSouscriptionTDFC { get; set; }
        public string FormSouscriptionTVA { get; set; }
        public string FormAdhesionEdiPaiement { get; set; }
        public string ArchiveServiceUrl { get; set; }
        public string ArchivePortalUrl { get; set; }
        public string EbicsDeclarationUrl { get; set; }
        public string EbicsFluxUrl { get; set; }
        public string EbicsUpsellUrl { get; set; }
        public ValidationCGU ValidationCGU { get; set; }
        public ArchiveValidationCGU ArchiveValidationCGU { get; set; }
        public EbicsValidationCGU EbicsValidationCGU { get; set; }
    }

    /// <remarks>General terms of use: status 1 means accepted.</remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class ValidationCGU {
        public string ValidationUrl { get; set; }
        public int ValidationStatus { get; set; }
    }

    /// <remarks>Archive terms of use: a non-zero status means accepted.</remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class ArchiveValidationCGU {
        public string ArchiveValidationUrl { get; set; }
        public int ArchiveValidationStatus { get; set; }
    }

    /// <remarks>EBICS terms of use: a non-zero status means accepted.</remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class EbicsValidationCGU {
        public string EbicsValidationUrl { get; set; }
        public int EbicsValidationStatus { get; set; }
    }

    /// <remarks>EDI tracking credentials; with Rijndael the password comes encrypted with the seed sent.</remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class TrackingInfo {
        public string Login { get; set; }
        public string Password { get; set; }
        public System.DateTime ExpirationDate { get; set; }
        public CryptoMethodEnum CryptoMethod { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class TransformationInfo {
        public System.DateTime ExpirationDate { get; set; }
        public System.Xml.XmlNode StyleSheet { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class XmlDataInfo {
        public System.Xml.XmlNode XmlFile { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class ProductInfo {
        public string ProductId { get; set; }
        public string SerialNumber { get; set; }
        public string Version { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class DeclarationInfo {
        public string DeclarationId { get; set; }
        public string UserCode { get; set; }
        public ServiceOpCoCodeEnum OpCoCode { get; set; }
        public System.DateTime CreationStamp { get; set; }
        public string Comments { get; set; }
        public string Description { get; set; }
        public string DocumentHash { get; set; }
        public DocumentFormatEnum DocumentFormat { get; set; }
    }

    /// <remarks>Answer to GetDeclarationAuthorization: the keys and URLs for posting to the EDI portal.</remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class AuthorizationInfo {
        public string DeclarationId { get; set; }
        public StatusEnum Status { get; set; }
        public string UserMessage { get; set; }
        public string ErrorMessage { get; set; }
        public AuthenticationMethod AuthenticationMethod { get; set; }
        public string Login { get; set; }
        public string PortalLogin { get; set; }
        public string PortalName { get; set; }
        public string CustomerCode { get; set; }
        public string OperationKey { get; set; }
        public string Seed { get; set; }
        public System.DateTime AuthorizationStamp { get; set; }
        public string Signature { get; set; }
        public string DeclarationUrl { get; set; }
        public string TrackingUrl { get; set; }
        public string InformationUrl { get; set; }
    }

    /// <remarks>One EBICS transfer reported to, or counted by, the portal.</remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class EbicsTransfert {
        public string BicCode { get; set; }
        public string Identifiant { get; set; }
        public bool IsTest { get; set; }
        public string Resultat { get; set; }
        public string Sens { get; set; }
        public string TypeTransfert { get; set; }
        public string ServiceType { get; set; }
        public string BankCode { get; set; }
        public string BankName { get; set; }
        public bool TS_Signatory { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class EbicsBankingRightInfo {
        public EbicsRights EbicsRights { get; set; }
    }

    /// <remarks>The customer's EBICS subscription rights.</remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public class EbicsRights {
        public EbicsRightState RightState { get; set; }
        public string Message { get; set; }
        public bool TS_Signatory { get; set; }
        public string UrlUpsell { get; set; }
        public string UrlCGU { get; set; }
    }

    // ---- enums ----
    // Several of them are converted to and from other enums by member name (Enum.Parse on ToString()),
    // so they carry every name the callers convert; each name has its own value (the XmlSerializer
    // refuses two names on one value).

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public enum AuthenticationMethod {
        SageBasicMD5,
        Password,
        Wsse,
    }

    /// <remarks>
    /// Operating company. Converted by name from Eai.Shell.Kernel.ServiceOpCoCodeEnum (Shell.Bizlog GetEbicsRight,
    /// BankEbics.Bizlog BkEBankManagerObject, Declarations.Bizlog EdiDeclarationManagerObject) and to the declarations protocol's
    /// OpCoCodeEnum, so it carries every operating-company name the program uses.
    /// </remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public enum ServiceOpCoCodeEnum {
        Unknown,
        Ciel,
        SageFrance,
        FR,
        SP,
        UK,
        BE,
        IT,
        FRSFPaie,
        FRAltoGE,
        AOC_COMPANY,
        LAW_COMPANY,
        GP,
        Test,
        Cec,
        SAGEDIRECT,
        Becas,
    }

    /// <remarks>
    /// Portal service types. The first group is named by Shell.Bizlog (stylesheets, type labels) and Declarations.Bizlog (backups);
    /// the second holds the declaration types that Declarations.Bizlog converts by name
    /// (EdiDeclarationManagerObject._convertDeclarationTypeToSagePortal) for authorizations and backups.
    /// </remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public enum ServiceTypeEnum {
        Unknown,
        Archive,
        Dads,
        Dadsu,
        DadsuAssur,
        DadsuInscription,
        Aed,
        Ducs,
        Due,
        Ijss,
        IjssInscription,
        Tdfc,
        Tva,
        Rib,
        Paiement,
        EdiRequete,
        Dsn,
        Ebics,
        SocialDeclarationTransactionalType,
        SocialDeclarationIukType,
        SocialDeclarationIndividualType,
        ProvisionalAppropriationTransactionalType,
        ProvisionalAppropriationIukType,
        ProvisionalAppropriationIndividualType,
        ProvisionalAppropriationAfterPaymentIndividualType,
        // declaration types not listed above
        Affacturage,
        AutorisationDadsu,
        Cac40SellingPricing,
        DADS,
        DSN,
        DisabilityDeclaration,
        Dna,
        EbrCaDemRemboursTvaNormal,
        EdiMassive,
        EdiRequest,
        InscriptionDads,
        InventoryFiles,
        PES_Acompte,
        PES_Solde,
        PostDadsInscription,
        PostDadsuInscription,
        RIB,
        RibToIban,
        Saef,
        SalaryTreatmentSummaryDeclaration,
        SocialDeclaration,
        SocialDeclarationWithFiles,
        TSVS3_CA12,
        TSVS3_CA12_Proratee,
        TSVS3_CA12_Remboursement,
        TSVS3_Regularisation,
        TVA_S3,
        Taxud,
        TdfcGdSud,
        Tds,
        TdsGdSud,
        Tvv,
        Urssaf,
    }

    /// <remarks>
    /// Authorization status; Declarations.Bizlog converts it by name to DeclarationBizlogStatusEnum. The first member is
    /// what an answer without a status reads as.
    /// </remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public enum StatusEnum {
        None,
        Authorized,
        Posted,
        StatusToSubmit,
        DeclarationSentToEdiInDb,
        DuplicateDeclaration,
        PostingAborted,
        CancellationProcessed,
        InternalServerError,
        ServiceUnavailable,
    }

    /// <remarks>Converted by name to and from the declarations protocol's DocumentFormatEnum (both spellings of XML occur).</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public enum DocumentFormatEnum {
        Xml,
        XML,
        Edi,
    }

    /// <remarks>None: the tracking password comes in clear.</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public enum CryptoMethodEnum {
        None,
        Rijndael,
    }

    /// <remarks>Data the portal keeps: the VAT form (Shell.Bizlog) and, for the archives (Archives.Bizlog), the applications known and the standard tables of contents.</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public enum XmlDataId {
        FormTva,
        ArchiveApplicationNames,
        ArchiveStandardModelTOC,
    }

    /// <remarks>
    /// State of the EBICS subscription rights. The first member, which blocks transfers, is what an answer
    /// without a state reads as, so a missing state never grants a right.
    /// </remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=SagePortalService.XmlNamespace)]
    public enum EbicsRightState {
        ProcessingError,
        Ok,
        RightWarning,
        MoreInfo,
        UpsellRequiredWarning,
        UpsellRequired,
        DateError,
        SubscriberRequired,
        SubscriptionAdd,
        SubscriptionMandatory,
        TransfertsSubscription,
        TransfertsTracking,
        TransactionsLimit,
        BankLimit,
        InvalidToken,
        ProductWithNoRightRequired,
        ProductWithNoRightNotRequired,
        ProductTooOld,
        BankHasNoRight,
        ClientFromUnAuthorizedCountry,
    }
}
