/*
 * Exposes the desktop service to other processes through .NET Remoting as a singleton at a fixed
 * URI. Register must run first, since every call goes through the static service it stores.
 */
using System;
using System.Runtime.Remoting;
using Eai.Shell.Model;

namespace Eai.Shell.Desktop
{
	public class EaiShellUtilityAdaptorAgent : MarshalByRefObject, IEaiShellUtilityAdaptorAgent
	{
        private static EaiShellDesktopService _desktopService;

        public EaiShellUtilityAdaptorAgent()
        {
        }
        

        public bool RetrieveFormTvaConfig()
        {
            // Throws NullReferenceException if Register has not stored a service.
            _desktopService.DisplayUI();
            return _desktopService.RetrieveFormTvaConfig();
        }

        #region IEaiShellUtilityAdaptorAgent Membres

        public static void Register(EaiShellDesktopService desktopService)
        {
            _desktopService = desktopService;
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(EaiShellUtilityAdaptorAgent), IEaiShellAdaptorAgentRegistration.Uri, WellKnownObjectMode.Singleton);
        }

        public void TestAlive(string name)
        {
            // Returns normally only when name equals the USERNAME environment variable, and throws
            // for any other value.
            if (name != System.Environment.GetEnvironmentVariable("USERNAME"))
            throw new Exception(); //Pour test alive
        }

        #endregion
    }
}
