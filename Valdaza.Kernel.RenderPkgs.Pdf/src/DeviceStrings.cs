/*
 * Holds the link prefixes used by the PDF device for render, program, page, popup, history, print,
 * anchor and indirect actions.
 */
namespace Valdaza.Kernel.RenderPkgs.Pdf {
	public sealed class DeviceStrings {
		public static readonly string VALDAZA_PREFIX = "valdaza-render:";
		/// <summary>
		/// Static initializers run in declaration order, so VALDAZA_PREFIX is already set here and
		/// this yields "valdaza-render:submit". RESET is built the same way.
		/// </summary>
		public static readonly string VALDAZA_SUBMIT = VALDAZA_PREFIX + "submit";
		public static readonly string VALDAZA_RESET = VALDAZA_PREFIX + "reset";
		public static readonly string VALDAZA_PROG_PREFIX = "valdaza-prog:";
		public static readonly string VALDAZA_PAGE_PREFIX = "valdaza-page:";
		public static readonly string VALDAZA_POPUP_PREFIX = "valdaza-popup:";
		public static readonly string VALDAZA_HISTO_PREFIX = "valdaza-history:";
		public static readonly string VALDAZA_PRINT_PREFIX = "valdaza-print";
		public static readonly string VALDAZA_ANCHOR_PREFIX = "valdaza-anchor:";
		public static readonly string VALDAZA_INDIRECT_ACTION_PREFIX = "valdaza-indirect-action:";
	}
}
