namespace Eai.Services.BankEbics.Bizlog.Bank{
	using System;
	using System.Collections;
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.Core;
	using Ubiquis.Kernel.DateTime;
	using Ubiquis.Kernel.Meta;
	using Sage.Common.Tools;
	using Eai.Services.BankEbics.Model.Bank;
	using Eai.Services.BankEbics.Model.Main;
	using Eai.Services.BankEbics.Bizlog.Main;
	using System.IO;
	using System.Text;
	using System.Xml;
	using Eai.Shell.Model.SagePortal;
	using Eai.Shell.Kernel;
	using Eai.Shell.Bizlog.Main;
	using Sage.X509;

	using Sage.Ebics;
	using Eai.Services.BankEbics.InterfaceSignatureExterne;
	
	/// <summary>
	/// Signature de la classe Factory:
	///     Factory(Eai.Services.BankEbics.Model.Main.BkEModel model); --> Pour la classe Factory
	///     BkEBankManagerObject(Eai.Services.BankEbics.Model.Bank.BkEBankManagerModel model, Ubiquis.Kernel.Meta.UbiMainManager mainManager) : base(model, mainManager){} --> Pour la classe initiale
	///     public override Ubiquis.Kernel.Meta.UbiBaseObject NewInstance(Ubiquis.Kernel.Meta.UbiMainManager mainManager) --> Constructeur de l'instance
	///     Factory() {} --> Constructeur du factory spécifique
	/// Utilisez ce fichier pour redéfinir les méthodes normalisées.
	/// </summary>
	[Serializable()]
	public sealed class BkEBankManagerObject : BkEManagerObject, IBkEBankManager{
		
		#region  Constructeurs 
		/// <summary>
		/// Constructeur de l'instance
		/// </summary>
		/// <param name="model">Référence au modèle</param>
		/// <param name="mainManager">L'objet MainManager pour le world actuel</param>
		private BkEBankManagerObject(BkEBankManagerModel model, UbiMainManager mainManager) : base(model, mainManager) {
			CommonInitializations(mainManager);
		}
		
		/// <summary>
		/// Initialisations communes : création et enregistrement de la sous instance Transmission
		/// </summary>
		/// <param name="mainManager">L'objet MainManager pour le world actuel</param>
		private void CommonInitializations(UbiMainManager mainManager) {
			// The transmission sub-instance is created and registered once per manager; it is not
			// persisted.
			_transmissionSingleton = new BkETransmissionObject(this);
			RegisterProcess(_transmissionSingleton);
			ConstructorUserCode();
		}
		
		/// <summary>
		/// User code, constructor
		/// </summary>
		private void ConstructorUserCode() {
		}
		#endregion  
		#region  Sous instances 
		/// <summary>
		/// Retourne la sous instance TransmissionSingleton (non persistant)
		/// </summary>
		private BkETransmissionObject _transmissionSingleton  = null;
		public IBkETransmission Transmission {
			get {
				return _transmissionSingleton;
			} 
		}
		
