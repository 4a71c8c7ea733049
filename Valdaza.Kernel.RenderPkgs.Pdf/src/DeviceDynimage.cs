/*
 * Renders a dynamic image element as a static PDF image. BeginRender copies the element's
 * evaluated key, prompt, font, alignment, miss-mode, default-image and resize settings onto a
 * TextImageBuilder. It then asks the builder for the mouse-out image path, loads that path through
 * iText and adds the image to the canvas. A missing image key throws before any image is built,
 * and a load failure is rethrown as a Valdaza error.
 */
using System;
using System.Xml.Serialization;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Ubiquis.Kernel.Core;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tools.Error;
using Valdaza.Kernel.RenderPkgs.Common;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public sealed class DeviceDynimage : DeviceBaseElement
    {
        public DeviceDynimage()
        {
        }

        public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            ProgEvalContext evalCtx = ctx.EvalContext;
            var elt = (valdaza_dynimage)elm;
            String elmNameOrId = elt.GetNameOrIdFilter(evalCtx);
            TextImageBuilder builder = new TextImageBuilder();
            // The image key is mandatory. A null key ends rendering with an exception naming the
            // dynimage tag and the key attribute.
            object key = elt.GetImageKey(evalCtx);

            if (key != null)
            {
                // Each attribute is passed through GetStringValue with the evaluation context
                // before it is stored on the builder.
                builder.NoSubState = elt.GetNoSubState();
                builder.Name = elmNameOrId;
                builder.ImageKey = ValdazaElement.GetStringValue(key, evalCtx);

                builder.Prompt = ValdazaElement.GetStringValue(elt.GetPrompt(evalCtx), evalCtx);
                builder.FontFamilly = ValdazaElement.GetStringValue(elt.GetFontFamily(evalCtx), evalCtx);
                builder.FontSize = ValdazaElement.GetStringValue(elt.GetFontSize(evalCtx), evalCtx);
                builder.FontStyle = ValdazaElement.GetStringValue(elt.GetFontStyle(evalCtx), evalCtx);
                builder.FontWeight = ValdazaElement.GetStringValue(elt.GetFontWeight(evalCtx), evalCtx);
                builder.FontColor = ValdazaElement.GetStringValue(elt.GetFontColor(evalCtx), evalCtx);
                builder.FontColorButtonOver = ValdazaElement.GetStringValue(elt.GetFontColorButtonOver(evalCtx), evalCtx);

                builder.VAlign = ValdazaElement.GetStringValue(elt.GetVAlign(evalCtx), evalCtx);
                builder.Align = ValdazaElement.GetStringValue(elt.GetAlign(evalCtx), evalCtx);

                builder.MissMode = ValdazaElement.GetStringValue(elt.GetMissMode(), evalCtx);
                builder.DefImageKey = ValdazaElement.GetStringValue( elt.GetDefaultImage(evalCtx), evalCtx);

                String resizeMode = ValdazaElement.GetStringValue(elt.GetResizeMode(), evalCtx);

                // An absent resize mode and "key" both select key-based resizing, while "none",
                // "fix" and "auto" select their own modes. Any other text leaves rmode at 0.
                // Equals is case-sensitive, so "Auto" also gives 0.
                int rmode = 0;

                if (resizeMode == null)
                {
                    rmode = TextImageBuilder.RESIZE_KEY_BASED;
                }
                else if (resizeMode.Equals("none"))
                {
                    rmode = TextImageBuilder.RESIZE_NONE;
                }
                else if (resizeMode.Equals("fix"))
                {
                    rmode = TextImageBuilder.RESIZE_FIX;
                }
                else if (resizeMode.Equals("key"))
                {
                    rmode = TextImageBuilder.RESIZE_KEY_BASED;
                }
                else if (resizeMode.Equals("auto"))
                {
                    rmode = TextImageBuilder.RESIZE_AUTO;
                }

                builder.ResizeMode = rmode;

            }
            else
            {
                String errMsg = UbiString.Format(RenderLocalizedStringsBase.ERR_MUSTHAVE_ATTRIB, "dynimage", GenericStrings.ATTR_IMAGE_KEY);
                throw new UbiException(errMsg);
            }


            // Only the mouse-out path is loaded, so no over-state image is placed on the page.
            String path = builder.GetOnMouseOutPath(ctx);

            Image image = null;
            try
            {
                // Any exception from loading the path is wrapped with an image-rendering message
                // and rethrown.
                image = Image.GetInstance(path);
            }
            catch (Exception t)
            {
                throw ErrorHelper.GetValdazaError(t, "error durring image rendering");
            }

            image.WidthPercentage = 0;
            ((DeviceCanvas)ctx.Canvas).AddChild(image);

            return ValdazaRenderResult.OK;
        }

        public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

        /// <summary>
        /// The element has no child rendering of its own, so children produce nothing here.
        /// </summary>
        public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
        {
            return ValdazaRenderResult.OK;
        }

    }

}
