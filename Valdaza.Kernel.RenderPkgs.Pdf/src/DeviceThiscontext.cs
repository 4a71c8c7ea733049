/*
 * Provides a PDF device whose begin, end and child hooks each ignore both of their arguments and
 * return SGXRR_OK_CONTINUE, leaving the output untouched.
 */
using Valdaza.Kernel.Core.Render;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	/// <summary>
	/// Emits nothing and always asks the engine to continue.
	/// </summary>
	public sealed class DeviceThiscontext : DeviceBaseElement {
		public override ValdazaRenderResult BeginRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}

		public override ValdazaRenderResult EndRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
		/// <summary>
		/// No text is created here, unlike the devices that print a placeholder word.
		/// </summary>
		public override ValdazaRenderResult RenderChild(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
	}
}
