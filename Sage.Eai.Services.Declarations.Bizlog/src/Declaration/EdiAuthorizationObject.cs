using System;
using System.Collections.Generic;
using System.Text;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Sql;
using Ubiquis.Kernel.Meta.Information;
using Ubiquis.Kernel.DateTime;
using Eai.Services.Declarations.Model.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Protocol;

namespace Eai.Services.Declarations.Bizlog.Declaration
{ 
	/// <summary>
	/// Class that represents a EDI autorisation
	/// </summary>
	[Serializable]
	public sealed class EdiAuthorizationObject : EdiDeclObject, Eai.Services.Declarations.Model.Declaration.EdiAuthorization
	{
		#region Constructeur privé (ajouter ici votre code utilisateur)

		/// <summary>
		/// Hook run last in the private constructor, after the base constructor has received the
		/// model and main manager; it is empty here.
		/// </summary>
		void ConstructorUserCode()
		{}

		#endregion // Constructeur privé
		
		#region FillDefaultValues

		/// <summary>
		/// Mise à jour des données dans un cas de création
		/// </summary>
		public override void FillDefaultValues()
		{
			base.FillDefaultValues();
			// Set after the base call so no base default can replace it. Each newly created record
			// gets its own random identifier.
			SBMId=Guid.NewGuid().ToString();
		}

		#endregion // FillDefaultValues
		
		#region Constructeur privé (ne pas modifier)
		/// <summary>
		/// Constructeur privé : les objets doivent être manipulés via les méthodes New, ADOCreate ou ADOGet
		/// </summary>
		/// <param name="model">Définition de la classe d'objets</param>
		/// <param name="mainManager">Main manager des objets à charger</param>
		EdiAuthorizationObject(EdiAuthorizationModel model, UbiMainManager mainManager) : base(model, mainManager)
		{
			ConstructorUserCode();
		}
		#endregion // Constructeur privé

		#region Interface EdiAuthorization 
		#region Propriétés assesseurs de la classe
		#region Propriété SBMId en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété SBMId : SBM uid
		/// </summary>
		public string SBMId
		{
			get
			{
				return StringPropertyValue(Model.SBMIdProperty);
			}
			set
			{
				SetStringPropertyValue(Model.SBMIdProperty,value);
			}
		}
		#endregion // Propriété SBMId
		
		#region Propriété DeclarationStamp en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété DeclarationStamp : Date de la demande d'autorisation
		/// </summary>
		public UbiTimestamp DeclarationStamp
		{
			get
			{
				return TimestampPropertyValue(Model.DeclarationStampProperty);
			}
			set
			{
				SetTimestampPropertyValue(Model.DeclarationStampProperty,value);
			}
		}
		#endregion // Propriété DeclarationStamp
		
		#region Propriété PortalLogin en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété PortalLogin : Identifian du PRSN ou du compte editor
		/// </summary>
		public string PortalLogin
		{
			get
			{
				return StringPropertyValue(Model.PortalLoginProperty);
			}
			set
			{
				SetStringPropertyValue(Model.PortalLoginProperty,value);
			}
		}
		#endregion // Propriété PortalLogin
		
		#region Propriété PortalName en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété PortalName : Nom de portail autorisé pour envoi de déclaration
		/// </summary>
		public string PortalName
		{
			get
			{
				return StringPropertyValue(Model.PortalNameProperty);
			}
			set
			{
				SetStringPropertyValue(Model.PortalNameProperty,value);
			}
		}
		#endregion // Propriété PortalName
		
		#region Propriété MD5Key en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété MD5Key : Clé MD5 de la clé AES
		/// </summary>
		public string MD5Key
		{
			get
			{
				return StringPropertyValue(Model.MD5KeyProperty);
			}
			set
			{
				SetStringPropertyValue(Model.MD5KeyProperty,value);
			}
		}
		#endregion // Propriété MD5Key
		
		#region Propriété AuthenticationMethod en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété AuthenticationMethod : Mode d'authentification à utiliser pour le transfert
		/// </summary>
		public AuthenticationMethod AuthenticationMethod
		{
			get
			{
				// The stored value is cast without a range check, so a number outside
				// AuthenticationMethod's members comes back as that raw value instead of failing.
				return (AuthenticationMethod) EnumPropertyValue(Model.AuthenticationMethodProperty);
			}
			set
			{
				SetEnumPropertyValue(Model.AuthenticationMethodProperty,value);
			}
		}
		#endregion // Propriété AuthenticationMethod
		
