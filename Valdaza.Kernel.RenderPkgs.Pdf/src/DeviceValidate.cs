/*
 * Backs validator elements on the PDF device with a fixed placeholder word; the end and child
 * hooks write nothing, and every hook returns SGXRR_OK_CONTINUE.
 */
using Valdaza.Kernel.Core.Render;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	/// <summary>
	/// Validators print "validate" as a placeholder; children are skipped.
	/// </summary>
	public sealed class DeviceValidate : DeviceBaseElement {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm) {
            // Goes through the context's CreateNewText, so the word lands wherever the context's
            // canvas puts new text.
            ctx.CreateNewText("validate");
            return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
		public override ValdazaRenderResult EndRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm) {
            return ValdazaRenderResult.SGXRR_OK_CONTINUE;
        }
    }
}
