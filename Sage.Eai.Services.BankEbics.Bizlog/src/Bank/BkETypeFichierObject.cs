using System;
using Eai.Services.BankEbics.Model.Main;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Bizlog.Main;

using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta.Information;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Collections;

using System.Collections.Generic;
using Ubiquis.Kernel.Sql;


namespace Eai.Services.BankEbics.Bizlog.Bank {
	/// <summary>
	/// Objet Bizlog représentant la table des types d'étapes
	///		- Model : BkETypeFichierModel. 
	///		- Nom : BkETypeFichier.
	/// </summary>
	[Serializable]
	public sealed class BkETypeFichierObject : BkEEbicsObject, BkETypeFichier {
			
		/// <summary>
		/// Constructeur bizlog, ne doit être appelé que par la fabrique
		///   de l'objet (classe interne Factory ci-après).
		/// </summary>
		/// <param name="model">Modèle auquel est lié l'instance.</param>
		/// <param name="mainManager">UbiMainManager à affecter à l'instance.</param>
		private BkETypeFichierObject(BkETypeFichierModel model, UbiMainManager mainManager) : base(model, mainManager) {
			// Hook for hand-written construction code, run after the base constructor.
			ConstructorUserCode();
		}
				
		#region Attributs
		/// <summary>
		/// Nom de l'instance
		/// </summary>
		public string Libelle {
			get {
				return StringPropertyValue(Model.LibelleProperty);
			}
					
			set {
				SetStringPropertyValue(Model.LibelleProperty, value);
			}
		}
		
		/// <summary>
		/// Identifiant de ordre tel que défini par EBICS
		/// </summary>
		public string LabelEbics {
			get {
				return StringPropertyValue(Model.LabelEbicsProperty);
			}
					
			set {
				SetStringPropertyValue(Model.LabelEbicsProperty, value);
			}
		}
		
		/// <summary>
		/// Correspondance CFONB de l'instance
		/// </summary>
		public string NomMdp {
			get {
				return StringPropertyValue(Model.NomMdpProperty);
			}
					
			set {
				SetStringPropertyValue(Model.NomMdpProperty, value);
			}
		}
		
		/// <summary>
		/// Correspondance CFONB de l'instance
		/// </summary>
		public string LabelCFonb {
			get {
				return StringPropertyValue(Model.LabelCFonbProperty);
			}
					
			set {
				SetStringPropertyValue(Model.LabelCFonbProperty, value);
			}
		}
		
		/// <summary>
		/// Code BIC de la banque Bank Pal supportent l'ordre
		/// </summary>
		public string CodeBic {
			get {
				return StringPropertyValue(Model.CodeBicProperty);
			}
					
			set {
				SetStringPropertyValue(Model.CodeBicProperty, value);
			}
		}
		
		/// <summary>
		/// Sens de réception ou d'envoi
		/// </summary>
		public bool Sens {
			get {
				return BooleanPropertyValue(Model.SensProperty);
			}
					
			set {
				SetBooleanPropertyValue(Model.SensProperty, value);
			}
		}
		
		/// <summary>
		/// Norme de la transaction
		/// </summary>
		public BkENormeTypeFichierEnum TypeNorme {
			get {
				// The stored enum value is cast directly to BkENormeTypeFichierEnum. A stored
				// value outside the enum stays as a raw number.
				return (BkENormeTypeFichierEnum) EnumPropertyValue(Model.TypeNormeProperty);
			}
					
			set {
				SetEnumPropertyValue(Model.TypeNormeProperty, value);
			}
		}
		
		/// <summary>
		/// Nommage des fichiers
		/// </summary>
		public string Nommage {
			get {
				return StringPropertyValue(Model.NommageProperty);
			}
					
			set {
				SetStringPropertyValue(Model.NommageProperty, value);
			}
		}
		
		/// <summary>
		/// Teype des fichiers
		/// </summary>
		public string TypeFichier {
			get {
				return StringPropertyValue(Model.TypeFichierProperty);
			}
					
			set {
				SetStringPropertyValue(Model.TypeFichierProperty, value);
			}
		}
		
		#endregion

