using System;
using System.Collections.Generic;
using System.IO;
using Ubiquis.Kernel.Remoting;
using Eai.Shell.Model.SagePortal;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using ServiceTypeEnum = Eai.Shell.Kernel.ServiceTypeEnum;

namespace Eai.Services.Declarations.Model.Main
{
	/// <summary>
	/// Remote form of the declarations operations that run on the server. Instances travel as UbiRemoteKey, and each
	/// call takes an UbiRemotingContext first.
	/// </summary>
	public interface IEdiRemoteService : UbiRemoteService
	{
		bool DeclarationAnalyseFichierDonneeCheckDetails(UbiRemotingContext context, EdiDeclaration declaration);
		void DeclarationUpdateIsSendBack(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, bool value);
		void DeclarationUpdateFinalStatus(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, DeclarationBizlogStatusEnum status, bool isFinalStatus);
		void DeclarationUpdateDeclarationNotificationEmail(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, string EmailNot);
		string DeclarationGetDeclarationDocument(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, bool converted);
		void DeclarationSetDeclarationDocument(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, String declarationDoc);
		string DeclarationGetDeclarationDocumentFileName(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey);
		UbiRemoteKey DeclarationDuplicateDeclaration(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey);
		void DeclarationUpdateDeclarationRefDossier(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, string refDossier, string fichierTraduit);
		void DeclarationUpdateDeclarationAsTest(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, bool test);
		void DeclarationUpdateDeclarationPeriode(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, string deb, string fin);
		void DeclarationUpdateDeclarationSociete(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, string societe, string siren);
		bool DeclarationVerifyChecksumDocument(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey);
		void DeclarationWriteChecksumDeclaration(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey);
		void DeclarationCreateCSVFileFromDeclaration(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, string FileName);
		bool DeclarationTransformDeclarationTransformByXSLView(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, Stream outputFile, string style, string xmlDocFilename, EdiDeclarationDeclarationTypeEnum type);
		void DeclarationUpdateDeclarationNature(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, EdiDeclarationNatureEnum nature);
		void DeclarationUpdateDeclarationType(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, EdiDeclarationTypeEnum type);
		void DeclarationUpdateDeclarationEstablishment(UbiRemotingContext context, UbiRemoteKey declarationInstanceKey, string establishment);
		void TvaOgaUsedModifyTvaOga(UbiRemotingContext context, UbiRemoteKey tvaOgaUsedInstanceKey, string numeroOga, string nom, string voie, string ville, string numeroVoie, string codePostal, string sirenOga, string referenceInterne);
		AuthorizationInfo DeclarationManagerAskPortalAutorization(UbiRemotingContext context, UbiRemoteKey declarationKey, ref EdiResult Error);
		EdiResult DeclarationManagerSendToEdiPortal(UbiRemotingContext context, UbiRemoteKey declarationKey, AuthorizationInfo authorization, ref EdiModifyObject declarationsModified);
		ServiceTypeEnum DeclarationManagerConvertServiceTypeFromAdaptor(UbiRemotingContext context, EdiDeclarationDeclarationTypeEnum declarationType);
		void DeclarationManagerDeleteTrackingInfo(UbiRemotingContext context);
		void DeclarationManagerUpdateDeclarationFolderTag(UbiRemotingContext context, IList<EdiDeclaration> ubiCol, string nameFolder);
		void DeclarationManagerDeleteDeclarationWithVisuel(UbiRemotingContext context, UbiRemoteKey declarationKey);
		EdiResult DeclarationManagerSendDadsuInscriptionDemande(UbiRemotingContext context, String document, String declaration);
		void DeclarationManagerChangeDeclarationVisuelExpandByLabel(UbiRemotingContext context, String label, bool state);
		string DeclarationManagerGetDeclarationTypeName(UbiRemotingContext context, EdiDeclarationDeclarationTypeEnum type);
		UbiRemoteKey DeclarationManagerCreateTvaOgaUsed(UbiRemotingContext context, String sirenClient, String numeroOga, String nom, String voie, String ville, String sirenOga, String codePostal, String ReferenceInterne, String numeroVoie);
		void DeclarationManagerDeleteTvaOgaUsed(UbiRemotingContext context, UbiRemoteKey tvaOgaKey);
		EdiResult DeclarationManagerUpdateDeclarationStatus(UbiRemotingContext context, string[] declarationIds, bool bOnlyIds, ref EdiModifyObject declarationsModified);
		bool DeclarationManagerHasBilan(UbiRemotingContext context, UbiRemoteKey declarationKey);
	}
}
