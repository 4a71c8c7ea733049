/*
 * Registers the PDF output device with the server's render engine. An output factory built from
 * the device name "pdf", this package name and the class prefix "Device" is registered first, then
 * the Absolute and Extarray layouts are loaded for that device. Init reads
 * ValdazaServer.Server.RenderEngine, so the server must exist before it is called.
 */
using Valdaza.Kernel.Core.Server;
using System;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.Output;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public class PdfPackage {

		public static readonly string PDF_DEVICE = "pdf";

		public static readonly String PDF_PACKAGE = "Valdaza.Kernel.RenderPkgs.Pdf";

		public static readonly String PDF_CLASS_PREFIX = "Device";


		public PdfPackage() {
		}

		public static void Init() {
			RenderEngine renderEngine = ValdazaServer.Server.RenderEngine;
			
			renderEngine.RegisterOutputPackage(new ValdazaOutputFactory(PDF_DEVICE, PDF_PACKAGE, PDF_CLASS_PREFIX));

			// on charge les layouts physiques requis			
			renderEngine.InitDeviceLayout("Absolute", PDF_DEVICE);		//absolutelayout	
			renderEngine.InitDeviceLayout("Extarray", PDF_DEVICE);	//extarraylayout
		}
	}
}
