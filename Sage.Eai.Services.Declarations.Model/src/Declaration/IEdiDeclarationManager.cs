/*
 * Declares the declaration manager contract: lookups by id, shown id, folder reference and status
 * flags, creation and deletion of declarations, portal authorization, sending and status refresh,
 * plus access to the data-file analysis process and the optional DUCS plug-in.
 */
using System.Collections.Generic;
using Eai.Shell.Model.SagePortal;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Declarations.Model.Declaration
{

  public interface IEdiDeclarationManager
  {
    IEdiAnalyseFichierDonnee AnalyseFichierDonnee { get; }
    UbiList<EdiDeclaration> GetAllDeclarations();
    EdiDeclaration GetDeclaration(string BMId);
    EdiResult SendDadsuInscriptionDemande(string document, string declaration);
    bool HasBilan(EdiDeclaration declaration); 
    /// <summary>
    /// bOnlyIds chooses between refreshing only the given ids and paging through portal updates for
    /// every account; declarationsModified is passed by ref into the status updates.
    /// </summary>
    EdiResult UpdateDeclarationStatus(string[] declarationIds, bool bOnlyIds, ref EdiModifyObject declarationsModified);
    UbiList<EdiDeclaration> GetAllDeclarations(SbfQueryContext queryContext);
    EdiTvaOgaUsed CreateTvaOgaUsed(string sirenClient, string numeroOga, string nom, string voie, string ville, string sirenOga, string codePostal, string ReferenceInterne,string numeroVoie);
    void DeleteTvaOgaUsed(EdiTvaOgaUsed tvaOga);
    string GetDeclarationTypeName(EdiDeclarationDeclarationTypeEnum type);
    void ChangeDeclarationVisuelExpandByLabel(string label, bool state);
    void DeleteDeclarationWithVisuel(EdiDeclaration declaration);
    void DeleteTrackingInfo();
    void UpdateDeclarationFolderTag(IList<EdiDeclaration> ubiCol, string nameFolder);
    /// <summary>
    /// Error is a ref parameter, so a value the implementation assigns to it is visible to the
    /// caller alongside the returned authorization.
    /// </summary>
    AuthorizationInfo AskPortalAutorization(EdiDeclaration declaration, ref EdiResult Error);
    EdiResult SendToEdiPortal(EdiDeclaration declaration, AuthorizationInfo authorization, ref EdiModifyObject declarationsModified);
    Eai.Shell.Kernel.ServiceTypeEnum ConvertServiceTypeFromAdaptor(EdiDeclarationDeclarationTypeEnum declarationType);
    EdiDeclaration CreateDeclaration();
    UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinalIsArchive(string refDossier, bool isFinalStatus, bool isArchive);
    UbiList<EdiDeclaration> GetDeclarationByIdxRefDossierIsFinalIsSendBackIsArchive(string refDossier, bool isFinalStatus, bool isSendBack, bool isArchive);
    EdiDeclaration GetDeclarationByIdxShownId(string shownId);
    /// <summary>
    /// The DUCS splitting plug-in, or null when none is installed.
    /// </summary>
    object DUCSPlugIn { get; }
  }
}
