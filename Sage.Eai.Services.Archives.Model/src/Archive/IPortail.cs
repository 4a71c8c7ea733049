/*
 * Declares the portal process reached through IArchiveManager.Portail, with a Manager
 * back-reference and two table-of-contents download operations. One returns a bool; the other
 * returns nothing and is the one IArchivesRemoteService mirrors.
 */
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta; 
using Ubiquis.Kernel.Connectivity.Meta; 
using Eai.Shell.Adaptor; 
using Eai.Services.Archives.Protocol; 

namespace Eai.Services.Archives.Model.Archive
{
	public interface IPortail : IProcess
	{
		// RedTag_Begin@IPortail_Code
		bool DownloadDefaultTableOfContentFromProtal(); 
      
		IArchiveManager Manager
		{
			get;
			//NEWTAG*PROACT*[GetMethOfPropertyManager]*PRO_ACT*<<<<       
		}

		//NEWTAG*PROCEDURE*[ArchivePortail.DownloadStandardTableOfContentFromProtal:DownloadStandardTableOfContentFromProtal]*       
		void DownloadStandardTableOfContentFromProtal();
		//RedTag_End
		// RedTag_Begin@IPortail_Code_After
		// RedTag_End
	}
}
