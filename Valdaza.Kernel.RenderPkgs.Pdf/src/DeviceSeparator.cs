/*
 * Separator element for the PDF device, with all behaviour inherited unchanged from DeviceHr.
 */
using Valdaza.Kernel.Core.Render;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public sealed class DeviceSeparator : DeviceHr {
	}
}
