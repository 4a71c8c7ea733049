/*
 * Declares a transactable record that holds a signature string and the identifier of its archive
 * next to its own identifiant. IArchiveManager has lookup, delete and create for it, but no query
 * by archive identifier.
 */
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta; 
using Eai.Services.Archives.Model.Main;

namespace Eai.Services.Archives.Model.Archive
{
	public interface ISignatureOfArchive : IArchivesTransactable
	{
		// RedTag_Begin@ISignatureOfArchive_Code
		//NEWTAG*PROACT*[GetProactDefaultIdentifier]*PRO_ACT*       
		string Identifiant
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyDefaultIdentifier]*PRO_ACT*       
		}
		  
		string IdentifiantArchive
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertyIdentifiantArchive]*PRO_ACT*       
		}
		  
		string Signature
		{
			get;
			set;
			//NEWTAG*PROACT*[GetMethOfPropertySignature]*PRO_ACT*       
		}
		//RedTag_End
		// RedTag_Begin@ISignatureOfArchive_Code_After

		// RedTag_End
	}
}
