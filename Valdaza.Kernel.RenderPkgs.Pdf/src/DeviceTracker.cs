/*
 * Renders a tracker element on the PDF device as the single text entry "track", created when the
 * element begins. The end and child steps do nothing and return SGXRR_OK_CONTINUE.
 */
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.Binding;
using Valdaza.Kernel.Tools;
using Valdaza.Kernel.Core.Server;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public sealed class DeviceTracker : DeviceBaseElement {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm) {
            ctx.CreateNewText("track");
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
