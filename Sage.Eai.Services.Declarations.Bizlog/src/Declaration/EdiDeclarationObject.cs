/*
 * Holds one persisted declaration record and the business operations on it. Its fields are read
 * and written through property descriptors of its model. Each update method opens a
 * UbiTransactionScope on the main manager, assigns one or a few properties and commits; a rejected
 * commit is only logged at debug level and is not thrown. Document reads and writes, XSL rendering
 * and checksums go through EaiDeclarationFile, running locally on the Bizlog layer and otherwise
 * through the EdiRelay sub-relay. Status predicates sort Status into groups that drive deletion,
 * purge and timer decisions, while the nested Factory builds instances, patches old tables and
 * keeps the prior Status.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using Ubiquis.Kernel;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Domains;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Meta.Information;
using Ubiquis.Kernel.Sql;

using Sage.Edi.Declarations.Data;

using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Bizlog.Declaration.Files;
using Eai.Services.Declarations.Protocol;
using Eai.Services.Declarations.Model.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Shared;
using Eai.Services.Declarations.Bizlog.Main;

namespace Eai.Services.Declarations.Bizlog.Declaration
{
	/// <summary>
	/// Declaration entity whose stored values live in model properties. Most public methods and
	/// computed flags near the end of the class only forward to private ...Implementation members
	/// defined earlier, so behaviour changes belong in those private members.
	/// </summary>
	[Serializable]
	public sealed class EdiDeclarationObject : EdiDeclObject, EdiDeclaration
	{
		/// <summary>
		/// Status value captured just before the most recent assignment to Status, written by
		/// OnBeforeSetStatus through the handler that FactoryContext attaches to StatusProperty. It
		/// is a plain field rather than a model property, so it is not among the values read and
		/// written through Model. Before any Status assignment it holds the enum's default value.
		/// </summary>
		private DeclarationBizlogStatusEnum _previousStatus;

		/// <summary>
		/// Runs the base defaults first, then sets four string properties to empty strings; with
		/// this order these assignments win over any value the base sets for the same properties.
		/// </summary>
		public override void FillDefaultValues()
		{
			base.FillDefaultValues();

			InformationUrl = string.Empty;
			NotificationEmail = string.Empty;
			SaveFolder = string.Empty;
			PortalName = string.Empty;
		}

		/// <summary>
		/// Empty hook run at the end of the private constructor; code placed here runs for every
		/// instance the factory creates.
		/// </summary>
		private void ConstructorUserCode()
		{
		}

        /// <summary>
        /// Converts CreationStamp to a nullable DateTime, so a missing stamp gives null rather than
        /// an exception.
        /// </summary>
        public DateTime? CreationStampDateTime
        {
            get
            {
                return CreationStamp == null ? null : (DateTime?)CreationStamp.ToDateTime();
            }
        }

        /// <summary>
        /// Same conversion as CreationStampDateTime, applied to LastModificationStamp.
        /// </summary>
        public DateTime? LastModificationStampDateTime 
        {
            get
            {
                return LastModificationStamp == null ? null : (DateTime?)LastModificationStamp.ToDateTime();
            }
        }

        /// <summary>
        /// Display text for the period in dd/MM/yyyy under the current culture, or an empty string
        /// when PeriodBegin is null. For the refund-normal Type combined with any Nature other than
        /// the normal nature, only the begin date is shown; every other combination shows begin,
        /// the literal " au ", then end. The setter accepts a value and discards it.
        /// </summary>
        public string PeriodCalcule
        {
            get
            {
                if (PeriodBegin != null)
                {
                    if (Type == EdiDeclarationDeclarationTypeEnum.EbrCaDemRemboursTvaNormal
                        && Nature != EdiDeclarationNatureEnum.EbrCaDemRemboursTvaNatureNormale)
                    {
                        return PeriodBegin.ToDateTime(CultureInfo.CurrentCulture).ToString("dd/MM/yyyy", CultureInfo.CurrentCulture);
                    }
                    else
                    {
                        // This branch calls ToDateTime on PeriodEnd as well, so PeriodEnd must be
                        // set whenever PeriodBegin is set and this branch is taken.
                        return PeriodBegin.ToDateTime(CultureInfo.CurrentCulture).ToString("dd/MM/yyyy", CultureInfo.CurrentCulture)
                            + " au " + PeriodEnd.ToDateTime(CultureInfo.CurrentCulture).ToString("dd/MM/yyyy", CultureInfo.CurrentCulture);
                    }
                }
                else
                {
                    return "";
                }
            }

            set { }
        }


        /// <summary>
        /// Looked up through the declaration manager by SBMId on every read; nothing is kept on
        /// this object between reads.
        /// </summary>
        public EdiDeclarationVisuel Visuel
        {
            get { return MainManagerObject.DeclarationManagerObject.GetDeclarationVisuel(this.SBMId); }
        }

        /// <summary>
        /// True when StatusDetails has at least one element, judged by its first element being
        /// non-null.
        /// </summary>
        public bool HasStatusDetails
        {
            get
            {
                return this.StatusDetails.FirstElement != null;
            }
        }

        /// <summary>
        /// Returns one of two fixed strings chosen by IsTest; unlike NatureLabel and
        /// TypeDeclarationLabel it does not go through a localized label lookup.
        /// </summary>
        public string IsTestLabel
        {
            get
            {
                return IsTest ? "Test" : "Réel";
            }
        }

        /// <summary>
        /// The type label comes from the declaration manager's own conversion, while the two labels
        /// below use UbiCSharpEnum localized labels for their enums.
        /// </summary>
        public string TypeLabel
        {
            get
            {
                return MainManagerObject.DeclarationManagerObject.ConvertStringDeclarationTypeEnumToLabel(Type);
            }
        }

        public string NatureLabel
        {
            get
            {
                return UbiCSharpEnum.GetLocalizedLabel(Nature);
            }
        }

        public string TypeDeclarationLabel
        {
            get
            {
                return UbiCSharpEnum.GetLocalizedLabel(TypeDeclaration);
            }
        }

        /// <summary>
        /// Sets IsSendBack inside a transaction scope and hands that scope to the declaration
        /// manager's ValidateTransactionScope instead of committing it here, so the commit and its
        /// error handling follow that manager method rather than the _logError pattern used by the
        /// other updates.
        /// </summary>
        private void _updateIsSendBack(bool value)
        {
            UbiErrorContainer ErrorContainer = new UbiErrorContainer();
            using (UbiTransactionScope TransactionScope = new UbiTransactionScope(MainManager))
            {
                this.IsSendBack = value;
                MainManagerObject.DeclarationManagerObject.ValidateTransactionScope(TransactionScope);
            }
        }

		private void UpdateIsSendBackImplementation(bool value)
		{
			_updateIsSendBack(value);
		}

        /// <summary>
        /// True only when every status detail is InProgress, ReceivedByEdiPartner,
        /// SentAndReceivedForEdiPartner or Initial; the first detail with any other status gives
        /// false at once. An empty StatusDetails list gives true. IsStatusTimer consults this only
        /// while the parent Status is InProgress.
        /// </summary>
        public bool _isStatusChildTimer
        {
            get
            {
                foreach (EdiStatusDetail _detail in this.StatusDetails)
                {
                    if (_detail.Status != DeclarationBizlogStatusEnum.EbrCaInProgressStatus
                        && _detail.Status != DeclarationBizlogStatusEnum.EbrCaReceivedByEdiPartnerStatus
                        && _detail.Status != DeclarationBizlogStatusEnum.EbrCaSentAndReceivedForEdiPartnerStatus
                        && _detail.Status != DeclarationBizlogStatusEnum.EbrCaInitialStatus)
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Maps a status to the display text stored in StatusName. Four statuses take their name
        /// from DeclarationCapabilities, every other listed status maps to a fixed
        /// EdiDeclarationBaseStrings resource, and any status without a branch throws UbiException.
        /// UpdateFinalStatus and DuplicateDeclaration both call this, so a new enum member must get
        /// a branch here or those calls fail.
        /// </summary>
        private static string _getStatusName(DeclarationBizlogStatusEnum status)
        {
            // These four statuses are named by the shared capabilities instance rather than by a
            // local resource string.
            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaInitialStatus)
                || status.Equals(DeclarationBizlogStatusEnum.EbrCaWaitingEdiPartnerToSendStatus)
                || status.Equals(DeclarationBizlogStatusEnum.EbrCaSentAndReceivedForEdiPartnerStatus)
                || status.Equals(DeclarationBizlogStatusEnum.EbrCaWaitingDelegationUpdateStatus))
            {
                return DeclarationCapabilities.Instance.GetStatusName(status);
            }

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaEdiPartnerSendErrorStatus)) //En Production -- Relance transfert EDI
                return EdiDeclarationBaseStrings.EdiPartnerSendErrorStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaReceivedByEdiPartnerStatus)) //Réception par EDI
                return EdiDeclarationBaseStrings.ReceivedByEdiPartnerStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaDeclarationNotExpectedStatus)) //Non demandée
                return EdiDeclarationBaseStrings.UnexpectedDeclarationStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformEdiStatus)) //Demande de remboursement EDI non conforme
                return EdiDeclarationBaseStrings.NonConformantEdiStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformFormatStatus)) //Formt demande de remboursement EDI non conforme
                return EdiDeclarationBaseStrings.NonConformantFormatStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformVersionStatus)) //version demande de remboursement EDI non conforme
                return EdiDeclarationBaseStrings.NonConformantVersionStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformAuthorizationStatus)) //Autorisation/délégation non conforme
                return EdiDeclarationBaseStrings.NonConformantAuthorizationStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaTransformedByEdiPartnerStatus)) //Transformation par EDI
                return EdiDeclarationBaseStrings.TransformedByEdiPartnerStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaTransformedFailureStatus)) //Echec de la transformation
                return EdiDeclarationBaseStrings.TransformationFailedStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaVerifiedByEdiPartnerStatus)) //Vérification par EDI
                return EdiDeclarationBaseStrings.VerifiedByEdiPartnerStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaCommunicationWithDestinationFailedStatus)) //Communication avec l'administration échouée
                return EdiDeclarationBaseStrings.CommunicationWithDestinationFailedStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaPostedToDestinationStatus)) //Transmis à l'administration
                return EdiDeclarationBaseStrings.PostedToDestinationStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaDeclarationRejectedByDestinationStatus)) //Rejeté par l'administration
                return EdiDeclarationBaseStrings.EdiRejectedByDestinationStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaAcknowledgedByDestinationStatus)) //Revision par l'administration
                return EdiDeclarationBaseStrings.AcknowledgedByDestinationStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaAcceptedByDestinationStatus)) //Acceptée par l'administration
                return EdiDeclarationBaseStrings.AcceptedByDestinationStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaInProgressStatus)) //En cours
                return EdiDeclarationBaseStrings.InProgressStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaCompositeErrorStatus)) //Erreur Composite
                return EdiDeclarationBaseStrings.CompositeErrorStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaAcceptedByAllRecipientsStatus)) //Acceptée par tous les destinataires
                return EdiDeclarationBaseStrings.AcceptedByAllRecipientsStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaRescueStatus)) //Simple aiguillage
                return EdiDeclarationBaseStrings.RescueStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaCommunicationWithOneRecipientFailedStatus)) //Erreur composite - Communication avec le destinataire impossible
                return EdiDeclarationBaseStrings.CommunicationWithOneRecipientFailedStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaPostedToOneRecipientStatus)) //Erreur composite - Transmis au destinataire
                return EdiDeclarationBaseStrings.PostedToOneRecipientStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaRejectedByOneRecipientStatus)) //Erreur composite - Rejeté par un destinataire
                return EdiDeclarationBaseStrings.RejectedByOneRecipientStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaAcknowledgedByOneRecipientStatus)) //Erreur composite - Révisé par un destinataire
                return EdiDeclarationBaseStrings.AcknowledgedByOneRecipientStatus;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaAcceptedByOneRecipientStatus)) //Erreur composite - Accepté par un destinataire
                return EdiDeclarationBaseStrings.AcceptedByOneRecipientStatus;
            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaRedirectTransfertStatus)) //Aiguillage en cours
                return EdiDeclarationBaseStrings.RedirectTransfert;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaStatusCanceledByEdiPartnerStatus))
                return EdiDeclarationBaseStrings.CanceledByEdiPartner;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaErrorChecksumStatus))
                return EdiDeclarationBaseStrings.DeclarationErrorChecksum;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaPartlyRejectedStatus))
                return  EdiDeclarationBaseStrings.PartlyRejected;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformDataStatus)) //Erreur composite - Données non conformes
                return EdiDeclarationBaseStrings.NonConformantData;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaInProgressWithErrorsStatus)) //Erreur composite - EN Cours Erreur
                return EdiDeclarationBaseStrings.InProgressWithErrors;

            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaInProgressWithAcceptanceStatus)) //Erreur composite - EN Cours Acceptation
                return EdiDeclarationBaseStrings.InProgressWithAcceptance;
            
            if (status.Equals(DeclarationBizlogStatusEnum.EbrCaPostedThenClosedStatus))
                return EdiDeclarationBaseStrings.PostedThenClosed;
            
            // Reached only for a status with no branch above; the exception message is built from
            // that status.
            throw new UbiException(EdiDeclarationStrings.UnexpectedStatusMessage(status));
        }

		/// <summary>
		/// Stores the final flag, the new Status and its derived StatusName in one transaction.
		/// Assigning Status fires the OnBeforeSet hook, so PreviousStatus becomes the value held
		/// before this call. If _getStatusName throws for an unmapped status, the exception leaves
		/// the scope before Commit is called. A rejected commit is only written to the debug log,
		/// so the caller gets no signal of failure.
		/// </summary>
		private void UpdateFinalStatusImplementation(DeclarationBizlogStatusEnum status, bool isFinalStatus)
		{
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
			{
				this.IsFinalStatus = isFinalStatus;
				this.Status = status;
				// StatusName is recomputed from the new status here so the stored name stays in
				// step with Status; the Status setter alone does not update it.
				this.StatusName = _getStatusName(status);

				UbiErrorContainer errorContainer = new UbiErrorContainer();

				transactionScope.Commit(errorContainer, true);

				// When the error container does not accept the commit outcome, its errors are
				// logged and the method returns normally without rethrowing; every update method
				// below follows this same pattern.
				if (!errorContainer.IsAccepted(true))
				{
					this._logError(errorContainer);
				}
			}
		}

		/// <summary>
		/// Skips the transaction entirely when the new address equals the stored one under C#
		/// ordinal string comparison, so repeated calls with the same value cause no commit. Null
		/// and an empty string count as different values and do trigger a commit.
		/// </summary>
		private void UpdateDeclarationNotificationEmailImplementation(string EmailNot)
		{
            if (this.NotificationEmail != EmailNot)
            {
                using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
                {
                    NotificationEmail = EmailNot;

                    UbiErrorContainer errorContainer = new UbiErrorContainer();

                    transactionScope.Commit(errorContainer, true);

                    if (!errorContainer.IsAccepted(true))
                    {
                        this._logError(errorContainer);
                    }
                }
            }
		}

        #region GetDeclarationDocument (Methode)

        /// <summary>
        /// Reads the declaration's XML through a new EaiDeclarationFile on the Bizlog layer and
        /// returns the whole document as OuterXml text. The converted flag chooses between the
        /// converted document and the plain one. Any failure is logged as an Error event against
        /// ShownId and the Type name, then rethrown as a UbiException that wraps the original
        /// exception.
        /// </summary>
        private string GetDeclarationDocumentImplementationBizlog(bool converted)
        {
            System.Xml.XmlDocument _result = null;

            try
            {
                EaiDeclarationFile _declarationFile = EaiDeclarationFile.Create(this.MainManager.DeclarationManager, this);

                if (converted)
                {
                    _result = _declarationFile.GetConvertedXmlDocument();
                }
                else
                {
                    _result = _declarationFile.GetXmlDocument();
                }
            }
            catch (Exception ex)
            {
                string t = string.Empty;
                // Converter errors keep their own message after the product name; any other
                // exception is replaced by the generic read-error text, while its raw message is
                // still passed to LogEvent as a separate argument.
                if (ex is EdifactConverterException)
                {
                    t = this.MainManager.EaiMainManager.SharedManager.GetProductName() + " : " + ex.Message;
                }
                else
                {
                    t = this.MainManager.EaiMainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.DeclarationDocumentReadError;
                }
                this.MainManager.EaiMainManager.SharedManager.LogEvent(EdiDeclarationBaseStrings.DeclarationBackupCode, this.ShownId, this.Type.ToString(), EaiEventLogSeverityEnum.Error, t, ex.Message, new UbiTimestamp());
                throw new UbiException(ex, t);
            }

            return _result.OuterXml;
        }

        /// <summary>
        /// Writes the given XML text as the declaration's document through
        /// EaiDeclarationFile.CreateXmlDocument. Failures are logged and rethrown as on the read
        /// path, except that a UbiException keeps its own message with no product prefix, while any
        /// other exception becomes the product name plus the generic read-error text.
        /// </summary>
        private void SetDeclarationDocumentImplementationBizlog(string declarationDoc)
        {
            try
            {
                EaiDeclarationFile.Create(this.MainManager.DeclarationManager, this).CreateXmlDocument(declarationDoc);
            }
            catch (Exception ex)
            {
                string t;
                if (ex is UbiException)
                {
                    t = ex.Message;
                }
                else
                {
                    t = this.MainManager.EaiMainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.DeclarationDocumentReadError;

                }
                this.MainManager.EaiMainManager.SharedManager.LogEvent(EdiDeclarationBaseStrings.DeclarationBackupCode, this.ShownId, this.Type.ToString(), EaiEventLogSeverityEnum.Error, t, ex.Message, new UbiTimestamp());
                throw new UbiException(ex, t);
            }
        }

        /// <summary>
        /// Runs locally whatever the Layer is, unlike the document get and set methods, which check
        /// Layer first; the name comes from a new EaiDeclarationFile built for this declaration.
        /// </summary>
        private string GetDeclarationDocumentFileNameImplementation()
        {
            return EaiDeclarationFile.Create(this.MainManager.DeclarationManager, this).FileName;
        }

        #endregion GetDeclarationDocument
        /// <summary>
        /// Writes the error count and then each error message at debug level; this is the only
        /// handling the update methods give a rejected commit.
        /// </summary>
        private void _logError(UbiErrorContainer err)
        {
            UbiLog.Debug("COMMIT|Nb Erreur : " + err.ErrorCount.ToString(CultureInfo.CurrentCulture));
            foreach (UbiError item in err.Errors)
            {
                UbiLog.Debug(item.Message);
            }
        }

		/// <summary>
		/// Creates a new declaration in one transaction, seeded from this one but with a new GUID
		/// used as both SBMId and ShownId, Initial status with its mapped name, IsFinalStatus
		/// false, both stamps set to the current local time and a comment naming this declaration's
		/// SBMId. Returns null when the commit is not accepted. Properties not assigned below, such
		/// as Nature, TypeDeclaration, Establishment, AuthorizationSBMId, ChecksumDeclaration,
		/// PortalName, SendToFrontal and IdAzure, keep whatever CreateDeclaration gives them.
		/// </summary>
		private EdiDeclaration DuplicateDeclarationImplementation()
		{
			EdiDeclaration newDeclaration = null;
			
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(this.MainManager))
			{
                newDeclaration = this.MainManager.DeclarationManager.CreateDeclaration();
				
                newDeclaration.Comment = "Demande de remboursement de TVA créée à partir de la déclaration " + this.SBMId;
                // DateTime.Now is local time, so both stamps on the copy follow the server's clock
                // and time zone.
                newDeclaration.CreationStamp = new UbiTimestamp(DateTime.Now);
                newDeclaration.Description = this.Description;
                newDeclaration.Destination = this.Destination;
                newDeclaration.FileResponse = this.FileResponse;
                newDeclaration.InformationUrl = this.InformationUrl;
                newDeclaration.IsArchive = newDeclaration.IsArchive;
                newDeclaration.IsCSV = this.IsCSV;
                newDeclaration.IsFinalStatus = false;
                newDeclaration.IsFromImport = this.IsFromImport;
                newDeclaration.IsSendBack = this.IsSendBack;
                newDeclaration.IsTest = this.IsTest;
                newDeclaration.IsXmlFormat = this.IsXmlFormat;
                newDeclaration.LastModificationStamp = new UbiTimestamp(DateTime.Now);
                newDeclaration.NotificationEmail = this.NotificationEmail;
                newDeclaration.OpCoCode = this.OpCoCode;
                newDeclaration.Origine = this.Origine;
                newDeclaration.PeriodBegin = this.PeriodBegin;
                newDeclaration.PeriodEnd = this.PeriodEnd;
                newDeclaration.ProductId = this.ProductId;
                newDeclaration.ProductName = this.ProductName;
                newDeclaration.RefDossier = this.RefDossier;
                newDeclaration.SaveFolder = this.SaveFolder;
                // A new GUID gives the copy its own key; Visuel and status-detail lookups are
                // keyed by SBMId, so reusing the source value would make both declarations resolve
                // to the same entries.
                newDeclaration.SBMId = Guid.NewGuid().ToString();
                newDeclaration.ShownId = newDeclaration.SBMId;
                newDeclaration.SerialNumber = this.SerialNumber;
                newDeclaration.Status = DeclarationBizlogStatusEnum.EbrCaInitialStatus;
                // Uses the same name mapping as UpdateFinalStatus so StatusName matches the
                // Initial status the copy starts in.
                newDeclaration.StatusName = _getStatusName(DeclarationBizlogStatusEnum.EbrCaInitialStatus);
                newDeclaration.TaxDebtorId = this.TaxDebtorId;
                newDeclaration.TaxDebtorName = this.TaxDebtorName;
                newDeclaration.TraductEdiFileName = this.TraductEdiFileName;
                newDeclaration.Type = this.Type;
                newDeclaration.Version = this.Version;

                Console.Write(newDeclaration.IsErrorStatus);

				UbiErrorContainer errorContainer = new UbiErrorContainer();
				transactionScope.Commit(errorContainer, true);
                if (!errorContainer.IsAccepted(true))
				{
					this._logError(errorContainer);
					// Returning inside the using block still disposes the scope; callers must be
					// ready for a null result.
					return null;
				}
			}

			return newDeclaration;
		}

        /// <summary>
        /// Renders the declaration's XML through an XSL stylesheet into outputFile on the Bizlog
        /// layer. Returns true without doing any work when outputFile is Stream.Null, true after
        /// rendering, and false when the source XML file does not exist.
        /// </summary>
        private bool TransformDeclarationTransformByXSLViewImplementationBizlog(System.IO.Stream outputFile, string style, string xmlDocFilename, EdiDeclarationDeclarationTypeEnum type)
        {
            if (outputFile == System.IO.Stream.Null)
            {
                return true;
            }

            EaiDeclarationFile declarationFile = EaiDeclarationFile.Create(this.MainManager.DeclarationManager, this);

            // Only whether xmlDocFilename is empty matters: any non-empty value switches the
            // source to BilanFileName, and its text is otherwise not used.
            string xDocPath = declarationFile.FileNameView;
            if (!String.IsNullOrEmpty(xmlDocFilename))
            {
                xDocPath = declarationFile.BilanFileName;
            }

            if (File.Exists(xDocPath))
            {
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                xDoc = UbiFile.LoadXmlDocument(xDocPath);

                // A document that contains an EncryptedData element is decrypted from its root,
                // and the decrypted node's XML replaces the document content before it is
                // transformed.
                if (xDoc.OuterXml.IndexOf("<EncryptedData>") != -1)
                {
                    System.Xml.XmlNode xMLNode = Ubiquis.Kernel.Cryptography.UbiProtectedConfigurationProvider.Decrypt(xDoc.DocumentElement, "ubiquis");
                    xDoc.InnerXml = xMLNode.OuterXml;
                }

                // The stylesheet for the given type is located, then every ".xsl" in its path is
                // replaced by style, so style must carry the extension itself; for example a path
                // ending in decl.xsl with style _view.xsl becomes decl_view.xsl.
                string stylePath = EaiDeclarationFile.GetStyleSheetFilePath(this.MainManager.DeclarationManager, type);
                stylePath = stylePath.Replace(".xsl", style);

                this.MainManager.EaiMainManager.SharedManager.TransformByXSLView(xDoc, stylePath, outputFile);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Dispatches on Layer: the Bizlog layer runs the transformation in process, and any other
        /// layer forwards the call with all its arguments to the EdiRelay sub-relay of the proxy
        /// context. The document get and set methods below use the same dispatch.
        /// </summary>
        private bool TransformDeclarationTransformByXSLViewImplementation(System.IO.Stream outputFile, string style, string xmlDocFilename, EdiDeclarationDeclarationTypeEnum type)
        {
            if (this.Layer == UbiBaseObject.LayerEnum.Bizlog)
            {
                return this.TransformDeclarationTransformByXSLViewImplementationBizlog(outputFile, style, xmlDocFilename, type);
            }

            return this.ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationTransformDeclarationTransformByXSLView(this, outputFile, style, xmlDocFilename, type);
        }

		/// <summary>
		/// Stores the dossier reference and the translated EDI file name together, so both values
		/// are committed by the same transaction.
		/// </summary>
		private void UpdateDeclarationRefDossierImplementation(string refDossier, string fichierTraduit)
		{
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
			{
				RefDossier = refDossier;
                this.TraductEdiFileName = fichierTraduit;

				UbiErrorContainer errorContainer = new UbiErrorContainer();
				transactionScope.Commit(errorContainer, true);

				if (!errorContainer.IsAccepted(true))
				{
					_logError(errorContainer);
				}
			}
		}

        /// <summary>
        /// Changes the test flag in its own transaction; IsTestLabel reflects the new value after
        /// this.
        /// </summary>
        private void UpdateDeclarationAsTestImplementation(bool test)
        {
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
			{
                IsTest = test;

                UbiErrorContainer errorContainer = new UbiErrorContainer();
                transactionScope.Commit(errorContainer, true);

                if (!errorContainer.IsAccepted(true))
                {
                    _logError(errorContainer);
                }
			}
        }

        /// <summary>
        /// Parses both strings with the current culture's date format, so the same text can mean
        /// different days under different cultures; for example 05/04 is 5 April under a day-first
        /// pattern and 4 May under a month-first one. Text that does not parse makes DateTime.Parse
        /// throw FormatException before Commit is called.
        /// </summary>
        private void UpdateDeclarationPeriodeImplementation(string deb, string fin)
        {
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
			{
                this.PeriodBegin = new UbiDate(DateTime.Parse(deb, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None));
                this.PeriodEnd = new UbiDate(DateTime.Parse(fin, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None));
                
                UbiErrorContainer errorContainer = new UbiErrorContainer();
                transactionScope.Commit(errorContainer, true);

                if (!errorContainer.IsAccepted(true))
                {
                    _logError(errorContainer);
                }
			}
            
        }

        /// <summary>
        /// Stores the company name and its identifier together in one commit; the identifier is not
        /// checked for any format here.
        /// </summary>
        private void UpdateDeclarationSocieteImplementation(string societe, string siren)
        {
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
			{
                this.TaxDebtorName = societe;
                this.TaxDebtorId = siren;

                UbiErrorContainer errorContainer = new UbiErrorContainer();
                transactionScope.Commit(errorContainer, true);

                if (!errorContainer.IsAccepted(true))
                {
                    _logError(errorContainer);
                }
			}
        }


        /// <summary>
        /// Hashes the unconverted document text prefixed by name with MD5 over its UTF-8 bytes and
        /// returns the result as Base64, so the 16-byte hash gives a 24-character string ending in
        /// ==. The document is fetched through GetDeclarationDocument, so on a non-Bizlog layer it
        /// comes through the relay.
        /// </summary>
        private string _checksumDocument(string name)
        {
            string declarationDocument = this.GetDeclarationDocument(false);
            // An XML declaration at the very start is dropped so that only the content after it is
            // hashed; for example <?xml version="1.0"?><D/> is hashed as name followed by <D/>. A
            // declaration not at position 0 is left in place.
            if (declarationDocument.IndexOf("<?xml ") == 0)
            {
                int _posFin = declarationDocument.IndexOf("?>");
                declarationDocument = declarationDocument.Substring(_posFin + 2);
            }

            // Callers pass CreationStamp.ToString(), so the checksum also depends on the text form
            // of the stamp; changing CreationStamp or its formatting makes a stored checksum stop
            // matching.
            declarationDocument = name + declarationDocument;

            return Convert.ToBase64String(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(declarationDocument)));
        }

        #region CheckSum

        #region Verify

        /// <summary>
        /// A null or empty stored checksum is treated as first use: a checksum is computed and
        /// stored, and true is returned without any comparison. Otherwise the newly computed value
        /// must equal ChecksumDeclaration exactly. Any exception, including a failed document read,
        /// is logged at debug level and reported as false.
        /// </summary>
        private bool VerifyChecksumDocumentImplementation()
        {
            try
            {
                if (string.IsNullOrEmpty(this.ChecksumDeclaration))
                {
                    this.WriteChecksumDeclaration();
                    return true;
                }

                // Builds the name prefix exactly as WriteChecksumDeclaration does, which both
                // sides need for the comparison to hold; a null CreationStamp throws here and ends
                // in the catch, giving false.
                return _checksumDocument(this.CreationStamp.ToString()).Equals(this.ChecksumDeclaration);
            }
            catch (Exception ex)
            {
                UbiLog.Debug(ex);
            }

            return false;
        }
        #endregion Verify

        #region Write

        /// <summary>
        /// Recomputes the checksum from the current document and CreationStamp and stores it in one
        /// commit; a rejected commit is only logged.
        /// </summary>
        private void WriteChecksumDeclarationImplementation()
        {
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
			{
                this.ChecksumDeclaration = _checksumDocument(this.CreationStamp.ToString());

                UbiErrorContainer errorContainer = new UbiErrorContainer();
                transactionScope.Commit(errorContainer, true);

                if (!errorContainer.IsAccepted(true))
                {
                    _logError(errorContainer);
                }
			}
        }
        #endregion Write

        #endregion CheckSum

        /// <summary>
        /// Works only when EaiDeclarationFile.Create returns an EaiRibToIbanDeclarationFile for
        /// this declaration; any other file type makes the cast throw InvalidCastException. Like
        /// the file-name lookup, it runs locally whatever the Layer is.
        /// </summary>
        private void CreateCSVFileFromDeclarationImplementation(string FileName)
        {
            EaiDeclarationFile _declarationFile = EaiDeclarationFile.Create(this.MainManager.DeclarationManager, this);

            EaiRibToIbanDeclarationFile _eaiRibIbandDeclare = (EaiRibToIbanDeclarationFile)_declarationFile;

            _eaiRibIbandDeclare.CreateCSVFromXML(this, FileName);
        }

        /// <summary>
        /// On the Bizlog layer the document is read in process; any other layer asks the EdiRelay
        /// sub-relay, passing this declaration and the converted flag.
        /// </summary>
        private string GetDeclarationDocumentImplementation(bool converted)
        {
            if (this.Layer == UbiBaseObject.LayerEnum.Bizlog)
            {
                return this.GetDeclarationDocumentImplementationBizlog(converted);
            }

            return this.ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationGetDeclarationDocument(this, converted);
        }

        /// <summary>
        /// Same Layer dispatch as GetDeclarationDocumentImplementation, with no return value.
        /// </summary>
        private void SetDeclarationDocumentImplementation(string declarationDoc)
        {
            if (this.Layer == UbiBaseObject.LayerEnum.Bizlog)
            {
                this.SetDeclarationDocumentImplementationBizlog(declarationDoc);
            }
            else
            {
                this.ProxyContext.Relay.GetSubRelay<EdiRelay>().DeclarationSetDeclarationDocument(this, declarationDoc);
            }
        }


        /// <summary>
        /// Called through the FactoryContext handler before a new Status value is stored, so
        /// this.Status still holds the old value here; newValue is not used.
        /// </summary>
        private void OnBeforeSetStatus(object newValue)
        {
            _previousStatus = this.Status;
        }

        /// <summary>
        /// True for statuses that mark a non-requested declaration, rejection by the destination,
        /// non-conformity, waiting for a delegation update, a failed transformation or
        /// communication, a composite error, failure or rejection by one recipient, cancellation by
        /// the EDI partner or a checksum error. IsDeletable, IsBeforeReturnStatusDetail and
        /// IsGoodStatusForArchiveSavePurge depend on it, and WaitingDelegationUpdate also belongs
        /// to IsSendErrorStatus.
        /// </summary>
        private bool IsErrorStatusImplementation
        {
            get
            {
                if (Status.Equals(DeclarationBizlogStatusEnum.EbrCaDeclarationNotExpectedStatus) // Non demandée          => EDI Server/Portail -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaDeclarationRejectedByDestinationStatus) // Rejeté par l'administration => Administration -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformEdiStatus) // Demande de remboursement EDI non conforme       => EDI Server/Portail -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformFormatStatus) // Format demande de remboursement EDI non conforme => EDI Server/Portail -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformAuthorizationStatus) // Autorisation/délégation non conforme => EDI Server/Portail -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaNonConformVersionStatus) // version non conforme     => EDI Server/Portail -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaWaitingDelegationUpdateStatus)
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaTransformedFailureStatus) // Echec de la transformation => EDI Server/Portail -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaDeclarationNotExpectedStatus)
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaCommunicationWithDestinationFailedStatus) // Communication avec l'administration échouée => Monitoring EDI -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaCompositeErrorStatus) // Erreur composite
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaCommunicationWithOneRecipientFailedStatus) // Erreur composite - Communication avec le destinataire impossible
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaRejectedByOneRecipientStatus) // Erreur composite - Rejeté par un destinataire
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaStatusCanceledByEdiPartnerStatus)
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaErrorChecksumStatus) // Intégrité du fichier invalide => EdiPortal -> Terminal
                    )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Checks run in order and the first matching group decides: Initial, Rescue,
        /// RedirectTransfert and SentAndReceivedForEdiPartner are deletable; EDI portal statuses
        /// only once IsFinalStatus is set; error and send-error statuses always; composite statuses
        /// follow IsErrorStatus; anything else follows IsFinalStatus. For example CompositeError is
        /// caught by the error check before the composite one and gives true, while InProgress
        /// reaches the composite check and gives false.
        /// </summary>
        private bool IsDeletableImplementation
        {
            get
            {
                if (IsClientStatus)
                {
                    return true;
                }

                if (IsRescueStatus || IsRedirectTransfertStatus)
                {
                    return true;
                }

                if (IsSagePortalStatus)
                {
                    return true;
                }

                // AcknowledgedByDestination and PostedToDestination are EDI portal statuses, so
                // for them the stored IsFinalStatus flag decides.
                if (IsEdiPortalStatus)
                {
                    return this.IsFinalStatus;
                }

                if (IsErrorStatus || IsSendErrorStatus)
                {
                    return true;
                }

                if (IsCompositeStatus)
                {
                    return this.IsErrorStatus;
                }

                if (IsFinalStatus)
                {
                    return true;
                }
                
                return false;
            }
        }

        /// <summary>
        /// Only the Initial status counts as a client status.
        /// </summary>
        private bool IsClientStatusImplementation
        {
            get
            {
                return Status.Equals(DeclarationBizlogStatusEnum.EbrCaInitialStatus); // Etat initial
            }
        }

        /// <summary>
        /// Groups CompositeError and InProgress; since CompositeError is also an error status,
        /// IsErrorStatus separates the two wherever this flag is used.
        /// </summary>
        private bool IsCompositeStatusImplementation
        {
            get
            {
                return Status == DeclarationBizlogStatusEnum.EbrCaCompositeErrorStatus //Erreur composite
                    || Status == DeclarationBizlogStatusEnum.EbrCaInProgressStatus;
            }
        }

        /// <summary>
        /// Covers waiting for the EDI partner to send, a send error reported by the partner, and
        /// waiting for a delegation update.
        /// </summary>
        private bool IsSendErrorStatusImplementation
        {
            get
            {
                if (Status.Equals(DeclarationBizlogStatusEnum.EbrCaWaitingEdiPartnerToSendStatus) // En cours de routage et transfert
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaEdiPartnerSendErrorStatus) // Erreur recu par EDI Partenaire   => EDI Server/Portail -> Terminal
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaWaitingDelegationUpdateStatus) // En attente de mise à jour délégation
                    )
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Covers the four statuses reported by the destination administration: acknowledged,
        /// posted, accepted and rejected.
        /// </summary>
        private bool IsDestinationStatusImplementation
        {
            get
            {
                if (Status.Equals(DeclarationBizlogStatusEnum.EbrCaAcknowledgedByDestinationStatus) //Revision par l'administration
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaPostedToDestinationStatus) //Transmis à l'administration
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaAcceptedByDestinationStatus) //Acceptée par l'administration
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaDeclarationRejectedByDestinationStatus) //Rejetté par l'administration
                    )
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Matches the rescue status alone.
        /// </summary>
        private bool IsRescueStatusImplementation
        {
            get
            {
                return Status == DeclarationBizlogStatusEnum.EbrCaRescueStatus; //Simple aiguillage
            }
        }

        /// <summary>
        /// Matches the redirect-transfer status alone.
        /// </summary>
        private bool IsRedirectTransfertStatusImplementation
        {
            get
            {
                return Status == DeclarationBizlogStatusEnum.EbrCaRedirectTransfertStatus; //Aiguillage en cours
            }
        }

        /// <summary>
        /// Matches SentAndReceivedForEdiPartner alone.
        /// </summary>
        private bool IsSagePortalStatusImplementation
        {
            get
            {
                return Status == DeclarationBizlogStatusEnum.EbrCaSentAndReceivedForEdiPartnerStatus; // Réception sur la plateforme EDI
            }
        }

        /// <summary>
        /// Seven statuses in which the EDI partner or destination still holds the declaration; two
        /// of them, AcknowledgedByDestination and PostedToDestination, are also destination
        /// statuses.
        /// </summary>
        private bool IsEdiPortalStatusImplementation
        {
            get
            {
                if (Status.Equals(DeclarationBizlogStatusEnum.EbrCaReceivedByEdiPartnerStatus) // Réception par EDI Partenaire            => EDI Server/Portail -> Edi/PortailServeur
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaAcknowledgedByDestinationStatus) // Prévoir par l'administration          => Administration -> EDI/Portail
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaVerifiedByEdiPartnerStatus) // Vérification par EDI Partenaire        => EDI Server/Portail -> Edi/PortailServeur
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaTransformedByEdiPartnerStatus) // Transformation par EDI Partenaire    => EDI Server/Portail -> Edi/PortailServeur
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaPostedToDestinationStatus) // Transmission vers l'administration      => EDI Server/Portail -> Edi/PortailServeur
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaPostedToOneRecipientStatus) // Erreur composite - Transmis au destinataire
                    || Status.Equals(DeclarationBizlogStatusEnum.EbrCaAcknowledgedByOneRecipientStatus) // Erreur composite - Révisé par un destinataire
                    )
                {
                    return true;
                }

                return false;
            }
        }
        
        /// <summary>
        /// True for the six early routing statuses listed first, and for every error status except
        /// CompositeError; all other statuses give false. For example NonConformFormat is an error
        /// status and gives true, while CompositeError is excluded and gives false.
        /// </summary>
        private bool IsBeforeReturnStatusDetailImplementation
        {
            get
            {
                if (Status == DeclarationBizlogStatusEnum.EbrCaSentAndReceivedForEdiPartnerStatus
                    || Status == DeclarationBizlogStatusEnum.EbrCaInitialStatus
                    || Status == DeclarationBizlogStatusEnum.EbrCaReceivedByEdiPartnerStatus
                    || Status == DeclarationBizlogStatusEnum.EbrCaRedirectTransfertStatus
                    || Status == DeclarationBizlogStatusEnum.EbrCaVerifiedByEdiPartnerStatus
                    || Status == DeclarationBizlogStatusEnum.EbrCaRescueStatus)
                {
                    return true;
                }

                if (IsErrorStatus && Status != DeclarationBizlogStatusEnum.EbrCaCompositeErrorStatus) 
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Uses the same groups as IsDeletable but in a different order and with different results:
        /// Initial and SentAndReceivedForEdiPartner give false here while IsDeletable gives true,
        /// and the composite check comes before the error check, so CompositeError yields
        /// IsErrorStatus, which is true, and InProgress yields false. A status in no group falls
        /// back to the stored IsFinalStatus flag; AcceptedByDestination, for example, is in no
        /// group and returns that flag.
        /// </summary>
        private bool IsGoodStatusForArchiveSavePurgeImplementation
        {
            get
            {
                bool retour = false;

                if (IsClientStatus)
                    retour = false;
                else if (IsRedirectTransfertStatus || IsRescueStatus)
                    retour = true;
                else if (IsSagePortalStatus)
                    retour = false;
                else if (IsEdiPortalStatus)
                    retour = this.IsFinalStatus;
                else if (IsCompositeStatus)
                    retour = this.IsErrorStatus;
                else if (IsErrorStatus || IsSendErrorStatus)
                    retour = true;
                else if (IsFinalStatus)
                    retour = true;

                return retour;
            }
        }

        /// <summary>
        /// Derived purely from Status: the three acceptance statuses count as final here whatever
        /// the stored IsFinalStatus flag says.
        /// </summary>
        private bool IsFinalStatusOtherImplementation
        {
            get
            {
                return Status == DeclarationBizlogStatusEnum.EbrCaAcceptedByDestinationStatus //Acceptée par l'administration
                    || Status == DeclarationBizlogStatusEnum.EbrCaAcceptedByAllRecipientsStatus //Erreur composite - Accepté par tous les destinataires
                    || Status == DeclarationBizlogStatusEnum.EbrCaAcceptedByOneRecipientStatus; //Erreur composite - Accepté par un destinataire
            }
        }

        /// <summary>
        /// False once IsFinalStatus is set. Otherwise true while the partner has received or
        /// verified the declaration, and true for InProgress only when _isStatusChildTimer holds,
        /// meaning every status detail is still in an early state or there are none. For example
        /// InProgress with one detail in AcceptedByDestination gives false.
        /// </summary>
        private bool IsStatusTimerImplementation
        {
            get
            {
                if (IsFinalStatus)
                {
                    return false;
                }

                if (Status == DeclarationBizlogStatusEnum.EbrCaReceivedByEdiPartnerStatus // Réception par EDI Partenaire            => EDI Server/Portail -> Edi/PortailServeur
                    || Status == DeclarationBizlogStatusEnum.EbrCaVerifiedByEdiPartnerStatus) // Vérification par EDI Partenaire
                {
                    return true;
                }

                if (Status == DeclarationBizlogStatusEnum.EbrCaInProgressStatus
                    && _isStatusChildTimer)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Returns the value captured by OnBeforeSetStatus, which is the Status held before the
        /// latest assignment.
        /// </summary>
        private DeclarationBizlogStatusEnum PreviousStatusImplementation
        {
            get
            {
                return _previousStatus;
            }
        }

		/// <summary>
		/// Commits the new nature alone; PeriodCalcule reads Nature, so this can switch the period
		/// text between a single date and a range.
		/// </summary>
		private void UpdateDeclarationNatureImplementation(EdiDeclarationNatureEnum nature)
		{
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
			{
				Nature = nature;

				UbiErrorContainer errorContainer = new UbiErrorContainer();
				transactionScope.Commit(errorContainer, true);

				if (!errorContainer.IsAccepted(true))
				{
					_logError(errorContainer);
				}
			}
		}

		/// <summary>
		/// Commits the declaration type enum alone; this is TypeDeclaration, a separate property
		/// from Type.
		/// </summary>
		private void UpdateDeclarationTypeImplementation(EdiDeclarationTypeEnum type)
		{
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
			{
				TypeDeclaration = type;

				UbiErrorContainer errorContainer = new UbiErrorContainer();
				transactionScope.Commit(errorContainer, true);

				if (!errorContainer.IsAccepted(true))
				{
					_logError(errorContainer);
				}
			}
		}

        /// <summary>
        /// Commits the establishment alone, following the same commit-and-log pattern as the other
        /// single-property updates.
        /// </summary>
        private void UpdateDeclarationEstablishmentImplementation(string establishment)
        {
            using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
            {
                this.Establishment = establishment;

                UbiErrorContainer errorContainer = new UbiErrorContainer();
                transactionScope.Commit(errorContainer, true);

                if (!errorContainer.IsAccepted(true))
                {
                    _logError(errorContainer);
                }
            }
        }

		#region What follows is the code that will be replaced at the next generation.

		/// <summary>
		/// Model and factory for this entity: creates instances, patches table data when upgrading
		/// from older meta-model versions and, through FactoryContext, hooks Status assignments so
		/// the previous value is kept.
		/// </summary>
		[Serializable]
		public sealed class Factory : EdiDeclarationModel
		{
            /// <summary>
            /// A patch is requested only when the stored data comes from a meta-model version below
            /// 5; UserDefinedSchemaPatch then adds the steps that apply.
            /// </summary>
            protected override bool DefinesUserDefinedSchemaPatch(IUbiInformation fromInfo)
            {
                return fromInfo.BizlogMetaModelVersion < 5;
            }

            /// <summary>
            /// Blocks are cumulative, each running when the source version is below its threshold,
            /// so upgrading from version 2 queues the InstanceId, ShownId and LastModificationStamp
            /// updates in that order, and from version 4 only the last. Only the SELECT in the
            /// first block is executed here; the UPDATE statements are only appended to
            /// sqlCommands.
            /// </summary>
            protected override void UserDefinedSchemaPatch(IUbiInformation fromInfo, UbiSqlConnection cnx, UbiCache cache, string tableName, System.Collections.Generic.IList<string> sqlCommands)
            {
                if (fromInfo.BizlogMetaModelVersion < 3)
                {
                    using (UbiSqlResultSet results = cnx.ExecuteQuery("Select SBMID  from [" + tableName + "]"))
                    {
                        while (results.MoveNext())
                        {
                            // One UPDATE per existing row gives each row its own new GUID in
                            // InstanceId, formatted by the connection's dialect.
                            string sbmId = results.GetString(0);
                            // The SBMId is quoted with its single quotes doubled, so an id a'b is
                            // written as 'a''b'; a null id becomes an empty string literal.
                            sqlCommands.Add("UPDATE " + tableName + " SET InstanceId = " + cnx.Dialect.FormatGuid(Guid.NewGuid()) + "  WHERE SBMId = '" + (sbmId ?? string.Empty).Replace("'", "''") + "'");
                        }
                    }
                }

                // ShownId takes the value of SBMID in every row.
                if (fromInfo.BizlogMetaModelVersion < 4)
                {
                    sqlCommands.Add("UPDATE " + tableName + " SET ShownId = SBMID");
                }

                // Only rows without a LastModificationStamp are touched; rows with a stamp keep
                // it.
                if (fromInfo.BizlogMetaModelVersion < 5)
                {
                    //MAJ de la lastModifiStamp pour les bases de CA 3.50 non MAJ (par script de correction sur B4)
                    sqlCommands.Add("UPDATE " + tableName + " SET LastModificationStamp = CreationStamp where LastModificationStamp is null");
                }
            }

            /// <summary>
            /// Registers the object type and the entity name with the base model, then attaches a
            /// FactoryContext, whose constructor subscribes to Status changes.
            /// </summary>
            internal Factory(EdiModel model)
                : base(model, typeof(EdiDeclarationObject), "EdiDeclaration")
			{
				Context = new FactoryContext(this);
			}

            /// <summary>
            /// The only creation path for instances, since the constructor is private.
            /// </summary>
            public override UbiBaseObject NewInstance(UbiMainManager mainManager)
			{
				return new EdiDeclarationObject(this, mainManager);
			}


            

            /// <summary>
            /// Context for this model that adds the Status before-set subscription on top of the
            /// base EdiDeclObject context.
            /// </summary>
            public sealed class FactoryContext : EdiDeclObject.Factory.FactoryContext
            {
                private void FactoryContextConstructorUserCode()
                {
                }

                /// <summary>
                /// The handler is attached once per context on the model's StatusProperty, and its
                /// instance argument lets it update the _previousStatus of whichever declaration is
                /// being changed.
                /// </summary>
                internal FactoryContext(EdiDeclarationModel model)
                    : base(model)
                {
                    // Événement avant modification pour conserver le status précédent
                    model.StatusProperty.OnBeforeSet += OnBeforeSetEventHandlerForStatus;

                    // Runs the empty user hook after the subscription is in place.
                    FactoryContextConstructorUserCode();
                }

                // Événement avant modification pour conserver le status précédent
                private void OnBeforeSetEventHandlerForStatus(UbiTransactable instance, object newValue)
                {
                    ((EdiDeclarationObject)instance).OnBeforeSetStatus(newValue);
                }

                /// <summary>
                /// Narrows the base Model to EdiDeclarationModel so StatusProperty and the other
                /// typed properties are reachable.
                /// </summary>
                public new EdiDeclarationModel Model { get { return (EdiDeclarationModel)base.Model; } }
            }

		}

		/// <summary>
		/// Every property accessor below reads its descriptor through this, casting the factory to
		/// EdiDeclarationModel; the nested Factory derives from that model.
		/// </summary>
		private EdiDeclarationModel Model { get { return (EdiDeclarationModel)GetFactory(); } }

		/// <summary>
		/// Casts the factory's context to the nested FactoryContext type.
		/// </summary>
		private Factory.FactoryContext FactoryContext { get { return (Factory.FactoryContext)GetFactory().Context; } }

		// This constructor is used by the factory to create objects. 

        private EdiDeclarationObject(EdiDeclarationModel model, UbiMainManager mainManager)
			: base(model, mainManager)
        {
            // Runs the user hook after the base constructor has set up the model and main manager.
            this.ConstructorUserCode();
        }

		/// <summary>
		/// SBMId
		/// </summary>
		public string SBMId
		{
			// Key used by Visuel, GetFromStatusDetails and the comment on a duplicate;
			// DuplicateDeclaration gives each copy a new GUID here.
			get { return StringPropertyValue(Model.SBMIdProperty); }
			set { SetStringPropertyValue(Model.SBMIdProperty, value); }
		}

		/// <summary>
		/// Type
		/// </summary>
		public EdiDeclarationDeclarationTypeEnum Type
		{
			// Read by PeriodCalcule, TypeLabel and the logged error events.
			get { return (EdiDeclarationDeclarationTypeEnum) EnumPropertyValue(Model.TypeProperty); }
			set { SetEnumPropertyValue(Model.TypeProperty, value); }
		}

		/// <summary>
		/// IsXmlFormat
		/// </summary>
		public bool IsXmlFormat
		{
			get { return BooleanPropertyValue(Model.IsXmlFormatProperty); }
			set { SetBooleanPropertyValue(Model.IsXmlFormatProperty, value); }
		}

		/// <summary>
		/// Status
		/// </summary>
		public DeclarationBizlogStatusEnum Status
		{
			// Setting this fires the OnBeforeSet handler attached in FactoryContext, which saves
			// the old value for PreviousStatus. This setter does not update StatusName;
			// UpdateFinalStatus sets both.
			get { return (DeclarationBizlogStatusEnum)EnumPropertyValue(Model.StatusProperty); }
			set { SetEnumPropertyValue(Model.StatusProperty, value); }
		}

		/// <summary>
		/// StatusName
		/// </summary>
		public string StatusName
		{
			get { return StringPropertyValue(Model.StatusNameProperty); }
			set { SetStringPropertyValue(Model.StatusNameProperty, value); }
		}

		/// <summary>
		/// IsFinalStatus
		/// </summary>
		public bool IsFinalStatus
		{
			// Stored flag, independent of Status; IsDeletable, IsGoodStatusForArchiveSavePurge and
			// IsStatusTimer consult it, while IsFinalStatusOther derives finality from Status
			// alone.
			get { return BooleanPropertyValue(Model.IsFinalStatusProperty); }
			set { SetBooleanPropertyValue(Model.IsFinalStatusProperty, value); }
		}

		/// <summary>
		/// InformationUrl
		/// </summary>
		public string InformationUrl
		{
			get { return StringPropertyValue(Model.InformationUrlProperty); }
			set { SetStringPropertyValue(Model.InformationUrlProperty, value); }
		}

		/// <summary>
		/// CreationStamp
		/// </summary>
		public UbiTimestamp CreationStamp
		{
			// Its ToString() text prefixes the checksum input, so changing it makes a stored
			// ChecksumDeclaration stop matching.
			get { return TimestampPropertyValue(Model.CreationStampProperty); }
			set { SetTimestampPropertyValue(Model.CreationStampProperty, value); }
		}

		/// <summary>
		/// LastModificationStamp
		/// </summary>
		public UbiTimestamp LastModificationStamp
		{
			get { return TimestampPropertyValue(Model.LastModificationStampProperty); }
			set { SetTimestampPropertyValue(Model.LastModificationStampProperty, value); }
		}

		/// <summary>
		/// PeriodBegin
		/// </summary>
		public UbiDate PeriodBegin
		{
			// A null value makes PeriodCalcule return an empty string.
			get { return DatePropertyValue(Model.PeriodBeginProperty); }
			set { SetDatePropertyValue(Model.PeriodBeginProperty, value); }
		}

		/// <summary>
		/// PeriodEnd
		/// </summary>
		public UbiDate PeriodEnd
		{
			get { return DatePropertyValue(Model.PeriodEndProperty); }
			set { SetDatePropertyValue(Model.PeriodEndProperty, value); }
		}

		/// <summary>
		/// Origine
		/// </summary>
		public string Origine
		{
			get { return StringPropertyValue(Model.OrigineProperty); }
			set { SetStringPropertyValue(Model.OrigineProperty, value); }
		}

		/// <summary>
		/// Destination
		/// </summary>
		public string Destination
		{
			get { return StringPropertyValue(Model.DestinationProperty); }
			set { SetStringPropertyValue(Model.DestinationProperty, value); }
		}

		/// <summary>
		/// TaxDebtorName
		/// </summary>
		public string TaxDebtorName
		{
			get { return StringPropertyValue(Model.TaxDebtorNameProperty); }
			set { SetStringPropertyValue(Model.TaxDebtorNameProperty, value); }
		}

		/// <summary>
		/// TaxDebtorId
		/// </summary>
		public string TaxDebtorId
		{
			get { return StringPropertyValue(Model.TaxDebtorIdProperty); }
			set { SetStringPropertyValue(Model.TaxDebtorIdProperty, value); }
		}

		/// <summary>
		/// ProductId
		/// </summary>
		public string ProductId
		{
			get { return StringPropertyValue(Model.ProductIdProperty); }
			set { SetStringPropertyValue(Model.ProductIdProperty, value); }
		}

		/// <summary>
		/// ProductName
		/// </summary>
		public string ProductName
		{
			get { return StringPropertyValue(Model.ProductNameProperty); }
			set { SetStringPropertyValue(Model.ProductNameProperty, value); }
		}

		/// <summary>
		/// PortalName
		/// </summary>
		public string PortalName
		{
			get { return StringPropertyValue(Model.PortalNameProperty); }
			set { SetStringPropertyValue(Model.PortalNameProperty, value); }
		}

		/// <summary>
		/// OpCoCode
		/// </summary>
		public ServiceOpCoCodeEnum OpCoCode
		{
			get { return (ServiceOpCoCodeEnum) EnumPropertyValue(Model.OpCoCodeProperty); }
			set { SetEnumPropertyValue(Model.OpCoCodeProperty, value); }
		}

		/// <summary>
		/// Version
		/// </summary>
		public string Version
		{
			get { return StringPropertyValue(Model.VersionProperty); }
			set { SetStringPropertyValue(Model.VersionProperty, value); }
		}

		/// <summary>
		/// SerialNumber
		/// </summary>
		public string SerialNumber
		{
			get { return StringPropertyValue(Model.SerialNumberProperty); }
			set { SetStringPropertyValue(Model.SerialNumberProperty, value); }
		}

		/// <summary>
		/// Description
		/// </summary>
		public string Description
		{
			get { return StringPropertyValue(Model.DescriptionProperty); }
			set { SetStringPropertyValue(Model.DescriptionProperty, value); }
		}

		/// <summary>
		/// Comment
		/// </summary>
		public string Comment
		{
			get { return StringPropertyValue(Model.CommentProperty); }
			set { SetStringPropertyValue(Model.CommentProperty, value); }
		}

		/// <summary>
		/// NotificationEmail
		/// </summary>
		public string NotificationEmail
		{
			get { return StringPropertyValue(Model.NotificationEmailProperty); }
			set { SetStringPropertyValue(Model.NotificationEmailProperty, value); }
		}

		/// <summary>
		/// FileResponse
		/// </summary>
		public bool FileResponse
		{
			get { return BooleanPropertyValue(Model.FileResponseProperty); }
			set { SetBooleanPropertyValue(Model.FileResponseProperty, value); }
		}

		/// <summary>
		/// IsArchive
		/// </summary>
		public bool IsArchive
		{
			get { return BooleanPropertyValue(Model.IsArchiveProperty); }
			set { SetBooleanPropertyValue(Model.IsArchiveProperty, value); }
		}

		/// <summary>
		/// AuthorizationSBMId
		/// </summary>
		public string AuthorizationSBMId
		{
			get { return StringPropertyValue(Model.AuthorizationSBMIdProperty); }
			set { SetStringPropertyValue(Model.AuthorizationSBMIdProperty, value); }
		}

		/// <summary>
		/// TraductEdiFileName
		/// </summary>
		public string TraductEdiFileName
		{
			get { return StringPropertyValue(Model.TraductEdiFileNameProperty); }
			set { SetStringPropertyValue(Model.TraductEdiFileNameProperty, value); }
		}

		/// <summary>
		/// SaveFolder
		/// </summary>
		public string SaveFolder
		{
			get { return StringPropertyValue(Model.SaveFolderProperty); }
			set { SetStringPropertyValue(Model.SaveFolderProperty, value); }
		}

		/// <summary>
		/// IsFromImport
		/// </summary>
		public bool IsFromImport
		{
			get { return BooleanPropertyValue(Model.IsFromImportProperty); }
			set { SetBooleanPropertyValue(Model.IsFromImportProperty, value); }
		}

		/// <summary>
		/// IsTest
		/// </summary>
		public bool IsTest
		{
			get { return BooleanPropertyValue(Model.IsTestProperty); }
			set { SetBooleanPropertyValue(Model.IsTestProperty, value); }
		}

		/// <summary>
		/// IsErrorStatus
		/// </summary>
		public bool IsErrorStatus { get { return IsErrorStatusImplementation; } }

		/// <summary>
		/// ChecksumDeclaration
		/// </summary>
		public string ChecksumDeclaration
		{
			// Base64 MD5 written by WriteChecksumDeclaration; a null or empty value means no
			// checksum yet, and VerifyChecksumDocument then writes one.
			get { return StringPropertyValue(Model.ChecksumDeclarationProperty); }
			set { SetStringPropertyValue(Model.ChecksumDeclarationProperty, value); }
		}

		/// <summary>
		/// RefDossier
		/// </summary>
		public string RefDossier
		{
			get { return StringPropertyValue(Model.RefDossierProperty); }
			set { SetStringPropertyValue(Model.RefDossierProperty, value); }
		}

		/// <summary>
		/// IsSendBack
		/// </summary>
		public bool IsSendBack
		{
			get { return BooleanPropertyValue(Model.IsSendBackProperty); }
			set { SetBooleanPropertyValue(Model.IsSendBackProperty, value); }
		}

		/// <summary>
		/// IsCSV
		/// </summary>
		public bool IsCSV
		{
			get { return BooleanPropertyValue(Model.IsCSVProperty); }
			set { SetBooleanPropertyValue(Model.IsCSVProperty, value); }
		}

		/// <summary>
		/// IsDeletable
		/// </summary>
		public bool IsDeletable { get { return IsDeletableImplementation; } }

		/// <summary>
		/// IsClientStatus
		/// </summary>
		public bool IsClientStatus { get { return IsClientStatusImplementation; } }

		/// <summary>
		/// IsCompositeStatus
		/// </summary>
		public bool IsCompositeStatus { get { return IsCompositeStatusImplementation; } }

		/// <summary>
		/// IsSendErrorStatus
		/// </summary>
		public bool IsSendErrorStatus { get { return IsSendErrorStatusImplementation; } }

		/// <summary>
		/// IsDestinationStatus
		/// </summary>
		public bool IsDestinationStatus { get { return IsDestinationStatusImplementation; } }

		/// <summary>
		/// IsRescueStatus
		/// </summary>
		public bool IsRescueStatus { get { return IsRescueStatusImplementation; } }

		/// <summary>
		/// IsRedirectTransfertStatus
		/// </summary>
		public bool IsRedirectTransfertStatus { get { return IsRedirectTransfertStatusImplementation; } }

		/// <summary>
		/// IsSagePortalStatus
		/// </summary>
		public bool IsSagePortalStatus { get { return IsSagePortalStatusImplementation; } }

		/// <summary>
		/// IsEdiPortalStatus
		/// </summary>
		public bool IsEdiPortalStatus { get { return IsEdiPortalStatusImplementation; } }

		/// <summary>
		/// IsBeforeReturnStatusDetail
		/// </summary>
		public bool IsBeforeReturnStatusDetail { get { return IsBeforeReturnStatusDetailImplementation; } }

		/// <summary>
		/// IsGoodStatusForArchiveSavePurge
		/// </summary>
		public bool IsGoodStatusForArchiveSavePurge { get { return IsGoodStatusForArchiveSavePurgeImplementation; } }

		/// <summary>
		/// IsFinalStatusOther
		/// </summary>
		public bool IsFinalStatusOther { get { return IsFinalStatusOtherImplementation; } }

		/// <summary>
		/// IsStatusTimer
		/// </summary>
		public bool IsStatusTimer { get { return IsStatusTimerImplementation; } }

		/// <summary>
		/// PreviousStatus
		/// </summary>
		public DeclarationBizlogStatusEnum PreviousStatus { get { return PreviousStatusImplementation; } }

		/// <summary>
		/// Nature
		/// </summary>
		public EdiDeclarationNatureEnum Nature
		{
			// Together with Type, decides whether PeriodCalcule shows one date or a range.
			get { return (EdiDeclarationNatureEnum) EnumPropertyValue(Model.NatureProperty); }
			set { SetEnumPropertyValue(Model.NatureProperty, value); }
		}

		/// <summary>
		/// Establishment
		/// </summary>
		public string Establishment
		{
			get { return StringPropertyValue(Model.EstablishmentProperty); }
			set { SetStringPropertyValue(Model.EstablishmentProperty, value); }
		}

		/// <summary>
		/// TypeDeclaration
		/// </summary>
		public EdiDeclarationTypeEnum TypeDeclaration
		{
			get { return (EdiDeclarationTypeEnum) EnumPropertyValue(Model.TypeDeclarationProperty); }
			set { SetEnumPropertyValue(Model.TypeDeclarationProperty, value); }
		}

		/// <summary>
		/// SendToFrontal
		/// </summary>
		public bool SendToFrontal
		{
			get { return BooleanPropertyValue(Model.SendToFrontalProperty); }
			set { SetBooleanPropertyValue(Model.SendToFrontalProperty, value); }
		}

		/// <summary>
		/// IdAzure
		/// </summary>
		public string IdAzure
		{
			get { return StringPropertyValue(Model.IdAzureProperty); }
			set { SetStringPropertyValue(Model.IdAzureProperty, value); }
		}

		/// <summary>
		/// ShownId
		/// </summary>
		public string ShownId
		{
			// Passed to logged events; a duplicate sets it equal to its new SBMId, and the version
			// 4 patch copies SBMID into it.
			get { return StringPropertyValue(Model.ShownIdProperty); }
			set { SetStringPropertyValue(Model.ShownIdProperty, value); }
		}

		/// <summary>
		/// StatusDetails
		/// </summary>
		public UbiList<EdiStatusDetail> StatusDetails
        {
            // Collection read from the model; HasStatusDetails and _isStatusChildTimer both read
            // it.
            get { return (UbiList<EdiStatusDetail>)CollectionPropertyValue(Model.StatusDetailsProperty); }
        }


        public EdiStatusDetail GetFromStatusDetails(string declarationId, string taxDebtorId, string recipientId, string facilityId,
                                                            UbiDate periodBegin, UbiDate periodEnd, string statusId)
        {

            // Looks up the first status detail in the declaration index with a composite key: this
            // declaration's SBMId first, then the arguments in parameter order, which must match
            // the order of the index's key parts.
            return (EdiStatusDetail)World.DeclarationModel.StatusDetailModel.ByDeclarationIndex.GetFirstThat(MainManagerObject,
                new object[] { this.SBMId, declarationId, taxDebtorId, recipientId, facilityId, periodBegin, periodEnd, statusId });
        }


		/// <summary>
		/// UpdateIsSendBack
		/// </summary>
		public void UpdateIsSendBack(bool value)
		{
			// Goes through ValidateTransactionScope rather than a local commit; see
			// _updateIsSendBack.
			UpdateIsSendBackImplementation(value);
		}

		/// <summary>
		/// UpdateFinalStatus
		/// </summary>
		public void UpdateFinalStatus(DeclarationBizlogStatusEnum status, bool isFinalStatus)
		{
			// Also updates StatusName and, through the Status hook, PreviousStatus.
			UpdateFinalStatusImplementation(status, isFinalStatus);
		}

		/// <summary>
		/// UpdateDeclarationNotificationEmail
		/// </summary>
		public void UpdateDeclarationNotificationEmail(string EmailNot)
		{
			UpdateDeclarationNotificationEmailImplementation(EmailNot);
		}

		/// <summary>
		/// GetDeclarationDocument
		/// </summary>
		public string GetDeclarationDocument(bool converted)
		{
			// Routed by Layer; the Bizlog path rethrows read failures as UbiException after
			// logging them.
			return GetDeclarationDocumentImplementation(converted);
		}

		/// <summary>
		/// SetDeclarationDocument
		/// </summary>
		public void SetDeclarationDocument(string declarationDoc)
		{
			SetDeclarationDocumentImplementation(declarationDoc);
		}

		/// <summary>
		/// GetDeclarationDocumentFileName
		/// </summary>
		public string GetDeclarationDocumentFileName()
		{
			return GetDeclarationDocumentFileNameImplementation();
		}

		/// <summary>
		/// DuplicateDeclaration
		/// </summary>
		public EdiDeclaration DuplicateDeclaration()
		{
			// Returns null rather than throwing when the copy's commit is rejected.
			return DuplicateDeclarationImplementation();
		}

		/// <summary>
		/// UpdateDeclarationRefDossier
		/// </summary>
		public void UpdateDeclarationRefDossier(string refDossier, string fichierTraduit)
		{
			UpdateDeclarationRefDossierImplementation(refDossier, fichierTraduit);
		}

		/// <summary>
		/// UpdateDeclarationAsTest
		/// </summary>
		public void UpdateDeclarationAsTest(bool test)
		{
			UpdateDeclarationAsTestImplementation(test);
		}

        /// <summary>
        /// UpdateDeclarationPeriode
        /// </summary>
        public void UpdateDeclarationPeriode(string deb, string fin)
        {
            UpdateDeclarationPeriodeImplementation(deb, fin);
        }

		/// <summary>
		/// UpdateDeclarationSociete
		/// </summary>
		public void UpdateDeclarationSociete(string societe, string siren)
		{
			UpdateDeclarationSocieteImplementation(societe, siren);
		}

		/// <summary>
		/// VerifyChecksumDocument
		/// </summary>
		public bool VerifyChecksumDocument()
		{
			// Has a side effect: with no stored checksum it writes one and returns true.
			return VerifyChecksumDocumentImplementation();
		}

		/// <summary>
		/// WriteChecksumDeclaration
		/// </summary>
		public void WriteChecksumDeclaration()
		{
			// Reads the whole document to hash it, so this fails if the document cannot be read.
			WriteChecksumDeclarationImplementation();
		}

		/// <summary>
		/// CreateCSVFileFromDeclaration
		/// </summary>
		public void CreateCSVFileFromDeclaration(string FileName)
		{
			// Requires the declaration's file to be an EaiRibToIbanDeclarationFile.
			CreateCSVFileFromDeclarationImplementation(FileName);
		}

		/// <summary>
		/// TransformDeclarationTransformByXSLView
		/// </summary>
		public bool TransformDeclarationTransformByXSLView(Stream outputFile, string style, string xmlDocFilename, EdiDeclarationDeclarationTypeEnum type)
		{
			// Returns false only when the source XML file is missing; Stream.Null gives true
			// without any output.
			return TransformDeclarationTransformByXSLViewImplementation(outputFile, style, xmlDocFilename, type);
		}

		/// <summary>
		/// UpdateDeclarationNature
		/// </summary>
		public void UpdateDeclarationNature(EdiDeclarationNatureEnum nature)
		{
			UpdateDeclarationNatureImplementation(nature);
		}

		/// <summary>
		/// UpdateDeclarationType
		/// </summary>
		public void UpdateDeclarationType(EdiDeclarationTypeEnum type)
		{
			UpdateDeclarationTypeImplementation(type);
		}

        /// <summary>
        /// UpdateDeclarationEstablishment
        /// </summary>
        public void UpdateDeclarationEstablishment(string establishment)
        {
            // Commits the establishment alone; a rejected commit is logged, not thrown.
            UpdateDeclarationEstablishmentImplementation(establishment);
        }

		#endregion // What precedes is the code that will be replaced at the next generation.

	}

}
