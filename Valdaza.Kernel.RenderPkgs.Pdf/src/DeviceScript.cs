/*
 * Gives script elements a PDF device whose three render hooks write nothing to the context and
 * each return SGXRR_OK_CONTINUE, so a script leaves no mark in the PDF output.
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
	/// <summary>
	/// Scripts have no PDF form; nothing is printed for them or their children.
	/// </summary>
	public sealed class DeviceScript : DeviceBaseElement {
		/// <summary>
		/// Unlike the placeholder devices, no text is created here, so nothing in the output shows
		/// where the script stood.
		/// </summary>
		public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm) {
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
