/*
 * Gives evaluation elements a PDF device handler whose begin, end and child hooks read neither the
 * context nor the element.
 */
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Core.Render;

using iTextSharp.text.pdf;
using iTextSharp.text;


namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    /// <summary>
    /// Evaluation elements produce no PDF output; every render step returns OK without acting.
    /// </summary>
    public sealed class DeviceEval : DeviceBaseElement
    {
        #region IDeviceElement Members

        /// <summary>
        /// Neither ctx nor elm is touched, so a null element passes through without error.
        /// </summary>
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        public override ValdazaRenderResult EndRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        /// <summary>
        /// Child rendering is also a no-op here, whatever children the element has.
        /// </summary>
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        #endregion
    }
}
