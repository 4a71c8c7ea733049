/*
 * A PDF layout manager that adds nothing to LayoutManager. Its constructor only hands the
 * rendering context to the base class.
 */
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.LayoutV2.Helpers;
#pragma warning disable 1591
namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public class DeviceLayoutManager : LayoutManager
    {
        public DeviceLayoutManager(RenderingContext ctx): base(ctx)
        {
        }

    }
}
