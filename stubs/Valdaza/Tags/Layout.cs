// Plain stand-in for the Valdaza engine's layouts (Valdaza.Kernel.Tags.LayoutV2): the hooks a device's physical
// layout overrides and the zone it is handed. The stand-in places no element in zones itself.
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.LayoutV2.Helpers;

namespace Valdaza.Kernel.Tags.LayoutV2
{
    public abstract class IDeviceNotHostLayout
    {
        public abstract int BeginElementRendering( RenderingContext ctx, ValdazaRenderElement elm, LayoutRenderingInfo layoutRenderingInfo );
        public abstract void EndElementRendering( RenderingContext ctx, ValdazaRenderElement elm, LayoutRenderingInfo layoutRenderingInfo );
        public abstract void BeginSection( RenderingContext ctx, ValdazaRenderContainerElement elm, LayoutRenderingInfo layoutRenderingInfo );
        public abstract void EndSection( RenderingContext ctx, ValdazaRenderContainerElement elm, LayoutRenderingInfo layoutRenderingInfo );
        public abstract void BeginLayout( RenderingContext ctx, ValdazaRenderContainerElement elm, LayoutRenderingInfo layoutRenderingInfo );
        public abstract void EndLayout( RenderingContext ctx, ValdazaRenderContainerElement elm, LayoutRenderingInfo layoutRenderingInfo );
        public abstract void BeginZone( RenderingContext ctx, ValdazaRenderElement elm, string zoneName, int delimiterType, ZoneDesc desc, LayoutRenderingInfo layoutRenderingInfo );
        public abstract void EndZone( RenderingContext ctx, ValdazaRenderElement elm, string zoneName, int delimiterType, ZoneDesc desc, LayoutRenderingInfo layoutRenderingInfo );
    }
}

namespace Valdaza.Kernel.Tags.LayoutV2.Helpers
{
    public class LayoutManager
    {
        public LayoutManager( RenderingContext ctx ) { Context = ctx; }

        public RenderingContext Context { get; }
    }

    public class LayoutRenderingInfo
    {
        public ZoneDesc zoneDesc;
    }

    /// <summary>A zone of a layout: its place, size, mode and other parameters, as the layout wrote them.</summary>
    public class ZoneDesc
    {
        public string X, Y, Z, W, H, Mode;
        public System.Collections.Generic.Dictionary<string, string> Parameters { get; } = new System.Collections.Generic.Dictionary<string, string>();

        public string GetParameters( string name ) { return Parameters.TryGetValue( name, out var value ) ? value : null; }
    }

    public static class LayoutStrings
    {
        public const string ATTR_BGCOLOR = "bgcolor";
    }

    public static class ILayoutManagerRetCodeEnum
    {
        public const int RET_DEFAULT = 0;
    }
}
