using System;
using Eai.Services.BankEbics.Model.Main;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Bizlog.Main;

using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta.Information;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Collections;

using Ubiquis.Kernel.Sql;


namespace Eai.Services.BankEbics.Bizlog.Bank {
	/// <summary>
	/// Objet Bizlog représentant les instances de liaison entre les
	///   BkEServiceBanks et les BkESessions 
	///		- Model : BkESessionServiceModel. 
	///		- Nom : BkESessionService.
	/// </summary>
	[Serializable]
	public sealed class BkESessionServiceObject : BkEEbicsObject, BkESessionService {
			
		/// <summary>
		/// Constructeur bizlog, ne doit être appelé que par la fabrique
		///   de l'objet (classe interne Factory ci-après).
		/// </summary>
		/// <param name="model">Modèle auquel est lié l'instance.</param>
		/// <param name="mainManager">UbiMainManager à affecter à l'instance.</param>
		private BkESessionServiceObject(BkESessionServiceModel model, UbiMainManager mainManager) : base(model, mainManager) {
			// Hook for hand-written construction code. It runs once the base constructor has
			// attached the model and main manager.
			ConstructorUserCode();
		}
				
		#region Attributs
		/// <summary>
		/// Instance du service Ebics
		/// </summary>
		public Guid InstanceService {
			get {
				return GuidPropertyValue(Model.InstanceServiceProperty);
			}
					
			set {
				SetGuidPropertyValue(Model.InstanceServiceProperty, value);
			}
		}
		
		/// <summary>
		/// Instance de la session
		/// </summary>
		public Guid InstanceSession {
			get {
				return GuidPropertyValue(Model.InstanceSessionProperty);
			}
					
			set {
				SetGuidPropertyValue(Model.InstanceSessionProperty, value);
			}
		}
		
		/// <summary>
		/// Indice pour l'ordre d'execution
		/// </summary>
		public int Indice {
			get {
				return IntPropertyValue(Model.IndiceProperty);
			}
					
			set {
				SetIntPropertyValue(Model.IndiceProperty, value);
			}
		}
		#endregion
				
		#region Relations
		/// <summary>
		/// Aggregation "ServiceBank"
		/// </summary>
		public BkEServiceBank ServiceBank {
			get {
				// The cast assumes the aggregation only ever holds a BkEServiceBank. Null is
				// returned when no service is linked.
				return (BkEServiceBank) GetPropertyValue(Model.ServiceBankProperty);
			}
					
			set {
				SetPropertyValue(Model.ServiceBankProperty, value);
			}
		}
		
		/// <summary>
		/// Aggregation "Session"
		/// </summary>
		public BkESession Session {
			get {
				return (BkESession) GetPropertyValue(Model.SessionProperty);
			}
					
			set {
				SetPropertyValue(Model.SessionProperty, value);
			}
		}
		#region UpdateSessionService
		/// <summary>
		/// Public entry point. It delegates so that failure is reported as null rather than as an
		/// exception.
		/// </summary>
		public BkESessionService UpdateSessionService(BkESession session, BkEServiceBank serviceEbics, int indice) {
			return UpdateSessionServiceImplementation(session, serviceEbics, indice);
		}
		#endregion

		#endregion
		
		#region Propriétés internes
		/// <summary>
		/// Modèle auquel est liée l'instance.
		/// </summary>
		private BkESessionServiceModel Model {
			get {
				// Every instance's factory is a BkESessionServiceModel, which gives access to its
				// property descriptors.
				return (BkESessionServiceModel) GetFactory();
			}
		}
		
		/// <summary>
		/// Contexte de la fabrique de l'instance.
		/// </summary>
		private Factory.FactoryContext FactoryContext {
			get {
				return (Factory.FactoryContext) GetFactory().Context;
			}
		}
		#endregion
		
		#region MainController User Code
		private void ConstructorUserCode() {
		}
		#endregion
				
		#region Factory interne
		/// <summary>
		/// Classe interne assurant la fabrication des BkESessionServiceObject et l'accès à
		///   leurs métadonnées (propriétés, index, etc.).
		///   Les constructeurs sont appelés selon les règles suivantes :
		///	- Le constructeur par défaut public de la classe interne est appelé
		///	  dès que l'assemblage est chargé.
		///   - La classe interne étant instanciée, appel de son constructeur
		///     protégé à deux paramètres (model, mainManager) chaque fois qu'un
		///     nouveau BkESessionServiceObject doit être créé.
		///   - Appel du constructeur protégé à trois paramètres (model, mainManager,
		///     instanceId) ci-dessous à chaque fois que des BkESessionServiceObject doivent
		///     être créés depuis un stockage.
		/// </summary>
		[Serializable]
		public sealed class Factory : BkESessionServiceModel {
					
