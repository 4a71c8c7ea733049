/*
 * Sends declarations to the EDI portal or to a frontal service, asks the Sage portal for a sending
 * authorization, polls declaration statuses and saves declaration documents to disk. The
 * authorization from _getDeclarationAuthorization is stored by _saveAuthorization, which also
 * copies its URLs into the connection configuration. _fillProtocolAuthorization rebuilds the
 * protocol form of that record, falling back to those configuration URLs, and _sendDeclaration
 * takes the portal URL and header from it. Most remote failures are logged and returned as an
 * error status object instead of being thrown. _getDeclarationStatusInfo fetches statuses per
 * portal login, and _updateDeclaration writes a status into the store and copies it onto the
 * status details.
 */
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Shared;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.XPath;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Meta;
using Eai.Shell.Bizlog.Main;
using Eai.Services.Declarations.Bizlog.Declaration.Files;
using EaiDeclarationStatusInfo = Eai.Shell.Model.EdiPortal.DeclarationStatusInfo;
using EaiDeclarationInfo = Eai.Shell.Model.EdiPortal.DeclarationInfo;
using EaiAuthorizationInfo = Eai.Shell.Model.SagePortal.AuthorizationInfo;
using EaiProductInfo = Eai.Shell.Model.SagePortal.ProductInfo;


