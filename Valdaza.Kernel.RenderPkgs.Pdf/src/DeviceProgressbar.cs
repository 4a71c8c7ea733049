/*
 * Gives progress bar elements a PDF device that draws nothing of its own: BeginRender emits the
 * short placeholder text "pbar", and all three hooks return Continue so rendering goes on.
 */
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Enum;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style;
using Valdaza.Kernel.Tags.Style.Helpers;
using Valdaza.Kernel.Core.Compiler;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Windows.Forms;
using Ubiquis.Kernel.Expressions;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceProgressbar : DeviceBaseElement
    {
        #region IRenderDevice Membres
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // This placeholder text is the whole PDF output for the element; no form field, table
            // or font is added to the canvas.
            ctx.CreateNewText("pbar");
            return ValdazaRenderResult.Continue;
        }

        /// <summary>
        /// No cleanup is needed here, since BeginRender pushes nothing onto the canvas.
        /// </summary>
        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.Continue;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.Continue;
        }
        #endregion
    }
}
