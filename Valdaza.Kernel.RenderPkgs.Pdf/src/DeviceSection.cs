/*
 * Supplies the PDF device for sections; each of its three hooks ignores the context and the
 * element and returns SGXRR_OK_CONTINUE without writing anything.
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
	/// Sections print nothing of their own in the PDF.
	/// </summary>
	public sealed class DeviceSection : DeviceBaseElement {
		public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
		public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
		/// <summary>
		/// Overrides the base RenderChild with one that writes nothing, so this class adds no frame
		/// or spacing around a section's children.
		/// </summary>
		public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
	}
}
