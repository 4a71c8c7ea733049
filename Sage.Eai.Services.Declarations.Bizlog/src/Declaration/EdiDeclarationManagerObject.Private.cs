/*
 * Turns replies from the authorization portal and the EDI portal into ModelEdiResult values,
 * updating stored declarations and writing event log entries along the way, and also holds the
 * delete, create and view helpers behind the declaration manager. A typical send first goes
 * through AskPortalAutorizationImplementation, which requests an authorization for a hash of the
 * declaration's document and passes the reply to _manageAuthorizationInfoFromPortailSage. A later
 * EDI status reply is handled by _manageStatusFromPortailEdi.
 * SendDadsuInscriptionDemandeImplementation chains both steps itself: it requests an
 * authorization, maps the status, then posts the zipped document to the EDI portal. Deletion
 * helpers group their record removals inside UbiTransactionScope blocks on MainManager and call
 * ValidateTransactionScope only after the removals in that block. User messages are prefixed with
 * the product name when they are built locally and with a portal name when the text comes from a
 * portal.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;


using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;

using Eai.Shell.Kernel;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Eai.Shell.Plugins;

using ShellModelEaiLogin = Eai.Shell.Model.Shared.EaiLogin;
using ShellModelShareEaiEventLogSeeverityEnum = Eai.Shell.Model.Shared.EaiEventLogSeverityEnum;
using ShellModelEaiEventLog = Eai.Shell.Model.Shared.EaiEventLog;
using ShellModelEaiNotificationEmail = Eai.Shell.Model.Shared.EaiNotificationEMail;
using EaiConfigurationInfo = Eai.Shell.Model.Shared.EaiConfigurationInfo;

using BizlogPreferences = Eai.Shell.Bizlog.Main.EaiPreferences;
using ProtocolDeclarationBizlogStatusEnum = Eai.Services.Declarations.Protocol.DeclarationBizlogStatusEnum;

using ModelEdiResult = Eai.Services.Declarations.Model.Declaration.EdiResult;
using ModelEdiDeclaration = Eai.Services.Declarations.Model.Declaration.EdiDeclaration;
using ModelEdiDeclarationDeclarationTypeEnum = Eai.Services.Declarations.Model.Declaration.EdiDeclarationDeclarationTypeEnum;
using ModelEdiAuthorization = Eai.Services.Declarations.Model.Declaration.EdiAuthorization;
using ModelEdiTvaOgaUsed = Eai.Services.Declarations.Model.Declaration.EdiTvaOgaUsed;
using DeclarationCapabilities = Eai.Services.Declarations.Model.Declaration.DeclarationCapabilities;

using SagePaieInterface = Sage.Paie.GenerationCOPLAT;
using FileXml = Ubiquis.Kernel.IO.UbiFile;
using EdiPortalSendDeclarationResult = Eai.Services.Declarations.Model.Declaration.EdiResult;
using SagePortalModel = Eai.Shell.Model.SagePortal;
using EdiPortalModel = Eai.Shell.Model.EdiPortal;
using ServiceOpCoCodeEnum = Eai.Shell.Kernel.ServiceOpCoCodeEnum;

namespace Eai.Services.Declarations.Bizlog.Declaration
{
	//## begin EdiDeclarationManagerObject.Private.preserve=no

	/// <summary>
	/// Description résumée de EdiDeclarationManagerObject.
	/// </summary>
	public sealed partial class EdiDeclarationManagerObject : Eai.Services.Declarations.Bizlog.Main.EdiManagerObject
	{
        /// <summary>
        /// Interprétation de la reponse du portail sage ou edi
        /// </summary>
        /// <param name="declaration"></param>
        /// <param name="authorizationInfo"></param>
        /// <returns></returns>
        private ModelEdiResult _manageAuthorizationInfoFromPortailSage( ModelEdiDeclaration declaration, AuthorizationInfo authorizationInfo )
        {
            // Null is returned only when the reply status is Authorized; every other path returns
            // a failure result. The third constructor argument is true only on the early return
            // for a declaration already flagged as in send error.
            string declarationID = declaration.SBMId;
            ProtocolDeclarationBizlogStatusEnum status;

            // The converted protocol status selects the case in the non-authorized branch and is
            // also passed to each declaration update below.
            status = _convertStatusToProtocol(authorizationInfo.Status);

            // This flag is read from the stored declaration, not from the reply, and it stops
            // processing before any log entry, save or update, returning the portal's user
            // message.
            if (declaration.IsSendErrorStatus)
            {
                return new ModelEdiResult(false, authorizationInfo.UserMessage, true);
            }
            if (authorizationInfo.Status == SagePortalModel.StatusEnum.Authorized)
            {
                    // Both messages default to the product name plus the
                    // waiting-for-portal-response status text. Each is replaced by the
                    // authorization portal name plus the portal's ErrorMessage or UserMessage when
                    // that text is present. For example, a UserMessage of "ok" becomes "<portal
                    // name> : ok" as the first logged message.
                    string autorisationUserErrorMessage = this.SharedManager.GetProductName() + " : " + this._getStatusMessage(ProtocolDeclarationBizlogStatusEnum.FileSendingWaitingResponseFromSagePortal);
                    string qualifiedAutorisationUserErrorMessage = this.SharedManager.GetProductName() + " : " + this._getStatusMessage(ProtocolDeclarationBizlogStatusEnum.FileSendingWaitingResponseFromSagePortal);
                    if (!string.IsNullOrEmpty(authorizationInfo.ErrorMessage))
                        autorisationUserErrorMessage = DeclarationCapabilities.Instance.AuthorizationPortalName + " : " + authorizationInfo.ErrorMessage;
                    if (!String.IsNullOrEmpty(authorizationInfo.UserMessage))
                        qualifiedAutorisationUserErrorMessage = DeclarationCapabilities.Instance.AuthorizationPortalName + " : " + authorizationInfo.UserMessage;
                    SharedManager.LogEvent(EdiDeclarationBaseStrings.AuthorizationRequestCode, declaration.SBMId, this._getDeclarationTypeName(declaration.Type),
                        ShellModelShareEaiEventLogSeeverityEnum.Information, qualifiedAutorisationUserErrorMessage, autorisationUserErrorMessage, new UbiTimestamp());
                    // The authorization is saved under the declaration's SBMId before the
                    // declaration row is updated. The final flag is false because an EDI reply is
                    // still expected, and the portal timestamp is converted to local time first.
                    this._saveAuthorization(declarationID, authorizationInfo);
                    this._updateDeclaration(
                        SharedManager.GetProductName(),
                        DeclarationCapabilities.Instance.AuthorizationPortalName,
                        status,
                        false,
                        new UbiTimestamp(TimeZone.CurrentTimeZone.ToLocalTime(authorizationInfo.AuthorizationStamp)),
                        declaration, true);
            }
            else
            {
                // Of the non-authorized statuses, only this one updates the declaration: it is
                // marked final and receives the portal's InformationUrl, and a warning is logged.
                if (status == ProtocolDeclarationBizlogStatusEnum.DeclarationSentToEdiInDb)
                {
                    // Le portail SAGE a reconnu le pb, donc on logue une erreur spécifique avec le suivi portail SAGE
                    String autorisationUserMessage = SharedManager.GetProductName() + " : " + this._getStatusMessage(ProtocolDeclarationBizlogStatusEnum.DeclarationSentToEdiInDb);
                    // The first logged message, which is also the returned text, takes the
                    // portal's UserMessage. The second logged message takes the portal's
                    // ErrorMessage. Each falls back to the product name plus the status text.
                    String autorisationUserErrorMessage = SharedManager.GetProductName() + " : " + this._getStatusMessage(ProtocolDeclarationBizlogStatusEnum.DeclarationSentToEdiInDb);
                    if (!String.IsNullOrEmpty(authorizationInfo.UserMessage))
                        autorisationUserErrorMessage = DeclarationCapabilities.Instance.AuthorizationPortalName + " : " + authorizationInfo.UserMessage;
                    bool isFinalStatus = true;

                    if (!String.IsNullOrEmpty(authorizationInfo.ErrorMessage))
                        autorisationUserMessage = DeclarationCapabilities.Instance.AuthorizationPortalName + " : " + authorizationInfo.ErrorMessage;

                    SharedManager.LogEvent(EdiDeclarationBaseStrings.AuthorizationRequestCode, declaration.SBMId, this._getDeclarationTypeName(declaration.Type),
                        ShellModelShareEaiEventLogSeeverityEnum.Warning, autorisationUserErrorMessage, autorisationUserMessage, new UbiTimestamp());
                    _updateDeclaration(
                        SharedManager.GetProductName(),
                        DeclarationCapabilities.Instance.AuthorizationPortalName,
                        status,
                        isFinalStatus,
                        new UbiTimestamp(TimeZone.CurrentTimeZone.ToLocalTime(authorizationInfo.AuthorizationStamp)),
                        declaration,
                        authorizationInfo.InformationUrl,
                        true);
                    return new ModelEdiResult(false, autorisationUserErrorMessage, false, false);
                }
                else if (status == ProtocolDeclarationBizlogStatusEnum.None)
                {
                    // A None status ends with a failure result carrying an empty message, with no
                    // log entry and no change to the declaration.
                    return new ModelEdiResult(false, string.Empty, false, false);
                }
                else
                {
                    // Status Error
                    String UnexpectedStatusMessage = EdiDeclarationStrings.UnexpectedStatusMessage( status );
                    // Any other status is logged as a warning under the declaration's ShownId,
                    // whereas the other branches log under SBMId. The same unexpected-status text
                    // is returned in the failure result.
                    SharedManager.LogEvent(EdiDeclarationBaseStrings.AuthorizationRequestCode, declaration.ShownId, this._getDeclarationTypeName(declaration.Type),
                        ShellModelShareEaiEventLogSeeverityEnum.Warning, UnexpectedStatusMessage, UnexpectedStatusMessage, new UbiTimestamp());
                    return new ModelEdiResult(false, UnexpectedStatusMessage, false, false);
                }
            }
            // Only the Authorized branch reaches this line, so null means success to the caller.
            return null;
        }

        /// <summary>
        /// Interprétation de la reponse du portail sage ou edi
        /// </summary>
        /// <param name="declaration"></param>
        /// <param name="declarationStatusInfo"></param>
        /// <returns></returns>
        private ModelEdiResult _manageStatusFromPortailEdi( ModelEdiDeclaration declaration, EdiPortalModel.DeclarationStatusInfo declarationStatusInfo )
        {
            string transmitNumber = null;
            ModelEdiDeclarationDeclarationTypeEnum modelEdiDeclarationDeclarationTypeEnum = declaration.Type;

            // The reply must belong to this declaration. A mismatched DeclarationId throws before
            // any state is changed.
            if (!declarationStatusInfo.DeclarationId.Equals(declaration.SBMId))
                throw new UbiException(SharedManager.GetProductName() + " : " + EdiDeclarationStrings.DeclarationNotMatch(declarationStatusInfo.DeclarationId));

            ProtocolDeclarationBizlogStatusEnum status = _convertStatusToProtocol(declarationStatusInfo.Status);

            // Success is judged only from the converted protocol status, not from whether the
            // portal sent an error message.
            bool isSuccess = !IsErrorStatus(status);

            if (IsSendErrorStatus(status))
            {
                // A send-error status returns the portal's user message and skips both the
                // declaration update and the log entry.
                return new ModelEdiResult(false, declarationStatusInfo.UserMessage, false);
            }

            // Every status that reaches this point updates the declaration, final or not. The
            // modification stamp is converted to local time, and IsFinalStatus is taken straight
            // from the reply.
            UbiTimestamp modificationStamp = new UbiTimestamp(TimeZone.CurrentTimeZone.ToLocalTime(declarationStatusInfo.ModificationStamp));
            _updateDeclaration(
                SharedManager.GetProductName(),
                EdiDeclarationBaseStrings.PortalEdiName,
                status,
                declarationStatusInfo.IsFinalStatus,
                modificationStamp,
                declaration, true );

            if (isSuccess)
            {
                // On success the result text is a fixed success string. A TDFC declaration in XML
                // format that asked for a file response gets a different success string.
                transmitNumber = EdiDeclarationBaseStrings.SendDeclarationSuccess;

                if ((modelEdiDeclarationDeclarationTypeEnum == ModelEdiDeclarationDeclarationTypeEnum.Tdfc) &&
                    (declaration.IsXmlFormat) && (declaration.FileResponse))
                {
                    transmitNumber = EdiDeclarationBaseStrings.SendTdfcWithEdiResponseSuccess;
                }
            }

            // Ouvre une fenêtre d'avertissement uniquement lors d'un statut de transmission au Portail Edi ou d'acquittement final ou d'erreur
            if (IsEdiPortalStatus(status) || IsFinalStatus(status) || IsErrorStatus(status))
            {
                // Intermediate statuses are recorded without a log entry. Each portal message is
                // prefixed with the EDI portal name. When the portal sent neither message, the
                // user message falls back to the product name plus the local status text, so the
                // log never receives two empty messages.
                string userMessage = null;
                String errorMessage = null;
                // ouvre une fenêtre d'avertissement
                ShellModelShareEaiEventLogSeeverityEnum LogeventMode = IsErrorStatus(status) ? ShellModelShareEaiEventLogSeeverityEnum.Warning : ShellModelShareEaiEventLogSeeverityEnum.Information;

                if (!string.IsNullOrEmpty(declarationStatusInfo.ErrorMessage))
                    errorMessage = EdiDeclarationBaseStrings.PortalEdiName.ToString() + " : " + declarationStatusInfo.ErrorMessage;
                if (!string.IsNullOrEmpty(declarationStatusInfo.UserMessage))
                    userMessage = EdiDeclarationBaseStrings.PortalEdiName.ToString() + " : " + declarationStatusInfo.UserMessage;
                if(string.IsNullOrEmpty(errorMessage) && string.IsNullOrEmpty(userMessage))
                {
                    userMessage = SharedManager.GetProductName() + " : " + this._getStatusMessage(status);
                }
                // The entry is logged under the send-declaration code and the ShownId. On failure
                // the user message also becomes the result text, replacing the null that is set
                // for non-success.
                SharedManager.LogEvent(EdiDeclarationBaseStrings.SendDeclarationCode, declaration.ShownId, this._getDeclarationTypeName(declaration.Type),
                    LogeventMode, userMessage, errorMessage, new UbiTimestamp());
                if (!isSuccess)
                    transmitNumber = userMessage;
            }
            return new ModelEdiResult(isSuccess, transmitNumber, false, false);
        }

        public Boolean IsDeclarationTypeDirect(ModelEdiDeclarationDeclarationTypeEnum type)
        {
            // The type is converted to its name, and that name is the preference key.
            // GetDeclarationIndirectFolder uses the same key scheme.
            return BizlogPreferences.GetDeclarationTypeDirect(GetDeclarationTypeName(type));
        }

        public string GetDeclarationIndirectFolder(ModelEdiDeclarationDeclarationTypeEnum type)
        {
            // Returns the folder preference stored under the type name as is; the value is not
            // checked here.
            return BizlogPreferences.GetDeclarationIndirectFolder(GetDeclarationTypeName(type));
        }

        private void DeleteTrackingInfoImplementation()
        {
            // supprimer les infos de login entrées pour le suivi des déclarations
            String serviceUrl = SharedManager.LoadConnexionConfiguration().DeclarationEdiTrackingUrl;

            // The tracking login is stored with the tracking URL itself as its service name, so a
            // lookup happens only for a valid URL. A missing login is ignored.
            if (UbiString.IsValidUrl(serviceUrl))
            {
                ShellModelEaiLogin login = SharedManager.GetLoginByServiceName(serviceUrl);
                if (login != null)
                    SharedManager.DeleteLogin(login);
            }
        }

        public bool _deleteDeclarationWithVisuel(ModelEdiDeclaration declaration)
        {
            // A null declaration counts as deleted. Every other path also returns true, so the
            // result never signals a failure.
            if (declaration == null)
                return true;
            // The linked authorization is found through AuthorizationSBMId and removed first,
            // before the transaction scope below is opened.
            global::Eai.Services.Declarations.Model.Declaration.EdiAuthorization authorization = GetAuthorization(declaration.AuthorizationSBMId);
            if (authorization != null)
                ((UbiTransactable)authorization).Delete();
            // The authorization-request login uses the portal name concatenated with SBMId as its
            // key, the same key used when sending.
            using (UbiTransactionScope transactionScope = new UbiTransactionScope(SharedManager.MainManager))
            {
                // suppression du login de demande de demande d'autorisation dans l'utilitaire de configuration
                ShellModelEaiLogin login = SharedManager.GetLoginByServiceName(DeclarationCapabilities.Instance.AuthorizationPortalName + declaration.SBMId);
                if (login != null)
                    ((UbiTransactable)login).Delete();

                // Supprimer les événements liés à cette delaration
                ShellModelEaiEventLog[] logs = SharedManager.GetEventLogs("ItemIdentification = " + UbiString.Quote(declaration.SBMId), string.Empty, string.Empty).ToArray();
                foreach (ShellModelEaiEventLog log in logs) ((UbiTransactable)log).Delete();
                // supprimer les contacts liés à cette declaration

                ShellModelEaiNotificationEmail[] EmailContactLinks = SharedManager.GetAllNotificationEMails().ToArray();
                ShellModelEaiNotificationEmail emailContactLink = null;

                for (int i = 0; i < EmailContactLinks.Length; i++)
                {
                    emailContactLink = EmailContactLinks[i];
                    if (!string.IsNullOrEmpty(emailContactLink.IdentifiantRattachement) &&
                        emailContactLink.IdentifiantRattachement.Equals(declaration.SBMId))
                        ((UbiTransactable)emailContactLink).Delete();
                }
                // The scope is validated only after the login, the event logs and the contact
                // links have all been deleted.
                ValidateTransactionScope(transactionScope);
            }

            // The declaration file is deleted after the scope closes, and the declaration record
            // itself is deleted last.
            global::Eai.Services.Declarations.Bizlog.Declaration.Files.EaiDeclarationFile.Create(this, declaration).Delete();
                // Supprimer la déclaration elle-même
            ((UbiTransactable)declaration).Delete();
            return true;
        }

		private void DeleteDeclarationWithVisuelImplementation(ModelEdiDeclaration declaration)
		{
            // The outer scope on MainManager surrounds the whole removal. ValidateTransactionScope
            // runs only if _deleteDeclarationWithVisuel returns without throwing.
            using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
            {
                _deleteDeclarationWithVisuel(declaration);
                ValidateTransactionScope(transactionScope);
            }
		}

		#region IEdiDeclarationManager Members

		public Boolean ViewDeclarationInBrowser(String sbmId, String outputFile, String style, String xmlDocFilename, ModelEdiDeclarationDeclarationTypeEnum type)
		{
			// An existing output file is reused and true is returned without a new transform. The
			// file must be deleted to force a fresh rendering.
			if (File.Exists(outputFile))
				return true;
			String filename = xmlDocFilename;
			// When no XML file name is given, the declaration is loaded by sbmId and its stored
			// document file name is used instead.
			if (xmlDocFilename == null)
			{
				ModelEdiDeclaration declaration = this.GetDeclaration(sbmId);
				filename = global::Eai.Services.Declarations.Bizlog.Declaration.Files.EaiDeclarationFile.Create(this, declaration).FileName;
			}

			// False is returned only when the resolved XML file does not exist.
			if (File.Exists(filename))
			{
				XmlDocument xmlDocument = new XmlDocument();
				xmlDocument = FileXml.LoadXmlDocument(filename);
				string styleSheetFilename = global::Eai.Services.Declarations.Bizlog.Declaration.Files.EaiDeclarationFile.GetStyleSheetFilePath(this, type);
				// The style argument replaces each ".xsl" in the type's stylesheet path. For
				// example, "tva.xsl" with the style "_print.xsl" becomes "tva_print.xsl".
				styleSheetFilename = styleSheetFilename.Replace(".xsl", style);

				// The output folder is created when it is missing, before the transform writes
				// into it.
				if (! Directory.Exists(System.IO.Path.GetDirectoryName(outputFile)))
					Directory.CreateDirectory(System.IO.Path.GetDirectoryName(outputFile));


				SharedManager.TransformByXSLView(xmlDocument, styleSheetFilename, outputFile);
				return true;
			}
			return false;
		}

		public object DUCSPlugIn
		{
			get
			{
				// The plugin is loaded on first use and cached in _plugInDucs. A load failure is
				// only logged at debug level, so the property returns null and the next access
				// tries the load again.
				if (_plugInDucs == null)
				{
					String pluginFolder = UbiApplicationData.InstallationFolder + @"\Plugins";
					try
					{
						EaiPluginsLoader eaiPluginsLoader = new EaiPluginsLoader(pluginFolder);
						// The loader is asked for an implementation of IDUCSPlugIn. A returned
						// object of another type makes the cast throw, and the catch also absorbs
						// that exception.
						_plugInDucs = (SagePaieInterface.IDUCSPlugIn)eaiPluginsLoader.GetPlugin(typeof(SagePaieInterface.IDUCSPlugIn));
					}
					catch (Exception e)
					{
                        UbiLog.Debug(e);
					}
				}
				return _plugInDucs;
			}
		}
		#endregion

        private void _deleteDeclaration(ModelEdiDeclaration declaration)
        {
            // The login is looked up before the declaration is deleted because its key is built
            // from the declaration's SBMId. The login is deleted afterwards, outside any scope
            // opened here.
            ShellModelEaiLogin login = SharedManager.GetLoginByServiceName(DeclarationCapabilities.Instance.AuthorizationPortalName + declaration.SBMId);
            // Inside an existing transaction, the delete joins it and validation is left to the
            // caller. Otherwise this method opens and validates a scope of its own.
            if (MainManager.IsInTransaction)
            {
                // si je suis déjà dans une transaction, je fais juste mon traitement
                ((UbiTransactable)declaration).Delete();
            }
            else
            {
                using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
                {
                    // Supprimer la déclaration elle-même
                    ((UbiTransactable)declaration).Delete();
                    this.ValidateTransactionScope(transactionScope);
                }
            }
            if (login != null)
                SharedManager.DeleteLogin(login);
        }

		/// <summary>
		/// Envoi du record de début de déclaration pour la déclaration des DADSU pour les entreprises pas encore inscrites
		/// </summary>
		/// <param name="document"></param>
		/// <param name="declaration"></param>
		/// <returns></returns>
		private EdiPortalSendDeclarationResult SendDadsuInscriptionDemandeImplementation(XmlDocument document, String declaration)
		{
			// Null means no outcome has been decided yet. The EDI portal post further down runs
			// only while this stays null.
			ModelEdiResult ediPortalSendDeclarationResult = null;

			// The login is first looked up under the portal name plus the declaration id. When it
			// is absent, the user's authorization-portal login is fetched inside the request
			// block.
			ShellModelEaiLogin login = SharedManager.GetLoginByServiceName(DeclarationCapabilities.Instance.AuthorizationPortalName + declaration);
			// One creation stamp is shared by the authorization request and the EDI post.
			DateTime CreationStamp = DateTime.Now;
			// This hash covers the document as it was passed in. It is recomputed after the
			// sdversion attribute is added further down.
			String documentHash = this._getDeclarationDocumentHash(document);
			EaiConfigurationInfo config = SharedManager.LoadConnexionConfiguration();
			// Product info here is set in the code instead of being derived from a declaration.
			// ProductId is then set again for each OpCo code in the switch.
			ProductInfo productInfo = new ProductInfo();
			// Forcer ici  le productinfo
			productInfo.ProductId = "100PAI";
			productInfo.Version = "1.11";
			productInfo.SerialNumber = "54321";

			String sageUrl = config.DeclarationSageUrl;
			XmlDocument declarationDataXmlDocument = null;

			try
			{
				declarationDataXmlDocument = new XmlDocument();
				// The authorization request carries an inscription document chosen by the OpCo
				// code. Any other code leaves the document empty, and a load failure falls into
				// the empty catch with the document left empty.
				switch (ServiceCapabilities.Instance.OpCoCode)
				{
                    case ServiceOpCoCodeEnum.AOC_COMPANY:
                        productInfo.ProductId = "WPAYE";
                        declarationDataXmlDocument.LoadXml(
							"<EDIDADSSAGE version=''>\r\n" +
							"                        <DONNEES>\r\n" +
							"                            <T_IDENTIF>\r\n" +
							"                                <T_IDENTIF_REDEVABLE>\r\n" +
							"                                    <SIRET>88800406600013</SIRET>\r\n" +
							"                                    <NOM_SOCIETE>jeu d'essai</NOM_SOCIETE>\r\n" +
							"                                </T_IDENTIF_REDEVABLE>\r\n" +
							"                                <T_IDENTIF_DECLARATION>\r\n" +
							"                                    <DEBUT_PERIODE>2009-01-01</DEBUT_PERIODE>\r\n" +
							"                                    <FIN_PERIODE>2009-12-31</FIN_PERIODE>\r\n" +
							"                                </T_IDENTIF_DECLARATION>\r\n" +
							"                                <INSCRIPTION>\r\n" +
							"                                    <DEMANDE>INSCR</DEMANDE>\r\n" +
							"                                </INSCRIPTION>\r\n" +
							"                            </T_IDENTIF>\r\n" +
							"                        </DONNEES>\r\n" +
							"                    </EDIDADSSAGE>");
						break;
                    case ServiceOpCoCodeEnum.LAW_COMPANY:
                        productInfo.ProductId = "100PAI";
                        declarationDataXmlDocument.LoadXml(
							"<EDIDADSSAGE version=''>\r\n" +
							"                        <DONNEES>\r\n" +
							"                            <T_IDENTIF>\r\n" +
							"                                <T_IDENTIF_REDEVABLE>\r\n" +
							"                                    <SIRET>99500243300010</SIRET>\r\n" +
							"                                    <NOM_SOCIETE>jeu d'essai</NOM_SOCIETE>\r\n" +
							"                                </T_IDENTIF_REDEVABLE>\r\n" +
							"                                <T_IDENTIF_DECLARATION>\r\n" +
							"                                    <DEBUT_PERIODE>2009-01-01</DEBUT_PERIODE>\r\n" +
							"                                    <FIN_PERIODE>2009-12-31</FIN_PERIODE>\r\n" +
							"                                </T_IDENTIF_DECLARATION>\r\n" +
							"                                <INSCRIPTION>\r\n" +
							"                                    <DEMANDE>INSCR</DEMANDE>\r\n" +
							"                                </INSCRIPTION>\r\n" +
							"                            </T_IDENTIF>\r\n" +
							"                        </DONNEES>\r\n" +
							"                    </EDIDADSSAGE>");
						break;
				}
			}
			catch
			{
			}

            // ** demande d'autorisation **
            SagePortalModel.AuthorizationInfo authorizationInfo = null;

            // Every failure in the authorization request, including a null reply or an exception
            // from _checkAuthorizationInfo, is turned into an InternalServerError reply for the
            // status mapping that follows.
            try
            {
                if (login == null)
                {
                    // Obtenir les informations de login saisies pour demande l'autorisation par l'utilisateur
                    login = SharedManager.GetAuthorizationPortalLogin();
                }
                SagePortalModel.SagePortalService service = _getSageService(ModelEdiDeclarationDeclarationTypeEnum.PostDadsInscription, sageUrl, declaration);
                // The authentication header is built for the GetDeclarationAuthorization call
                // under the same portal-name-plus-id key that the login uses.
                service.AuthenticationHeaderValue = SharedManager.GetSageAuthenticationHeader("GetDeclarationAuthorization", DeclarationCapabilities.Instance.AuthorizationPortalName + declaration);
                SagePortalModel.DeclarationInfo declarationInfo = new SagePortalModel.DeclarationInfo
                {
                    DeclarationId = declaration,
                    Comments = String.Empty,
                    Description = String.Empty,
                    // organisme d'ou provient la demande d'autorisation
                    UserCode = login.Login,
                    OpCoCode = _convertOpCoCodeToSagePortal(DeclarationCapabilities.Instance.OpCoCode),
                    CreationStamp = CreationStamp,
                    DocumentFormat = SagePortalModel.DocumentFormatEnum.Xml,
                    DocumentHash = documentHash
                };
                SagePortalModel.ServiceTypeEnum wellServiceType = _convertDeclarationTypeToSagePortal(ModelEdiDeclarationDeclarationTypeEnum.PostDadsInscription);
                authorizationInfo = service.GetDeclarationAuthorization(wellServiceType, declarationInfo, productInfo, declarationDataXmlDocument);
                if (authorizationInfo == null)
                    throw new UbiException(EdiDeclarationBaseStrings.AuthorizationInfoMissing);
                this._checkAuthorizationInfo(authorizationInfo);
            }
            catch (Exception exc)
            {
                // The message attributes a SOAP fault to the authorization portal and any other
                // exception to the product.
                UbiLog.Exception(exc);
                System.Web.Services.Protocols.SoapException soapExc = exc as System.Web.Services.Protocols.SoapException;
                string qualifiedErrorMessage = SharedManager.GetProductName() + " : " + exc.Message;
                if (soapExc != null)
                    qualifiedErrorMessage = DeclarationCapabilities.Instance.AuthorizationPortalName + " : " + soapExc.Message;
                authorizationInfo = new SagePortalModel.AuthorizationInfo
                {
                    Status = SagePortalModel.StatusEnum.InternalServerError,
                    DeclarationId = declaration,
                    UserMessage = qualifiedErrorMessage
                };
            }
            // Send-error statuses fail with the third constructor flag set to true.
            // Authorization-portal statuses leave the result null so the EDI post goes ahead.
            // DeclarationSentToEdiInDb and any other status fail without a post.
            ProtocolDeclarationBizlogStatusEnum status = _convertStatusToProtocol(authorizationInfo.Status);

            if (IsSendErrorStatus(status))
            {
                ediPortalSendDeclarationResult = new ModelEdiResult(false, authorizationInfo.UserMessage, true);
            }
            else
            {
                if (IsSagePortalStatus(status))
                {
                    // Envoyer la déclaration sur le portail EDI
                }
                else if (status == ProtocolDeclarationBizlogStatusEnum.DeclarationSentToEdiInDb)
                {
                    // Le portail SAGE a reconnu le pb, donc on logue une erreur spécifique avec le suivi portail SAGE
                    string autorisationUserMessage = SharedManager.GetProductName() + " : " + this._getStatusMessage(ProtocolDeclarationBizlogStatusEnum.DeclarationSentToEdiInDb);
                    string autorisationUserErrorMessage = SharedManager.GetProductName() + " : " + this._getStatusMessage(ProtocolDeclarationBizlogStatusEnum.DeclarationSentToEdiInDb);
                    // Only the user message reaches the result, and it is the portal's UserMessage
                    // when that is present.
                    if (!String.IsNullOrEmpty(authorizationInfo.UserMessage))
                        autorisationUserMessage = DeclarationCapabilities.Instance.AuthorizationPortalName + " : " + authorizationInfo.UserMessage;
					if (!String.IsNullOrEmpty(authorizationInfo.ErrorMessage))
						autorisationUserErrorMessage = DeclarationCapabilities.Instance.AuthorizationPortalName + " : " + authorizationInfo.ErrorMessage;

					ediPortalSendDeclarationResult = new ModelEdiResult(false, autorisationUserMessage, false, false);
                }
                else
                {
                    // Status inattendu ou erreur
                    string unexpectedStatusMessage = EdiDeclarationStrings.UnexpectedStatusMessage(status);
                    ediPortalSendDeclarationResult = new ModelEdiResult(false, unexpectedStatusMessage, false, false);
                }
            }
            // Envoi de la déclaration sur le portail EDI
            if (ediPortalSendDeclarationResult == null)
            {
                // The product version is written into the document before the hash is taken again,
                // so the posted hash matches the modified document.
                document.DocumentElement.SetAttribute("sdversion", ServiceCapabilities.Instance.ProductVersion);

                documentHash = this._getDeclarationDocumentHash(document);
                String ediPortalUrl = config.DeclarationEdiUrl;
                // A DeclarationUrl returned with the authorization overrides the EDI URL from the
                // configuration.
                if (authorizationInfo != null && authorizationInfo.DeclarationUrl != null)
                    ediPortalUrl = authorizationInfo.DeclarationUrl;

                EdiPortalModel.EdiPortalService ediPortalService = _getEdiService(ModelEdiDeclarationDeclarationTypeEnum.PostDadsuInscription, ediPortalUrl, declaration);
                // The EDI authentication header is derived from the authorization reply, so the
                // reply must come from the request above.
                ediPortalService.AuthenticationHeaderValue = SharedManager.GetEdiSendAuthenticationHeader(authorizationInfo);
                EdiPortalModel.DeclarationInfo ediDeclarationInfo = new EdiPortalModel.DeclarationInfo
                {
                    DeclarationId = declaration,
                    UserCode = login.Login,
                    CreationStamp = CreationStamp,
                    Comments = String.Empty,
                    Description = String.Empty,
                    DocumentHash = documentHash,
                    DocumentFormat = EdiPortalModel.DocumentFormatEnum.Xml,
                    OpCoCode = _convertOpCoCodeToEdiPortal(DeclarationCapabilities.Instance.OpCoCode)
                };
                // The document is zipped through SharedManager and then posted as an XmlDocument.
                XmlDocument zippedDocument = (XmlDocument)SharedManager.ZipXmlDocument(document);
                EdiPortalModel.DeclarationStatusInfo ediDeclarationStatusInfo = ediPortalService.PostDadsuInscription(ediDeclarationInfo, zippedDocument);

                // A null reply throws. Unlike the authorization step, this part has no catch, so
                // the exception reaches the caller.
                if (ediDeclarationStatusInfo == null)
                    throw new UbiException(SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostDadsDeclarationResponseMissing.ToString());
                ProtocolDeclarationBizlogStatusEnum ediStatus = _convertStatusToProtocol(ediDeclarationStatusInfo.Status);
                bool errorStatus = IsErrorStatus(ediStatus);
                // Any non-empty error message, any send-error status or any error status fails the
                // send with the portal's ErrorMessage as text.
                if (!string.IsNullOrEmpty(ediDeclarationStatusInfo.ErrorMessage) || IsSendErrorStatus(ediStatus) || errorStatus)
                {
                    ediPortalSendDeclarationResult = new ModelEdiResult(false, ediDeclarationStatusInfo.ErrorMessage, false);
                }
                else
                {
                    // On success the result text is empty. The Url is filled only when the status
                    // details contain a Url node.
                    ediPortalSendDeclarationResult = new ModelEdiResult(true, String.Empty, false, false);
                    XmlDocument xmlDocument = new XmlDocument();
                    // Missing status details or a missing Url node only leave the result URL unset
                    // and do not turn the send into a failure.
                    XmlElement urlNode = (XmlElement)ediDeclarationStatusInfo.StatusDetails?.SelectSingleNode("Url");
                    if (urlNode != null)
                        ediPortalSendDeclarationResult.Url = urlNode.InnerText;
                }
            }
            return ediPortalSendDeclarationResult;
        }

        /// <summary>
        /// demande d'autorisation pour TVA2015 ou TDFC
        /// </summary>
        /// <param name="declaration"></param>
        /// <param name="Error"></param>
        /// <returns></returns>
        private SagePortalModel.AuthorizationInfo AskPortalAutorizationImplementation(ModelEdiDeclaration declaration, ref EdiPortalSendDeclarationResult Error)
		{
			// When EdiHelper.PostAzure is set, no request is made: Error is cleared and an empty
			// AuthorizationInfo is returned.
			if (Eai.Shell.Bizlog.Main.EdiHelper.PostAzure == true)
			{
				Error = null;
				return new Eai.Shell.Model.SagePortal.AuthorizationInfo();
			}

			XmlDocument xmlDocument = new XmlDocument();
			// The hash is taken from the stored declaration document, loaded with false passed to
			// GetDeclarationDocument.
			xmlDocument.LoadXml(declaration.GetDeclarationDocument( false ) );
			String documentHash = this._getDeclarationDocumentHash(xmlDocument);
			// rechercher l'anciènne autorisation pour cette déclaration déclaration.CodeTiers
			ModelEdiAuthorization ediAuthorization = GetAuthorization(declaration.AuthorizationSBMId);

			// A previous authorization for this declaration is deleted before a new one is
			// requested.
			if (ediAuthorization != null) // il faut supprimer l'ancienne autorisation
			{
				UbiErrorContainer element = new UbiErrorContainer();
				DeleteAuthorization(ediAuthorization, element);
				ediAuthorization = null;
			}
			EaiConfigurationInfo eaiConfigurationInfo = SharedManager.LoadConnexionConfiguration();
			// Unlike the DADSU inscription request, the product info is built from the declaration
			// itself.
			ProductInfo productInfo = _manageProductInfoFromSendDeclaration( declaration );
			// récupérer l'url à appeler
			String sageUrl = eaiConfigurationInfo.DeclarationSageUrl;
			SagePortalModel.AuthorizationInfo authorizationInfo = _getDeclarationAuthorization(sageUrl, declaration, productInfo, documentHash);
			// A reply for another declaration id throws before anything is saved or logged.
			if (!authorizationInfo.DeclarationId.Equals(declaration.SBMId))
				throw new UbiException(SharedManager.GetProductName() + " : " + EdiDeclarationStrings.DeclarationNotMatch(authorizationInfo.DeclarationId));
			// Fichier xsl corrompu
			if (authorizationInfo.Status == SagePortalModel.StatusEnum.DuplicateDeclaration)
			{
				// Récupérer le fichier de xsl l'effacer
				String styleSheetFilename = global::Eai.Services.Declarations.Bizlog.Declaration.Files.EaiDeclarationFile.GetStyleSheetFilePath(this, declaration.Type);
				// On a DuplicateDeclaration reply, the type's stylesheet file is deleted if it
				// exists and the request is sent once more. The second reply is processed whatever
				// its status, without a second id check.
				if (File.Exists(styleSheetFilename))
					File.Delete(styleSheetFilename);
				// Retenter
				authorizationInfo = _getDeclarationAuthorization(sageUrl, declaration, productInfo, documentHash);
			}
			// Error receives null when the reply is Authorized and a failure result otherwise. The
			// reply is returned in both cases.
			Error = _manageAuthorizationInfoFromPortailSage(declaration, authorizationInfo);
			return authorizationInfo;
		}

        private ModelEdiTvaOgaUsed CreateTvaOgaUsedImplementation(string sirenClient, string numeroOga, string nom, string voie, string ville,
            string sirenOga, string codePostal, string ReferenceInterne, string numeroVoie)
        {
            ModelEdiTvaOgaUsed tvaOgaUsed = null;
            // The record is created and filled inside one scope, with a new GUID string as its
            // SBMId. The fields are copied from the arguments without any validation.
            using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
            {
                tvaOgaUsed = CreateTvaOgaUsed();
                tvaOgaUsed.SBMId = Guid.NewGuid().ToString();
                tvaOgaUsed.SirenClient = sirenClient;
                tvaOgaUsed.Nom = nom;
                tvaOgaUsed.NumeroOga = numeroOga;
                tvaOgaUsed.Voie = voie;
                tvaOgaUsed.Ville = ville;
                tvaOgaUsed.NumeroVoie = numeroVoie;
                tvaOgaUsed.CodePostal = codePostal;
                tvaOgaUsed.SirenOga = sirenOga;
                tvaOgaUsed.ReferenceInterne = ReferenceInterne;
                ValidateTransactionScope(transactionScope);
            }
            return tvaOgaUsed;
        }

        private void DeleteTvaOgaUsedImplementation(ModelEdiTvaOgaUsed tvaOga)
        {
            // Deletes the given record inside its own scope on MainManager and validates the scope
            // right after the delete.
            using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager))
            {
                ((UbiTransactable)tvaOga).Delete();
                ValidateTransactionScope(transactionScope);
            }
        }

		//## end EdiDeclarationManagerObject.Private.preserve=no
	}
}
