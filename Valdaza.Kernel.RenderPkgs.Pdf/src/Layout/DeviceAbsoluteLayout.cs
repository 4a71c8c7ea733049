/*
 * Absolute layout for the PDF device. Before each element renders, the element's zone description
 * supplies background colour, left, top, stacking order, width, height and position mode, and
 * these strings are copied onto the element. All other layout, section and zone hooks are empty,
 * so the layout draws nothing itself.
 */
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.LayoutV2.Helpers;
using Valdaza.Kernel.Tags.LayoutV2;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Binding;

namespace Valdaza.Kernel.RenderPkgs.Pdf.Layout{
	public class DeviceAbsolutelayout : IDeviceNotHostLayout {

		public DeviceAbsolutelayout() {
		}

		/// <summary>
		/// Each zone value is copied only when it is non-null, so the element keeps its current
		/// value for any value the zone leaves out. For example, a zone with X "10" and no Y sets
		/// Left to "10" and leaves Top unchanged.
		/// </summary>
		public override int BeginElementRendering(RenderingContext ctx, ValdazaRenderElement elm, LayoutRenderingInfo layoutRenderingInfo) {
			ZoneDesc desc = layoutRenderingInfo.zoneDesc;
			if (desc == null) {//no zone for element
				return ILayoutManagerRetCodeEnum.RET_DEFAULT;
			}

			// The background colour is read from the zone's parameters, while the position and
			// size values come from dedicated properties.
			string bgcolor = desc.GetParameters(LayoutStrings.ATTR_BGCOLOR);
			string x = desc.X; 
			string y = desc.Y;
			string z = desc.Z;
			string w = desc.W; 
			string h = desc.H;
			string mode = desc.Mode;

			//try to set unused attributes on html elements (Only for element rendered with hostlayout) 
			if (bgcolor != null) {
				elm.BgColor = bgcolor;
			}
			if (x != null) {
				elm.Left = x;
			}
			if (y != null) {
				elm.Top = y;
			}				
			if (z != null) {
				elm.ZIndex = z;
			}				
			if (w != null) {
				elm.Width = w;
			}
			if (h != null) {
				elm.Height = h;
			}
			//position				
			if (mode != null) {
				elm.Position = mode;
			}

			// RET_DEFAULT is returned on both paths, so the caller applies its default handling
			// whether or not the element has a zone.
			return ILayoutManagerRetCodeEnum.RET_DEFAULT;
		}
		public override void EndElementRendering(RenderingContext ctx, ValdazaRenderElement elm, LayoutRenderingInfo layoutRenderingInfo) {
		}

		public override void BeginSection(RenderingContext ctx, ValdazaRenderContainerElement elm, LayoutRenderingInfo layoutRenderingInfo) {
		}
		public override void EndSection(RenderingContext ctx, ValdazaRenderContainerElement elm, LayoutRenderingInfo layoutRenderingInfo) {
		}

		public override void BeginLayout(RenderingContext ctx, ValdazaRenderContainerElement elm, LayoutRenderingInfo layoutRenderingInfo) {
		}
		public override void EndLayout(RenderingContext ctx, ValdazaRenderContainerElement elm, LayoutRenderingInfo layoutRenderingInfo) {
		}

		public override void BeginZone(RenderingContext ctx, ValdazaRenderElement elm, string zoneName, int delimiterType, ZoneDesc desc, LayoutRenderingInfo layoutRenderingInfo) {
		}
        public override void EndZone(RenderingContext ctx, ValdazaRenderElement elm, string zoneName, int delimiterType, ZoneDesc desc, LayoutRenderingInfo layoutRenderingInfo) {
		}	

	}
}
