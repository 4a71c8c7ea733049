/*
 * Renders a line break for the PDF device by starting a new line on the canvas when the element
 * begins. Ending the element and its children add nothing.
 */
using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreElements;
using iTextSharp.text;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
	public class DeviceBr : DeviceBaseElement
	{
		public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
		{
            ((DeviceCanvas)ctx.Canvas).StartNewLine();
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
