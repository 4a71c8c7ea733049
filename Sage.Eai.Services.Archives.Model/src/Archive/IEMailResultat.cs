/*
 * Declares a transactable e-mail notification setting for one application: the address, the
 * application's code and label, a TypeEmail choosing when to notify, and two flags.
 * IArchiveManager can create it from the same four values.
 */
using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta; 
using Eai.Services.Archives.Model.Main;

namespace Eai.Services.Archives.Model.Archive
{
	public interface IEMailResultat : IArchivesTransactable
	{
		// RedTag_Begin@IEMailResultat_Code
		//NEWTAG*PROACT*[GetProactDefaultIdentifier]*PRO_ACT*       
		string Identifiant
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyDefaultIdentifier]*PRO_ACT*       
		}
		  
		string Email
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyEmail]*PRO_ACT*       
		}
		   //NEWTAG*NOP*[Enum:Eai.Services.Archives.Model.Archive.TypeEmail]*NOP*       
		TypeEmail Type
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyType]*PRO_ACT*       
		}
		  
		string ApplicationCode
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyApplicationCode]*PRO_ACT*       
		}
		  
		string LibelleApplication
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyLibelleApplication]*PRO_ACT*       
		}
		  
		/// <summary>
		/// OnError and OnSucces are independent booleans beside Type, so any combination of the
		/// three can be stored.
		/// </summary>
		bool OnError
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyOnError]*PRO_ACT*       
		}
		  
		bool OnSucces
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyOnSucces]*PRO_ACT*       
		}
		//RedTag_End
		// RedTag_Begin@IEMailResultat_Code_After

		// RedTag_End
	}
}
