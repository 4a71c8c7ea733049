/*
 * Declares one entry of a model table of contents: its label, file name, identifiers, a modified
 * flag and a back-reference to its IModelSummaryHeader that is hidden from property grids. The
 * manager can query entries by IdentifiantPere, either alone or with a label.
 */
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta; 
using Eai.Services.Archives.Model.Main;

namespace Eai.Services.Archives.Model.Archive
{
	public interface IModelSummaryItem : IArchivesTransactable
	{
		// RedTag_Begin@IModelSummaryItem_Code
		//NEWTAG*PROACT*[GetProactDefaultIdentifier]*PRO_ACT*       
		string ModelSummary
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyModelSummary]*PRO_ACT*       
		}
		  
		string Identifiant
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyIdentifiant]*PRO_ACT*       
		}
		  
		string Label
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyLabel]*PRO_ACT*       
		}
		  
		string FileName
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyFileName]*PRO_ACT*       
		}
		  
		/// <summary>
		/// This is the value that IArchiveManager's GetParentSummuryItem and GetByIndexLabelName
		/// take as identifiantPere.
		/// </summary>
		string IdentifiantPere
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyIdentifiantPere]*PRO_ACT*       
		}
		  
		bool IsModify
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyIsModify]*PRO_ACT*       
		}
		   
		[System.ComponentModel.Browsable(false)]
		IModelSummaryHeader ModelSummuryHeader
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyModelSummuryHeader]*PRO_ACT*       
		}
		//RedTag_End
		// RedTag_Begin@IModelSummaryItem_Code_After

		// RedTag_End
	}
}
