/*
 * A grid page that implements EaiIPage by forwarding its Name and Tag members to the ones it
 * inherits.
 */
using System.Windows.Forms;
using Eai.Shell.Desktop.Main;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.GridEX;

namespace Eai.Shell.Desktop
{
    public class EaiRightsPage : EaiGridPage, EaiIPage
    {



        #region EaiIPage Membres

        string EaiIPage.Name
        {
            get { return Name; }
        }

        /// <summary>
        /// Reads and writes go to the same inherited Tag, so a value set through the interface is
        /// also seen on the page itself.
        /// </summary>
        object EaiIPage.Tag
        {
            get { return Tag; }
            set { this.Tag = value; }
        }      

        #endregion
    }
}
