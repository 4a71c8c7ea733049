/*
 * Declares the remote counterpart of the model's operations as one flat method per operation,
 * named by the owning type followed by the member, such as ArchiveSummaryItemChangeState for
 * IArchiveSummaryItem.ChangeState. Every method takes a UbiRemotingContext first, and a call on an
 * instance takes that instance's UbiRemoteKey next. Where the local form takes or returns a model
 * object such as an IArchive or an EaiLogin, this form mostly uses a UbiRemoteKey instead. Lists,
 * ArrayLists, XML objects and enum values are passed as they are.
 */
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Remoting;
using Eai.Services.Archives.Model.Archive;

namespace Eai.Services.Archives.Model.Main
{
  #region IArchivesRemoteService

  public interface IArchivesRemoteService : UbiRemoteService
  {
    //NEWTAG*AS-IS*[ArchivePortail.DownloadStandardTableOfContentFromProtal]*AS-IS*
    void ArchivePortailDownloadStandardTableOfContentFromProtal( UbiRemotingContext context );
    
    /// <summary>
    /// archiveInstanceKey picks the archive the call acts on, and the next three methods follow the
    /// same pattern.
    /// </summary>
    bool ArchiveTransferer(UbiRemotingContext context, UbiRemoteKey archiveInstanceKey, string strName);
    
    void ArchiveChangeStateArchive(UbiRemotingContext context, UbiRemoteKey archiveInstanceKey, Eai.Services.Archives.Model.Archive.ArchiveState state, string label, string dest, bool gravure);
    
    UbiRemoteKey ArchiveDuplicate(UbiRemotingContext context, UbiRemoteKey archiveInstanceKey);
    
    UbiRemoteKey ArchiveUpdateArchiveFolderTag(UbiRemotingContext context, UbiRemoteKey archiveInstanceKey, string tag);
    
    /// <summary>
    /// These are the IArchiveSummaryItem operations; each takes the item's key and otherwise the
    /// same arguments as the local method. DuplicateItem returns a key where the local form returns
    /// the item.
    /// </summary>
    void ArchiveSummaryItemModifyXmlFileWithStyleSheetFile(UbiRemotingContext context, UbiRemoteKey archiveSummaryItemInstanceKey, string xmlFile, string xmlStyleSheetFile, string xmlStyleSheetPath);
    
    void ArchiveSummaryItemBuildItemArchiveInXmlDoc(UbiRemotingContext context, UbiRemoteKey archiveSummaryItemInstanceKey, XmlDocument document, XmlElement eltHead, bool filesContents);
    
    void ArchiveSummaryItemChangeState(UbiRemotingContext context, UbiRemoteKey archiveSummaryItemInstanceKey, Eai.Services.Archives.Model.Archive.ArchiveItem state);
    
    UbiRemoteKey ArchiveSummaryItemDuplicateItem(UbiRemotingContext context, UbiRemoteKey archiveSummaryItemInstanceKey, string identifiant);
    
    void ApplicationLaunchUpdateApplicationLaunchVisibleState(UbiRemotingContext context, UbiRemoteKey applicationLaunchInstanceKey, bool state);
    
    /// <summary>
    /// These ArchiveManager methods mirror IArchiveManager's hand-written operations in the same
    /// order, with the context added.
    /// </summary>
    UbiRemoteKey ArchiveManagerCreateArchive( UbiRemotingContext context, string Id, Eai.Services.Archives.Protocol.ArchivesInfo archivesInfo, Eai.Shell.Adaptor.EaiApplicationInfo applicationInfo);
    
    UbiRemoteKey ArchiveManagerCreateArchive( UbiRemotingContext context, string societe, string strApplicationName, string version, string commentaire, string cheminOrigine, Eai.Services.Archives.Model.Archive.TypePeriode typePeriode, string strDep, string strArr);
    
    bool ArchiveManagerDownloadStandardModelTOC( UbiRemotingContext context, bool messageException);
    
    /// <summary>
    /// The EaiLogin travels as loginParamKey, a remote key, instead of as the object.
    /// </summary>
    bool ArchiveManagerDownloadStandardModelTOC( UbiRemotingContext context, bool messageException, UbiRemoteKey loginParamKey);
    
    bool ArchiveManagerDownloadApplicationNames( UbiRemotingContext context, bool messageException);
    
    bool ArchiveManagerDownloadApplicationNames( UbiRemotingContext context, bool messageException, UbiRemoteKey loginKey);
    
    UbiRemoteKey ArchiveManagerCreateEMailResultat( UbiRemotingContext context, string email, string applicationCode, string libelle, Eai.Services.Archives.Model.Archive.TypeEmail notificationType);
    
    void ArchiveManagerDeleteListArchive( UbiRemotingContext context, System.Collections.Generic.IList<Eai.Services.Archives.Model.Archive.IArchive> list);
    
    bool ArchiveManagerGetArchiveAuthorizationFromService( UbiRemotingContext context, UbiRemoteKey archiveKey, string nomFichierScellement);
    
    /// <summary>
    /// Matches the void DeleteArchive overload, not the one taking a UbiErrorContainer, so no error
    /// details come back.
    /// </summary>
    void ArchiveManagerDeleteArchive( UbiRemotingContext context, UbiRemoteKey arrKey);
    
    void ArchiveManagerUpdateArchiveIsArchive( UbiRemotingContext context, System.Collections.ArrayList ar, bool value);
    
    object[] ArchiveManagerFileToArchiveBase( UbiRemotingContext context, System.Collections.ArrayList ar, string fileName, bool filesContents, string folder, Eai.Shell.Model.Shared.AskPasswordPortal ask);
  }
  #endregion // IArchivesRemoteService

}
