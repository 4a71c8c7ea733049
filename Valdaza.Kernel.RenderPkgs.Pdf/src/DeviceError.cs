/*
 * Records where error markers go and draws them. BeginRender chooses a position key from the
 * element's target: the per-form key when the target is empty or "valdaza_RedirGlobal", the shared
 * "valdaza_Global" key, or the target itself. It stores that key with the action result, then
 * writes the element's Left and Top into the position. RenderError later draws at such a position.
 * In ACTIVE validate mode it hands the message to the canvas; in any other mode it draws a red box
 * with a label and an annotation carrying the message. DeviceEdit moves positions keyed by field
 * names to sit beside each field.
 */
using System;
using iTextSharp.text.pdf;
using iTextSharp.text;

using Valdaza.Kernel.Tags;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style.Helpers;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.Binding;


using Ubiquis.Kernel.Expressions;
using Ubiquis.Kernel.Core;


namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceError : DeviceBaseElement
    {
        #region IDeviceElement Members

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            ProgEvalContext evalContext = ctx.EvalContext;
            valdaza_error error = (valdaza_error)elm;


            String target = null;

            if (elm != null)
            {
                target = ((valdaza_error)elm).GetTarget(evalContext);
            }

            String id = null;

            // With no target the position is kept under the form-wide key built from the form
            // name; "valdaza_Global" uses a single key shared by every form.
            if (String.IsNullOrEmpty(target))
            {
                id = "valdaza_GlobalForm" + ctx.FormName;

                String action = error.GetActionResult(ctx.EvalContext);

                ctx.SetErrorPosition(id, action);
            }
            else
            {
                if (target.Equals("valdaza_Global"))
                {
                    id = "valdaza_Global";
                    ctx.SetErrorPosition(id, null);
                }
                else
                {
                    if (target.Equals("valdaza_RedirGlobal"))
                    {
                        id = "valdaza_GlobalForm" + ctx.FormName;
                        // "valdaza_RedirGlobal" removes this form's own position before it is read
                        // again below.
                        ctx.RemoveErrorPosition(id);
                    }
                    else
                    {
                        id = target;

                        ctx.SetErrorPosition(id, error.GetActionResult(ctx.EvalContext));
                    }
                }
            }

            // X and Y are written without a null check, so GetErrorPosition must return a position
            // for id even just after RemoveErrorPosition.
            AbsPosition pos = (AbsPosition)ctx.GetErrorPosition(id);

            // A missing or unparseable Left or Top falls back to 300 or 600.
            int left = UbiInteger.Parse(error.Left, 300);
            int top = UbiInteger.Parse(error.Top, 600);

            pos.X = left;
            pos.Y = top;

            return ValdazaRenderResult.OK;
        }


        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        #endregion

        /// <summary>
        /// Nothing is drawn when showError is false. The errorMode and showLink arguments do not
        /// affect the output here.
        /// </summary>
        public static void RenderError(RenderingContext ctx, Position position, String target, String text, String action, ValdazaErrorModeEnum errorMode, bool showError, bool showLink)
        {
            if (!showError)
            {
                return;
            }

            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;

            // Without a form, the mode stays NONE and the default drawing branch is used.
            ValdazaValidateModeEnum? vm = ValdazaValidateModeEnum.NONE;

            valdaza_form f = (valdaza_form)ctx.Form;

            if (f != null)
            {
                vm = f.GetValidateMode();
            }

            switch (vm)
            {
                case ValdazaValidateModeEnum.ACTIVE:
                    {
                        // Show Icon

                        canvas.AddError(target, text);

                        break;
                    }

                default:
                    {
                        AbsPosition pos = (AbsPosition)position;

                        PdfContentByte cb = canvas.PdfWriter.DirectContent;
                        int left = pos.X;
                        int top = pos.Y;
                        // The box is shifted 50 pt left of the stored position. X 300 gives a 60 ×
                        // 10 box from 250 to 310, with the label centred at 280.
                        left -= 50;

                        // Create square

                        cb.SaveState();
                        cb.SetRgbColorFill(255, 0, 0);
                        cb.SetRgbColorStroke(0, 0, 255);
                        cb.Rectangle(left, top, 60, 10);
                        cb.FillStroke();
                        cb.RestoreState();


                        // Create text widget	
                        cb.SaveState();
                        // Standard Helvetica with CP1252 encoding, not embedded, at 8 pt.
                        BaseFont bf = BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.CP1252, false);
                        cb.BeginText();
                        cb.SetRgbColorStroke(255, 255, 255);
                        cb.SetFontAndSize(bf, 8);
                        cb.ShowTextAligned(Element.ALIGN_CENTER, "Erreur(s)", left + 30, top, 0);
                        cb.EndText();
                        cb.RestoreState();


                        // Create link on message
                        Annotation an = new Annotation("Erreur(s)", text, left + 55, top, left, top + 5);
                        // The annotation's rectangle spans from left to left + 55 and from top to
                        // top + 5, and its content is the error text.
                        canvas.AddChild(an);

                        break;
                    }
            }
        }
    }
}
