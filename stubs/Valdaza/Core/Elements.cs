// Plain stand-in for the Valdaza engine's page elements (Valdaza.Kernel.Core.CoreElements) and enumerations
// (Valdaza.Kernel.Core.CoreEnums). A tag keeps its attributes as the page wrote them and its children in order;
// the getters read the attributes, and a binding reads the object the context evaluates against.
using System;
using System.Collections.Generic;
using System.Globalization;
using Ubiquis.Kernel.Core;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.Server;

namespace Valdaza.Kernel.Core.CoreEnums
{
    public enum ValdazaAlignEnum { left, center, right, absmiddle }

    public enum ValdazaVAlignEnum { top, middle, bottom, baseline }

    public enum ValdazaActionModeEnum { PROCESS, VALIDATE, DEFAULT, Standard }

    public enum ValdazaOrientationEnum { Landscape = 1 }

    public enum ValdazaFontWeightEnum { Bold = 1 }

    public enum ValdazaFontStyleEnum { Italic = 1 }

    public enum ValdazaTextDecorationEnum { Underline = 1 }

    /// <summary>How a field is highlighted: not at all, with a dashed underline, or filled (as for an error).</summary>
    public enum ValdazaHighlightMode
    {
        NONE = 0, Invert = 0, HIGHLIGHT_OUTLINE = 0,
        SPLITTED = 1, Outline = 1, Over = 1, QUERY_MODE = 1, HIGHLIGHT_PUSH = 1,
        ERROR = 2, Shade = 2, Bold = 2, ERROR_MODE = 2, HIGHLIGHT_INVERT = 2
    }
}

namespace Valdaza.Kernel.Core.CoreElements
{
    public class ValdazaElement
    {
        readonly Dictionary<string, string> _attributes = new Dictionary<string, string>( StringComparer.OrdinalIgnoreCase );

        public ValdazaElement( string tagName ) { TagName = tagName; }

        /// <summary>The tag's name without its "valdaza_" prefix, e.g. "label".</summary>
        public string TagName { get; }

        public List<ValdazaElement> Children { get; } = new List<ValdazaElement>();

        public int ChildrenCount => Children.Count;

        /// <summary>An attribute as the page wrote it; null when absent.</summary>
        public string this[ string attribute ]
        {
            get { return _attributes.TryGetValue( attribute, out var value ) ? value : null; }
            set { if( value == null ) _attributes.Remove( attribute ); else _attributes[attribute] = value; }
        }

        public string GetNameOrIdFilter( ProgEvalContext ev ) { return this["name"] ?? this["id"]; }

        public static string GetStringValue( object value, ProgEvalContext ev ) { return value == null ? null : Convert.ToString( value, CultureInfo.InvariantCulture ); }

        protected int Int( string attribute, int defaultValue ) { return UbiInteger.Parse( this[attribute], defaultValue ); }

        protected bool? Bool( string attribute ) { return bool.TryParse( this[attribute], out var value ) ? value : (bool?)null; }

        protected T? Enum<T>( string attribute ) where T : struct { return System.Enum.TryParse( this[attribute], true, out T value ) ? value : (T?)null; }
    }

    public static class ValdazaElementTree
    {
        /// <summary>Appends the children to the element, and gives the element back.</summary>
        public static T Add<T>( this T element, params ValdazaElement[] children ) where T : ValdazaElement
        {
            element.Children.AddRange( children );
            return element;
        }
    }

    /// <summary>An element that takes space on the output: its place, size and field look.</summary>
    public class ValdazaRenderElement : ValdazaElement
    {
        public ValdazaRenderElement( string tagName ) : base( tagName ) {}

        public string BgColor { get => this["bgcolor"]; set => this["bgcolor"] = value; }
        public string Left { get => this["left"]; set => this["left"] = value; }
        public string Top { get => this["top"]; set => this["top"] = value; }
        public string ZIndex { get => this["zindex"]; set => this["zindex"] = value; }
        public string Width { get => this["width"]; set => this["width"] = value; }
        public string Height { get => this["height"]; set => this["height"] = value; }
        public string Position { get => this["position"]; set => this["position"] = value; }

        /// <summary>Placed at page coordinates when both left and top are given.</summary>
        public bool HasAbsolutePosition() { return Left != null && Top != null; }

        public int GetLeftI( ProgEvalContext ev ) { return Int( "left", 0 ); }
        public int GetTopI( ProgEvalContext ev ) { return Int( "top", 0 ); }
        public int GetWidthI( ProgEvalContext ev ) { return Int( "width", 0 ); }
        public int GetWidthI( ProgEvalContext ev, int defaultValue ) { return Int( "width", defaultValue ); }
        public int GetHeightI( ProgEvalContext ev ) { return Int( "height", 0 ); }
        public int GetHeightI( ProgEvalContext ev, int defaultValue ) { return Int( "height", defaultValue ); }

        public bool? DrawWidget => Bool( "drawwidget" );
        public bool GetDrawWidget() { return DrawWidget ?? false; }
        public ValdazaHighlightMode? HighlightMode => Enum<ValdazaHighlightMode>( "highlightmode" );
        public ValdazaHighlightMode GetHighlightMode() { return HighlightMode ?? ValdazaHighlightMode.NONE; }
    }

    /// <summary>An element whose children the engine renders in turn (a page, a form); a list renders its items itself.</summary>
    public class ValdazaRenderContainerElement : ValdazaRenderElement
    {
        public ValdazaRenderContainerElement( string tagName ) : base( tagName ) {}
    }

    /// <summary>An element whose items may come from a data source instead of its children.</summary>
    public class ValdazaRenderChainedElement : ValdazaRenderElement
    {
        public ValdazaRenderChainedElement( string tagName ) : base( tagName ) {}

        public object DataSource { get; set; }

        public object GetDataSource( RenderingContext ctx ) { return DataSource; }
    }

    /// <summary>An element that runs an action or goes to a destination.</summary>
    public class ValdazaRenderActionElement : ValdazaRenderElement, ValdazaActionSource
    {
        public ValdazaRenderActionElement( string tagName ) : base( tagName ) {}

        public string GetAction( ProgEvalContext ev ) { return this["action"]; }
        public string GetDestination( ProgEvalContext ev ) { return this["destination"]; }
        public ValdazaActionModeEnum? GetActionMode() { return Enum<ValdazaActionModeEnum>( "actionmode" ); }
    }
}