			#region Constructeurs et méthodes statiques
			/// <summary>
			/// Constructeur protégé, appelé une seule fois lors du chargement.
			/// </summary>
			/// <param name="model">Modèle auquel sont rattachées les metadonnées.</param>
			internal Factory(BkEModel model) : base(model, typeof(BkESessionServiceObject), "BkESessionService") {
				// The context is set here so that the FactoryContext property cast has something
				// to cast.
				Context = new FactoryContext(this);
			}
			#endregion
					
			#region Méthodes surchargeant celles du parent
			/// <summary>
			/// Voir UbiBaseFactory.NewInstance
			/// </summary>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
				return new BkESessionServiceObject(this, mainManager);
			}
			#endregion
					
			#region Contexte encapsulant les metadonnees
			/// <summary>
			/// Cette classe interne encapsule les metadonnees de la Factory,
			///   BkESessionServiceModel.
			/// </summary>
			public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext {
				#region Constructeurs
				/// <summary>
				/// Constructeur protege.
				/// </summary>
				/// <param name="model">UbiBaseModel auquel sont lies les metadonnees.</param>
				internal FactoryContext(BkESessionServiceModel model) : base(model) {
					FactoryContextConstructorUserCode();
				}
				#endregion
						
				#region Propriétés
				/// <summary>
				/// Récupère le model auquel sont lies les metadonnees, c'est-a-dire
				///   BkESessionServiceModel.
				/// </summary>
				public BkESessionServiceModel Model {
					get {
						return (BkESessionServiceModel) base.Model;
					}
				}
				#endregion
						
				#region Methodes non generees
				/// <summary>
				/// Cette methode sera appellee par le constructeur.
				/// </summary>
				private void FactoryContextConstructorUserCode() {
				}
				#endregion
						
			}
			#endregion
		}
		#endregion
				
		#region proprietes raccourcis
		/// <summary>
		/// Donne le nom du service Ebics de l'instance.
		/// </summary>
		public string NomService {
			get {
				// Guards against a link with no service attached. In that case the name is null
				// rather than an exception.
				if (ServiceBank != null)
					return ServiceBank.NomService;
					
				return null;
			}
		}
		
		/// <summary>
		/// Donne le nom de la banque dont le service a pour instanceId 
		/// l'instanceId du service Ebics de l'instance de BkESessionService.
		/// </summary>
		public string NomBanque {
			get {
				// Only the presence of the service is checked before reading its bank name.
				if (ServiceBank != null)
					return ServiceBank.BankEbics.Nom;
					
				return null;
			}
		}
		
		/// <summary>
		/// Donne le nom de la session rendre l'instance.
		/// </summary>
		public string NomSession {
			get {
				// A link without a session yields null for the session name.
				if (Session != null)
					return Session.NomSession;
					
				return null;
			}
		}
		#endregion


		#region propriétés raccourcis
		/// <summary>
		/// Alias for InstanceId under a business-facing name.
		/// </summary>
		public Guid ClefPrimaire {
			get {
				return InstanceId;
			}
		}
		#endregion

				
		#region Implementation des methodes
		#region UpdateSessionService
		/// <summary>
		/// Met a jour les attributs d'une SessionService.
		/// </summary>
		/// <param name="session">
		///		Session dont l'instance du service est un composant.
		/// </param>
		/// <param name="serviceEbics">
		///		Instance du service associé à la session
		/// </param>
		/// <param name="indice">
		///		Position du service dans la quel il doit être appelé.
		/// </param>
		/// <returns>
		///         null si l'opération a échoué.
		/// </returns>
		private BkESessionService UpdateSessionServiceImplementation(BkESession session, BkEServiceBank serviceEbics, int indice) {
			bool transactionSucceeded;
					
			try {
				// Session, service and order index are written in one scope, so the link is
				// validated as a whole.
				using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager)) {
							
					// On met a jour les attributs de la liaison.
					Session = session;
					ServiceBank = serviceEbics;
					// The index sets the execution order of the service within the session.
					// Duplicate or gapped values are not checked here.
					Indice = indice;
							
					transactionSucceeded = MainManagerObject.BankManagerObject.ValidateTransactionScope(transactionScope);		
				}
			} catch {
				// Any exception, whether thrown by a setter or during validation, is swallowed and
				// turned into null. The caller sees the same result as a failed validation.
				return null;
			}
			// Null also means validation returned false without throwing.
			return transactionSucceeded ? this : null;
		}
		#endregion
		#endregion

	}
}
