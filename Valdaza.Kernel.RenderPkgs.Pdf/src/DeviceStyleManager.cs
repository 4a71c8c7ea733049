/*
 * Style extender for the PDF device. It keeps the session it is given, and its BeginRequest,
 * EndRequest and Reset hooks do nothing.
 */
using Valdaza.Kernel.Core.Server;
using Valdaza.Kernel.Tags.Style.Helpers;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public sealed class DeviceStyleManager : IStyleExtender {
		private ValdazaSession _session;
		public DeviceStyleManager(ValdazaSession session) {
			_session = session;
		}
		override public void BeginRequest() {
		}
		override public void EndRequest() {
		}
        override public void Reset() {
        }
    }
}
