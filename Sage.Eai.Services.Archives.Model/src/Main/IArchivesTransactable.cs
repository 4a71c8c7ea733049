using System.Windows.Forms;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Model.Main
{
  // RedTag_Begin_Swallow@IArchivesTransactable_Header
  // RedTag_End

  public interface IArchivesTransactable : UbiTransactable
  {
    // RedTag_Local_Begin@IArchivesTransactable_Code
    //NEWTAG*PROACT*[GetParentMeth]*PRO_ACT*>>>> 
    IArchivesMainManager MainManager
    { get; } //NEWTAG*PROACT*[GetMethOfPropertyMainManager]*PRO_ACT*<<<<
    // RedTag_Local_End
  }
}
