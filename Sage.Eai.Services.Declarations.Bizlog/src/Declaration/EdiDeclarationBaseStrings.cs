namespace Eai.Services.Declarations.Bizlog.Declaration {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class EdiDeclarationBaseStrings {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal EdiDeclarationBaseStrings() {
        }
        
        /// <summary>
        ///   Retourne l'instance de ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eai.Services.Declarations.Bizlog.Declaration.EdiDeclarationBaseStrings", typeof(EdiDeclarationBaseStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        public static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }
        
        protected static string Get(string name) {
            return ResourceManager.GetString(name, resourceCulture);
        }
        
        public static string AcceptedByAllRecipientsStatus { get { return Get("AcceptedByAllRecipientsStatus"); } }
        public static string AcceptedByDestination { get { return Get("AcceptedByDestination"); } }
        public static string AcceptedByDestinationStatus { get { return Get("AcceptedByDestinationStatus"); } }
        public static string AcceptedByOneRecipientStatus { get { return Get("AcceptedByOneRecipientStatus"); } }
        public static string AcknowledgedByDestination { get { return Get("AcknowledgedByDestination"); } }
        public static string AcknowledgedByDestinationStatus { get { return Get("AcknowledgedByDestinationStatus"); } }
        public static string AcknowledgedByOneRecipientStatus { get { return Get("AcknowledgedByOneRecipientStatus"); } }
        public static string AuthorizationInfoMissing { get { return Get("AuthorizationInfoMissing"); } }
        public static string AuthorizationRequestCode { get { return Get("AuthorizationRequestCode"); } }
        public static string BackupOnDiskFailure { get { return Get("BackupOnDiskFailure"); } }
        public static string CanceledByEdiPartner { get { return Get("CanceledByEdiPartner"); } }
        public static string CommunicationWithDestinationFailed { get { return Get("CommunicationWithDestinationFailed"); } }
        public static string CommunicationWithDestinationFailedStatus { get { return Get("CommunicationWithDestinationFailedStatus"); } }
        public static string CommunicationWithOneRecipientFailedStatus { get { return Get("CommunicationWithOneRecipientFailedStatus"); } }
        public static string CompositeErrorStatus { get { return Get("CompositeErrorStatus"); } }
        public static string ComputeDocumentHashError { get { return Get("ComputeDocumentHashError"); } }
        public static string DeclarationAED { get { return Get("DeclarationAED"); } }
        public static string DeclarationAffacturage { get { return Get("DeclarationAffacturage"); } }
        public static string DeclarationAlreadyExist { get { return Get("DeclarationAlreadyExist"); } }
        public static string DeclarationBackupCode { get { return Get("DeclarationBackupCode"); } }
        public static string DeclarationBackupOnDiskFailure { get { return Get("DeclarationBackupOnDiskFailure"); } }
        public static string DeclarationDads { get { return Get("DeclarationDads"); } }
        public static string DeclarationDadsInscription { get { return Get("DeclarationDadsInscription"); } }
        public static string DeclarationDadsu_Assur { get { return Get("DeclarationDadsu_Assur"); } }
        public static string DeclarationDna { get { return Get("DeclarationDna"); } }
        public static string DeclarationDocumentMissing { get { return Get("DeclarationDocumentMissing"); } }
        public static string DeclarationDocumentReadError { get { return Get("DeclarationDocumentReadError"); } }
        public static string DeclarationDsn { get { return Get("DeclarationDsn"); } }
        public static string DeclarationDucs { get { return Get("DeclarationDucs"); } }
        public static string DeclarationDue { get { return Get("DeclarationDue"); } }
        public static string DeclarationEdiRequete { get { return Get("DeclarationEdiRequete"); } }
        public static string DeclarationErrorChecksum { get { return Get("DeclarationErrorChecksum"); } }
        public static string DeclarationIdMissing { get { return Get("DeclarationIdMissing"); } }
        public static string DeclarationIjss { get { return Get("DeclarationIjss"); } }
        public static string DeclarationIjssInscription { get { return Get("DeclarationIjssInscription"); } }
        public static string DeclarationInfoMissing { get { return Get("DeclarationInfoMissing"); } }
        public static string DeclarationPaiement { get { return Get("DeclarationPaiement"); } }
        public static string DeclarationRibToIban { get { return Get("DeclarationRibToIban"); } }
        public static string DeclarationTdfc { get { return Get("DeclarationTdfc"); } }
        public static string DeclarationTva { get { return Get("DeclarationTva"); } }
        public static string DeclarationUrlMissing { get { return Get("DeclarationUrlMissing"); } }
        public static string EdiPartnerSendErrorStatus { get { return Get("EdiPartnerSendErrorStatus"); } }
        public static string EdiRejectedByDestinationStatus { get { return Get("EdiRejectedByDestinationStatus"); } }
        public static string EdifactConverterError { get { return Get("EdifactConverterError"); } }
        public static string ErrorPlugInsDucsMissing { get { return Get("ErrorPlugInsDucsMissing"); } }
        public static string GetDeclarationStatusesResponseMissing { get { return Get("GetDeclarationStatusesResponseMissing"); } }
        public static string InProgressStatus { get { return Get("InProgressStatus"); } }
        public static string InProgressWithAcceptance { get { return Get("InProgressWithAcceptance"); } }
        public static string InProgressWithErrors { get { return Get("InProgressWithErrors"); } }
        public static string NonConformantAuthorization { get { return Get("NonConformantAuthorization"); } }
        public static string NonConformantAuthorizationStatus { get { return Get("NonConformantAuthorizationStatus"); } }
        public static string NonConformantData { get { return Get("NonConformantData"); } }
        public static string NonConformantEdi { get { return Get("NonConformantEdi"); } }
        public static string NonConformantEdiStatus { get { return Get("NonConformantEdiStatus"); } }
        public static string NonConformantFormat { get { return Get("NonConformantFormat"); } }
        public static string NonConformantFormatStatus { get { return Get("NonConformantFormatStatus"); } }
        public static string NonConformantVersion { get { return Get("NonConformantVersion"); } }
        public static string NonConformantVersionStatus { get { return Get("NonConformantVersionStatus"); } }
        public static string OperationKeyMissing { get { return Get("OperationKeyMissing"); } }
        public static string PartlyRejected { get { return Get("PartlyRejected"); } }
        public static string PartnerConformant { get { return Get("PartnerConformant"); } }
        public static string PortalEdiName { get { return Get("PortalEdiName"); } }
        public static string PortalLoginMissing { get { return Get("PortalLoginMissing"); } }
        public static string PostAedDeclarationResponseMissing { get { return Get("PostAedDeclarationResponseMissing"); } }
        public static string PostDadsDeclarationResponseMissing { get { return Get("PostDadsDeclarationResponseMissing"); } }
        public static string PostDadsu_AssurDeclarationResponseMissing { get { return Get("PostDadsu_AssurDeclarationResponseMissing"); } }
        public static string PostDnaDeclarationResponseMissing { get { return Get("PostDnaDeclarationResponseMissing"); } }
        public static string PostDsnDeclarationResponseMissing { get { return Get("PostDsnDeclarationResponseMissing"); } }
        public static string PostDucsDeclarationResponseMissing { get { return Get("PostDucsDeclarationResponseMissing"); } }
        public static string PostDueDeclarationResponseMissing { get { return Get("PostDueDeclarationResponseMissing"); } }
        public static string PostEdiRequeteDeclarationResponseMissing { get { return Get("PostEdiRequeteDeclarationResponseMissing"); } }
        public static string PostIjssDeclarationResponseMissing { get { return Get("PostIjssDeclarationResponseMissing"); } }
        public static string PostPaiementDeclarationResponseMissing { get { return Get("PostPaiementDeclarationResponseMissing"); } }
        public static string PostRibToIbanDeclarationResponseMissing { get { return Get("PostRibToIbanDeclarationResponseMissing"); } }
        public static string PostTdfcDeclarationResponseMissing { get { return Get("PostTdfcDeclarationResponseMissing"); } }
        public static string PostTvaDeclarationResponseMissing { get { return Get("PostTvaDeclarationResponseMissing"); } }
        public static string PostedThenClosed { get { return Get("PostedThenClosed"); } }
        public static string PostedToDestination { get { return Get("PostedToDestination"); } }
        public static string PostedToDestinationStatus { get { return Get("PostedToDestinationStatus"); } }
        public static string PostedToOneRecipientStatus { get { return Get("PostedToOneRecipientStatus"); } }
        public static string ReceivedByEdiPartner { get { return Get("ReceivedByEdiPartner"); } }
        public static string ReceivedByEdiPartnerStatus { get { return Get("ReceivedByEdiPartnerStatus"); } }
        public static string RedirectTransfert { get { return Get("RedirectTransfert"); } }
        public static string RejectOrAnomaly { get { return Get("RejectOrAnomaly"); } }
        public static string RejectedByDestination { get { return Get("RejectedByDestination"); } }
        public static string RejectedByOneRecipientStatus { get { return Get("RejectedByOneRecipientStatus"); } }
        public static string Rescue { get { return Get("Rescue"); } }
        public static string RescueStatus { get { return Get("RescueStatus"); } }
        public static string SeedMissing { get { return Get("SeedMissing"); } }
        public static string SendDeclarationCode { get { return Get("SendDeclarationCode"); } }
        public static string SendDeclarationSuccess { get { return Get("SendDeclarationSuccess"); } }
        public static string SendTdfcWithEdiResponseSuccess { get { return Get("SendTdfcWithEdiResponseSuccess"); } }
        public static string SignatureMissing { get { return Get("SignatureMissing"); } }
        public static string TrackingUrlMissing { get { return Get("TrackingUrlMissing"); } }
        public static string TransformationFailed { get { return Get("TransformationFailed"); } }
        public static string TransformationFailedStatus { get { return Get("TransformationFailedStatus"); } }
        public static string TransformedByEdiPartner { get { return Get("TransformedByEdiPartner"); } }
        public static string TransformedByEdiPartnerStatus { get { return Get("TransformedByEdiPartnerStatus"); } }
        public static string UnexpectedDeclaration { get { return Get("UnexpectedDeclaration"); } }
        public static string UnexpectedDeclarationStatus { get { return Get("UnexpectedDeclarationStatus"); } }
        public static string UpdateDeclarationStatusFailure { get { return Get("UpdateDeclarationStatusFailure"); } }
        public static string UpdateStatusCode { get { return Get("UpdateStatusCode"); } }
        public static string VerifiedByEdiPartner { get { return Get("VerifiedByEdiPartner"); } }
        public static string VerifiedByEdiPartnerStatus { get { return Get("VerifiedByEdiPartnerStatus"); } }
    }
}
