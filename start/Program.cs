using System;
using System.Linq;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Kernel;

namespace Eai
{
    /// <summary>
    /// Starts the program: "Sage.Eai.exe [service] [/com] [orders]" opens the main window, on the given service's
    /// pages, once the application password (when one is set) is given, then runs the orders (such as /T_type);
    /// a user's first start opens the configuration wizard before it.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            EaiRemoting.Initialize();

            bool openByComInterface = args.Any(a => a.Equals("/com", StringComparison.OrdinalIgnoreCase));
            string serviceName = args.FirstOrDefault(a => !a.StartsWith("/"));
            // The window's first-run defaults mark the settings as done (SettingUpdate): read before.
            bool firstStart = !EaiPreferences.SettingUpdate;
            EaiMainForm mainForm = EaiMainForm.Create(serviceName, openByComInterface);
            // The other switches are orders for the pages (the banking page reads /A_, /S_, /T_, /F_).
            mainForm.CommandLine = args.Where(a => a.StartsWith("/") && !a.Equals("/com", StringComparison.OrdinalIgnoreCase)).ToArray();
            // The window keeps the size it was saved with: the designer's scaling base is that of
            // the default font on Windows, where it changes nothing, while other font metrics
            // would widen the window at every start.
#pragma warning disable 618
            mainForm.AutoScale = false;
#pragma warning restore 618
            if (!mainForm.CheckPassword())
            {
                return;
            }
            if (firstStart && !openByComInterface)
            {
                mainForm.LaunchWizardInit(false);
            }
            Application.Run(mainForm);
        }
    }
}
