/*
 * Renders an anchor element for the PDF device by writing the fixed text "anchor" through the
 * rendering context when rendering begins.
 */
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Tools.Image;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceAnchor : DeviceBaseElement
    {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // EndRender and RenderChild produce no output, so this text is everything this class
            // adds for an anchor.
            ctx.CreateNewText("anchor");
            return ValdazaRenderResult.VALDAZA_OK;
        }

        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.VALDAZA_OK;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.VALDAZA_OK;
        }
    }
}
