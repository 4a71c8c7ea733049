// Plain stand-in for the Valdaza engine's common render package (Valdaza.Kernel.RenderPkgs.Common): the base of
// every device class, the engine's render messages, and the text-image builder, whose image is the file its key names.
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Render;

namespace Valdaza.Kernel.RenderPkgs
{
    public static class RenderLocalizedStringsBase
    {
        public static readonly string ERR_INVALID_STACK = "Pile de rendu invalide : l'élément ne peut pas être placé ici";
        public static readonly string ERR_MUSTHAVE_ATTRIB = "La balise {0} doit avoir l'attribut {1}";
    }
}

namespace Valdaza.Kernel.RenderPkgs.Common
{
    /// <summary>A device: the engine calls its hooks for each tag of its name.</summary>
    public abstract class DeviceCommonElement
    {
        public abstract ValdazaRenderResult BeginRender( RenderingContext ctx, ValdazaRenderElement elm );
        public abstract ValdazaRenderResult EndRender( RenderingContext ctx, ValdazaRenderElement elm );
        public abstract ValdazaRenderResult RenderChild( RenderingContext ctx, ValdazaRenderElement elm );

        /// <summary>True for an element with an action or a destination.</summary>
        public static bool IsNeedLink( RenderingContext ctx, ValdazaRenderElement elm )
        {
            return elm is ValdazaRenderActionElement action && ( action.GetAction( ctx.EvalContext ) != null || action.GetDestination( ctx.EvalContext ) != null );
        }
    }

    /// <summary>Builds a button image from a key and a caption; the stand-in draws no caption and gives the key's file.</summary>
    public class TextImageBuilder
    {
        public const int RESIZE_NONE = 1, RESIZE_FIX = 2, RESIZE_KEY_BASED = 3, RESIZE_AUTO = 4;

        public string Name { get; set; }
        public string ImageKey { get; set; }
        public string DefImageKey { get; set; }
        public bool NoSubState { get; set; }
        public string Prompt { get; set; }
        public string FontFamilly { get; set; }
        public string FontSize { get; set; }
        public string FontStyle { get; set; }
        public string FontWeight { get; set; }
        public string FontColor { get; set; }
        public string FontColorButtonOver { get; set; }
        public string VAlign { get; set; }
        public string Align { get; set; }
        public string MissMode { get; set; }
        public int ResizeMode { get; set; }

        /// <summary>The image file of the key, else of the default key.</summary>
        public string GetOnMouseOutPath( RenderingContext ctx ) { return ( ctx.GetFileEntry( ImageKey ) ?? ctx.GetFileEntry( DefImageKey ?? "" ) )?.LocalPath; }
    }
}
