// Client proxy for the EDI portal SOAP service (posting declarations, then following their statuses).
// No WSDL survives: it is written from its callers in Shell.Bizlog and Declarations.Bizlog, in the style of Shell.Bizlog's generated
// SageRecoverPassword/Reference.cs.
namespace Eai.Shell.Model.EdiPortal {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Xml.Serialization;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EdiPortalServiceSoap", Namespace=EdiPortalService.XmlNamespace)]
    public class EdiPortalService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>XML namespace of the service and of its data types (also that of the zipped documents' Zip element).</summary>
        public const string XmlNamespace = "http://edi.example/EdiPortal/V3.0/";

        private AuthenticationHeader authenticationHeaderValueField;

        private EnvironmentHeader environmentHeaderValueField;

        private bool useDefaultCredentialsSetExplicitly;

        public EdiPortalService() {
            this.Url = "https://edi.example/EdiPortalService.asmx";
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
        public bool TestConnection() {
            object[] results = this.Invoke("TestConnection", new object[0]);
            return ((bool)(results[0]));
        }

        // ---- posting: one operation per declaration kind, each taking the declaration's description
        // and its document (zipped as <Zip xmlns=XmlNamespace>base64</Zip> or plain XML) ----

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostAEDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostAEDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostAEDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostDadsDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostDadsDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostDadsDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostDadsuInscription", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostDadsuInscription(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostDadsuInscription", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostDnaDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostDnaDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostDnaDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostDsnDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostDsnDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostDsnDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostDucsDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostDucsDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostDucsDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostDueDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostDueDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostDueDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostEdiPaiementDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostEdiPaiementDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostEdiPaiementDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostEdiRequeteDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostEdiRequeteDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostEdiRequeteDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostIjssInscription", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostIjssInscription(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostIjssInscription", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostIjssMessage", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostIjssMessage(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostIjssMessage", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostRibToIban", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostRibToIban(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostRibToIban", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostTdfcDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostTdfcDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostTdfcDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "PostTvaDeclaration", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo PostTvaDeclaration(DeclarationInfo declarationInfo, System.Xml.XmlNode document) {
            object[] results = this.Invoke("PostTvaDeclaration", new object[] {
                        declarationInfo,
                        document});
            return ((DeclarationStatusInfo)(results[0]));
        }

        // ---- status follow-up ----

        /// <remarks>
        /// Ids of the user's declarations updated since <paramref name="lastUpdate"/>, by pages: a non-null
        /// <paramref name="nextPageDate"/> means another page starts there.
        /// </remarks>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "GetDeclarationsUpdated", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string[] GetDeclarationsUpdated(System.DateTime lastUpdate, string userCode, out System.DateTime newLastUpdate, [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)] out System.Nullable<System.DateTime> nextPageDate) {
            object[] results = this.Invoke("GetDeclarationsUpdated", new object[] {
                        lastUpdate,
                        userCode});
            newLastUpdate = ((System.DateTime)(results[1]));
            nextPageDate = ((System.Nullable<System.DateTime>)(results[2]));
            return ((string[])(results[0]));
        }

        /// <remarks><paramref name="version"/>: an element naming the client's product version.</remarks>
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        [System.Web.Services.Protocols.SoapHeaderAttribute("EnvironmentHeaderValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute(XmlNamespace + "GetDeclarationStatusesWithInformation", RequestNamespace=XmlNamespace, ResponseNamespace=XmlNamespace, Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public DeclarationStatusInfo[] GetDeclarationStatusesWithInformation(string[] declarationIds, DocumentFormatEnum documentFormat, System.Xml.XmlNode version) {
            object[] results = this.Invoke("GetDeclarationStatusesWithInformation", new object[] {
                        declarationIds,
                        documentFormat,
                        version});
            return ((DeclarationStatusInfo[])(results[0]));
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=EdiPortalService.XmlNamespace)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace=EdiPortalService.XmlNamespace, IsNullable=false)]
    public class AuthenticationHeader : System.Web.Services.Protocols.SoapHeader {
        public AuthenticationMethod Method { get; set; }
        public string Login { get; set; }
        public string OperationKey { get; set; }
        public string Seed { get; set; }
        public System.DateTime Stamp { get; set; }
        public string Signature { get; set; }
        public string CustomerCode { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=EdiPortalService.XmlNamespace)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace=EdiPortalService.XmlNamespace, IsNullable=false)]
    public class EnvironmentHeader : System.Web.Services.Protocols.SoapHeader {
        public string Culture { get; set; }
        public string ServiceVersion { get; set; }
        public string NotificationEMail { get; set; }
    }

    // ---- data types ----

    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=EdiPortalService.XmlNamespace)]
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

    /// <remarks>
    /// Status of one declaration. StatusDetails is the &lt;StatusDetails&gt; element (StatusDetail/Version,
    /// bilans, Url, ...), zipped when DocumentFormat says so.
    /// </remarks>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=EdiPortalService.XmlNamespace)]
    public class DeclarationStatusInfo {
        public string DeclarationId { get; set; }
        public StatusEnum Status { get; set; }
        public bool IsFinalStatus { get; set; }
        public System.DateTime ModificationStamp { get; set; }
        public string UserMessage { get; set; }
        public string ErrorMessage { get; set; }
        public DocumentFormatEnum DocumentFormat { get; set; }
        public System.Xml.XmlNode StatusDetails { get; set; }
    }

    // ---- enums ----
    // Several of them are converted to and from other enums by member name (Enum.Parse on ToString()),
    // so they carry every name the callers convert; each name has its own value (the XmlSerializer
    // refuses two names on one value).

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=EdiPortalService.XmlNamespace)]
    public enum AuthenticationMethod {
        SageBasicMD5,
    }

    /// <remarks>
    /// Operating company. Declarations.Bizlog converts it by name from and to Eai.Shell.Kernel.ServiceOpCoCodeEnum and maps
    /// FR/SP/UK/BE/IT to the front end's codes (EaiDeclarationFile.ToOpCoCode), so it carries every
    /// operating-company name the program uses.
    /// </remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=EdiPortalService.XmlNamespace)]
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

    /// <remarks>Converted by name to and from the declarations protocol's DocumentFormatEnum.</remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=EdiPortalService.XmlNamespace)]
    public enum DocumentFormatEnum {
        Xml,
        XML,
        ZIPedXML,
        ZippedEDIFACT,
        Edifact,
    }

    /// <remarks>
    /// Declaration status; Declarations.Bizlog converts it by name to DeclarationBizlogStatusEnum. The first group is named
    /// by Declarations.Bizlog itself (send results, front-end posting); the rest are the EDI portal statuses that Declarations.Bizlog's
    /// status tables handle (EdiDeclarationManagerObject.cs IsErrorStatus, IsSendErrorStatus, IsFinalStatus,
    /// IsEdiPortalStatus, _getStatusNameDeclaration). The first member is what an answer without a status
    /// reads as.
    /// </remarks>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace=EdiPortalService.XmlNamespace)]
    public enum StatusEnum {
        Error,
        ErrorPath,
        Sent,
        NotAuthorize,
        DataDone,
        IdxStatusReceivedbySBM,
        // EDI portal statuses
        ReceivedByEdiPartner,
        VerifiedByEdiPartner,
        TransformedByEdiPartner,
        TransformationFailed,
        EdiTranslator,
        PostedToDestination,
        AcknowledgedByDestination,
        AcceptedByDestination,
        EdiRejectedByDestination,
        CommunicationWithDestinationFailed,
        PostedToOneRecipient,
        AcknowledgedByOneRecipient,
        AcceptedByOneRecipient,
        AcceptedByAllRecipients,
        RejectedByOneRecipient,
        CommunicationWithOneRecipientFailed,
        CompositeError,
        UnexpectedDeclaration,
        NonConformantEdi,
        NonConformantFormat,
        NonConformantVersion,
        NonConformantAuthorization,
        NonConformantData,
        Canceled,
        CanceledByEdiPartner,
        EdiPartnerSendCommunicationError,
        EdiPartnerSendCommunicationErrorWithDestination,
        DeclarationErrorChecksum,
        InProgress,
        InProgressWithErrors,
        InProgressWithAcceptance,
        PartlyRejected,
        PostedThenClosed,
        PartnerConformant,
        RejectOrAnomaly,
        RedirectTransfert,
        RescueStatus,
        StatusTokenAvailable,
        VersionInValidation,
    }
}