namespace Eai.Services.Declarations.Bizlog.Declaration
	{
	public sealed partial class EdiDeclarationManagerObject : Main.EdiManagerObject, IEdiDeclarationManager
		{
		#region Envoi des déclarations vers le Portail EDI

		/// <summary>
		/// Callers always get a status object: any exception inside the try, including the explicit
		/// throws below, is turned into an ErrorPath status by _manageSendDeclarationException.
		/// With EdiHelper.PostAzure set, no portal service is built and the document goes to the
		/// frontal; otherwise it goes to the EDI portal through a web service proxy.
		/// </summary>
		private EaiDeclarationStatusInfo _sendDeclaration(string declarationUrl
			, EdiDeclaration declaration
			, EaiAuthorizationInfo authorizationInfo
			, IXPathNavigable declarationDocument
			, string documentHash
			, bool isRescue
			, ref EdiResult ediRes)
			{
			// Declared outside the try so the finally block can remove the temporary files even
			// when sending fails.
			string tempCopy = null;
			try
				{
				UbiLog.Info("Envoi de déclaration", declaration.SBMId);
				EdiPortalService ediService = null;
				if (!EdiHelper.PostAzure)
					{
					string serviceURL = declarationUrl;
					// A URL carried by the authorization takes priority over the declarationUrl
					// argument, which is only the fallback.
					if (authorizationInfo != null && authorizationInfo.DeclarationUrl != null)
						{
						serviceURL = authorizationInfo.DeclarationUrl;
						}
					ediService = _getEdiService(declaration.Type, serviceURL, declaration.SBMId);
					ediService.AuthenticationHeaderValue = SharedManager.GetEdiSendAuthenticationHeader(authorizationInfo);
					}

				// The declaration info is built before the send so its DocumentFormat can decide
				// below whether the document is zipped.
				EaiDeclarationInfo ediDeclarationInfo = _manageSendDeclarationPreparationDeclarationInfo(declaration, documentHash);
				// Path.GetTempFileName creates an empty file; a copy of the unzipped document is
				// written beside it under that name plus ".<Type>.XML", and both files are deleted
				// in the finally block.
				tempCopy = Path.GetTempFileName();
				UbiFile.SaveXmlDocument(tempCopy + '.' + declaration.Type.ToString() + ".XML", declarationDocument as XmlDocument);

				// Zipping happens only when the prepared format is ZIPedXML. If the result is not
				// an XmlDocument the cast yields null and the next check throws.
				XmlDocument sDeclarationDocument = (ediDeclarationInfo.DocumentFormat == Shell.Model.EdiPortal.DocumentFormatEnum.ZIPedXML)
					? SharedManager.ZipXmlDocument(declarationDocument) as XmlDocument
					: declarationDocument as XmlDocument;
				if (sDeclarationDocument == null)
					throw new UbiException(SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.DeclarationDocumentMissing);
				EaiDeclarationStatusInfo sEdiStatus = null;

				if (EdiHelper.PostAzure)
					{
					string idAzure;
					// The frontal receives the original unzipped document, not
					// sDeclarationDocument.
					sEdiStatus = EaiDeclarationFile.SendDeclarationToFrontal(this, declaration.Type, ediDeclarationInfo, declarationDocument as XmlDocument, out idAzure);
					// Only when the frontal returns an id is the declaration marked as sent to the
					// frontal, and that id then becomes both IdAzure and the shown id.
					if (!String.IsNullOrEmpty(idAzure))
						{
						using (var scope = new UbiTransactionScope(MainManager))
							{
							declaration.SendToFrontal = true;
							declaration.IdAzure = idAzure;
							declaration.ShownId = idAzure;							
							scope.Commit();
							}
						}
					}
				else
					{					
					//Envoyer
					sEdiStatus = EaiDeclarationFile.SendDeclarationToPortal(this, declaration.Type, ediService, ediDeclarationInfo, sDeclarationDocument);

					// on indique que cette décl vient directement du portail
					using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
						{
						// The flag is committed before the id check below, so it stays false in
						// the store even when that check throws.
						declaration.SendToFrontal = false;
						scope.Commit();
						}

					if (String.IsNullOrEmpty(sEdiStatus.DeclarationId))
						throw new UbiException(SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.DeclarationIdMissing.ToString());

					}

				return sEdiStatus;
				}
			catch (Exception e)
				{
				return _manageSendDeclarationException(declaration, e);
				}
			finally
				{
				// Cleanup errors are only logged so they never replace the status already returned
				// or the error status built in the catch.
				if (tempCopy != null)
					{
					try
						{
						File.Delete(tempCopy + '.' + declaration.Type.ToString() + ".XML");
						File.Delete(tempCopy);
						}
					catch (Exception cleanupError)
						{
						UbiLog.Exception(cleanupError);
						}
					}
				}
			}

		/// <summary>
		/// The event carries the declaration's shown id and type name; the user message is kept as
		/// given, while the technical text is the product name followed by the exception message.
		/// </summary>
		private new void _logError(string codeEvent, EdiDeclaration decl, string userMessage, Exception e)
			{
			SharedManager.LogEvent(
					codeEvent,
					decl.ShownId,
					_getDeclarationTypeName(decl.Type),
					EaiEventLogSeverityEnum.Error,
					userMessage,
					SharedManager.GetProductName() + " : " + e.Message,
					new UbiTimestamp()
					);
			}

		/// <summary>
		/// Same event as _logError but without an exception, so the user message is also recorded
		/// as the technical text.
		/// </summary>
		private new void _logErro(string codeEvent, EdiDeclaration decl, string userMessage)
			{
			SharedManager.LogEvent(
					codeEvent,
					decl.ShownId,
					_getDeclarationTypeName(decl.Type),
					EaiEventLogSeverityEnum.Error,
					userMessage,
					userMessage,
					new UbiTimestamp()
					);
			}

		/// <summary>
		/// Builds the EDI portal description of a declaration. The format is XML when the
		/// declaration is in XML form and ZippedEDIFACT otherwise, converted to the EDI portal
		/// enum.
		/// </summary>
		private EaiDeclarationInfo _manageSendDeclarationPreparationDeclarationInfo(EdiDeclaration declaration, String documentHash)
			{
			EaiDeclarationInfo declarationInfo = new EaiDeclarationInfo
				{
				DeclarationId = declaration.SBMId
				};

			// The login is looked up under the authorization portal name followed by the
			// declaration id, e.g. a portal name P and id 12 give the service name P12; the
			// general portal login is used when none is found.
			EaiLogin login = SharedManager.GetLoginByServiceName(DeclarationCapabilities.Instance.AuthorizationPortalName + declaration.SBMId);
			if (login == null)
				{
				login = SharedManager.GetAuthorizationPortalLogin();

				}
			declarationInfo.UserCode = login.Login;

			// The creation stamp is converted with the current culture's date format.
			declarationInfo.CreationStamp = declaration.CreationStamp.ToDateTime(DateTimeFormatInfo.CurrentInfo);
			declarationInfo.Comments = declaration.Comment;
			declarationInfo.DocumentHash = documentHash;
			Protocol.DocumentFormatEnum documentFormat = declaration.IsXmlFormat ? Protocol.DocumentFormatEnum.XML : Protocol.DocumentFormatEnum.ZippedEDIFACT;
			declarationInfo.DocumentFormat = _convertDocumentFormatEnumToEdi(documentFormat);
			declarationInfo.OpCoCode = _convertOpCoCodeToEdiPortal(DeclarationCapabilities.Instance.OpCoCode);
			declarationInfo.Description = declaration.Description;
			return declarationInfo;
			}

		/// <summary>
		/// A SoapException gets the EDI portal name as prefix, any other exception the product
		/// name. The result keeps the declaration id, the ErrorPath status, the current local time
		/// and the built message.
		/// </summary>
		private EaiDeclarationStatusInfo _manageSendDeclarationException(EdiDeclaration declaration, Exception e)
			{
			UbiLog.Exception(e);
			String userMessage = null;
			SoapException soapEx = e as SoapException;
			if (soapEx != null)
				userMessage = EdiDeclarationBaseStrings.PortalEdiName + " : " + soapEx.Message;
			else
				userMessage = SharedManager.GetProductName() + " : " + e.Message;
			_logError(EdiDeclarationBaseStrings.SendDeclarationCode, declaration, userMessage, e);
			return new EaiDeclarationStatusInfo
				{
				DeclarationId = declaration.SBMId,
				Status = Shell.Model.EdiPortal.StatusEnum.ErrorPath,
				ModificationStamp = DateTime.Now,
				UserMessage = userMessage
				};
			}
		#endregion

		#region "GetAuthorization"

		/// <summary>
		/// Returns either the portal's authorization, once _checkAuthorizationInfo has accepted it,
		/// or a CancellationProcessed object holding the error message; nothing thrown inside the
		/// try escapes. The document format sent is always XML here.
		/// </summary>
		private EaiAuthorizationInfo _getDeclarationAuthorization(string url, EdiDeclaration declaration, EaiProductInfo productInfo, String documentHash)
			{
			EaiAuthorizationInfo authorizationInfo = null;
			// Declared outside the try so the catch can inspect the extracted data for the SIRET
			// check.
			XmlDocument extractInfoForAuthorization = null;


			try
				{
				EaiLogin login = SharedManager.GetLoginByServiceName(DeclarationCapabilities.Instance.AuthorizationPortalName + declaration.SBMId);
				if (login == null)
					{
					login = SharedManager.GetAuthorizationPortalLogin();

					}

				SagePortalService sbmService = _getSageService(declaration.Type, url, declaration.SBMId);
				sbmService.AuthenticationHeaderValue = SharedManager.GetSageAuthenticationHeader("GetDeclarationAuthorization", DeclarationCapabilities.Instance.AuthorizationPortalName + declaration.SBMId);


				Shell.Model.SagePortal.DeclarationInfo declarationInfo = new Shell.Model.SagePortal.DeclarationInfo
				{
					DeclarationId = declaration.SBMId,
					Comments = declaration.Comment,
					UserCode = login.Login,
					OpCoCode = _convertOpCoCodeToSagePortal(DeclarationCapabilities.Instance.OpCoCode),
					CreationStamp = declaration.CreationStamp.ToDateTime(DateTimeFormatInfo.CurrentInfo),
					DocumentFormat = Shell.Model.SagePortal.DocumentFormatEnum.XML,
					DocumentHash = documentHash,
					Description = declaration.Description
					};

				ServiceTypeEnum type = _convertDeclarationTypeToSagePortal(declaration.Type);
				// The extraction is delegated to the declaration file object; a result that is not
				// an XmlDocument becomes null.
				extractInfoForAuthorization = _extractInfosForAuthorization(url, declaration) as XmlDocument;
				


				authorizationInfo = sbmService.GetDeclarationAuthorization(type, declarationInfo, productInfo, extractInfoForAuthorization);
				// A null reply is treated like a failed call and goes through the same catch path.
				if (authorizationInfo == null)
					throw new UbiException(EdiDeclarationBaseStrings.AuthorizationInfoMissing);
				_checkAuthorizationInfo(authorizationInfo);
				}
			catch (Exception e)
				{
				UbiLog.Exception(e);
				SoapException soapEx = e as SoapException;
				// The message starts with the product name and is replaced by one prefixed with
				// the authorization portal name when the failure is a SOAP fault.
				string userMessage = SharedManager.GetProductName() + " : " + e.Message;
				if (soapEx != null)
					userMessage = DeclarationCapabilities.Instance.AuthorizationPortalName + " : " + soapEx.Message;

				// For the TVA_S3 and TSVS3 types only, a SIRET node that exists under
				// T_IDENTIF_REDEVABLE but is empty adds a note that the sender's SIRET could not
				// be found. A missing node adds nothing, and the PES types add nothing.
				switch (declaration.Type)
					{
					case EdiDeclarationDeclarationTypeEnum.TVA_S3:
					case EdiDeclarationDeclarationTypeEnum.TSVS3_CA12:
					case EdiDeclarationDeclarationTypeEnum.TSVS3_CA12_Proratee:
					case EdiDeclarationDeclarationTypeEnum.TSVS3_CA12_Remboursement:
					case EdiDeclarationDeclarationTypeEnum.TSVS3_Regularisation:
						XmlNode node = null;
						if (extractInfoForAuthorization != null)
							node = (extractInfoForAuthorization as XmlNode).SelectSingleNode("//T_IDENTIF_REDEVABLE/SIRET");
						if (node != null && String.IsNullOrEmpty(node.InnerText))
							userMessage += " le siret de l'émetteur de l'envoi n'a pu être trouvé";
						break;
					case EdiDeclarationDeclarationTypeEnum.PES_Acompte:
						break;
					case EdiDeclarationDeclarationTypeEnum.PES_Solde:
						break;
					}

				//Log l'erreur
				_logError(EdiDeclarationBaseStrings.AuthorizationRequestCode, declaration, userMessage, e);
				// Status CancellationProcessed marks the failed request for callers.
				authorizationInfo = new EaiAuthorizationInfo
				{
					Status = Shell.Model.SagePortal.StatusEnum.CancellationProcessed,
					DeclarationId = declaration.SBMId,
					UserMessage = userMessage
					};
				}

			return authorizationInfo;
			}

		private IXPathNavigable _extractInfosForAuthorization(string url, EdiDeclaration declaration)
			{
			IXPathNavigable ubiFile = EaiDeclarationFile.Create(this, declaration)
				.ExtractInfosForAuthorization(url);

			return ubiFile;
			}

		/// <summary>
		/// The record and the link to the declaration are written in one transaction; the
		/// connection configuration is then overwritten outside it with the authorization's URLs,
		/// which status polling and _fillProtocolAuthorization later read as fallbacks.
		/// </summary>
		private void _saveAuthorization(string declarationId, EaiAuthorizationInfo sageAuthorizationInfo)
			{
			using (UbiTransactionScope scope = new UbiTransactionScope(this.MainManager))
				{
				EdiDeclaration declaration = GetDeclaration(declarationId);
				EdiAuthorization authorization = CreateAuthorization(sageAuthorizationInfo);
				// The authorization takes the declaration's id as its own id and as its
				// declaration reference.
				authorization.SBMId = declarationId;
				authorization.DeclarationSBMId = declarationId;
				declaration.AuthorizationSBMId = authorization.SBMId;
				scope.Commit();
				}
			EaiConfigurationInfo connexionConf = SharedManager.LoadConnexionConfiguration();
			connexionConf.DeclarationEdiUrl = sageAuthorizationInfo.DeclarationUrl;
			connexionConf.DeclarationEdiTrackingUrl = sageAuthorizationInfo.TrackingUrl;
			SharedManager.SaveConnexionConfiguration(connexionConf);


			}

		/// <summary>
		/// Maps the portal reply onto a new stored authorization. The method is always Login, the
		/// signature is stored as MD5Key and the login as Pseudo.
		/// </summary>
		public EdiAuthorization CreateAuthorization(EaiAuthorizationInfo authorizationInfo)
			{
			EdiAuthorization newObj = CreateAuthorization();
			newObj.AuthenticationMethod = Protocol.AuthenticationMethod.Login;
			newObj.OperationKey = authorizationInfo.OperationKey;
			newObj.DeclarationStamp = new UbiTimestamp(authorizationInfo.AuthorizationStamp);
			newObj.Seed = authorizationInfo.Seed;
			newObj.MD5Key = authorizationInfo.Signature;
			newObj.PortalLogin = authorizationInfo.PortalLogin;
			newObj.PortalName = authorizationInfo.PortalName;
			newObj.DeclarationUrl = authorizationInfo.DeclarationUrl;
			newObj.TrackingUrl = authorizationInfo.TrackingUrl;
			newObj.CustomerCode = authorizationInfo.CustomerCode;
			newObj.Pseudo = authorizationInfo.Login;
			return newObj;
			}

		/// <summary>
		/// Rebuilds the protocol form of a stored authorization with the Wsse method. Each URL is
		/// kept only when UbiString.IsValidUrl accepts it; otherwise the configuration's
		/// declaration or tracking URL is used.
		/// </summary>
		private EaiAuthorizationInfo _fillProtocolAuthorization(EdiDeclaration declaration, EdiAuthorization authorization, EaiConfigurationInfo configuration)
			{
			EaiAuthorizationInfo protocolAuthorization = new EaiAuthorizationInfo
			{
				AuthenticationMethod = Eai.Shell.Model.SagePortal.AuthenticationMethod.Wsse,
				OperationKey = authorization.OperationKey,
				DeclarationId = declaration.SBMId,
				Seed = authorization.Seed,
				AuthorizationStamp = authorization.DeclarationStamp.ToDateTime(DateTimeFormatInfo.CurrentInfo),
				PortalLogin = authorization.PortalLogin,
				PortalName = authorization.PortalName,
				Signature = authorization.MD5Key,
				DeclarationUrl = (UbiString.IsValidUrl(authorization.DeclarationUrl)) ? authorization.DeclarationUrl : configuration.DeclarationEdiUrl,
				TrackingUrl = (UbiString.IsValidUrl(authorization.TrackingUrl)) ? authorization.TrackingUrl : configuration.DeclarationEdiTrackingUrl,
				InformationUrl = declaration.InformationUrl
				};
			return protocolAuthorization;
			}
		#endregion	
	
		#region "GetStatus"
		/// <summary>
		/// Passes a null information URL, so the declaration's InformationUrl is cleared by the
		/// full overload.
		/// </summary>
		private void _updateDeclaration(string origine, string destination, DeclarationBizlogStatusEnum status, bool isFinalStatus, UbiTimestamp modificationStamp, EdiDeclaration declaration, bool notify)
			{
			_updateDeclaration(origine, destination, status, isFinalStatus, modificationStamp, declaration, null, notify);
			}

		/// <summary>
		/// Passes a null EDI translation file name, which leaves TraductEdiFileName unchanged.
		/// </summary>
		private void _updateDeclaration(string origine, string destination, DeclarationBizlogStatusEnum status, bool isFinalStatus, UbiTimestamp modificationStamp, EdiDeclaration declaration, string informationUrl, bool notify)
			{
			_updateDeclaration(origine, destination, status, isFinalStatus, modificationStamp, declaration, informationUrl, null, notify);
			}

		/// <summary>
		/// A declaration already in a final status is never changed. InformationUrl is always
		/// overwritten, even with null, while TraductEdiFileName is written only when a name is
		/// given.
		/// </summary>
		private void _updateDeclaration(string origine, string destination, DeclarationBizlogStatusEnum status, bool isFinalStatus, UbiTimestamp modificationStamp, EdiDeclaration declaration, string informationUrl, string traductEdiFileName, bool notify)
			{
			if (declaration.IsFinalStatus)
				return;
			EdiDeclarationObject declObj = (EdiDeclarationObject)declaration;
			using (UbiTransactionScope scope = new UbiTransactionScope(this.MainManager))
				{
				declObj.Origine = origine;
				declObj.Destination = destination;
				declObj.LastModificationStamp = modificationStamp;
				declObj.InformationUrl = informationUrl;

				bool bNotify = false;
				// Notification is wanted only when the status or the final flag actually changes
				// and the caller asked for it.
				if (declObj.Status != status || declObj.IsFinalStatus != isFinalStatus)
					{

					UbiLog.Debug("Updatedeclation : " + declObj.SBMId + " : " + declObj.Status + "-> " + status);

					if (notify)
						bNotify = true;

					}

				//On ne notifie pas les tracking vers les service et les vers en cours de traitement
				if (EaiPreferences.StopVignette || status == DeclarationBizlogStatusEnum.StatusTokenAvailable || status == DeclarationBizlogStatusEnum.VersionInValidation)
					bNotify = false;

				declObj.Status = status;
				declObj.IsFinalStatus = isFinalStatus;
				declObj.StatusName = _getStatusName(status);


				if (traductEdiFileName != null)
					declObj.TraductEdiFileName = traductEdiFileName;

				// The notification flag only produces a debug log line here.
				if (bNotify)
					{
					UbiLog.Debug("Notification pour : " + declObj.SBMId);
					}


				ValidateTransactionScope(scope);
				}
			// Reloaded after the commit so the status-detail step works on the stored state.
			declObj = (EdiDeclarationObject)GetDeclaration(declObj.SBMId);
			if (declObj.IsBeforeReturnStatusDetail)
				{
				using (UbiTransactionScope scope = new UbiTransactionScope(this.MainManager))
					{
					//on met à jour les états des détails de statuts pour non Cohérence
					foreach (EdiStatusDetail edsdt in declObj.StatusDetails)
						{
						// Each detail gets the declaration's status and name; the final flag is
						// only ever set to true here, never reset.
						edsdt.Status = declObj.Status;
						edsdt.StatusName = declObj.StatusName;
						if (declObj.IsFinalStatus)
							{
							edsdt.IsFinalStatus = true;
							}
						edsdt.LastModificationStamp = declObj.LastModificationStamp;
						}

					ValidateTransactionScope(scope);
					}

				}

			}

		/// <summary>
		/// With bOnlyIds set, statuses are asked for the given ids only. Otherwise each portal
		/// login is asked which declarations changed since its last stored date; the new dates go
		/// into newDateRens, and nothingtoDo is set when nothing came back. If that path fails, it
		/// falls back to the given ids. Outer failures are logged per id and give one ErrorPath
		/// status.
		/// </summary>
		private EaiDeclarationStatusInfo[] _getDeclarationStatusInfo(string[] declarationIds, bool bOnlyIds, ref Hashtable newDateRens, ref bool nothingtoDo)
			{
			try
				{
				//Construction de la version
				XmlNode docVersion = _contruitVersion();

				//lire w userconfig
				EaiConfigurationInfo connexionConf = SharedManager.LoadConnexionConfiguration();
				string trackingUrl = null;
				//Otener les url de tracking
				List<String> ListloginStatusP = new List<string>();

				// Logins are compared in upper case and "sbm" is skipped in any case, e.g. "abc"
				// and "ABC" give one entry "ABC".
				foreach (EaiLogin login in SharedManager.GetAllLogins())
					{
					if (!ListloginStatusP.Contains(login.Login.ToUpper()))
						if(!login.Login.ToLower().Equals("sbm"))
						ListloginStatusP.Add(login.Login.ToUpper());
					}

				trackingUrl = connexionConf.DeclarationEdiTrackingUrl;
				// Without a configured tracking URL, the first id's stored authorization supplies
				// one, if it exists.
				if (string.IsNullOrEmpty(trackingUrl) && declarationIds.Length > 0)
					{
					EdiAuthorization authorization = GetAuthorization(declarationIds[0]);
					if (authorization != null)
						trackingUrl = authorization.TrackingUrl;
					}


				string sUrl = connexionConf.DeclarationSageUrl;
				EdiPortalService ediService = SharedManager.GetEdiService(trackingUrl);
				// The portal name is followed by the first id, if any.
				ediService.AuthenticationHeaderValue = SharedManager.GetEdiStatusAuthenticationHeader("GetDeclarationStatuses", sUrl, trackingUrl, DeclarationCapabilities.Instance.AuthorizationPortalName + (declarationIds.Length > 0 ? declarationIds[0] : string.Empty));


				//Envoyer
				Shell.Model.EdiPortal.DocumentFormatEnum documentEdiFormat = Shell.Model.EdiPortal.DocumentFormatEnum.ZIPedXML;
				EaiDeclarationStatusInfo[] arrayRes = null;

				if (!bOnlyIds)
					{
					// Starts empty so each page of results can be appended by resizing.
					arrayRes = new EaiDeclarationStatusInfo[0];

					try
						{
						// The caller's table is always replaced, so it only holds dates from this
						// call.
						newDateRens = new Hashtable();
						foreach (string sPUId in ListloginStatusP)
							{
							// The key is the prefix plus the lower-case login, e.g. "ABC" reads
							// DeclarationUpdatedLastDateabc. A missing or unparseable value means
							// three months before now.
							string rufv = Eai.Shell.Bizlog.Main.EaiPreferences.Settings.GetStringValue("DeclarationUpdatedLastDate" + sPUId.ToLower(), String.Empty);
							DateTime lastRenDate;
							DateTime newListRens = DateTime.Now;
							if (!DateTime.TryParse(rufv, out newListRens))
								newListRens = DateTime.Now.AddMonths(-3);
							lastRenDate = newListRens;
							DateTime? widthDate = null;
							UbiLog.Debug("Compte (" + sPUId + ") Updated: " + newListRens.ToString("G"));
							// Each call returns lastRenDate and possibly widthDate; a non-null
							// widthDate becomes the start date of the next call, and the loop ends
							// when it comes back null.
							do
								{
								if (widthDate != null)
									{
									newListRens = (DateTime)widthDate;
									widthDate = null;
									}

								String[] listeDeclarationsStat = ediService.GetDeclarationsUpdated(newListRens, sPUId, out lastRenDate, out widthDate);
								ArrayList arExistente = new System.Collections.ArrayList();
								String strList = String.Empty;
								// Ids with no local declaration, such as deleted ones, are dropped
								// before statuses are requested.
								foreach (string sDeclId in listeDeclarationsStat)
									{
									EdiDeclaration edeclr = GetDeclarationByIdxShownId(sDeclId);
									//si la déclaration a été supprimée on zape
									if (edeclr == null)
										continue;

									strList += sDeclId + " ";
									arExistente.Add(sDeclId);
									}
								if (arExistente.Count > 0)
									{
									UbiLog.Debug("Compte (" + sPUId + ") : " + strList);
									listeDeclarationsStat = (String[])arExistente.ToArray(typeof(String));
									EaiDeclarationStatusInfo[] adrpInfos = ediService.GetDeclarationStatusesWithInformation(listeDeclarationsStat, documentEdiFormat, docVersion);

									UbiLog.Debug("TAILLE RECU :" + adrpInfos.Length);
									// Appends the page at the end: with 2 results held and 3
									// received, the array grows to 5 and the new ones are copied
									// from index 2.
									Array.Resize<EaiDeclarationStatusInfo>(ref arrayRes, arrayRes.Length + adrpInfos.Length);
									adrpInfos.CopyTo(arrayRes, arrayRes.Length - adrpInfos.Length);


									}


								// Rewritten after every page, so the last page's lastRenDate, in
								// "G" format, is what remains for the login.
								if (newDateRens.ContainsKey(sPUId))
									newDateRens[sPUId] = lastRenDate.ToString("G");
								else
									newDateRens.Add(sPUId, lastRenDate.ToString("G"));
								} while (widthDate != null);
							}
						// Only ever set to true here; a caller's true value is never reset.
						if (arrayRes.Length == 0)
							nothingtoDo = true;
						}
					catch (Exception updatedError)
						{
						UbiLog.Exception(updatedError);
						// Fallback: asks directly for the given ids when the per-login pass
						// throws.
						arrayRes = ediService.GetDeclarationStatusesWithInformation(declarationIds, documentEdiFormat, docVersion);
						}
					}
				else
					{
					arrayRes = ediService.GetDeclarationStatusesWithInformation(declarationIds, documentEdiFormat, docVersion);
					}


				//Retour
				if (arrayRes == null)
					throw new UbiException(EdiDeclarationBaseStrings.GetDeclarationStatusesResponseMissing);
				return arrayRes;
				}
			catch (Exception e)
				{
				// A closed underlying connection, recognised by the start of the French system
				// message, gets a dedicated status-update failure text.
				string userMessage = SharedManager.GetProductName() + " : " + e.Message;
				SoapException soapEx = e as SoapException;
				if (soapEx != null)
					userMessage = EdiDeclarationBaseStrings.PortalEdiName + " : " + soapEx.Message;
				else if (e.Message.StartsWith("La connexion sous-jacente a été fermée"))
					userMessage = EdiDeclarationBaseStrings.UpdateDeclarationStatusFailure;

				// Each given id gets an error event; ids that fail, e.g. one with no local
				// declaration, are silently skipped.
				for (int i = 0; i < declarationIds.Length; i++)
					{
					try
						{
						string shownId = declarationIds[i];
						EdiDeclaration decl = GetDeclarationByIdxShownId(shownId);
						SharedManager.LogEvent(
							EdiDeclarationBaseStrings.UpdateStatusCode,
							shownId,
							_getDeclarationTypeName(decl.Type),
							EaiEventLogSeverityEnum.Error,
							userMessage,
							userMessage,
							new UbiTimestamp()
							);
						}
					catch {; }
					}
				// The single error entry carries no declaration id.
				return new[]
					{
					new EaiDeclarationStatusInfo
						{
						Status = Shell.Model.EdiPortal.StatusEnum.ErrorPath,
						ModificationStamp = DateTime.Now,
						UserMessage = userMessage
						}
					};
				}
			}

		#endregion

		#region Backup des documents des déclarations

		/// <summary>
		/// The document's text is read as base64; empty content saves nothing. DSN,
		/// TSVS3_CA12_Proratee and DADS are zip archives extracted into the file's parent folder,
		/// created if missing; other types are unzipped in memory and written to the file's own
		/// name.
		/// </summary>
		private void _saveZippedDeclarationDocument(EdiDeclaration decl, IXPathNavigable zip)
			{
			EdiDeclarationDeclarationTypeEnum kind = decl.Type;
			byte[] buffer = Convert.FromBase64String((zip as XmlDocument).InnerText);
			if (buffer.Length > 0)
				{
				EaiDeclarationFile file = EaiDeclarationFile.Create(this, decl);
				if (kind == EdiDeclarationDeclarationTypeEnum.DSN ||
					kind == EdiDeclarationDeclarationTypeEnum.TSVS3_CA12_Proratee ||
					kind == EdiDeclarationDeclarationTypeEnum.DADS)
					{
					string tmp = Path.GetTempFileName();
					UbiFile.SaveBinary(tmp, buffer);
					if (!Directory.Exists(file.ParentDirectory))
						{
						Directory.CreateDirectory(file.ParentDirectory);
						}
					UbiIO.ExtractZipFile(tmp, file.ParentDirectory);
					}
				else
					{
					buffer = UbiIO.UnzipBytes(buffer);
					UbiFile.SaveBinary(file.FileName, buffer);
					}
				}
			}

		/// <summary>
		/// Writes the document as indented UTF-8, four spaces per level, replacing any existing
		/// file. Failures are logged and rethrown wrapped with the read-error message.
		/// </summary>
		public void SetDeclarationDocument(EdiDeclaration declaration, IXPathNavigable declarationDoc)
			{
			try
				{
				using (FileStream outFileStream = new FileStream(declaration.GetDeclarationDocumentFileName(), FileMode.Create))
					{
					XmlDocument xmlDoc = declarationDoc as XmlDocument;
					using (XmlTextWriter writer = new XmlTextWriter(outFileStream, System.Text.Encoding.UTF8))
						{
						writer.Indentation = 4;
						writer.Formatting = Formatting.Indented;
						xmlDoc.Save(writer);
						}
					}
				}
			catch (Exception error)
				{
				string userMessage = SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.DeclarationDocumentReadError;
				_logError(EdiDeclarationBaseStrings.DeclarationBackupCode, declaration, userMessage, error);
				throw new UbiException(error, userMessage);
				}
			}

		/// <summary>
		/// The serial number is set only when the declaration has one, so a null never overwrites
		/// the object's own default.
		/// </summary>
		private EaiProductInfo _manageProductInfoFromSendDeclaration(EdiDeclaration declaration)
			{
			EaiProductInfo productInfo = new EaiProductInfo
			{
				ProductId = declaration.ProductId,
				Version = declaration.Version
				};
			if (declaration.SerialNumber != null)
				productInfo.SerialNumber = declaration.SerialNumber;
			return productInfo;
			}
		#endregion




		}
	}
