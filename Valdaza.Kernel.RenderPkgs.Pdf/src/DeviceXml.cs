/*
 * Gives XML elements a PDF device that marks their place with one fixed word and writes nothing
 * for their end or their children.
 */
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreElements;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	/// <summary>
	/// XML elements print "xml" as a placeholder and nothing more.
	/// </summary>
	public sealed class DeviceXml : DeviceBaseElement {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm) {
            ctx.CreateNewText("xml");
            return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
		public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm) {
			return ValdazaRenderResult.SGXRR_OK_CONTINUE;
		}
        /// <summary>
        /// Returns SGXRR_OK_CONTINUE without output, as the other two hooks do, so the element's
        /// children add nothing here.
        /// </summary>
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm) {
            return ValdazaRenderResult.SGXRR_OK_CONTINUE;
        }
	}
}
