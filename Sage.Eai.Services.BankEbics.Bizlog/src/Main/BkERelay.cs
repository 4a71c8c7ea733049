/*
 * Gives client code typed methods for a remote bank service. Each operation method turns
 * model-object arguments into remote keys, calls the matching operation on an IBkERemoteService
 * obtained from AllocService, and turns any returned key back into a local object through
 * GetProxy. Booleans, lists, byte arrays and certificate values pass through without that
 * conversion. The constructor binds the relay to BkEWorld.Instance, registers an EaiRelay as a
 * sub-relay and creates a main manager, which also supplies the sub-relay's manager when it has
 * none. Every operation follows the same order: read the context, allocate a service, call it
 * inside try, and release it with FreeService in finally.
 */
using System;
using System.Collections;

using Sage.X509;

using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Remoting;
using Ubiquis.Proxy.Main;

using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using Eai.Shell.Bizlog.Main;

namespace Eai.Services.BankEbics.Bizlog.Main
{
	/// <summary>
	/// Client-side relay built on SbfRelay. The inherited GetContext, AllocService, FreeService,
	/// GetProxy and GetRemoteKey do the transport work. The methods here only arrange arguments,
	/// convert between objects and keys, and cast results to the right model types.
	/// </summary>
	public class BkERelay : Ubiquis.Proxy.Main.SbfRelay
	{
		/// <summary>
		/// Sub-relay registered in the constructor. It is readonly, so it is assigned once and
		/// keeps pointing at the relay whose manager the constructor may fill in.
		/// </summary>
		private readonly Eai.Shell.Bizlog.Main.EaiRelay _importedEaiRelay;

		/// <summary>
		/// Runs in a fixed order. The base call binds the relay to BkEWorld.Instance under the
		/// given service name, then the sub-relay is registered, then the main manager is built.
		/// Only after that is the sub-relay given a manager, because that step reads
		/// UbiMainManager, which is assigned just before it.
		/// </summary>
		public BkERelay()
			: base(BkEWorld.Instance, "Eai.Services.BankEbics")
		{
			// RegisterSubRelay takes a factory rather than a ready instance and returns the relay
			// typed more loosely, hence the cast back to EaiRelay. A mismatch throws
			// InvalidCastException while this relay is being constructed.
			_importedEaiRelay = (Eai.Shell.Bizlog.Main.EaiRelay)RegisterSubRelay(() => new Eai.Shell.Bizlog.Main.EaiRelay());
			// NewInstance is called with this relay and a null UbiRemoteKey. Its result is cast
			// through object to IBkEMainManager and then to UbiMainManager, so construction throws
			// InvalidCastException unless the new object is both. A null result passes both casts
			// and leaves UbiMainManager null.
			UbiMainManager = (Ubiquis.Kernel.Meta.UbiMainManager)(Eai.Services.BankEbics.Model.Main.IBkEMainManager)(object)(BkEWorld.Instance.MainManagerModel.NewInstance(this, (UbiRemoteKey)null));

			// Fills the sub-relay's manager only when it has none, so a manager it already holds
			// is kept. Otherwise it receives the EaiMainManagerObject looked up through this
			// relay's manager.
			if (_importedEaiRelay.UbiMainManager == null)
			{
				_importedEaiRelay.UbiMainManager = UbiMainManager.GetMainManager<Eai.Shell.Bizlog.Main.EaiMainManagerObject>();
			}
		}

		/// <summary>
		/// Single-argument overload that supplies the registered default port and service name, so
		/// callers choose only the host. The three-argument overload it forwards to does the actual
		/// setup.
		/// </summary>
		public override void SetConnectionInfo(string host)
		{
			SetConnectionInfo(host, Eai.Services.BankEbics.Model.Main.BkERemoteServiceRegistration.DefaultPort, Eai.Services.BankEbics.Model.Main.BkERemoteServiceRegistration.ServiceName);
		}

		/// <summary>
		/// Typed view of the inherited UbiMainManager. The cast throws InvalidCastException if the
		/// stored manager does not implement IBkEMainManager, and yields null while none is set.
		/// </summary>
		public Eai.Services.BankEbics.Model.Main.IBkEMainManager MainManager
		{
			get
			{
				return (Eai.Services.BankEbics.Model.Main.IBkEMainManager)UbiMainManager;
			}
		}

