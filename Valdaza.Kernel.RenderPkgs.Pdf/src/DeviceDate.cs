/*
 * Renders a date element as a single-line PDF text field. BeginRender applies the style font, or
 * pushes Courier when the canvas has no current font. It then builds an iText comb TextField
 * limited to the element's size attribute. The field is placed either at absolute coordinates
 * through DrawField, or inside a one- or two-column table with an optional prompt cell. DrawField
 * attaches the widget rectangle and, unless widgets are drawn by the form, hand-builds the field's
 * normal appearance. After placement the field is registered with the rendering context for
 * submission and error display, and EndRender and RenderChild add nothing.
 */
using System;
using System.Xml.Serialization;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Expressions;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Tags;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style.Helpers;
using Valdaza.Kernel.Tools.Error;
using Ubiquis.Kernel.Domains;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceDate
        :DeviceFormElement
    {

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm) {

            ProgEvalContext evalCtx = ctx.EvalContext;

            valdaza_date elt = (valdaza_date)elm;
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;

            string elmNameOrId = elm.GetNameOrIdFilter(evalCtx);
            // Records whether RenderStyleFont pushed a font, so that the PopFont at the end keeps
            // the canvas font stack balanced.
            bool popFont = false;

            ValdazaStyleContext.StyleTab selectedStyle = ((ValdazaStyleContext)ctx.GetExtender("StyleContext")).GetStyleFor(elt);


            popFont = canvas.RenderStyleFont(selectedStyle);
            // DrawField reads CurrentFont.BaseFont and its size, so a font must exist even when no
            // style font applies.
            if (canvas.CurrentFont == null) {
                canvas.PushFont(FontFactory.GetFont("Courier"));
            }

            DeviceFormElement.InitFormInputContext(ctx, elm, false);

            PdfWriter writer = canvas.PdfWriter;

            String defVal = elt.GetEditValue(ctx);

            // The size attribute is the maximum character count. A longer default value is cut to
            // fit, e.g. size 8 turns "0123456789" into "01234567".
            int maxlen = UbiInteger.Parse(elt.GetSize(), 1);
            if (defVal != null && defVal.Length > maxlen) {
                defVal = defVal.Substring(0, maxlen);
            }

           
            // The field starts with an empty rectangle. Its real placement is given later by
            // SetWidget in DrawField.
            TextField tf = new TextField(writer, new iTextSharp.text.Rectangle(0f,0f,0f,0f), elmNameOrId); 
            tf.MaxCharacterLength = maxlen;
            // COMB spreads the characters over MaxCharacterLength equal cells, which is why
            // MaxCharacterLength is set first. No scrolling keeps typed text inside the visible
            // box.
            tf.Options = BaseField.DO_NOT_SPELL_CHECK | BaseField.DO_NOT_SCROLL | BaseField.COMB;
            PdfFormField field = tf.GetTextField();
            field.FieldName = elmNameOrId;
            // Value and default value are the same, so a form reset restores the initial date.
            field.ValueAsString = defVal;
            field.DefaultValueAsString = defVal;
            // The annotation is tied to the current page before the writer adds it.
            field.SetPage();
            writer.AddAnnotation(field);


            // The rectangle is built from left/top plus width/height, e.g. left 100, top 50, width
            // 80, height 20 gives (100,50)-(180,70).
            if (elt.HasAbsolutePosition()) {
                int absLeft = elt.GetLeftI(evalCtx);
                int absTop = elt.GetTopI(evalCtx);
                int absWidth = elt.GetWidthI(evalCtx);
                int absHeight = elt.GetHeightI(evalCtx);
                iTextSharp.text.Rectangle rec = new iTextSharp.text.Rectangle(absLeft,absTop,absLeft+absWidth,absTop+absHeight );
                DrawField(ctx, field, elt, rec, defVal);
            }
            else {
                // Without a prompt the table has one column holding only the field. With a prompt,
                // the borderless prompt cell comes first and the field second.
                int numcol = 1;
                String prompt = elt.GetPrompt(evalCtx);

                if (prompt != null) { //pour permettre un prompt dans le champ de saisie

                    numcol = 2;
                }
                

                PdfPTable t = new PdfPTable(numcol);
                t.HorizontalAlignment = Element.ALIGN_LEFT;
                t.ExtendLastRow = false;
                if (prompt != null) { //pour permettre un prompt dans le champ de saisie
                    PdfPCell cell = new PdfPCell();
                    cell.AddElement(new Chunk(prompt));
                    cell.Border = 0;
                    cell.BorderWidth = 0;

                    t.AddCell(cell);
                }

                // Passes the field, its default value and this device to the canvas helper, which
                // puts the field into table t.
                DeviceCanvas.AddField(ctx, field, elt, t, defVal, this);

                canvas.AddChild(t);
                
            }
            // Registers the field name and binding so the submitted value is handled as text.
            ctx.SubmitFormElement(elmNameOrId, elt.BindingExpression, UbiValidateElement.FieldTypeEnum.Text);
            if (elt.HasAbsolutePosition()) {
                int absLeft = elt.GetLeftI(evalCtx);
                int absTop = elt.GetTopI(evalCtx);
                int absWidth = elt.GetWidthI(evalCtx);
                int absHeight = elt.GetHeightI(evalCtx);
                // For absolutely placed fields, error output goes at the field's right edge and
                // top, e.g. left 100, width 80 gives X 180.
                AbsPosition errorPosition = (AbsPosition)ctx.GetErrorPosition(elmNameOrId);
                errorPosition.X = absLeft+absWidth;
                errorPosition.Y = absTop;
            }
            DeviceFormElement.SetDefaultFormElementAttribute(ctx, elm, elmNameOrId, field, true); 
           
            ctx.AddErrorElement(elmNameOrId, elt.BindingExpression);

            if (popFont) {
                canvas.PopFont();
            }


            return ValdazaRenderResult.OK;
        }

        /// <summary>
        /// Sets the widget rectangle on the field, then either draws its appearance directly or
        /// lets the canvas form draw one line of text in the rectangle.
        /// </summary>
        public override void DrawField(RenderingContext ctx, PdfFormField field, ValdazaElement elm, iTextSharp.text.Rectangle pos, string defaultVal) {
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            PdfContentByte cb = canvas.PdfWriter.DirectContent;
            Font font = canvas.CurrentFont;
            PdfAcroForm acroForm = canvas.CurrentForm;

            valdaza_date eltInp = (valdaza_date)elm;
            ProgEvalContext evalCtx = ctx.EvalContext;
            String elmNameOrId = elm.GetNameOrIdFilter(evalCtx);
            UbiExpression bindingExpr = eltInp.BindingExpression;
            ValdazaRenderElement selt = (ValdazaRenderElement)elm;
            valdaza_form form = (valdaza_form)ctx.Form;
            bool drawWidget = false;
            ValdazaHighlightMode? hlmode = ValdazaHighlightMode.Over;
            // A DrawWidget or HighlightMode set on the element overrides the enclosing form's
            // setting.
            if(selt.DrawWidget!= null)
                drawWidget = selt.GetDrawWidget();
            else
                drawWidget = form.GetDrawWidget();

            if (selt.HighlightMode != null)
                hlmode = selt.GetHighlightMode();
            else
                hlmode = form.GetHighlightMode();

            // A recorded error for this field forces Bold, so the whole box is filled to mark it.
            if (ctx.GetFormElementError(elmNameOrId, bindingExpr) != null) {
                hlmode = ValdazaHighlightMode.Bold;
            }
                
            field.SetWidget(pos, PdfAnnotation.HighlightInvert);
            if (!drawWidget) {
                int maxlen = UbiInteger.Parse(eltInp.GetSize(), -1);
                float fsize = canvas.CurrentFont.Size;
                PdfAppearance tp = cb.CreateAppearance(pos.Right - pos.Left,
                pos.Top - pos.Bottom);
                // The duplicate holds only font and black fill. It becomes the default appearance
                // string that viewers use when they regenerate typed text.
                PdfAppearance tpform = (PdfAppearance)tp.Duplicate;
                tpform.SetFontAndSize(font.BaseFont, fsize);
                tpform.SetColorFill(iTextSharp.text.BaseColor.Black);

                field.DefaultAppearanceString = tpform;

                // Width per comb cell minus the width of 'a' gives the extra spacing between
                // characters. E.g. a width of 80 and size 8 give 10-point cells; Courier 'a' at 10
                // points is 6 wide, so feed is 4.
                float charspace = (float)(pos.Right - pos.Left)/  maxlen;
                float charWidth = font.BaseFont.GetWidthPoint('a', fsize);
                float feed = charspace - charWidth;
                // Over draws a red dashed line along the bottom of the box. Bold fills the whole
                // box before the text is drawn.
                if (hlmode == ValdazaHighlightMode.Over) {
                    tp.SaveState();
                    tp.SetColorStroke(iTextSharp.text.BaseColor.Red);
                    tp.SetLineDash(5f, 5, 1f);
                    tp.MoveTo(1f, 1f);
                    tp.LineTo(pos.Right-pos.Left, 1f);
                    tp.Stroke();
                    tp.RestoreState();
                }
                else if (hlmode == ValdazaHighlightMode.Bold) {
                    tp.SaveState();
                    tp.SetColorFill(new CmykColor(1, 0, 20, 0));
                    tp.Rectangle(0, 0, pos.Right - pos.Left,
                    pos.Top - pos.Bottom);
                    tp.Fill();
                    tp.RestoreState();
                }

                // The text is wrapped in a variable-text section and clipped to the box, so it
                // never spills past the widget.
                tp.BeginVariableText();
                tp.SaveState();
                tp.Rectangle(0, 0, pos.Right - pos.Left, pos.Top - pos.Bottom);
                tp.Clip();
                tp.NewPath();
                tp.BeginText();
                // Character spacing is applied only when the size attribute parsed to something
                // other than -1.
                if (maxlen != -1) {
                    tp.SetCharacterSpacing(feed);
                }
                tp.SetFontAndSize(font.BaseFont, fsize);
                tp.SetColorFill(iTextSharp.text.BaseColor.Black);
                // The baseline sits 1.5 points from the left and is roughly centred vertically,
                // e.g. height 20 and size 10 give 10 - 3 - 0.5 = 6.5.
                tp.SetTextMatrix(1.5f, (pos.Top - pos.Bottom) / 2f - fsize
                    * 0.3f - 0.5f);
                // A null default value shows as empty text.
                tp.ShowText(defaultVal ?? "");
                tp.EndText();
                tp.RestoreState();
                tp.EndVariableText();

                field.SetAppearance(PdfAnnotation.AppearanceNormal, tp);
            }
            else {
                acroForm.DrawSingleLineOfText(field, defaultVal, font.BaseFont,
                    font.Size, pos.Left, pos.Bottom, pos.Right, pos.Top);
            }
        }
        /// <summary>
        /// All output is produced in BeginRender, so nothing remains to close.
        /// </summary>
        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm) {
            return ValdazaRenderResult.OK;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm) {
            return ValdazaRenderResult.OK;

        }
    }

}
