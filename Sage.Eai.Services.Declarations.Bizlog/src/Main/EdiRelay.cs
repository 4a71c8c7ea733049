/*
 * Client-side relay for declaration services: each public method forwards one operation to a
 * remote service that implements IEdiRemoteService and hands back its result. Every call follows
 * the same sequence: get a remoting context from GetContext, lease a service with AllocService,
 * call the remote method, and return the lease with FreeService in a finally block so it is
 * released even when the remote call throws. Most per-record operations send the record's remote
 * key rather than the object itself, and returned remote objects are turned back into local
 * proxies with GetProxy. The constructor attaches an EaiRelay sub-relay and gives it a main
 * manager when it has none.
 */
using System;
using System.Web;
using System.Xml.XPath;
using System.Xml.Xsl;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Remoting;
using Ubiquis.Proxy.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Protocol;
using System.Collections.Generic;
using Eai.Shell.Kernel;
using Eai.Shell.Model.SagePortal;
using System.IO;
using Eai.Shell.Bizlog.Main;
using ServiceTypeEnum = Eai.Shell.Kernel.ServiceTypeEnum;


namespace Eai.Services.Declarations.Bizlog.Main
{
	/// <summary>
	/// Relay bound to EdiWorld.Instance under the name "Eai.Services.Declarations"; it adds typed
	/// wrappers over the base relay's service lease and context handling.
	/// </summary>
	public class EdiRelay : SbfRelay
	{
		/// <summary>
		/// Sub-relay created in the constructor; it is kept so the constructor can check and fill
		/// in its main manager.
		/// </summary>
		private readonly EaiRelay _importedEaiRelay;

		#region Constructor
		/// <summary>
		/// Order matters here: the sub-relay is registered first, then this relay's main manager is
		/// created, and only after that can the sub-relay borrow a manager from it.
		/// </summary>
		public EdiRelay() : base(EdiWorld.Instance, "Eai.Services.Declarations")
		{
			_importedEaiRelay = base.RegisterSubRelay(() => new EaiRelay());
			// The manager is created by the world's model through NewInstance, with this relay
			// passed in. The MainManager getter later casts it back to IEdiMainManager.
			UbiMainManager = EdiWorld.Instance.MainManagerModel.NewInstance<IEdiMainManager>(this);
			// The sub-relay keeps any manager it already has. Only a null one is replaced, using
			// the EaiMainManagerObject fetched from this relay's manager, so this line depends on
			// the assignment just above it.
			if (_importedEaiRelay.UbiMainManager == null)
			{
				_importedEaiRelay.UbiMainManager = base.UbiMainManager.GetMainManager<EaiMainManagerObject>();
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Callers supply only the host. The port and service name always come from
		/// EdiRemoteServiceRegistration, so this relay cannot be pointed at another port or name
		/// through this overload.
		/// </summary>
		public override void SetConnectionInfo(string host)
		{
			base.SetConnectionInfo(host, EdiRemoteServiceRegistration.DefaultPort, EdiRemoteServiceRegistration.ServiceName);
		}
		#endregion

		#region Getter
		/// <summary>
		/// Typed view of the base manager. The cast throws InvalidCastException if UbiMainManager
		/// holds an object that does not implement IEdiMainManager.
		/// </summary>
		public IEdiMainManager MainManager
		{
			get { return (IEdiMainManager)UbiMainManager; }
		}

        /// <summary>
        /// Names IEdiRemoteService as the remote contract, which is the same type AllocService
        /// casts every leased service to.
        /// </summary>
        public override Type RemoteInterface
        {
            get { return typeof(IEdiRemoteService); }
        }
        #endregion

        #region Methods Auto Transaction Level unknown
		/// <summary>
		/// Unlike most methods here, this sends the whole declaration object rather than its remote
		/// key, and it returns the remote service's boolean result unchanged.
		/// </summary>
		protected internal bool DeclarationAnalyseFichierDonneeCheckDetails(EdiDeclaration declaration)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				// The return is evaluated before the finally block runs, so the service is freed
				// only after the remote result has been obtained.
				return _service.DeclarationAnalyseFichierDonneeCheckDetails(_context, declaration);
			}
			finally
			{
				FreeService(_service);
			}
		}
        /// <summary>
        /// Declared without override, so it hides the base member. Calls made through an EdiRelay
        /// reference get an IEdiRemoteService, and the cast throws InvalidCastException if the base
        /// hands back a service of another type.
        /// </summary>
        public IEdiRemoteService AllocService()
        {
            return (IEdiRemoteService)base.AllocService();
        }

