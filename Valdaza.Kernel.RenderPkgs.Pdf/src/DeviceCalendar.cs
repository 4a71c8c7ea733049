/*
 * Renders a calendar element for the PDF device as the single text "c"; ending the element and its
 * children produce no output.
 */
using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreElements;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
	public sealed class DeviceCalendar : DeviceBaseElement
	{
		public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
		{
			// This text is the calendar's whole PDF representation; nothing interactive is
			// created.
			ctx.CreateNewText("c");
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
