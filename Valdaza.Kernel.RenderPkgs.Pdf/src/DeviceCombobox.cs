/*
 * Renders a combobox element as a PDF AcroForm combo field. BeginRender resolves the option
 * source, which is either the element's list or the first column of a databound list, and makes
 * sure a font is active. It then hands an iTextSharp TextField to AddOptions, which fills the
 * display and export choices and returns the display text of the selected option. The resulting
 * combo field carries the selected key. It is drawn at an absolute rectangle through DrawField or
 * wrapped in a table with an optional prompt, and then registered with the context for submission
 * and error reporting. A style font pushed at the start is popped at the end.
 */
namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Valdaza.Kernel.Core.Compiler;
    using Valdaza.Kernel.Core.CoreElements;
    using Valdaza.Kernel.Core.CoreEnums;
    using Valdaza.Kernel.Core.Render;
    using Valdaza.Kernel.Tags.List;
    using Valdaza.Kernel.Tags.Render;
    using Valdaza.Kernel.Tags.Style.Helpers;
    using iTextSharp.text;
    using iTextSharp.text.pdf;
    using Ubiquis.Kernel.Collections;
    using Ubiquis.Kernel.Core;
    using Ubiquis.Kernel.Domains;
    using Ubiquis.Kernel.Meta;
    using Ubiquis.Kernel.Expressions;
    using Valdaza.Kernel.Tags.Enum;

    public sealed class DeviceCombobox : DeviceFormElement
    {
        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            ProgEvalContext evalCtx = ctx.EvalContext;
            Valdaza.Kernel.Tags.Render.valdaza_combobox combobox = (Valdaza.Kernel.Tags.Render.valdaza_combobox)elm;
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;

            string name = elm.GetNameOrIdFilter(evalCtx);
            int firstItemIndex = 0;
            ValdazaList list = null;
            string defaultVal = null;

            DeviceFormElement.InitFormInputContext(ctx, elm, false);

            combobox.Compile(ctx.CompileContext, false);
            list = (ValdazaList)combobox.GetResource(ctx);
            
            bool hasClearedStyle = false;
            ValdazaStyleContext.StyleTab styleTab =
                ((ValdazaStyleContext)ctx.GetExtender("StyleContext")).GetStyleFor(combobox);
            // RenderStyleFont's result decides whether PopFont runs at the end of this method.
            hasClearedStyle = canvas.RenderStyleFont(styleTab);
            // DrawField reads CurrentFont and its BaseFont, so a Courier fallback is pushed when
            // no font is active.
            if (canvas.CurrentFont == null)
            {
                canvas.PushFont(iTextSharp.text.FontFactory.GetFont("Courier"));
            }

            PdfWriter writer = canvas.PdfWriter;

            // The bound value is used first, and the element default when the binding yields null.
            // The key derived from it becomes the field's current value.
            object selVal = combobox.GetBindingValue(ctx);
            if (selVal == null)
            {
                selVal = combobox.GetDefaultValue(ctx.EvalContext);
            }
            string selKey = combobox.GetBindingKey(selVal);
            string size = combobox.GetSize();
            // -1 stands for no size: no maximum length is set here, and DrawField applies no
            // character spacing.
            int maxCharacterLength = UbiInteger.Parse(size, -1);
            

            ValdazaRenderChainedElement actualList = null;
            // Non-databound: options come from the list items starting at index 0. Databound:
            // options come from column 0 and firstItemIndex becomes 1. If that column is missing,
            // actualList stays null and AddOptions returns an empty default.
            if (combobox.IsDatabound == false)
            {
                actualList = list;
            }
            else
            {
                ValdazaColumn valColumn = list.GetColumn(0);
                if (valColumn != null)
                {
                    actualList = valColumn;
                    firstItemIndex++;
                }
            }
            PdfFormField field;
            // The TextField starts with an empty rectangle and serves only to build the combo
            // field. The real placement comes from SetWidget in DrawField or from the table cell
            // built by AddField.
            TextField f1 = new TextField(writer, new Rectangle(0, 0, 0, 0), name);
            if (maxCharacterLength != -1)
            {
                f1.MaxCharacterLength = maxCharacterLength;
            }
            f1.Options = TextField.COMB | TextField.DO_NOT_SCROLL | TextField.DO_NOT_SPELL_CHECK;
            defaultVal = AddOptions(ctx, combobox, actualList, firstItemIndex, f1);

            f1.Rotation = 0;
            field = f1.GetComboField();

            field.FieldName = name;
            // ValueAsString holds the export key of the selection, while DefaultValueAsString
            // holds the display text returned by AddOptions.
            field.ValueAsString = selKey;
            field.Flags = PdfAnnotation.FLAGS_PRINT;
            field.DefaultValueAsString = defaultVal;
            field.SetPage();
            writer.AddAnnotation(field);
            
            if (combobox.HasAbsolutePosition())
            {
                int left = combobox.GetLeftI(evalCtx);
                int top = combobox.GetTopI(evalCtx);
                int width = combobox.GetWidthI(evalCtx);
                int height = combobox.GetHeightI(evalCtx);
                // Same corner order as iTextSharp expects: left 20, top 500, width 120, height 18
                // gives (20,500)-(140,518).
                Rectangle pos = new Rectangle(left, top, left + width, top + height);
                DrawField(ctx, field, elm, pos, defaultVal);
            }
            else
            {
                int numCells = 1;

                // The layout matches the other form elements: a borderless prompt cell comes first
                // when present, then the field cell added by AddField.
                string prompt = combobox.GetPrompt(evalCtx);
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
                    cell.Border = 0;
                    cell.BorderWidth = 0;
                    table.AddCell(cell);
                }
                DeviceCanvas.AddField(ctx, field, (ValdazaElement)elm, table, defaultVal, this);
                canvas.AddChild(table);
            }
            ctx.SubmitFormElement(name, combobox.BindingExpression, UbiValidateElement.FieldTypeEnum.Text);

            if (combobox.HasAbsolutePosition())
            {
                int left = combobox.GetLeftI(evalCtx);
                int top = combobox.GetTopI(evalCtx);
                int width = combobox.GetWidthI(evalCtx);
                int height = combobox.GetHeightI(evalCtx);
                // The error marker is placed at the field's right edge at its top; e.g. left 20
                // and width 120 give X 140.
                AbsPosition pos = (AbsPosition)ctx.GetErrorPosition(name);
                pos.X = left + width;
                pos.Y = top;
            }

            DeviceFormElement.SetDefaultFormElementAttribute(ctx, elm, name, field, true);
         
            ctx.AddErrorElement(name, combobox.BindingExpression);

            // Pops only when RenderStyleFont reported a pushed style font, keeping the canvas font
            // stack balanced for that push.
            if (hasClearedStyle)
            {
                canvas.PopFont();
            }

            return ValdazaRenderResult.sg_rend_success;
        }

        /// <summary>
        /// Fills f1.Choices with display prompts and f1.ChoiceExports with keys in matching order.
        /// It returns the prompt of the option equal to the current selection: the last match if
        /// several options match, null if none does.
        /// </summary>
        internal static string AddOptions(RenderingContext ctx, valdaza_combobox combobox, ValdazaRenderChainedElement list, int firstItemIndex,
            TextField f1)
        {
            ProgEvalContext evalCtx = ctx.EvalContext;
            int firstIndex = 0;
            int lastIndex = 0;
            string defaultVal = null;

            object selVal = combobox.GetBindingValue(ctx);
            if (selVal == null)
            {
                selVal = combobox.GetDefaultValue(ctx.EvalContext);
            }
            UbiArrayList array = new UbiArrayList();
            UbiArrayList exportList = new UbiArrayList();

            UbiDatasource ds = null;
            IEnumerator iter = null;

            // Databound path: records come from the element's data source, or from the column's
            // when the element has none. An empty string is returned when neither exists.
            if (combobox.IsDatabound == true)
            {
                // With no first column there is nothing to read options from.
                if (list == null)
                {
                    return "";
                }
                ds = (UbiDatasource)combobox.GetDataSource(ctx);
                if (ds == null)
                {
                    ds = (UbiDatasource)list.GetDataSource(ctx);
                    // If resource not found, then return blank;
                    if (ds == null)
                    {
                        return "";
                    }
                }
                // The enumerator is advanced once up front so that Current is the first record
                // when the loop starts. lastIndex is the record count, so the loop runs once per
                // record with firstIndex only as a counter.
                iter = ds.GetEnumerator();
                if (ds != null)
                {
                    lastIndex = ds.Count;
                    iter.MoveNext();
                }
            }
            else
            {
                // Int-bound: the option range comes from the first and last index expressions.
                // Otherwise the options are all list items from firstItemIndex on.
                if (combobox.IsIntBound)
                {
                    firstIndex = UbiInteger.Parse(combobox.GetFirstIndex(evalCtx));
                    lastIndex = UbiInteger.Parse(combobox.GetLastIndex(evalCtx));
                }
                else
                {
                    firstIndex = firstItemIndex;
                    lastIndex = list.ChildrenCount;
                }
            }
            long count = 0;
            long totalLen = 0;

            UbiDomain domain = combobox.BindingDomain;
            count = 1;

            // The upper bound is exclusive: first index 1 and last index 4 give options 1, 2 and
            // 3, each with its key and prompt equal to the number.
            while (firstIndex < lastIndex)
            {
                object actValue = null;
                string actKey;
                string prompt;

                if (combobox.IsDatabound == false)
                {
                    if (combobox.GetFirstIndex(evalCtx) != null &&
                    combobox.GetLastIndex(evalCtx) != null)
                    {
                        // populate from 1st index to last index
                        actValue = UbiInteger.Box(firstIndex);
                        actKey = "" + firstIndex;
                        prompt = actKey;
                    }
                    else
                    {
                        // A list item takes its value and prompt from its first cell when it has
                        // one, and from itself otherwise.
                        ValdazaItem row = ((ValdazaList)list)[firstIndex];
                        IEnumerator cellIter = row.GetChildrenEnumerator();
                        if (cellIter.MoveNext())
                        {
                            ValdazaCell cell = (ValdazaCell)cellIter.Current;
                            actValue = cell.GetValueObject(evalCtx);
                            actKey = ValdazaElement.GetStringValue(actValue, evalCtx);
                            prompt = cell.GetPrompt(evalCtx);
                        }
                        else
                        {
                            actValue = row.GetValueObject(evalCtx);
                            actKey = ValdazaElement.GetStringValue(actValue, evalCtx);
                            prompt = row.GetPrompt(evalCtx);
                        }
                    }
                }
                else
                {
                    // The record is pushed as "this" along with its domain, so the column compiles
                    // and evaluates against it. Both are popped in reverse order before the
                    // enumerator moves on.
                    object record = (object)iter.Current;
                    ctx.CompileContext.PushThisType(ds.ElementDomain);
                    ctx.EvalContext.PushThis(record);
                    ValdazaColumn col = (ValdazaColumn)list;
                    col.Compile(ctx.CompileContext, false);
                    actValue = col.GetBindingValue(evalCtx);
                    actKey = combobox.GetBindingKey(actValue);
                    prompt = col.GetPrompt(evalCtx);
                    // Without a prompt, the column's value text is shown.
                    if (prompt == null)
                    {
                        prompt = col.GetValue(evalCtx);
                    }
                    ctx.EvalContext.PopThis();
                    ctx.CompileContext.PopThisType();
                    if (iter != null)
                    {
                        iter.MoveNext();
                    }
                }
                // Keys and prompts are added together, keeping the two arrays index-aligned.
                exportList.Add(actKey);
                array.Add(prompt);

                // A match is either plain equality or a domain comparison returning 0. Later
                // matches overwrite earlier ones in defaultVal.
                if (UbiCore.AreEqual(selVal, actValue) || ((domain != null) &&
                domain.CompareValues(selVal, actValue) == 0))
                {
                    defaultVal = prompt;
                }
                firstIndex++;
                count++;
                totalLen++;
            }
            string[] strArray = new string[array.Count];
            string[] exportArray = new string[exportList.Count];
            array.CopyTo(strArray);
            exportList.CopyTo(exportArray);
            f1.Choices = strArray;
            f1.ChoiceExports = exportArray;
            return defaultVal;
        }

        public override void DrawField(RenderingContext ctx, PdfFormField field, ValdazaElement elm, Rectangle 
        pos, string defaultVal)
        {
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            PdfContentByte cb = canvas.PdfWriter.DirectContent;
            Font currentFont = canvas.CurrentFont;
            PdfAcroForm acroform = canvas.CurrentForm;
            Valdaza.Kernel.Tags.Render.valdaza_combobox combobox = (Valdaza.Kernel.Tags.Render.valdaza_combobox)(object)elm;

            ProgEvalContext evalCtx = ctx.EvalContext;
            string name = elm.GetNameOrIdFilter(evalCtx);
            UbiExpression bindingExpression = combobox.BindingExpression;

            ValdazaRenderElement renderElem = (ValdazaRenderElement)(object)elm;
            valdaza_form form = (valdaza_form)ctx.Form;
            bool drawWidget = false;

            // Element settings override the form's for both drawWidget and highlight mode. A
            // pending error message for this field forces Shade regardless of either.
            ValdazaHighlightMode? highlightMode = ValdazaHighlightMode.Invert;
            if (renderElem.DrawWidget != null)
            {
                drawWidget = renderElem.GetDrawWidget();
            }
            else
            {
                drawWidget = form.GetDrawWidget();
            }
            if (renderElem.HighlightMode != null)
            {
                highlightMode = renderElem.GetHighlightMode();
            }
            else
            {
                highlightMode = form.GetHighlightMode();
            }
            string message = ctx.GetFormElementError(name, bindingExpression);
            if (message != null)
            {
                highlightMode = ValdazaHighlightMode.Shade;
            }

            // The widget is placed at pos before any appearance is set.
            field.SetWidget(pos, PdfAnnotation.HighlightInvert);
            if (!drawWidget)
            {
                int size = UbiInteger.Parse(combobox.GetSize(), -1);
                float fontSize = canvas.CurrentFont.Size;
                PdfAppearance app = cb.CreateAppearance(pos.Right - pos.Left,
                pos.Top - pos.Bottom);
                
                // The duplicate carries the font, size and black fill, and becomes the default
                // appearance string.
                PdfAppearance da = (PdfAppearance)app.Duplicate;
                da.SetFontAndSize(currentFont.BaseFont, fontSize);
                da.SetColorFill(BaseColor.Black);
                field.DefaultAppearanceString = da;

                // Comb spacing: the width divided by size gives each character's slot, less the
                // width of 'a' at the current size. E.g. width 100, size 10 and an 'a' 6 points
                // wide give spacing 4. It is applied only when size is not -1.
                float charSpace = (float)(pos.Right - pos.Left)/size;
                float charSize = currentFont.BaseFont.GetWidthPoint('a', fontSize);
                float charSpacing = charSpace - charSize;

                // Outline draws a red dashed line one point above the bottom edge; Shade fills the
                // whole box before the text is drawn.
                if (highlightMode == ValdazaHighlightMode.Outline)
                {
                    app.SaveState();
                    app.SetColorStroke(BaseColor.Red);
                    app.SetLineDash(5, 5, 1);
                    app.MoveTo(1, 1);
                    app.LineTo(pos.Right - pos.Left, 1);
                    app.Stroke();
                    app.RestoreState();
                }
                else
                {
                    if (highlightMode == ValdazaHighlightMode.Shade)
                    {
                        app.SaveState();
                        app.SetColorFill(new CmykColor(1, 0, 20, 0));
                        app.Rectangle(0, 0, pos.Right - pos.Left, pos.Top

                        - pos.Bottom);
                        app.Fill();
                        app.RestoreState();
                    }
                }

                // The text is marked as variable text and clipped to the box, so long values stay
                // inside it.
                app.BeginVariableText();
                app.SaveState();
                app.Rectangle(0, 0, pos.Right - pos.Left, pos.Top - pos.Bottom);
                app.Clip();
                app.NewPath();
                app.BeginText();
                if (size != -1)
                {
                    app.SetCharacterSpacing(charSpacing);
                }
                app.SetFontAndSize(currentFont.BaseFont, fontSize);
                app.SetColorFill(BaseColor.Black);
                // The baseline starts 1.5 in from the left, at half the height less 0.3 of the
                // font size less 0.5; e.g. height 20 and font size 10 give y 6.5.
                app.SetTextMatrix(1.5f, (pos.Top - pos.Bottom) / 2 - fontSize * 0.3f - 0.5f);
                // A null default shows as empty text.
                app.ShowText(defaultVal ?? "");
                app.EndText();
                app.RestoreState();
                app.EndVariableText();
                field.SetAppearance(PdfAnnotation.AppearanceNormal, app);
                field.Flags = PdfAnnotation.FLAGS_PRINT;
            }
            else
            {
                // The form draws the value as a single line using the current font and its size.
                acroform.DrawSingleLineOfText(field, defaultVal, currentFont.BaseFont, currentFont.Size, pos.Left,
                pos.Bottom, pos.Right, pos.Top);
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
