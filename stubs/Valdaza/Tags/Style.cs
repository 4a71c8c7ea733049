// Plain stand-in for the Valdaza engine's styles (Valdaza.Kernel.Tags.Style): the stand-in reads no style sheet, so
// no element has a style and the devices keep their own fonts and colours.
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Tags.Style;

namespace Valdaza.Kernel.Tags.Style
{
    public class ValdazaStyleElement
    {
        public string FontFamily { get; set; }
        public string FontSize { get; set; }
        public ValdazaFontWeightEnum? FontWeight { get; set; }
        public ValdazaFontStyleEnum? FontStyle { get; set; }
        public ValdazaTextDecorationEnum? FontUnderline { get; set; }
        public string Color { get; set; }
        public string Width { get; set; }
        public string CaptionFontFamily { get; set; }
        public string CaptionFontSize { get; set; }
        public ValdazaFontWeightEnum? CaptionFontWeight { get; set; }
        public ValdazaFontStyleEnum? CaptionFontStyle { get; set; }
        public ValdazaTextDecorationEnum? CaptionFontUnderline { get; set; }
        public string CaptionColor { get; set; }
        public string CaptionBgColor { get; set; }
        public string FooterColor { get; set; }
        public string StandardRowColor { get; set; }
        public string StandardRowBgColor { get; set; }
        public string AlternateRowColor { get; set; }
        public string AlternateRowBgColor { get; set; }
    }
}

namespace Valdaza.Kernel.Tags.Style.Helpers
{
    public class ValdazaStyleContext
    {
        public StyleTab GetStyleFor( ValdazaElement elm ) { return null; }

        public class StyleTab
        {
            public StyleDesc GetStyleDesc( string name ) { return null; }
        }

        public class StyleDesc
        {
            public ValdazaStyleElement StyleElement { get; set; }
        }
    }

    /// <summary>A device's hooks around each request.</summary>
    public abstract class IStyleExtender
    {
        public abstract void BeginRequest();
        public abstract void EndRequest();
        public abstract void Reset();
    }
}
