using System;
using System.Threading;
using Eai.Services.BankEbics.Bizlog.Main;
using Eai.Services.BankEbics.Model.Main;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Main;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Main;
using Ubiquis.Kernel.Meta;

namespace Eai.Server
{
    /// <summary>
    /// The application server: "Sage.Eai.Server.exe" starts each service's data layer on its local database and
    /// publishes the service's remote agent, which the relays of a program in proxy mode reach, then runs until stopped.
    /// </summary>
    public static class EaiServer
    {
        private static void Main()
        {
            Start();
            Console.WriteLine("Serveur d'application démarré (Ctrl+C pour arrêter)");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// For each service: its world, its data layer and main manager, then its remote agent.
        /// </summary>
        public static void Start()
        {
            UbiBaseWorld shellWorld = EaiWorld.Instance;
            IEaiMainManager shellManager = EaiCacheContainer.MainManager;
            EaiRemoteAgent.Initialize();

            UbiBaseWorld declarationsWorld = EdiWorld.Instance;
            IEdiMainManager declarationsManager = EdiCacheContainer.MainManager;
            EdiRemoteAgent.Initialize();

            UbiBaseWorld bankWorld = BkEWorld.Instance;
            IBkEMainManager bankManager = BkECacheContainer.MainManager;
            BkERemoteAgent.Initialize();
        }
    }
}
