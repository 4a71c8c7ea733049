/*
 * Renders a region element on the PDF device by asking the rendering context to create a text
 * entry "region" when the element begins. Ending and child rendering do nothing, and every step
 * returns SGXRR_OK_CONTINUE so the rendering walk goes on.
 */
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.Binding;
using Valdaza.Kernel.Tools;
using Valdaza.Kernel.Core.Server;
using Valdaza.Kernel.Tags.List;
using Valdaza.Kernel.Tags.LayoutV2;
using Valdaza.Kernel.Tags.LayoutV2.Helpers;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public sealed class DeviceRegion : DeviceBaseElement {
		public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm) {
            ctx.CreateNewText("region");
            return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
		public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
		public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
	}
}
