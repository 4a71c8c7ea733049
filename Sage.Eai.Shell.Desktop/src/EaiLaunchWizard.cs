/*
 * Declares an overridable wizard hook whose base version ignores every argument.
 */
using System.Windows.Forms;
using Eai.Shell.Desktop.Main;

namespace Eai.Shell.Desktop
{
    public class EaiLaunchWizard
    {
        public virtual bool RunWizard(EaiMainForm form, string authorizationPortalName, string login, string pwd, string serialNumber)
        {
            // Subclasses must override to return anything other than false.
            return false;
        }
    }
}
