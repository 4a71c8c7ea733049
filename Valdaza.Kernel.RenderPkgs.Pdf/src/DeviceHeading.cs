/*
 * Handles heading elements for the PDF device: the begin hook opens a new text block in the
 * rendering context and the other hooks do nothing.
 */
using Valdaza.Kernel.Tags.Render;

using Valdaza.Kernel.Core.Render;

using iTextSharp.text.pdf;
using iTextSharp.text;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    /// <summary>
    /// Headings are rendered as a new text block of type "heading".
    /// </summary>
    public sealed class DeviceHeading : DeviceBaseElement
    {
        #region IDeviceElement Members

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            // elm is not read, so the heading's own attributes do not reach this call.
            ctx.CreateNewText("heading");

            return ValdazaRenderResult.OK;
        }

        /// <summary>
        /// Ending a heading leaves the opened block as it is.
        /// </summary>
        public override ValdazaRenderResult EndRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        #endregion
    }
}
