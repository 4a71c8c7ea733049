// Stand-in for the Sage common library's service container provider: the mark of an object that offers services.
namespace Sage.Common.Tools.Services
{
    public interface ISctServiceContainerProvider {}
}
