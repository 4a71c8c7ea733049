/*
 * Renders a numeric input as an interactive PDF text field. BeginRender applies the style font, or
 * Courier when no font is current. It cleans and truncates the edit value, then builds a comb text
 * field with a number format and registers it as a page annotation. Next it either positions the
 * widget absolutely through DrawField or puts it in a one- or two-column table with its prompt.
 * Afterwards the field is submitted to the rendering context for binding and error tracking, and a
 * pushed style font is popped. DrawField builds the widget's appearance, either drawing its own
 * template with highlight marks or letting the form draw a single line of text.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Valdaza.Kernel.Core;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.FileManager;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Render;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Expressions;
using Valdaza.Kernel.Tags;
using Valdaza.Kernel.Tools.Error;
using Valdaza.Kernel.Tools.Log;
using Valdaza.Kernel.Tags.Style.Helpers;
using Ubiquis.Kernel.Domains;

#pragma warning disable 1591
namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceNumber : DeviceFormElement
    {

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            ProgEvalContext ev = ctx.EvalContext;
            valdaza_number number = (valdaza_number)elm;
            DeviceCanvas dc = ((DeviceCanvas)ctx.Canvas);
            String sid = elm.GetNameOrIdFilter(ev);

            Boolean popf = false;
            ValdazaStyleContext.StyleTab stag = ((ValdazaStyleContext)ctx.GetExtender("StyleContext")).GetStyleFor(number);
            // popf records whether the style pushed a font. Only that push is undone at the end.
            popf = dc.RenderStyleFont(stag);
            // With no current font, Courier is pushed so that the field and DrawField, which read
            // dc.CurrentFont, have a font to work with.
            if (dc.CurrentFont == null)
                dc.PushFont(FontFactory.GetFont("Courier"));

            DeviceFormElement.InitFormInputContext(ctx, elm, false);
            PdfWriter pdfw = dc.PdfWriter;

            bool dec = number.GetDecimal();
            String dgts = number.GetFormat();
            // A format string turns decimal handling on even when the element's decimal flag is
            // off. InitDecimalConstraints reads the string into the context, and ctx.DecPart later
            // supplies the decimal count for the field's number format.
            if (dgts != null)
            {
                ctx.InitDecimalConstraints(dgts);
                dec = true;
            }

            String eval = number.GetEditValue(ctx, !dec);
            if (eval != null)
            {
                // Ordinary and non-breaking spaces are removed, so a grouped value such as "1
                // 234,5" becomes "1234,5" before truncation and display.
                eval = UbiString.Replace(eval, " ", "");
                eval = UbiString.Replace(eval, "\u00A0", "");
            }
            // -1 is the fallback given to UbiInteger.Parse, and it means "no limit" in every check
            // below.
            int size = UbiInteger.Parse(number.GetSize(), -1);
            int max = UbiInteger.Parse(number.GetMaxLength(ev), -1);

            // When the element gives no maximum length, the context's EditLength is tried next.
            if (max == -1)
                max = UbiInteger.Parse(ctx.EditLength, -1);

            if (max != -1)
            {
                // Example: with max 5, "123456" becomes "12345". A null value, or one of at most
                // max characters, is left unchanged.
                if (eval != null && eval.Length > max)
                    eval = eval.Substring(0, max);
            }


            // The field starts with an empty rectangle. In the absolute case DrawField later gives
            // the widget its real rectangle through SetWidget.
            TextField tf = new TextField(pdfw, new Rectangle(0, 0, 0, 0), sid);
            // The size becomes the maximum character count. Combined with the COMB option, this
            // splits the field into that many equal boxes, one per character.
            if (size != -1)
                tf.MaxCharacterLength = size;
            tf.Options = BaseField.COMB | BaseField.DO_NOT_SPELL_CHECK | BaseField.DO_NOT_SCROLL;
            tf.BorderWidth = 2;
            PdfFormField field = tf.GetTextField();
            field.FieldName = sid;
            // Only the print flag is set, so the field appears when the page is printed.
            field.Flags = PdfFormField.FLAGS_PRINT;
            // Value and default value are both the cleaned value, so a form reset returns the
            // field to it.
            field.ValueAsString = eval;
            field.DefaultValueAsString = eval;
            field.SetPage();

            // Decimal fields get ctx.DecPart decimals in their number format. Other fields get 0.
            if (dec)
                dc.SetNumberFormat(field, ctx.DecPart);
            else
                dc.SetNumberFormat(field, 0);

            pdfw.AddAnnotation(field);

            // The absolute rectangle runs from (left, top) to (left + width, top + height).
            // Example: left 100, top 700, width 80 and height 20 give 100,700 to 180,720.
            if (number.HasAbsolutePosition())
            {
                int posX = number.GetLeftI(ev);
                int posY = number.GetTopI(ev);
                int rsizeX = number.GetWidthI(ev);
                int rsizeY = number.GetHeightI(ev);

                Rectangle pos = new Rectangle(posX, posY, posX + rsizeX, posY + rsizeY);
                DrawField(ctx, field, elm, pos, eval);
            }
            else
            {
                // With a prompt, the table has two columns: a borderless prompt cell first, then
                // the field. Without a prompt, the table holds only the field.
                int npcols = 1;
                String prompt = ((valdaza_formelement)number).GetPrompt(ev);
                if (prompt != null)
                    npcols = 2;

                PdfPTable atab = new PdfPTable(npcols);
                atab.HorizontalAlignment = Element.ALIGN_LEFT;
                atab.ExtendLastRow = false;

                if (prompt != null)
                {
                    PdfPCell pcick = new PdfPCell();
                    pcick.AddElement(new Chunk(prompt));
                    pcick.Border = 0;
                    pcick.BorderWidth = 0;
                    atab.AddCell(pcick);
                }

                DeviceCanvas.AddField(ctx, field, elm, atab, eval, this);
                dc.AddChild(atab);
            }            
            
            // The field is submitted with its binding expression as a text field, whatever its
            // numeric format.
            ctx.SubmitFormElement(sid, ((valdaza_formelement)number).BindingExpression, UbiValidateElement.FieldTypeEnum.Text);

            // For absolute fields, the error marker is placed just right of the field at its top.
            // With the numbers above, that is (180, 700). The position object from
            // GetErrorPosition is cast to AbsPosition.
            if (number.HasAbsolutePosition())
            {
                int posX = number.GetLeftI(ev);
                int posY = number.GetTopI(ev);
                int rsizeX = number.GetWidthI(ev);
                int rsizeY = number.GetHeightI(ev);

                AbsPosition aps = (AbsPosition)ctx.GetErrorPosition(sid);
                aps.X = posX + rsizeX;
                aps.Y = posY;
            }

            DeviceFormElement.SetDefaultFormElementAttribute(ctx, elm, sid, field, true);
            ctx.AddErrorElement(sid, number.BindingExpression);
            
            // Pops only the font pushed by the style, matching the flag taken at the start.
            if (popf)
                dc.PopFont();

            return ValdazaRenderResult.RENDER_CONTINUE;
        }

        #region IElementHandler Members

        /// <summary>
        /// Draw-widget and highlight settings come from the element when it sets them, otherwise
        /// from the enclosing form (ctx.Form). A field with a recorded error is switched to the
        /// invert highlight.
        /// </summary>
        public override void DrawField(RenderingContext ctx, PdfFormField field, ValdazaElement elm, Rectangle pos, String defaultVal)
        {
            DeviceCanvas dc = ((DeviceCanvas)ctx.Canvas);
            PdfContentByte pcb = dc.PdfWriter.DirectContent;
            Font font = dc.CurrentFont;
            PdfAcroForm form = dc.CurrentForm;
            valdaza_number number = (valdaza_number)elm;
            ProgEvalContext ev = ctx.EvalContext;
            String sid = elm.GetNameOrIdFilter(ev);

            UbiExpression bex = ((valdaza_formelement)number).BindingExpression;

            ValdazaRenderElement rootElm = (ValdazaRenderElement)elm;
            valdaza_form sectElm = (valdaza_form)ctx.Form;

            Boolean useWidgetBorder = false;
            ValdazaHighlightMode? highlightMode = ValdazaHighlightMode.HIGHLIGHT_OUTLINE;

            if (rootElm.DrawWidget != null)
                useWidgetBorder = rootElm.GetDrawWidget();
            else
                useWidgetBorder = sectElm.GetDrawWidget();

            if (rootElm.HighlightMode != null)
                highlightMode = rootElm.GetHighlightMode();
            else
                highlightMode = sectElm.GetHighlightMode();


            if (ctx.GetFormElementError(sid, bex) != null)
                highlightMode = ValdazaHighlightMode.HIGHLIGHT_INVERT;

            // The widget always uses invert highlighting. The computed highlightMode steers only
            // the custom drawing below.
            field.SetWidget(pos, PdfAnnotation.HighlightInvert);

            // With widget borders off, a custom appearance is drawn into a template. Otherwise the
            // form draws the value as one line of text inside the rectangle.
            if (!useWidgetBorder)
            {

                int size = UbiInteger.Parse(((valdaza_formelement)number).GetSize(), -1);
                float fsize = dc.CurrentFont.Size;
                // template is an appearance canvas sized to the rectangle. A duplicate carrying
                // the font, size and black fill becomes the default appearance string used for the
                // field's text.
                PdfAppearance template = pcb.CreateAppearance(pos.Right - pos.Left, pos.Top - pos.Bottom);
                PdfAppearance tpcb = (PdfAppearance)((PdfContentByte)template).Duplicate;
                tpcb.SetFontAndSize(font.BaseFont, fsize);
                tpcb.SetColorFill(BaseColor.Black);
                field.DefaultAppearanceString = tpcb;

                // Comb spacing: wd is the width of one box, wc the width of an 'a' at this size,
                // and pd the extra gap between characters. Example: a 100-wide field with size 10
                // and an 'a' 6 wide gives wd 10 and pd 4. With size -1 the spacing is not applied
                // below.
                float wd = (float)(pos.Right - pos.Left) / size;
                float wc = font.BaseFont.GetWidthPoint('a', fsize);
                float pd = wd - wc;
                // PUSH draws a red dashed line along the bottom edge. INVERT fills the whole box
                // with a CMYK colour. Other modes draw nothing extra.
                switch (highlightMode)
                {
                    case ValdazaHighlightMode.HIGHLIGHT_PUSH:
                        {
                            ((PdfContentByte)template).SaveState();
                            ((PdfContentByte)template).SetColorStroke(iTextSharp.text.BaseColor.Red);
                            ((PdfContentByte)template).SetLineDash(5, 5, 1);
                            ((PdfContentByte)template).MoveTo(1,1);
                            ((PdfContentByte)template).LineTo(pos.Right - pos.Left, 1);
                            ((PdfContentByte)template).Stroke();
                            ((PdfContentByte)template).RestoreState();
                            break;
                        }
                    case ValdazaHighlightMode.HIGHLIGHT_INVERT:
                        {
                            ((PdfContentByte)template).SaveState();
                            ((PdfContentByte)template).SetColorFill(new CmykColor(0x01, 0x00, 0x14, 0x00));
                            ((PdfContentByte)template).Rectangle(0, 0, pos.Right - pos.Left, pos.Top - pos.Bottom);
                            ((PdfContentByte)template).Fill();
                            ((PdfContentByte)template).RestoreState();
                            break;
                        }

                }

                // The text is clipped to the box and starts 1.5 units from the left. Its baseline
                // sits at half the height minus 0.3 of the font size minus 0.5. Example: height 20
                // and size 10 give 10 - 3 - 0.5 = 6.5.
                template.BeginVariableText();

                ((PdfContentByte)template).SaveState();

                ((PdfContentByte)template).Rectangle(0, 0, pos.Right - pos.Left, pos.Top - pos.Bottom);
                ((PdfContentByte)template).Clip();
                ((PdfContentByte)template).NewPath();
                ((PdfContentByte)template).BeginText();

                // Character spacing is applied only when a size is known, so comb text spreads one
                // character per box.
                if (size != -1)
                    ((PdfContentByte)template).SetCharacterSpacing(pd);

                ((PdfContentByte)template).SetFontAndSize(font.BaseFont, fsize);
                ((PdfContentByte)template).SetColorFill(BaseColor.Black);
                ((PdfContentByte)template).SetTextMatrix(1.5f, ((pos.Top - pos.Bottom) / 2 - fsize * 0.3f - 0.5f));
                ((PdfContentByte)template).ShowText(defaultVal ?? "");
                ((PdfContentByte)template).EndText();
                ((PdfContentByte)template).RestoreState();

                template.EndVariableText();

                // The finished template becomes the widget's normal appearance, shown when the
                // field is not being edited.
                field.SetAppearance(PdfAnnotation.AppearanceNormal, template);
            }
            else
                form.DrawSingleLineOfText(field, defaultVal, font.BaseFont, font.Size, pos.Left, pos.Bottom, pos.Right, pos.Top);
        }
        /// <summary>
        /// Fin du rendu de l'élément
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.RENDER_CONTINUE;
        }
        /// <summary>
        /// Rendu de l'élément enfant
        /// </summary>
        /// <param name="ctx">Le context de rendur</param>
        /// <param name="elm">L'élément coirant</param>
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.RENDER_CONTINUE;
        }


        #endregion
    }
}
