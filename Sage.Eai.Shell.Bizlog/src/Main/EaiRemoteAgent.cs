using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Remoting;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.Shared;
using Eai.Shell.Kernel;
using Ubiquis.Kernel.DateTime;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using Eai.Shell.Model.SagePortal;
using Sage.EdiPostFront;
using ServiceTypeEnum = Eai.Shell.Kernel.ServiceTypeEnum;

namespace Eai.Shell.Bizlog.Main
{
	/// <summary>
	/// Remote entry point that forwards each client call to the shared business manager or to an
	/// object resolved from a remote key. Every method follows the same shape. It opens a
	/// RemoteCall scope, runs the call inside try, and on failure stores the exception on the scope
	/// and rethrows it wrapped by RemotingException. The caller therefore never receives a raw
	/// server exception, and each failure is seen by the scope before it is disposed.
	/// </summary>
	public sealed class EaiRemoteAgent : SbfRemoteAgent, IEaiRemoteService
	{
		/// <summary>
		/// Static, so it is shared by every instance in the process and guards the one-time
		/// registration done in Initialize.
		/// </summary>
		private static bool _initialized;
		private bool _mainManagerSetByConstructor;

		public EaiRemoteAgent()
		{
		}
    /// <summary>
    /// Builds the agent around an explicit main manager. SetContext keeps this value instead of
    /// the cached one.
    /// </summary>
    public EaiRemoteAgent(EaiMainManagerObject mainManager)
      : this()
    {
      MainManager = mainManager;
      _mainManagerSetByConstructor = true;
    }

    /// <summary>
    /// Registers this agent type as the remoting service. Repeated calls after the first successful
    /// one do nothing.
    /// </summary>
    public static void Initialize()
    {
      // In design mode it returns before the flag is set, so a later call at run time still
      // registers the service.
      if (UbiCore.IsDesignMode)
      {
        return;
      }

      // Makes Initialize idempotent, so calling it again does not register the same type twice.
      if (_initialized)
      {
        return;
      }

      // The flag is raised before Register runs. If Register throws, later calls to Initialize
      // will not try again.
      _initialized = true;
      // Registers under the service name taken from EaiRemoteServiceRegistration, which clients
      // must use to reach this agent.
      Register(typeof(EaiRemoteAgent), "8100-20000", EaiRemoteServiceRegistration.ServiceName);
    }

    /// <summary>
    /// Runs the base context setup first, then binds the agent to the process-wide cached main
    /// manager unless the constructor supplied one.
    /// </summary>
    protected override void SetContext(UbiRemotingContext context)
    {
      base.SetContext(context);

      // A manager given to the constructor is kept; otherwise every call made with a context
      // uses EaiCacheContainer.MainManager.
      if (!_mainManagerSetByConstructor)
      {
        MainManager = EaiCacheContainer.MainManager;
      }
    }

    /// <summary>
    /// Typed view of MainManager that every SharedManager call below goes through.
    /// </summary>
    public EaiMainManagerObject MainManagerObject
    {
      get
      {
        // This is a direct cast, so it throws InvalidCastException if MainManager is not an
        // EaiMainManagerObject. Inside a remote call, that exception is caught and returned to the
        // caller like any other failure.
        return (EaiMainManagerObject)MainManager;
      }
    }


