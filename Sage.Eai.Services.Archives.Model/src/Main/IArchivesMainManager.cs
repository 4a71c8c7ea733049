/*
 * Declares the root manager of the archives model, which is also an ISctServiceContainerProvider.
 * It reaches the shell's IEaiMainManager and the IArchiveManager, whose MainManager leads back
 * here. Every IArchivesTransactable also exposes this root through its own MainManager.
 */
using System.Collections.Generic;
using Sage.Common.Tools.Services;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Eai.Shell.Model.Main;
using Eai.Services.Archives.Model.Archive;

namespace Eai.Services.Archives.Model.Main
{
    // RedTag_Begin_Swallow@IArchivesMainManager_Header
    // RedTag_End

	// NEWTAG*META*[Ubiquis.Kernel.Meta.UbiMainManager]*META*
	public interface IArchivesMainManager : UbiMainManager, ISctServiceContainerProvider
	{
        // RedTag_Begin@IArchivesMainManager_Code
		///<summary>List of all managers of the super-component</summary>
			//NEWTAG*PROACT*[GetParentMeth]*PRO_ACT*>>>> 
		IArchiveManager ArchiveManager
		{
			get;
			//NEWTAG*PROACT*[GetMethOfPropertyArchiveManager]*PRO_ACT*<<<<
		}
		//NEWTAG*PROACT*[GetParentMeth]*PRO_ACT*>>>>
		IEaiMainManager EaiMainManager
		{
			// Links the archives model to the shell-level main manager.
			get;
			//NEWTAG*PROACT*[GetMethOfPropertyEaiMainManager]*PRO_ACT*<<<<
		}
		//RedTag_End
        // RedTag_Begin@IArchivesMainManager_Code_After
        // RedTag_End
	}
}
