/*
 * Script manager for the PDF device that adds nothing to the base ScriptManager.
 */
using Valdaza.Kernel.Core.Script;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public sealed class DeviceScriptManager: ScriptManager{
		public DeviceScriptManager():base(){
		}
	}
}
