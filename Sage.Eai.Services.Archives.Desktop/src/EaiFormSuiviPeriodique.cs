using System.Windows.Forms;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// The periodic follow-up of the archives, which the archive page prepares but does not show.
    /// </summary>
    public class EaiFormSuiviPeriodique : UserControl
    {
        public EaiFormSuiviPeriodique()
        {
            Name = "EaiFormSuiviPeriodique";
        }
    }
}
