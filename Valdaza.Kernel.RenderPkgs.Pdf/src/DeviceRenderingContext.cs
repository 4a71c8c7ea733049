/*
 * Rendering context for the PDF device that reports the content type application/pdf. It forwards
 * writes, text creation and page breaks to Canvas cast to DeviceCanvas, so each of these calls
 * throws InvalidCastException if Canvas holds another type. Hiding an element is a no-op.
 */
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Style.Helpers;
using System;
using Valdaza.Kernel.Core.Binding;
using System.Xml;

namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public sealed class DeviceRenderingContext : RenderingContext {
		public DeviceRenderingContext(RenderEngine renderEngine) : base(renderEngine) {
		}

		public override ValdazaRenderResult BeginRender() {
			return base.BeginRender();
		}

		public override ValdazaRenderResult EndRender() {
			// Adds the error element "valdaza_Global" before the base class finishes rendering.
			AddErrorElement("valdaza_Global");
			return base.EndRender();
		}

		public void Write(string s) {
			((DeviceCanvas)Canvas).Write(s);
		}

		public override string ContentType {
			get { return "application/pdf"; }
		}

        public override void CreateNewText(String text) {
            ((DeviceCanvas)Canvas).CreateNewText(text);
        }

        /// <summary>
        /// The addBr flag is ignored, so both overloads make the same canvas call.
        /// </summary>
        public override void CreateNewText(String text, bool addBr) {
            ((DeviceCanvas)Canvas).CreateNewText(text);
        }

        public override void HideElement(XmlElement element, bool noSpaceReserve, bool isForm) {
        }

		public override void RenderError(Position position, string target, string text, string action, ValdazaErrorModeEnum errorMode, bool showError, bool showLink) {
			// The cast to AbsPosition throws if a caller passes any other Position type.
			// PeekPosition below supplies an AbsPosition.
			DeviceError.RenderError(this, (AbsPosition) position, target, text, action, errorMode, showError, showLink);
		}

		public override Position PeekPosition {
			// Each read builds a new AbsPosition at 0,0, so no position is tracked between calls.
			get { return new AbsPosition(); }
		}

		public override void StartNewPage() {
			((DeviceCanvas)Canvas).StartNewPage();
		}
	}
}