		#region Propriétés internes
		/// <summary>
		/// Modèle auquel est liée l'instance.
		/// </summary>
		private BkETypeFichierModel Model {
			get {
				return (BkETypeFichierModel) GetFactory();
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
				
		#region Factory interne
		/// <summary>
		/// Classe interne assurant la fabrication des BkETypeFichierObject et l'accès à
		///   leurs métadonnées (propriétés, index, etc.).
		///   Les constructeurs sont appelés selon les règles suivantes :
		///	- Le constructeur par défaut public de la classe interne est appelé
		///	  dès que l'assemblage est chargé.
		///   - La classe interne étant instanciée, appel de son constructeur
		///     protégé à deux paramètres (model, mainManager) chaque fois qu'un
		///     nouveau BkETypeFichierObject doit être créé.
		///   - Appel du constructeur protégé à trois paramètres (model, mainManager,
		///     instanceId) ci-dessous à chaque fois que des BkETypeFichierObject doivent
		///     être créés depuis un stockage.
		/// </summary>
		[Serializable]
		public sealed class Factory : BkETypeFichierModel {
					
			#region Constructeurs et méthodes statiques
			/// <summary>
			/// Constructeur protégé, appelé une seule fois lors du chargement.
			/// </summary>
			/// <param name="model">Modèle auquel sont rattachées les metadonnées.</param>
			internal Factory(BkEModel model) : base(model, typeof(BkETypeFichierObject), "BkETypeFichier") {
				// The context is created at factory construction so that the FactoryContext cast
				// in instances always finds it.
				Context = new FactoryContext(this);
			}
			#endregion
					
			#region Méthodes surchargeant celles du parent
			/// <summary>
			/// Voir UbiBaseFactory.NewInstance
			/// </summary>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
				return new BkETypeFichierObject(this, mainManager);
			}
			
			/// <summary>
			/// Tells the framework a custom patch exists only for databases whose stored Bizlog
			/// meta-model version is below 2. Newer databases skip UserDefinedSchemaPatch entirely.
			/// </summary>
			protected override bool DefinesUserDefinedSchemaPatch(IUbiInformation fromInfo) {
				return (fromInfo.BizlogMetaModelVersion <2);
			}
						
			protected override void UserDefinedSchemaPatch(IUbiInformation fromInfo, UbiSqlConnection cnx, UbiCache cache, string tableName, IList<string> sqlCommands) {
				// The version checks are cumulative. A version 0 database runs this block and then
				// the next one, in order. A version 1 database runs only the next block.
				if(fromInfo.BizlogMetaModelVersion < 1){
					//-----------------------------------------------------------
					// On modifie les libellé par défaut établis pour enlever la 
					// mention CORE au niveau SEPA
					//-----------------------------------------------------------
					sqlCommands.Add("UPDATE " + tableName + " SET Libelle = 'Remise de prélèvements SEPA' WHERE Libelle = 'Remise de SDD CORE'");
					// Each update matches on the old label, so running it again after the rename
					// changes no rows. Rows whose label was already customised are left alone.
					sqlCommands.Add("UPDATE " + tableName + " SET LabelCFonb = 'Remise de prélèvements SEPA' WHERE LabelCFonb = 'Remise de SDD CORE'");
					
					//-----------------------------------------------------------
					// Dans le cas des types de virement, c'est plus simple, on 
					// ne modifie que la forme du SEPA'.
					//-----------------------------------------------------------
					sqlCommands.Add("UPDATE " + tableName + " SET Libelle = 'Remise de virements SEPA' WHERE Libelle = 'Remise de virement SEPA'");
					// Same rename pattern for transfer types. Only the exact old wording is
					// matched, so any other spelling is untouched.
					sqlCommands.Add("UPDATE " + tableName + " SET LabelCFonb = 'Remise de virements SEPA' WHERE LabelCFonb = 'Remise de virement SEPA'");
				}
				// From version 2 on, the reception types are keyed by NomMdp rather than by label.
				// Their labels can therefore be set whatever they currently contain.
				if(fromInfo.BizlogMetaModelVersion < 2){
							
					//-----------------------------------------------------------
					// On ajoute les libellés Ebics pour les types de réception 
					// sur les virements et les prélèvements SEPA.
					//-----------------------------------------------------------
					sqlCommands.Add("UPDATE " + tableName + " SET Libelle = 'Relevé de prélèvements SDD reçus', LabelEbics = 'camt.054.001.02.add', LabelCFonb = 'Relevé de prélèvements SDD reçus' WHERE NomMdp = 'REVIRE'");
					// Libelle, LabelEbics and LabelCFonb are set in one statement per row, so the
					// three stay consistent. Rows with any other NomMdp are not touched.
					sqlCommands.Add("UPDATE " + tableName + " SET Libelle = 'Relevé de virements reçus', LabelEbics = 'camt.054.001.02.act', LabelCFonb = 'Relevé de virements reçus' WHERE NomMdp = 'REOPVI'");
				}
			}
			#endregion
					
			#region Contexte encapsulant les metadonnees
			/// <summary>
			/// Cette classe interne encapsule les metadonnees de la Factory,
			///   BkETypeFichierModel.
			/// </summary>
			public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext {
				#region Constructeurs
				/// <summary>
				/// Constructeur protege.
				/// </summary>
				/// <param name="model">UbiBaseModel auquel sont lies les metadonnees.</param>
				internal FactoryContext(BkETypeFichierModel model) : base(model) {
					FactoryContextConstructorUserCode();
				}
				#endregion
						
				#region Propriétés
				/// <summary>
				/// Récupère le model auquel sont lies les metadonnees, c'est-a-dire
				///   BkETypeFichierModel.
				/// </summary>
				public BkETypeFichierModel Model {
					get {
						return (BkETypeFichierModel) base.Model;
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

				
		#region Implementation des methodes
		#region Update
		/// <summary>
		/// Met a jour les attributs d'une instance d'ordre CORE.
		/// </summary>
		/// <param name="nomMdp">
		///		Contient le nom du mot dépot CORE qui est utilise par la banque.
		/// </param>
		public void Update(string nommage, string nomMdp, string typeFichier) {
			// Public entry point for updating naming, deposit name and file type. It delegates to
			// UpdateImplementation.
			UpdateImplementation(nommage, nomMdp, typeFichier);
		}
		#endregion
		#endregion
		
		#region MainController User Code
		private void ConstructorUserCode() {
		}
		#endregion
		
		#region Implementation des methodes
		/// <summary>
		/// All three fields are assigned in one transaction scope and validated together.
		/// </summary>
		private void UpdateImplementation(string nommage, string nomMdp, string typeFichier) {
			using (UbiTransactionScope transactionScope = new UbiTransactionScope(MainManager)) {
						
				// On met a jour les attributs de l'instance d'ordre CORE.
				Nommage = nommage;
				NomMdp = nomMdp;
				TypeFichier = typeFichier;

				// The validation outcome stays inside this method, and the method returns nothing
				// either way.
				MainManagerObject.BankManagerObject.ValidateTransactionScope(transactionScope);
			}
					
			return;
		}
		#endregion
	}
}
