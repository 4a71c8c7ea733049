// Contract of the banking remote service: the operations BkERemoteAgent publishes and BkERelay calls.
using System;
using System.Collections;
using Sage.X509;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Remoting;
using Eai.Services.BankEbics.Model.Bank;

namespace Eai.Services.BankEbics.Model.Main
{
	public interface IBkERemoteService : UbiRemoteService
	{
		UbiRemoteKey BankEbicsUpdateBankEbicsCertificat(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, BkETypeCertificat type, UbiRemoteKey certificatKey);
		bool BankEbicsUpdateBankState(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, BkEBankState status);
		UbiRemoteKey BankEbicsUpdateBankData(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, BkEBankState status, UbiRemoteKey certifE002Key, UbiRemoteKey certifX002Key, UbiRemoteKey certifA005Key, UbiRemoteKey certifBankE002Key, UbiRemoteKey certifBankX002Key, string libelle, string countryCode);
		bool BankEbicsUpdateBankSignatureExterne(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, bool useSecurite, string fileName);
		UbiRemoteKey BankEbicsCreateServiceBank(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, string nom, string typeFichier, string CheminFichier, string typeEbics, bool test, BkETypeSens mode, string mdpCode, bool print, UbiRemoteKey tfKey, bool crlf, bool paramH003, int nbSignatures, bool AjoutCRLFCFonb);
		bool BankEbicsIncrementBankOrder(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey);
		bool BankEbicsSetOrderIdBank(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, string ini, string hia, string hpb, string orderId, string orderPSR, bool useRSA, DateTime? dateIni, DateTime? dateHia, string countryCode, bool useSsl3);
		UbiRemoteKey BankEbicsGetServiceByName(UbiRemotingContext context, UbiRemoteKey bankEbicsInstanceKey, string nomService);
		UbiRemoteKey ServiceBankUpdateServiceBank(UbiRemotingContext context, UbiRemoteKey serviceBankInstanceKey, string nom, string typeFichier, string CheminFichier, string typeEbics, bool test, BkETypeSens mode, string mdpCode, bool print, UbiRemoteKey tfKey, bool crlf, bool paramH003, bool AjoutCRLF);
		UbiRemoteKey ServiceBankCreateLinkToSignataire(UbiRemotingContext context, UbiRemoteKey serviceBankInstanceKey, UbiRemoteKey signataire1Key, UbiRemoteKey signataire2Key, string montant);
		bool ServiceBankDeleteRegle(UbiRemotingContext context, UbiRemoteKey serviceBankInstanceKey, Guid instanceIdRegle);
		UbiRemoteKey ServiceBankModifyRegle(UbiRemotingContext context, UbiRemoteKey serviceBankInstanceKey, UbiRemoteKey regleKey, UbiRemoteKey signataire1Key, UbiRemoteKey signataire2Key, string montant);
		UbiRemoteKey CertificatX509UpdateCertificatX509(UbiRemotingContext context, UbiRemoteKey certificatX509InstanceKey, Guid idBank, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber);
		UbiRemoteKey HistoriqueConnexionUpdateHistoriqueConnexion(UbiRemotingContext context, UbiRemoteKey historiqueConnexionInstanceKey, UbiRemoteKey serviceEbicsKey, BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, DateTime? dateProtocolaire, string OrderId);
		void HistoriqueConnexionUpdateHistoriqueConnexionFileTemp(UbiRemotingContext context, UbiRemoteKey historiqueConnexionInstanceKey, string fileNameTemp, string fileNameListTemp);
		void HistoriqueConnexionSetState(UbiRemotingContext context, UbiRemoteKey historiqueConnexionInstanceKey, BkEEtatTransfert newState);
		UbiRemoteKey SessionUpdateSession(UbiRemotingContext context, UbiRemoteKey sessionInstanceKey, string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin);
		UbiRemoteKey SessionServiceUpdateSessionService(UbiRemotingContext context, UbiRemoteKey sessionServiceInstanceKey, UbiRemoteKey sessionKey, UbiRemoteKey serviceEbicsKey, int indice);
		void TypeFichierUpdate(UbiRemotingContext context, UbiRemoteKey typeFichierInstanceKey, string nommage, string nomMdp, string typeFichier);
		void SignataireModifyCertificat(UbiRemotingContext context, UbiRemoteKey signataireInstanceKey, string CN, string SN, string Expir, string Authorite, string certificatA005File);
		void BankEbicsToSignataireLinkModify(UbiRemotingContext context, UbiRemoteKey bankEbicsToSignataireLinkInstanceKey, string userId, BkEBankState state, string orderIni, string orderHia, string orderHpb, string orderTransfert, UbiRemoteKey certificatX002Key, UbiRemoteKey certificatE002Key);
		void BankEbicsToSignataireLinkChangeStatus(UbiRemotingContext context, UbiRemoteKey bankEbicsToSignataireLinkInstanceKey, BkEBankState status, string orderINI, string orderHIA, string orderHPB, string orderTransfert);
		UbiRemoteKey BankManagerCreateBankEbics(UbiRemotingContext context, string codeBank, string contactBank, string hostID, string nom, string partnerID, string url, string userID, UbiRemoteKey CertifE002Key, UbiRemoteKey CertifX002Key, UbiRemoteKey CertifA005Key, BkEBankState status, string countryCode);
		bool BankManagerDeleteBankEbics(UbiRemotingContext context, UbiRemoteKey banqueKey);
		bool BankManagerDeleteBankEbics(UbiRemotingContext context, IList listBank);
		UbiRemoteKey BankManagerCreateCertificatX509(UbiRemotingContext context, UbiRemoteKey bankKey, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber);
		bool BankManagerDeleteServiceBank(UbiRemotingContext context, IList listeService);
		UbiRemoteKey BankManagerCreateHistoriqueConnexion(UbiRemotingContext context, UbiRemoteKey serviceEbicsKey, DateTime? debut, DateTime? fin, string commentaire, string fileName, bool isTest, Guid idCmd);
		UbiRemoteKey BankManagerCreateHistoriqueConnexion(UbiRemotingContext context, UbiRemoteKey serviceEbicsKey, UbiRemoteKey sessionKey, string commentaire, string fileName, bool isTest, Guid idCmd);
		bool BankManagerDeleteHistoriqueConnexion(UbiRemotingContext context, UbiRemoteKey historiqueKey);
		UbiRemoteKey BankManagerCreateSession(UbiRemotingContext context, string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin);
		bool BankManagerDeleteSession(UbiRemotingContext context, UbiRemoteKey SessionKey);
		UbiRemoteKey BankManagerCreateSessionService(UbiRemotingContext context, UbiRemoteKey sessionKey, UbiRemoteKey serviceEbicsKey, int indice);
		bool BankManagerDeleteSessionService(UbiRemotingContext context, UbiRemoteKey SessionServiceKey);
		void BankManagerChangeBankVisuelExpandByLabel(UbiRemotingContext context, string label, bool state);
		UbiRemoteKey BankManagerCreateTypeFichierByCodeBy(UbiRemotingContext context, string nomEbics, string codeBic, string libelle);
		bool BankManagerDeleteSauvegarde(UbiRemotingContext context, UbiRemoteKey saveKey);
		UbiRemoteKey BankManagerCreateParamOptionH003Bank(UbiRemotingContext context, UbiRemoteKey bankKey, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre);
		UbiRemoteKey BankManagerCreateParamOptionH003Service(UbiRemotingContext context, UbiRemoteKey serviceEbicsKey, string nomSession, BkETypeParamOptionH003Valeur type, string valeur, int ordre);
		bool BankManagerDeleteParamOptionH003(UbiRemotingContext context, UbiRemoteKey parametreKey);
		void BankManagerLoadTypeFichierFromXml(UbiRemotingContext context, byte[] tab);
		UbiRemoteKey BankManagerCreateSignature(UbiRemotingContext context, UbiRemoteKey historiqueKey, string uerId, string fileName, string type, string issuer, string serialNumber, bool IsRealCertificat, string checksum, UbiRemoteKey signataireKey);
		bool BankManagerDeleteSignature(UbiRemotingContext context, UbiRemoteKey signatureKey);
		IBkCertificatValue BankManagerGetCertificat(UbiRemotingContext context, string serialNumber, string store);
		BkCertificatValueValueCollection BankManagerGetAllCertificatFromStore(UbiRemotingContext context, BkCertificatValueValueCollection certificates, string store, bool withPrivateKey);
		IBkCertificatValue BankManagerCreateX509CertificatFromBinary(UbiRemotingContext context, byte[] certificat, string store);
		bool BankManagerImplementEbicsContextChangeKey(UbiRemotingContext context, UbiRemoteKey bankKey, IBkCertificatValue certValueA, IBkCertificatValue certValueE, IBkCertificatValue certValueX, ref string returnLabel);
		bool BankManagerImplementEbicsContextInitialisation(UbiRemotingContext context, UbiRemoteKey bankKey, string[] orderIds, byte[] pkcs7, ref bool chain, ref string labelError);
		bool BankManagerReceiveEbicsOrder(UbiRemotingContext context, UbiRemoteKey bankKey, string orderType, string file, string typeFile, DateTime debut, DateTime fin);
		bool BankManagerFindCustomerDataFromBank(UbiRemotingContext context, UbiRemoteKey bankKey, string type, string fileName);
		bool BankManagerTransmitEbicsOrder(UbiRemotingContext context, UbiRemoteKey bankKey, string order, string fileName, string orderAttribut);
		bool BankManagerCheckCertificatName(UbiRemotingContext context, string name);
		IBkCertificatValue BankManagerCreateAndRecordCertificat(UbiRemotingContext context, string nom, string organisation, CertificateUsage usage, ref string erreur);
		bool BankManagerCreateSauvegarde(UbiRemotingContext context, UbiRemoteKey historiqueKey);
		UbiRemoteKey BankManagerCreateSignataire(UbiRemotingContext context, string NomUtilisateur, string CN, string SN, string Expire, string OrganismeCertificateur, string certificatFile);
		UbiRemoteKey BankManagerCreateBankSignataire(UbiRemotingContext context, UbiRemoteKey bankKey, UbiRemoteKey signataireKey, string UserID, BkEBankState state, string orderINI, string orderHIA, string orderHPB, string orderTransfert, UbiRemoteKey certX002Key, UbiRemoteKey certE002Key);
		void BankManagerDeleteBankSignataire(UbiRemotingContext context, UbiRemoteKey lienKey);
		void BankManagerDeleteSignataire(UbiRemotingContext context, UbiRemoteKey signatureKey);
		bool BankManagerImplementEbicsContextInitialisationSignataire(UbiRemotingContext context, UbiRemoteKey bankSignataireKey, byte[] pkcs7, ref string labelErreur);
		UbiRemoteKey BankManagerCreateServiceSignataire(UbiRemotingContext context, UbiRemoteKey signataireKey, UbiRemoteKey serviceBankKey);
		void BankManagerDeleteServiceSignataire(UbiRemotingContext context, UbiRemoteKey signataireKey);
	}
}