		#region Propriété OperationKey en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété OperationKey : Clé unique d'identification samie par le portail de DGI
		/// </summary>
		public string OperationKey
		{
			get
			{
				return StringPropertyValue(Model.OperationKeyProperty);
			}
			set
			{
				SetStringPropertyValue(Model.OperationKeyProperty,value);
			}
		}
		#endregion // Propriété OperationKey
		
		#region Propriété Seed en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété Seed : Valeur aléatoire envoyée par DGI pour créer une signature sécurisée
		/// </summary>
		public string Seed
		{
			get
			{
				return StringPropertyValue(Model.SeedProperty);
			}
			set
			{
				SetStringPropertyValue(Model.SeedProperty,value);
			}
		}
		#endregion // Propriété Seed
		
		#region Propriété DeclarationUrl en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété DeclarationUrl : Url du webService pour l'envoi d'une déclaration
		/// </summary>
		public string DeclarationUrl
		{
			get
			{
				return StringPropertyValue(Model.DeclarationUrlProperty);
			}
			set
			{
				SetStringPropertyValue(Model.DeclarationUrlProperty,value);
			}
		}
		#endregion // Propriété DeclarationUrl
		
		#region Propriété TrackingUrl en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété TrackingUrl : Url du webService pour l'envoi d'une notification
		/// </summary>
		public string TrackingUrl
		{
			get
			{
				return StringPropertyValue(Model.TrackingUrlProperty);
			}
			set
			{
				SetStringPropertyValue(Model.TrackingUrlProperty,value);
			}
		}
		#endregion // Propriété TrackingUrl
		
		#region Propriété DeclarationSBMId en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété DeclarationSBMId : Dans le cas d'un rejet, reference à la id SBM de la déclaration
		/// </summary>
		public string DeclarationSBMId
		{
			get
			{
				return StringPropertyValue(Model.DeclarationSBMIdProperty);
			}
			set
			{
				SetStringPropertyValue(Model.DeclarationSBMIdProperty,value);
			}
		}
		#endregion // Propriété DeclarationSBMId
		
		#region Propriété CustomerCode en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété CustomerCode : Référence vers le client maintenenu dynamiquement par SUSUBR
		/// par levée d'évenement sur décryptage du champ PP de l'en-tête de l'EDI reçu.
		/// </summary>
		public string CustomerCode
		{
			get
			{
				return StringPropertyValue(Model.CustomerCodeProperty);
			}
			set
			{
				SetStringPropertyValue(Model.CustomerCodeProperty,value);
			}
		}
		#endregion // Propriété CustomerCode
		
		#region Propriété Pseudo en lecture écriture
		/// <summary>
		/// Accesseur en lecture de la propriété Pseudo : Pseudo associé à l'autorisation
		/// </summary>
		public string Pseudo
		{
			get
			{
				return StringPropertyValue(Model.PseudoProperty);
			}
			set
			{
				SetStringPropertyValue(Model.PseudoProperty,value);
			}
		}
		#endregion // Propriété Pseudo
		
		#endregion // Propriétés assesseurs de la classe

		#endregion // Interface EdiAuthorization

		#region Accés à la fabrique et au contexte de la fabrique
		/// <summary>
		/// Accés au métamodèle de la classe des objets
		/// </summary>
		EdiAuthorizationModel Model
		{
			// The cast holds for objects built by Factory, which derives from
			// EdiAuthorizationModel and passes itself as the model in NewInstance.
			get 
			{ 
				// renvoi le metamodèle de la fabrique (cast de type pour enlever IUbiFactory)
				return (EdiAuthorizationModel)base.GetFactory();
			}
		}
		
		/// <summary>
		/// Accés au context de la fabrique
		/// </summary>
		EdiAuthorizationObject.Factory.FactoryContext FactoryContext
		{
			// Factory's constructor always installs an
			// EdiAuthorizationObject.Factory.FactoryContext, so this cast matches what it assigns.
			get
			{
				// renvoi le context de la fabrique (cast le type pour enlever IUbiFactory.Context)
				return (EdiAuthorizationObject.Factory.FactoryContext) base.GetFactory().Context;
			}
		}
		#endregion // Accés à la fabrique et au contexte de la fabrique
 		
