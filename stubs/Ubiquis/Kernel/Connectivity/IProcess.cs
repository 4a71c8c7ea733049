// Stand-in for the Ubiquis framework's process contract: a helper that a manager keeps and runs.
namespace Ubiquis.Kernel.Connectivity.Meta
{
    public interface IProcess {}
}
