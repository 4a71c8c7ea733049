/*
 * Sorts declaration statuses into error, send-error, final and portal groups, and turns each
 * status into a display name or a message string. It converts enums between the protocol model and
 * the EdiPortal and SagePortal models by matching member names. It builds portal service objects
 * that carry notification e-mails, computes Base64 MD5 hashes of declaration documents from an XML
 * document, a file or a character buffer, and commits a transaction scope while logging its
 * errors. Most converters are static and hold no state. The instance members that reach other
 * services go through SharedManager, which is read from MainManager.EaiMainManager on first use
 * and then cached.
 */
namespace Eai.Services.Declarations.Bizlog.Declaration {
    #region Usings

    using Eai.Services.Declarations.Bizlog.Declaration.Files;
    using Eai.Services.Declarations.Bizlog.Main;
    using Eai.Services.Declarations.Model.Declaration;
    using Eai.Services.Declarations.Protocol;
    using Eai.Shell.Bizlog;
    using Eai.Shell.Kernel;
    using Eai.Shell.Model;
    using Eai.Shell.Model.EdiPortal;
    using Eai.Shell.Model.Shared;
    using Eai.Shell.Model.SagePortal;
    using System;
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using System.Xml;
    using System.Xml.XPath;
    using Ubiquis.Kernel.Core;
    using Ubiquis.Kernel.Meta;
    using SageID.OAuthClientLibrary.Interfaces;
    using System.Globalization;
    using DocumentFormatEnum = Eai.Services.Declarations.Protocol.DocumentFormatEnum;
    using DeclarationInfo = Eai.Services.Declarations.Protocol.DeclarationInfo;
    using ServiceTypeEnum = Eai.Shell.Kernel.ServiceTypeEnum;
    using ServiceOpCoCodeEnum = Eai.Shell.Kernel.ServiceOpCoCodeEnum;
    using EdiPortal = Eai.Shell.Model.EdiPortal;
    using SagePortal = Eai.Shell.Model.SagePortal;

    #endregion

    [Serializable]
    public sealed partial class EdiDeclarationManagerObject : EdiManagerObject, IEdiDeclarationManager {
        private Sage.Paie.GenerationCOPLAT.IDUCSPlugIn _plugInDucs;
        private EdiAnalyseFichierDonneeObject _analyseFichierDonneeSingleton;

        #region ConstructorUserCode

        private void ConstructorUserCode() {
        }
        #endregion


        #region UserCode

