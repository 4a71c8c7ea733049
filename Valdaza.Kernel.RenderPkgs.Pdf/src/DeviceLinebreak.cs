/*
 * Handles line-break elements in PDF output exactly as DeviceBr does. The sealed class declares no
 * members, so all of its rendering behaviour is inherited.
 */
using Valdaza.Kernel.Core;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.FileManager;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.RenderPkgs.Common;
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
    public sealed class DeviceLinebreak : DeviceBr
    {
    }
}