		public void DeclarationUpdateIsSendBack(EdiDeclaration declarationInstance, Boolean value)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				// The cast to UbiBaseObject throws InvalidCastException for a declaration of
				// another type, and a null declaration fails on the RemoteKey read. In both cases
				// the service has already been allocated and is still freed by the finally block.
				_service.DeclarationUpdateIsSendBack(_context, ((UbiBaseObject)declarationInstance).RemoteKey, value);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateFinalStatus(EdiDeclaration declarationInstance, DeclarationBizlogStatusEnum status, Boolean isFinalStatus)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateFinalStatus(_context, ((UbiBaseObject)declarationInstance).RemoteKey, status, isFinalStatus);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateDeclarationNotificationEmail(EdiDeclaration declarationInstance, String EmailNot)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateDeclarationNotificationEmail(_context, ((UbiBaseObject)declarationInstance).RemoteKey, EmailNot);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// Returns the document text produced remotely for the key; the converted flag is passed
		/// through unchanged and its meaning is decided by the service.
		/// </summary>
		public String DeclarationGetDeclarationDocument(EdiDeclaration declarationInstance, Boolean converted)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationGetDeclarationDocument(_context, ((UbiBaseObject)declarationInstance).RemoteKey, converted);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationSetDeclarationDocument(EdiDeclaration declarationInstance, String declarationDoc)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationSetDeclarationDocument(_context, ((UbiBaseObject)declarationInstance).RemoteKey, declarationDoc);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public String DeclarationGetDeclarationDocumentFileName(EdiDeclaration declarationInstance)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationGetDeclarationDocumentFileName(_context, ((UbiBaseObject)declarationInstance).RemoteKey);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public EdiDeclaration DeclarationDuplicateDeclaration(EdiDeclaration declarationInstance)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				// The service returns a remote reference to the new declaration. GetProxy wraps
				// it, and the cast to EdiDeclaration throws if the proxy is of another type.
				return (EdiDeclaration)GetProxy(_service.DeclarationDuplicateDeclaration(_context, ((UbiBaseObject)declarationInstance).RemoteKey));
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateDeclarationRefDossier(EdiDeclaration declarationInstance, String refDossier, String fichierTraduit)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateDeclarationRefDossier(_context, ((UbiBaseObject)declarationInstance).RemoteKey, refDossier, fichierTraduit);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateDeclarationAsTest(EdiDeclaration declarationInstance, Boolean test)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateDeclarationAsTest(_context, ((UbiBaseObject)declarationInstance).RemoteKey, test);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateDeclarationPeriode(EdiDeclaration declarationInstance, String deb, String fin)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateDeclarationPeriode(_context, ((UbiBaseObject)declarationInstance).RemoteKey, deb, fin);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateDeclarationSociete(EdiDeclaration declarationInstance, String societe, String siren)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateDeclarationSociete(_context, ((UbiBaseObject)declarationInstance).RemoteKey, societe, siren);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// Returns the remote checksum verdict for the declaration's document as is, with no local
		/// fallback if the call fails.
		/// </summary>
		public Boolean DeclarationVerifyChecksumDocument(EdiDeclaration declarationInstance)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationVerifyChecksumDocument(_context, ((UbiBaseObject)declarationInstance).RemoteKey);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// Only the remote key is sent, so the checksum is computed and stored on the service side.
		/// </summary>
		public void DeclarationWriteChecksumDeclaration(EdiDeclaration declarationInstance)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationWriteChecksumDeclaration(_context, ((UbiBaseObject)declarationInstance).RemoteKey);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationCreateCSVFileFromDeclaration(EdiDeclaration declarationInstance, String FileName)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationCreateCSVFileFromDeclaration(_context, ((UbiBaseObject)declarationInstance).RemoteKey, FileName);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// The output stream is passed as an argument together with the style and document name,
		/// and the boolean result comes straight from the service.
		/// </summary>
		public Boolean DeclarationTransformDeclarationTransformByXSLView(EdiDeclaration declarationInstance, Stream outputFile, String style, String xmlDocFilename, EdiDeclarationDeclarationTypeEnum type)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationTransformDeclarationTransformByXSLView(_context, ((UbiBaseObject)declarationInstance).RemoteKey, outputFile, style, xmlDocFilename, type);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateDeclarationNature(EdiDeclaration declarationInstance, EdiDeclarationNatureEnum nature)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateDeclarationNature(_context, ((UbiBaseObject)declarationInstance).RemoteKey, nature);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateDeclarationType(EdiDeclaration declarationInstance, EdiDeclarationTypeEnum type)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateDeclarationType(_context, ((UbiBaseObject)declarationInstance).RemoteKey, type);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationUpdateDeclarationEstablishment(EdiDeclaration declarationInstance, String establishment)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationUpdateDeclarationEstablishment(_context, ((UbiBaseObject)declarationInstance).RemoteKey, establishment);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void TvaOgaUsedModifyTvaOga(EdiTvaOgaUsed tvaOgaUsedInstance, String numeroOga, String nom, String voie, String ville, String numeroVoie, String codePostal, String sirenOga, String referenceInterne)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.TvaOgaUsedModifyTvaOga(_context, ((UbiBaseObject)tvaOgaUsedInstance).RemoteKey, numeroOga, nom, voie, ville, numeroVoie, codePostal, sirenOga, referenceInterne);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// Error is passed by reference, so whatever value the service assigns to it is what the
		/// caller sees after the call, next to the returned AuthorizationInfo.
		/// </summary>
		public AuthorizationInfo DeclarationManagerAskPortalAutorization(EdiDeclaration declaration, ref EdiResult Error)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationManagerAskPortalAutorization(_context, GetRemoteKey(declaration), ref Error);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// The authorization is typically the one obtained from
		/// DeclarationManagerAskPortalAutorization. The service can replace declarationsModified
		/// through the ref parameter, and the EdiResult reports the outcome.
		/// </summary>
		public EdiResult DeclarationManagerSendToEdiPortal(EdiDeclaration declaration, AuthorizationInfo authorization, ref EdiModifyObject declarationsModified)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationManagerSendToEdiPortal(_context, GetRemoteKey(declaration), authorization, ref declarationsModified);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public ServiceTypeEnum DeclarationManagerConvertServiceTypeFromAdaptor(EdiDeclarationDeclarationTypeEnum declarationType)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationManagerConvertServiceTypeFromAdaptor(_context, declarationType);
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationManagerDeleteTrackingInfo()
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationManagerDeleteTrackingInfo(_context);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// Passes the declaration list itself, not remote keys. An empty list is forwarded as is,
		/// and what it does is up to the service.
		/// </summary>
		public void DeclarationManagerUpdateDeclarationFolderTag(IList<EdiDeclaration> ubiCol, String nameFolder)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationManagerUpdateDeclarationFolderTag(_context, ubiCol, nameFolder);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// The declaration's key comes from GetRemoteKey, not from the UbiBaseObject cast used by
		/// the per-instance update methods above.
		/// </summary>
		public void DeclarationManagerDeleteDeclarationWithVisuel(EdiDeclaration declaration)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationManagerDeleteDeclarationWithVisuel(_context, GetRemoteKey(declaration));
			}
			finally
			{
				FreeService(_service);
			}
		}

		public EdiResult DeclarationManagerSendDadsuInscriptionDemande(String document, String declaration)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationManagerSendDadsuInscriptionDemande(_context, document, declaration);
			}
			finally
			{
				FreeService(_service);
			}
		}

        public void DeclarationManagerChangeDeclarationVisuelExpandByLabel(String label, Boolean state)
        {
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationManagerChangeDeclarationVisuelExpandByLabel(_context, label, state);
			}
			finally
			{
				FreeService(_service);
			}
        }

        public String DeclarationManagerGetDeclarationTypeName(EdiDeclarationDeclarationTypeEnum type)
        {
            UbiRemotingContext _context = GetContext();
            IEdiRemoteService _service = AllocService();
            try
            {
                return _service.DeclarationManagerGetDeclarationTypeName(_context, type);
            }
            finally
            {
                FreeService(_service);
            }
        }

		/// <summary>
		/// The argument order differs from TvaOgaUsedModifyTvaOga: sirenOga and codePostal come
		/// before ReferenceInterne and numeroVoie. Callers must match this order, because every
		/// parameter is a string and a swap would not be caught at compile time.
		/// </summary>
		public EdiTvaOgaUsed DeclarationManagerCreateTvaOgaUsed(String sirenClient, String numeroOga, String nom, String voie, String ville, String sirenOga, String codePostal, string ReferenceInterne, String numeroVoie)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return (EdiTvaOgaUsed)GetProxy(_service.DeclarationManagerCreateTvaOgaUsed(_context, sirenClient, numeroOga, nom, voie, ville, sirenOga, codePostal, ReferenceInterne, numeroVoie));
			}
			finally
			{
				FreeService(_service);
			}
		}

		public void DeclarationManagerDeleteTvaOgaUsed(EdiTvaOgaUsed tvaOga)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				_service.DeclarationManagerDeleteTvaOgaUsed(_context, GetRemoteKey(tvaOga));
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// When bOnlyIds is set, the ids array is passed alongside it. The service can replace
		/// declarationsModified through the ref parameter, and the EdiResult carries the outcome.
		/// </summary>
		public EdiResult DeclarationManagerUpdateDeclarationStatus(string[] declarationIds, bool bOnlyIds, ref EdiModifyObject declarationsModified)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationManagerUpdateDeclarationStatus(_context, declarationIds, bOnlyIds, ref declarationsModified);
			}
			finally
			{
				FreeService(_service);
			}
		}

		/// <summary>
		/// The boolean comes straight from the service for the declaration's key; no answer is
		/// cached on this relay.
		/// </summary>
		public bool DeclarationManagerHasBilan(EdiDeclaration declaration)
		{
			UbiRemotingContext _context = GetContext();
			IEdiRemoteService _service = AllocService();
			try
			{
				return _service.DeclarationManagerHasBilan(_context, GetRemoteKey(declaration));
			}
			finally
			{
				FreeService(_service);
			}
		}

		#endregion
	}
}