		/// <summary>
		/// Names IBkERemoteService as the remote contract. AllocService below casts the base result
		/// to this same interface, so the two must stay in step or every operation fails at that
		/// cast.
		/// </summary>
		public override Type RemoteInterface
		{
			get { return typeof(Eai.Services.BankEbics.Model.Main.IBkERemoteService); }
		}
		#region BlGeneratedDotNet
		/// <summary>
		/// Hides the base AllocService with a typed version. Every operation below calls it before
		/// its try block, so if allocation throws, no FreeService call is made for a service that
		/// was never obtained.
		/// </summary>
		public new Eai.Services.BankEbics.Model.Main.IBkERemoteService AllocService()
		{
			return (Eai.Services.BankEbics.Model.Main.IBkERemoteService)base.AllocService();
		}
		/// <summary>
		/// Updates one certificate slot of a bank, chosen by type. The bank is addressed through
		/// its own RemoteKey, while the certificate object is converted with GetRemoteKey.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEBankEbics BankEbicsUpdateBankEbicsCertificat(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bankEbicsInstance, Eai.Services.BankEbics.Model.Bank.BkETypeCertificat type, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certificat)
		{
			// The context is read before the service is allocated, so a failure here leaves
			// nothing to release.
			UbiRemotingContext ctx = GetContext();
			// Allocated outside the try on purpose: only a service that was actually obtained ever
			// reaches FreeService in the finally block.
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				// RemoteKey is read inside the try, so a null bankEbicsInstance throws
				// NullReferenceException and the service is still freed. The returned key is
				// rebuilt by GetProxy. A result of another type throws InvalidCastException only
				// after the remote call has completed.
				return (Eai.Services.BankEbics.Model.Bank.BkEBankEbics)GetProxy(remoteService.BankEbicsUpdateBankEbicsCertificat((UbiRemotingContext)ctx, bankEbicsInstance.RemoteKey, type, GetRemoteKey((UbiTransactable)certificat)));
			}
			finally
			{
				// Runs whether the call returned or threw, so each AllocService is matched by
				// exactly one FreeService. Any exception still propagates to the caller after the
				// release.
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Returns the service's boolean as is, with no GetProxy step. status is an enum-like model
		/// value sent directly rather than as a key.
		/// </summary>
		public bool BankEbicsUpdateBankState(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bankEbicsInstance, Eai.Services.BankEbics.Model.Bank.BkEBankState status)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankEbicsUpdateBankState((UbiRemotingContext)ctx, bankEbicsInstance.RemoteKey, status));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends every bank field in one call. The strings and status go as values, while each of
		/// the five certificates is reduced to a key through GetRemoteKey, in parameter order E002,
		/// X002, A005, BankE002, BankX002. libelle and countryCode follow last, and the updated
		/// bank comes back through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEBankEbics BankEbicsUpdateBankData(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bankEbicsInstance, string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, Eai.Services.BankEbics.Model.Bank.BkEBankState status, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifE002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifX002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifA005, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifBankE002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certifBankX002, string libelle, string countryCode)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEBankEbics)GetProxy(remoteService.BankEbicsUpdateBankData((UbiRemotingContext)ctx, bankEbicsInstance.RemoteKey, codeBank, contactBank, hostID, nom, partnerID, url, userID, status, GetRemoteKey((UbiTransactable)certifE002), GetRemoteKey((UbiTransactable)certifX002), GetRemoteKey((UbiTransactable)certifA005), GetRemoteKey((UbiTransactable)certifBankE002), GetRemoteKey((UbiTransactable)certifBankX002), libelle, countryCode));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Forwards the useSecurite flag and fileName unchanged and returns the service's boolean
		/// without conversion.
		/// </summary>
		public bool BankEbicsUpdateBankSignatureExterne(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bankEbicsInstance, bool useSecurite, string fileName)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankEbicsUpdateBankSignatureExterne((UbiRemotingContext)ctx, bankEbicsInstance.RemoteKey, useSecurite, fileName));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Creates a service under the bank addressed by RemoteKey. Only tf is converted to a key.
		/// mode, the four flags, mdpCode and nbSignatures travel as values in parameter order, and
		/// the new BkEServiceBank is rebuilt locally through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEServiceBank BankEbicsCreateServiceBank(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bankEbicsInstance, string nom, string typeFichier, string CheminFichier, string typeEbics, bool test, Eai.Services.BankEbics.Model.Bank.BkETypeSens mode, string mdpCode, bool print, Eai.Services.BankEbics.Model.Bank.BkETypeFichier tf, bool crlf, bool paramH003, int nbSignatures, bool AjoutCRLFCFonb)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEServiceBank)GetProxy(remoteService.BankEbicsCreateServiceBank((UbiRemotingContext)ctx, bankEbicsInstance.RemoteKey, nom, typeFichier, CheminFichier, typeEbics, test, mode, mdpCode, print, GetRemoteKey((UbiTransactable)tf), crlf, paramH003, nbSignatures, AjoutCRLFCFonb));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends only the bank's key and returns the service's boolean. Each call is a separate
		/// remote request, and nothing is cached on this side.
		/// </summary>
		public bool BankEbicsIncrementBankOrder(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bankEbicsInstance)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankEbicsIncrementBankOrder((UbiRemotingContext)ctx, bankEbicsInstance.RemoteKey));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Passes the order strings, the RSA and SSL flags, countryCode and the two nullable dates
		/// straight through. A null dateIni or dateHia is sent as null, not replaced by a default
		/// date.
		/// </summary>
		public bool BankEbicsSetOrderIdBank(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bankEbicsInstance, string ini, string hia, string hpb, string orderId, string orderPSR, bool useRSA, System.Nullable<System.DateTime> dateIni, System.Nullable<System.DateTime> dateHia, string countryCode, bool useSsl3)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankEbicsSetOrderIdBank((UbiRemotingContext)ctx, bankEbicsInstance.RemoteKey, ini, hia, hpb, orderId, orderPSR, useRSA, dateIni, dateHia, countryCode, useSsl3));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Looks up a service by nomService under the given bank and wraps the returned key through
		/// GetProxy before casting it to BkEServiceBank.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEServiceBank BankEbicsGetServiceByName(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bankEbicsInstance, string nomService)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEServiceBank)GetProxy(remoteService.BankEbicsGetServiceByName((UbiRemotingContext)ctx, bankEbicsInstance.RemoteKey, nomService));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Takes the same fields as BankEbicsCreateServiceBank except nbSignatures, with the
		/// trailing flag named AjoutCRLF. It addresses the existing service by
		/// serviceBankInstance.RemoteKey and converts only tf to a key.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEServiceBank ServiceBankUpdateServiceBank(Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceBankInstance, string nom, string typeFichier, string CheminFichier, string typeEbics, bool test, Eai.Services.BankEbics.Model.Bank.BkETypeSens mode, string mdpCode, bool print, Eai.Services.BankEbics.Model.Bank.BkETypeFichier tf, bool crlf, bool paramH003, bool AjoutCRLF)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEServiceBank)GetProxy(remoteService.ServiceBankUpdateServiceBank((UbiRemotingContext)ctx, serviceBankInstance.RemoteKey, nom, typeFichier, CheminFichier, typeEbics, test, mode, mdpCode, print, GetRemoteKey((UbiTransactable)tf), crlf, paramH003, AjoutCRLF));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Both signatories are sent as keys in the order given, with montant as a string. The
		/// result is the BkERegleDeSignature that GetProxy builds from the returned key.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkERegleDeSignature ServiceBankCreateLinkToSignataire(Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceBankInstance, Eai.Services.BankEbics.Model.Bank.BkESignataire signataire1, Eai.Services.BankEbics.Model.Bank.BkESignataire signataire2, string montant)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkERegleDeSignature)GetProxy(remoteService.ServiceBankCreateLinkToSignataire((UbiRemotingContext)ctx, serviceBankInstance.RemoteKey, GetRemoteKey((UbiTransactable)signataire1), GetRemoteKey((UbiTransactable)signataire2), montant));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// The rule is identified by its Guid, sent as is, rather than by a model object, so no
		/// GetRemoteKey call is made for it.
		/// </summary>
		public bool ServiceBankDeleteRegle(Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceBankInstance, System.Guid instanceIdRegle)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.ServiceBankDeleteRegle((UbiRemotingContext)ctx, serviceBankInstance.RemoteKey, instanceIdRegle));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Like ServiceBankCreateLinkToSignataire, but it also sends the key of regle ahead of the
		/// two signatories. The rule returned by the service comes back through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkERegleDeSignature ServiceBankModifyRegle(Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceBankInstance, Eai.Services.BankEbics.Model.Bank.BkERegleDeSignature regle, Eai.Services.BankEbics.Model.Bank.BkESignataire signataire1, Eai.Services.BankEbics.Model.Bank.BkESignataire signataire2, string montant)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkERegleDeSignature)GetProxy(remoteService.ServiceBankModifyRegle((UbiRemotingContext)ctx, serviceBankInstance.RemoteKey, GetRemoteKey((UbiTransactable)regle), GetRemoteKey((UbiTransactable)signataire1), GetRemoteKey((UbiTransactable)signataire2), montant));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// idBank is a Guid rather than a bank object, and both dates are UbiDate values sent
		/// unchanged. role, store and serialNumber follow in parameter order, and the updated
		/// certificate returns through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertificatX509UpdateCertificatX509(Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certificatX509Instance, System.Guid idBank, string idCertificat, Ubiquis.Kernel.DateTime.UbiDate expireDate, string issuer, Ubiquis.Kernel.DateTime.UbiDate notBeforeDate, Eai.Services.BankEbics.Model.Bank.BkETypeCertificat role, string store, string serialNumber)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkECertificatX509)GetProxy(remoteService.CertificatX509UpdateCertificatX509((UbiRemotingContext)ctx, certificatX509Instance.RemoteKey, idBank, idCertificat, expireDate, issuer, notBeforeDate, role, store, serialNumber));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// serviceEbics is the only argument converted to a key. etat, the strings, isTest and the
		/// nullable dateProtocolaire go as values, and the updated record returns through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion HistoriqueConnexionUpdateHistoriqueConnexion(Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion historiqueConnexionInstance, Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceEbics, Eai.Services.BankEbics.Model.Bank.BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, System.Nullable<System.DateTime> dateProtocolaire, string OrderId)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion)GetProxy(remoteService.HistoriqueConnexionUpdateHistoriqueConnexion((UbiRemotingContext)ctx, historiqueConnexionInstance.RemoteKey, GetRemoteKey((UbiTransactable)serviceEbics), etat, libelle, realName, isTest, transactionId, nonce, dateProtocolaire, OrderId));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Void call that forwards both temporary file names. Since nothing is returned, a failure
		/// reaches the caller only as an exception.
		/// </summary>
		public void HistoriqueConnexionUpdateHistoriqueConnexionFileTemp(Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion historiqueConnexionInstance, string fileNameTemp, string fileNameListTemp)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.HistoriqueConnexionUpdateHistoriqueConnexionFileTemp((UbiRemotingContext)ctx, historiqueConnexionInstance.RemoteKey, fileNameTemp, fileNameListTemp);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends newState for the record addressed by RemoteKey. Like the other void operations, it
		/// gives the caller nothing to check.
		/// </summary>
		public void HistoriqueConnexionSetState(Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion historiqueConnexionInstance, Eai.Services.BankEbics.Model.Bank.BkEEtatTransfert newState)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.HistoriqueConnexionSetState((UbiRemotingContext)ctx, historiqueConnexionInstance.RemoteKey, newState);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// The session name, repetition and the two UbiTime bounds are forwarded without any check
		/// on this side. The updated session is wrapped by GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkESession SessionUpdateSession(Eai.Services.BankEbics.Model.Bank.BkESession sessionInstance, string nomSession, int repetition, Ubiquis.Kernel.DateTime.UbiTime heureDeb, Ubiquis.Kernel.DateTime.UbiTime heureFin)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkESession)GetProxy(remoteService.SessionUpdateSession((UbiRemotingContext)ctx, sessionInstance.RemoteKey, nomSession, repetition, heureDeb, heureFin));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Updates the record addressed by sessionServiceInstance.RemoteKey. session and
		/// serviceEbics go as keys and indice as an int, and the record returns through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkESessionService SessionServiceUpdateSessionService(Eai.Services.BankEbics.Model.Bank.BkESessionService sessionServiceInstance, Eai.Services.BankEbics.Model.Bank.BkESession session, Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceEbics, int indice)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkESessionService)GetProxy(remoteService.SessionServiceUpdateSessionService((UbiRemotingContext)ctx, sessionServiceInstance.RemoteKey, GetRemoteKey((UbiTransactable)session), GetRemoteKey((UbiTransactable)serviceEbics), indice));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Void update of a file type addressed by its RemoteKey. The three strings are forwarded
		/// unchanged.
		/// </summary>
		public void TypeFichierUpdate(Eai.Services.BankEbics.Model.Bank.BkETypeFichier typeFichierInstance, string nommage, string nomMdp, string typeFichier)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.TypeFichierUpdate((UbiRemotingContext)ctx, typeFichierInstance.RemoteKey, nommage, nomMdp, typeFichier);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// The certificate details, Expir included, arrive as plain strings, so no date parsing or
		/// validation takes place in this relay.
		/// </summary>
		public void SignataireModifyCertificat(Eai.Services.BankEbics.Model.Bank.BkESignataire signataireInstance, string CN, string SN, string Expir, string Authorite, string certificatA005File)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.SignataireModifyCertificat((UbiRemotingContext)ctx, signataireInstance.RemoteKey, CN, SN, Expir, Authorite, certificatA005File);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Both certificates are converted to keys, X002 before E002 as in the parameter list.
		/// userId, state and the four order strings go as values.
		/// </summary>
		public void BankEbicsToSignataireLinkModify(Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink bankEbicsToSignataireLinkInstance, string userId, Eai.Services.BankEbics.Model.Bank.BkEBankState state, string orderIni, string orderHia, string orderHpb, string orderTransfert, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certificatX002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certificatE002)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.BankEbicsToSignataireLinkModify((UbiRemotingContext)ctx, bankEbicsToSignataireLinkInstance.RemoteKey, userId, state, orderIni, orderHia, orderHpb, orderTransfert, GetRemoteKey((UbiTransactable)certificatX002), GetRemoteKey((UbiTransactable)certificatE002));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Addresses the same kind of link as BankEbicsToSignataireLinkModify, but without userId
		/// or certificates: only status and the four order strings are sent.
		/// </summary>
		public void BankEbicsToSignataireLinkChangeStatus(Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink bankEbicsToSignataireLinkInstance, Eai.Services.BankEbics.Model.Bank.BkEBankState status, string orderINI, string orderHIA, string orderHPB, string orderTransfert)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.BankEbicsToSignataireLinkChangeStatus((UbiRemotingContext)ctx, bankEbicsToSignataireLinkInstance.RemoteKey, status, orderINI, orderHIA, orderHPB, orderTransfert);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Creation call with no instance to address, so the object arguments all go through
		/// GetRemoteKey. The three certificates are sent in E002, X002, A005 order before status
		/// and countryCode, and the new bank is wrapped by GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEBankEbics BankManagerCreateBankEbics(string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertifE002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertifX002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 CertifA005, Eai.Services.BankEbics.Model.Bank.BkEBankState status, string countryCode)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEBankEbics)GetProxy(remoteService.BankManagerCreateBankEbics((UbiRemotingContext)ctx, codeBank, contactBank, hostID, nom, partnerID, url, userID, GetRemoteKey((UbiTransactable)CertifE002), GetRemoteKey((UbiTransactable)CertifX002), GetRemoteKey((UbiTransactable)CertifA005), status, countryCode));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Deletes one bank whose key comes from GetRemoteKey, unlike the instance methods above
		/// that read RemoteKey directly. The boolean reply is returned unchanged.
		/// </summary>
		public bool BankManagerDeleteBankEbics(Eai.Services.BankEbics.Model.Bank.BkEBankEbics banque)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankManagerDeleteBankEbics((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)banque)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Overload for several banks. listBank is passed as received, so its elements are sent
		/// without conversion to keys.
		/// </summary>
		public bool BankManagerDeleteBankEbics(System.Collections.IList listBank)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankManagerDeleteBankEbics((UbiRemotingContext)ctx, listBank));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Creates a certificate under bank. Only bank becomes a key; the two UbiDate values, role,
		/// store and serialNumber are sent as values.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkECertificatX509 BankManagerCreateCertificatX509(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank, string idCertificat, Ubiquis.Kernel.DateTime.UbiDate expireDate, string issuer, Ubiquis.Kernel.DateTime.UbiDate notBeforeDate, Eai.Services.BankEbics.Model.Bank.BkETypeCertificat role, string store, string serialNumber)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkECertificatX509)GetProxy(remoteService.BankManagerCreateCertificatX509((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bank), idCertificat, expireDate, issuer, notBeforeDate, role, store, serialNumber));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Like the list overload of BankManagerDeleteBankEbics, listeService is forwarded without
		/// converting its elements.
		/// </summary>
		public bool BankManagerDeleteServiceBank(System.Collections.IList listeService)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerDeleteServiceBank((UbiRemotingContext)ctx, listeService);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Overload that bounds the record with nullable debut and fin dates. Either can be null
		/// and is sent that way, idCmd is a Guid sent as is, and only serviceEbics is converted to
		/// a key.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion BankManagerCreateHistoriqueConnexion(Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceEbics, System.Nullable<System.DateTime> debut, System.Nullable<System.DateTime> fin, string commentaire, string fileName, bool isTest, System.Guid idCmd)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion)GetProxy(remoteService.BankManagerCreateHistoriqueConnexion((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)serviceEbics), debut, fin, commentaire, fileName, isTest, idCmd));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Overload that takes a session instead of two dates. Both serviceEbics and session are
		/// converted to keys before the call.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion BankManagerCreateHistoriqueConnexion(Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceEbics, Eai.Services.BankEbics.Model.Bank.BkESession session, string commentaire, string fileName, bool isTest, System.Guid idCmd)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion)GetProxy(remoteService.BankManagerCreateHistoriqueConnexion((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)serviceEbics), GetRemoteKey((UbiTransactable)session), commentaire, fileName, isTest, idCmd));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Removes the record whose key GetRemoteKey gives for historique and returns the service's
		/// boolean.
		/// </summary>
		public bool BankManagerDeleteHistoriqueConnexion(Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion historique)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankManagerDeleteHistoriqueConnexion((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)historique)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Takes the same values as SessionUpdateSession but has no existing instance, so nothing
		/// is converted to a key. The new session comes back through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkESession BankManagerCreateSession(string nomSession, int repetition, Ubiquis.Kernel.DateTime.UbiTime heureDeb, Ubiquis.Kernel.DateTime.UbiTime heureFin)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkESession)GetProxy(remoteService.BankManagerCreateSession((UbiRemotingContext)ctx, nomSession, repetition, heureDeb, heureFin));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the key of Session and returns the boolean reply unchanged.
		/// </summary>
		public bool BankManagerDeleteSession(Eai.Services.BankEbics.Model.Bank.BkESession Session)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankManagerDeleteSession((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)Session)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Creation counterpart of SessionServiceUpdateSessionService: session and serviceEbics
		/// become keys, indice is sent as an int, and the new record is wrapped by GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkESessionService BankManagerCreateSessionService(Eai.Services.BankEbics.Model.Bank.BkESession session, Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceEbics, int indice)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkESessionService)GetProxy(remoteService.BankManagerCreateSessionService((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)session), GetRemoteKey((UbiTransactable)serviceEbics), indice));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the key of SessionService and returns the boolean reply unchanged.
		/// </summary>
		public bool BankManagerDeleteSessionService(Eai.Services.BankEbics.Model.Bank.BkESessionService SessionService)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankManagerDeleteSessionService((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)SessionService)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Void call driven only by a label string and a flag, so no model object or key is
		/// involved.
		/// </summary>
		public void BankManagerChangeBankVisuelExpandByLabel(string label, bool state)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.BankManagerChangeBankVisuelExpandByLabel((UbiRemotingContext)ctx, label, state);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// All three inputs are strings, so the call needs no key conversion. The created file type
		/// is wrapped through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkETypeFichier BankManagerCreateTypeFichierByCodeBy(string nomEbics, string codeBic, string libelle)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkETypeFichier)GetProxy(remoteService.BankManagerCreateTypeFichierByCodeBy((UbiRemotingContext)ctx, nomEbics, codeBic, libelle));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the key of save and returns the boolean reply unchanged.
		/// </summary>
		public bool BankManagerDeleteSauvegarde(Eai.Services.BankEbics.Model.Bank.BkESauvegarde save)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankManagerDeleteSauvegarde((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)save)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Attaches an option to a bank, which is converted to a key. nomSession, type, valeur and
		/// the int ordre are sent as values, and the created option returns through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003 BankManagerCreateParamOptionH003Bank(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank, string nomSession, Eai.Services.BankEbics.Model.Bank.BkETypeParamOptionH003Valeur type, string valeur, int ordre)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003)GetProxy(remoteService.BankManagerCreateParamOptionH003Bank((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bank), nomSession, type, valeur, ordre));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Same as the bank variant, but the option is attached to serviceEbics, which is converted
		/// to a key instead.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003 BankManagerCreateParamOptionH003Service(Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceEbics, string nomSession, Eai.Services.BankEbics.Model.Bank.BkETypeParamOptionH003Valeur type, string valeur, int ordre)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003)GetProxy(remoteService.BankManagerCreateParamOptionH003Service((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)serviceEbics), nomSession, type, valeur, ordre));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the key of parametre and returns the boolean reply unchanged.
		/// </summary>
		public bool BankManagerDeleteParamOptionH003(Eai.Services.BankEbics.Model.Bank.BkEParamOptionH003 parametre)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankManagerDeleteParamOptionH003((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)parametre)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the byte array exactly as received. No parsing happens on this side, and nothing
		/// is returned.
		/// </summary>
		public void BankManagerLoadTypeFichierFromXml(byte[] tab)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.BankManagerLoadTypeFichierFromXml((UbiRemotingContext)ctx, tab);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// historique and signataire become keys, placed first and last in the call. The strings
		/// and IsRealCertificat go as values, and the new signature is wrapped through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkESignature BankManagerCreateSignature(Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion historique, string uerId, string fileName, string type, string issuer, string serialNumber, bool IsRealCertificat, string checksum, Eai.Services.BankEbics.Model.Bank.BkESignataire signataire)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkESignature)GetProxy(remoteService.BankManagerCreateSignature((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)historique), uerId, fileName, type, issuer, serialNumber, IsRealCertificat, checksum, GetRemoteKey((UbiTransactable)signataire)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the key of signature and returns the boolean reply unchanged.
		/// </summary>
		public bool BankManagerDeleteSignature(Eai.Services.BankEbics.Model.Bank.BkESignature signature)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (remoteService.BankManagerDeleteSignature((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)signature)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Looks up by serialNumber within store and returns the IBkCertificatValue exactly as the
		/// service sends it, without GetProxy or a cast.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.IBkCertificatValue BankManagerGetCertificat(string serialNumber, string store)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerGetCertificat((UbiRemotingContext)ctx, serialNumber, store);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the caller's certificates collection along with store and withPrivateKey, and
		/// returns the collection the service gives back. Callers should read the returned
		/// collection rather than assume the argument was filled in.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkCertificatValueValueCollection BankManagerGetAllCertificatFromStore(Eai.Services.BankEbics.Model.Bank.BkCertificatValueValueCollection certificates, string store, bool withPrivateKey)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerGetAllCertificatFromStore((UbiRemotingContext)ctx, certificates, store, withPrivateKey);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Forwards the raw certificate bytes and the target store. The resulting certificate value
		/// is returned unwrapped.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.IBkCertificatValue BankManagerCreateX509CertificatFromBinary(byte[] certificat, string store)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerCreateX509CertificatFromBinary((UbiRemotingContext)ctx, certificat, store);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// returnLabel is passed by reference straight into the service call, so text the service
		/// assigns to it is visible in the caller's variable afterwards. The three certificate
		/// values go unwrapped, and only bank becomes a key.
		/// </summary>
		public bool BankManagerImplementEbicsContextChangeKey(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank, Eai.Services.BankEbics.Model.Bank.IBkCertificatValue certValueA, Eai.Services.BankEbics.Model.Bank.IBkCertificatValue certValueE, Eai.Services.BankEbics.Model.Bank.IBkCertificatValue certValueX, ref string returnLabel)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerImplementEbicsContextChangeKey((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bank), certValueA, certValueE, certValueX, ref returnLabel);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// chain and labelError are by-reference outputs passed straight through, alongside the
		/// orderIds array and the pkcs7 bytes. The boolean result is returned as is.
		/// </summary>
		public bool BankManagerImplementEbicsContextInitialisation(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank, string[] orderIds, byte[] pkcs7, ref bool chain, ref string labelError)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerImplementEbicsContextInitialisation((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bank), orderIds, pkcs7, ref chain, ref labelError);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Unlike the nullable dates elsewhere, debut and fin are plain DateTime values here, so
		/// both bounds are always sent. bank is the only key.
		/// </summary>
		public bool BankManagerReceiveEbicsOrder(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank, string orderType, string file, string typeFile, System.DateTime debut, System.DateTime fin)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerReceiveEbicsOrder((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bank), orderType, file, typeFile, debut, fin);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the bank key with type and fileName and returns the service's boolean unchanged.
		/// </summary>
		public bool BankManagerFindCustomerDataFromBank(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank, string type, string fileName)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerFindCustomerDataFromBank((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bank), type, fileName);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the bank key with order, fileName and orderAttribut as strings and returns the
		/// boolean reply unchanged.
		/// </summary>
		public bool BankManagerTransmitEbicsOrder(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank, string order, string fileName, string orderAttribut)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerTransmitEbicsOrder((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bank), order, fileName, orderAttribut);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// The only input is name, so the call needs no key conversion. The service's boolean is
		/// returned unchanged.
		/// </summary>
		public bool BankManagerCheckCertificatName(string name)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerCheckCertificatName((UbiRemotingContext)ctx, name);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// usage is a CertificateUsage from the X509 library, passed unchanged. erreur is a
		/// by-reference output written by the service, and the created certificate value is
		/// returned without GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.IBkCertificatValue BankManagerCreateAndRecordCertificat(string nom, string organisation, Sage.X509.CertificateUsage usage, ref string erreur)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerCreateAndRecordCertificat((UbiRemotingContext)ctx, nom, organisation, usage, ref erreur);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Takes only the key of a history record and returns the boolean reply unchanged.
		/// </summary>
		public bool BankManagerCreateSauvegarde(Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion historique)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerCreateSauvegarde((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)historique));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Every input is a string, so nothing is converted to a key. The new signatory is wrapped
		/// through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkESignataire BankManagerCreateSignataire(string NomUtilisateur, string CN, string SN, string Expire, string OrganismeCertificateur, string certificatFile)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkESignataire)GetProxy(remoteService.BankManagerCreateSignataire((UbiRemotingContext)ctx, NomUtilisateur, CN, SN, Expire, OrganismeCertificateur, certificatFile));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Creates the link between bank and signataire. Both become keys, as do the certificates,
		/// sent X002 then E002, while UserID, state and the four order strings go as values. The
		/// new link returns through GetProxy.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink BankManagerCreateBankSignataire(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank, Eai.Services.BankEbics.Model.Bank.BkESignataire signataire, string UserID, Eai.Services.BankEbics.Model.Bank.BkEBankState state, string orderINI, string orderHIA, string orderHPB, string orderTransfert, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certX002, Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certE002)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink)GetProxy(remoteService.BankManagerCreateBankSignataire((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bank), GetRemoteKey((UbiTransactable)signataire), UserID, state, orderINI, orderHIA, orderHPB, orderTransfert, GetRemoteKey((UbiTransactable)certX002), GetRemoteKey((UbiTransactable)certE002)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the key of lien and returns nothing.
		/// </summary>
		public void BankManagerDeleteBankSignataire(Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink lien)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.BankManagerDeleteBankSignataire((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)lien));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the key of the given BkESignataire and returns nothing.
		/// </summary>
		public void BankManagerDeleteSignataire(Eai.Services.BankEbics.Model.Bank.BkESignataire signature)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.BankManagerDeleteSignataire((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)signature));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Sends the link's key with the pkcs7 bytes. labelErreur is a by-reference output that the
		/// service can write, and the boolean result is returned as is.
		/// </summary>
		public bool BankManagerImplementEbicsContextInitialisationSignataire(Eai.Services.BankEbics.Model.Bank.BkEBankEbicsToSignataireLink bankSignataire, byte[] pkcs7, ref string labelErreur)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return remoteService.BankManagerImplementEbicsContextInitialisationSignataire((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)bankSignataire), pkcs7, ref labelErreur);
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Builds a signature rule from a signatory and a service, both sent as keys. Unlike
		/// ServiceBankCreateLinkToSignataire, it carries no second signatory or amount.
		/// </summary>
		public Eai.Services.BankEbics.Model.Bank.BkERegleDeSignature BankManagerCreateServiceSignataire(Eai.Services.BankEbics.Model.Bank.BkESignataire signataire, Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceBank)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				return (Eai.Services.BankEbics.Model.Bank.BkERegleDeSignature)GetProxy(remoteService.BankManagerCreateServiceSignataire((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)signataire), GetRemoteKey((UbiTransactable)serviceBank)));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		/// <summary>
		/// Takes a BkERegleDeSignature, sends it as a key and returns nothing.
		/// </summary>
		public void BankManagerDeleteServiceSignataire(Eai.Services.BankEbics.Model.Bank.BkERegleDeSignature signataire)
		{
			UbiRemotingContext ctx = GetContext();
			Eai.Services.BankEbics.Model.Main.IBkERemoteService remoteService = AllocService();
			try
			{
				remoteService.BankManagerDeleteServiceSignataire((UbiRemotingContext)ctx, GetRemoteKey((UbiTransactable)signataire));
			}
			finally
			{
				FreeService(remoteService);
			}
		}
		#endregion

	}
}
