/*
 * Renders a checkbox element as a PDF AcroForm check box field. BeginRender creates the field and
 * sets its on or off state from the element's boolean value. It then places the field at an
 * absolute rectangle through DrawField, or wraps it in a left-aligned table with an optional
 * prompt cell. Finally it registers the field with the rendering context for submission, error
 * placement and default attributes. DrawField supplies the visual appearances for the "true" and
 * "Off" states, either through the form's drawing routine or by building them directly.
 */
namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    using System;
    using Valdaza.Kernel.Core.Compiler;
    using Valdaza.Kernel.Core.CoreElements;
    using Valdaza.Kernel.Core.Render;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Ubiquis.Kernel.Core;
    using Ubiquis.Kernel.Domains;
    using Ubiquis.Kernel.Expressions;
    using Valdaza.Kernel.Tags.Style.Helpers;
    using Valdaza.Kernel.Tags.List;
    using Ubiquis.Kernel.Meta;
    using Valdaza.Kernel.Tags.Enum;

    public sealed class DeviceCheckbox : DeviceFormElement
    {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            Valdaza.Kernel.Tags.Render.valdaza_checkbox formElem = (Valdaza.Kernel.Tags.Render.valdaza_checkbox)elm;

            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            PdfWriter writer = canvas.PdfWriter;
            ProgEvalContext evalCtx = ctx.EvalContext;

            DeviceFormElement.InitFormInputContext(ctx, elm, false);

            string name = elm.GetNameOrIdFilter(evalCtx);            

            PdfFormField field = PdfFormField.CreateCheckBox(writer);
            field.FieldName = name;
            // Only the print flag is set, so the annotation is printed with the page.
            field.Flags = PdfAnnotation.FLAGS_PRINT;
            // Boolean ToString gives "True" or "False". Lowercasing and mapping "false" to "Off"
            // yields "true" or "Off", the same state names used for the field and its appearances.
            string strVal = formElem.GetBooleanValue(ctx).ToString().ToLower();
            if (strVal.Equals("false"))
            {
                strVal = "Off";
            }
            // The on state is named "true" and the off state "Off". These must match the
            // appearance names DrawField registers, or the chosen state has no appearance to show.
            if (formElem.GetBooleanValue(ctx))
            {
                field.AppearanceState = "true";
                field.ValueAsName = "true";
            }
            else
            {
                field.ValueAsName = "Off";
                field.AppearanceState = "Off";
            }
            writer.AddAnnotation(field);

            if (formElem.HasAbsolutePosition())
            {
                int left = formElem.GetLeftI(evalCtx);
                int top = formElem.GetTopI(evalCtx);
                int width = formElem.GetWidthI(evalCtx, 10);
                int height = formElem.GetHeightI(evalCtx, 10);
                // iTextSharp Rectangle takes lower-left then upper-right corners, so top is used
                // as the lower y; e.g. left 50, top 700, width 10, height 10 gives
                // (50,700)-(60,710).
                Rectangle pos = new Rectangle(left, top, left + width, top + height);
                DrawField(ctx, field, elm, pos, strVal);
            }
            else
            {
                // Flow layout: the field goes into a table, which gets a second column only when a
                // prompt exists, so the prompt cell sits to the field's left.
                int numCells = 1;

                string prompt = formElem.GetPrompt(evalCtx);
                if (prompt != null)
                {
                    numCells = 2;
                }
                PdfPTable table = new PdfPTable(numCells);
                table.HorizontalAlignment = Element.ALIGN_LEFT;
                table.ExtendLastRow = false;

                if (prompt != null)
                {
                    PdfPCell cell = new PdfPCell();
                    cell.AddElement(new Chunk(prompt));
                    // Zero border and border width keep the prompt cell free of visible lines.
                    cell.Border = 0;
                    cell.BorderWidth = 0;
                    table.AddCell(cell);
                }
                DeviceCanvas.AddField(ctx, field, formElem, table, strVal, this);
                canvas.AddChild(table);
            }
            ctx.SubmitFormElement(name, formElem.BindingExpression, UbiValidateElement.FieldTypeEnum.CheckBox);

            if (formElem.HasAbsolutePosition())
            {
                int left = formElem.GetLeftI(evalCtx);
                int top = formElem.GetTopI(evalCtx);
                int width = formElem.GetWidthI(evalCtx);
                int height = formElem.GetHeightI(evalCtx);
                // The error position for this field moves to the field's right edge at its top;
                // e.g. left 50 and width 10 put it at X 60.
                AbsPosition pos = (AbsPosition)ctx.GetErrorPosition(name);
                pos.X = left + width;
                pos.Y = top;
            }

            DeviceFormElement.SetDefaultFormElementAttribute(ctx, elm, name, field, true);

            ctx.AddErrorElement(name, formElem.BindingExpression);

            return ValdazaRenderResult.sg_rend_success;
        }

        public override void DrawField(RenderingContext ctx, PdfFormField field, ValdazaElement elm, Rectangle 
        pos, string defaultVal)
        {
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            PdfAcroForm acroform = canvas.CurrentForm;
            Valdaza.Kernel.Tags.Render.valdaza_checkbox formElem = (Valdaza.Kernel.Tags.Render.valdaza_checkbox)elm;

            ValdazaRenderElement renderElem = (ValdazaRenderElement)(object)elm;
            // The widget is placed at pos with inverted highlighting before any appearance is
            // attached.
            field.SetWidget(pos, PdfAnnotation.HighlightInvert);
            bool drawWidget = false;
            // An explicit DrawWidget on the element wins; otherwise the enclosing form's setting
            // applies.
            if (renderElem.DrawWidget != null)
            {
                drawWidget = renderElem.GetDrawWidget();
            }
            else
            {
                drawWidget = ((ValdazaRenderElement)ctx.Form).GetDrawWidget();
            }
            ValdazaCheckRadioAppearanceEnum? appearance = formElem.GetAppearance();
            if (drawWidget)
            {
                // The form draws the appearances itself, with "true" as the on-state name matching
                // BeginRender.
                acroform.DrawCheckBoxAppearences(field, "true", pos.Left, pos.Bottom,
                pos.Right, pos.Top);
            }
            else
            {
                // Manual path: ZapfDingbats at size 12 is used both for the default appearance
                // string and for the glyph in the on appearance.
                BaseFont tf = BaseFont.CreateFont("ZapfDingbats", "Cp1252", false);
                PdfContentByte cb = canvas.PdfWriter.DirectContent;
                PdfAppearance app = cb.CreateAppearance(pos.Right - pos.Left, pos.Top
                - pos.Bottom);
                // The duplicate keeps only the font and fill settings and becomes the field's
                // default appearance string.
                PdfAppearance da = (PdfAppearance)app.Duplicate;
                da.SetFontAndSize(tf, 12);
                da.ResetRgbColorFill();
                field.DefaultAppearanceString = da;
                app.SaveState();
                app.ResetRgbColorFill();
                app.BeginText();
                app.SetFontAndSize(tf, 12);
                // The glyph is the string "4", or "5" when the element asks for the Star
                // appearance.
                string ok = "4";
                if (appearance == ValdazaCheckRadioAppearanceEnum.Star)
                {
                    ok = "5";
                }
                // The glyph is centered horizontally and placed vertically at half the height less
                // 3.6; e.g. a 10 by 10 box puts it at (5, 1.4).
                app.ShowTextAligned(PdfContentByte.ALIGN_CENTER, ok, (pos.Right -
                pos.Left) / 2, (pos.Top - pos.Bottom) / 2 - 3.6f, 0);
                app.EndText();
                app.RestoreState();
                field.SetAppearance(PdfAnnotation.AppearanceNormal, "true", app);

                // The "Off" appearance is an empty template of the same size, so the unchecked box
                // shows nothing inside.
                PdfAppearance offApp = cb.CreateAppearance(pos.Right - pos.Left, pos.Top

                - pos.Bottom);
                field.SetAppearance(PdfAnnotation.AppearanceNormal, "Off", offApp);
            }
        }

        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.sg_rend_success;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.sg_rend_success;
        }
    }
}
