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
	/// Objet Bizlog représentant la Vue Bancaire effectué
	///				- Model : BkEBankVisuelModel. 
	///				- Nom : BkEBankVisuel.
	/// </summary>
	[Serializable]
	public sealed class BkEBankVisuelObject : BkEEbicsObject, BkEBankVisuel {
			
		/// <summary>
		/// Constructeur bizlog, ne doit être appelé que par la fabrique
		///   de l'objet (classe interne Factory ci-après).
		/// </summary>
		/// <param name="model">Modèle auquel est lié l'instance.</param>
		/// <param name="mainManager">UbiMainManager à affecter à l'instance.</param>
		private BkEBankVisuelObject(BkEBankVisuelModel model, UbiMainManager mainManager) : base(model, mainManager) {
			// Hook for hand-written construction code, run after the base constructor.
			ConstructorUserCode();
		}
				
		#region Attributs
		/// <summary>
		/// Libelle décrivant le nom de la Vue Bancaire
		/// </summary>
		public string Label {
			get {
				// The label is the only attribute of a bank view. It is read through the
				// descriptor held by the model.
				return StringPropertyValue(Model.LabelProperty);
			}
					
			set {
				SetStringPropertyValue(Model.LabelProperty, value);
			}
		}
		
		#endregion

		#region Propriétés internes
		/// <summary>
		/// Modèle auquel est liée l'instance.
		/// </summary>
		private BkEBankVisuelModel Model {
			get {
				// Every BkEBankVisuelObject has a BkEBankVisuelModel as its factory, which
				// supplies its property descriptors.
				return (BkEBankVisuelModel) GetFactory();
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
		/// Classe interne assurant la fabrication des BkEBankVisuelObject et l'accès à
		///   leurs métadonnées (propriétés, index, etc.).
		///   Les constructeurs sont appelés selon les règles suivantes :
		///	- Le constructeur par défaut public de la classe interne est appelé
		///	  dès que l'assemblage est chargé.
		///   - La classe interne étant instanciée, appel de son constructeur
		///     protégé à deux paramètres (model, mainManager) chaque fois qu'un
		///     nouveau BkEBankVisuelObject doit être créé.
		///   - Appel du constructeur protégé à trois paramètres (model, mainManager,
		///     instanceId) ci-dessous à chaque fois que des BkEBankVisuelObject doivent
		///     être créés depuis un stockage.
		/// </summary>
		[Serializable]
		public sealed class Factory : BkEBankVisuelModel {
					
			#region Constructeurs et méthodes statiques
			/// <summary>
			/// Constructeur protégé, appelé une seule fois lors du chargement.
			/// </summary>
			/// <param name="model">Modèle auquel sont rattachées les metadonnées.</param>
			internal Factory(BkEModel model) : base(model, typeof(BkEBankVisuelObject), "BkEBankVisuel") {
				// Setting the context here is required, because the FactoryContext property casts
				// GetFactory().Context.
				Context = new FactoryContext(this);
			}
			#endregion
					
			#region Méthodes surchargeant celles du parent
			/// <summary>
			/// Voir UbiBaseFactory.NewInstance
			/// </summary>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
				// The factory is the only caller of the private constructor, so all instances are
				// bound to this model.
				return new BkEBankVisuelObject(this, mainManager);
			}
			#endregion
					
			#region Contexte encapsulant les metadonnees
			/// <summary>
			/// Cette classe interne encapsule les metadonnees de la Factory,
			///   BkEBankVisuelModel.
			/// </summary>
			public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext {
				#region Constructeurs
				/// <summary>
				/// Constructeur protege.
				/// </summary>
				/// <param name="model">UbiBaseModel auquel sont lies les metadonnees.</param>
				internal FactoryContext(BkEBankVisuelModel model) : base(model) {
					FactoryContextConstructorUserCode();
				}
				#endregion
						
				#region Propriétés
				/// <summary>
				/// Récupère le model auquel sont lies les metadonnees, c'est-a-dire
				///   BkEBankVisuelModel.
				/// </summary>
				public BkEBankVisuelModel Model {
					get {
						return (BkEBankVisuelModel) base.Model;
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
	}
}
