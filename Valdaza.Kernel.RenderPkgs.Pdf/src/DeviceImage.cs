using System;
using iTextSharp.text;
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
    /// <summary>
    /// Embeds the file of an image element into the canvas flow. If no file is found, nothing is
    /// added.
    /// </summary>
    public sealed class DeviceImage : DeviceBaseElement
    {

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // A null entry means the image file could not be resolved. The element is then skipped
            // silently instead of failing the document.
            FileEntry fe = ((valdaza_image)elm).GetImage(ctx);
            if (fe == null)
                return ValdazaRenderResult.RENDER_CONTINUE;

            Image img = null;
            try
            {
                // Any failure to load the file, such as a missing file or an unreadable format, is
                // rethrown as a Valdaza error so callers see one error type.
                img = Image.GetInstance(fe.LocalPath);
            }
            catch (Exception ex)
            {
                throw ErrorHelper.GetValdazaError(ex, "error durring image rendering");
            }

            // A width percentage of zero keeps the image at its natural size instead of stretching
            // it to the column width.
            img.WidthPercentage = 0;
            ((DeviceCanvas) ctx.Canvas).AddChild(img);

            return ValdazaRenderResult.RENDER_CONTINUE;
        }
        #region IElementHandler Members

        /// <summary>
        /// Fin du rendu de l'élément
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // The image is complete once it has been added in BeginRender.
            return ValdazaRenderResult.RENDER_CONTINUE;
        }
        /// <summary>
        /// Rendu de l'élément enfant
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // Image elements have no children to render.
            return ValdazaRenderResult.RENDER_CONTINUE;
        }

        #endregion
    }
}
