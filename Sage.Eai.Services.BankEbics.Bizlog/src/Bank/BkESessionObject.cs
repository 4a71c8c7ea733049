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
	/// Objet Bizlog représentant les instances d'une session EBICS
	///		- Model : BkESessionModel. 
	///		- Nom : BkESession.
	/// </summary>
	[Serializable]
	public sealed class BkESessionObject : BkEEbicsObject, BkESession {
			
		/// <summary>
		/// Constructeur bizlog, ne doit être appelé que par la fabrique
		///   de l'objet (classe interne Factory ci-après).
		/// </summary>
		/// <param name="model">Modèle auquel est lié l'instance.</param>
		/// <param name="mainManager">UbiMainManager à affecter à l'instance.</param>
		private BkESessionObject(BkESessionModel model, UbiMainManager mainManager) : base(model, mainManager) {
			// Hook for hand-written construction code. It runs after the base constructor, so the
			// model and main manager are already attached when it executes.
			ConstructorUserCode();
		}
				
		#region Attributs
		/// <summary>
		/// Nom de la session
		/// </summary>
		public string NomSession {
			get {
				return StringPropertyValue(Model.NomSessionProperty);
			}
					
			set {
				SetStringPropertyValue(Model.NomSessionProperty, value);
			}
		}
		
		/// <summary>
		/// nombre de tentatives
		/// </summary>
		public int NbTentative {
			get {
				return IntPropertyValue(Model.NbTentativeProperty);
			}
					
			set {
				SetIntPropertyValue(Model.NbTentativeProperty, value);
			}
		}
		
		/// <summary>
		/// Heure debut
		/// </summary>
		public UbiTime HeureDeb {
			get {
				return TimePropertyValue(Model.HeureDebProperty);
			}
					
			set {
				SetTimePropertyValue(Model.HeureDebProperty, value);
			}
		}
		
		/// <summary>
		/// Heure fin
		/// </summary>
		public UbiTime HeureFin {
			get {
				return TimePropertyValue(Model.HeureFinProperty);
			}
					
			set {
				SetTimePropertyValue(Model.HeureFinProperty, value);
			}
		}
		#endregion
				
		#region Relations
		/// <summary>
		/// Aggregation "SessionService"
		/// </summary>
		public UbiList<BkESessionService> SessionService {
			get {
				return (UbiList<BkESessionService>) CollectionPropertyValue(Model.SessionServiceProperty);
			}
		}
		
		/// <summary>
		/// Accès au SessionService par le SessionService et le service bank
		/// </summary>
		/// <param name="instanceSession">Instance de la session</param>
		public BkESessionService GetFromSessionService(System.Guid instanceSession) {
			// The lookup goes through the session index of the SessionService model using the
			// given session id, not this instance's id. Only the first matching link is returned,
			// so if several services share the session, the others are not reached through this
			// call.
			return (BkESessionService) World.BankModel.SessionServiceModel.GetByIndexSessionServiceSessionIndex.GetFirstThat(MainManagerObject, instanceSession);
		}
		#region UpdateSession
		/// <summary>
		/// Public entry point. All the work is in UpdateSessionImplementation, so the transaction
		/// handling lives in one place.
		/// </summary>
		public BkESession UpdateSession(string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin) {
			return UpdateSessionImplementation(nomSession, repetition, heureDeb, heureFin);
		}
		#endregion

		#endregion
		
		#region Propriétés internes
		/// <summary>
		/// Modèle auquel est liée l'instance.
		/// </summary>
		private BkESessionModel Model {
			get {
				// The factory of every BkESessionObject is a BkESessionModel. This cast is how
				// each property accessor reaches its property descriptors.
				return (BkESessionModel) GetFactory();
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
		/// Classe interne assurant la fabrication des BkESessionObject et l'accès à
		///   leurs métadonnées (propriétés, index, etc.).
		///   Les constructeurs sont appelés selon les règles suivantes :
		///	- Le constructeur par défaut public de la classe interne est appelé
		///	  dès que l'assemblage est chargé.
		///   - La classe interne étant instanciée, appel de son constructeur
		///     protégé à deux paramètres (model, mainManager) chaque fois qu'un
		///     nouveau BkESessionObject doit être créé.
		///   - Appel du constructeur protégé à trois paramètres (model, mainManager,
		///     instanceId) ci-dessous à chaque fois que des BkESessionObject doivent
		///     être créés depuis un stockage.
		/// </summary>
		[Serializable]
		public sealed class Factory : BkESessionModel {
					
			#region Constructeurs et méthodes statiques
			/// <summary>
			/// Constructeur protégé, appelé une seule fois lors du chargement.
			/// </summary>
			/// <param name="model">Modèle auquel sont rattachées les metadonnées.</param>
			internal Factory(BkEModel model) : base(model, typeof(BkESessionObject), "BkESession") {
				// The context must be created in the factory constructor, because FactoryContext
				// casts GetFactory().Context and would fail if it were unset.
				Context = new FactoryContext(this);
			}
			#endregion
					
			#region Méthodes surchargeant celles du parent
			/// <summary>
			/// Voir UbiBaseFactory.NewInstance
			/// </summary>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
				return new BkESessionObject(this, mainManager);
			}
			#endregion
					
			#region Contexte encapsulant les metadonnees
			/// <summary>
			/// Cette classe interne encapsule les metadonnees de la Factory,
			///   BkESessionModel.
			/// </summary>
			public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext {
				#region Constructeurs
				/// <summary>
				/// Constructeur protege.
				/// </summary>
				/// <param name="model">UbiBaseModel auquel sont lies les metadonnees.</param>
				internal FactoryContext(BkESessionModel model) : base(model) {
					FactoryContextConstructorUserCode();
				}
				#endregion
						
				#region Propriétés
				/// <summary>
				/// Récupère le model auquel sont lies les metadonnees, c'est-a-dire
				///   BkESessionModel.
				/// </summary>
				public BkESessionModel Model {
					get {
						return (BkESessionModel) base.Model;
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
		/// Alias for InstanceId, so callers can read the key under a business-facing name.
		/// </summary>
		public Guid ClefPrimaire {
			get {
				return InstanceId;
			}
		}
		#endregion


		#region Implementation des methodes
		#region UpdateSession
		/// <summary>
		/// Met a jour les attributs d'une session EBICS.
		/// </summary>
		/// <param name="nomSession">
		///		Contient le nom de la session EBICS. Peut ne pas être
		///		renseigné si null ou empty.
		/// </param>
		/// <param name="repetition">
		///		Contient le nombre de fois que l'on peut tenter de se connecter à
		///		la banque lorsque cette session est démarrée.
		/// </param>
		/// <param name="heureDeb">
		///		Contient l'heure de début de la session EBICS. Peut ne pas être
		///		renseigné si null ou empty.
		/// </param>
		/// <param name="heureFin">
		///		Contient l'heure de fin de la session EBICS. Peut ne pas être
		///		renseigné si null ou empty.
		/// </param>
		private BkESession UpdateSessionImplementation(string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin) {
			// Declared outside the using block so the outcome is still readable after the scope
			// has been disposed.
			bool transactionSucceeded;
					
			// The four assignments share one transaction scope, so they are validated together
			// rather than persisted one by one.
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager)) {
						
				// On met a jour les attributs de la session.
				NomSession = nomSession;
				// The repetition count is stored as the number of connection attempts. It is not
				// checked here, so zero or a negative value is kept as given.
				NbTentative = repetition;				
				// Null or empty times are assigned as they are, which clears the stored start and
				// end times.
				HeureDeb = heureDeb;
				HeureFin = heureFin;
						
				// Validation must happen inside the scope, before it is disposed. A scope left
				// without validation does not report success here.
				transactionSucceeded = MainManagerObject.BankManagerObject.ValidateTransactionScope(transactionScope);		
			}
						
			// Returns null instead of throwing when validation fails, so callers must test the
			// result before chaining.
			return transactionSucceeded ? this : null;
		}
		#endregion
		#endregion

	}
}
