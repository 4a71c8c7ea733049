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
using Valdaza.Kernel.Tags.Style.Helpers;
using Valdaza.Kernel.Tools.Error;
using Valdaza.Kernel.Tools.Log;

#pragma warning disable 1573,1591
namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    /// <summary>
    /// A horizontal rule is not drawn as a line in the PDF. It becomes the placeholder word "hr" in
    /// the text flow.
    /// </summary>
    public class DeviceHr : DeviceBaseElement
    {
        /// <summary>
        /// Rendu de l'entête de l'élément
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // The placeholder goes into the current text flow at the rule's position.
            ctx.CreateNewText("hr");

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
            // There is nothing to close, because the placeholder is a single piece of text.
            return ValdazaRenderResult.RENDER_CONTINUE;
        }
        /// <summary>
        /// Rendu de l'élément enfant
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // No child output is produced. Rendering simply continues.
            return ValdazaRenderResult.RENDER_CONTINUE;
        }

        #endregion
    }
}
