/*
 * Opens and closes a PDF form around its children. BeginRender starts a new line and allocates a
 * form on the canvas. EndRender copies the session's form errors to the canvas before closing the
 * form: the global message, plus each error with no Property as a form-wide error.
 */
using System;

using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Core.Render;

using iTextSharp.text.pdf;
using iTextSharp.text;

using Ubiquis.Kernel.Core;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceForm : DeviceBaseElement
    {
        #region IDeviceElement Members

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
            canvas.StartNewLine();

            canvas.AllocForm();

            return ValdazaRenderResult.OK;
        }

        public override ValdazaRenderResult EndRender(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;

            UbiErrorContainer errors = ctx.Session.FormErrors;

            if (errors != null)
            {
                if (errors.GlobalMessage != null)
                {
                    canvas.SetGlobalErrorMessage(errors.GlobalMessage);
                }

                for (int i = 0; i < errors.ErrorCount; i++)
                {
                    UbiError error = (UbiError)errors.Errors[i];

                    // Errors tied to a property are skipped here; only form-wide errors are added
                    // with an empty target.
                    if (String.IsNullOrEmpty(error.Property))
                    {
                        canvas.AddError("", error.Message);
                    }
                }
            }


            // EndForm comes after the errors so they are added while the form is still open.
            canvas.EndForm();


            return ValdazaRenderResult.OK;
        }

        public override ValdazaRenderResult RenderChild(RenderingContext ctx, Core.CoreElements.ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        #endregion
    }
}