		/// <summary>
		/// Retourne la sous collection de BankEbics 
		/// </summary>
		public UbiList<BkEBankEbics> GetAllBankEbics() {
			return (UbiList<BkEBankEbics>) GetAllInstances(this.Model.ColBankEbicsProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de BankEbics 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkEBankEbics> GetAllBankEbics(SbfQueryContext queryContext) {
			return (UbiList<BkEBankEbics>) GetAllInstances(queryContext, this.Model.ColBankEbicsProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans BankEbics
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkEBankEbics GetBankEbics(Guid instanceId) {
			return (BkEBankEbics) GetInstanceFromPK(this.Model.BankEbicsModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type BankEbics du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEBankEbics> GetBankEbics(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEBankEbics>) GetAllInstances(this.Model.ColBankEbicsProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type BankEbics du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEBankEbics> GetBankEbics(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEBankEbics>) GetAllInstances(queryContext, this.Model.ColBankEbicsProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="bankEbics">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteBankEbics(BkEBankEbics bankEbics, UbiErrorContainer errorContainer) {
			UbiCore.Assert(bankEbics != null);
			return Delete(bankEbics, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous instance BankEbics avec comme NomBank la valeur du paramètre nom
		/// </summary>
		/// <param name="nom">Nom de la banque</param>
		public BkEBankEbics GetBankEbicsByBankName(string nom) {
			return (BkEBankEbics) GetInstanceFromIndex(this.Model.BankEbicsModel.BankNameIndex, nom); 
		}
		
		/// <summary>
		/// Retourne la sous collection de ServiceBank 
		/// </summary>
		public UbiList<BkEServiceBank> GetAllServiceBanks() {
			return (UbiList<BkEServiceBank>) GetAllInstances(this.Model.ColServiceBankProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de ServiceBank 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkEServiceBank> GetAllServiceBanks(SbfQueryContext queryContext) {
			return (UbiList<BkEServiceBank>) GetAllInstances(queryContext, this.Model.ColServiceBankProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans ServiceBank
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkEServiceBank GetServiceBank(Guid instanceId) {
			return (BkEServiceBank) GetInstanceFromPK(this.Model.ServiceBankModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type ServiceBank du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEServiceBank> GetServiceBanks(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEServiceBank>) GetAllInstances(this.Model.ColServiceBankProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type ServiceBank du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEServiceBank> GetServiceBanks(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEServiceBank>) GetAllInstances(queryContext, this.Model.ColServiceBankProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="serviceBank">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteServiceBank(BkEServiceBank serviceBank, UbiErrorContainer errorContainer) {
			UbiCore.Assert(serviceBank != null);
			return Delete(serviceBank, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances ServiceBank de LienBanque égales à 'identifiantBanque'.
		/// </summary>
		/// <param name="identifiantBanque">Lien Banque</param>
		public UbiList<BkEServiceBank> GetServiceBankByLienBanque(Guid identifiantBanque) {
			return (UbiList<BkEServiceBank>) GetInstancesFromIndex(this.Model.ServiceBankModel.LienBanqueIndex, identifiantBanque); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances ServiceBank de LienBanque égales à 'identifiantBanque'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="identifiantBanque">Lien Banque</param>
		public UbiList<BkEServiceBank> GetServiceBankByLienBanque(SbfQueryContext queryContext, Guid identifiantBanque) {
			// The query context is given this index and value before the lookup, so paging or
			// filtering in the context applies to the indexed result.
			return (UbiList<BkEServiceBank>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.ServiceBankModel.LienBanqueIndex).SetValuesForIndex(identifiantBanque)); 
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances ServiceBank de ServiceByType égales à 'nomMdp'.
		/// </summary>
		/// <param name="nomMdp">Filtre sur Type de Service</param>
		public UbiList<BkEServiceBank> GetServiceBankByServiceByType(string nomMdp) {
			return (UbiList<BkEServiceBank>) GetInstancesFromIndex(this.Model.ServiceBankModel.ServiceByTypeIndex, nomMdp); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances ServiceBank de ServiceByType égales à 'nomMdp'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="nomMdp">Filtre sur Type de Service</param>
		public UbiList<BkEServiceBank> GetServiceBankByServiceByType(SbfQueryContext queryContext, string nomMdp) {
			return (UbiList<BkEServiceBank>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.ServiceBankModel.ServiceByTypeIndex).SetValuesForIndex(nomMdp)); 
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances ServiceBank de ServiceByFile égales à 'cheminFichier'.
		/// </summary>
		/// <param name="cheminFichier">Filtre sur Fichier d'origine</param>
		public UbiList<BkEServiceBank> GetServiceBankByServiceByFile(string cheminFichier) {
			return (UbiList<BkEServiceBank>) GetInstancesFromIndex(this.Model.ServiceBankModel.ServiceByFileIndex, cheminFichier); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances ServiceBank de ServiceByFile égales à 'cheminFichier'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="cheminFichier">Filtre sur Fichier d'origine</param>
		public UbiList<BkEServiceBank> GetServiceBankByServiceByFile(SbfQueryContext queryContext, string cheminFichier) {
			return (UbiList<BkEServiceBank>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.ServiceBankModel.ServiceByFileIndex).SetValuesForIndex(cheminFichier)); 
		}
		
		/// <summary>
		/// Retourne la sous collection de CertificatX509 
		/// </summary>
		public UbiList<BkECertificatX509> GetAllCertificatX509s() {
			return (UbiList<BkECertificatX509>) GetAllInstances(this.Model.ColCertificatX509Property);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de CertificatX509 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkECertificatX509> GetAllCertificatX509s(SbfQueryContext queryContext) {
			return (UbiList<BkECertificatX509>) GetAllInstances(queryContext, this.Model.ColCertificatX509Property);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans CertificatX509
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkECertificatX509 GetCertificatX509(Guid instanceId) {
			return (BkECertificatX509) GetInstanceFromPK(this.Model.CertificatX509Model, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type CertificatX509 du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkECertificatX509> GetCertificatX509s(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkECertificatX509>) GetAllInstances(this.Model.ColCertificatX509Property, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type CertificatX509 du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkECertificatX509> GetCertificatX509s(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkECertificatX509>) GetAllInstances(queryContext, this.Model.ColCertificatX509Property, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="certificatX509">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteCertificatX509(BkECertificatX509 certificatX509, UbiErrorContainer errorContainer) {
			UbiCore.Assert(certificatX509 != null);
			return Delete(certificatX509, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous instance CertificatX509 avec comme instanceId la valeur du paramètre InstanceId
		/// </summary>
		/// <param name="instanceId">Identifiant de l'instance de certificat</param>
		/// <param name="idBank">Identifiant de la banque</param>
		public BkECertificatX509 GetCertificatX509ByrelationBank(Guid instanceId, Guid idBank) {
			// The certificate is found by the pair of instance id and bank id together.
			return (BkECertificatX509) GetInstanceFromIndex(this.Model.CertificatX509Model.RelationBankIndex, instanceId, idBank); 
		}
		
		/// <summary>
		/// Retourne la sous collection de HistoriqueConnexion 
		/// </summary>
		public UbiList<BkEHistoriqueConnexion> GetAllHistoriqueConnexions() {
			return (UbiList<BkEHistoriqueConnexion>) GetAllInstances(this.Model.ColHistoriqueConnexionProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de HistoriqueConnexion 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkEHistoriqueConnexion> GetAllHistoriqueConnexions(SbfQueryContext queryContext) {
			return (UbiList<BkEHistoriqueConnexion>) GetAllInstances(queryContext, this.Model.ColHistoriqueConnexionProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans HistoriqueConnexion
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkEHistoriqueConnexion GetHistoriqueConnexion(Guid instanceId) {
			return (BkEHistoriqueConnexion) GetInstanceFromPK(this.Model.HistoriqueConnexionModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type HistoriqueConnexion du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEHistoriqueConnexion> GetHistoriqueConnexions(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEHistoriqueConnexion>) GetAllInstances(this.Model.ColHistoriqueConnexionProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type HistoriqueConnexion du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEHistoriqueConnexion> GetHistoriqueConnexions(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEHistoriqueConnexion>) GetAllInstances(queryContext, this.Model.ColHistoriqueConnexionProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="historiqueConnexion">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteHistoriqueConnexion(BkEHistoriqueConnexion historiqueConnexion, UbiErrorContainer errorContainer) {
			UbiCore.Assert(historiqueConnexion != null);
			return Delete(historiqueConnexion, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection de sous instances HistoriqueConnexion triées sur l'index TimeStampIndex
		/// </summary>
		public UbiList<BkEHistoriqueConnexion> GetAllHistoriqueConnexionsByTimeStamp() {
			return (UbiList<BkEHistoriqueConnexion>) GetAllInstancesSortedByIndex(this.Model.HistoriqueConnexionModel.TimeStampIndex);
		}
		
		/// <summary>
		/// Retourne la sous collection de sous instances (suivant le queryContext) HistoriqueConnexion triées sur l'index TimeStampIndex
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkEHistoriqueConnexion> GetAllHistoriqueConnexionsByTimeStamp(SbfQueryContext queryContext) {
			return (UbiList<BkEHistoriqueConnexion>) GetAllInstancesSortedByIndex(queryContext.SetIndexToQuery(this.Model.HistoriqueConnexionModel.TimeStampIndex));
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances HistoriqueConnexion de HistoriqueByCmd égales à 'idCmd'.
		/// </summary>
		/// <param name="idCmd">Filtre sur Identifiant de commande</param>
		public UbiList<BkEHistoriqueConnexion> GetHistoriqueConnexionByHistoriqueByCmd(string idCmd) {
			return (UbiList<BkEHistoriqueConnexion>) GetInstancesFromIndex(this.Model.HistoriqueConnexionModel.HistoriqueByCmdIndex, idCmd); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances HistoriqueConnexion de HistoriqueByCmd égales à 'idCmd'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="idCmd">Filtre sur Identifiant de commande</param>
		public UbiList<BkEHistoriqueConnexion> GetHistoriqueConnexionByHistoriqueByCmd(SbfQueryContext queryContext, string idCmd) {
			return (UbiList<BkEHistoriqueConnexion>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.HistoriqueConnexionModel.HistoriqueByCmdIndex).SetValuesForIndex(idCmd)); 
		}
		
		/// <summary>
		/// Retourne la sous collection de Session 
		/// </summary>
		public UbiList<BkESession> GetAllSessions() {
			return (UbiList<BkESession>) GetAllInstances(this.Model.ColSessionProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de Session 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkESession> GetAllSessions(SbfQueryContext queryContext) {
			return (UbiList<BkESession>) GetAllInstances(queryContext, this.Model.ColSessionProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans Session
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkESession GetSession(Guid instanceId) {
			return (BkESession) GetInstanceFromPK(this.Model.SessionModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type Session du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESession> GetSessions(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESession>) GetAllInstances(this.Model.ColSessionProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type Session du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESession> GetSessions(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESession>) GetAllInstances(queryContext, this.Model.ColSessionProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="session">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteSession(BkESession session, UbiErrorContainer errorContainer) {
			UbiCore.Assert(session != null);
			return Delete(session, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection de SessionService 
		/// </summary>
		public UbiList<BkESessionService> GetAllSessionServices() {
			return (UbiList<BkESessionService>) GetAllInstances(this.Model.ColSessionServiceProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de SessionService 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkESessionService> GetAllSessionServices(SbfQueryContext queryContext) {
			return (UbiList<BkESessionService>) GetAllInstances(queryContext, this.Model.ColSessionServiceProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans SessionService
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkESessionService GetSessionService(Guid instanceId) {
			return (BkESessionService) GetInstanceFromPK(this.Model.SessionServiceModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type SessionService du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESessionService> GetSessionServices(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESessionService>) GetAllInstances(this.Model.ColSessionServiceProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type SessionService du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESessionService> GetSessionServices(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESessionService>) GetAllInstances(queryContext, this.Model.ColSessionServiceProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="sessionService">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteSessionService(BkESessionService sessionService, UbiErrorContainer errorContainer) {
			UbiCore.Assert(sessionService != null);
			return Delete(sessionService, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances SessionService de GetByIndexSessionServiceService égales à 'instanceService'.
		/// </summary>
		/// <param name="instanceService">Identifiant du service</param>
		public UbiList<BkESessionService> GetSessionServiceByGetByIndexSessionServiceService(Guid instanceService) {
			return (UbiList<BkESessionService>) GetInstancesFromIndex(this.Model.SessionServiceModel.GetByIndexSessionServiceServiceIndex, instanceService); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances SessionService de GetByIndexSessionServiceService égales à 'instanceService'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="instanceService">Identifiant du service</param>
		public UbiList<BkESessionService> GetSessionServiceByGetByIndexSessionServiceService(SbfQueryContext queryContext, Guid instanceService) {
			return (UbiList<BkESessionService>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.SessionServiceModel.GetByIndexSessionServiceServiceIndex).SetValuesForIndex(instanceService)); 
		}
		
		/// <summary>
		/// Retourne la sous collection de TypeFichier 
		/// </summary>
		public UbiList<BkETypeFichier> GetAllTypeFichiers() {
			return (UbiList<BkETypeFichier>) GetAllInstances(this.Model.ColTypeFichierProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de TypeFichier 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkETypeFichier> GetAllTypeFichiers(SbfQueryContext queryContext) {
			return (UbiList<BkETypeFichier>) GetAllInstances(queryContext, this.Model.ColTypeFichierProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans TypeFichier
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkETypeFichier GetTypeFichier(Guid instanceId) {
			return (BkETypeFichier) GetInstanceFromPK(this.Model.TypeFichierModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type TypeFichier du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkETypeFichier> GetTypeFichiers(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkETypeFichier>) GetAllInstances(this.Model.ColTypeFichierProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type TypeFichier du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkETypeFichier> GetTypeFichiers(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkETypeFichier>) GetAllInstances(queryContext, this.Model.ColTypeFichierProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="typeFichier">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteTypeFichier(BkETypeFichier typeFichier, UbiErrorContainer errorContainer) {
			UbiCore.Assert(typeFichier != null);
			return Delete(typeFichier, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances TypeFichier de TypeByCodeBic égales à 'codeBic'.
		/// </summary>
		/// <param name="codeBic">Filtre sur Type ou standard associé à la banque correspondante</param>
		public UbiList<BkETypeFichier> GetTypeFichierByTypeByCodeBic(string codeBic) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(this.Model.TypeFichierModel.TypeByCodeBicIndex, codeBic); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances TypeFichier de TypeByCodeBic égales à 'codeBic'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="codeBic">Filtre sur Type ou standard associé à la banque correspondante</param>
		public UbiList<BkETypeFichier> GetTypeFichierByTypeByCodeBic(SbfQueryContext queryContext, string codeBic) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.TypeFichierModel.TypeByCodeBicIndex).SetValuesForIndex(codeBic)); 
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances TypeFichier de LabelEbics égales à 'labelEbics'.
		/// </summary>
		/// <param name="labelEbics">Filtre sur Libelle Ebics</param>
		public UbiList<BkETypeFichier> GetTypeFichierByLabelEbics(string labelEbics) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(this.Model.TypeFichierModel.LabelEbicsIndex, labelEbics); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances TypeFichier de LabelEbics égales à 'labelEbics'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="labelEbics">Filtre sur Libelle Ebics</param>
		public UbiList<BkETypeFichier> GetTypeFichierByLabelEbics(SbfQueryContext queryContext, string labelEbics) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.TypeFichierModel.LabelEbicsIndex).SetValuesForIndex(labelEbics)); 
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances TypeFichier de LabelCFonb égales à 'labelCFonb'.
		/// </summary>
		/// <param name="labelCFonb">Filtre sur libellé CFonb</param>
		public UbiList<BkETypeFichier> GetTypeFichierByLabelCFonb(string labelCFonb) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(this.Model.TypeFichierModel.LabelCFonbIndex, labelCFonb); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances TypeFichier de LabelCFonb égales à 'labelCFonb'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="labelCFonb">Filtre sur libellé CFonb</param>
		public UbiList<BkETypeFichier> GetTypeFichierByLabelCFonb(SbfQueryContext queryContext, string labelCFonb) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.TypeFichierModel.LabelCFonbIndex).SetValuesForIndex(labelCFonb)); 
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances TypeFichier de TypeEbicsCFonbBic égales à 'codeBic' 'labelEbics' 'labelCFonb'.
		/// </summary>
		/// <param name="codeBic">Filtre sur Type ou standard associé à la banque correspondante</param>
		/// <param name="labelEbics">Filtre sur Libelle Ebics</param>
		/// <param name="labelCFonb">Filtre sur CFonb</param>
		public UbiList<BkETypeFichier> GetTypeFichierByTypeEbicsCFonbBic(string codeBic, string labelEbics, string labelCFonb) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(this.Model.TypeFichierModel.TypeEbicsCFonbBicIndex, codeBic, labelEbics, labelCFonb); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances TypeFichier de TypeEbicsCFonbBic égales à 'codeBic' 'labelEbics' 'labelCFonb'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="codeBic">Filtre sur Type ou standard associé à la banque correspondante</param>
		/// <param name="labelEbics">Filtre sur Libelle Ebics</param>
		/// <param name="labelCFonb">Filtre sur CFonb</param>
		public UbiList<BkETypeFichier> GetTypeFichierByTypeEbicsCFonbBic(SbfQueryContext queryContext, string codeBic, string labelEbics, string labelCFonb) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.TypeFichierModel.TypeEbicsCFonbBicIndex).SetValuesForIndex(codeBic, labelEbics, labelCFonb)); 
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances TypeFichier de TypeFichierParNorme égales à 'typeNorme'.
		/// </summary>
		/// <param name="typeNorme">Filtre sur la norme du fichier</param>
		public UbiList<BkETypeFichier> GetTypeFichierByTypeFichierParNorme(BkENormeTypeFichierEnum typeNorme) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(this.Model.TypeFichierModel.TypeFichierParNormeIndex, typeNorme); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances TypeFichier de TypeFichierParNorme égales à 'typeNorme'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="typeNorme">Filtre sur la norme du fichier</param>
		public UbiList<BkETypeFichier> GetTypeFichierByTypeFichierParNorme(SbfQueryContext queryContext, BkENormeTypeFichierEnum typeNorme) {
			return (UbiList<BkETypeFichier>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.TypeFichierModel.TypeFichierParNormeIndex).SetValuesForIndex(typeNorme)); 
		}
		
		/// <summary>
		/// Retourne la sous collection de BankVisuel 
		/// </summary>
		public UbiList<BkEBankVisuel> GetAllBankVisuels() {
			return (UbiList<BkEBankVisuel>) GetAllInstances(this.Model.ColBankVisuelProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de BankVisuel 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkEBankVisuel> GetAllBankVisuels(SbfQueryContext queryContext) {
			return (UbiList<BkEBankVisuel>) GetAllInstances(queryContext, this.Model.ColBankVisuelProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans BankVisuel
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkEBankVisuel GetBankVisuel(Guid instanceId) {
			return (BkEBankVisuel) GetInstanceFromPK(this.Model.BankVisuelModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type BankVisuel du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEBankVisuel> GetBankVisuels(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEBankVisuel>) GetAllInstances(this.Model.ColBankVisuelProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type BankVisuel du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEBankVisuel> GetBankVisuels(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEBankVisuel>) GetAllInstances(queryContext, this.Model.ColBankVisuelProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="bankVisuel">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteBankVisuel(BkEBankVisuel bankVisuel, UbiErrorContainer errorContainer) {
			UbiCore.Assert(bankVisuel != null);
			return Delete(bankVisuel, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection de Sauvegarde 
		/// </summary>
		public UbiList<BkESauvegarde> GetAllSauvegardes() {
			return (UbiList<BkESauvegarde>) GetAllInstances(this.Model.ColSauvegardeProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de Sauvegarde 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkESauvegarde> GetAllSauvegardes(SbfQueryContext queryContext) {
			return (UbiList<BkESauvegarde>) GetAllInstances(queryContext, this.Model.ColSauvegardeProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans Sauvegarde
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkESauvegarde GetSauvegarde(Guid instanceId) {
			return (BkESauvegarde) GetInstanceFromPK(this.Model.SauvegardeModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type Sauvegarde du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESauvegarde> GetSauvegardes(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESauvegarde>) GetAllInstances(this.Model.ColSauvegardeProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type Sauvegarde du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESauvegarde> GetSauvegardes(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESauvegarde>) GetAllInstances(queryContext, this.Model.ColSauvegardeProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="sauvegarde">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteSauvegarde(BkESauvegarde sauvegarde, UbiErrorContainer errorContainer) {
			UbiCore.Assert(sauvegarde != null);
			return Delete(sauvegarde, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection de sous instances Sauvegarde triées sur l'index ByDateIndex
		/// </summary>
		public UbiList<BkESauvegarde> GetAllSauvegardesByByDate() {
			return (UbiList<BkESauvegarde>) GetAllInstancesSortedByIndex(this.Model.SauvegardeModel.ByDateIndex);
		}
		
		/// <summary>
		/// Retourne la sous collection de sous instances (suivant le queryContext) Sauvegarde triées sur l'index ByDateIndex
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkESauvegarde> GetAllSauvegardesByByDate(SbfQueryContext queryContext) {
			return (UbiList<BkESauvegarde>) GetAllInstancesSortedByIndex(queryContext.SetIndexToQuery(this.Model.SauvegardeModel.ByDateIndex));
		}
		
		/// <summary>
		/// Retourne la sous instance BanckConfigurationObject
		/// </summary>
		private BkEBanckConfigurationObject _banckConfiguration  = null;
		public BkEBanckConfiguration BanckConfiguration {
			get {
				// The singleton is loaded on first access and kept in the field until
				// ReleaseMemory clears it.
				return GetSingleton(ref _banckConfiguration, this.Model.ColBanckConfigurationProperty); 
			}
		}
		
		/// <summary>
		/// Retourne la sous collection de ParamOptionH003 
		/// </summary>
		public UbiList<BkEParamOptionH003> GetAllParamOptionH003s() {
			return (UbiList<BkEParamOptionH003>) GetAllInstances(this.Model.ColParamOptionH003Property);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de ParamOptionH003 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkEParamOptionH003> GetAllParamOptionH003s(SbfQueryContext queryContext) {
			return (UbiList<BkEParamOptionH003>) GetAllInstances(queryContext, this.Model.ColParamOptionH003Property);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans ParamOptionH003
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkEParamOptionH003 GetParamOptionH003(Guid instanceId) {
			return (BkEParamOptionH003) GetInstanceFromPK(this.Model.ParamOptionH003Model, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type ParamOptionH003 du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEParamOptionH003> GetParamOptionH003s(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEParamOptionH003>) GetAllInstances(this.Model.ColParamOptionH003Property, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type ParamOptionH003 du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkEParamOptionH003> GetParamOptionH003s(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkEParamOptionH003>) GetAllInstances(queryContext, this.Model.ColParamOptionH003Property, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="paramOptionH003">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteParamOptionH003(BkEParamOptionH003 paramOptionH003, UbiErrorContainer errorContainer) {
			UbiCore.Assert(paramOptionH003 != null);
			return Delete(paramOptionH003, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances ParamOptionH003 de ParamH003VersBank égales à 'instanceIdExternBank'.
		/// </summary>
		/// <param name="instanceIdExternBank">Identifiant d'instance associé aux banques</param>
		public UbiList<BkEParamOptionH003> GetParamOptionH003ByParamH003VersBank(Nullable<Guid> instanceIdExternBank) {
			// A null id matches the parameters that have no link of that kind.
			return (UbiList<BkEParamOptionH003>) GetInstancesFromIndex(this.Model.ParamOptionH003Model.ParamH003VersBankIndex, instanceIdExternBank); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances ParamOptionH003 de ParamH003VersBank égales à 'instanceIdExternBank'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="instanceIdExternBank">Identifiant d'instance associé aux banques</param>
		public UbiList<BkEParamOptionH003> GetParamOptionH003ByParamH003VersBank(SbfQueryContext queryContext, Nullable<Guid> instanceIdExternBank) {
			return (UbiList<BkEParamOptionH003>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.ParamOptionH003Model.ParamH003VersBankIndex).SetValuesForIndex(instanceIdExternBank)); 
		}
		
		/// <summary>
		/// Retourne la sous collection des sous instances ParamOptionH003 de ParamH003VersService égales à 'instanceIdExternService'.
		/// </summary>
		/// <param name="instanceIdExternService">Identifiant d'instance associé au service</param>
		public UbiList<BkEParamOptionH003> GetParamOptionH003ByParamH003VersService(Nullable<Guid> instanceIdExternService) {
			return (UbiList<BkEParamOptionH003>) GetInstancesFromIndex(this.Model.ParamOptionH003Model.ParamH003VersServiceIndex, instanceIdExternService); 
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) des sous instances ParamOptionH003 de ParamH003VersService égales à 'instanceIdExternService'.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="instanceIdExternService">Identifiant d'instance associé au service</param>
		public UbiList<BkEParamOptionH003> GetParamOptionH003ByParamH003VersService(SbfQueryContext queryContext, Nullable<Guid> instanceIdExternService) {
			return (UbiList<BkEParamOptionH003>) GetInstancesFromIndex(queryContext.SetIndexToQuery(this.Model.ParamOptionH003Model.ParamH003VersServiceIndex).SetValuesForIndex(instanceIdExternService)); 
		}
		
		/// <summary>
		/// Retourne la sous collection de Signature 
		/// </summary>
		public UbiList<BkESignature> GetAllSignatures() {
			return (UbiList<BkESignature>) GetAllInstances(this.Model.ColSignatureProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de Signature 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkESignature> GetAllSignatures(SbfQueryContext queryContext) {
			return (UbiList<BkESignature>) GetAllInstances(queryContext, this.Model.ColSignatureProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans Signature
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkESignature GetSignature(Guid instanceId) {
			return (BkESignature) GetInstanceFromPK(this.Model.SignatureModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type Signature du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESignature> GetSignatures(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESignature>) GetAllInstances(this.Model.ColSignatureProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type Signature du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESignature> GetSignatures(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESignature>) GetAllInstances(queryContext, this.Model.ColSignatureProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="signature">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteSignature(BkESignature signature, UbiErrorContainer errorContainer) {
			UbiCore.Assert(signature != null);
			return Delete(signature, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous collection de Signataire 
		/// </summary>
		public UbiList<BkESignataire> GetAllSignataires() {
			return (UbiList<BkESignataire>) GetAllInstances(this.Model.ColSignataireProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de Signataire 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkESignataire> GetAllSignataires(SbfQueryContext queryContext) {
			return (UbiList<BkESignataire>) GetAllInstances(queryContext, this.Model.ColSignataireProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans Signataire
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkESignataire GetSignataire(Guid instanceId) {
			return (BkESignataire) GetInstanceFromPK(this.Model.SignataireModel, instanceId);
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type Signataire du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESignataire> GetSignataires(string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESignataire>) GetAllInstances(this.Model.ColSignataireProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// retourne la sous-collection dans la sous-instance de type Signataire du Bank Managers
		/// identifiée par les paramètres de requête.
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		/// <param name="suchThat">Critère de recherche</param>
		/// <param name="distinctOn">Critère de distinction</param>
		/// <param name="sortedBy">Critère de tri</param>
		public UbiList<BkESignataire> GetSignataires(SbfQueryContext queryContext, string suchThat,
			string distinctOn, string sortedBy) {
			
			return (UbiList<BkESignataire>) GetAllInstances(queryContext, this.Model.ColSignataireProperty, suchThat, distinctOn, sortedBy); 
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="signataire">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteSignataire(BkESignataire signataire, UbiErrorContainer errorContainer) {
			UbiCore.Assert(signataire != null);
			return Delete(signataire, errorContainer);
		}
		
		/// <summary>
		/// Retourne la sous instance Signataire avec comme SerialNumberCert la valeur du paramètre serialNumberCert
		/// </summary>
		/// <param name="serialNumberCert">N°de série du certificat</param>
		public BkESignataire GetSignataireBySignataireBySerialNumber(string serialNumberCert) {
			return (BkESignataire) GetInstanceFromIndex(this.Model.SignataireModel.SignataireBySerialNumberIndex, serialNumberCert); 
		}
		
		/// <summary>
		/// Retourne la sous instance Signataire avec comme Utilisateur la valeur du paramètre utilisateur
		/// </summary>
		/// <param name="utilisateur">Nom de l'utilisateur</param>
		public BkESignataire GetSignataireBySignataireName(string utilisateur) {
			return (BkESignataire) GetInstanceFromIndex(this.Model.SignataireModel.SignataireNameIndex, utilisateur); 
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans BankEbicsToSignataireLink
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkEBankEbicsToSignataireLink GetBankEbicsToSignataireLink(Guid instanceId) {
			return (BkEBankEbicsToSignataireLink) GetInstanceFromPK(this.Model.BankEbicsToSignataireLinkModel, instanceId);
		}
		
		/// <summary>
		/// Retourne la sous collection de BankEbicsToSignataireLink 
		/// </summary>
		public UbiList<BkEBankEbicsToSignataireLink> GetAllBankEbicsToSignataireLinks() {
			return (UbiList<BkEBankEbicsToSignataireLink>) GetAllInstances(this.Model.ColBankEbicsToSignataireLinkProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de BankEbicsToSignataireLink 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkEBankEbicsToSignataireLink> GetAllBankEbicsToSignataireLinks(SbfQueryContext queryContext) {
			return (UbiList<BkEBankEbicsToSignataireLink>) GetAllInstances(queryContext, this.Model.ColBankEbicsToSignataireLinkProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection de RegleDeSignature 
		/// </summary>
		public UbiList<BkERegleDeSignature> GetAllRegleDeSignatures() {
			return (UbiList<BkERegleDeSignature>) GetAllInstances(this.Model.ColRegleDeSignatureProperty);
		}
		
		/// <summary>
		/// Retourne la sous collection (suivant le queryContext) de RegleDeSignature 
		/// </summary>
		/// <param name="queryContext">Contexte de requête</param>
		public UbiList<BkERegleDeSignature> GetAllRegleDeSignatures(SbfQueryContext queryContext) {
			return (UbiList<BkERegleDeSignature>) GetAllInstances(queryContext, this.Model.ColRegleDeSignatureProperty);
		}
		
		/// <summary>
		/// retourne la sous-instance identifiée par son 'instanceId' dans RegleDeSignature
		/// </summary>
		/// <param name="instanceId">Identifiant d'instance de la sous-instance recherchée</param>
		public BkERegleDeSignature GetRegleDeSignature(Guid instanceId) {
			return (BkERegleDeSignature) GetInstanceFromPK(this.Model.RegleDeSignatureModel, instanceId);
		}
		
		/// <summary>
		/// supprime la sous-instance et contrôle les contraintes.
		/// </summary>
		/// <param name="regleDeSignature">Sous-instance à transformer</param>
		/// <param name="errorContainer">Conteneur d'erreur</param>
		public bool DeleteRegleDeSignature(BkERegleDeSignature regleDeSignature, UbiErrorContainer errorContainer) {
			UbiCore.Assert(regleDeSignature != null);
			return Delete(regleDeSignature, errorContainer);
		}
		#endregion  
		#region  Création des sous-instances. 
		public BkEBankEbics CreateBankEbics() {
			return (BkEBankEbics) CreateInstance(this.Model.BankEbicsModel);
		}
		
		public BkEServiceBank CreateServiceBank() {
			return (BkEServiceBank) CreateInstance(this.Model.ServiceBankModel);
		}
		
		public BkECertificatX509 CreateCertificatX509() {
			return (BkECertificatX509) CreateInstance(this.Model.CertificatX509Model);
		}
		
		public BkEHistoriqueConnexion CreateHistoriqueConnexion() {
			return (BkEHistoriqueConnexion) CreateInstance(this.Model.HistoriqueConnexionModel);
		}
		
		public BkESession CreateSession() {
			return (BkESession) CreateInstance(this.Model.SessionModel);
		}
		
		public BkESessionService CreateSessionService() {
			return (BkESessionService) CreateInstance(this.Model.SessionServiceModel);
		}
		
		public BkETypeFichier CreateTypeFichier() {
			return (BkETypeFichier) CreateInstance(this.Model.TypeFichierModel);
		}
		
		public BkEBankVisuel CreateBankVisuel() {
			return (BkEBankVisuel) CreateInstance(this.Model.BankVisuelModel);
		}
		
		public BkESauvegarde CreateSauvegarde() {
			return (BkESauvegarde) CreateInstance(this.Model.SauvegardeModel);
		}
		
		public BkEBanckConfiguration CreateBanckConfiguration() {
			return (BkEBanckConfiguration) CreateInstance(this.Model.BanckConfigurationModel);
		}
		
		public BkEParamOptionH003 CreateParamOptionH003() {
			return (BkEParamOptionH003) CreateInstance(this.Model.ParamOptionH003Model);
		}
		
		public BkESignature CreateSignature() {
			return (BkESignature) CreateInstance(this.Model.SignatureModel);
		}
		
		public BkESignataire CreateSignataire() {
			return (BkESignataire) CreateInstance(this.Model.SignataireModel);
		}
		
		public BkEBankEbicsToSignataireLink CreateBankEbicsToSignataireLink() {
			return (BkEBankEbicsToSignataireLink) CreateInstance(this.Model.BankEbicsToSignataireLinkModel);
		}
		
		public BkERegleDeSignature CreateRegleDeSignature() {
			return (BkERegleDeSignature) CreateInstance(this.Model.RegleDeSignatureModel);
		}
		#endregion  
		#region  Méthodes métier (exécution locale ou relais) 
		public BkEBankEbics CreateBankEbics(string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, BkECertificatX509 CertifE002, BkECertificatX509 CertifX002, BkECertificatX509 CertifA005, BkEBankState status, string countryCode) {
			// Every business method has the same shape: in the Bizlog layer it runs the local
			// implementation, and in any other layer it forwards the same arguments to the relay.
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateBankEbicsImplementation(codeBank, contactBank, hostID, nom, partnerID, url, userID, CertifE002, CertifX002, CertifA005, status, countryCode);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateBankEbics(codeBank, contactBank, hostID, nom, partnerID, url, userID, CertifE002, CertifX002, CertifA005, status, countryCode);
		}
		
		public bool DeleteBankEbics(BkEBankEbics banque) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteBankEbicsImplementation(banque);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteBankEbics(banque);
		}
		
		public bool DeleteBankEbics(IList listBank) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteBankEbicsImplementation(listBank);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteBankEbics(listBank);
		}
		
		public BkECertificatX509 CreateCertificatX509(BkEBankEbics bank, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateCertificatX509Implementation(bank, idCertificat, expireDate, issuer, notBeforeDate, role, store, serialNumber);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateCertificatX509(bank, idCertificat, expireDate, issuer, notBeforeDate, role, store, serialNumber);
		}
		
		public bool DeleteServiceBank(IList listeService) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteServiceBankImplementation(listeService);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteServiceBank(listeService);
		}
		
		public BkEHistoriqueConnexion CreateHistoriqueConnexion(BkEServiceBank serviceEbics, Nullable<DateTime> debut, Nullable<DateTime> fin, string commentaire, string fileName, bool isTest, Guid idCmd) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateHistoriqueConnexionImplementation(serviceEbics, debut, fin, commentaire, fileName, isTest, idCmd);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateHistoriqueConnexion(serviceEbics, debut, fin, commentaire, fileName, isTest, idCmd);
		}
		
		public BkEHistoriqueConnexion CreateHistoriqueConnexion(BkEServiceBank serviceEbics, BkESession session, string commentaire, string fileName, bool isTest, Guid idCmd) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateHistoriqueConnexionImplementation(serviceEbics, session, commentaire, fileName, isTest, idCmd);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateHistoriqueConnexion(serviceEbics, session, commentaire, fileName, isTest, idCmd);
		}
		
		public bool DeleteHistoriqueConnexion(BkEHistoriqueConnexion historique) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteHistoriqueConnexionImplementation(historique);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteHistoriqueConnexion(historique);
		}
		
		public BkESession CreateSession(string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateSessionImplementation(nomSession, repetition, heureDeb, heureFin);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateSession(nomSession, repetition, heureDeb, heureFin);
		}
		
		public bool DeleteSession(BkESession Session) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteSessionImplementation(Session);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteSession(Session);
		}
		
		public BkESessionService CreateSessionService(BkESession session, BkEServiceBank serviceEbics, int indice) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateSessionServiceImplementation(session, serviceEbics, indice);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateSessionService(session, serviceEbics, indice);
		}
		
		public bool DeleteSessionService(BkESessionService SessionService) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteSessionServiceImplementation(SessionService);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteSessionService(SessionService);
		}
		
		public void ChangeBankVisuelExpandByLabel(string label, bool state) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				ChangeBankVisuelExpandByLabelImplementation(label, state);
				return;
			}
			ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerChangeBankVisuelExpandByLabel(label, state);
		}
		
		public BkETypeFichier CreateTypeFichierByCodeBy(string nomEbics, string codeBic, string libelle) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateTypeFichierByCodeByImplementation(nomEbics, codeBic, libelle);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateTypeFichierByCodeBy(nomEbics, codeBic, libelle);
		}
		
		public bool DeleteSauvegarde(BkESauvegarde save) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteSauvegardeImplementation(save);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteSauvegarde(save);
		}
		
		public BkEParamOptionH003 CreateParamOptionH003Bank(BkEBankEbics bank, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateParamOptionH003BankImplementation(bank, nomSession, type, valeur, ordre);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateParamOptionH003Bank(bank, nomSession, type, valeur, ordre);
		}
		
		public BkEParamOptionH003 CreateParamOptionH003Service(BkEServiceBank serviceEbics, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateParamOptionH003ServiceImplementation(serviceEbics, nomSession, type, valeur, ordre);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateParamOptionH003Service(serviceEbics, nomSession, type, valeur, ordre);
		}
		
		public bool DeleteParamOptionH003(BkEParamOptionH003 parametre) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteParamOptionH003Implementation(parametre);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteParamOptionH003(parametre);
		}
		
		public void LoadTypeFichierFromXml(byte[] tab) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				LoadTypeFichierFromXmlImplementation(tab);
				return;
			}
			ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerLoadTypeFichierFromXml(tab);
		}
		
		public BkESignature CreateSignature(BkEHistoriqueConnexion historique, string uerId, string fileName, string type, string issuer, string serialNumber, bool IsRealCertificat, string checksum, BkESignataire signataire) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateSignatureImplementation(historique, uerId, fileName, type, issuer, serialNumber, IsRealCertificat, checksum, signataire);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateSignature(historique, uerId, fileName, type, issuer, serialNumber, IsRealCertificat, checksum, signataire);
		}
		
		public bool DeleteSignature(BkESignature signature) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return DeleteSignatureImplementation(signature);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteSignature(signature);
		}
		
		public IBkCertificatValue GetCertificat(string serialNumber, string store) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return GetCertificatImplementation(serialNumber, store);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerGetCertificat(serialNumber, store);
		}
		
		public BkCertificatValueValueCollection GetAllCertificatFromStore(BkCertificatValueValueCollection certificates, string store, bool withPrivateKey) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return GetAllCertificatFromStoreImplementation(certificates, store, withPrivateKey);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerGetAllCertificatFromStore(certificates, store, withPrivateKey);
		}
		
		public IBkCertificatValue CreateX509CertificatFromBinary(byte[] certificat, string store) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateX509CertificatFromBinaryImplementation(certificat, store);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateX509CertificatFromBinary(certificat, store);
		}
		
		public bool ImplementEbicsContextChangeKey(BkEBankEbics bank, IBkCertificatValue certValueA, IBkCertificatValue certValueE, IBkCertificatValue certValueX, ref string returnLabel) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return ImplementEbicsContextChangeKeyImplementation(bank, certValueA, certValueE, certValueX, ref returnLabel);
			}
			// The relay call also passes the ref label, so the caller gets the message from
			// whichever side ran.
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerImplementEbicsContextChangeKey(bank, certValueA, certValueE, certValueX, ref returnLabel);
		}
		
		public bool ImplementEbicsContextInitialisation(BkEBankEbics bank, string[] orderIds, byte[] pkcs7, ref bool chain, ref string labelError) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return ImplementEbicsContextInitialisationImplementation(bank, orderIds, pkcs7, ref chain, ref labelError);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerImplementEbicsContextInitialisation(bank, orderIds, pkcs7, ref chain, ref labelError);
		}
		
		public bool ReceiveEbicsOrder(BkEBankEbics bank, string orderType, string file, string typeFile, DateTime debut, DateTime fin) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return ReceiveEbicsOrderImplementation(bank, orderType, file, typeFile, debut, fin);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerReceiveEbicsOrder(bank, orderType, file, typeFile, debut, fin);
		}
		
		public bool FindCustomerDataFromBank(BkEBankEbics bank, string type, string fileName) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return FindCustomerDataFromBankImplementation(bank, type, fileName);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerFindCustomerDataFromBank(bank, type, fileName);
		}
		
		public bool TransmitEbicsOrder(BkEBankEbics bank, string order, string fileName, string orderAttribut) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return TransmitEbicsOrderImplementation(bank, order, fileName, orderAttribut);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerTransmitEbicsOrder(bank, order, fileName, orderAttribut);
		}
		
		public bool CheckCertificatName(string name) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CheckCertificatNameImplementation(name);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCheckCertificatName(name);
		}
		
		public IBkCertificatValue CreateAndRecordCertificat(string nom, string organisation, CertificateUsage usage, ref string erreur) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateAndRecordCertificatImplementation(nom, organisation, usage, ref erreur);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateAndRecordCertificat(nom, organisation, usage, ref erreur);
		}
		
		public bool CreateSauvegarde(BkEHistoriqueConnexion historique) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateSauvegardeImplementation(historique);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateSauvegarde(historique);
		}
		
		public BkESignataire CreateSignataire(string NomUtilisateur, string CN, string SN, string Expire, string OrganismeCertificateur, string certificatFile) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateSignataireImplementation(NomUtilisateur, CN, SN, Expire, OrganismeCertificateur, certificatFile);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateSignataire(NomUtilisateur, CN, SN, Expire, OrganismeCertificateur, certificatFile);
		}
		
		public BkEBankEbicsToSignataireLink CreateBankSignataire(BkEBankEbics bank, BkESignataire signataire, string UserID, BkEBankState state, string orderINI, string orderHIA, string orderHPB, string orderTransfert, BkECertificatX509 certX002, BkECertificatX509 certE002) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateBankSignataireImplementation(bank, signataire, UserID, state, orderINI, orderHIA, orderHPB, orderTransfert, certX002, certE002);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateBankSignataire(bank, signataire, UserID, state, orderINI, orderHIA, orderHPB, orderTransfert, certX002, certE002);
		}
		
		public void DeleteBankSignataire(BkEBankEbicsToSignataireLink lien) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				DeleteBankSignataireImplementation(lien);
				return;
			}
			ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteBankSignataire(lien);
		}
		
		public void DeleteSignataire(BkESignataire signature) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				DeleteSignataireImplementation(signature);
				return;
			}
			ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteSignataire(signature);
		}
		
		public bool ImplementEbicsContextInitialisationSignataire(BkEBankEbicsToSignataireLink bankSignataire, byte[] pkcs7, ref string labelErreur) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return ImplementEbicsContextInitialisationSignataireImplementation(bankSignataire, pkcs7, ref labelErreur);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerImplementEbicsContextInitialisationSignataire(bankSignataire, pkcs7, ref labelErreur);
		}
		
		public BkERegleDeSignature CreateServiceSignataire(BkESignataire signataire, BkEServiceBank serviceBank) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				return CreateServiceSignataireImplementation(signataire, serviceBank);
			}
			return ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerCreateServiceSignataire(signataire, serviceBank);
		}
		
		public void DeleteServiceSignataire(BkERegleDeSignature signataire) {
			if (Layer == UbiBaseObject.LayerEnum.Bizlog) {
				DeleteServiceSignataireImplementation(signataire);
				return;
			}
			ProxyContext.Relay.GetSubRelay<BkERelay>().BankManagerDeleteServiceSignataire(signataire);
		}
		#endregion  
		#region  Implémentation du management mémoire (private ou protected) 
		public override void ReleaseMemory() {
			// The cached configuration is dropped along with the rest, so the next read loads it
			// again through GetSingleton.
			base.ReleaseMemory();
			_banckConfiguration = null;
		}
		#endregion  
		#region  Redéfinition du modèle.  
		/// <summary>
		/// The model is the factory that created this instance, cast to the bank manager model.
		/// </summary>
		private new BkEBankManagerModel Model {
			get { return (BkEBankManagerModel) base.GetFactory(); }
		}
		#endregion  
		#region  Méthodes et fonctions normalisées 
		
		/// <summary>
		/// User code, public
		/// </summary>
		[Serializable()]public new sealed class Factory : BkEBankManagerModel {
			
			/// <summary>
			/// Constructeur de la classe Factory.
			/// <para>Instanciez les sous-modèles de votre objet.</para>
			/// </summary>
			/// <param name="model">Référence au modèle</param>
			public Factory(BkEModel model) : base(model, typeof(BkEBankManagerObject), "BankManager", "BankManager") {
				ConstructorUserCode();
			}
			
			/// <summary>
			/// Sous-modèle BankEbics 
			/// </summary>
			public new BkEBankEbicsObject.Factory BankEbicsModel {
				get { return (BkEBankEbicsObject.Factory) base.BankEbicsModel; }
				private set {base.BankEbicsModel = (BkEBankEbicsModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle ServiceBank 
			/// </summary>
			public new BkEServiceBankObject.Factory ServiceBankModel {
				get { return (BkEServiceBankObject.Factory) base.ServiceBankModel; }
				private set {base.ServiceBankModel = (BkEServiceBankModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle CertificatX509 
			/// </summary>
			public new BkECertificatX509Object.Factory CertificatX509Model {
				get { return (BkECertificatX509Object.Factory) base.CertificatX509Model; }
				private set {base.CertificatX509Model = (BkECertificatX509Model) value;}
			}
			
			/// <summary>
			/// Sous-modèle HistoriqueConnexion 
			/// </summary>
			public new BkEHistoriqueConnexionObject.Factory HistoriqueConnexionModel {
				get { return (BkEHistoriqueConnexionObject.Factory) base.HistoriqueConnexionModel; }
				private set {base.HistoriqueConnexionModel = (BkEHistoriqueConnexionModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle Session 
			/// </summary>
			public new BkESessionObject.Factory SessionModel {
				get { return (BkESessionObject.Factory) base.SessionModel; }
				private set {base.SessionModel = (BkESessionModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle SessionService 
			/// </summary>
			public new BkESessionServiceObject.Factory SessionServiceModel {
				get { return (BkESessionServiceObject.Factory) base.SessionServiceModel; }
				private set {base.SessionServiceModel = (BkESessionServiceModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle TypeFichier 
			/// </summary>
			public new BkETypeFichierObject.Factory TypeFichierModel {
				get { return (BkETypeFichierObject.Factory) base.TypeFichierModel; }
				private set {base.TypeFichierModel = (BkETypeFichierModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle BankVisuel 
			/// </summary>
			public new BkEBankVisuelObject.Factory BankVisuelModel {
				get { return (BkEBankVisuelObject.Factory) base.BankVisuelModel; }
				private set {base.BankVisuelModel = (BkEBankVisuelModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle Sauvegarde 
			/// </summary>
			public new BkESauvegardeObject.Factory SauvegardeModel {
				get { return (BkESauvegardeObject.Factory) base.SauvegardeModel; }
				private set {base.SauvegardeModel = (BkESauvegardeModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle BanckConfiguration 
			/// </summary>
			public new BkEBanckConfigurationObject.Factory BanckConfigurationModel {
				get { return (BkEBanckConfigurationObject.Factory) base.BanckConfigurationModel; }
				private set {base.BanckConfigurationModel = (BkEBanckConfigurationModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle ParamOptionH003 
			/// </summary>
			public new BkEParamOptionH003Object.Factory ParamOptionH003Model {
				get { return (BkEParamOptionH003Object.Factory) base.ParamOptionH003Model; }
				private set {base.ParamOptionH003Model = (BkEParamOptionH003Model) value;}
			}
			
			/// <summary>
			/// Sous-modèle Signature 
			/// </summary>
			public new BkESignatureObject.Factory SignatureModel {
				get { return (BkESignatureObject.Factory) base.SignatureModel; }
				private set {base.SignatureModel = (BkESignatureModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle Signataire 
			/// </summary>
			public new BkESignataireObject.Factory SignataireModel {
				get { return (BkESignataireObject.Factory) base.SignataireModel; }
				private set {base.SignataireModel = (BkESignataireModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle BankEbicsToSignataireLink 
			/// </summary>
			public new BkEBankEbicsToSignataireLinkObject.Factory BankEbicsToSignataireLinkModel {
				get { return (BkEBankEbicsToSignataireLinkObject.Factory) base.BankEbicsToSignataireLinkModel; }
				private set {base.BankEbicsToSignataireLinkModel = (BkEBankEbicsToSignataireLinkModel) value;}
			}
			
			/// <summary>
			/// Sous-modèle RegleDeSignature 
			/// </summary>
			public new BkERegleDeSignatureObject.Factory RegleDeSignatureModel {
				get { return (BkERegleDeSignatureObject.Factory) base.RegleDeSignatureModel; }
				private set {base.RegleDeSignatureModel = (BkERegleDeSignatureModel) value;}
			}
			
			/// <summary>
			/// Pour la première instanciation du modèle, construit les sous-modèles.
			/// </summary>
			protected override void InitSubFactories() {
				BankEbicsModel = new BkEBankEbicsObject.Factory((BkEModel) WorldObject);
				ServiceBankModel = new BkEServiceBankObject.Factory((BkEModel) WorldObject);
				CertificatX509Model = new BkECertificatX509Object.Factory((BkEModel) WorldObject);
				HistoriqueConnexionModel = new BkEHistoriqueConnexionObject.Factory((BkEModel) WorldObject);
				SessionModel = new BkESessionObject.Factory((BkEModel) WorldObject);
				SessionServiceModel = new BkESessionServiceObject.Factory((BkEModel) WorldObject);
				TypeFichierModel = new BkETypeFichierObject.Factory((BkEModel) WorldObject);
				BankVisuelModel = new BkEBankVisuelObject.Factory((BkEModel) WorldObject);
				SauvegardeModel = new BkESauvegardeObject.Factory((BkEModel) WorldObject);
				BanckConfigurationModel = new BkEBanckConfigurationObject.Factory((BkEModel) WorldObject);
				ParamOptionH003Model = new BkEParamOptionH003Object.Factory((BkEModel) WorldObject);
				SignatureModel = new BkESignatureObject.Factory((BkEModel) WorldObject);
				SignataireModel = new BkESignataireObject.Factory((BkEModel) WorldObject);
				BankEbicsToSignataireLinkModel = new BkEBankEbicsToSignataireLinkObject.Factory((BkEModel) WorldObject);
				RegleDeSignatureModel = new BkERegleDeSignatureObject.Factory((BkEModel) WorldObject);
			}
			
			/// <summary>
			/// Ne contient que le constructeur d'une nouvelle instance pour le modèle.
			/// </summary>
			/// <param name="mainManager">L'objet MainManager pour le world actuel</param>
			public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
				// The model passed in is this factory itself, which is how the Model property on
				// the instance reaches the sub-models.
				return new BkEBankManagerObject((BkEBankManagerModel) this, mainManager);
			}
			
			/// <summary>
			/// User code, constructor
			/// </summary>
			private void ConstructorUserCode() {
			}
		}
		#endregion  
		#region  Code utilisateur 
		/// <summary>
		/// This commits the scope and reports failures only through debug logging. A null scope
		/// counts as success.
		/// </summary>
		public bool ValidateTransactionScope(Ubiquis.Kernel.Meta.UbiTransactionScope scope)
        {
            if (scope != null)
            {
                UbiErrorContainer container = new UbiErrorContainer();
                // Rejected commits are logged one error per line, after the error count, and then
                // false is returned.
                scope.Commit(container);
                if (!(container.IsAccepted()))
                {
                    UbiLog.Debug("COMMIT|Nb Erreur : " + container.ErrorCount);
                    foreach (UbiError error in container.Errors)
                    {
                        UbiLog.Debug(error.Message);
                    }
                    return false;
                }
            }
            return true;
        }
        private BkEBankEbics _renseigneBank(BkEBankEbics bk, string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, BkEBankState state, BkECertificatX509 certifE002, BkECertificatX509 CertifX002, BkECertificatX509 CertifA005, BkECertificatX509 certifBankE002, BkECertificatX509 certifBankX002, string lastLibelle, string countryCode)
        {
            bk.CodeBank = codeBank;
            bk.ContactBank = contactBank;
            bk.HostID = hostID;
            bk.Nom = nom;
            bk.PartnerID = partnerID;
            bk.StatusBank = state;
            bk.UrlBank = url;
            bk.UserID = userID;

            // A null certificate clears the stored reference to Guid.Empty; otherwise the
            // certificate object itself is assigned.
            if (CertifX002 == null)
            {
                bk.CertifX002 = Guid.Empty;
            }
            else
            {
                bk.CertificatX509_X002 = CertifX002;
            }
            if (certifE002 == null)
            {
                bk.CertifE002 = Guid.Empty;
            }
            else
            {
                bk.CertificatX509_E002 = certifE002;
            }
            if (CertifA005 == null)
            {
                bk.CertifA005 = Guid.Empty;
            }
            else
            {
                bk.CertificatX509_A005 = CertifA005;
            }
            if (certifBankE002 == null)
            {
                bk.CertifBankE002 = Guid.Empty;
            }
            else
            {
                bk.CertificatX509BankE002 = certifBankE002;
            }
            if (certifBankX002 == null)
            {
                bk.CertifBankX002 = Guid.Empty;
            }
            else
            {
                bk.CertificatX509BankX002 = certifBankX002;
            }
            // A default PSR is written only when none is set, so a value already stored is kept on
            // update.
            if (string.IsNullOrEmpty(bk.PSR))
            {
                bk.PSR = "pain.002.001.02.ack";
            }
            // An empty or null label leaves the previous LastError in place instead of clearing
            // it.
            if (!string.IsNullOrEmpty(lastLibelle))
            {
                bk.LastError = lastLibelle;
            }
            bk.CountryCode = countryCode;
            return bk;

        }
        private BkEBankEbics _updateBankData(System.Guid instanceId, string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, BkEBankState state, BkECertificatX509 certifT, BkECertificatX509 certifD, BkECertificatX509 certifS, BkECertificatX509 certifBankE002, BkECertificatX509 certifBankX002, string lastLibelle, string countryCode)
        {
            // A bank can take a name only if no other bank already holds it. If the name belongs
            // to a different instance, nothing is changed and null is returned.
            BkEBankEbics b = GetBankEbicsByBankName(nom);
            BkEBankEbics instance = GetBankEbics(instanceId);
            if (b != null)
            {
                // instance comes from the id and is not checked for null. An unknown id throws
                // here when the name exists, or in _renseigneBank when it does not.
                if (instance.InstanceId == b.InstanceId)
                {
                    b = _renseigneBank(b, codeBank, contactBank, hostID, nom, partnerID, url, userID, state, certifT, certifD, certifS, certifBankE002, certifBankX002, lastLibelle, countryCode);
                }
                else
                {
                    b = null;
                }
            }
            else
            {
                b = _renseigneBank(instance, codeBank, contactBank, hostID, nom, partnerID, url, userID, state, certifT, certifD, certifS, certifBankE002, certifBankX002, lastLibelle, countryCode);
            }
            return b;
        }
        private BkEBankEbics _createBankEbics(string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, BkECertificatX509 certifE002, BkECertificatX509 certifX002, BkECertificatX509 certifA005, BkEBankState status, string countryCode)
        {
            BkEBankEbics b = CreateBankEbics();
            // A new bank never has bank-side E002 or X002 certificates or a last label, so these
            // stay null or empty.
            b = _renseigneBank(b, codeBank, contactBank, hostID, nom, partnerID, url, userID, status, certifE002, certifX002, certifA005, null, null, null, countryCode);
            return b;
        }
        private BkECertificatX509 _setCertificatX509Value(BkECertificatX509 cer, System.Guid idBank, string id, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber)
        {
            cer.IdBank = idBank;
            cer.Id = id;
            cer.ExpireDate = expireDate;
            cer.Issuer = issuer;
            cer.NotBeforeDate = notBeforeDate;
            cer.Role = role;
            cer.Store = store;
            cer.SerialNumber = serialNumber;
            return cer;
        }
        private BkECertificatX509 _createCertificatX509(System.Guid idBank, string id, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber)
        {
            BkECertificatX509 cer = CreateCertificatX509();
            cer = _setCertificatX509Value(cer, idBank, id, expireDate, issuer, notBeforeDate, role, store, serialNumber);
            return cer;
        }
        private bool _deleteCertificatX509(System.Guid guid)
        {
            UbiErrorContainer cont = new UbiErrorContainer();
            BkECertificatX509 cert = GetCertificatX509(guid);
            if (cert != null)
            {
                DeleteCertificatX509(cert, cont);
                if (cont.ErrorCount > 0)
                {
                    return false;
                }
            }
            return true;
        }
        private BkEServiceBank _setServiceBankValue(BkEServiceBank ser, BkEBankEbics bank, String cheminFichier, string nomService, string typeService, string typeEbics, bool test, BkETypeSens mode, string mdpCode, bool print, BkETypeFichier typeFichier, bool crlf, bool paramH003)
        {
            ser.BankEbics = bank;
            ser.CheminFichier = cheminFichier;
            ser.NomService = nomService;
            ser.TypeService = typeService;
            ser.Mode = mode;
            ser.TypeEbics = typeEbics;
            ser.Test = test;
            ser.NomMdp = mdpCode;
            ser.PrintAfterTransmis = print;
            ser.IsSupCRLF = crlf;
            ser.ParamOptionH003Enable = paramH003;

            // A null file type keeps whatever type the service already has.
            if (typeFichier != null)
            {
                ser.TypeFichier = typeFichier;
            }
            return ser;
        }
        private void ChangeBankVisuelExpandByLabelImplementation(string label, bool state)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                // A BankVisuel row is created only if none exists for the label. The state
                // argument is never stored, so calling this again for an existing label does
                // nothing.
                if (GetBankVisuels("Label=" + UbiString.Quote(label), "", "").Count == 0)
                {
                    BkEBankVisuel visu = CreateBankVisuel();
                    visu.Label = label;
                    ValidateTransactionScope(scope);
                }
            }
        }
        private bool _deleteSauvegarde(BkESauvegarde save)
        {
            if (save != null)
            {
                save.Delete();
            }
            return true;

        }
        private void _nettoyeHistorique()
        {
            // The purge relies on the ascending order of this index. If that order changes, the
            // early break below would skip old entries or stop the purge too soon.
            UbiList<BkEHistoriqueConnexion> all = GetAllHistoriqueConnexionsByTimeStamp();
            int joursRetenus = EaiPreferences.BankEbicsJournal;
            // A retention of zero or less keeps the whole connection history; nothing is purged.
            if (joursRetenus > 0)
            {
                System.DateTime upDate = System.DateTime.Now.AddDays(-joursRetenus);
                for (int i = 0; i < all.Count; i++)
                {
                    // Dates are compared as "yyyy.MM.dd" strings, so the order is by calendar day
                    // only and the time of day is ignored. The list is sorted by the TimeStamp
                    // index, so the loop stops at the first entry that is newer than the cut-off
                    // day. For example, with joursRetenus = 30 and today 2024.05.31, the cut-off
                    // is 2024.05.01: entries stamped 2024.05.01 or earlier are deleted, and the
                    // first entry stamped 2024.05.02 ends the loop.
                    if (string.Compare((all[i].LastModificationStamp.ToDateTime()).ToString("yyyy.MM.dd"), upDate.ToString("yyyy.MM.dd")) > 0)
                        break;

                    _deleteHistoriqueConnexion(all[i]);
                }
            }
        }
        private bool _deleteHistoriqueConnexion(BkEHistoriqueConnexion his)
        {
            if (his != null)
            {
                his.Delete();
            }
            return true;
        }
        private BkESauvegarde _creeSauvegarde(string nomBanque, string nomFichier, string nomService, string typeFile, UbiTimestamp dateCrea, BkETypeFichier tf, string commentaire)
        {
            int maxSauve = EaiPreferences.BankEbicsSauve;
            // The list is read before the trim and is not reloaded, so the indexes used below
            // refer to the snapshot taken here.
            UbiList<BkESauvegarde> save = GetAllSauvegardesByByDate();
            if (maxSauve > 0)
            {
                if (save.Count > maxSauve)
                {
                    // This trims the oldest backups, in ByDate order, until only maxSauve remain
                    // before the new one is added. For example, with 12 stored and maxSauve = 10,
                    // save[0] and save[1] are deleted, and the new backup brings the total to 11.
                    int nb = save.Count - maxSauve;
                    for (int i = 0; i < nb; i++)
                    {
                        _deleteSauvegarde(save[i]);
                    }
                }
            }
            else
            {
                return null;
            }
            BkESauvegarde sauv = CreateSauvegarde();
            sauv.FileName = nomFichier;
            sauv.NomBanque = nomBanque;
            sauv.NomService = nomService;
            sauv.TimeStamp = dateCrea;
            sauv.TypeFichier = typeFile;
            sauv.BankFichierType = tf;
            sauv.Commentaire = commentaire;

            return sauv;

        }
        private BkETypeFichier _setTypeFichierValue(BkETypeFichier typeFichier, string nomEbics, string nomMdp, string nommage, string tf, string codeBic, string libelle, bool isAller, BkENormeTypeFichierEnum norme)
        {
            typeFichier.LabelEbics = nomEbics;
            typeFichier.Libelle = libelle;
            // LabelCFonb always takes the same value as Libelle; the CFonb lookups depend on this.
            typeFichier.LabelCFonb = libelle;
            typeFichier.NomMdp = nomMdp;
            typeFichier.CodeBic = codeBic;
            typeFichier.Sens = isAller;
            typeFichier.TypeNorme = norme;
            // An empty naming or file type keeps the value already stored, so an update never
            // clears these fields.
            if (!string.IsNullOrEmpty(nommage))
            {
                typeFichier.Nommage = nommage;
            }
            if (!string.IsNullOrEmpty(tf))
            {
                typeFichier.TypeFichier = tf;
            }

            return typeFichier;

        }
        private BkETypeFichier _createTypeFichier(string nomEbics, string nomMdp, string nommage, string tf, string codeBic, string libelle, bool isAller, BkENormeTypeFichierEnum norme)
        {
            BkETypeFichier typeFichier = CreateTypeFichier();
            typeFichier = _setTypeFichierValue(typeFichier, nomEbics, nomMdp, nommage, tf, codeBic, libelle, isAller, norme);
            return typeFichier;
        }
        private BkETypeFichier _updateTypeFichier(BkETypeFichier typeFichier, string nomEbics, string nomMdp, string nommage, string tf, string codeBic, string libelle, bool isAller, BkENormeTypeFichierEnum norme)
        {
            return _setTypeFichierValue(typeFichier, nomEbics, nomMdp, nommage, tf, codeBic, libelle, isAller, norme);

        }
        private BkEParamOptionH003 _setParamOptionH003(System.Guid instance, BkEParamOptionH003 param, string nom, BkETypeParamOptionH003Valeur typeParam, string valeur, BkETypeParamOptionH003Relation typeInstanceExtern, int ordre)
        {
            // Only one of the two external ids is set, chosen by the relation type; the other
            // keeps its previous value.
            if (typeInstanceExtern == BkETypeParamOptionH003Relation.INSTANCE_BANK)
            {
                param.InstanceIdExternBank = instance;
            }
            else
            {
                param.InstanceIdExternService = instance;
            }
            param.Nom = nom;
            param.Ordre = ordre;
            param.Valeur = valeur;
            param.TypeDonnee = typeParam;
            param.TypeInstanceExtern = typeInstanceExtern;
            // Values are always stored directly.
            param.StockageDonnee = BkETypeParamOptionH003Reference.DIRECT;
            return param;

        }
        private BkEParamOptionH003 _createParamOptionH003(System.Guid id, string nom, BkETypeParamOptionH003Valeur typeParam, string valeur, BkETypeParamOptionH003Relation typeInstanceExtern, int ordre)
        {
            BkEParamOptionH003 param = CreateParamOptionH003();
            param = _setParamOptionH003(id, param, nom, typeParam, valeur, typeInstanceExtern, ordre);
            return param;
        }
        private BkEHistoriqueConnexion CreateHistoriqueConnexionImplementation(BkEServiceBank serviceEbics, BkESession session, string commentaire, string fileName, bool isTest, Guid idCmd)
        {
            BkEHistoriqueConnexion his = null;
            try
            {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    // Old history is purged inside the same scope, so the purge and the new entry
                    // are committed or rejected together.
                    _nettoyeHistorique();
                    his = CreateHistoriqueConnexion();
                    if (idCmd != Guid.Empty)
                    {
                        // The command id is set only for a non-empty Guid and only when none is
                        // present yet.
                        if (his.IdCmd == null)
                        {
                            his.IdCmd = idCmd.ToString();
                        }
                    }
                    if (serviceEbics != null)
                    {
                        his.InstanceIdService = serviceEbics.InstanceId;
                        // serviceEbics.BankEbics is read without a null check, so the service must
                        // be linked to a bank. The label reads "<service> / <bank>".
                        his.LibelleConnexion = serviceEbics.NomService + " / " + serviceEbics.BankEbics.Nom;
                        his.NomBanque = serviceEbics.BankEbics.Nom;
                        his.NomService = serviceEbics.NomService;
                        his.OrderId = serviceEbics.BankEbics.OrderID;
                        his.PartnerID = serviceEbics.BankEbics.PartnerID;
                        his.HostID = serviceEbics.BankEbics.HostID;
                        if (serviceEbics.TypeFichier != null)
                        {
                            his.TypeFichier = serviceEbics.TypeFichier.Libelle;
                        }
                        his.Test = isTest;
                        his.FileName = fileName;
                        his.Commentaire = commentaire;
                        if (session != null)
                        {
                            his.InstanceSession = session.InstanceId;
                        }
                    }
                    // Both stamps take the local time. The purge compares LastModificationStamp
                    // against local dates.
                    his.CreationStamp = new UbiTimestamp(System.DateTime.Now);
                    his.LastModificationStamp = new UbiTimestamp(System.DateTime.Now);
                    his.EtatTransfert = BkEEtatTransfert.IDLE;
                    if (!ValidateTransactionScope(scope))
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                UbiLog.Debug(ex);
                return null;
            }
            return his;
        }
        private BkESession CreateSessionImplementation(string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin)
        {
            BkESession se = null;
            try
            {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    se = CreateSession();
                    se.NomSession = nomSession;
                    se.NbTentative = repetition;
                    se.HeureDeb = heureDeb;
                    se.HeureFin = heureFin;
                    if (!ValidateTransactionScope(scope))
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                UbiLog.Debug(ex);
                return null;
            }
            return se;
        }
        private void LoadTypeFichierFromXmlImplementation(byte[] tab)
        {
            BkETypeServiceStandards standards = null;
            try
            {
                using (MemoryStream stream = new MemoryStream(tab))
                {
                    using (XmlTextReader xmlReader = new XmlTextReader(stream))
                    {
                        // DTD processing is prohibited, so a document with a DOCTYPE is rejected
                        // during deserialization.
                        xmlReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;
                        // The XML must use this default namespace, or deserialization fails.
                        System.Xml.Serialization.XmlSerializer mySerializer = new System.Xml.Serialization.XmlSerializer(typeof(BkETypeServiceStandards), "http://sage.com/SagePortal/V3.0/");
                        standards = (BkETypeServiceStandards)mySerializer.Deserialize(xmlReader);
                    }
                }
            }
            catch (Exception t)
            {
                Console.Write(t);
            }


            if (standards != null)
            {
                //mise à jour type de service
                for (int j = standards.ListType.Count, i = 0; i < j; i++)
                {
                    //recherche à jour du type de service 
                    BkETypeServiceStandard s = standards.ListType[i];

                    // Each standard entry is looked up by its EBICS label together with its BIC
                    // code.
                    UbiList<BkETypeFichier> tests = GetTypeFichiers("LabelEbics = " + UbiString.Quote(s.TypeEbics) + " and CodeBic = " + UbiString.Quote(s.CodeBic), null, null);
                    // If a single entry is missing, every standard entry in the file is checked
                    // against a snapshot of all file types, and each one not found is created.
                    // Entries created during this pass are not in the snapshot.
                    if (tests.Count == 0)
                    {
                        tests = GetAllTypeFichiers();
                        int n = tests.Count;
                        //mis à jour ou création d'un nouveau des types de service stantard dans la base de dnées du produit.
                        foreach (BkETypeServiceStandard ss in standards.ListType)
                        {
                            int c = 0;
                            for (c = 0; c < n; c++)
                            {
                                BkETypeFichier fichier = tests[c];
                                if (ss.CodeBic == fichier.CodeBic && ss.TypeEbics == fichier.LabelEbics)
                                {
                                    break;
                                }
                            }
                            if (c == n)
                            {
                                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                                {
                                    // Sens is true only for the exact text "Aller". TypeNorme must
                                    // name a BkENormeTypeFichierEnum member, or Enum.Parse throws
                                    // here, outside the try block.
                                    _createTypeFichier(ss.TypeEbics, ss.TypeMDP, ss.NommageMDP, ss.TypeFichier, ss.CodeBic, ss.TypeLibelle, ss.Sens == "Aller" ? true : false, (BkENormeTypeFichierEnum)Enum.Parse(typeof(BkENormeTypeFichierEnum), ss.TypeNorme));
                                    ValidateTransactionScope(scope);
                                }
                            }
                        }
                    }
                    else
                    {
                        //mis à jour des type de service stantard dans la base de dnées du produit.
                        for (int k = 0; k < tests.Count; k++)
                        {
                            BkETypeFichier fichier = (BkETypeFichier)tests[k];
                            // For existing entries, only the file type is updated, and only on
                            // rows whose NomMdp equals the standard's naming and whose type
                            // differs.
                            if (!string.IsNullOrEmpty(fichier.NomMdp) && fichier.NomMdp == s.NommageMDP && !string.Equals(fichier.TypeFichier, s.TypeFichier))
                            {
                                if (s.TypeFichier != String.Empty || fichier.TypeFichier != null)
                                {
                                    // Inside a caller's transaction, the change joins that
                                    // transaction. Otherwise it gets its own scope.
                                    if (MainManager.IsInTransaction)
                                    {
                                        fichier.TypeFichier = s.TypeFichier;
                                    }
                                    else
                                    {
                                        using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                                        {
                                            fichier.TypeFichier = s.TypeFichier;
                                            ValidateTransactionScope(scope);
                                        }

                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Services of these two types are brought in line with their file type after every
            // load, whether or not the XML could be read.
            updateTypeFichier("REVIRE");
            updateTypeFichier("REOPVI");
        }
        private void updateTypeFichier(String type)
        {
            UbiList<BkEServiceBank> serv = GetServiceBankByServiceByType(type);
            foreach (BkEServiceBank s in serv)
            {
                // s.TypeFichier is read without a null check, so every service of this type must
                // have a file type.
                if (s.TypeEbics != s.TypeFichier.LabelEbics)
                {
                    // The bank's HostID is used as the BIC code when the file type is copied for
                    // that service's EBICS label.
                    UbiList<BkETypeFichier> test = GetTypeFichierByTypeEbicsCFonbBic(s.BankEbics.HostID, s.TypeEbics, s.TypeFichier.Libelle);
                    if (test == null || test.Count == 0)
                    {
                        using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                        {
                            _createTypeFichier(s.TypeEbics, s.TypeFichier.NomMdp, s.TypeFichier.Nommage, s.TypeFichier.TypeFichier, s.BankEbics.HostID, s.TypeFichier.Libelle, s.TypeFichier.Sens, s.TypeFichier.TypeNorme);
                            ValidateTransactionScope(scope);
                        }
                    }
                }
            }
        }
        private BkETypeFichier CreateTypeFichierByCodeByImplementation(string nomEbics, string codeBic, string libelle)
        {
            BkETypeFichier fichier = null;
            // Nothing is created when a file type with the generic 'ZZZZZZZZ' BIC code already
            // exists for this EBICS label.
            if (GetTypeFichiers("LabelEbics = " + UbiString.Quote(nomEbics) + " and CodeBic = 'ZZZZZZZZ'", null, null).Count == 0)
            {
                if (GetTypeFichiers("LabelCFonb= " + UbiString.Quote(libelle) + " and LabelEbics = " + UbiString.Quote(nomEbics) + " and CodeBic = " + UbiString.Quote(codeBic), null, null).Count == 0)
                {
                    // The new type copies its naming, file type, direction and norm from the first
                    // type with the same CFonb label. Without such a model, null is returned.
                    UbiList<BkETypeFichier> listCFonb = GetTypeFichierByLabelCFonb(libelle);
                    if (listCFonb.Count > 0)
                    {
                        UbiList<BkETypeFichier> models = GetTypeFichierByTypeEbicsCFonbBic(codeBic, nomEbics, libelle);
                        if (models.Count == 0)
                        {
                            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                            {
                                fichier = _createTypeFichier(nomEbics, listCFonb[0].NomMdp, listCFonb[0].Nommage, listCFonb[0].TypeFichier, codeBic, libelle, listCFonb[0].Sens, listCFonb[0].TypeNorme);
                                ValidateTransactionScope(scope);
                            }
                        }
                    }
                }
            }

            return fichier;
        }
        private BkEParamOptionH003 CreateParamOptionH003BankImplementation(BkEBankEbics bank, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre)
        {
            BkEParamOptionH003 para = null;
            // Inside a caller's transaction, the parameter joins that transaction and is not
            // committed here. Otherwise it is committed in its own scope, and null is returned on
            // failure.
            if (MainManager.IsInTransaction)
            {
                para = _createParamOptionH003(bank.InstanceId, nomSession, type, valeur, BkETypeParamOptionH003Relation.INSTANCE_BANK, ordre);
            }
            else
            {
                try
                {
                    using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                    {
                        para = _createParamOptionH003(bank.InstanceId, nomSession, type, valeur, BkETypeParamOptionH003Relation.INSTANCE_BANK, ordre);
                        if (!ValidateTransactionScope(scope))
                        {
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    UbiLog.Debug(ex);
                    return null;
                }
            }
            return para;
        }
        private BkEParamOptionH003 CreateParamOptionH003ServiceImplementation(BkEServiceBank serviceEbics, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre)
        {
            BkEParamOptionH003 para = null;
            if (MainManager.IsInTransaction)
            {
                para = _createParamOptionH003(serviceEbics.InstanceId, nomSession, type, valeur, BkETypeParamOptionH003Relation.INSTANCE_SERVICE, ordre);
            }
            else
            {
                try
                {
                    using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                    {
                        para = _createParamOptionH003(serviceEbics.InstanceId, nomSession, type, valeur, BkETypeParamOptionH003Relation.INSTANCE_SERVICE, ordre);
                        if (!ValidateTransactionScope(scope))
                        {
                            return null;
                        }
                    }
                }
                catch (Exception ex)
                {
                    UbiLog.Debug(ex);
                    return null;
                }
            }
            return para;
        }
        private BkESignature _createSignature(BkEHistoriqueConnexion historique, string userId, string fileName, string type, string issuer, string serialNumber, bool realSign, string checksum, BkESignataire signataire)
        {
            BkESignature sign = CreateSignature();
            sign.FileSignature = fileName;
            sign.Type = type;
            sign.UserID = userId;
            sign.Issuer = issuer;
            sign.SerialNumber = serialNumber;
            sign.HistoriqueConnexion = historique;
            sign.IsSignWithRealCertificat = realSign;
            sign.Checksum = checksum;
            if (signataire != null)
            {
                sign.Signataire = signataire;
            }
            // The backup's signature file names are taken from the history's signatures, first and
            // second. The signature created above is reflected here only if the history's
            // collection already contains it.
            if (historique.Sauvegarde != null)
            {
                if (historique.Signature.Count == 2)
                {
                    historique.Sauvegarde.FileNameSignature1 = historique.Signature[0].FileSignature;
                    historique.Sauvegarde.FileNameSignature2 = historique.Signature[1].FileSignature;
                }
                else if (historique.Signature.Count == 1)
                {
                    historique.Sauvegarde.FileNameSignature1 = historique.Signature[0].FileSignature;
                }
            }
            return sign;
        }//_createSignature
        private bool DeleteSignatureImplementation(BkESignature signature)
        {
            bool b = true;
            try
            {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    signature.Delete();
                    if (!ValidateTransactionScope(scope))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return b;
        }
        static private Eai.Shell.Model.SagePortal.ServiceOpCoCodeEnum _convertOpCoCodeToSagePortal(Eai.Shell.Kernel.ServiceOpCoCodeEnum opCoCode)
        {
            // The enum is converted by member name, so both enums must share the same member names
            // or Enum.Parse throws.
            return (Eai.Shell.Model.SagePortal.ServiceOpCoCodeEnum)Enum.Parse(typeof(Eai.Shell.Model.SagePortal.ServiceOpCoCodeEnum), opCoCode.ToString());
        }
        private SagePortalService _getSageService()
        {
            string declUrl = MainManager.EaiMainManager.SharedManager.LoadConnexionConfiguration().DeclarationSageUrl;
            // An invalid configured declaration URL falls back to the default portal URL.
            if (!UbiString.IsValidUrl(declUrl))
            {
                declUrl = MainManager.EaiMainManager.SharedManager.DefaultSagePortalUrl();
            }
            SagePortalService sageService = MainManager.EaiMainManager.SharedManager.GetSageService(declUrl);

            sageService.EnvironmentHeaderValue.NotificationEMail = "";
            sageService.AuthenticationHeaderValue = MainManager.EaiMainManager.SharedManager.GetSageAuthenticationHeader("GetDeclarationAuthorization", null);
            return sageService;
        }
        private BkEBankEbics CreateBankEbicsImplementation(string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, BkECertificatX509 CertifE002, BkECertificatX509 CertifX002, BkECertificatX509 CertifA005, BkEBankState status, string countryCode)
        {
            BkEBankEbics bk = null;
            // Inside a caller's transaction, the bank joins that transaction. Otherwise any
            // exception or rejected commit returns null.
            if (MainManager.IsInTransaction)
            {
                bk = _createBankEbics(codeBank, contactBank, hostID, nom, partnerID, url, userID, CertifE002, CertifX002, CertifA005, status, countryCode);
            }
            else
            {
                try
                {
                    using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                    {
                        bk = _createBankEbics(codeBank, contactBank, hostID, nom, partnerID, url, userID, CertifE002, CertifX002, CertifA005, status, countryCode);
                        if (!ValidateTransactionScope(scope))
                        {
                            return null;
                        }
                    }
                }
                catch
                {
                    return null;
                }
            }
            return bk;
        }
        private bool DeleteBankEbicsImplementation(BkEBankEbics banque)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                // The bank is deleted and committed in its own scope, and the result of the commit
                // is returned.
                banque.Delete();
                return (ValidateTransactionScope(scope));
            }
        }//DeleteBankEbicsImplementation
        private bool DeleteBankEbicsImplementation(IList listBank)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                // All banks are deleted in one scope, so the commit accepts or rejects the
                // deletions together.
                foreach (BkEBankEbics banque in listBank)
                {
                    banque.Delete();
                }
                if (!ValidateTransactionScope(scope))
                    return false;
            }
            return true;
        }//DeleteBankEbicsImplementation
        private BkECertificatX509 CreateCertificatX509Implementation(BkEBankEbics bank, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                BkECertificatX509 cer = this.CreateCertificatX509();
                cer = _setCertificatX509Value(cer, bank.InstanceId, idCertificat, expireDate, issuer, notBeforeDate, role, store, serialNumber);
                if (!ValidateTransactionScope(scope))
                    return null;
                return cer;
            }
        }//CreateCertificatX509Implementation
        private bool DeleteServiceBankImplementation(IList listeService)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                foreach (BkEServiceBank serviceBank in listeService)
                {
                    serviceBank.Delete();
                }
                return ValidateTransactionScope(scope);
            }
        }//DeleteServiceBankImplementation
        private BkEHistoriqueConnexion CreateHistoriqueConnexionImplementation(BkEServiceBank serviceEbics, Nullable<DateTime> debut, Nullable<DateTime> fin, string commentaire, string fileName, bool isTest, Guid idCmd)
        {
            BkEHistoriqueConnexion his = null;
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {

                _nettoyeHistorique();
                his = this.CreateHistoriqueConnexion();
                if (idCmd != Guid.Empty)
                {
                    if (his.IdCmd == null)
                    {
                        his.IdCmd = idCmd.ToString();
                    }
                }
                if (serviceEbics != null)
                {
                    his.InstanceIdService = serviceEbics.InstanceId;
                    his.LibelleConnexion = serviceEbics.NomService + " / " + serviceEbics.BankEbics.Nom;
                    his.NomBanque = serviceEbics.BankEbics.Nom;
                    his.NomService = serviceEbics.NomService;
                    his.OrderId = serviceEbics.BankEbics.OrderID;
                    his.PartnerID = serviceEbics.BankEbics.PartnerID;
                    his.HostID = serviceEbics.BankEbics.HostID;
                    if (serviceEbics.TypeFichier != null)
                    {
                        his.TypeFichier = serviceEbics.TypeFichier.Libelle;
                    }
                    his.Test = isTest;
                    // Unlike the session overload, the file name comes from the service's file
                    // path, and the fileName argument is ignored.
                    his.FileName = serviceEbics.CheminFichier;
                    his.Commentaire = commentaire;
                    // The period bounds are stored only when given.
                    if (debut.HasValue)
                    {
                        his.FromDate = new UbiTimestamp(debut.Value);
                    }
                    if (fin.HasValue)
                    {
                        his.ToDate = new UbiTimestamp(fin.Value);
                    }
                }
                his.CreationStamp = new UbiTimestamp(System.DateTime.Now);
                his.LastModificationStamp = new UbiTimestamp(System.DateTime.Now);
                his.EtatTransfert = BkEEtatTransfert.IDLE;

                // The entry is returned even if the commit was rejected.
                this.ValidateTransactionScope(scope);
            }
            return his;
        }
        private bool DeleteHistoriqueConnexionImplementation(BkEHistoriqueConnexion historique)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                _deleteHistoriqueConnexion(historique);
                ValidateTransactionScope(scope);
            }
            return true;
        }
        private bool DeleteSessionImplementation(BkESession Session)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                Session.Delete();
                ValidateTransactionScope(scope);

            }
            return true;
        }//DeleteSessionImplementation
        private BkESessionService CreateSessionServiceImplementation(BkESession session, BkEServiceBank serviceEbics, int indice)
        {
            BkESessionService ses = null;
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                ses = CreateSessionService();
                ses.Session = session;
                ses.ServiceBank = serviceEbics;
                ses.Indice = indice;
                if (!ValidateTransactionScope(scope))
                {
                    return null;
                }

            }
            return ses;
        }
        private bool DeleteSessionServiceImplementation(BkESessionService SessionService)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                SessionService.Delete();
                return (ValidateTransactionScope(scope));
            }
        }
        private bool DeleteSauvegardeImplementation(BkESauvegarde save)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                save.Delete();
                if (!ValidateTransactionScope(scope))
                {
                    return false;
                }
            }
            return true;
        }
        private bool DeleteParamOptionH003Implementation(BkEParamOptionH003 parametre)
        {
            try
            {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    parametre.Delete();
                    if (!ValidateTransactionScope(scope))
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        private IBkCertificatValue GetCertificatImplementation(string serialNumber, string store)
        {
            return ManageCertificat.GetCertificatValue(serialNumber,store);
        }
        private BkCertificatValueValueCollection GetAllCertificatFromStoreImplementation(BkCertificatValueValueCollection certificates, string store, bool withPrivateKey)
        {
            // The store must be a StoreName member name, for example "My" or "Root"; any other
            // text makes Enum.Parse throw.
            System.Security.Cryptography.X509Certificates.StoreName nomStore = (System.Security.Cryptography.X509Certificates.StoreName)Enum.Parse(typeof(System.Security.Cryptography.X509Certificates.StoreName), store);
            // withPrivateKey is not passed on; the constant true is always used.
            return ManageCertificat.GetX509Stores(certificates, nomStore, true);
        }
        private IBkCertificatValue CreateX509CertificatFromBinaryImplementation(byte[] certificat, string store)
        {
            return ManageCertificat.CreateX509CertificatFromBinary(certificat, store);
        }
        private bool ImplementEbicsContextChangeKeyImplementation(BkEBankEbics bank, IBkCertificatValue certValueA, IBkCertificatValue certValueE, IBkCertificatValue certValueX, ref string returnLabel)
        {
            return ImplementObjectEbics.ImplementEbicsContextChangeKey(bank, (BkCertificatValue)certValueA, (BkCertificatValue)certValueE, (BkCertificatValue)certValueX, ref returnLabel);
        }
        private bool ReceiveEbicsOrderImplementation(BkEBankEbics bank, string orderType, string file, string typeFile, DateTime debut, DateTime fin)
        {
            return (ImplementObjectEbics.ReceiveEbicsOrder(bank, orderType, file, typeFile, debut, fin));
        }
        private bool FindCustomerDataFromBankImplementation(BkEBankEbics bank, string type, string fileName)
        {
            // Customer data can be fetched only from a bank whose key exchange is COMPLETE; any
            // other state returns false without contacting the bank.
            if (bank.StatusBank != BkEBankState.COMPLETE)
                return false;
            // The order counter is increased before the context is built, so each download uses a
            // new OrderID even if the transfer fails.
            bank.IncrementBankOrder();
            IEbicsContext ec = ImplementObjectEbics.ImplementEbicsContextTransfertOrder(bank, null, false, bank.OrderID, bank.CountryCode, RoleEbics.TransfertReception);

            // An empty ResultCode means the context was built; any other code returns false
            // without touching the target file.
            if (string.IsNullOrEmpty(ec.ResultCode))
            {
                ec.OrderType = type;
                // Any earlier file at this path is removed, and FileMode.Create below also
                // truncates it, so a partial earlier download never remains.
                if (System.IO.File.Exists(fileName))
                {
                    System.IO.File.Delete(fileName);
                }
                using (FileStream f = new FileStream(fileName, FileMode.Create))
                {
                    ImplementObjectEbics.InstanceEbicsProtocol.GetFile(ec, f);
                    f.Close();
                    f.Dispose();
                }
                // Only these two result codes count as success. The file written above is kept
                // even when the code is different.
                if (ec.ResultCode == "000000" || ec.ResultCode == "011000")
                {
                    return true;
                }
            }
            return false;
        }
        
        private bool TransmitEbicsOrderImplementation(BkEBankEbics bank, string order, String fileName, string orderAttribut)
        {
            return (ImplementObjectEbics.TransmitEbicsOrder(bank, order, fileName, orderAttribut));
        }
        private bool CheckCertificatNameImplementation(string name)
        {
            // The match is on the end of the Issuer string, so "CN=name" at the end of a longer
            // distinguished name also counts.
            string nameCertificat = "CN=" + name;
            bool certificatExist = false;
            using (System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store("My"))
            {
                store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
                try
                {
                    System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator x509Enum = store.Certificates.GetEnumerator();
                    while (x509Enum.MoveNext())
                    {
                        if (x509Enum.Current.Issuer.EndsWith(nameCertificat))
                        {
                            certificatExist = true;
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    UbiLog.Exception(ex);
                }
                // The store is closed whether the scan found a match or failed.
                store.Close();
            }
            return certificatExist;



        }
        private IBkCertificatValue CreateAndRecordCertificatImplementation(string nom, string organisation, CertificateUsage usage, ref string erreur)
        {
            erreur = "";
            ICertificate serviceCertificat = ImplementObjetX509Certificat.NewEbicsContext();
            serviceCertificat.Algorithm = SignatureAlgorithm.RSA;
            serviceCertificat.City = "City";
            serviceCertificat.CertificateUsage = usage;
            serviceCertificat.CommonName = nom;
            serviceCertificat.Country = "FRANCE";
            serviceCertificat.EmailAddress = "EmailAddress@moi.moi";
            serviceCertificat.KeyUsage = KeyUsage.DigitalSignature;
            serviceCertificat.Organization = organisation;
            serviceCertificat.OrganizationUnit = organisation;
            // A random 16-byte password protects the generated certificate. It is only needed for
            // the import just below and is not kept anywhere.
            byte[] passwordBytes = new byte[16];
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(passwordBytes);
            }
            // Base64 of 16 bytes is a 24-character string ending in "==".
            string password = Convert.ToBase64String(passwordBytes);
            serviceCertificat.Password = password;
            serviceCertificat.RSAKeySize = 2048;
            serviceCertificat.State = "FRANCE";
            serviceCertificat.CreateCertificate();

            System.Security.Cryptography.X509Certificates.X509Certificate2 cServ = new System.Security.Cryptography.X509Certificates.X509Certificate2();
            try
            {
                // PersistKeySet keeps the private key after this object is released, and
                // Exportable lets the key be exported later. If the import fails, the message goes
                // into erreur and the method goes on with an empty certificate object.
                cServ = new System.Security.Cryptography.X509Certificates.X509Certificate2(serviceCertificat.Result, password, System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.Exportable | System.Security.Cryptography.X509Certificates.X509KeyStorageFlags.PersistKeySet);
            }
            catch (Exception eQ)
            {
                erreur = eQ.Message;
                // The exception is also logged, so the cause is kept even after erreur is
                // overwritten.
                UbiLog.Exception(eQ);
            }
            System.Security.Cryptography.X509Certificates.X509Store store = new System.Security.Cryptography.X509Certificates.X509Store("My");
            store.Open(System.Security.Cryptography.X509Certificates.OpenFlags.ReadWrite);
            store.Add(cServ);
            // The serial number is used to find the certificate again in the store, so that the
            // value returned is built from the stored copy's raw data.
            string SerialNumber = cServ.SerialNumber;

            BkCertificatValue cv = null;
           {
                System.Security.Cryptography.X509Certificates.X509Certificate2Enumerator x509Enum = store.Certificates.GetEnumerator();
                while (x509Enum.MoveNext())
                {
                    System.Security.Cryptography.X509Certificates.X509Certificate2 certificat = x509Enum.Current;
                    if (string.Equals(certificat.SerialNumber, SerialNumber, StringComparison.InvariantCulture))
                    {
                        // The loop does not stop at the first match, so if several certificates
                        // share the serial number, the last one wins. If none matches, null is
                        // returned.
                        cv = new BkCertificatValue("My", certificat.RawData);
                    }
                }
                store.Close();

                return cv;
            }

        }
        private bool ImplementEbicsContextInitialisationImplementation(BkEBankEbics bank, string[] orderIds, byte[] pkcs7, ref bool chain, ref string labelError)
        {
            // The out values are reset first so that every path, including the early failure
            // return, gives the caller a defined chain flag and label.
            chain = false;
            IEbicsContext ec = null;
            labelError = "";
            try
            {
                // Banks flagged SignatureExterne start in the Initialisation role; all other banks
                // use the Standard role.
                ec = ImplementObjectEbics.ImplementEbicsContextInitialisation(bank, orderIds, (bank.SignatureExterne ? RoleEbics.Initialisation : RoleEbics.Standard));
                
                // The pkcs7 passed by the caller is used only when the context built from the bank
                // has no user signature certificate of its own.
                if (ec.UserSignatureCertificate == null)
                {
                    ec.UserSignatureCertificate = pkcs7;
                }
                // RsaKey and X509ServerCertificat are opposites. The Standard branch below writes
                // them back inverted through SetOrderIdBank, which keeps the two in step.
                if (bank.RsaKey == true)
                {
                    ec.X509ServerCertificat = false;
                }
                else
                {
                    ec.X509ServerCertificat = true;
                }
                if (ec.ProxyUrl.Contains("https://"))
                {
                    ec.ProxyUrl = ec.ProxyUrl.Replace("https://", "");
                }
                if (ec.ProxyUrl.Contains("http://"))
                {
                    ec.ProxyUrl = ec.ProxyUrl.Replace("http://", "");
                }
                ImplementObjectEbics.InstanceEbicsProtocol.ValidateContract(ec);
            }
            catch (Exception ex)
            {
                labelError = ex.Message;
                return false;
            }

            BkEBankState etat = bank.StatusBank;
            BkCertificatValue Bank_E002 = null;
            BkCertificatValue Bank_X002 = null;
            BkECertificatX509 A005 = null;
            BkECertificatX509 E002 = null;

            // From here on the method always returns true, whatever the protocol status. The
            // protocol result is reported only through labelError and the state stored on the
            // bank.
            labelError = ec.ResultCode + " " + ec.ResultLabel;
            // The state is read before the switch so that a bank already COMPLETE is not moved
            // back by the Ini, Hia or Hpb branches: etat starts as that state, which is written
            // back unchanged.
            BkEBankState etat_origine=bank.StatusBank;
            switch (ec.Status)
            {
                case EbicsStatusEnum.Ini:
                    if (etat_origine != BkEBankState.COMPLETE)
                    {
                        etat = BkEBankState.RIEN;
                    }
                    // Each step records one more order id: Ini uses orderIds[0], Hia uses [0..1],
                    // and Hpb and Standard use [0..2]. The array must be long enough for the step
                    // that is reached, or indexing throws outside the try block.
                    bank.SetOrderIdBank(orderIds[0],null,null,null,"",bank.RsaKey,null,null,bank.CountryCode,bank.UseSSL3);
                    break;
                case EbicsStatusEnum.Hia:
                    if (etat_origine != BkEBankState.COMPLETE)
                    {
                        etat = BkEBankState.DEUX_PASSE;
                    }
                    bank.SetOrderIdBank(orderIds[0], orderIds[1], null, null, "", bank.RsaKey, ec.TimeStamp, null, bank.CountryCode, bank.UseSSL3);
                    break;
                case EbicsStatusEnum.Hpb:
                    if (etat_origine != BkEBankState.COMPLETE)
                    {
                        etat = BkEBankState.TROIS_PASSE;
                    }
                    bank.SetOrderIdBank(orderIds[0], orderIds[1], orderIds[2], null, "", bank.RsaKey, ec.TimeStamp, ec.TimeStamp,bank.CountryCode,bank.UseSSL3);
                    break;
                case EbicsStatusEnum.Standard:
                    // Only the Standard status sets chain, which tells the caller that the key
                    // exchange has finished.
                    chain = true;
                    etat = BkEBankState.COMPLETE;
                    // When the server sends X.509 certificates, they are imported and recorded as
                    // DISTANT certificates on the bank. Otherwise the raw bytes are written to
                    // files under CommonFolder, named after the HostID.
                    if (ec.X509ServerCertificat)
                    {
                        Bank_E002 = ManageCertificat.CreateX509CertificatFromBinary(ec.ServerEncryptionCertificate, "BankE002");
                        Bank_X002 = ManageCertificat.CreateX509CertificatFromBinary(ec.ServerAuthenticationCertificate, "BankX002");
                        // The serial number stands in for the issuer when the certificate has no
                        // issuer text.
                        string iss = (string.IsNullOrEmpty(Bank_E002.Issuer) ? Bank_E002.SerialNumber : Bank_E002.Issuer);
                        E002 = CreateCertificatX509(bank, Bank_E002.Handle, new UbiDate(Bank_E002.NotAfter), iss, new UbiDate(Bank_E002.NotBefore), BkETypeCertificat.DISTANT, "BankE002", Bank_E002.SerialNumber);
                        iss = (string.IsNullOrEmpty(Bank_X002.Issuer) ? Bank_X002.SerialNumber : Bank_X002.Issuer);
                        // The bank's X002 certificate is stored in the A005 variable. It is then
                        // passed as the certifBankX002 argument of UpdateBankData.
                        A005 = CreateCertificatX509(bank, Bank_X002.Handle, new UbiDate(Bank_X002.NotAfter), iss, new UbiDate(Bank_X002.NotBefore), BkETypeCertificat.DISTANT, "BankX002", Bank_X002.SerialNumber);
                    }
                    else
                    {
                        // FileMode.Create overwrites any earlier file for the same HostID. The
                        // Banques\Certificat folder must already exist, or this throws outside the
                        // try block.
                        using (FileStream stream = new FileStream(Eai.Shell.Bizlog.Main.EaiPreferences.CommonFolder + "\\Banques\\Certificat\\"+bank.HostID+"_E002.bin", FileMode.Create))
                        {
                            Console.WriteLine(System.Text.Encoding.UTF8.GetString(ec.ServerEncryptionCertificate));
                            stream.Write(ec.ServerEncryptionCertificate, 0, ec.ServerEncryptionCertificate.Length);
                            stream.Close();
                        }
                        using (FileStream stream = new FileStream(Eai.Shell.Bizlog.Main.EaiPreferences.CommonFolder + "\\Banques\\Certificat\\"+bank.HostID+"_X002.bin", FileMode.Create))
                        {
                            stream.Write(ec.ServerAuthenticationCertificate, 0, ec.ServerAuthenticationCertificate.Length);
                            stream.Close();
                        }
                    }
                    bank.SetOrderIdBank(orderIds[0], orderIds[1], orderIds[2], null, "", !ec.X509ServerCertificat, ec.TimeStamp, ec.TimeStamp, bank.CountryCode, bank.UseSSL3);
                    break;
            }
            // The final label reads "<state> : <result code> <result label>", for example
            // "TROIS_PASSE : 000000 OK".
            labelError = etat + " : " + labelError;
            // All existing bank fields are passed back unchanged; only the state, the two bank
            // certificates and the last label are new.
            return bank.UpdateBankData(bank.CodeBank, bank.ContactBank, bank.HostID, bank.Nom, bank.PartnerID, bank.UrlBank, bank.UserID, etat, bank.CertificatX509_E002, bank.CertificatX509_X002, bank.CertificatX509_A005, E002, A005, labelError,bank.CountryCode) != null;
        }
        private bool CreateSauvegardeImplementation(BkEHistoriqueConnexion historique)
        {
            return true;
        }
        private void DeleteBankSignataireImplementation(BkEBankEbicsToSignataireLink lien)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                lien.Delete();
                ValidateTransactionScope(scope);
            }
        }
        private void DeleteSignataireImplementation(BkESignataire signature)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                signature.Delete();
                ValidateTransactionScope(scope);

            }
        }
        private BkEBankEbicsToSignataireLink CreateBankSignataireImplementation(BkEBankEbics bank, BkESignataire signataire, string UserID, BkEBankState state, string orderINI, string orderHIA, string orderHPB, string orderTransfert, BkECertificatX509 certX002, BkECertificatX509 certE002)
        {
            BkEBankEbicsToSignataireLink lien = null;

                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    lien = CreateBankEbicsToSignataireLink();

                    lien.UserID = UserID;
                    lien.StatusSignataire = BkEBankState.RIEN;
                    lien.SourceBankEbicsInstanceId = bank.InstanceId;
                    lien.TargetSignataireInstanceId = signataire.InstanceId;
                    lien.OrderINI = orderINI;
                    lien.OrderHIA = orderHIA;
                    lien.OrderHPB = orderHPB;
                    lien.OrderTransfert = orderTransfert;
                    ValidateTransactionScope(scope);
                }
            return lien;
        }
        private BkESignataire CreateSignataireImplementation(string NomUtilisateur, string CN, string SN, string Expire, string OrganismeCertificateur, string certificatFile)
        {
            BkESignataire sign=null;
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                sign = CreateSignataire();
                sign.Utilisateur = NomUtilisateur;
                sign.SerialNumberCert = SN;
                sign.Label = CN;
                // Expire is parsed with the current culture; text that does not parse throws.
                sign.DateExpiration = new UbiTimestamp(DateTime.Parse(Expire));
                sign.OrganismeCertificateur = OrganismeCertificateur;
                sign.CertificatA005File = certificatFile;
                // A signer counts as having a real certificate when its CN differs from the
                // issuing authority. When they are equal, the flag keeps its default value.
                if (!CN.Equals(OrganismeCertificateur))
                {
                    sign.IsRealCertificat = true;
                }
                ValidateTransactionScope(scope);
            }
            return sign;
        }
        private bool ImplementEbicsContextInitialisationSignataireImplementation(BkEBankEbicsToSignataireLink bankSignataire, byte[] pkcs7, ref string labelErreur)
        {
            IEbicsContext ec = null;
            labelErreur = "";
            BkEBankEbics bank = bankSignataire.LinkToBankEbics;
            
            try
            {
                // Signers holding a real certificate start in the Initialisation role; the others
                // use the Standard role.
                ec = ImplementObjectEbics.ImplementEbicsContextInitialisationSignataire(bankSignataire, null, (bankSignataire.LinkToSignataire.IsRealCertificat ? RoleEbics.Initialisation : RoleEbics.Standard));
                
                if (ec.UserSignatureCertificate == null)
                {
                    ec.UserSignatureCertificate = pkcs7;
                }
                ImplementObjectEbics.InstanceEbicsProtocol.ValidateContract(ec);
                // This label is replaced just below by the code plus label text, so it only
                // matters if that line is never reached.
                labelErreur = ec.ResultLabel;
            }
            catch (Exception ex)
            {
                labelErreur = ex.Message;
                return false;
            }

            BkEBankState state = bankSignataire.StatusSignataire;
            BkCertificatValue Bank_E002 = null;
            BkCertificatValue Bank_X002 = null;
            BkECertificatX509 A005 = null;
            BkECertificatX509 E002 = null;

            labelErreur = ec.ResultCode + " " + ec.ResultLabel;
            switch (ec.Status)
            {
                case EbicsStatusEnum.Ini:
                    // As for the bank, a link that is already COMPLETE is not moved back by an
                    // earlier protocol step: state starts as the link's state, which is written
                    // back unchanged.
                    if (bankSignataire.StatusSignataire != BkEBankState.COMPLETE)
                    {
                        state = BkEBankState.RIEN;
                    }
                    break;
                case EbicsStatusEnum.Hia:
                    if (bankSignataire.StatusSignataire != BkEBankState.COMPLETE)
                    {
                        state = BkEBankState.DEUX_PASSE;
                    }
                    break;
                case EbicsStatusEnum.Hpb:
                    if (bankSignataire.StatusSignataire != BkEBankState.COMPLETE)
                    {
                        state = BkEBankState.TROIS_PASSE;
                    }
                    break;
                case EbicsStatusEnum.Standard:
                    state = BkEBankState.COMPLETE;
                    if (ec.X509ServerCertificat)
                    {
                        Bank_E002 = ManageCertificat.CreateX509CertificatFromBinary(ec.ServerEncryptionCertificate, "BankE002");
                        Bank_X002 = ManageCertificat.CreateX509CertificatFromBinary(ec.ServerAuthenticationCertificate, "BankX002");
                        string iss = (string.IsNullOrEmpty(Bank_E002.Issuer) ? Bank_E002.SerialNumber : Bank_E002.Issuer);
                        // Both bank certificates are attached to the bank behind the link, not to
                        // the signer.
                        E002 = CreateCertificatX509(bank, Bank_E002.Handle, new UbiDate(Bank_E002.NotAfter), iss, new UbiDate(Bank_E002.NotBefore), BkETypeCertificat.DISTANT, "BankE002", Bank_E002.SerialNumber);
                        iss = (string.IsNullOrEmpty(Bank_X002.Issuer) ? Bank_X002.SerialNumber : Bank_X002.Issuer);
                        A005 = CreateCertificatX509(bankSignataire.LinkToBankEbics, Bank_X002.Handle, new UbiDate(Bank_X002.NotAfter), iss, new UbiDate(Bank_X002.NotBefore), BkETypeCertificat.DISTANT, "BankX002", Bank_X002.SerialNumber);
                    }
                    else
                    {
                        using (FileStream stream = new FileStream(Eai.Shell.Bizlog.Main.EaiPreferences.CommonFolder + "\\Banques\\Certificat\\" + bank.HostID + "_E002.bin", FileMode.Create))
                        {
                            Console.WriteLine(System.Text.Encoding.UTF8.GetString(ec.ServerEncryptionCertificate));
                            stream.Write(ec.ServerEncryptionCertificate, 0, ec.ServerEncryptionCertificate.Length);
                            stream.Close();
                        }
                        using (FileStream stream = new FileStream(Eai.Shell.Bizlog.Main.EaiPreferences.CommonFolder + "\\Banques\\Certificat\\" + bank.HostID + "_X002.bin", FileMode.Create))
                        {
                            stream.Write(ec.ServerAuthenticationCertificate, 0, ec.ServerAuthenticationCertificate.Length);
                            stream.Close();
                        }
                    }
                    break;
            }
            // The link status is changed first, with its order ids unchanged. The same state and
            // label are then written on the linked bank.
            bankSignataire.ChangeStatus(state, bankSignataire.OrderINI, bankSignataire.OrderHIA, bankSignataire.OrderHPB, bankSignataire.OrderTransfert);
            labelErreur = state + " : " + labelErreur;
            return bank.UpdateBankData(bank.CodeBank, bank.ContactBank, bank.HostID, bank.Nom, bank.PartnerID, bank.UrlBank, bank.UserID, state, bank.CertificatX509_E002, bank.CertificatX509_X002, bank.CertificatX509_A005, E002, A005, labelErreur,bank.CountryCode) != null;
        }
        private BkERegleDeSignature CreateServiceSignataireImplementation(BkESignataire signataire, BkEServiceBank serviceBank)
        {
            BkERegleDeSignature regle = null;
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                regle = CreateRegleDeSignature();
                regle.IdService = serviceBank.InstanceId;
                regle.IdSignataire1 = signataire.InstanceId;
                // A new rule always has one signer; the second signer is left empty.
                regle.IdSignataire2 = System.Guid.Empty;
                ValidateTransactionScope(scope);
            }
            return regle;
        }
        private void DeleteServiceSignataireImplementation(BkERegleDeSignature signataire)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                signataire.Delete();
                ValidateTransactionScope(scope);
            }
        }
        private BkESignature CreateSignatureImplementation(BkEHistoriqueConnexion historique, string uerId, string fileName, string type, string issuer, string serialNumber, bool IsRealCertificat, string checksum, BkESignataire signataire)
        {
            BkESignature sig = null;
            // A null history returns null without opening a transaction.
            if (historique == null)
            {
                return null;
            }
            try
            {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {

                    sig = _createSignature(historique, uerId, fileName, type, issuer, serialNumber, IsRealCertificat, checksum, signataire);

                    if (!ValidateTransactionScope(scope))
                    {
                        return null;
                    }
                }
            }
            catch (Exception ex)
            {
                UbiLog.Exception(ex);
                return null;
            }
            return sig;
        }
		#endregion
	}
}
