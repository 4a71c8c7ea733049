/*
 * Renders a password form field into the PDF. BeginRender resolves the field name, style font,
 * edit value, size and maximum length, then builds an AcroForm text field with password, comb and
 * no-scroll options and adds it to the writer. The field is either drawn at an absolute rectangle
 * through DrawField or wrapped in a one- or two-column table with an optional prompt and handed to
 * DeviceCanvas.AddField. It is then registered for submission and error handling, and any font
 * pushed for the style is popped. DrawField chooses between a form-drawn widget and a custom
 * appearance that shows asterisks in place of the value.
 */
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Enum;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style;
using Valdaza.Kernel.Tags.Style.Helpers;
using System;
using Valdaza.Kernel.Core.Compiler;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Windows.Forms;
using Ubiquis.Kernel.Expressions;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Domains;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DevicePassword : DeviceFormElement
    {
        #region IRenderDevice Membres

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // context
            ProgEvalContext eval = ctx.EvalContext;
            valdaza_password formEl = (valdaza_password)elm;
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;

            // field name
            string name = elm.GetNameOrIdFilter(eval);

            // set font
            bool restoreFont = false;
            // RenderStyleFont reports whether it pushed a font; the flag is kept so that exactly
            // that font is popped at the end of the method.
            ValdazaStyleContext.StyleTab styleTab = ((ValdazaStyleContext)ctx.GetExtender("StyleContext")).GetStyleFor(formEl);
            restoreFont = canvas.RenderStyleFont(styleTab);
            if (canvas.CurrentFont == null)
                canvas.PushFont(FontFactory.GetFont(FontFactory.COURIER));

            // get form field
            PdfWriter writer = canvas.PdfWriter;
            string val = formEl.GetEditValue(ctx);

            // get size
            string size = null;
            // The size attribute wins; cols is used only when size is absent. If both are missing
            // or not numeric, Parse returns the default -1, which means no limit below.
            size = formEl.GetSize();
            if (size == null)
                size = formEl.GetCols(eval);
            int pdfSize = UbiInteger.Parse(size, -1);
            // get max length
            int lenMax = UbiInteger.Parse(formEl.GetMaxLength(eval), -1);
            // Truncates the value to the maximum length: with maxlength 4, "secret" becomes
            // "secr". A null value or a missing limit (-1) leaves it unchanged.
            if (lenMax != -1 && val != null && val.Length > lenMax)
                val = val.Substring(0, lenMax);


            // The rectangle is empty here; the real position is given later by SetWidget in
            // DrawField.
            var p_EditBox = new TextField(writer,
                        new Rectangle(0, 0, 0, 0),
                        name);

            // The size, not the maximum length, becomes the PDF character limit. With the COMB
            // option, the box is split into that many equal cells.
            if (pdfSize != -1)
                p_EditBox.MaxCharacterLength = pdfSize;
            p_EditBox.Options = BaseField.PASSWORD | BaseField.DO_NOT_SCROLL | BaseField.DO_NOT_SPELL_CHECK | BaseField.COMB;
            p_EditBox.BorderWidth = 2;

            PdfFormField p_Field = p_EditBox.GetTextField();

            p_Field.FieldName = name;

            p_Field.Flags = PdfFormField.FLAGS_PRINT;
            // Value and default value are both set to the truncated text, so resetting the form
            // shows the same content.
            p_Field.ValueAsString = val;
            p_Field.DefaultValueAsString = val;

            // SetPage ties the annotation to the page currently being written.
            p_Field.SetPage();

            writer.AddAnnotation(p_Field);

            // The rectangle runs from (left, top) to (left+width, top+height). For example, left
            // 10, top 20, width 100 and height 15 give (10,20)-(110,35).
            if (elm.HasAbsolutePosition())
            {
                // positionned
                int x = elm.GetLeftI(eval);
                int y = elm.GetTopI(eval);
                int wth = elm.GetWidthI(eval);
                int hgt = elm.GetHeightI(eval);
                Rectangle pos = new Rectangle(x, y, (x + wth), (y + hgt));
                DrawField(ctx, p_Field, elm, pos, val);
            }
            else
            {
                //in this case we insert the formfield into a table, for position
                int widths = 1;
                string prompt = formEl.GetPrompt(eval);
                //if there is a prompt, we need to insert one column
                if (prompt != null)
                    widths = 2;
                // Without absolute coordinates, the field is placed by the table flow: one column
                // for the field, plus a borderless column before it when a prompt exists.
                PdfPTable table = new PdfPTable(widths);
                table.HorizontalAlignment = Element.ALIGN_LEFT;
                table.ExtendLastRow = false;
                //we insert the prompt
                if (prompt != null)
                {
                    PdfPCell cell = new PdfPCell();
                    cell.AddElement(new Chunk(prompt));
                    cell.Border = Rectangle.NO_BORDER;
                    cell.BorderWidth = 0f;
                    table.AddCell(cell);
                }
                //we add the form field and draw it
                DeviceCanvas.AddField(ctx, p_Field, elm, table, val, this);
                canvas.AddChild(table);
            }


            // submit
            ctx.SubmitFormElement(name, formEl.BindingExpression, UbiValidateElement.FieldTypeEnum.Text);

            // The error marker is placed just right of the field on the same line: for the example
            // above, X = 110 and Y = 20.
            if (elm.HasAbsolutePosition())
            {
                int x = elm.GetLeftI(eval);
                int y = elm.GetTopI(eval);
                int wth = elm.GetWidthI(eval);
                int hgt = elm.GetHeightI(eval);
                AbsPosition p_ErrorBox = (AbsPosition)ctx.GetErrorPosition(name);
                p_ErrorBox.X = (x + wth);
                p_ErrorBox.Y = y;
            }

            // attributes
            SetDefaultFormElementAttribute(ctx, elm, name, p_Field, true);

            // save field for error mngmt
            ctx.AddErrorElement(name, formEl.BindingExpression);

            // restore font
            if (restoreFont)
                canvas.PopFont();

            // done
            return ValdazaRenderResult.Continue;
        }

        public override void DrawField(RenderingContext ctx,
                                        PdfFormField field,
                                        ValdazaElement elm,
                                        Rectangle pos,
                                        string defaultVal)
        {
            // Called from BeginRender with the absolute rectangle; it sets the widget position and
            // builds the visual appearance of the field.
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            PdfContentByte cb = canvas.PdfWriter.DirectContent;
            Font font = canvas.CurrentFont;
            PdfAcroForm form = canvas.CurrentForm;
            valdaza_password formEl = (valdaza_password)elm;
            ProgEvalContext eval = ctx.EvalContext;
            string name = elm.GetNameOrIdFilter(eval);
            UbiExpression binding = formEl.BindingExpression;

            ValdazaRenderElement renderEl = (ValdazaRenderElement)elm;
            valdaza_form form1 = (valdaza_form)ctx.Form;

            //get drawing mode
            bool drawWidget = false;
            ValdazaHighlightMode? mode = ValdazaHighlightMode.NONE;
            //widget
            if (renderEl.DrawWidget != null)
                drawWidget = renderEl.GetDrawWidget();
            else
                drawWidget = form1.GetDrawWidget();
            //highlight
            if (renderEl.HighlightMode != null)
                mode = renderEl.GetHighlightMode();
            else
                mode = form1.GetHighlightMode();

            // test if error
            if (ctx.GetFormElementError(name, binding) != null)
                mode = ValdazaHighlightMode.ERROR_MODE;

            // bug iText, il faut sette la position avant le mode de highlight
            // sinon celui ci ne fonctionne pas
            field.SetWidget(pos, PdfAnnotation.HighlightInvert);

            if (!drawWidget)
            {
                // Only the size attribute is read here, not cols, so a field sized by cols gets -1
                // and no character spacing.
                int p_CharLen = UbiInteger.Parse(formEl.GetSize(), -1);
                float fontsize = canvas.CurrentFont.Size;
                PdfAppearance appearance = cb.CreateAppearance(
                            pos.Right - pos.Left,
                            pos.Top - pos.Bottom);
                PdfAppearance freeTextSize = (PdfAppearance)appearance.Duplicate;
                freeTextSize.SetFontAndSize(font.BaseFont, fontsize);
                freeTextSize.SetColorFill(BaseColor.Black);
                field.DefaultAppearanceString = freeTextSize;

                // calculate character spacing
                float charWidth = (float)(pos.Right - pos.Left) / p_CharLen;
                float letterWidth = font.BaseFont.GetWidthPoint('a', fontsize);
                float spacing = charWidth - letterWidth;

                //highlight mode
                if (mode == ValdazaHighlightMode.QUERY_MODE)
                {
                    appearance.SaveState();
                    appearance.SetColorStroke(BaseColor.Red);
                    appearance.SetLineDash(5.0f, 5.0f, 1f);
                    appearance.MoveTo(1, 1);
                    appearance.LineTo(pos.Right - pos.Left, 1);
                    appearance.Stroke();
                    appearance.RestoreState();
                }
                else if (mode == ValdazaHighlightMode.ERROR_MODE)
                {
                    appearance.SaveState();
                    appearance.SetColorFill(new CmykColor(0x01, 0x00, 0x14, 0x00));
                    appearance.Rectangle(
                            0,
                            0,
                            pos.Right - pos.Left,
                            pos.Top - pos.Bottom);
                    appearance.Fill();
                    appearance.RestoreState();
                }

                //we begin to show the text
                appearance.BeginVariableText();
                appearance.SaveState();
                appearance.Rectangle(0, 0, pos.Right - pos.Left, pos.Top - pos.Bottom);
                appearance.Clip();
                appearance.NewPath();
                appearance.BeginText();
                if (p_CharLen != -1)
                    appearance.SetCharacterSpacing(spacing);

                appearance.SetFontAndSize(font.BaseFont, fontsize);
                appearance.SetColorFill(BaseColor.Black);

                // Text starts 1.5 points from the left and is roughly centred vertically. For a
                // height of 20 and font size 10, the baseline is at 10 - 3 - 0.5 = 6.5.
                appearance.SetTextMatrix(1.5f, (pos.Top - pos.Bottom) / 2 - fontsize * 0.3f - 0.5f);
                // One asterisk is shown per character of the value, so the printed appearance
                // never reveals the text; a null value shows nothing.
                appearance.ShowText(new string('*', (defaultVal ?? "").Length));
                appearance.EndText();
                appearance.RestoreState();

                appearance.EndVariableText();

                field.SetAppearance(PdfAnnotation.AppearanceNormal, appearance);
            }
            else
                form.DrawSingleLineOfText(field, defaultVal, font.BaseFont,
                                    font.Size,
                                    pos.Left,
                                    pos.Bottom,
                                    pos.Right,
                                    pos.Top
                                    );
        }

        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.Continue;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.Continue;
        }
        #endregion
    }
}