		#region Fabrique de la classe "EdiAuthorization"
		/// <summary>
		/// Fabrique de la classe "EdiAuthorizationObject"
		/// </summary>
		[Serializable]
		public sealed new class Factory : EdiAuthorizationModel
		{
			/// <summary>
			/// Indique si une mise à jour du schéma doit avoir lieu puisque 
			/// la machine editeur est connectée à une machine bizserver en version supérieure
			/// </summary>
			/// <param name="fromInfo">Information sur la machine editeur</param>
			/// <returns>True si une mise à jour du schéma est nécessaire, False sinon</returns>
			protected override bool DefinesUserDefinedSchemaPatch(IUbiInformation fromInfo)
			{
				// Must stay in step with the test in UserDefinedSchemaPatch. Stores below
				// meta-model version 3 are patched, and version 3 and above are left alone.
				if (fromInfo.BizlogMetaModelVersion < 3)
					return true;
				return false;
			}
			/// <summary>
			/// Code utilisateur pour la mise à jour de schéma
			/// </summary>
			/// <param name="fromInfo">Information sur la machine editeur en cours</param>
			/// <param name="cnx">Connexion courante</param>
			/// <param name="cache">Cache de la métabase en cours</param>
			/// <param name="tableName">Table concernée par la mise à jour</param>
			/// <param name="sqlCommands">Requêtes SQL à exécuter pour la mise à jour de la table</param>
			protected override void UserDefinedSchemaPatch(IUbiInformation fromInfo, UbiSqlConnection  cnx, UbiCache cache, string  tableName, IList<string> sqlCommands)
			{
				// Upgrade of a store below meta-model version 3, where every existing row is given
				// a newly generated InstanceId. Nothing is executed here; the statements are only
				// queued in sqlCommands.
				if (fromInfo.BizlogMetaModelVersion < 3)
				{
					// All rows are read first and one UPDATE is queued per row, so this method
					// never writes to the table while the result set is open.
					using (UbiSqlResultSet resultSet = cnx.ExecuteQuery("Select SBMID  from ["+tableName+"]"))
					{
						while(resultSet.MoveNext())
						{
							string sbmId=resultSet.GetString(0);
							// Single quotes are doubled so the id stays one SQL literal, so AB'C
							// is written as 'AB''C'. A null id is quoted as an empty string.
							string escapedSbmId=(sbmId ?? string.Empty).Replace("'", "''");
							// The GUID literal is formatted by the connection's dialect to match
							// its syntax. Rows sharing one SBMId are matched by every UPDATE for
							// that id, so they end with the last generated GUID.
							sqlCommands.Add("UPDATE "+tableName+" SET InstanceId = "+cnx.Dialect.FormatGuid(Guid.NewGuid())+"  WHERE SBMId  = '"+escapedSbmId+"'");
						}
					}
				}
			}
		
			#region Constructeur privé (ne doit pas être modifié)
			/// <summary>
			/// Constructeur privé : utilisé par l'UMM (métamodèle) pour créer la fabrique de la classe
			/// </summary>
			/// <param name="model">Modèle dont fait partie la fabrique</param>
			internal Factory(EdiModel model) : base(model, typeof(EdiAuthorizationObject), "EdiAuthorization")
			{
				// Created once per factory, so every object of this class reads the same context.
				Context = new EdiAuthorizationObject.Factory.FactoryContext(this);
			}
			#endregion // Constructeur privé
			
			#region NewInstance : méthode appelée par l'ObjectManager pour créer un objet (ne doit pas être modifié)
			/// <summary>
			/// Méthode appelée par l'ObjectManager pour créer un objet "EdiAuthorization"
			/// </summary>
			/// <param name="mainManager">MainManager gérant le nouvel objet</param>
			/// <returns>Un nouvel objet "EdiAuthorization"</returns>
			public
			override UbiBaseObject NewInstance(UbiMainManager mainManager)
			{
				// The object constructor is private, so instances are created here.
				return new EdiAuthorizationObject(this, mainManager);
			}
			#endregion // Méthode NewInstance
			 
			#region Context de la fabrique "EdiAuthorization" : (ne doit pas être modifié)
 			/// <summary>
			/// Describe a context factory for the class :  EdiAuthorization (EdiAuthorizationModel)
			/// </summary>
			public sealed new class FactoryContext : EdiDeclObject.Factory.FactoryContext
			{
				#region Constructeur privé
				void FactoryContextConstructorUserCode()
				{}
				#endregion

				/// <summary>
				/// Private constructor (called by class Factory)
				/// </summary>
				/// <param name="model">Class Model </param>
 				internal FactoryContext(EdiAuthorizationModel model): base(model)
 				{
					FactoryContextConstructorUserCode();
				}
				
				/// <summary>
				/// Accesseur en lecture de la propriété Model
				/// </summary>
				public EdiAuthorizationModel Model
				{
					get 
					{ 
						// This cast is valid because Factory passes itself, an
						// EdiAuthorizationModel, when it creates this context.
						return (EdiAuthorizationModel) base.Model;
					}
				}
				
  			}
			#endregion // Context de la fabrique "EdiAuthorization"
		}
		#endregion // Fabrique de la classe "EdiAuthorization"
	}
}