        /// <summary>
        /// Returns true for a fixed set of rejection, non-conformance, cancellation,
        /// transformation-failure, communication-failure, composite and checksum statuses. Every
        /// other status returns false, including the two send-communication errors (see
        /// IsSendErrorStatus), PartlyRejected, RejectOrAnomaly and InProgressWithErrors.
        /// </summary>
        internal bool IsErrorStatus(Eai.Services.Declarations.Protocol.DeclarationBizlogStatusEnum status) {
            if(status.Equals(DeclarationBizlogStatusEnum.UnexpectedDeclaration)
                || status.Equals(DeclarationBizlogStatusEnum.EdiRejectedByDestination)
                || status.Equals(DeclarationBizlogStatusEnum.NonConformantEdi)
                || status.Equals(DeclarationBizlogStatusEnum.NonConformantFormat)
                || status.Equals(DeclarationBizlogStatusEnum.NonConformantAuthorization)
                || status.Equals(DeclarationBizlogStatusEnum.NonConformantVersion)
                || status.Equals(DeclarationBizlogStatusEnum.Canceled)
                || status.Equals(DeclarationBizlogStatusEnum.TransformationFailed)
                || status.Equals(DeclarationBizlogStatusEnum.UnexpectedDeclaration)
                || status.Equals(DeclarationBizlogStatusEnum.CommunicationWithDestinationFailed)
                || status.Equals(DeclarationBizlogStatusEnum.CompositeError)
                || status.Equals(DeclarationBizlogStatusEnum.CommunicationWithOneRecipientFailed)
                || status.Equals(DeclarationBizlogStatusEnum.RejectedByOneRecipient)
                || status.Equals(DeclarationBizlogStatusEnum.CanceledByEdiPartner)
                || status.Equals(DeclarationBizlogStatusEnum.DeclarationErrorChecksum)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only for the two partner send-communication errors. None of the statuses checked by
        /// IsErrorStatus are among them.
        /// </summary>
        internal bool IsSendErrorStatus(DeclarationBizlogStatusEnum status) {
            return status.Equals(DeclarationBizlogStatusEnum.EdiPartnerSendCommunicationError)
                || status.Equals(DeclarationBizlogStatusEnum.EdiPartnerSendCommunicationErrorWithDestination);
        }

        /// <summary>
        /// The switch covers AcceptedByDestination and AcceptedByAllRecipients, and the final
        /// comparison adds AcceptedByOneRecipient. These three accepted statuses are the only ones
        /// that return true.
        /// </summary>
        internal bool IsFinalStatus(DeclarationBizlogStatusEnum status) {
            switch (status) {
                case DeclarationBizlogStatusEnum.AcceptedByDestination:
                case DeclarationBizlogStatusEnum.AcceptedByAllRecipients:
                    return true;
            }
            return (status == DeclarationBizlogStatusEnum.AcceptedByOneRecipient);
        }

        /// <summary>
        /// True for the intermediate statuses reported while the partner or the destination is
        /// still processing: received, transformed, verified, posted and acknowledged, at
        /// destination or per-recipient level. None of them count as error or final statuses in the
        /// methods above.
        /// </summary>
        internal bool IsEdiPortalStatus(DeclarationBizlogStatusEnum status) {
            if (status.Equals(DeclarationBizlogStatusEnum.ReceivedByEdiPartner)
                || status.Equals(DeclarationBizlogStatusEnum.PostedToDestination)
                || status.Equals(DeclarationBizlogStatusEnum.AcknowledgedByDestination)
                || status.Equals(DeclarationBizlogStatusEnum.TransformedByEdiPartner)
                || status.Equals(DeclarationBizlogStatusEnum.VerifiedByEdiPartner)
                || status.Equals(DeclarationBizlogStatusEnum.PostedToOneRecipient)
                || status.Equals(DeclarationBizlogStatusEnum.AcknowledgedByOneRecipient)) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only PostingAborted counts as a SagePortal-side status here.
        /// </summary>
        internal bool IsSagePortalStatus(DeclarationBizlogStatusEnum status) {
            return status == DeclarationBizlogStatusEnum.PostingAborted;
        }
        #endregion
        /// <summary>
        /// Cache behind SharedManager. It stays null until the property is first read.
        /// </summary>
        private IEaiSharedManager _sharedManager = null;
        private IEaiSharedManager SharedManager {
            get {
                // The first read fetches the shared manager from the main manager, and later reads
                // reuse the cached reference.
                if (_sharedManager == null) {
                    _sharedManager = MainManager.EaiMainManager.SharedManager;
                }
                return _sharedManager;
            }
        }

        /// <summary>
        /// Looks up the EdiPortal service for the address, then writes the notification e-mails
        /// into its environment header before returning it. The e-mails are found by the service
        /// type converted from the declaration type, together with the given id. The header is set
        /// on the returned object itself, so callers receive a service that is ready to use.
        /// </summary>
        EdiPortalService _getEdiService(EdiDeclarationDeclarationTypeEnum type, String adresse, String id) {
            EdiPortalService _service = SharedManager.GetEdiService(adresse);
            String notificationEmail = SharedManager.GetNotificationEMails(ConvertServiceTypeFromAdaptor(type), id);
            _service.EnvironmentHeaderValue.NotificationEMail = notificationEmail;
            return _service;
        }
        /// <summary>
        /// Same steps as _getEdiService, applied to the SagePortal service.
        /// </summary>
        SagePortalService _getSageService(EdiDeclarationDeclarationTypeEnum type, String adresse, String id) {
            SagePortalService _service = SharedManager.GetSageService(adresse);
            String notificationEmail = SharedManager.GetNotificationEMails(ConvertServiceTypeFromAdaptor(type), id);
            _service.EnvironmentHeaderValue.NotificationEMail = notificationEmail;
            return _service;
        }
        /// <summary>
        /// Resolves the service type through EaiDeclarationFile, passing this manager as context.
        /// </summary>
        private ServiceTypeEnum ConvertServiceTypeFromAdaptorImplementation(EdiDeclarationDeclarationTypeEnum declarationType) {
            return EaiDeclarationFile.GetServiceType(this, declarationType);
        }

        /// <summary>
        /// Four statuses (Idle, EdiPartnerSendCommunicationError, PostingAborted, Canceled) take
        /// their names from the shared DeclarationCapabilities table. Every other listed status
        /// maps to its own EdiDeclarationBaseStrings resource. A status missing from the chain,
        /// such as FileSendingWaitingResponseFromSagePortal, reaches the final throw.
        /// </summary>
        static string _getStatusNameDeclaration(DeclarationBizlogStatusEnum status) {
            if (status.Equals(DeclarationBizlogStatusEnum.Idle)
                || status.Equals(DeclarationBizlogStatusEnum.EdiPartnerSendCommunicationError)
                || status.Equals(DeclarationBizlogStatusEnum.PostingAborted)
                || status.Equals(DeclarationBizlogStatusEnum.Canceled)) {
                return DeclarationCapabilities.Instance.GetStatusName(status);
            } else if (status.Equals(DeclarationBizlogStatusEnum.EdiPartnerSendCommunicationErrorWithDestination)) {
                return EdiDeclarationBaseStrings.EdiPartnerSendErrorStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.ReceivedByEdiPartner)) {
                return EdiDeclarationBaseStrings.ReceivedByEdiPartnerStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.UnexpectedDeclaration)) {
                return EdiDeclarationBaseStrings.UnexpectedDeclarationStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantEdi)) {
                return EdiDeclarationBaseStrings.NonConformantEdiStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantFormat)) {
                return EdiDeclarationBaseStrings.NonConformantFormatStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantVersion)) {
                return EdiDeclarationBaseStrings.NonConformantVersionStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantAuthorization)) {
                return EdiDeclarationBaseStrings.NonConformantAuthorizationStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.TransformedByEdiPartner)) {
                return EdiDeclarationBaseStrings.TransformedByEdiPartnerStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.TransformationFailed)) {
                return EdiDeclarationBaseStrings.TransformationFailedStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.VerifiedByEdiPartner)) {
                return EdiDeclarationBaseStrings.VerifiedByEdiPartnerStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.CommunicationWithDestinationFailed)) {
                return EdiDeclarationBaseStrings.CommunicationWithDestinationFailedStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.PostedToDestination)) {
                return EdiDeclarationBaseStrings.PostedToDestinationStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.EdiRejectedByDestination)) {
                return EdiDeclarationBaseStrings.EdiRejectedByDestinationStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.AcknowledgedByDestination)) {
                return EdiDeclarationBaseStrings.AcknowledgedByDestinationStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.AcceptedByDestination)) {
                return EdiDeclarationBaseStrings.AcceptedByDestinationStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.InProgress)) {
                return EdiDeclarationBaseStrings.InProgressStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.CompositeError)) {
                return EdiDeclarationBaseStrings.CompositeErrorStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.AcceptedByAllRecipients)) {
                return EdiDeclarationBaseStrings.AcceptedByAllRecipientsStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.RescueStatus)) {
                return EdiDeclarationBaseStrings.RescueStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.CommunicationWithOneRecipientFailed)) {
                return EdiDeclarationBaseStrings.CommunicationWithOneRecipientFailedStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.PostedToOneRecipient)) {
                return EdiDeclarationBaseStrings.PostedToOneRecipientStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.RejectedByOneRecipient)) {
                return EdiDeclarationBaseStrings.RejectedByOneRecipientStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.AcknowledgedByOneRecipient)) {
                return EdiDeclarationBaseStrings.AcknowledgedByOneRecipientStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.AcceptedByOneRecipient)) {
                return EdiDeclarationBaseStrings.AcceptedByOneRecipientStatus;
            } else if (status.Equals(DeclarationBizlogStatusEnum.RedirectTransfert)) {
                return EdiDeclarationBaseStrings.RedirectTransfert;
            } else if (status.Equals(DeclarationBizlogStatusEnum.CanceledByEdiPartner)) {
                return EdiDeclarationBaseStrings.CanceledByEdiPartner;
            } else if (status.Equals(DeclarationBizlogStatusEnum.DeclarationErrorChecksum)) {
                return EdiDeclarationBaseStrings.DeclarationErrorChecksum;
            } else if (status.Equals(DeclarationBizlogStatusEnum.PartlyRejected)) {
                return EdiDeclarationBaseStrings.PartlyRejected;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantData)) {
                return EdiDeclarationBaseStrings.NonConformantData;
            } else if (status.Equals(DeclarationBizlogStatusEnum.InProgressWithErrors)) {
                return EdiDeclarationBaseStrings.InProgressWithErrors;
            } else if(status.Equals(DeclarationBizlogStatusEnum.InProgressWithAcceptance)) {
                return EdiDeclarationBaseStrings.InProgressWithAcceptance;
            } else if(status.Equals(DeclarationBizlogStatusEnum.PostedThenClosed)) {
                return EdiDeclarationBaseStrings.PostedThenClosed;
            } else if(status.Equals(DeclarationBizlogStatusEnum.PartnerConformant)) {
                return EdiDeclarationBaseStrings.PartnerConformant;
            } else if(status.Equals(DeclarationBizlogStatusEnum.RejectOrAnomaly)) {
                return EdiDeclarationBaseStrings.RejectOrAnomaly;
            } else {
                // Thrown for any status not listed above, with that status in the message.
                throw new UbiException(EdiDeclarationStrings.UnexpectedStatusMessage(status));
            }
        }

        /// <summary>
        /// Wraps _getStatusNameDeclaration and swallows every exception, so an unlisted status
        /// yields null rather than an error. For example, FileSendingWaitingResponseFromSagePortal
        /// returns null, and callers must accept a null name.
        /// </summary>
        string _getStatusName(DeclarationBizlogStatusEnum status) {
            String ret = null;
            try {
                ret = _getStatusNameDeclaration(status);
            } catch { }
            return ret;
        }

        private string GetDeclarationTypeNameImplementation(EdiDeclarationDeclarationTypeEnum type) {
            return _getDeclarationTypeName(type);
        }

        /// <summary>
        /// Case-sensitive Enum.Parse. An unknown name throws ArgumentException, while a numeric
        /// string such as "3" parses as the underlying value even if no member has it.
        /// </summary>
        static EdiDeclarationDeclarationTypeEnum _declarationEnumToUbiEnum(string str) {
            return (EdiDeclarationDeclarationTypeEnum)Enum.Parse(typeof(EdiDeclarationDeclarationTypeEnum), str);
        }

        string _getDeclarationTypeName(EdiDeclarationDeclarationTypeEnum type) {
            return EaiDeclarationFile.GetTypeDisplayName(this, type);
        }

        public string ConvertStringDeclarationTypeEnumToLabel(EdiDeclarationDeclarationTypeEnum type) {
            return _getDeclarationTypeName(type);
        }

        /// <summary>
        /// First treats the label as a raw enum member name. If that parse throws, the exception is
        /// discarded and the label is looked up as a display name through EaiDeclarationFile. A
        /// member name therefore returns directly, and only a display label reaches the second
        /// lookup.
        /// </summary>
        EdiDeclarationDeclarationTypeEnum _convertStringLabelToDeclarationTypeEnum(String label) {
            try { //Label is declaration type default Enum ?
                return (EdiDeclarationDeclarationTypeEnum)Enum.Parse(typeof(EdiDeclarationDeclarationTypeEnum), label);
            } catch { }
            return EaiDeclarationFile.GetTypeFromDisplayName(this, label);
        }

        /// <summary>
        /// Maps between enums by member name, so the target enum must declare a member with the
        /// same name or Enum.Parse throws ArgumentException. For an undefined numeric value,
        /// ToString yields the number, which Enum.Parse then accepts as a raw value. The same holds
        /// for every name-based converter below.
        /// </summary>
        static EdiPortal.DocumentFormatEnum _convertDocumentFormatEnumToEdi(DocumentFormatEnum documentFormat) {
            String name = documentFormat.ToString();
            return (EdiPortal.DocumentFormatEnum)Enum.Parse(typeof(EdiPortal.DocumentFormatEnum), name);
        }

        static SagePortal.DocumentFormatEnum _convertDocumentFormatEnumToSagePortal(DocumentFormatEnum documentFormat) {
            String name = documentFormat.ToString();
            return (SagePortal.DocumentFormatEnum)Enum.Parse(typeof(SagePortal.DocumentFormatEnum), name);
        }

        /// <summary>
        /// Overload for values coming from the SagePortal model.
        /// </summary>
        static DocumentFormatEnum _convertDocumentFormatEnumToProtocol(SagePortal.DocumentFormatEnum sageDocumentFormat) {
            String name = sageDocumentFormat.ToString();
            return (DocumentFormatEnum)Enum.Parse(typeof(DocumentFormatEnum), name);
        }

        /// <summary>
        /// Overload for values coming from the EdiPortal model.
        /// </summary>
        static DocumentFormatEnum _convertDocumentFormatEnumToProtocol(EdiPortal.DocumentFormatEnum ediDocumentFormat) {
            String name = ediDocumentFormat.ToString();
            return (DocumentFormatEnum)Enum.Parse(typeof(DocumentFormatEnum), name);
        }

        /// <summary>
        /// Converts a declaration type into the SagePortal service type that has the same member
        /// name.
        /// </summary>
        static SagePortal.ServiceTypeEnum _convertDeclarationTypeToSagePortal(EdiDeclarationDeclarationTypeEnum declarationType) {
            String name = declarationType.ToString();
            return (SagePortal.ServiceTypeEnum)Enum.Parse(typeof(SagePortal.ServiceTypeEnum), name);
        }

        /// <summary>
        /// Reverse of the converter above, from a SagePortal service type back to the declaration
        /// type.
        /// </summary>
        static EdiDeclarationDeclarationTypeEnum _convertDeclarationTypeToProtocol(SagePortal.ServiceTypeEnum sageDeclarationType) {
            String name = sageDeclarationType.ToString();
            return (EdiDeclarationDeclarationTypeEnum)Enum.Parse(typeof(EdiDeclarationDeclarationTypeEnum), name);
        }

        static EdiDeclarationDeclarationTypeEnum _convertDeclarationTypeToProcotol(SagePortal.ServiceTypeEnum sageDeclarationType) {
            String name = sageDeclarationType.ToString();
            return (EdiDeclarationDeclarationTypeEnum)Enum.Parse(typeof(EdiDeclarationDeclarationTypeEnum), name);
        }

        /// <summary>
        /// A null input throws DeclarationInfoMissing. Otherwise the fields are copied into a new
        /// protocol object, and OpCoCode and DocumentFormat pass through the name-based converters,
        /// which can throw if a member name has no match.
        /// </summary>
        static DeclarationInfo _convertDeclarationInfoToProtocol(SagePortal.DeclarationInfo sageDeclarationInfo) {
            if (sageDeclarationInfo == null) {
                throw new UbiException(EdiDeclarationBaseStrings.DeclarationInfoMissing);
            }
            return new Protocol.DeclarationInfo() {
                DeclarationId = sageDeclarationInfo.DeclarationId,
                UserCode = sageDeclarationInfo.UserCode,
                OpCoCode = _convertOpCoCodeToAdaptor(sageDeclarationInfo.OpCoCode),
                CreationStamp = sageDeclarationInfo.CreationStamp,
                Comments = sageDeclarationInfo.Comments,
                Description = sageDeclarationInfo.Description,
                DocumentHash = sageDeclarationInfo.DocumentHash,
                DocumentFormat = _convertDocumentFormatEnumToProtocol(sageDeclarationInfo.DocumentFormat)
            };
        }

        /// <summary>
        /// Parses with ignoreCase set to true, so "acceptedbydestination" gives
        /// AcceptedByDestination. On failure the parse exception is logged and a UbiException
        /// naming the raw string is thrown instead. A successful parse returns from inside the try.
        /// </summary>
        static DeclarationBizlogStatusEnum _convertStatusToEnum(string str) {
            try {
                return (DeclarationBizlogStatusEnum)Enum.Parse(typeof(DeclarationBizlogStatusEnum), str, true);
            }catch(Exception e) {
                UbiLog.Exception(e);
            }
            throw new UbiException(EdiDeclarationStrings.UnexpectedStatusMessage(str));
        }

        /// <summary>
        /// Unlike _convertStatusToEnum, this parse is case-sensitive and lets ArgumentException
        /// propagate.
        /// </summary>
        static DeclarationBizlogStatusEnum _convertStatusToProtocol(EdiPortal.StatusEnum ediStatus) {
            String name = ediStatus.ToString();
            return (DeclarationBizlogStatusEnum)Enum.Parse(typeof(DeclarationBizlogStatusEnum), name);
        }

        static DeclarationBizlogStatusEnum _convertStatusToProtocol(SagePortal.StatusEnum sagePortalStatus) {
            String name = sagePortalStatus.ToString();
            return (DeclarationBizlogStatusEnum)Enum.Parse(typeof(DeclarationBizlogStatusEnum), name);
        }

        /// <summary>
        /// The OpCoCode converters below all map by member name between the kernel, SagePortal,
        /// EdiPortal and protocol enums.
        /// </summary>
        static SagePortal.ServiceOpCoCodeEnum _convertOpCoCodeToSagePortal(ServiceOpCoCodeEnum opCoCode) {
            String name = opCoCode.ToString();
            return (SagePortal.ServiceOpCoCodeEnum)Enum.Parse(typeof(SagePortal.ServiceOpCoCodeEnum), name);
        }

        static EdiPortal.ServiceOpCoCodeEnum _convertOpCoCodeToEdiPortal(ServiceOpCoCodeEnum opCoCode) {
            String name = opCoCode.ToString();
            return (EdiPortal.ServiceOpCoCodeEnum)Enum.Parse(typeof(EdiPortal.ServiceOpCoCodeEnum), name);
        }

        static ServiceOpCoCodeEnum _convertOpCoCodeFromAdaptor(Eai.Services.Declarations.Protocol.OpCoCodeEnum opCoCode) {
            String name = opCoCode.ToString();
            return (ServiceOpCoCodeEnum)Enum.Parse(typeof(ServiceOpCoCodeEnum), name);
        }

        static Eai.Services.Declarations.Protocol.OpCoCodeEnum _convertOpCoCodeToAdaptor(Eai.Shell.Model.SagePortal.ServiceOpCoCodeEnum sageOpCoCode) {
            String name = sageOpCoCode.ToString();
            return (Eai.Services.Declarations.Protocol.OpCoCodeEnum)Enum.Parse(typeof(Eai.Services.Declarations.Protocol.OpCoCodeEnum), name);
        }

        static ServiceOpCoCodeEnum _convertOpCoCodeToProtocol(EdiPortal.ServiceOpCoCodeEnum ediOpCoCode) {
            String name = ediOpCoCode.ToString();
            return (ServiceOpCoCodeEnum)Enum.Parse(typeof(ServiceOpCoCodeEnum), name);
        }

        /// <summary>
        /// Rewrites the destination-level statuses to their per-recipient counterparts, for example
        /// PostedToDestination becomes PostedToOneRecipient and AcceptedByDestination becomes
        /// AcceptedByOneRecipient. Any other status, such as InProgress, comes back unchanged.
        /// </summary>
        static DeclarationBizlogStatusEnum _convertToStatusDetailStatus(DeclarationBizlogStatusEnum status) {
            if (status.Equals(DeclarationBizlogStatusEnum.CommunicationWithDestinationFailed)) {
                return DeclarationBizlogStatusEnum.CommunicationWithOneRecipientFailed;
            } else if (status.Equals(DeclarationBizlogStatusEnum.PostedToDestination)) {
                return DeclarationBizlogStatusEnum.PostedToOneRecipient;
            } else if (status.Equals(DeclarationBizlogStatusEnum.EdiRejectedByDestination)) {
                return DeclarationBizlogStatusEnum.RejectedByOneRecipient;
            } else if (status.Equals(DeclarationBizlogStatusEnum.AcknowledgedByDestination)) {
                return DeclarationBizlogStatusEnum.AcknowledgedByOneRecipient;
            } else if (status.Equals(DeclarationBizlogStatusEnum.AcceptedByDestination)) {
                return DeclarationBizlogStatusEnum.AcceptedByOneRecipient;
            }else {
                return status;
            }
        }

        /// <summary>
        /// Returns the longer message text, not the short name. Its set of statuses differs from
        /// _getStatusNameDeclaration: it includes FileSendingWaitingResponseFromSagePortal through
        /// DeclarationCapabilities, but leaves out InProgress, CompositeError and the per-recipient
        /// statuses, which all throw. Nothing here catches that exception.
        /// </summary>
        string _getStatusMessage(DeclarationBizlogStatusEnum status) {
            if (status.Equals(DeclarationBizlogStatusEnum.AcceptedByDestination)) {
                return EdiDeclarationBaseStrings.AcceptedByDestination;
            } else if (status.Equals(DeclarationBizlogStatusEnum.RescueStatus)) {
                return EdiDeclarationBaseStrings.Rescue;
            } else if (status.Equals(DeclarationBizlogStatusEnum.AcknowledgedByDestination)) {
                return EdiDeclarationBaseStrings.AcknowledgedByDestination;
            } else if (status.Equals(DeclarationBizlogStatusEnum.PostingAborted) 
                || status.Equals(DeclarationBizlogStatusEnum.Idle)
                || status.Equals(DeclarationBizlogStatusEnum.Canceled)
                || status.Equals(DeclarationBizlogStatusEnum.FileSendingWaitingResponseFromSagePortal)) {
                return DeclarationCapabilities.Instance.GetStatusMessage(status);
            } else if (status.Equals(DeclarationBizlogStatusEnum.EdiRejectedByDestination)) {
                return EdiDeclarationBaseStrings.RejectedByDestination;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantEdi)) {
                return EdiDeclarationBaseStrings.NonConformantEdi;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantVersion)) {
                return EdiDeclarationBaseStrings.NonConformantVersion;
            } else if (status.Equals(DeclarationBizlogStatusEnum.PostedToDestination)) {
                return EdiDeclarationBaseStrings.PostedToDestination;
            } else if (status.Equals(DeclarationBizlogStatusEnum.ReceivedByEdiPartner)) {
                return EdiDeclarationBaseStrings.ReceivedByEdiPartner;
            } else if (status.Equals(DeclarationBizlogStatusEnum.TransformationFailed)) {
                return EdiDeclarationBaseStrings.TransformationFailed;
            } else if (status.Equals(DeclarationBizlogStatusEnum.TransformedByEdiPartner)) {
                return EdiDeclarationBaseStrings.TransformedByEdiPartner;
            } else if (status.Equals(DeclarationBizlogStatusEnum.UnexpectedDeclaration)) {
                return EdiDeclarationBaseStrings.UnexpectedDeclaration;
            } else if (status.Equals(DeclarationBizlogStatusEnum.VerifiedByEdiPartner)) {
                return EdiDeclarationBaseStrings.VerifiedByEdiPartner;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantAuthorization)) {
                return EdiDeclarationBaseStrings.NonConformantAuthorization;
            } else if (status.Equals(DeclarationBizlogStatusEnum.NonConformantFormat)) {
                return EdiDeclarationBaseStrings.NonConformantFormat;
            } else if (status.Equals(DeclarationBizlogStatusEnum.CommunicationWithDestinationFailed)) {
                return EdiDeclarationBaseStrings.CommunicationWithDestinationFailed;
            } else if (status.Equals(DeclarationBizlogStatusEnum.RedirectTransfert)) {
                return EdiDeclarationBaseStrings.RedirectTransfert;
            } else if (status.Equals(DeclarationBizlogStatusEnum.CanceledByEdiPartner)) {
                return EdiDeclarationBaseStrings.CanceledByEdiPartner;
            } else if (status.Equals(DeclarationBizlogStatusEnum.DeclarationErrorChecksum)) {
                return EdiDeclarationBaseStrings.DeclarationErrorChecksum;
            } else {
                // The message is prefixed with the product name from the shared manager.
                throw new UbiException(this.SharedManager.GetProductName() + " : " + EdiDeclarationStrings.UnexpectedStatusMessage(status));
            }
        }

        /// <summary>
        /// The document must be an XmlDocument, or the cast yields null and reading DocumentElement
        /// throws. Only the root element's OuterXml is hashed, as UTF-8, so the XML declaration and
        /// any nodes outside the root element do not change the hash.
        /// </summary>
        string _getDeclarationDocumentHash(IXPathNavigable doc) {
            string txt = (doc as XmlDocument).DocumentElement.OuterXml;
            return Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(txt)));
        }

        /// <summary>
        /// A missing file is reported before the try, so it surfaces as DeclarationDocumentMissing
        /// and is not wrapped. Any failure while reading or hashing is wrapped with the product
        /// name.
        /// </summary>
        string _getDeclarationDocumentHash(string fileName) {
            if (!File.Exists(fileName)) {
                throw new UbiException(EdiDeclarationBaseStrings.DeclarationDocumentMissing);
            }
            try {
                // Opened read-only. The hash covers the file's raw bytes, not decoded text.
                using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) {
                    // The buffer is sized once from the stream length and reused for each read.
                    // A file over int range overflows this cast and ends in the catch below.
                    byte[] buf = new byte[(int)stream.Length];
                    using (MemoryStream memstream = new MemoryStream()) {
                        int read;
                        // Each read lands at offset 0 of the same buffer. The memory stream collects
                        // the bytes in order, and the hash below is computed over its contents.
                        while ((read = stream.Read(buf, 0, buf.Length)) > 0) {
                            memstream.Write(buf, 0, read);
                        }
                        // Returns from inside both using blocks, so both streams are disposed on
                        // this path.
                        return Convert.ToBase64String(MD5.Create().ComputeHash(memstream.ToArray()));
                    }
                }
            }catch(Exception ex) {
                throw new UbiException(ex, SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.ComputeDocumentHashError);
            }
        }

        /// <summary>
        /// Encodes the characters as UTF-8 and hashes the result, producing the same Base64 MD5
        /// form as the other overloads. Results from different overloads match only when the bytes
        /// hashed are identical.
        /// </summary>
        string _getDeclarationDocumentHash(char[] buf) {
            try {
                byte[] data = Encoding.UTF8.GetBytes(buf);
                byte[] hash = MD5.Create().ComputeHash(data);
                // The encoded copy can take up to three bytes per char. The reference is dropped
                // and a full collection is requested before the hash is returned.
                data = null;
                GC.Collect();
                return Convert.ToBase64String(hash);
            }catch(Exception ex) {
                throw new UbiException(ex, SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.ComputeDocumentHashError);
            }
        }

        /// <summary>
        /// Forwards to Dispose(true), whose body here is empty.
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
        }
        public void Dispose(bool disposing) {
        }

        /// <summary>
        /// A null scope counts as nothing to commit and returns true. Otherwise the scope is
        /// committed into a fresh error container. If the container is not accepted, the error
        /// count and each error message are written to the debug log and the method returns false.
        /// </summary>
        public bool ValidateTransactionScope(UbiTransactionScope scope) {
            if (scope != null) {
                UbiErrorContainer lastErrors = new UbiErrorContainer();
                scope.Commit(lastErrors, false);
                if (!lastErrors.IsAccepted(false)) {
                    UbiLog.Debug("COMMIT|Nb Erreur : " + lastErrors.ErrorCount.ToString(NumberFormatInfo.CurrentInfo));
                    foreach (UbiError lastError in lastErrors.Errors) {
                        UbiLog.Debug(lastError.Message);
                    }
                    return false;
                }
            }
            return true;
        }
    }
}
