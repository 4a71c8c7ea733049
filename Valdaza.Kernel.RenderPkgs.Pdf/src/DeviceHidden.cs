/*
 * Renders a hidden form element for PDF output. BeginRender puts the literal text "hidden" into
 * the current text flow through the rendering context. DrawField gives the form field a widget at
 * the requested rectangle with no highlight. EndRender and RenderChild do nothing, and all three
 * render hooks return RENDER_CONTINUE so the renderer carries on.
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
    public sealed class DeviceHidden : DeviceFormElement
    {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            ctx.CreateNewText("hidden");

            return ValdazaRenderResult.RENDER_CONTINUE;
        }

        public override void DrawField(RenderingContext ctx, PdfFormField field, ValdazaElement elm, Rectangle pos, String defaultVal)
        {
            // No appearance stream is drawn here and defaultVal is ignored, so the widget carries
            // only its position and its no-highlight mode.
            field.SetWidget(pos, PdfAnnotation.HighlightNone);
        }

        #region IElementHandler Members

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
