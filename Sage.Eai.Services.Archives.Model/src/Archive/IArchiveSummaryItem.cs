/*
 * Declares an archive summary entry. It holds string fields for a file, its check value and
 * labels, the identifiers that tie it to an archive and to a model table-of-contents item, an
 * ArchiveItem state, and the archive itself. Beyond its properties it can change that state, copy
 * itself under a new identifiant and write itself into an XML document. IArchivesRemoteService
 * exposes these same operations against a remote key.
 */
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta; 
using Eai.Services.Archives.Model.Main;

namespace Eai.Services.Archives.Model.Archive
{
	public interface IArchiveSummaryItem : IArchivesTransactable
	{
		// RedTag_Begin@IArchiveSummaryItem_Code
		//NEWTAG*PROACT*[GetProactDefaultIdentifier]*PRO_ACT*       
		string Identifiant
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyDefaultIdentifier]*PRO_ACT*       
		}
		  
		string CheckFile
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyCheckFile]*PRO_ACT*       
		}
		  
		string FileName
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyFileName]*PRO_ACT*       
		}
		  
		string IdentifiantArchive
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyIdentifiantArchive]*PRO_ACT*       
		}
		  
		string Label
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyLabel]*PRO_ACT*       
		}
		  
		string ModelSummary
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyModelSummary]*PRO_ACT*       
		}
		  
		string IdentifiantModelItemToc
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyIdentifiantModelItemToc]*PRO_ACT*       
		}
		  
		ArchiveItem ItemState
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyItemState]*PRO_ACT*       
		}
		   
		/// <summary>
		/// Browsable(false) hides this reference from property grids; IdentifiantArchive carries
		/// the archive's identifier as a string alongside it.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		IArchive Archive
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyArchive]*PRO_ACT*       
		}
		//RedTag_End
		// RedTag_Begin@IArchiveSummaryItem_Code_After

		void ModifyXmlFileWithStyleSheetFile(string xmlFile,string xmlStyleSheetFile,string xmlStyleSheetPath);

		void BuildItemArchiveInXmlDoc(System.Xml.XmlDocument document, System.Xml.XmlElement eltHead, bool filesContents);

		void ChangeState(ArchiveItem state);

		/// <summary>
		/// Returns a new item for the given identifiant, while the remote form returns only a key
		/// for it.
		/// </summary>
		IArchiveSummaryItem DuplicateItem(string identifiant);

		string fileWithoutPath { get; }

		// RedTag_End
	}
}
