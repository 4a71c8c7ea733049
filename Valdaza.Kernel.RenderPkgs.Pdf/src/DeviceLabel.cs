/*
 * Renders a label into the PDF. It evaluates the label's prompt, applies the label's style font,
 * and works out a link target when one is needed. It then either draws the text at fixed page
 * coordinates on the writer's direct content or appends it to the flowing text. The style font
 * pushed at the start is popped before returning, so later elements see the font that was current
 * before the label.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Valdaza.Kernel.Core;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.FileManager;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Tags.Render;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Expressions;
using Valdaza.Kernel.Tags;
using Valdaza.Kernel.Tools.Error;
using Valdaza.Kernel.Tools.Log;
using Valdaza.Kernel.Tags.Style.Helpers;

#pragma warning disable 1591
namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceLabel : DeviceBaseElement
    {
        #region IElementHandler Members

        /// <summary>
        /// Rendu de l'entête de l'élément
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            DeviceCanvas dc = ((DeviceCanvas)ctx.Canvas);
            ProgEvalContext ev = ctx.EvalContext;
            valdaza_label label = (valdaza_label)elm;
            String prompt = label.GetPrompt(ev);
            // A null prompt becomes an empty string so both drawing branches below always get
            // text.
            if (prompt == null)
                prompt = "";

            ValdazaStyleContext.StyleTab stag = ((ValdazaStyleContext)ctx.GetExtender("StyleContext")).GetStyleFor(label);
            // RenderStyleFont reports whether it pushed a font. That flag alone decides the
            // PopFont at the end, which keeps the canvas font stack balanced.
            Boolean pushf = dc.RenderStyleFont(stag);

            String actionURL = null;
            // An action takes priority and is turned into a URL by GetActionUrl. Otherwise the raw
            // destination is used, and it may be null. The resulting link is passed only in the
            // flowing-text branch.
            if (DeviceCommonElement.IsNeedLink(ctx, label))
            {
                String action = ((ValdazaRenderActionElement)label).GetAction(ev);
                String destination = ((ValdazaRenderActionElement)label).GetDestination(ev);
                if (action != null)
                    actionURL = GetActionUrl(ctx, label, ((ValdazaRenderActionElement)label).GetAction(ev), ((ValdazaRenderActionElement)label).GetActionMode(), true, null , null, true, true, false, null);
                else
                    actionURL = destination;
            }

            // Absolute labels are drawn straight onto the page at (left, top), left-aligned and
            // unrotated, in the current font and its colour when it has one. This bypasses the
            // document flow.
            if (label.HasAbsolutePosition())
            {
                PdfContentByte pcb = dc.PdfWriter.DirectContent;
                Font font = dc.CurrentFont;
                int posX = label.GetLeftI(ev);
                int posY = label.GetTopI(ev);

                pcb.BeginText();
                if (font.Color!=null)
                    pcb.SetColorFill(font.Color);
                pcb.SetFontAndSize(font.BaseFont, font.Size);
                pcb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,prompt,posX,posY,0);
                pcb.EndText();
            }
            else
            {
                // Flowing labels add the prompt with its optional link, then a single space so the
                // next element does not run into it.
                dc.CreateNewText(prompt,actionURL);
                dc.CreateNewText(" ");
            }

            if (pushf)
                dc.PopFont();

            return ValdazaRenderResult.RENDER_CONTINUE;
        }

        /// <summary>
        /// Fin du rendu de l'élément
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.RENDER_CONTINUE;
        }
        /// <summary>
        /// Rendu de l'élément enfant
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.RENDER_CONTINUE;
        }

        #endregion

    }
}
