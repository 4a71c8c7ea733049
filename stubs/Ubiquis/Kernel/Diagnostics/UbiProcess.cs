// Stand-in for the Ubiquis framework's process launcher.
namespace Ubiquis.Kernel.Diagnostics
{
    public class UbiProcess : System.Diagnostics.Process {}
}
