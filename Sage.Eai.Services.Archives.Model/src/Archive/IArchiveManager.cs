/*
 * Declares the manager contract for the archives model. It links back to IArchivesMainManager and
 * to the portal, and adds hand-written operations to create archives, download the standard table
 * of contents and application names, build e-mail results, delete archives and export to a file.
 * Then it gives each of its eight entity types the same access pattern: a GetAll with and without
 * an SbfQueryContext, a lookup by string key and by Guid instance id, filtered queries taking
 * suchThat, distinctOn and sortedBy strings, a Delete that reports through a bool and a
 * UbiErrorContainer, and a parameterless Create.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Eai.Shell.Adaptor;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Eai.Services.Archives.Model.Main;
using Eai.Services.Archives.Protocol;


namespace Eai.Services.Archives.Model.Archive
{
	public interface IArchiveManager : UbiManager
	{
		// RedTag_Begin@IArchiveManager_Code
		//NEWTAG*PROACT*[GetProactDefaultIdentifier]*PRO_ACT*       
		IArchivesMainManager MainManager
		{
			// This is a read-only back-reference, and IArchivesMainManager.ArchiveManager points
			// the other way, so each side can reach the other.
			get;
			//NEWTAG*PROACT*[GetMethOfPropertyDefaultIdentifier]*PRO_ACT*       
		}

		//Ajout gestion du portail
		IPortail Portail { get; }
		//Fin gestion du portail

        //Ajout gestion des archives
        IArchive CreateArchive(string Id, ArchivesInfo archivesInfo, EaiApplicationInfo applicationInfo);

        /// <summary>
        /// Builds an archive from separate fields rather than from an ArchivesInfo and
        /// EaiApplicationInfo pair. IArchivesRemoteService has a matching overload with the same
        /// argument order, so keep the two in step.
        /// </summary>
        IArchive CreateArchive(string societe, string strApplicationName, string version, string commentaire, string cheminOrigine, TypePeriode typePeriode, string strDep, string strArr);
         

        /// <summary>
        /// Both overloads return success as a bool. The second adds an explicit EaiLogin, which the
        /// remote service passes as a UbiRemoteKey rather than as the object.
        /// </summary>
        bool DownloadStandardModelTOC(bool messageException);

        bool DownloadStandardModelTOC(bool messageException,EaiLogin loginParam);

        bool DownloadApplicationNames(bool messageException);

        bool DownloadApplicationNames(bool messageException, EaiLogin login);


        /// <summary>
        /// The four arguments match IEMailResultat's Email, ApplicationCode, LibelleApplication and
        /// Type by name and type, unlike the parameterless CreateEMailResultat at the end, which
        /// takes no values.
        /// </summary>
        IEMailResultat CreateEMailResultat(string email, string applicationCode, string libelle, TypeEmail notificationType);

        /// <summary>
        /// Returns nothing, so failures are not reported through a result; compare DeleteArchive
        /// with a UbiErrorContainer.
        /// </summary>
        void DeleteListArchive(IList<IArchive> list);

        /// <summary>
        /// Takes an archive and a file name and returns a bool; the remote form sends the archive
        /// as a key and the name as it is.
        /// </summary>
        bool GetArchiveAuthorizationFromService(IArchive archive, string nomFichierScellement);

        /// <summary>
        /// There are two DeleteArchive overloads. This one returns void, while the one further down
        /// returns a bool and fills a UbiErrorContainer, so a caller that needs the failure reason
        /// must use that one.
        /// </summary>
        void DeleteArchive(IArchive arr);

        //RedTag_End
        // RedTag_Begin@IArchiveManager_Code_After
        void UpdateArchiveIsArchive(ArrayList ar, bool value);



        /// <summary>
        /// Returns an untyped object array, so callers must know the element layout from the
        /// implementation. The AskPasswordPortal argument is also part of the remote form.
        /// </summary>
        object[] FileToArchiveBase(ArrayList ar, string fileName, bool filesContents, string folder, AskPasswordPortal ask);


        // RedTag_End

		UbiList<IArchive> GetAllArchives();
		/// <summary>
		/// Each entity block repeats this pairing: the SbfQueryContext overload lets the caller
		/// supply the query context, and the other form takes none.
		/// </summary>
		UbiList<IArchive> GetAllArchives(SbfQueryContext queryContext);
		IArchive GetArchive(string identifiant);
		/// <summary>
		/// suchThat, distinctOn and sortedBy are plain strings, so their syntax is not checked at
		/// compile time.
		/// </summary>
		UbiList<IArchive> GetArchives(string suchThat, string distinctOn, string sortedBy);
		UbiList<IArchive> GetArchives(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		/// <summary>
		/// Same query; the list comes back read-only when asked.
		/// </summary>
		UbiList<IArchive> GetArchives(string suchThat, string distinctOn, string sortedBy, bool readOnly);
		bool DeleteArchive(IArchive archive, UbiErrorContainer errorContainer);
		IArchive GetArchive(Guid instanceId);

		UbiList<IModelSummaryItem> GetAllModelSummaryItems();
		UbiList<IModelSummaryItem> GetAllModelSummaryItems(SbfQueryContext queryContext);
		IModelSummaryItem GetModelSummaryItem(string identifiant);
		UbiList<IModelSummaryItem> GetModelSummaryItems(string suchThat, string distinctOn, string sortedBy);
		UbiList<IModelSummaryItem> GetModelSummaryItems(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteModelSummaryItem(IModelSummaryItem modelSummaryItem, UbiErrorContainer errorContainer);
		/// <summary>
		/// identifiantPere matches IModelSummaryItem.IdentifiantPere by name.
		/// IModelSummaryHeader.GetFromModelSummuryItem takes the same argument but returns one item
		/// rather than a list.
		/// </summary>
		UbiList<IModelSummaryItem> GetParentSummuryItem(string identifiantPere);
		UbiList<IModelSummaryItem> GetParentSummuryItem(SbfQueryContext queryContext, string identifiantPere);
		UbiList<IModelSummaryItem> GetByIndexLabelName(string identifiantPere, string label);
		UbiList<IModelSummaryItem> GetByIndexLabelName(SbfQueryContext queryContext, string identifiantPere, string label);
		IModelSummaryItem GetModelSummaryItem(Guid instanceId);

		UbiList<IArchiveSummaryItem> GetAllArchiveSummaryItems();
		UbiList<IArchiveSummaryItem> GetAllArchiveSummaryItems(SbfQueryContext queryContext);
		IArchiveSummaryItem GetArchiveSummaryItem(string identifiant);
		UbiList<IArchiveSummaryItem> GetArchiveSummaryItems(string suchThat, string distinctOn, string sortedBy);
		UbiList<IArchiveSummaryItem> GetArchiveSummaryItems(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteArchiveSummaryItem(IArchiveSummaryItem archiveSummaryItem, UbiErrorContainer errorContainer);
		/// <summary>
		/// identifiantArchive matches IArchiveSummaryItem.IdentifiantArchive by name, and
		/// GetByIndexFileName below pairs with its FileName property in the same way.
		/// </summary>
		UbiList<IArchiveSummaryItem> GetParentArchiveItem(string identifiantArchive);
		UbiList<IArchiveSummaryItem> GetParentArchiveItem(SbfQueryContext queryContext, string identifiantArchive);
		UbiList<IArchiveSummaryItem> GetByIndexFileName(string fileName);
		UbiList<IArchiveSummaryItem> GetByIndexFileName(SbfQueryContext queryContext, string fileName);
		IArchiveSummaryItem GetArchiveSummaryItem(Guid instanceId);

		UbiList<IModelSummaryHeader> GetAllModelSummaryHeaders();
		UbiList<IModelSummaryHeader> GetAllModelSummaryHeaders(SbfQueryContext queryContext);
		IModelSummaryHeader GetModelSummaryHeader(string identifiant);
		UbiList<IModelSummaryHeader> GetModelSummaryHeaders(string suchThat, string distinctOn, string sortedBy);
		UbiList<IModelSummaryHeader> GetModelSummaryHeaders(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteModelSummaryHeader(IModelSummaryHeader modelSummaryHeader, UbiErrorContainer errorContainer);
		IModelSummaryHeader GetModelSummaryHeader(Guid instanceId);

		UbiList<IApplicationLaunch> GetAllApplicationLaunchs();
		UbiList<IApplicationLaunch> GetAllApplicationLaunchs(SbfQueryContext queryContext);
		IApplicationLaunch GetApplicationLaunch(string identifiant);
		UbiList<IApplicationLaunch> GetApplicationLaunchs(string suchThat, string distinctOn, string sortedBy);
		UbiList<IApplicationLaunch> GetApplicationLaunchs(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		UbiList<IApplicationLaunch> GetApplicationLaunchs(string suchThat, string distinctOn, string sortedBy, bool readOnly);
		bool DeleteApplicationLaunch(IApplicationLaunch applicationLaunch, UbiErrorContainer errorContainer);
		/// <summary>
		/// Unlike the list queries, these two index lookups return a single IApplicationLaunch, one
		/// keyed by application name and one by application code.
		/// </summary>
		IApplicationLaunch GetApplicationLaunchByIdxApplicationName(string applicationName);
		IApplicationLaunch GetApplicationLaunchByIdxCodeApplication(string codeApplication);
		IApplicationLaunch GetApplicationLaunch(Guid instanceId);

		UbiList<IEMailResultat> GetAllEMailResultats();
		UbiList<IEMailResultat> GetAllEMailResultats(SbfQueryContext queryContext);
		IEMailResultat GetEMailResultat(string identifiant);
		UbiList<IEMailResultat> GetEMailResultats(string suchThat, string distinctOn, string sortedBy);
		UbiList<IEMailResultat> GetEMailResultats(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteEMailResultat(IEMailResultat eMailResultat, UbiErrorContainer errorContainer);
		IEMailResultat GetEMailResultat(Guid instanceId);

		UbiList<ISignatureOfArchive> GetAllSignatureOfArchives();
		UbiList<ISignatureOfArchive> GetAllSignatureOfArchives(SbfQueryContext queryContext);
		ISignatureOfArchive GetSignatureOfArchive(string identifiant);
		UbiList<ISignatureOfArchive> GetSignatureOfArchives(string suchThat, string distinctOn, string sortedBy);
		UbiList<ISignatureOfArchive> GetSignatureOfArchives(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteSignatureOfArchive(ISignatureOfArchive signatureOfArchive, UbiErrorContainer errorContainer);
		ISignatureOfArchive GetSignatureOfArchive(Guid instanceId);

		UbiList<IArchiveAuthorization> GetAllArchiveAuthorizations();
		UbiList<IArchiveAuthorization> GetAllArchiveAuthorizations(SbfQueryContext queryContext);
		/// <summary>
		/// This block's string lookup is keyed by seed rather than by identifiant as in the other
		/// entity blocks.
		/// </summary>
		IArchiveAuthorization GetArchiveAuthorization(string seed);
		UbiList<IArchiveAuthorization> GetArchiveAuthorizations(string suchThat, string distinctOn, string sortedBy);
		UbiList<IArchiveAuthorization> GetArchiveAuthorizations(SbfQueryContext queryContext, string suchThat, string distinctOn, string sortedBy);
		bool DeleteArchiveAuthorization(IArchiveAuthorization archiveAuthorization, UbiErrorContainer errorContainer);
		IArchiveAuthorization GetArchiveAuthorization(Guid instanceId);

		/// <summary>
		/// There is one parameterless factory per entity type, eight in all; CreateArchive and
		/// CreateEMailResultat also have the overloads above that take arguments.
		/// </summary>
		IArchive CreateArchive();
		IModelSummaryItem CreateModelSummaryItem();
		IArchiveSummaryItem CreateArchiveSummaryItem();
		IModelSummaryHeader CreateModelSummaryHeader();
		IApplicationLaunch CreateApplicationLaunch();
		IEMailResultat CreateEMailResultat();
		ISignatureOfArchive CreateSignatureOfArchive();
		IArchiveAuthorization CreateArchiveAuthorization();
	}
}