		/// <summary>
		/// Changes the portal credentials on the login object that the client refers to by its
		/// remote key.
		/// </summary>
		public void LoginModifyPortalLogin(UbiRemotingContext context, UbiRemoteKey loginInstanceKey, string loginName, string password, bool keepPassword)
		{
			// The using block disposes the RemoteCall after the catch has set its Exception, so
			// disposal can see whether the call failed.
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
                    // The key must resolve to an EaiLogin. Any other type makes the cast throw,
                    // and the catch below reports that to the caller.
                    EaiLogin login = (EaiLogin)ResolveRemoteKey(loginInstanceKey);
                    login.ModifyPortalLogin(loginName, password, keepPassword);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					// The exception is stored before throwing so the RemoteCall scope can record
					// it when it is disposed.
					remoteCall.Exception = exception;
					// Rethrows the converted exception rather than the original, so the client
					// receives the remoting form of the error.
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Same as the portal variant, but it targets the login of a named service.
		/// </summary>
		public void LoginModifyLogin(UbiRemotingContext context, UbiRemoteKey loginInstanceKey, string serviceName, string login, string pwd, bool keep)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
                    EaiLogin instance = (EaiLogin)ResolveRemoteKey(loginInstanceKey);
                    instance.ModifyLogin(serviceName, login, pwd, keep);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Sets the EDI customer code on the login that the key resolves to.
		/// </summary>
		public void LoginModifyEdiLogin(UbiRemotingContext context, UbiRemoteKey loginInstanceKey, string customerCode)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
                    EaiLogin instance = (EaiLogin)ResolveRemoteKey(loginInstanceKey);
                    instance.ModifyEdiLogin(customerCode);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Updates the value of the category option that the client refers to by key.
		/// </summary>
		public void CategoryOptionUpdate(UbiRemotingContext context, UbiRemoteKey categoryOptionInstanceKey, string Valeur)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					EaiCategoryOption plainInstance = (EaiCategoryOption)ResolveRemoteKey(categoryOptionInstanceKey);
					plainInstance.Update(Valeur);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Acts on the shared manager, not on a keyed object, so no key resolution is needed here.
		/// </summary>
		public void SharedManagerRemoveVolatileLogins(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.RemoveVolatileLogins();
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns the notification e-mails for one service type and reference, as a single string.
		/// </summary>
		public string SharedManagerGetNotificationEMails(UbiRemotingContext context, ServiceTypeEnum type, string reference)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string results = MainManagerObject.SharedManager.GetNotificationEMails(type, reference);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public bool SharedManagerVerifyLogin(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.VerifyLogin();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public string SharedManagerGetProductName(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string results = MainManagerObject.SharedManager.GetProductName();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns the EaiLogin object itself, not a remote key. Compare
		/// SharedManagerGetAuthorizationEdiLogin, which returns a key.
		/// </summary>
		public EaiLogin SharedManagerGetAuthorizationPortalLogin(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					EaiLogin results = MainManagerObject.SharedManager.GetAuthorizationPortalLogin();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Creates a temporary portal login and returns the object directly to the caller.
		/// </summary>
		public EaiLogin SharedManagerCreateTmpPortalLogin(UbiRemotingContext context, string loginName, string password, bool keepPassword)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					EaiLogin results = MainManagerObject.SharedManager.CreateTmpPortalLogin(loginName, password, keepPassword);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// The manager returns an object, and GetRemoteKey turns it into a key the client can send
		/// back in later calls.
		/// </summary>
		public UbiRemoteKey SharedManagerUpdateNotificationEmail(UbiRemotingContext context, string sbmId, ServiceTypeEnum type, string email, bool persistantEmail)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					// If the manager throws, no key is produced and the catch path runs instead.
					UbiRemoteKey results = GetRemoteKey(MainManagerObject.SharedManager.UpdateNotificationEmail(sbmId, type, email, persistantEmail));
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns a remote key for the new notification e-mail, so the client can delete it later
		/// through SharedManagerDeleteNotificationEMail.
		/// </summary>
		public UbiRemoteKey SharedManagerCreateNotificationEmail(UbiRemotingContext context, ServiceTypeEnum type, string email, bool persistantEmail, string reference)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					UbiRemoteKey results = GetRemoteKey(MainManagerObject.SharedManager.CreateNotificationEmail(type, email, persistantEmail, reference));
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Overload that takes a separate user message and a stamp. The shorter overload below
		/// passes only an error message.
		/// </summary>
		public UbiRemoteKey SharedManagerLogEvent(UbiRemotingContext context, string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string userMessage, string errorMessage, UbiTimestamp stamp)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					UbiRemoteKey results = GetRemoteKey(MainManagerObject.SharedManager.LogEvent(codeEvent, itemIdentification, serviceName, severity, userMessage, errorMessage, stamp));
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Shorter LogEvent overload with no user message and no stamp. Both overloads return a key
		/// to the logged event.
		/// </summary>
		public UbiRemoteKey SharedManagerLogEvent(UbiRemotingContext context, string codeEvent, string itemIdentification, string serviceName, EaiEventLogSeverityEnum severity, string errorMessage)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					UbiRemoteKey results = GetRemoteKey(MainManagerObject.SharedManager.LogEvent(codeEvent, itemIdentification, serviceName, severity, errorMessage));
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Reads the connection configuration held by the shared manager.
		/// </summary>
		public EaiConfigurationInfo SharedManagerLoadConnexionConfiguration(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					EaiConfigurationInfo results = MainManagerObject.SharedManager.LoadConnexionConfiguration();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Saves the configuration passed by the client through the shared manager.
		/// </summary>
		public void SharedManagerSaveConnexionConfiguration(UbiRemotingContext context, EaiConfigurationInfo configuration)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.SaveConnexionConfiguration(configuration);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Compares a client-supplied signature against the same inputs that
		/// SharedManagerComputeSignature takes. The login, password, operation key, stamp and seed
		/// must match the ones used to compute it.
		/// </summary>
		public bool SharedManagerCompareSignature(UbiRemotingContext context, string login, string password, string operationKey, System.DateTime stamp, string seed, string signature)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.CompareSignature(login, password, operationKey, stamp, seed, signature);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Computes a signature from login, password, operation key, stamp and seed. The same tuple
		/// passed to SharedManagerCompareSignature is compared against the result.
		/// </summary>
		public string SharedManagerComputeSignature(UbiRemotingContext context, string login, string password, string operationKey, System.DateTime stamp, string seed)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string results = MainManagerObject.SharedManager.ComputeSignature(login, password, operationKey, stamp, seed);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Creates a portal login for the named portal. Nothing is returned to the caller.
		/// </summary>
		public void SharedManagerCreatePortalLogin(UbiRemotingContext context, string portalName, string loginName, string password, bool keepPassword)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.CreatePortalLogin(portalName, loginName, password, keepPassword);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Creates a stylesheet transform of the given type from the authorisation URL and file
		/// name.
		/// </summary>
		public void SharedManagerCreateXslTransform(UbiRemotingContext context, string authorisationUrl, string fileName, EaiXslTransformTransformTypeEnum xslTransformType, string identificateur)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.CreateXslTransform(authorisationUrl, fileName, xslTransformType, identificateur);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Tests the EDI portal at the given address and returns the outcome as a bool.
		/// </summary>
		public bool SharedManagerTestConnectionEdiPortal(UbiRemotingContext context, string adresse)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.TestConnectionEdiPortal(adresse);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// The test login is sent as a key and resolved on the server, so the client never sends
		/// the login object itself.
		/// </summary>
		public string SharedManagerTestConnectionSagePortal(UbiRemotingContext context, EaiConfigurationInfo configuration, UbiRemoteKey testLoginKey)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
                    // The key must resolve to an EaiLogin, or the cast fails and is reported
                    // through the catch.
                    EaiLogin testLogin = (EaiLogin)ResolveRemoteKey(testLoginKey);
					string results = MainManagerObject.SharedManager.TestConnectionSagePortal(configuration, testLogin);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns the manager's bool result for the given address.
		/// </summary>
		public bool SharedManagerRetrieveFormTvaConfig(UbiRemotingContext context, string adresse)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.RetrieveFormTvaConfig(adresse);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Password recovery uses the customer code, serial number and reply e-mail given by the
		/// client.
		/// </summary>
		public bool SharedManagerRecoverPassword(UbiRemotingContext context, string codeClient, string serialNumber, string emailresponse)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.RecoverPassword(codeClient, serialNumber, emailresponse);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Overload that deletes a login by service name. The overload below deletes a login given
		/// by remote key.
		/// </summary>
		public void SharedManagerDeleteLogin(UbiRemotingContext context, string serviceName)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.DeleteLogin(serviceName);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Overload that deletes a login given by remote key.
		/// </summary>
		public void SharedManagerDeleteLogin(UbiRemotingContext context, UbiRemoteKey loginKey)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
                    // The key must resolve to an EaiLogin before it is handed to the manager.
                    EaiLogin refLogin = (EaiLogin)ResolveRemoteKey(loginKey);
					MainManagerObject.SharedManager.DeleteLogin(refLogin);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Downloads every stylesheet. Nothing is returned, so failures show up only as exceptions.
		/// </summary>
		public void SharedManagerDownloadAllStyleSheet(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.DownloadAllStyleSheet();
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Downloads one stylesheet. The bancaire flag is passed through unchanged.
		/// </summary>
		public bool SharedManagerDownloadStyleSheet(UbiRemotingContext context, string fileName, bool bancaire)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.DownloadStyleSheet(fileName, bancaire);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns as a byte array the document that the manager unzips from the given text.
		/// </summary>
		public byte[] SharedManagerUnZipDocumentToByte(UbiRemotingContext context, string innerText)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					byte[] results = MainManagerObject.SharedManager.UnZipDocumentToByte(innerText);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns the document, zipped by the manager, as a string. This is the counterpart of
		/// SharedManagerUnZipDocumentToByte.
		/// </summary>
		public string SharedManagerZipBytesDocumentToString(UbiRemotingContext context, byte[] document)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string results = MainManagerObject.SharedManager.ZipBytesDocumentToString(document);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Takes a seed, like the signature methods. EncryptPassword returns a string array, which
		/// the caller handles.
		/// </summary>
		public string SharedManagerDecryptedPassword(UbiRemotingContext context, string str, string seed)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string results = MainManagerObject.SharedManager.DecryptedPassword(str, seed);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns the array produced by the shared manager for the given password.
		/// </summary>
		public string[] SharedManagerEncryptPassword(UbiRemotingContext context, string password)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string[] results = MainManagerObject.SharedManager.EncryptPassword(password);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public string SharedManagerConvertTypeLabelToTypeString(UbiRemotingContext context, string label)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string results = MainManagerObject.SharedManager.ConvertTypeLabelToTypeString(label);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns a remote key to the new login, for use in the keyed Login methods above.
		/// </summary>
		public UbiRemoteKey SharedManagerCreateLogin(UbiRemotingContext context, string serviceName, string login, string pwd, bool keep)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					UbiRemoteKey results = GetRemoteKey(MainManagerObject.SharedManager.CreateLogin(serviceName, login, pwd, keep));
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Passes the web service URL, transfer array and product info to the manager, and returns
		/// the rights object as built.
		/// </summary>
		public EbicsRights SharedManagerGetEbicsRight(UbiRemotingContext context, string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					EbicsRights results = MainManagerObject.SharedManager.GetEbicsRight(urlWS, tabTransfert, productInfo);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Builds one EbicsTransfert from its separate fields. Results can be collected into the
		/// array that SharedManagerGetEbicsRight and SharedManagerCountTransfertEbics take.
		/// </summary>
		public EbicsTransfert SharedManagerCreateTransfertEbics(UbiRemotingContext context, string codeBic, string identifiant, bool isTest, string resultat, string sens, string typeTransfert, string serviceType, string bankCode, string bankName, bool signataire)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					EbicsTransfert results = MainManagerObject.SharedManager.CreateTransfertEbics(codeBic, identifiant, isTest, resultat, sens, typeTransfert, serviceType, bankCode, bankName, signataire);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Takes the same arguments as SharedManagerGetEbicsRight and returns the same type, but
		/// calls CountTransfertEbics.
		/// </summary>
		public EbicsRights SharedManagerCountTransfertEbics(UbiRemotingContext context, string urlWS, EbicsTransfert[] tabTransfert, ProductInfo productInfo)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					EbicsRights results = MainManagerObject.SharedManager.CountTransfertEbics(urlWS, tabTransfert, productInfo);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public string SharedManagerStyleSheetDir(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string results = MainManagerObject.SharedManager.StyleSheetDir();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public string SharedManagerDefaultSagePortalUrl(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					string results = MainManagerObject.SharedManager.DefaultSagePortalUrl();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Asks whether the login and password need checking for the given identifier and
		/// authorization portal.
		/// </summary>
		public bool SharedManagerNeedVerifyLoginPassword(UbiRemotingContext context, string identifiant, string authorizationPortalName)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.NeedVerifyLoginPassword(identifiant, authorizationPortalName);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// The key must resolve to an EaiNotificationEMail, such as one returned by
		/// SharedManagerCreateNotificationEmail.
		/// </summary>
		public void SharedManagerDeleteNotificationEMail(UbiRemotingContext context, UbiRemoteKey EmailKey)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
                    EaiNotificationEMail refEmail = (EaiNotificationEMail)ResolveRemoteKey(EmailKey);
					MainManagerObject.SharedManager.DeleteNotificationEMail(refEmail);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Passes the stream supplied by the caller to the manager, together with the reference
		/// name.
		/// </summary>
		public bool SharedManagerDataUpload(UbiRemotingContext context, string refName, Stream refStream)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.DataUpload(refName, refStream);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// The stream is passed by ref, so the manager may replace it, and the caller receives
		/// whatever stream the manager leaves there.
		/// </summary>
		public bool SharedManagerDataDownload(UbiRemotingContext context, string refName, ref Stream refStream)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.DataDownload(refName, ref refStream);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Writes the transformed document to the stream that the caller supplies.
		/// </summary>
		public void SharedManagerTransformByXSLView(UbiRemotingContext context, XmlDocument doc, string stylesheet, Stream outputFile)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.TransformByXSLView(doc, stylesheet, outputFile);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public bool SharedManagerTestServeur(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.TestServeur();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

    /// <summary>
    /// The manager returns the category option itself. It is converted to a remote key only after
    /// creation succeeds.
    /// </summary>
    public UbiRemoteKey SharedManagerCreateCategory(UbiRemotingContext context, string Name, string Valeur)
    {
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
                    EaiCategoryOption results = MainManagerObject.SharedManager.CreateCategory(Name, Valeur);
                    return GetRemoteKey(results);
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
    }

		/// <summary>
		/// The three nullable flags are passed on unchanged. Any meaning of null is decided by the
		/// manager.
		/// </summary>
		public List<IEaiCertificatValue> SharedManagerGetListCertificat(UbiRemotingContext context, string store, bool StoreLocationUser, bool? hasPrivateKey, bool? ExportPrivateKey, bool? withAutority)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					List<IEaiCertificatValue> results = MainManagerObject.SharedManager.GetListCertificat(store, StoreLocationUser, hasPrivateKey, ExportPrivateKey, withAutority);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Passes the array of identifiers on as received.
		/// </summary>
		public void SharedManagerDeleteLogEvents(UbiRemotingContext context, string[] tabIdentifiant)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.DeleteLogEvents(tabIdentifiant);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public bool SharedManagerIsServerNotFailed(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.IsServerNotFailed();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public bool SharedManagerFileExist(UbiRemotingContext context, string fileName, bool fromDataRacine)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					bool results = MainManagerObject.SharedManager.FileExist(fileName, fromDataRacine);
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Returns the EdiPostFrontManager object directly, not a remote key.
		/// </summary>
		public EdiPostFrontManager SharedManagerPostFrontManager(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					EdiPostFrontManager results = MainManagerObject.SharedManager.PostFrontManager();
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Creates the EDI login from the customer code. Nothing is returned to the caller.
		/// </summary>
		public void SharedManagerCreateEdiLogin(UbiRemotingContext context, string customerCode)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.CreateEdiLogin(customerCode);
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		/// <summary>
		/// Converts the EDI authorization login to a remote key, unlike the portal variant, which
		/// returns the object.
		/// </summary>
		public UbiRemoteKey SharedManagerGetAuthorizationEdiLogin(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					UbiRemoteKey results = GetRemoteKey(MainManagerObject.SharedManager.GetAuthorizationEdiLogin());
                    return results;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}

		public void SharedManagerGetIsProvisionningOpen(UbiRemotingContext context)
		{
			using (RemoteCall remoteCall = new RemoteCall(this, context))
			{
				// Remote call execution
                try
                {
					MainManagerObject.SharedManager.GetIsProvisionningOpen();
                    return;
                }
                // Any remote call exception must be catched to perform remote exception management and logging
				catch (Exception exception)
				{
					remoteCall.Exception = exception;
					throw RemotingException(context, exception);
				}
			}
		}
	}
}
