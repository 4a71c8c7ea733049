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
    /// Writes nothing for the include element itself. Each callback only returns continue, so any
    /// output comes from elsewhere in the render walk.
    /// </summary>
    public sealed class DeviceInclude : DeviceBaseElement
    {
        #region IElementHandler Members

        /// <summary>
        /// Rendu de l'entête de l'élément
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // Writes no placeholder, unlike the popup handler, so the include leaves no mark of
            // its own.
            return ValdazaRenderResult.RENDER_CONTINUE;
        }

    /// <summary>
    /// Fin du rendu de l'élément
    /// </summary>
    /// <param name="ctx">Le context de rendur</param>
    /// <param name="elm">L'élément coirant</param>
    public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // There is nothing to close.
            return ValdazaRenderResult.RENDER_CONTINUE;
        }

        /// <summary>
        /// Rendu de l'élément enfant
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {

            // Returns continue without output.
            return ValdazaRenderResult.RENDER_CONTINUE;
        }

        #endregion

    }
}
