/*
 * Base class for devices that render form fields. Subclasses implement DrawField to put a
 * PdfFormField into a rectangle. They call the static helpers while rendering to initialise the
 * element's form-input context. The helpers dispatch on whether the element is a
 * valdaza_formelement or a valdaza_formelement_chained; elements of neither type skip
 * initialisation.
 */
using System;
using Valdaza.Kernel.Core.Render;
using iTextSharp.text.pdf;
using iTextSharp.text;


using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style;
using Ubiquis.Kernel.Expressions;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
    public abstract class DeviceFormElement : DeviceBaseElement
    {
        #region Abstract member

        /// <summary>
        /// pos is in page coordinates and defaultVal is the text shown in the field's appearance;
        /// DeviceEdit calls this for absolutely positioned fields.
        /// </summary>
        public abstract void DrawField(RenderingContext ctx, PdfFormField field, ValdazaElement elm, Rectangle pos, String defaultVal);

        #endregion

        #region Protected membres

        /// <summary>
        /// This variant passes supportMandatory through to the element's initialisation; DeviceEdit
        /// calls it with false.
        /// </summary>
        protected static void InitFormInputContext(RenderingContext ctx, ValdazaRenderElement elm, bool supportMandatory)
        {
            var formElement = elm as valdaza_formelement;

            if (formElement != null)
            {
                formElement.InitFormInputContext(ctx, supportMandatory);
            }
            else
            {
                var chainedFormElement = elm as valdaza_formelement_chained;
                // The null-conditional call leaves elements of neither form-element type
                // uninitialised, without an error.
                chainedFormElement?.InitFormInputContext(ctx, supportMandatory);
            }

            SetMandatoryHelper(ctx, elm);
        }


        protected static void InitFormInputContext(RenderingContext ctx, ValdazaRenderElement elm)
        {
            var formElementClassic = elm as valdaza_formelement;

            if (formElementClassic != null)
            {
                // Standards elements
                formElementClassic.InitFormInputContext(ctx);
            }
            else
            {
                // Chained elements
                var formElementChained = elm as valdaza_formelement_chained;
                formElementChained?.InitFormInputContext(ctx);
            }

            SetMandatoryHelper(ctx, elm);
        }

        protected static void SetMandatoryHelper(RenderingContext ctx, ValdazaRenderElement elm)
        {
        }

        /// <summary>
        /// Forwards with ignoreReadOnlyBg set to false; DeviceEdit calls the five-argument form
        /// with true.
        /// </summary>
        protected static void SetDefaultFormElementAttribute(RenderingContext ctx, ValdazaRenderElement elm, string propertyName, PdfFormField formField)
        {
            SetDefaultFormElementAttribute(ctx, elm, propertyName, formField, false);
        }


        protected static void SetDefaultFormElementAttribute(RenderingContext ctx, ValdazaRenderElement elm, string propertyName, PdfFormField formField, bool ignoreReadOnlyBg)
        {
        }
        
        #endregion

    }
}
