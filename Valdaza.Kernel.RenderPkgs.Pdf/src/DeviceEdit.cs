/*
 * Renders an edit element as a PDF AcroForm text field. BeginRender resolves the style font,
 * falling back to Courier, and trims the value to the maximum length. It builds the field as
 * multiline or comb according to the row count and registers it as a page annotation. The field is
 * then drawn at an absolute rectangle through DrawField, or put in a one- or two-column table with
 * an optional prompt cell. Finally it records the field for submission and error reporting.
 * DrawField takes its highlight and widget modes from the element, or else from the form, and
 * builds the normal appearance stream unless the form draws the widget.
 */
using System;

using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style.Helpers;

using iTextSharp.text.pdf;
using iTextSharp.text;


using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Expressions;


namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceEdit : DeviceFormElement
    {
        #region IDeviceElement Members

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            ProgEvalContext evalContext = ctx.EvalContext;
            valdaza_edit edit = (valdaza_edit)elm;
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            String name = elm.GetNameOrIdFilter(evalContext);
            ValdazaStyleContext styleContext = (ValdazaStyleContext)ctx.GetExtender("StyleContext");
            ValdazaStyleContext.StyleTab style = styleContext.GetStyleFor(edit);

            bool createFormElement = false;

            // The flag returned here is what decides the PopFont at the end of BeginRender.
            createFormElement = canvas.RenderStyleFont(style);

            // DrawField reads the current font's size and BaseFont, so a font must be current
            // before any field is drawn.
            if (canvas.CurrentFont == null)
            {
                canvas.PushFont(FontFactory.GetFont("Courier"));
            }

            InitFormInputContext(ctx, elm, false);

            PdfWriter writer = canvas.PdfWriter;
            String val = edit.GetEditValue(ctx);
            String size = null;

            size = edit.GetSize();

            if (size == null)
            {
                // Size for the preview
                size = edit.GetCols(evalContext);
            }

            // A missing or unparseable value becomes -1, meaning no limit. For example, maxlength
            // "5" with value "abcdefgh" keeps "abcde".
            int iSize = UbiInteger.Parse(size, -1);
            int maxLength = UbiInteger.Parse(edit.GetMaxLength(evalContext), -1);

            if ((maxLength != -1) && (val != null) && (val.Length > maxLength))
            {
                val = val.Substring(0, maxLength);
            }

            // For absolutely positioned fields, DrawField's SetWidget call replaces this zero
            // rectangle with the real one.
            TextField tf = new TextField(writer, new Rectangle(0, 0, 0, 0), name);

            if (iSize != -1)
            {
                // The character limit comes from size (or cols), not from maxLength, which only
                // trims the initial value.
                tf.MaxCharacterLength = iSize;
            }

            tf.Options = BaseField.DO_NOT_SPELL_CHECK | BaseField.DO_NOT_SCROLL;

            // Rows default to 1 when missing. More than one row gives a multiline field. Otherwise
            // COMB spreads the characters over MaxCharacterLength equal cells.
            if ((UbiInteger.Parse(edit.GetRows(evalContext), 1) > 1))
            {
                tf.Options |= BaseField.MULTILINE;
            }
            else
            {
                tf.Options |= BaseField.COMB;
            }

            PdfFormField field = tf.GetTextField();
            field.FieldName = name;
            field.ValueAsString = val;
            // The value and the default value both hold the trimmed text, so a form reset returns
            // to it.
            field.Flags = PdfFormField.FLAGS_PRINT;

            field.DefaultValueAsString = val;
            // The field is bound to the current page before it is added as an annotation.
            field.SetPage();
            writer.AddAnnotation(field);

            if (elm.HasAbsolutePosition())
            {
                int left = elm.GetLeftI(evalContext);
                int top = elm.GetTopI(evalContext);
                int width = elm.GetWidthI(evalContext);
                int height = elm.GetHeightI(evalContext);

                // left and top are used as the lower-left corner. For example, left 100, top 700,
                // width 200 and height 20 give (100,700)-(300,720).
                Rectangle r = new Rectangle(left, top, left + width, top + height);

                DrawField(ctx, field, elm, r, val);
            }
            else
            {
                // Use a table for positionning
                int nbCols = 1;

                String prompt = edit.GetPrompt(evalContext);

                // A prompt adds a first, borderless column that holds the prompt text before the
                // field.
                if (prompt != null)
                {
                    nbCols = 2;
                }

                PdfPTable table = new PdfPTable(nbCols);
                table.HorizontalAlignment = Element.ALIGN_LEFT;
                table.ExtendLastRow = false;


                if (prompt != null)
                {
                    PdfPCell copyright = new PdfPCell();
                    copyright.AddElement(new Chunk(prompt));
                    copyright.Border = 0;
                    copyright.BorderWidth = 0;
                    table.AddCell(copyright);
                }

                DeviceCanvas.AddField(ctx, field, elm, table, val, this);
            
                canvas.AddChild(table);
            }

            // The name and binding are registered as a Text field, so the submitted value maps
            // back to the binding.
            ctx.SubmitFormElement(name, edit.BindingExpression, Ubiquis.Kernel.Domains.UbiValidateElement.FieldTypeEnum.Text);

            // Positionnement
            if (elm.HasAbsolutePosition())
            {
                int left = elm.GetLeftI(evalContext);
                int top = elm.GetTopI(evalContext);
                int width = elm.GetWidthI(evalContext);
                // ReSharper disable once UnusedVariable
                int height = elm.GetHeightI(evalContext);

                // The error marker goes to the field's right edge at its top: left 100 and width
                // 200 give X 300. The cast requires the context to hold absolute positions.
                AbsPosition p = (AbsPosition)ctx.GetErrorPosition(name);
                p.X = left + width;
                p.Y = top;
            }


            DeviceFormElement.SetDefaultFormElementAttribute(ctx, elm, name, field, true);

            ctx.AddErrorElement(name, edit.BindingExpression);

            if (createFormElement)
            {
                canvas.PopFont();
            }

            return ValdazaRenderResult.OK;
        }

        /// <summary>
        /// Element-level DrawWidget and HighlightMode settings override the form-wide ones. A
        /// recorded error for the field forces ERROR mode with its own fill colour.
        /// </summary>
        public override void DrawField(RenderingContext ctx, PdfFormField field, ValdazaElement elm, Rectangle pos, String defaultVal)
        {
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            PdfContentByte cb = canvas.PdfWriter.DirectContent;
            Font currentFont = canvas.CurrentFont;
            PdfAcroForm acroForm = canvas.CurrentForm;
            valdaza_edit edit = (valdaza_edit)elm;

            ProgEvalContext evalContext = ctx.EvalContext;

            string name = elm.GetNameOrIdFilter(evalContext);
            UbiExpression bindingFormula = edit.BindingExpression;

            ValdazaRenderElement ree = (ValdazaRenderElement)elm;
            valdaza_form form = (valdaza_form)ctx.Form;

            bool drawWidget = false;
            ValdazaHighlightMode? shm = ValdazaHighlightMode.NONE;

            if (ree.DrawWidget != null)
            {
                drawWidget = ree.GetDrawWidget();
            }
            else
            {
                drawWidget = form.GetDrawWidget();
            }

            CmykColor highlightColor = new CmykColor(1, 0, 20, 0);

            if (ree.HighlightMode != null)
            {
                shm = ree.GetHighlightMode();
            }
            else
            {
                shm = form.GetHighlightMode();
            }


            if (ctx.GetFormElementError(name, bindingFormula) != null)
            {
                shm = ValdazaHighlightMode.ERROR;
                highlightColor = new CmykColor(0, 255, 255, 0);
            }


            // SetWidget places the widget at pos and inverts its colours when it is clicked.
            field.SetWidget(pos, PdfAnnotation.HighlightInvert);

            // Without a drawn widget, the appearance stream is built here. Otherwise the form's
            // DrawSingleLineOfText renders the text.
            if (!drawWidget)
            {
                int size = UbiInteger.Parse(edit.GetSize(), -1);

                // Create AcroForm widget
                float fontSize = canvas.CurrentFont.Size;
                if (fontSize == Font.UNDEFINED)
                {
                    fontSize = Font.DEFAULTSIZE;
                }
                PdfAppearance tp = cb.CreateAppearance(pos.Right - pos.Left, pos.Top - pos.Bottom);

                // The duplicate carries only the font and black fill, as the default appearance
                // that viewers use when they regenerate the text.
                PdfAppearance da = (PdfAppearance)tp.Duplicate;

                da.SetFontAndSize(currentFont.BaseFont, fontSize);
                da.SetColorFill(BaseColor.Black);
                field.DefaultAppearanceString = da;

                // Per-character spacing fills the width evenly. With width 200 and size 10 each
                // character gets 20 pt; Courier 'a' at 10 pt is 6 pt wide, so 14 pt of extra
                // spacing is added. It is applied only when size is known.
                float charSpacing = (pos.Right - pos.Left) / size;
                float charWidth = currentFont.BaseFont.GetWidthPoint('a', fontSize);
                float diffWidth = charSpacing - charWidth;

                // SPLITTED draws a red dashed underline 1 pt above the bottom. ERROR fills the
                // whole box with highlightColor.
                if (shm == ValdazaHighlightMode.SPLITTED)
                {
                    tp.SaveState();
                    tp.SetColorStroke(BaseColor.Red);
                    tp.SetLineDash(5, 5, 1);
                    tp.MoveTo(1, 1);
                    tp.LineTo(pos.Right - pos.Left, 1);
                    tp.Stroke();
                    tp.RestoreState();
                }
                else if (shm == ValdazaHighlightMode.ERROR)
                {
                    tp.SaveState();
                    tp.SetColorFill(highlightColor);
                    tp.Rectangle(0, 0, pos.Right - pos.Left, pos.Top - pos.Bottom);
                    tp.Fill();
                    tp.RestoreState();
                }



                // Each "\n"-separated line is drawn 1.2 × fontSize below the previous one,
                // starting from the top, 3 pt from the left. With height 60 and font size 10, the
                // baselines are 48, 36 and 24.
                if (UbiInteger.Parse(edit.GetRows(evalContext), 1) > 1)
                {
                    // Multi-lignes
                    da.SetFontAndSize(currentFont.BaseFont, fontSize);
                    da.ResetRgbColorFill();
                    field.DefaultAppearanceString = da;
                    tp.BeginVariableText();
                    tp.SaveState();
                    tp.Clip();
                    tp.NewPath();
                    tp.BeginText();
                    tp.SetFontAndSize(currentFont.BaseFont, fontSize);
                    tp.ResetRgbColorFill();
                    tp.SetTextMatrix(4, 5);

                    System.util.StringTokenizer st = new System.util.StringTokenizer(defaultVal, "\n");
                    float h = pos.Top - pos.Bottom;

                    while (st.HasMoreTokens())
                    {
                        h -= fontSize * 1.2f;
                        tp.ShowTextAligned(Element.ALIGN_LEFT, st.NextToken(), 3f, h, 0f);
                    }

                    tp.EndText();
                    tp.RestoreState();
                    tp.EndVariableText();
                    field.SetAppearance(PdfAnnotation.AppearanceNormal, tp);
                }
                else
                {
                    // Mono-ligne
                    tp.BeginVariableText();
                    tp.SaveState();
                    tp.Rectangle(0, 0, pos.Right - pos.Left, pos.Top - pos.Bottom);
                    tp.Clip();
                    tp.NewPath();
                    tp.BeginText();
                    if (size != -1)
                    {
                        tp.SetCharacterSpacing(charSpacing - charWidth);
                    }
                    tp.SetFontAndSize(currentFont.BaseFont, fontSize);
                    tp.SetColorFill(BaseColor.Black);
                    // The baseline is centred vertically: height 20 and font size 10 give 10 − 3 −
                    // 0.5 = 6.5.
                    tp.SetTextMatrix(1.5f, (pos.Top - pos.Bottom) / 2 - fontSize * 0.3f - 0.5f);
                    // A null value is drawn as empty text.
                    tp.ShowText(defaultVal ?? "");
                    tp.EndText();
                    tp.RestoreState();
                    tp.EndVariableText();
                }
                field.SetAppearance(PdfAnnotation.AppearanceNormal, tp);
                return;
            }
            else
            {
                // Create text widget	
                acroForm.DrawSingleLineOfText(field, defaultVal, currentFont.BaseFont, currentFont.Size, pos.Left, pos.Bottom, pos.Right, pos.Top);
            }
        }


        /// <summary>
        /// All output is produced in BeginRender, so ending and child rendering add nothing.
        /// </summary>
        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        #endregion

    }
}
