// Stand-in for the Ubiquis framework's worker threads: a named background thread running Run until asked to stop.
using System.Threading;

namespace Ubiquis.Kernel.Core
{
    public abstract class UbiThread
    {
        readonly Thread _thread;
        volatile bool _stopRequested;

        protected UbiThread( string name )
        {
            _thread = new Thread( Run ) { Name = name, IsBackground = true };
        }

        public bool IsStopRequested => _stopRequested;

        public abstract void Run();

        public void Start() { _thread.Start(); }

        public void Stop() { _stopRequested = true; }
    }
}
