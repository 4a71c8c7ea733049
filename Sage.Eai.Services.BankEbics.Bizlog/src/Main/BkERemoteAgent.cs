/*
 * Exposes bank, service, certificate, session, history, file-type and signer operations to remote
 * callers by turning each remote request into a call on an in-process object. Every interface
 * method has the same shape. It opens a RemoteCall for the context and turns incoming UbiRemoteKey
 * arguments into objects with ResolveRemoteKey and a cast. It then calls either the resolved
 * instance or MainManagerObject.BankManager, and returns nothing, a plain value as it is, or an
 * object wrapped again by GetRemoteKey. Any exception is stored on the RemoteCall and rethrown as
 * the value built by RemotingException. Initialize registers the type once, and SetContext decides
 * for each context which main manager the calls use.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;

using Ubiquis.Kernel.Remoting;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;


namespace Eai.Services.BankEbics.Bizlog.Main
{
    /// <summary>
    /// Implementation de la classe <see cref="IBkERemoteService"/>.
    /// <para>Utilisation dans une boucle de reception finie d'un serveur distant.</para>
    /// </summary>
    public sealed class BkERemoteAgent : SbfRemoteAgent, IBkERemoteService
    {
        #region Attributs

        //FIELDS.

        private static bool _initialized = false;

        /// <summary>
        /// Set only by the constructor that takes a manager. When true, SetContext keeps that
        /// manager instead of replacing it with BkECacheContainer.MainManager on every context.
        /// </summary>
        private bool _mainManagerSetByConstructor = false;

        //POUR LES IMPORTS.

        private readonly Eai.Shell.Bizlog.Main.EaiRemoteAgent _importedEaiRemoteAgent;

        #endregion Attributs

        #region Constructeur

        /// <summary>
        /// Create a new instance of <see cref="BkERemoteAgent"/>.
        /// Register automaticaly the imported Eai remote agent.
        /// </summary>
        public BkERemoteAgent()
            : base()
        {
            // Builds the imported agent from the EaiMainManager of the cached
            // BkECacheContainer.MainManager, cast to EaiMainManagerObject. The same expression
            // registers it as a sub agent and stores it in the readonly field. If the manager is
            // of another type, the cast fails here and the constructor throws. Because the other
            // constructor chains to this one, the imported agent is always built from the cached
            // manager, even when a manager is passed in.
            this.RegisterSubRemoteAgent(_importedEaiRemoteAgent = new Eai.Shell.Bizlog.Main.EaiRemoteAgent((Eai.Shell.Bizlog.Main.EaiMainManagerObject)BkECacheContainer.MainManager.EaiMainManager));
        }

        /// <summary>
        /// Create a new Instance of <see cref="BkERemoteAgent"/>.
        /// This instance inherit his security from an existant <see cref="BkEMainManagerObject"/>.
        /// </summary>
        /// <param name="mainManager">MainManager to use.</param>
        public BkERemoteAgent(BkEMainManagerObject mainManager)
            : this()
        {
            // Runs after this() has already registered the imported agent, so only this agent's
            // own MainManager takes the given manager.
            this.MainManager = mainManager;
            // Marks the manager as fixed, so SetContext keeps it for every later context rather
            // than switching back to the cached one.
            this._mainManagerSetByConstructor = true;
        }

        #endregion Constructeur

        #region Methodes de classe

        /// <summary>
        /// Static initialize.
        /// </summary>
        public static void Initialize()
        {
            //EVITE L'INITIALISATION DANS LE DESIGNER.
            if (UbiCore.IsDesignMode)
                return;

            //UNE SEULE FOIS.
            if (_initialized) return;
            // The flag is set before Register runs, so a second call returns at once even if the
            // first Register threw. Design mode returns before the flag is set. A call made in the
            // designer therefore leaves the flag false, and a later runtime call still registers
            // the type on BkERemoteServiceRegistration.DefaultPort under its ServiceName.
            _initialized = true;

            //INITIALISATION.
            Register(typeof(BkERemoteAgent), BkERemoteServiceRegistration.DefaultPort, BkERemoteServiceRegistration.ServiceName);
        }

        #region Methods

        /// <summary>
        /// Called for each remote context. After the base class handles the context, MainManager is
        /// reset to the cached manager, unless a manager was given to the constructor.
        /// </summary>
        protected override void SetContext(UbiRemotingContext context)
        {
            // The base class handles the context first, and the assignment below comes after it.
            // For agents built without a manager, each context therefore ends with MainManager
            // pointing at BkECacheContainer.MainManager as it is at that moment. A cached manager
            // that has been replaced takes effect on the next context.
            base.SetContext(context);

            //SET MAIN MANAGER.
            if (!this._mainManagerSetByConstructor)
                this.MainManager = BkECacheContainer.MainManager;
        }

        #endregion Methods

        #endregion Methodes

        #region Properties

        /// <summary>
        /// Raccourci vers la propriete MainManager caste en type <see cref="BkEMainManagerObject"/>
        /// </summary>
        public BkEMainManagerObject MainManagerObject { get { return (BkEMainManagerObject)this.MainManager; } }

        #endregion Properties

        #region Methodes d'instances

        #region IBkERemoteService Membres

        /// <summary>
        /// Resolves the bank and the certificate from their keys and asks the bank to update its
        /// certificate of the given type. It returns a key for the object that
        /// UpdateBankEbicsCertificat returns. If a key resolves to a different type, the cast fails
        /// inside the try, and the caller gets the RemotingException form of an
        /// InvalidCastException.
        /// </summary>
        public UbiRemoteKey BankEbicsUpdateBankEbicsCertificat(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, Eai.Services.BankEbics.Model.Bank.BkETypeCertificat type, UbiRemoteKey certificatKey)
        {
            // The RemoteCall spans the whole request. It is disposed when the using block ends,
            // which is after any catch below has run.
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                // Key resolution, the casts and the domain call all sit inside the try, so every
                // failure takes the same reporting path.
                try
                {
                    // If ResolveRemoteKey yields null, the cast lets it through and the later
                    // method call throws a NullReferenceException, which is reported like any
                    // other error.
                    BkEBankEbics _bankEbicsInstance = (BkEBankEbics)ResolveRemoteKey(bankEbicsInstanceKey);
                    BkECertificatX509 _certificat = (BkECertificatX509)ResolveRemoteKey(certificatKey);
                    // GetRemoteKey turns the returned object back into a key, so this caller
                    // receives a key rather than the bank object.
                    return GetRemoteKey(_bankEbicsInstance.UpdateBankEbicsCertificat(type, _certificat));

                }
                catch (Exception e)
                {
                    // Stored on the call before rethrowing, so the RemoteCall already holds the
                    // failure when the using block disposes it on the way out.
                    _currentCall.Exception = e;
                    // Throws the exception that RemotingException builds from the context and the
                    // original error, not the original itself. Every method in this class ends
                    // with the same two steps.
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Returns the bool from UpdateBankState as it is, with no key conversion; only the bank is
        /// resolved.
        /// </summary>
        public bool BankEbicsUpdateBankState(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, Eai.Services.BankEbics.Model.Bank.BkEBankState status)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bankEbicsInstance = (BkEBankEbics)ResolveRemoteKey(bankEbicsInstanceKey);
                    return _bankEbicsInstance.UpdateBankState(status);

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves five certificate keys in a fixed order (E002, X002, A005, bank E002, bank X002)
        /// and passes them in the same order to UpdateBankData, between status and libelle. All
        /// five are BkECertificatX509, so swapped key arguments would pass every cast; the
        /// positional order must match the interface exactly. A null resolution is passed on
        /// unchanged, since casting null succeeds.
        /// </summary>
        public UbiRemoteKey BankEbicsUpdateBankData(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, Eai.Services.BankEbics.Model.Bank.BkEBankState status, UbiRemoteKey certifE002Key, UbiRemoteKey certifX002Key, UbiRemoteKey certifA005Key, UbiRemoteKey certifBankE002Key, UbiRemoteKey certifBankX002Key, string libelle, string countryCode)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bankEbicsInstance = (BkEBankEbics)ResolveRemoteKey(bankEbicsInstanceKey);
                    BkECertificatX509 _certifE002 = (BkECertificatX509)ResolveRemoteKey(certifE002Key);
                    BkECertificatX509 _certifX002 = (BkECertificatX509)ResolveRemoteKey(certifX002Key);
                    BkECertificatX509 _certifA005 = (BkECertificatX509)ResolveRemoteKey(certifA005Key);
                    BkECertificatX509 _certifBankE002 = (BkECertificatX509)ResolveRemoteKey(certifBankE002Key);
                    BkECertificatX509 _certifBankX002 = (BkECertificatX509)ResolveRemoteKey(certifBankX002Key);
                    return GetRemoteKey(_bankEbicsInstance.UpdateBankData(codeBank, contactBank, hostID, nom, partnerID, url, userID, status, _certifE002, _certifX002, _certifA005, _certifBankE002, _certifBankX002, libelle, countryCode));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Forwards useSecurite and fileName unchanged to the resolved bank and returns its bool.
        /// </summary>
        public bool BankEbicsUpdateBankSignatureExterne(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, bool useSecurite, string fileName)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bankEbicsInstance = (BkEBankEbics)ResolveRemoteKey(bankEbicsInstanceKey);
                    return _bankEbicsInstance.UpdateBankSignatureExterne(useSecurite, fileName);

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the file type key and passes it, with the other twelve values in declaration
        /// order, to CreateServiceBank, then returns a key to the result. Unlike
        /// ServiceBankUpdateServiceBank, this path also carries nbSignatures.
        /// </summary>
        public UbiRemoteKey BankEbicsCreateServiceBank(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, string nom, string typeFichier, string CheminFichier, string typeEbics, bool test, Eai.Services.BankEbics.Model.Bank.BkETypeSens mode, string mdpCode, bool print, UbiRemoteKey tfKey, bool crlf, bool paramH003, int nbSignatures, bool AjoutCRLFCFonb)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bankEbicsInstance = (BkEBankEbics)ResolveRemoteKey(bankEbicsInstanceKey);
                    BkETypeFichier _tf = (BkETypeFichier)ResolveRemoteKey(tfKey);
                    return GetRemoteKey(_bankEbicsInstance.CreateServiceBank(nom, typeFichier, CheminFichier, typeEbics, test, mode, mdpCode, print, _tf, crlf, paramH003, nbSignatures, AjoutCRLFCFonb));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Takes only the bank key; the bool from IncrementBankOrder is returned as is.
        /// </summary>
        public bool BankEbicsIncrementBankOrder(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bankEbicsInstance = (BkEBankEbics)ResolveRemoteKey(bankEbicsInstanceKey);
                    return _bankEbicsInstance.IncrementBankOrder();

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Forwards the order identifiers, the RSA and SSL3 flags, the two nullable dates and the
        /// country code to SetOrderIdBank. A null date is passed along unchanged.
        /// </summary>
        public bool BankEbicsSetOrderIdBank(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, string ini, string hia, string hpb, string orderId, string orderPSR, bool useRSA, DateTime? dateIni, DateTime? dateHia, string countryCode, bool useSsl3)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bankEbicsInstance = (BkEBankEbics)ResolveRemoteKey(bankEbicsInstanceKey);
                    return _bankEbicsInstance.SetOrderIdBank(ini, hia, hpb, orderId, orderPSR, useRSA, dateIni, dateHia, countryCode, useSsl3);

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Looks up a service on the bank by name and returns a key for whatever GetServiceByName
        /// returns. The outcome for an unknown name is decided by GetServiceByName and
        /// GetRemoteKey, not here.
        /// </summary>
        public UbiRemoteKey BankEbicsGetServiceByName(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, string nomService)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bankEbicsInstance = (BkEBankEbics)ResolveRemoteKey(bankEbicsInstanceKey);
                    return GetRemoteKey(_bankEbicsInstance.GetServiceByName(nomService));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Same shape as BankEbicsCreateServiceBank, but it applies to an existing service resolved
        /// from serviceBankInstanceKey. It has no nbSignatures argument and passes AjoutCRLF last.
        /// </summary>
        public UbiRemoteKey ServiceBankUpdateServiceBank(UbiRemotingContext context, UbiRemoteKey serviceBankInstanceKey, string nom, string typeFichier, string CheminFichier, string typeEbics, bool test, Eai.Services.BankEbics.Model.Bank.BkETypeSens mode, string mdpCode, bool print, UbiRemoteKey tfKey, bool crlf, bool paramH003, bool AjoutCRLF)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEServiceBank _serviceBankInstance = (BkEServiceBank)ResolveRemoteKey(serviceBankInstanceKey);
                    BkETypeFichier _tf = (BkETypeFichier)ResolveRemoteKey(tfKey);
                    return GetRemoteKey(_serviceBankInstance.UpdateServiceBank(nom, typeFichier, CheminFichier, typeEbics, test, mode, mdpCode, print, _tf, crlf, paramH003, AjoutCRLF));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the service and both signers, then calls CreateLinkToSignataire with montant
        /// passed as a string rather than a number. The key of the object it returns is sent back.
        /// </summary>
        public UbiRemoteKey ServiceBankCreateLinkToSignataire(UbiRemotingContext context, UbiRemoteKey serviceBankInstanceKey, UbiRemoteKey signataire1Key, UbiRemoteKey signataire2Key, string montant)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEServiceBank _serviceBankInstance = (BkEServiceBank)ResolveRemoteKey(serviceBankInstanceKey);
                    BkESignataire _signataire1 = (BkESignataire)ResolveRemoteKey(signataire1Key);
                    BkESignataire _signataire2 = (BkESignataire)ResolveRemoteKey(signataire2Key);
                    return GetRemoteKey(_serviceBankInstance.CreateLinkToSignataire(_signataire1, _signataire2, montant));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Takes the rule as a raw Guid rather than a remote key, so no rule object is resolved
        /// here. The service handles instanceIdRegle itself and returns the bool.
        /// </summary>
        public bool ServiceBankDeleteRegle(UbiRemotingContext context, UbiRemoteKey serviceBankInstanceKey, Guid instanceIdRegle)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEServiceBank _serviceBankInstance = (BkEServiceBank)ResolveRemoteKey(serviceBankInstanceKey);
                    return _serviceBankInstance.DeleteRegle(instanceIdRegle);

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Resolves four keys: the service, the BkERegleDeSignature to change, and two signers. It
        /// then returns a key for what ModifyRegle returns. All resolutions happen before
        /// ModifyRegle runs, so a bad key fails before the service is called.
        /// </summary>
        public UbiRemoteKey ServiceBankModifyRegle(UbiRemotingContext context, UbiRemoteKey serviceBankInstanceKey, UbiRemoteKey regleKey, UbiRemoteKey signataire1Key, UbiRemoteKey signataire2Key, string montant)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEServiceBank _serviceBankInstance = (BkEServiceBank)ResolveRemoteKey(serviceBankInstanceKey);
                    BkERegleDeSignature _regle = (BkERegleDeSignature)ResolveRemoteKey(regleKey);
                    BkESignataire _signataire1 = (BkESignataire)ResolveRemoteKey(signataire1Key);
                    BkESignataire _signataire2 = (BkESignataire)ResolveRemoteKey(signataire2Key);
                    return GetRemoteKey(_serviceBankInstance.ModifyRegle(_regle, _signataire1, _signataire2, montant));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Updates an existing certificate record. idBank arrives as a Guid and both dates as
        /// UbiDate, and all of them go unchanged to UpdateCertificatX509 along with role, store and
        /// serialNumber.
        /// </summary>
        public UbiRemoteKey CertificatX509UpdateCertificatX509(UbiRemotingContext context, UbiRemoteKey certificatX509InstanceKey, Guid idBank, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, Eai.Services.BankEbics.Model.Bank.BkETypeCertificat role, string store, string serialNumber)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkECertificatX509 _certificatX509Instance = (BkECertificatX509)ResolveRemoteKey(certificatX509InstanceKey);
                    return GetRemoteKey(_certificatX509Instance.UpdateCertificatX509(idBank, idCertificat, expireDate, issuer, notBeforeDate, role, store, serialNumber));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the history entry and the service to pass with it. It then hands the state,
        /// texts, test flag, transaction id, nonce, nullable protocol date and OrderId to
        /// UpdateHistoriqueConnexion.
        /// </summary>
        public UbiRemoteKey HistoriqueConnexionUpdateHistoriqueConnexion(UbiRemotingContext context, UbiRemoteKey historiqueConnexionInstanceKey, UbiRemoteKey serviceEbicsKey, Eai.Services.BankEbics.Model.Bank.BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, DateTime? dateProtocolaire, string OrderId)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEHistoriqueConnexion _historiqueConnexionInstance = (BkEHistoriqueConnexion)ResolveRemoteKey(historiqueConnexionInstanceKey);
                    BkEServiceBank _serviceEbics = (BkEServiceBank)ResolveRemoteKey(serviceEbicsKey);
                    return GetRemoteKey(_historiqueConnexionInstance.UpdateHistoriqueConnexion(_serviceEbics, etat, libelle, realName, isTest, transactionId, nonce, dateProtocolaire, OrderId));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Passes the two temporary file names to the history entry and returns nothing. The
        /// explicit return still leaves through the using block, so the RemoteCall is disposed.
        /// </summary>
        public void HistoriqueConnexionUpdateHistoriqueConnexionFileTemp(UbiRemotingContext context, UbiRemoteKey historiqueConnexionInstanceKey, string fileNameTemp, string fileNameListTemp)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEHistoriqueConnexion _historiqueConnexionInstance = (BkEHistoriqueConnexion)ResolveRemoteKey(historiqueConnexionInstanceKey);
                    _historiqueConnexionInstance.UpdateHistoriqueConnexionFileTemp(fileNameTemp, fileNameListTemp);
                    return;

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Calls SetState on the history entry with newState and returns nothing.
        /// </summary>
        public void HistoriqueConnexionSetState(UbiRemotingContext context, UbiRemoteKey historiqueConnexionInstanceKey, Eai.Services.BankEbics.Model.Bank.BkEEtatTransfert newState)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEHistoriqueConnexion _historiqueConnexionInstance = (BkEHistoriqueConnexion)ResolveRemoteKey(historiqueConnexionInstanceKey);
                    _historiqueConnexionInstance.SetState(newState);
                    return;

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Updates a session's name, repetition count, and start and end times given as UbiTime,
        /// and returns a key for the result.
        /// </summary>
        public UbiRemoteKey SessionUpdateSession(UbiRemotingContext context, UbiRemoteKey sessionInstanceKey, string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESession _sessionInstance = (BkESession)ResolveRemoteKey(sessionInstanceKey);
                    return GetRemoteKey(_sessionInstance.UpdateSession(nomSession, repetition, heureDeb, heureFin));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the session-service object, the session and the service, then passes the latter
        /// two and indice to UpdateSessionService.
        /// </summary>
        public UbiRemoteKey SessionServiceUpdateSessionService(UbiRemotingContext context, UbiRemoteKey sessionServiceInstanceKey, UbiRemoteKey sessionKey, UbiRemoteKey serviceEbicsKey, int indice)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESessionService _sessionServiceInstance = (BkESessionService)ResolveRemoteKey(sessionServiceInstanceKey);
                    BkESession _session = (BkESession)ResolveRemoteKey(sessionKey);
                    BkEServiceBank _serviceEbics = (BkEServiceBank)ResolveRemoteKey(serviceEbicsKey);
                    return GetRemoteKey(_sessionServiceInstance.UpdateSessionService(_session, _serviceEbics, indice));

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Calls Update on the resolved file type with the three strings. The method is void, so
        /// success is signalled only by the absence of an exception.
        /// </summary>
        public void TypeFichierUpdate(UbiRemotingContext context, UbiRemoteKey typeFichierInstanceKey, string nommage, string nomMdp, string typeFichier)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkETypeFichier _typeFichierInstance = (BkETypeFichier)ResolveRemoteKey(typeFichierInstanceKey);
                    _typeFichierInstance.Update(nommage, nomMdp, typeFichier);
                    return;

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Passes the certificate fields as plain strings, including the expiry in Expir and the
        /// file path, to ModifyCertificat on the resolved signer.
        /// </summary>
        public void SignataireModifyCertificat(UbiRemotingContext context, UbiRemoteKey signataireInstanceKey, string CN, string SN, string Expir, string Authorite, string certificatA005File)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESignataire _signataireInstance = (BkESignataire)ResolveRemoteKey(signataireInstanceKey);
                    _signataireInstance.ModifyCertificat(CN, SN, Expir, Authorite, certificatA005File);
                    return;

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Resolves the bank-to-signer link and two certificates. The interface order here is X002
        /// then E002, and that order is kept in the call to Modify.
        /// </summary>
        public void BankEbicsToSignataireLinkModify(UbiRemotingContext context, UbiRemoteKey bankEbicsToSignataireLinkInstanceKey, string userId, Eai.Services.BankEbics.Model.Bank.BkEBankState state, string orderIni, string orderHia, string orderHpb, string orderTransfert, UbiRemoteKey certificatX002Key, UbiRemoteKey certificatE002Key)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbicsToSignataireLink _bankEbicsToSignataireLinkInstance = (BkEBankEbicsToSignataireLink)ResolveRemoteKey(bankEbicsToSignataireLinkInstanceKey);
                    BkECertificatX509 _certificatX002 = (BkECertificatX509)ResolveRemoteKey(certificatX002Key);
                    BkECertificatX509 _certificatE002 = (BkECertificatX509)ResolveRemoteKey(certificatE002Key);
                    _bankEbicsToSignataireLinkInstance.Modify(userId, state, orderIni, orderHia, orderHpb, orderTransfert, _certificatX002, _certificatE002);
                    return;

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Passes only the status and the four order strings to ChangeStatus. Unlike
        /// BankEbicsToSignataireLinkModify, it does not take a user id or certificates.
        /// </summary>
        public void BankEbicsToSignataireLinkChangeStatus(UbiRemotingContext context, UbiRemoteKey bankEbicsToSignataireLinkInstanceKey, Eai.Services.BankEbics.Model.Bank.BkEBankState status, string orderINI, string orderHIA, string orderHPB, string orderTransfert)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbicsToSignataireLink _bankEbicsToSignataireLinkInstance = (BkEBankEbicsToSignataireLink)ResolveRemoteKey(bankEbicsToSignataireLinkInstanceKey);
                    _bankEbicsToSignataireLinkInstance.ChangeStatus(status, orderINI, orderHIA, orderHPB, orderTransfert);
                    return;

                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }
        
        /// <summary>
        /// No instance key is resolved. The three certificates are resolved in E002, X002, A005
        /// order and handed, with the bank data, to BankManager.CreateBankEbics, whose result is
        /// returned as a key. From here on, every method goes through MainManagerObject, so each
        /// call depends on what SetContext or the constructor left in MainManager.
        /// </summary>
        public UbiRemoteKey BankManagerCreateBankEbics(UbiRemotingContext context, string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, UbiRemoteKey CertifE002Key, UbiRemoteKey CertifX002Key, UbiRemoteKey CertifA005Key, Eai.Services.BankEbics.Model.Bank.BkEBankState status, string countryCode)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkECertificatX509 _certifE002 = (BkECertificatX509)ResolveRemoteKey(CertifE002Key);
                    BkECertificatX509 _certifX002 = (BkECertificatX509)ResolveRemoteKey(CertifX002Key);
                    BkECertificatX509 _certifA005 = (BkECertificatX509)ResolveRemoteKey(CertifA005Key);
                    // MainManagerObject casts MainManager on each access. A manager of another
                    // type throws inside the try and is reported through RemotingException.
                    return GetRemoteKey(MainManagerObject.BankManager.CreateBankEbics(codeBank, contactBank, hostID, nom, partnerID, url, userID, _certifE002, _certifX002, _certifA005, status, countryCode));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Overload taking a single key: resolves one bank and deletes it through the manager.
        /// </summary>
        public bool BankManagerDeleteBankEbics(UbiRemotingContext context, UbiRemoteKey banqueKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _banque = (BkEBankEbics)ResolveRemoteKey(banqueKey);
                    return MainManagerObject.BankManager.DeleteBankEbics(_banque);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Overload taking a list. The IList goes to the manager as received, with no key
        /// resolution on its items, so DeleteBankEbics handles whatever the elements hold.
        /// </summary>
        public bool BankManagerDeleteBankEbics(UbiRemotingContext context, IList listBank)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return MainManagerObject.BankManager.DeleteBankEbics(listBank);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Creates a certificate record for the resolved bank. The bank is the only key resolved;
        /// everything else is passed as received.
        /// </summary>
        public UbiRemoteKey BankManagerCreateCertificatX509(UbiRemotingContext context, UbiRemoteKey bankKey, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, Eai.Services.BankEbics.Model.Bank.BkETypeCertificat role, string store, string serialNumber)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bank = (BkEBankEbics)ResolveRemoteKey(bankKey);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateCertificatX509(_bank, idCertificat, expireDate, issuer, notBeforeDate, role, store, serialNumber));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Deletes services from an IList passed as is, like the list overload of
        /// BankManagerDeleteBankEbics.
        /// </summary>
        public bool BankManagerDeleteServiceBank(UbiRemotingContext context, IList listeService)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return MainManagerObject.BankManager.DeleteServiceBank(listeService);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Overload that creates a history entry for a service over a period given by two nullable
        /// DateTime values; idCmd is forwarded as a Guid.
        /// </summary>
        public UbiRemoteKey BankManagerCreateHistoriqueConnexion(UbiRemotingContext context, UbiRemoteKey serviceEbicsKey, DateTime? debut, DateTime? fin, string commentaire, string fileName, bool isTest, Guid idCmd)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEServiceBank _serviceEbics = (BkEServiceBank)ResolveRemoteKey(serviceEbicsKey);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateHistoriqueConnexion(_serviceEbics, debut, fin, commentaire, fileName, isTest, idCmd));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Overload that takes a session key instead of the two dates. The session is resolved
        /// after the service, and the rest matches the date-based overload.
        /// </summary>
        public UbiRemoteKey BankManagerCreateHistoriqueConnexion(UbiRemotingContext context, UbiRemoteKey serviceEbicsKey, UbiRemoteKey sessionKey, string commentaire, string fileName, bool isTest, Guid idCmd)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEServiceBank _serviceEbics = (BkEServiceBank)ResolveRemoteKey(serviceEbicsKey);
                    BkESession _session = (BkESession)ResolveRemoteKey(sessionKey);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateHistoriqueConnexion(_serviceEbics, _session, commentaire, fileName, isTest, idCmd));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the history entry and returns the manager's bool for deleting it.
        /// </summary>
        public bool BankManagerDeleteHistoriqueConnexion(UbiRemotingContext context, UbiRemoteKey historiqueKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEHistoriqueConnexion _historique = (BkEHistoriqueConnexion)ResolveRemoteKey(historiqueKey);
                    return MainManagerObject.BankManager.DeleteHistoriqueConnexion(_historique);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Creates a session from scalar values only. Nothing is resolved; the returned object is
        /// simply wrapped by GetRemoteKey.
        /// </summary>
        public UbiRemoteKey BankManagerCreateSession(UbiRemotingContext context, string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return GetRemoteKey(MainManagerObject.BankManager.CreateSession(nomSession, repetition, heureDeb, heureFin));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the session and returns the manager's bool for deleting it.
        /// </summary>
        public bool BankManagerDeleteSession(UbiRemotingContext context, UbiRemoteKey SessionKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESession _Session = (BkESession)ResolveRemoteKey(SessionKey);
                    return MainManagerObject.BankManager.DeleteSession(_Session);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the session and the service, then passes them with indice to
        /// CreateSessionService and returns a key for the result.
        /// </summary>
        public UbiRemoteKey BankManagerCreateSessionService(UbiRemotingContext context, UbiRemoteKey sessionKey, UbiRemoteKey serviceEbicsKey, int indice)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESession _session = (BkESession)ResolveRemoteKey(sessionKey);
                    BkEServiceBank _serviceEbics = (BkEServiceBank)ResolveRemoteKey(serviceEbicsKey);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateSessionService(_session, _serviceEbics, indice));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the session-service object from its key and returns the manager's bool for
        /// deleting it.
        /// </summary>
        public bool BankManagerDeleteSessionService(UbiRemotingContext context, UbiRemoteKey SessionServiceKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESessionService _SessionService = (BkESessionService)ResolveRemoteKey(SessionServiceKey);
                    return MainManagerObject.BankManager.DeleteSessionService(_SessionService);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Passes a label and a bool to the manager; nothing is resolved or returned.
        /// </summary>
        public void BankManagerChangeBankVisuelExpandByLabel(UbiRemotingContext context, string label, bool state)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    MainManagerObject.BankManager.ChangeBankVisuelExpandByLabel(label, state);
                    return;
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Creates a file type from three strings and returns a key for it.
        /// </summary>
        public UbiRemoteKey BankManagerCreateTypeFichierByCodeBy(UbiRemotingContext context, string nomEbics, string codeBic, string libelle)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return GetRemoteKey(MainManagerObject.BankManager.CreateTypeFichierByCodeBy(nomEbics, codeBic, libelle));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the BkESauvegarde and returns the manager's bool for deleting it.
        /// </summary>
        public bool BankManagerDeleteSauvegarde(UbiRemotingContext context, UbiRemoteKey saveKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESauvegarde _save = (BkESauvegarde)ResolveRemoteKey(saveKey);
                    return MainManagerObject.BankManager.DeleteSauvegarde(_save);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Creates an option parameter for a resolved bank; type, valeur and ordre are forwarded as
        /// given.
        /// </summary>
        public UbiRemoteKey BankManagerCreateParamOptionH003Bank(UbiRemotingContext context, UbiRemoteKey bankKey, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _Banque = (BkEBankEbics)ResolveRemoteKey(bankKey);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateParamOptionH003Bank(_Banque, nomSession, type, valeur, ordre));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Same as the bank variant, but the parameter goes to a service resolved from
        /// serviceEbicsKey.
        /// </summary>
        public UbiRemoteKey BankManagerCreateParamOptionH003Service(UbiRemotingContext context, UbiRemoteKey serviceEbicsKey, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEServiceBank _ServiceEbics = (BkEServiceBank)ResolveRemoteKey(serviceEbicsKey);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateParamOptionH003Service(_ServiceEbics, nomSession, type, valeur, ordre));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves one BkEParamOptionH003 from its key and returns the manager's bool for deleting
        /// it.
        /// </summary>
        public bool BankManagerDeleteParamOptionH003(UbiRemotingContext context, UbiRemoteKey parametreKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEParamOptionH003 _parametre = (BkEParamOptionH003)ResolveRemoteKey(parametreKey);
                    return MainManagerObject.BankManager.DeleteParamOptionH003(_parametre);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Hands a raw byte array to LoadTypeFichierFromXml; the bytes are not read or checked
        /// here.
        /// </summary>
        public void BankManagerLoadTypeFichierFromXml(UbiRemotingContext context, byte[] tab)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    MainManagerObject.BankManager.LoadTypeFichierFromXml(tab);
                    return;
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the history entry and the signer, then forwards the signature details,
        /// including IsRealCertificat and checksum, to CreateSignature. The uerId parameter is
        /// passed as it stands.
        /// </summary>
        public UbiRemoteKey BankManagerCreateSignature(UbiRemotingContext context, UbiRemoteKey historiqueKey, string uerId, string fileName, string type, string issuer, string serialNumber, bool IsRealCertificat, string checksum, UbiRemoteKey signataireKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEHistoriqueConnexion _historique = (BkEHistoriqueConnexion)ResolveRemoteKey(historiqueKey);
                    BkESignataire _signataire = (BkESignataire)ResolveRemoteKey(signataireKey);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateSignature(_historique, uerId, fileName, type, issuer, serialNumber, IsRealCertificat, checksum, _signataire));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves a BkESignature from its key and returns the manager's bool for deleting it.
        /// </summary>
        public bool BankManagerDeleteSignature(UbiRemotingContext context, UbiRemoteKey signatureKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESignature _signature = (BkESignature)ResolveRemoteKey(signatureKey);
                    return MainManagerObject.BankManager.DeleteSignature(_signature);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Returns an IBkCertificatValue directly rather than a key, looked up by serial number and
        /// store. Certificate values cross the boundary as themselves.
        /// </summary>
        public Eai.Services.BankEbics.Model.Bank.IBkCertificatValue BankManagerGetCertificat(UbiRemotingContext context, string serialNumber, string store)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return MainManagerObject.BankManager.GetCertificat(serialNumber, store);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// The caller's certificates collection is handed to the manager, and the collection it
        /// returns is sent back. GetAllCertificatFromStore decides whether that collection is
        /// filled in place or replaced.
        /// </summary>
        public Eai.Services.BankEbics.Model.Bank.BkCertificatValueValueCollection BankManagerGetAllCertificatFromStore(UbiRemotingContext context, Eai.Services.BankEbics.Model.Bank.BkCertificatValueValueCollection certificates, string store, bool withPrivateKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return MainManagerObject.BankManager.GetAllCertificatFromStore(certificates, store, withPrivateKey);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Builds a certificate value from the raw bytes for the given store and returns it
        /// directly, without a remote key.
        /// </summary>
        public Eai.Services.BankEbics.Model.Bank.IBkCertificatValue BankManagerCreateX509CertificatFromBinary(UbiRemotingContext context, byte[] certificat, string store)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return MainManagerObject.BankManager.CreateX509CertificatFromBinary(certificat, store);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Mixes both argument kinds: the bank comes from a key, while the three certificate values
        /// arrive as objects and are not resolved. returnLabel is ref, so text the manager writes
        /// reaches the caller's variable alongside the bool.
        /// </summary>
        public bool BankManagerImplementEbicsContextChangeKey(UbiRemotingContext context, UbiRemoteKey bankKey, Eai.Services.BankEbics.Model.Bank.IBkCertificatValue certValueA, Eai.Services.BankEbics.Model.Bank.IBkCertificatValue certValueE, Eai.Services.BankEbics.Model.Bank.IBkCertificatValue certValueX, ref string returnLabel)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _Banque = (BkEBankEbics)ResolveRemoteKey(bankKey);
                    // The three certificate values are passed in A, E, X order, matching the
                    // parameter order of this method.
                    return MainManagerObject.BankManager.ImplementEbicsContextChangeKey(_Banque, certValueA, certValueE, certValueX, ref returnLabel);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// orderIds and pkcs7 are forwarded untouched. chain and labelError are ref and carry the
        /// manager's outputs back with the bool.
        /// </summary>
        public bool BankManagerImplementEbicsContextInitialisation(UbiRemotingContext context, UbiRemoteKey bankKey, string[] orderIds, byte[] pkcs7, ref bool chain, ref string labelError)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _Banque = (BkEBankEbics)ResolveRemoteKey(bankKey);
                    return MainManagerObject.BankManager.ImplementEbicsContextInitialisation(_Banque, orderIds, pkcs7, ref chain, ref labelError);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// The bounds here are non-nullable DateTime, unlike the history overload. The bank is
        /// resolved, and the order type, file and file type go to ReceiveEbicsOrder.
        /// </summary>
        public bool BankManagerReceiveEbicsOrder(UbiRemotingContext context, UbiRemoteKey bankKey, string orderType, string file, string typeFile, DateTime debut, DateTime fin)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _Banque = (BkEBankEbics)ResolveRemoteKey(bankKey);
                    return MainManagerObject.BankManager.ReceiveEbicsOrder(_Banque, orderType, file, typeFile, debut, fin);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Resolves the bank and returns the manager's bool for the given type and file name.
        /// </summary>
        public bool BankManagerFindCustomerDataFromBank(UbiRemotingContext context, UbiRemoteKey bankKey, string type, string fileName)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _Banque = (BkEBankEbics)ResolveRemoteKey(bankKey);
                    return MainManagerObject.BankManager.FindCustomerDataFromBank(_Banque, type, fileName);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Forwards the order, file name and order attribute, with the resolved bank, to
        /// TransmitEbicsOrder.
        /// </summary>
        public bool BankManagerTransmitEbicsOrder(UbiRemotingContext context, UbiRemoteKey bankKey, string order, string fileName, string orderAttribut)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _Banque = (BkEBankEbics)ResolveRemoteKey(bankKey);
                    return MainManagerObject.BankManager.TransmitEbicsOrder(_Banque, order, fileName, orderAttribut);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Checks a certificate name through the manager; nothing is resolved here.
        /// </summary>
        public bool BankManagerCheckCertificatName(UbiRemotingContext context, string name)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return MainManagerObject.BankManager.CheckCertificatName(name);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// usage is a CertificateUsage value from the imported X509 namespace. erreur is ref, so
        /// the manager's error text flows back while the created certificate value is returned
        /// directly.
        /// </summary>
        public Eai.Services.BankEbics.Model.Bank.IBkCertificatValue BankManagerCreateAndRecordCertificat(UbiRemotingContext context, string nom, string organisation, Sage.X509.CertificateUsage usage, ref string erreur)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return MainManagerObject.BankManager.CreateAndRecordCertificat(nom, organisation, usage, ref erreur);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves the history entry and returns the manager's bool from CreateSauvegarde, not a
        /// key.
        /// </summary>
        public bool BankManagerCreateSauvegarde(UbiRemotingContext context, UbiRemoteKey historiqueKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEHistoriqueConnexion _Historique = (BkEHistoriqueConnexion)ResolveRemoteKey(historiqueKey);
                    return MainManagerObject.BankManager.CreateSauvegarde(_Historique);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Creates a signer from six strings, including the certificate file path, and returns a
        /// key for it.
        /// </summary>
        public UbiRemoteKey BankManagerCreateSignataire(UbiRemotingContext context, string NomUtilisateur, string CN, string SN, string Expire, string OrganismeCertificateur, string certificatFile)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    return GetRemoteKey(MainManagerObject.BankManager.CreateSignataire(NomUtilisateur, CN, SN, Expire, OrganismeCertificateur, certificatFile));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }



        /// <summary>
        /// Resolves four keys (bank, signer, and the X002 and E002 certificates) before
        /// CreateBankSignataire. Any failed resolution therefore stops the request before the
        /// manager is called.
        /// </summary>
        public UbiRemoteKey BankManagerCreateBankSignataire(UbiRemotingContext context, UbiRemoteKey bankKey, UbiRemoteKey signataireKey, string UserID, BkEBankState state, string orderINI, string orderHIA, string orderHPB, string orderTransfert, UbiRemoteKey certX002Key, UbiRemoteKey certE002Key)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbics _bank = (BkEBankEbics)ResolveRemoteKey(bankKey);
                    BkESignataire _signataire = (BkESignataire)ResolveRemoteKey(signataireKey);
                    BkECertificatX509 _certifX002 = (BkECertificatX509)ResolveRemoteKey(certX002Key);
                    BkECertificatX509 _certifE002 = (BkECertificatX509)ResolveRemoteKey(certE002Key);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateBankSignataire(_bank, _signataire, UserID, state, orderINI, orderHIA, orderHPB, orderTransfert, _certifX002, _certifE002));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Resolves the bank-to-signer link and deletes it. The method is void, so failure surfaces
        /// only as the rethrown exception.
        /// </summary>
        public void BankManagerDeleteBankSignataire(UbiRemotingContext context, UbiRemoteKey lienKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbicsToSignataireLink _lien = (BkEBankEbicsToSignataireLink)ResolveRemoteKey(lienKey);
                    MainManagerObject.BankManager.DeleteBankSignataire(_lien);
                    return;
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// The parameter is named signatureKey but is resolved as a BkESignataire. A key for any
        /// other type fails the cast and is reported through RemotingException.
        /// </summary>
        public void BankManagerDeleteSignataire(UbiRemotingContext context, UbiRemoteKey signatureKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESignataire _signataire = (BkESignataire)ResolveRemoteKey(signatureKey);
                    MainManagerObject.BankManager.DeleteSignataire(_signataire);
                    return;
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Resolves a bank-to-signer link rather than a bank and passes pkcs7 with ref labelErreur,
        /// so the manager's error text returns to the caller.
        /// </summary>
        public bool BankManagerImplementEbicsContextInitialisationSignataire(UbiRemotingContext context, UbiRemoteKey bankSignataireKey, byte[] pkcs7, ref string labelErreur)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkEBankEbicsToSignataireLink _bankSignataire = (BkEBankEbicsToSignataireLink)ResolveRemoteKey(bankSignataireKey);
                    return MainManagerObject.BankManager.ImplementEbicsContextInitialisationSignataire(_bankSignataire, pkcs7, ref labelErreur);
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Resolves the signer, then the service, and returns a key for the object
        /// CreateServiceSignataire returns.
        /// </summary>
        public UbiRemoteKey BankManagerCreateServiceSignataire(UbiRemotingContext context, UbiRemoteKey signataireKey, UbiRemoteKey serviceBankKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkESignataire _signataire = (BkESignataire)ResolveRemoteKey(signataireKey);
                    BkEServiceBank _serviceBank = (BkEServiceBank)ResolveRemoteKey(serviceBankKey);
                    return GetRemoteKey(MainManagerObject.BankManager.CreateServiceSignataire(_signataire, _serviceBank));
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        /// <summary>
        /// Despite the parameter name, the key must resolve to a BkERegleDeSignature, the same type
        /// ModifyRegle receives. A key for any other type fails the cast here.
        /// </summary>
        public void BankManagerDeleteServiceSignataire(UbiRemotingContext context, UbiRemoteKey signataireKey)
        {
            using (RemoteCall _currentCall = new RemoteCall(this, context))
            {
                try
                {
                    BkERegleDeSignature _signataire = (BkERegleDeSignature)ResolveRemoteKey(signataireKey);
                    MainManagerObject.BankManager.DeleteServiceSignataire(_signataire);
                    return;
                }
                catch (Exception e)
                {
                    _currentCall.Exception = e;
                    throw RemotingException(context, e);
                }
            }
        }

        #endregion


        #endregion Methodes
    }
}
