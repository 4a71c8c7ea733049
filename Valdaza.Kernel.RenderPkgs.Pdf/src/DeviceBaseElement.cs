/*
 * Shared base for PDF device renderers. It converts markup attribute strings into iTextSharp
 * values: numbers, alignment constants, sizes, dimensions and colours. It also builds the link URL
 * for an element's action by registering a sub-session action context and asking the rendering
 * context for its default path. Subclasses such as the list and button renderers call these static
 * helpers while building PDF elements.
 */
using System;
using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreElements;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Tags.Style;
using Valdaza.Kernel.Tools.Image;
using Ubiquis.Kernel.Core;
using Valdaza.Kernel.Core.Server;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Tags.Render;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
	public abstract class DeviceBaseElement : DeviceCommonElement
	{
		/// <summary>
		/// Parsing goes through UbiSingle with 0 as the fallback value.
		/// </summary>
		public static float toFloat(string st)
		{
            return (float)UbiSingle.Parse(st, 0);
		}

        /// <summary>
        /// Parsing goes through UbiInteger with 0 as the fallback; the overload below lets the
        /// caller choose the fallback.
        /// </summary>
        public static int toInt(string st)
		{
            return UbiInteger.Parse(st, 0);
		}

        public static int toInt(string st, int defValue)
		{
            return UbiInteger.Parse(st, defValue);
		}

        /// <summary>
        /// Maps the markup alignment to iTextSharp's Element constants. absmiddle becomes
        /// justified, and null or any unlisted value falls back to left.
        /// </summary>
        public static int toAlign(ValdazaAlignEnum? align)
		{
			if (align == ValdazaAlignEnum.left)
				return Element.ALIGN_LEFT;
			if (align == ValdazaAlignEnum.center)
				return Element.ALIGN_CENTER;
			if (align == ValdazaAlignEnum.right)
				return Element.ALIGN_RIGHT;
			if (align == ValdazaAlignEnum.absmiddle)
				return Element.ALIGN_JUSTIFIED;

			return Element.ALIGN_LEFT;
		}

        /// <summary>
        /// Null or any unlisted vertical alignment falls back to middle.
        /// </summary>
        public static int toVAlign(ValdazaVAlignEnum? align)
		{
			if (align == ValdazaVAlignEnum.top)
				return Element.ALIGN_TOP;
			if (align == ValdazaVAlignEnum.middle)
				return Element.ALIGN_MIDDLE;
			if (align == ValdazaVAlignEnum.bottom)
				return Element.ALIGN_BOTTOM;
			if (align == ValdazaVAlignEnum.baseline)
				return Element.ALIGN_BASELINE;

			return Element.ALIGN_MIDDLE;
		}

        /// <summary>
        /// Any '%' anywhere in the string counts as a percentage.
        /// </summary>
        public static bool isDimensionPercent(string dimension)
        {
            return dimension.IndexOf("%") >= 0;
        }

        /// <summary>
        /// Returns the number without its percent sign, or 0 for null. For example, "50%" finds '%'
        /// at index 2 and parses "50" to 50, while "120" parses directly to 120.
        /// </summary>
        public static int toDimension(string dimension)
        {
			if (dimension == null)
				return 0;

            int indxP = dimension.IndexOf("%");
			// A '%' at index 0 fails this test, so the whole string goes to the parse below with 0
			// as the fallback.
			if (indxP > 0)
				return UbiInteger.Parse(UbiString.SubString(dimension, 0, indxP), 0);

			return UbiInteger.Parse(dimension, 0);
        }

        /// <summary>
        /// Gives a font size in points. Null or an unparsable value yields 10. A "pt" or "px"
        /// suffix is cut off, so "12pt" becomes "12" and parses to 12; the unit itself is not
        /// converted.
        /// </summary>
        public static int toSize(string size)
		{
			if (size == null)
				return 10;
			
			int foundIndx = size.IndexOf("pt");
			if (foundIndx > 0)
				size = size.Substring(0, foundIndx);

			foundIndx = size.IndexOf("px");
			if (foundIndx > 0)
				size = size.Substring(0, foundIndx);
			
			return UbiInteger.Parse(size, 10);
		}

        /// <summary>
        /// ImageHelper resolves the colour string; its result is wrapped as an iTextSharp
        /// BaseColor.
        /// </summary>
        public static BaseColor toColor(string color)
		{
            return new BaseColor(ImageHelper.GetColor(color));
		}

        /// <summary>
        /// Builds the URL for an element's action and registers a sub-session action context that
        /// carries the action, this-object, map and action source. The return value is null when
        /// supportHRef is false.
        /// </summary>
        public static string GetActionUrl(RenderingContext ctx, ValdazaActionSource actionSource, string action,
            ValdazaActionModeEnum? actionMode, bool formElement, string actionScript, string confirmAlert,
            bool supportHRef, bool includeChainedContext, bool isAsync, ValdazaSubSessionContext chainedContext)
        {
            ProgEvalContext theContext = ctx.EvalContext;
            // When a print sub-session is open, links are disabled: the result is a no-op
            // javascript URL if the client supports JS, otherwise an empty string.
            if (ctx.Session.GetOpenContext(typeof(ValdazaSubSessionPrintContext), false) != null)
            {
                if (ctx.HasJSSupport())
                    return "javascript:void(0);";
                return "";
            }
            string ename = ctx.CurrentElementName;
            if (actionMode == null)
                actionMode = ValdazaActionModeEnum.PROCESS;

            valdaza_form form = (valdaza_form)ctx.Form;
            if (action != null)
            {
                // A page prefix becomes a session.GoPage('name') call, and a program prefix is
                // simply stripped. For example, a page prefix followed by "Home" yields
                // session.GoPage('Home').
                if (action.StartsWith(DeviceStrings.VALDAZA_PAGE_PREFIX))
                    action = "session.GoPage('" + UbiString.SubString(action, DeviceStrings.VALDAZA_PAGE_PREFIX.Length) + "')";
                else if (action.StartsWith(DeviceStrings.VALDAZA_PROG_PREFIX))
                    action = UbiString.SubString(action, DeviceStrings.VALDAZA_PROG_PREFIX.Length);
                else if (action.StartsWith("DoNothing()"))
                {
                    if (ctx.HasJSSupport())
                        return "javascript:void(0);";
                    return "";
                }
            }

            // Inside a form, a missing action falls back to the context's default action.
            if (form != null && string.IsNullOrEmpty(action))
                action = ctx.DefaultAction;
            if (action == null)
                action = "";

            string hrefRes = null;
            if (actionScript != null)
                if (actionScript.IndexOf("(") < 0)
                    actionScript = actionScript + "();";

            ValdazaSubSessionActionContext sschild = new ValdazaSubSessionActionContext();
            sschild.AddAction(action);
            sschild.ThisObj = ctx.ThisObj;
            sschild.ActionMode = actionMode;
            sschild.ActionSource = ctx.CurrentElement;
			sschild.ThisMap = ctx.ThisMap;

            if (includeChainedContext)
                sschild.ChainedContext = chainedContext;
            // Form path, used only for form elements inside a named form. The context is
            // registered with the session, and PROCESS is turned into VALIDATE so submitted values
            // are checked.
            if (form != null && form.GetNameOrId(theContext) != null && formElement)
            {
                ctx.Session.RegisterSessionContext(sschild);
                if (actionMode == ValdazaActionModeEnum.PROCESS)
                {
                    actionMode = ValdazaActionModeEnum.VALIDATE;
                }
                sschild.ActionMode = actionMode;

                // Editable output gets an empty URL, even though the context has already been
                // registered.
                if (ctx.IsOutputEditable())
                    return "";

                sschild.ActionMode = actionMode;
                string href = ctx.GetDefaultPath(null, sschild, true);
                if (supportHRef)
                    hrefRes = href;
            }
            else
            {
                // Non-form path: PROCESS becomes DEFAULT. The context is not registered here and
                // is only passed to GetDefaultPath.
                if (actionMode == ValdazaActionModeEnum.PROCESS)
                {
                    actionMode = ValdazaActionModeEnum.DEFAULT;
                }
                sschild.ActionMode = actionMode;
                string href = ctx.GetDefaultPath(null, sschild, true);
                if (supportHRef)
                    hrefRes = href;
            }
            return hrefRes;
        }
	}
}
