/*
 * Declares the head of a model table of contents: its name and sub-name, whether it is Standard or
 * Proprietaire, the application code, version, creation date and period type, and its list of
 * IModelSummaryItem entries. Each item points back through ModelSummuryHeader.
 * GetFromModelSummuryItem picks one entry by an identifiantPere, whereas the manager's
 * GetParentSummuryItem returns a list.
 */
using System;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta; 
using Eai.Services.Archives.Model.Main;

namespace Eai.Services.Archives.Model.Archive
{
	public interface IModelSummaryHeader : IArchivesTransactable
	{
		// RedTag_Begin@IModelSummaryHeader_Code
		//NEWTAG*PROACT*[GetProactDefaultIdentifier]*PRO_ACT*       
		string Identifiant
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyDefaultIdentifier]*PRO_ACT*       
		}
		  
		string Name
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyName]*PRO_ACT*       
		}
		   //NEWTAG*NOP*[Enum:Eai.Services.Archives.Model.Archive.SummaryHeaderType]*NOP*       
		SummaryHeaderType TypeHeader
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyTypeHeader]*PRO_ACT*       
		}
		  
		string CodeApplication
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyCodeApplication]*PRO_ACT*       
		}
		  
		string Version
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyVersion]*PRO_ACT*       
		}
		  
		/// <summary>
		/// Held as a string, so this contract enforces no date format.
		/// </summary>
		string DateCreation
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyDateCreation]*PRO_ACT*       
		}
		  
		string SubName
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertySubName]*PRO_ACT*       
		}
		   //NEWTAG*NOP*[Enum:Eai.Services.Archives.Model.Archive.TypePeriode]*NOP*       
		TypePeriode TypePeriod
		{
			// Uses the same TypePeriode that the manager's positional CreateArchive takes.
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyTypePeriod]*PRO_ACT*       
		}
		//NEWTAG*AS-IS*[Ubiquis.Kernel.Collections.UbiList<IModelSummaryItem>]*AS-IS*             
		[System.ComponentModel.Browsable(false)] UbiList<IModelSummaryItem> ModelSummuryItem { get; }
		//NEWTAG*PROACT*[GetFromMeth]*PRO_ACT*       
		IModelSummaryItem GetFromModelSummuryItem(string identifiantPere);
		//RedTag_End
		// RedTag_Begin@IModelSummaryHeader_Code_After

		// RedTag_End
	}
}
