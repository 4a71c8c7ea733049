/*
 * Renders a popup include in PDF output as the literal text "popup" rather than loading or
 * embedding other content. The end and child hooks do nothing. Every hook returns RENDER_CONTINUE,
 * so the surrounding rendering is not interrupted.
 */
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
    public sealed class DeviceIncludePopup : DeviceBaseElement
    {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // The text goes through the rendering context into the current flow. The popup's
            // target and any attributes of the element are not read.
            ctx.CreateNewText("popup");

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
