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
	/// Objet Bizlog représentant le protocole d'echange des fichiers par session
	///		- Model : BkESauvegardeModel. 
	///		- Nom : BkESauvegarde.
	/// </summary>
	[Serializable]
	public sealed class BkESauvegardeObject : BkEEbicsObject, BkESauvegarde {
			
		/// <summary>
		/// Constructeur bizlog, ne doit être appelé que par la fabrique
		///   de l'objet (classe interne Factory ci-après).
		/// </summary>
		/// <param name="model">Modèle auquel est lié l'instance.</param>
		/// <param name="mainManager">UbiMainManager à affecter à l'instance.</param>
		private BkESauvegardeObject(BkESauvegardeModel model, UbiMainManager mainManager) : base(model, mainManager) {
			// Hook for hand-written construction code, run after the base constructor.
			ConstructorUserCode();
		}
				
		#region Attributs
		/// <summary>
		/// Nom du fichier de data
		/// </summary>
		public string FileName {
			get {
				return StringPropertyValue(Model.FileNameProperty);
			}
					
			set {
				SetStringPropertyValue(Model.FileNameProperty, value);
			}
		}
		
		/// <summary>
		/// TimeStamp du fichier
		/// </summary>
		public UbiTimestamp TimeStamp {
			get {
				return TimestampPropertyValue(Model.TimeStampProperty);
			}
					
			set {
				SetTimestampPropertyValue(Model.TimeStampProperty, value);
			}
		}
		
		/// <summary>
		/// Nom de la banque
		/// </summary>
		public string NomBanque {
			get {
				return StringPropertyValue(Model.NomBanqueProperty);
			}
					
			set {
				SetStringPropertyValue(Model.NomBanqueProperty, value);
			}
		}
		
		/// <summary>
		/// Nom du service
		/// </summary>
		public string NomService {
			get {
				return StringPropertyValue(Model.NomServiceProperty);
			}
					
			set {
				SetStringPropertyValue(Model.NomServiceProperty, value);
			}
		}
		
		/// <summary>
		/// Type de fichier
		/// </summary>
		public string TypeFichier {
			get {
				return StringPropertyValue(Model.TypeFichierProperty);
			}
					
			set {
				SetStringPropertyValue(Model.TypeFichierProperty, value);
			}
		}
		
		/// <summary>
		/// Instance du BkETypeFichier
		/// </summary>
		public Guid? InstanceIdTypeFichier {
			get {
				// Nullable, so an archived file may exist without a linked file type. Null is
				// returned when no id is stored.
				return NullableGuidPropertyValue(Model.InstanceIdTypeFichierProperty);
			}
					
			set {
				// Accepts null, which clears the stored file type id.
				SetGuidPropertyValue(Model.InstanceIdTypeFichierProperty, value);
			}
		}
		
		/// <summary>
		/// Commentaire sur le fichier
		/// </summary>
		public string Commentaire {
			get {
				return StringPropertyValue(Model.CommentaireProperty);
			}
					
			set {
				SetStringPropertyValue(Model.CommentaireProperty, value);
			}
		}
		
		/// <summary>
		/// Instance Id lie a l'historique de connexion de l'instance
		/// </summary>
		public Guid? HistoriqueInstanceId {
			get {
				// Nullable, so an archived file may have no connection history. Null means no link
				// is recorded.
				return NullableGuidPropertyValue(Model.HistoriqueInstanceIdProperty);
			}
					
			set {
				SetGuidPropertyValue(Model.HistoriqueInstanceIdProperty, value);
			}
		}
		
		/// <summary>
		/// Date et Heure de reception du fichier
		/// </summary>
		public UbiTimestamp DateProtocole {
			get {
				return TimestampPropertyValue(Model.DateProtocoleProperty);
			}
					
			set {
				SetTimestampPropertyValue(Model.DateProtocoleProperty, value);
			}
		}
		
		/// <summary>
		/// Nom du 1er fichier de signature
		/// </summary>
		public string FileNameSignature1 {
			get {
				return StringPropertyValue(Model.FileNameSignature1Property);
			}
					
			set {
				SetStringPropertyValue(Model.FileNameSignature1Property, value);
			}
		}
		
		/// <summary>
		/// Nom du 2eme fichier de signature
		/// </summary>
		public string FileNameSignature2 {
			get {
				return StringPropertyValue(Model.FileNameSignature2Property);
			}
					
			set {
				SetStringPropertyValue(Model.FileNameSignature2Property, value);
			}
		}
		
		/// <summary>
		/// Host
		/// </summary>
		public string HostId {
			get {
				return StringPropertyValue(Model.HostIdProperty);
			}
					
			set {
				SetStringPropertyValue(Model.HostIdProperty, value);
			}
		}
		
		/// <summary>
		/// Issuer1
		/// </summary>
		public string Issuer1 {
			get {
				return StringPropertyValue(Model.Issuer1Property);
			}
					
			set {
				SetStringPropertyValue(Model.Issuer1Property, value);
			}
		}
		
		/// <summary>
		/// Issuer2
		/// </summary>
		public string Issuer2 {
			get {
				return StringPropertyValue(Model.Issuer2Property);
			}
					
			set {
				SetStringPropertyValue(Model.Issuer2Property, value);
			}
		}
		
		/// <summary>
		/// Nonce
		/// </summary>
		public string Nonce {
			get {
				return StringPropertyValue(Model.NonceProperty);
			}
					
			set {
				SetStringPropertyValue(Model.NonceProperty, value);
			}
		}
		
		/// <summary>
		/// OrderID
		/// </summary>
		public string OrderId {
			get {
				return StringPropertyValue(Model.OrderIdProperty);
			}
					
			set {
				SetStringPropertyValue(Model.OrderIdProperty, value);
			}
		}
		
		/// <summary>
		/// PartnerId
		/// </summary>
		public string PartnerId {
			get {
				return StringPropertyValue(Model.PartnerIdProperty);
			}
					
			set {
				SetStringPropertyValue(Model.PartnerIdProperty, value);
			}
		}
		
		/// <summary>
		/// Serial Number 1
		/// </summary>
		public string SerialNumber1 {
			get {
				return StringPropertyValue(Model.SerialNumber1Property);
			}
					
			set {
				SetStringPropertyValue(Model.SerialNumber1Property, value);
			}
		}
		
		/// <summary>
		/// Serial Number 2
		/// </summary>
		public string SerialNumber2 {
			get {
				return StringPropertyValue(Model.SerialNumber2Property);
			}
					
			set {
				SetStringPropertyValue(Model.SerialNumber2Property, value);
			}
		}
		
		/// <summary>
		/// TransactionId
		/// </summary>
		public string TransactionId {
			get {
				return StringPropertyValue(Model.TransactionIdProperty);
			}
					
			set {
				SetStringPropertyValue(Model.TransactionIdProperty, value);
			}
		}
		
		/// <summary>
		/// UserId 1
		/// </summary>
		public string UserId1 {
			get {
				return StringPropertyValue(Model.UserId1Property);
			}
					
			set {
				SetStringPropertyValue(Model.UserId1Property, value);
			}
		}
		
		/// <summary>
		/// UserId 2
		/// </summary>
		public string UserId2 {
			get {
				return StringPropertyValue(Model.UserId2Property);
			}
					
			set {
				SetStringPropertyValue(Model.UserId2Property, value);
			}
		}
		#endregion
				
		#region Relations
		/// <summary>
		/// Aggregation "BankFichierType"
		/// </summary>
		public BkETypeFichier BankFichierType {
			get {
				// The cast assumes the aggregation holds a BkETypeFichier. Null means no type is
				// attached.
				return (BkETypeFichier) GetPropertyValue(Model.BankFichierTypeProperty);
			}
					
			set {
				SetPropertyValue(Model.BankFichierTypeProperty, value);
			}
		}
		/// <summary>
		/// Association <hr>HistoriqueConnexion</hr>
		/// </summary>
		public BkEHistoriqueConnexion HistoriqueConnexion {
			get {
				return (BkEHistoriqueConnexion) GetPropertyValue(Model.HistoriqueConnexionProperty);
			}
					
			set {
				SetPropertyValue(Model.HistoriqueConnexionProperty, value);
			}
		}

		#endregion
		
		#region Propriétés internes
		/// <summary>
		/// Modèle auquel est liée l'instance.
		/// </summary>
		private BkESauvegardeModel Model {
			get {
				return (BkESauvegardeModel) GetFactory();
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
		/// Classe interne assurant la fabrication des BkESauvegardeObject et l'accès à
		///   leurs métadonnées (propriétés, index, etc.).
		///   Les constructeurs sont appelés selon les règles suivantes :
		///	- Le constructeur par défaut public de la classe interne est appelé
		///	  dès que l'assemblage est chargé.
		///   - La classe interne étant instanciée, appel de son constructeur
		///     protégé à deux paramètres (model, mainManager) chaque fois qu'un
		///     nouveau BkESauvegardeObject doit être créé.
		///   - Appel du constructeur protégé à trois paramètres (model, mainManager,
		///     instanceId) ci-dessous à chaque fois que des BkESauvegardeObject doivent
		///     être créés depuis un stockage.
		/// </summary>
		[Serializable]
		public sealed class Factory : BkESauvegardeModel {
					
			#region Constructeurs et méthodes statiques
			/// <summary>
			/// Constructeur protégé, appelé une seule fois lors du chargement.
			/// </summary>
			/// <param name="model">Modèle auquel sont rattachées les metadonnées.</param>
			internal Factory(BkEModel model) : base(model, typeof(BkESauvegardeObject), "BkESauvegarde") {
				// The context is created with the factory, so instance-side casts of the context
				// always succeed.
				Context = new FactoryContext(this);
			}
			#endregion
					
			#region Méthodes surchargeant celles du parent
			/// <summary>
			/// Voir UbiBaseFactory.NewInstance
			/// </summary>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
				// The factory is the sole creator of instances, which keeps each one bound to
				// BkESauvegardeModel.
				return new BkESauvegardeObject(this, mainManager);
			}
			#endregion
					
			#region Contexte encapsulant les metadonnees
			/// <summary>
			/// Cette classe interne encapsule les metadonnees de la Factory,
			///   BkESauvegardeModel.
			/// </summary>
			public sealed class FactoryContext : BkEEbicsObject.Factory.FactoryContext {
				#region Constructeurs
				/// <summary>
				/// Constructeur protege.
				/// </summary>
				/// <param name="model">UbiBaseModel auquel sont lies les metadonnees.</param>
				internal FactoryContext(BkESauvegardeModel model) : base(model) {
					FactoryContextConstructorUserCode();
				}
				#endregion
						
				#region Propriétés
				/// <summary>
				/// Récupère le model auquel sont lies les metadonnees, c'est-a-dire
				///   BkESauvegardeModel.
				/// </summary>
				public BkESauvegardeModel Model {
					get {
						return (BkESauvegardeModel) base.Model;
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
		/// Alias for InstanceId under a business-facing name.
		/// </summary>
		public Guid ClefPrimaire {
			get {
				return InstanceId;
			}
		}
		/// <summary>
		/// Donne le nombre de fichier de signature de la transaction
		/// </summary>
		public int NbSignataire {
			// Counts the signature file names that are filled in, giving a result from 0 to 2. For
			// example, Signature1 set and Signature2 empty gives 1.
			get {
				int signataire = 0;
						
				// Null and empty both count as no signature.
				if (!string.IsNullOrEmpty(FileNameSignature1))
					signataire++;
							
				// This check is independent of the first one. A filled second name with an empty
				// first name still counts as 1.
				if (!string.IsNullOrEmpty(FileNameSignature2))
					signataire++;
							
				return signataire;
			}
		}

		#endregion
	}
}
