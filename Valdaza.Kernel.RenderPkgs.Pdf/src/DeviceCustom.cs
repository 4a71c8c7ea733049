/*
 * Renders a custom element on the PDF device by opening a new text block tagged "custom" when
 * rendering begins. Ending and child rendering do no work and report success, so BeginRender holds
 * the element's only device-side effect.
 */
namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    using Valdaza.Kernel.Core.Compiler;
    using Valdaza.Kernel.Core.CoreElements;
    using Valdaza.Kernel.Core.Render;
    using Valdaza.Kernel.Tags.Render;
    using Ubiquis.Kernel;
    using Ubiquis.Kernel.Collections;
    using Ubiquis.Kernel.Core;
    using Ubiquis.Kernel.Domains;

    public sealed class DeviceCustom : DeviceBaseElement
    {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            ctx.CreateNewText("custom");
            return ValdazaRenderResult.sg_rend_success;
        }

        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.sg_rend_success;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.sg_rend_success;
        }
    }
}
