/*
 * Table element for the PDF device, taking all its rendering from DeviceBaseList.
 */
using Valdaza.Kernel.Core;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.LayoutV2.Helpers;
using Valdaza.Kernel.Core.CoreElements;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public sealed class DeviceTable : DeviceBaseList {		
	}
}
