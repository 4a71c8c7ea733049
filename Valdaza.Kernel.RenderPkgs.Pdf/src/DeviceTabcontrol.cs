/*
 * Maps a tab control to the PDF device, putting one fixed word in place of the whole control,
 * while the tabs and their content get no output from this class.
 */
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreElements;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	/// <summary>
	/// Tab controls print the word "tabcontrol" and nothing of their children.
	/// </summary>
	public sealed class DeviceTabcontrol: DeviceBaseElement {        
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm) {
            // Written through the context once per BeginRender call, ahead of any child hook.
            ctx.CreateNewText("tabcontrol");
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
