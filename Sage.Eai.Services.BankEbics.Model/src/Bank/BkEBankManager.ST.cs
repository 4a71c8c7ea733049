using System;
using System.Collections;
using Sage.X509;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Model.Main;

namespace Eai.Services.BankEbics.Model.Bank
{
	/// <summary>
	/// The bank manager: queries, creations and the banking jobs (banks, services, sessions, certificates, key
	/// initialisation, transfers, signatures).
	/// </summary>
	public interface IBkEBankManager : UbiManager
	{
		IBkEMainManager MainManager { get; }
		IBkETransmission Transmission { get; }
		UbiList<BkEBankEbics> GetAllBankEbics();
		UbiList<BkEBankEbics> GetAllBankEbics(SbfQueryContext queryContext);
		BkEBankEbics GetBankEbics(Guid instanceId);
		UbiList<BkEBankEbics> GetBankEbics(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkEBankEbics> GetBankEbics(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteBankEbics(BkEBankEbics bankEbics, UbiErrorContainer errorContainer);
		BkEBankEbics GetBankEbicsByBankName(string nom);
		UbiList<BkEServiceBank> GetAllServiceBanks();
		UbiList<BkEServiceBank> GetAllServiceBanks(SbfQueryContext queryContext);
		BkEServiceBank GetServiceBank(Guid instanceId);
		UbiList<BkEServiceBank> GetServiceBanks(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkEServiceBank> GetServiceBanks(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteServiceBank(BkEServiceBank serviceBank, UbiErrorContainer errorContainer);
		UbiList<BkEServiceBank> GetServiceBankByLienBanque(Guid identifiantBanque);
		UbiList<BkEServiceBank> GetServiceBankByLienBanque(SbfQueryContext queryContext, Guid identifiantBanque);
		UbiList<BkEServiceBank> GetServiceBankByServiceByType(string nomMdp);
		UbiList<BkEServiceBank> GetServiceBankByServiceByType(SbfQueryContext queryContext, string nomMdp);
		UbiList<BkEServiceBank> GetServiceBankByServiceByFile(string cheminFichier);
		UbiList<BkEServiceBank> GetServiceBankByServiceByFile(SbfQueryContext queryContext, string cheminFichier);
		UbiList<BkECertificatX509> GetAllCertificatX509s();
		UbiList<BkECertificatX509> GetAllCertificatX509s(SbfQueryContext queryContext);
		BkECertificatX509 GetCertificatX509(Guid instanceId);
		UbiList<BkECertificatX509> GetCertificatX509s(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkECertificatX509> GetCertificatX509s(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteCertificatX509(BkECertificatX509 certificatX509, UbiErrorContainer errorContainer);
		BkECertificatX509 GetCertificatX509ByrelationBank(Guid instanceId, Guid idBank);
		UbiList<BkEHistoriqueConnexion> GetAllHistoriqueConnexions();
		UbiList<BkEHistoriqueConnexion> GetAllHistoriqueConnexions(SbfQueryContext queryContext);
		BkEHistoriqueConnexion GetHistoriqueConnexion(Guid instanceId);
		UbiList<BkEHistoriqueConnexion> GetHistoriqueConnexions(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkEHistoriqueConnexion> GetHistoriqueConnexions(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteHistoriqueConnexion(BkEHistoriqueConnexion historiqueConnexion, UbiErrorContainer errorContainer);
		UbiList<BkEHistoriqueConnexion> GetAllHistoriqueConnexionsByTimeStamp();
		UbiList<BkEHistoriqueConnexion> GetAllHistoriqueConnexionsByTimeStamp(SbfQueryContext queryContext);
		UbiList<BkEHistoriqueConnexion> GetHistoriqueConnexionByHistoriqueByCmd(string idCmd);
		UbiList<BkEHistoriqueConnexion> GetHistoriqueConnexionByHistoriqueByCmd(SbfQueryContext queryContext, string idCmd);
		UbiList<BkESession> GetAllSessions();
		UbiList<BkESession> GetAllSessions(SbfQueryContext queryContext);
		BkESession GetSession(Guid instanceId);
		UbiList<BkESession> GetSessions(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkESession> GetSessions(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteSession(BkESession session, UbiErrorContainer errorContainer);
		UbiList<BkESessionService> GetAllSessionServices();
		UbiList<BkESessionService> GetAllSessionServices(SbfQueryContext queryContext);
		BkESessionService GetSessionService(Guid instanceId);
		UbiList<BkESessionService> GetSessionServices(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkESessionService> GetSessionServices(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteSessionService(BkESessionService sessionService, UbiErrorContainer errorContainer);
		UbiList<BkESessionService> GetSessionServiceByGetByIndexSessionServiceService(Guid instanceService);
		UbiList<BkESessionService> GetSessionServiceByGetByIndexSessionServiceService(SbfQueryContext queryContext, Guid instanceService);
		UbiList<BkETypeFichier> GetAllTypeFichiers();
		UbiList<BkETypeFichier> GetAllTypeFichiers(SbfQueryContext queryContext);
		BkETypeFichier GetTypeFichier(Guid instanceId);
		UbiList<BkETypeFichier> GetTypeFichiers(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkETypeFichier> GetTypeFichiers(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteTypeFichier(BkETypeFichier typeFichier, UbiErrorContainer errorContainer);
		UbiList<BkETypeFichier> GetTypeFichierByTypeByCodeBic(string codeBic);
		UbiList<BkETypeFichier> GetTypeFichierByTypeByCodeBic(SbfQueryContext queryContext, string codeBic);
		UbiList<BkETypeFichier> GetTypeFichierByLabelEbics(string labelEbics);
		UbiList<BkETypeFichier> GetTypeFichierByLabelEbics(SbfQueryContext queryContext, string labelEbics);
		UbiList<BkETypeFichier> GetTypeFichierByLabelCFonb(string labelCFonb);
		UbiList<BkETypeFichier> GetTypeFichierByLabelCFonb(SbfQueryContext queryContext, string labelCFonb);
		UbiList<BkETypeFichier> GetTypeFichierByTypeEbicsCFonbBic(string codeBic, string labelEbics, string labelCFonb);
		UbiList<BkETypeFichier> GetTypeFichierByTypeEbicsCFonbBic(SbfQueryContext queryContext, string codeBic, string labelEbics, string labelCFonb);
		UbiList<BkETypeFichier> GetTypeFichierByTypeFichierParNorme(BkENormeTypeFichierEnum typeNorme);
		UbiList<BkETypeFichier> GetTypeFichierByTypeFichierParNorme(SbfQueryContext queryContext, BkENormeTypeFichierEnum typeNorme);
		UbiList<BkEBankVisuel> GetAllBankVisuels();
		UbiList<BkEBankVisuel> GetAllBankVisuels(SbfQueryContext queryContext);
		BkEBankVisuel GetBankVisuel(Guid instanceId);
		UbiList<BkEBankVisuel> GetBankVisuels(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkEBankVisuel> GetBankVisuels(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteBankVisuel(BkEBankVisuel bankVisuel, UbiErrorContainer errorContainer);
		UbiList<BkESauvegarde> GetAllSauvegardes();
		UbiList<BkESauvegarde> GetAllSauvegardes(SbfQueryContext queryContext);
		BkESauvegarde GetSauvegarde(Guid instanceId);
		UbiList<BkESauvegarde> GetSauvegardes(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkESauvegarde> GetSauvegardes(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteSauvegarde(BkESauvegarde sauvegarde, UbiErrorContainer errorContainer);
		UbiList<BkESauvegarde> GetAllSauvegardesByByDate();
		UbiList<BkESauvegarde> GetAllSauvegardesByByDate(SbfQueryContext queryContext);
		BkEBanckConfiguration BanckConfiguration { get; }
		UbiList<BkEParamOptionH003> GetAllParamOptionH003s();
		UbiList<BkEParamOptionH003> GetAllParamOptionH003s(SbfQueryContext queryContext);
		BkEParamOptionH003 GetParamOptionH003(Guid instanceId);
		UbiList<BkEParamOptionH003> GetParamOptionH003s(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkEParamOptionH003> GetParamOptionH003s(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteParamOptionH003(BkEParamOptionH003 paramOptionH003, UbiErrorContainer errorContainer);
		UbiList<BkEParamOptionH003> GetParamOptionH003ByParamH003VersBank(Guid? instanceIdExternBank);
		UbiList<BkEParamOptionH003> GetParamOptionH003ByParamH003VersBank(SbfQueryContext queryContext, Guid? instanceIdExternBank);
		UbiList<BkEParamOptionH003> GetParamOptionH003ByParamH003VersService(Guid? instanceIdExternService);
		UbiList<BkEParamOptionH003> GetParamOptionH003ByParamH003VersService(SbfQueryContext queryContext, Guid? instanceIdExternService);
		UbiList<BkESignature> GetAllSignatures();
		UbiList<BkESignature> GetAllSignatures(SbfQueryContext queryContext);
		BkESignature GetSignature(Guid instanceId);
		UbiList<BkESignature> GetSignatures(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkESignature> GetSignatures(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteSignature(BkESignature signature, UbiErrorContainer errorContainer);
		UbiList<BkESignataire> GetAllSignataires();
		UbiList<BkESignataire> GetAllSignataires(SbfQueryContext queryContext);
		BkESignataire GetSignataire(Guid instanceId);
		UbiList<BkESignataire> GetSignataires(string suchThat, string distinctOn, string sortedBy);
		UbiList<BkESignataire> GetSignataires(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteSignataire(BkESignataire signataire, UbiErrorContainer errorContainer);
		BkESignataire GetSignataireBySignataireBySerialNumber(string serialNumberCert);
		BkESignataire GetSignataireBySignataireName(string utilisateur);
		BkEBankEbicsToSignataireLink GetBankEbicsToSignataireLink(Guid instanceId);
		UbiList<BkEBankEbicsToSignataireLink> GetAllBankEbicsToSignataireLinks();
		UbiList<BkEBankEbicsToSignataireLink> GetAllBankEbicsToSignataireLinks(SbfQueryContext queryContext);
		UbiList<BkERegleDeSignature> GetAllRegleDeSignatures();
		UbiList<BkERegleDeSignature> GetAllRegleDeSignatures(SbfQueryContext queryContext);
		BkERegleDeSignature GetRegleDeSignature(Guid instanceId);
		bool DeleteRegleDeSignature(BkERegleDeSignature regleDeSignature, UbiErrorContainer errorContainer);
		BkEBankEbics CreateBankEbics();
		BkEServiceBank CreateServiceBank();
		BkECertificatX509 CreateCertificatX509();
		BkEHistoriqueConnexion CreateHistoriqueConnexion();
		BkESession CreateSession();
		BkESessionService CreateSessionService();
		BkETypeFichier CreateTypeFichier();
		BkEBankVisuel CreateBankVisuel();
		BkESauvegarde CreateSauvegarde();
		BkEBanckConfiguration CreateBanckConfiguration();
		BkEParamOptionH003 CreateParamOptionH003();
		BkESignature CreateSignature();
		BkESignataire CreateSignataire();
		BkEBankEbicsToSignataireLink CreateBankEbicsToSignataireLink();
		BkERegleDeSignature CreateRegleDeSignature();
		BkEBankEbics CreateBankEbics(string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, BkECertificatX509 CertifE002, BkECertificatX509 CertifX002, BkECertificatX509 CertifA005, BkEBankState status, string countryCode);
		bool DeleteBankEbics(BkEBankEbics banque);
		bool DeleteBankEbics(IList listBank);
		BkECertificatX509 CreateCertificatX509(BkEBankEbics bank, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber);
		bool DeleteServiceBank(IList listeService);
		BkEHistoriqueConnexion CreateHistoriqueConnexion(BkEServiceBank serviceEbics, DateTime? debut, DateTime? fin, string commentaire, string fileName, bool isTest, Guid idCmd);
		BkEHistoriqueConnexion CreateHistoriqueConnexion(BkEServiceBank serviceEbics, BkESession session, string commentaire, string fileName, bool isTest, Guid idCmd);
		bool DeleteHistoriqueConnexion(BkEHistoriqueConnexion historique);
		BkESession CreateSession(string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin);
		bool DeleteSession(BkESession Session);
		BkESessionService CreateSessionService(BkESession session, BkEServiceBank serviceEbics, int indice);
		bool DeleteSessionService(BkESessionService SessionService);
		void ChangeBankVisuelExpandByLabel(string label, bool state);
		BkETypeFichier CreateTypeFichierByCodeBy(string nomEbics, string codeBic, string libelle);
		bool DeleteSauvegarde(BkESauvegarde save);
		BkEParamOptionH003 CreateParamOptionH003Bank(BkEBankEbics bank, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre);
		BkEParamOptionH003 CreateParamOptionH003Service(BkEServiceBank serviceEbics, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre);
		bool DeleteParamOptionH003(BkEParamOptionH003 parametre);
		void LoadTypeFichierFromXml(byte[] tab);
		BkESignature CreateSignature(BkEHistoriqueConnexion historique, string uerId, string fileName, string type, string issuer, string serialNumber, bool IsRealCertificat, string checksum, BkESignataire signataire);
		bool DeleteSignature(BkESignature signature);
		IBkCertificatValue GetCertificat(string serialNumber, string store);
		BkCertificatValueValueCollection GetAllCertificatFromStore(BkCertificatValueValueCollection certificates, string store, bool withPrivateKey);
		IBkCertificatValue CreateX509CertificatFromBinary(byte[] certificat, string store);
		bool ImplementEbicsContextChangeKey(BkEBankEbics bank, IBkCertificatValue certValueA, IBkCertificatValue certValueE, IBkCertificatValue certValueX, ref string returnLabel);
		bool ImplementEbicsContextInitialisation(BkEBankEbics bank, string[] orderIds, byte[] pkcs7, ref bool chain, ref string labelError);
		bool ReceiveEbicsOrder(BkEBankEbics bank, string orderType, string file, string typeFile, DateTime debut, DateTime fin);
		bool FindCustomerDataFromBank(BkEBankEbics bank, string type, string fileName);
		bool TransmitEbicsOrder(BkEBankEbics bank, string order, string fileName, string orderAttribut);
		bool CheckCertificatName(string name);
		IBkCertificatValue CreateAndRecordCertificat(string nom, string organisation, CertificateUsage usage, ref string erreur);
		bool CreateSauvegarde(BkEHistoriqueConnexion historique);
		BkESignataire CreateSignataire(string NomUtilisateur, string CN, string SN, string Expire, string OrganismeCertificateur, string certificatFile);
		BkEBankEbicsToSignataireLink CreateBankSignataire(BkEBankEbics bank, BkESignataire signataire, string UserID, BkEBankState state, string orderINI, string orderHIA, string orderHPB, string orderTransfert, BkECertificatX509 certX002, BkECertificatX509 certE002);
		void DeleteBankSignataire(BkEBankEbicsToSignataireLink lien);
		void DeleteSignataire(BkESignataire signature);
		bool ImplementEbicsContextInitialisationSignataire(BkEBankEbicsToSignataireLink bankSignataire, byte[] pkcs7, ref string labelErreur);
		BkERegleDeSignature CreateServiceSignataire(BkESignataire signataire, BkEServiceBank serviceBank);
		void DeleteServiceSignataire(BkERegleDeSignature signataire);
		bool ValidateTransactionScope(UbiTransactionScope scope);
	}

	/// <summary>
	/// The transfers of the bank manager (the polled send loop) and the checks of the banking rights.
	/// </summary>
	public interface IBkETransmission
	{
		void ProcessSendFile();
		string GetParamH003Option(BkEParamOptionH003 option);
		string GetParamH003(BkEServiceBank service);
		bool DoTransfert(ref string labelErreur, bool verifyAll, bool signatureTs);
		void CacheInitialized();
		IBkEBankManager Manager { get; }
	}

	/// <summary>
	/// Defines the meta model of the bank manager: its collections and the models of the objects it manages.
	/// </summary>
	[Serializable]
	public abstract class BkEBankManagerModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty ColBankEbicsProperty;
		public readonly UbiProperty ColServiceBankProperty;
		public readonly UbiProperty ColCertificatX509Property;
		public readonly UbiProperty ColHistoriqueConnexionProperty;
		public readonly UbiProperty ColSessionProperty;
		public readonly UbiProperty ColSessionServiceProperty;
		public readonly UbiProperty ColTypeFichierProperty;
		public readonly UbiProperty ColBankVisuelProperty;
		public readonly UbiProperty ColSauvegardeProperty;
		public readonly UbiProperty ColBanckConfigurationProperty;
		public readonly UbiProperty ColParamOptionH003Property;
		public readonly UbiProperty ColSignatureProperty;
		public readonly UbiProperty ColSignataireProperty;
		public readonly UbiProperty ColBankEbicsToSignataireLinkProperty;
		public readonly UbiProperty ColRegleDeSignatureProperty;

		public BkEBankEbicsModel BankEbicsModel { get; protected set; }
		public BkEServiceBankModel ServiceBankModel { get; protected set; }
		public BkECertificatX509Model CertificatX509Model { get; protected set; }
		public BkEHistoriqueConnexionModel HistoriqueConnexionModel { get; protected set; }
		public BkESessionModel SessionModel { get; protected set; }
		public BkESessionServiceModel SessionServiceModel { get; protected set; }
		public BkETypeFichierModel TypeFichierModel { get; protected set; }
		public BkEBankVisuelModel BankVisuelModel { get; protected set; }
		public BkESauvegardeModel SauvegardeModel { get; protected set; }
		public BkEBanckConfigurationModel BanckConfigurationModel { get; protected set; }
		public BkEParamOptionH003Model ParamOptionH003Model { get; protected set; }
		public BkESignatureModel SignatureModel { get; protected set; }
		public BkESignataireModel SignataireModel { get; protected set; }
		public BkEBankEbicsToSignataireLinkModel BankEbicsToSignataireLinkModel { get; protected set; }
		public BkERegleDeSignatureModel RegleDeSignatureModel { get; protected set; }

		protected abstract void InitSubFactories();

		protected BkEBankManagerModel(UbiBaseWorld world, Type type, string name, string externalName)
			: base(world, type, name, externalName)
		{
			SetIsManager();
			ColBankEbicsProperty = new UbiProperty(this, "bankEbics", UbiCollection.DefaultDomain, "BkEBankEbics.IdxPrimaryKey(*)");
			ColServiceBankProperty = new UbiProperty(this, "serviceBanks", UbiCollection.DefaultDomain, "BkEServiceBank.IdxPrimaryKey(*)");
			ColCertificatX509Property = new UbiProperty(this, "certificatX509s", UbiCollection.DefaultDomain, "BkECertificatX509.IdxPrimaryKey(*)");
			ColHistoriqueConnexionProperty = new UbiProperty(this, "historiqueConnexions", UbiCollection.DefaultDomain, "BkEHistoriqueConnexion.IdxPrimaryKey(*)");
			ColSessionProperty = new UbiProperty(this, "sessions", UbiCollection.DefaultDomain, "BkESession.IdxPrimaryKey(*)");
			ColSessionServiceProperty = new UbiProperty(this, "sessionServices", UbiCollection.DefaultDomain, "BkESessionService.IdxPrimaryKey(*)");
			ColTypeFichierProperty = new UbiProperty(this, "typeFichiers", UbiCollection.DefaultDomain, "BkETypeFichier.IdxPrimaryKey(*)");
			ColBankVisuelProperty = new UbiProperty(this, "bankVisuels", UbiCollection.DefaultDomain, "BkEBankVisuel.IdxPrimaryKey(*)");
			ColSauvegardeProperty = new UbiProperty(this, "sauvegardes", UbiCollection.DefaultDomain, "BkESauvegarde.IdxPrimaryKey(*)");
			ColBanckConfigurationProperty = new UbiProperty(this, "banckConfigurations", UbiCollection.DefaultDomain, "BkEBanckConfiguration.IdxPrimaryKey(*)");
			ColParamOptionH003Property = new UbiProperty(this, "paramOptionH003s", UbiCollection.DefaultDomain, "BkEParamOptionH003.IdxPrimaryKey(*)");
			ColSignatureProperty = new UbiProperty(this, "signatures", UbiCollection.DefaultDomain, "BkESignature.IdxPrimaryKey(*)");
			ColSignataireProperty = new UbiProperty(this, "signataires", UbiCollection.DefaultDomain, "BkESignataire.IdxPrimaryKey(*)");
			ColBankEbicsToSignataireLinkProperty = new UbiProperty(this, "bankEbicsToSignataireLinks", UbiCollection.DefaultDomain, "BkEBankEbicsToSignataireLink.IdxPrimaryKey(*)");
			ColRegleDeSignatureProperty = new UbiProperty(this, "regleDeSignatures", UbiCollection.DefaultDomain, "BkERegleDeSignature.IdxPrimaryKey(*)");
			InitSubFactories();
		}
	}
}
