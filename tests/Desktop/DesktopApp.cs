using System.Linq;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Services;

namespace Eai.Tests.Desktop
{
    /// <summary>
    /// The program's main window, made once for the test run on the test data folder (a process holds one: its
    /// services publish remoting agents), and its services.
    /// </summary>
    static class DesktopApp
    {
        static EaiMainForm _form;

        public static EaiMainForm Form
        {
            get
            {
                if( _form == null )
                {
                    var shared = ShellData.Shared;
                    _form = EaiMainForm.Create( null, false );
                }
                return _form;
            }
        }

        public static EaiDesktopManager Manager => StartTests.ProbeService.Last.DesktopManager;

        public static EaiShellDesktopService Shell => Form != null ? Manager.Services.OfType<EaiShellDesktopService>().Single() : null;

        /// <summary>Activates a page (through another one, so that it is refreshed) and returns it.</summary>
        public static T Open<T>( object tag ) where T : class, EaiIPage
        {
            Form.activatePage( tag.Equals( "dROITS" ) ? (object)StandardPageEnum.EventLogPage : "dROITS" );
            Form.activatePage( tag );
            return (T)Form.CurrentPage;
        }
    }
}
