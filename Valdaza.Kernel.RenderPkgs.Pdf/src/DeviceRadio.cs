/*
 * Renders one radio button into the PDF. Buttons share a parent radio field, looked up on the
 * canvas by group name. The group name is the binding formula unless an explicit group name is
 * set. The parent is created on first use with the edit value as its selected state and stored for
 * later buttons. Each button is an empty kid field whose state is its own value when that matches
 * the edit value, otherwise "Off". It is then drawn absolutely or placed in a table, and
 * registered for submission and error handling. DrawField uses the form's drawings when widgets
 * are on, else a ZapfDingbats glyph.
 */
using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Domains;
using Ubiquis.Kernel.Expressions;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Enum;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style;
using Valdaza.Kernel.Tags.Style.Helpers;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceRadio : DeviceFormElement
    {
        #region IRenderDevice Membres

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // context
            ProgEvalContext eval = ctx.EvalContext;
            valdaza_radio formEl = (valdaza_radio)elm;
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;

            // field name
            PdfWriter writer = canvas.PdfWriter;
            string name = elm.GetNameOrIdFilter(eval);
            // By default, buttons bound to the same expression form one group; an explicit
            // GroupName overrides this, so buttons can be grouped differently.
            string groupName = formEl.BindingExpression.ExpressionFormula;
            InitFormInputContext(ctx, elm, false);
            if (formEl.GroupName != null)
                groupName = formEl.GroupName;

            // current font
            if (canvas.CurrentFont == null)
                canvas.PushFont(FontFactory.GetFont(FontFactory.TIMES_ROMAN));

            string value = formEl.GetValue(eval);
            string editValue = formEl.GetEditValue(ctx);

            // The canvas keeps the parent fields by group name, so each later button with the same
            // name joins the group created by the first.
            PdfFormField p_RadioGroup = canvas.GetRadioGroup(groupName);

            if (p_RadioGroup == null)
            {
                // The true argument makes the group unable to toggle off: clicking the selected
                // button leaves it selected.
                p_RadioGroup = PdfFormField.CreateRadioButton(writer, true);

                p_RadioGroup.FieldName = groupName;
                // The group's value and state are taken from the edit value only when the group is
                // created; later buttons do not change them.
                p_RadioGroup.ValueAsName = editValue;
                p_RadioGroup.AppearanceState = editValue;

                canvas.SetRadioGroup(groupName, p_RadioGroup);
            }

            PdfFormField p_RadioButton = PdfFormField.CreateEmpty(writer);

            p_RadioButton.AppearanceState = "Off";
            p_RadioButton.Flags = PdfFormField.FLAGS_PRINT;

            // A button with value "A" is shown as selected when the edit value is "A", and as
            // "Off" when it is "B".
            if (value.Equals(editValue))
                p_RadioButton.AppearanceState = value;
            else
                p_RadioButton.AppearanceState = "Off";

            p_RadioGroup.AddKid(p_RadioButton);
            if (elm.HasAbsolutePosition())
            {
                // positionned
                int x = elm.GetLeftI(eval);
                int y = elm.GetTopI(eval);
                // Width and height default to 10 when unset, so left 5 and top 5 give the box
                // (5,5)-(15,15).
                int wth = elm.GetWidthI(eval, 10);
                int hgt = elm.GetHeightI(eval, 10);
                Rectangle pos = new Rectangle(x, y, (x + wth), (y + hgt));
                DrawField(ctx, p_RadioButton, elm, pos, value);
            }
            else
            {
                //in this case we insert the formfield into a table, for position
                int widths = 1;
                string prompt = formEl.GetPrompt(eval);
                //if there is a prompt, we need to insert one column
                if (prompt != null)
                    widths = 2;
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
                // we add the form field and draw it
                DeviceCanvas.AddField(ctx, p_RadioButton, elm, table, value, this);
                canvas.AddChild(table);
            }
            // submit
            ctx.SubmitFormElement(name, formEl.BindingExpression, UbiValidateElement.FieldTypeEnum.InputRadio);

            if (elm.HasAbsolutePosition())
            {
                int x = elm.GetLeftI(eval);
                int y = elm.GetTopI(eval);
                int wth = elm.GetWidthI(eval);
                int hgt = elm.GetHeightI(eval);
                // The error marker goes just right of the button, on its top line.
                AbsPosition p_ErrorBox = (AbsPosition)ctx.GetErrorPosition(name);
                p_ErrorBox.X = (x + wth);
                p_ErrorBox.Y = y;
            }

            // attributes
            SetDefaultFormElementAttribute(ctx, elm, name, p_RadioButton, true);

            // save field for error mngmt
            ctx.AddErrorElement(name, formEl.BindingExpression);

            return ValdazaRenderResult.Continue;
        }

        public override void DrawField(RenderingContext ctx,
                                        PdfFormField field,
                                        ValdazaElement elm,
                                        Rectangle pos,
                                        string defaultVal)
        {
            // context
            ProgEvalContext eval = ctx.EvalContext;
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            PdfAcroForm form = canvas.CurrentForm;

            valdaza_radio formEl = (valdaza_radio)elm;
            ValdazaCheckRadioAppearanceEnum? radioType = formEl.GetAppearance();

            field.SetWidget(pos, PdfAnnotation.HighlightInvert);

            // Only the element's own widget setting is read here, with no fallback to the form.
            if (((ValdazaRenderElement)elm).GetDrawWidget())
            {
                // The CIRCLE appearance uses the form's checkbox drawing; any other or missing
                // appearance uses its radio drawing.
                if (radioType != null && radioType == ValdazaCheckRadioAppearanceEnum.CIRCLE)
                {
                    form.DrawCheckBoxAppearences(field, defaultVal,
                                        pos.Left,
                                        pos.Bottom,
                                        pos.Right,
                                        pos.Top
                    );
                }
                else
                {
                    form.DrawRadioAppearences(field, defaultVal,
                                        pos.Left,
                                        pos.Bottom,
                                        pos.Right,
                                        pos.Top
                    );
                }
            }
            else
            {
                BaseFont p_Check = BaseFont.CreateFont("ZapfDingbats", "Cp1252", false);
                PdfContentByte cb = canvas.PdfWriter.DirectContent;
                PdfAppearance tpl = cb.CreateAppearance(pos.Right - pos.Left, pos.Top - pos.Bottom);
                PdfAppearance tpl2 = (PdfAppearance)tpl.Duplicate;
                tpl2.SetFontAndSize(p_Check, 12);
                tpl2.ResetRgbColorFill();
                field.DefaultAppearanceString = tpl2;
                tpl.SaveState();
                tpl.ResetRgbColorFill();
                tpl.BeginText();
                tpl.SetFontAndSize(p_Check, 12);
                // The glyph code is "4" by default and "5" for the LOZANGE appearance.
                string code = "4";
                if (radioType == ValdazaCheckRadioAppearanceEnum.LOZANGE)
                    code = "5";
                // The glyph is centred horizontally, with its baseline 3.6 points below the
                // vertical centre. For a 10 by 10 box, it sits at (5, 1.4).
                tpl.ShowTextAligned(PdfContentByte.ALIGN_CENTER, code, (pos.Right - pos.Left) / 2, (pos.Top - pos.Bottom) / 2 - 3.6f, 0);
                tpl.EndText();
                tpl.RestoreState();
                string checkVal = formEl.GetValue(eval);
                // The on appearance is keyed by the element's value, the same name BeginRender
                // uses as the selected state; the "Off" appearance is left empty.
                field.SetAppearance(PdfAnnotation.AppearanceNormal, checkVal, tpl);
                PdfAppearance off2 = cb.CreateAppearance(pos.Right - pos.Left, pos.Top - pos.Bottom);
                field.SetAppearance(PdfAnnotation.AppearanceNormal, "Off", off2);
            }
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
