using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Start-up splash window. The main form only declares a field of this type (splashForm) and
    /// never creates one, so the class carries nothing more.
    /// </summary>
    internal class SplashForm : Form
    {
    }
}
