using System;

using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreElements;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Valdaza.Kernel.Tools.Image;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Core.Compiler;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
	/// <summary>
	/// Renders a button as a PDF push-button form field with value "go". When IsNeedLink allows it,
	/// the button gets an action that submits the form as XFDF, including fields with no value. The
	/// target URL comes from GetActionUrl when the button has an action, otherwise from its
	/// destination. An absolutely positioned button is drawn at once through DrawField. Otherwise
	/// the canvas places it, receiving this renderer so it can call DrawField with the computed
	/// rectangle.
	/// </summary>
	public sealed class DeviceButton : DeviceFormElement
	{
		public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
		{
            ProgEvalContext theContext = ctx.EvalContext;
            valdaza_button button = (valdaza_button)elm;
			DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;

            string filteredNameOrId = elm.GetNameOrIdFilter(theContext);
            string defaultString = button.GetPrompt(theContext);

			PdfWriter writer = canvas.PdfWriter;
			PdfFormField field = PdfFormField.CreatePushButton(writer);
			field.Button = PdfFormField.FF_PUSHBUTTON;
			field.SetPage();
            // The field name is the element's filtered name or id.
            field.FieldName = filteredNameOrId; // only one
			// http://support.adobe.com/devsup/faqs-n-tips.nsf/docid/56DA55AF8904E26D86256C9400738A77

			field.ValueAsString = "go";
			if (IsNeedLink(ctx, button))
			{
                string action = button.GetAction(theContext);
                string destination = button.GetDestination(theContext);

                string actionStr = null;
                if (action != null)
                {
                    // The button is passed as a form element with href support on. In print mode
                    // or editable output, the URL is an empty or no-op javascript string, and that
                    // string becomes the submit target.
                    actionStr = DeviceBaseElement.GetActionUrl(ctx, button, button.GetAction(theContext), button.GetActionMode(),
                        true, null, null, true, true, false, null);
                }
                else
                {
                    actionStr = destination;
                }

                PdfAction act = PdfAction.CreateSubmitForm(actionStr, null,
                    PdfAction.SUBMIT_INCLUDE_NO_VALUE_FIELDS |
                    PdfAction.SUBMIT_XFDF);

				field.Action = act;
			}
			// The annotation is added to the writer before the widget rectangle is set by
			// DrawField.
			writer.AddAnnotation(field);
            if (button.HasAbsolutePosition())
                {
                int left = button.GetLeftI(theContext);
                int top = button.GetTopI(theContext);
                int width = button.GetWidthI(theContext, 10);
                int height = button.GetHeightI(theContext, 10);
                // iTextSharp's Rectangle takes lower-left then upper-right corners, so top is used
                // as the lower y. Width and height default to 10. For example, left 20, top 100
                // gives (20,100)-(30,110).
                Rectangle pos = new Rectangle(left, top, left + width, top + height);
                DrawField(ctx, field, elm, pos, defaultString);
            }
            else
            {
                canvas.AddField(ctx, field, elm, defaultString, this as DeviceFormElement);
            }
            return ValdazaRenderResult.VALDAZA_OK;
		}

		/// <summary>
		/// Sets the widget area with inverted highlight on click, then draws the button with the
		/// prompt text in the canvas's current font. DrawField depends on CurrentForm and
		/// CurrentFont being set on the canvas.
		/// </summary>
		public override void DrawField(RenderingContext ctx, PdfFormField field, ValdazaElement elm, Rectangle pos, String defaultVal)
		{
			DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
			PdfAcroForm acroForm = canvas.CurrentForm;

			Font font = canvas.CurrentFont;
			field.SetWidget(pos, PdfAnnotation.HighlightInvert);
			acroForm.DrawButton(field, defaultVal, font.BaseFont, font.Size,
					pos.Left, pos.Bottom, pos.Right, pos.Top);
	  }

		public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
		{
			return ValdazaRenderResult.VALDAZA_OK;
		}

		public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
		{
			return ValdazaRenderResult.VALDAZA_OK;
		}
	}
}
