// Plain stand-in for the Valdaza engine's tag classes (Valdaza.Kernel.Tags.Render): each reads the attributes that
// the PDF devices ask for. A form element's value is its binding read on the context's object, else its "value".
using Ubiquis.Kernel.Expressions;
using Ubiquis.Kernel.Meta;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.FileManager;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Enum;
using Valdaza.Kernel.Tags.List;

namespace Valdaza.Kernel.Tags
{
    public enum ValdazaValidateModeEnum { NONE, ACTIVE }

    public static class GenericStrings
    {
        public const string ATTR_IMAGE_KEY = "imagekey";
    }
}

namespace Valdaza.Kernel.Tags.Enum
{
    /// <summary>The glyph of a check box or radio button; the star and the lozenge are one glyph.</summary>
    public enum ValdazaCheckRadioAppearanceEnum { CIRCLE = 1, Star = 2, LOZANGE = 2 }
}

namespace Valdaza.Kernel.Tags.Render
{
    public class valdaza_label : ValdazaRenderActionElement
    {
        public valdaza_label() : base( "label" ) {}
        public string GetPrompt( ProgEvalContext ev ) { return this["prompt"]; }
    }

    public class valdaza_button : ValdazaRenderActionElement
    {
        public valdaza_button() : base( "button" ) {}
        public string GetPrompt( ProgEvalContext ev ) { return this["prompt"]; }
    }

    public class valdaza_image : ValdazaRenderElement
    {
        public valdaza_image() : base( "image" ) {}
        public FileEntry GetImage( RenderingContext ctx ) { return this["src"] == null ? null : ctx.GetFileEntry( this["src"] ); }
    }

    public class valdaza_dynimage : ValdazaRenderElement
    {
        public valdaza_dynimage() : base( "dynimage" ) {}
        public object GetImageKey( ProgEvalContext ev ) { return this[GenericStrings.ATTR_IMAGE_KEY]; }
        public bool GetNoSubState() { return Bool( "nosubstate" ) ?? false; }
        public string GetPrompt( ProgEvalContext ev ) { return this["prompt"]; }
        public string GetFontFamily( ProgEvalContext ev ) { return this["fontfamily"]; }
        public string GetFontSize( ProgEvalContext ev ) { return this["fontsize"]; }
        public string GetFontStyle( ProgEvalContext ev ) { return this["fontstyle"]; }
        public string GetFontWeight( ProgEvalContext ev ) { return this["fontweight"]; }
        public string GetFontColor( ProgEvalContext ev ) { return this["fontcolor"]; }
        public string GetFontColorButtonOver( ProgEvalContext ev ) { return this["fontcolorbuttonover"]; }
        public string GetVAlign( ProgEvalContext ev ) { return this["valign"]; }
        public string GetAlign( ProgEvalContext ev ) { return this["align"]; }
        public string GetMissMode() { return this["missmode"]; }
        public string GetDefaultImage( ProgEvalContext ev ) { return this["defaultimage"]; }
        public string GetResizeMode() { return this["resizemode"]; }
    }

    public class valdaza_page : ValdazaRenderContainerElement
    {
        public valdaza_page() : base( "page" ) {}
        public string GetExternalSource( ProgEvalContext ev ) { return this["externalsource"]; }
        public int GetExternalPageNumber() { return Int( "externalpage", 1 ); }
        public string GetPageFormat() { return this["format"]; }
        public ValdazaOrientationEnum? GetPageOrientation() { return Enum<ValdazaOrientationEnum>( "orientation" ); }
        public bool GetShowPageNumber() { return Bool( "showpagenumber" ) ?? true; }
    }

    public class valdaza_form : ValdazaRenderContainerElement
    {
        public valdaza_form() : base( "form" ) {}
        public string GetNameOrId( ProgEvalContext ev ) { return GetNameOrIdFilter( ev ); }
        public ValdazaValidateModeEnum? GetValidateMode() { return Enum<ValdazaValidateModeEnum>( "validatemode" ); }
    }

    public class valdaza_error : ValdazaRenderElement
    {
        public valdaza_error() : base( "error" ) {}
        public string GetTarget( ProgEvalContext ev ) { return this["target"]; }
        public string GetActionResult( ProgEvalContext ev ) { return this["action"]; }
    }

    public class valdaza_formelement : ValdazaRenderElement
    {
        public valdaza_formelement( string tagName ) : base( tagName ) {}

        public UbiExpression BindingExpression => this["binding"] == null ? null : new UbiExpression( this["binding"] );
        public string GetPrompt( ProgEvalContext ev ) { return this["prompt"]; }
        public string GetSize() { return this["size"]; }
        public string GetMaxLength( ProgEvalContext ev ) { return this["maxlength"]; }
        public string GetCols( ProgEvalContext ev ) { return this["cols"]; }
        public string GetRows( ProgEvalContext ev ) { return this["rows"]; }

        /// <summary>The stand-in keeps no input state for a field.</summary>
        public void InitFormInputContext( RenderingContext ctx ) {}
        public void InitFormInputContext( RenderingContext ctx, bool supportMandatory ) {}

        public object GetBindingValue( RenderingContext ctx ) { return BindingExpression == null ? null : ctx.EvalContext.Evaluate( BindingExpression.ExpressionFormula ); }
        public virtual string GetEditValue( RenderingContext ctx ) { return GetStringValue( GetBindingValue( ctx ), ctx.EvalContext ) ?? this["value"]; }
    }

    public class valdaza_edit : valdaza_formelement { public valdaza_edit() : base( "edit" ) {} }

    public class valdaza_password : valdaza_formelement { public valdaza_password() : base( "password" ) {} }

    public class valdaza_date : valdaza_formelement { public valdaza_date() : base( "date" ) {} }

    public class valdaza_number : valdaza_formelement
    {
        public valdaza_number() : base( "number" ) {}
        public bool GetDecimal() { return Bool( "decimal" ) ?? false; }
        public string GetFormat() { return this["format"]; }
        public string GetEditValue( RenderingContext ctx, bool integer ) { return GetEditValue( ctx ); }
    }

    public class valdaza_checkbox : valdaza_formelement
    {
        public valdaza_checkbox() : base( "checkbox" ) {}
        public bool GetBooleanValue( RenderingContext ctx ) { return bool.TryParse( GetEditValue( ctx ), out var value ) && value; }
        public ValdazaCheckRadioAppearanceEnum? GetAppearance() { return Enum<ValdazaCheckRadioAppearanceEnum>( "appearance" ); }
    }

    /// <summary>One button of a group: its own value, and the group's value read through the binding.</summary>
    public class valdaza_radio : valdaza_formelement
    {
        public valdaza_radio() : base( "radio" ) {}
        public string GroupName => this["groupname"];
        public string GetValue( ProgEvalContext ev ) { return this["value"]; }
        public override string GetEditValue( RenderingContext ctx ) { return GetStringValue( GetBindingValue( ctx ), ctx.EvalContext ); }
        public ValdazaCheckRadioAppearanceEnum? GetAppearance() { return Enum<ValdazaCheckRadioAppearanceEnum>( "appearance" ); }
    }

    /// <summary>A form element whose choices come from a list.</summary>
    public class valdaza_formelement_chained : valdaza_formelement
    {
        public valdaza_formelement_chained( string tagName ) : base( tagName ) {}
    }

    /// <summary>A choice among the items of its list child, a number range (first to last index) or a data source.</summary>
    public class valdaza_combobox : valdaza_formelement_chained
    {
        public valdaza_combobox() : base( "combobox" ) {}
        public object DataSource { get; set; }
        public bool IsDatabound => DataSource != null;
        public bool IsIntBound => GetFirstIndex( null ) != null && GetLastIndex( null ) != null;
        public UbiDomain BindingDomain => null;
        public void Compile( ProgCompileContext cc, bool force ) {}
        public object GetResource( RenderingContext ctx ) { return Children.Find( c => c is ValdazaList ); }
        public object GetDataSource( RenderingContext ctx ) { return DataSource; }
        public string GetDefaultValue( ProgEvalContext ev ) { return this["default"]; }
        public string GetBindingKey( object value ) { return GetStringValue( value, null ); }
        public string GetFirstIndex( ProgEvalContext ev ) { return this["first"]; }
        public string GetLastIndex( ProgEvalContext ev ) { return this["last"]; }
    }

    /// <summary>A list or table tag ("list", "table").</summary>
    public class valdaza_listBase : ValdazaList
    {
        public valdaza_listBase( string tagName ) : base( tagName ) {}
        public string GetBorder() { return this["border"]; }
        public string GetBorderColor() { return this["bordercolor"]; }
        public string GetCellPadding() { return this["cellpadding"]; }
        public string GetCellSpacing() { return this["cellspacing"]; }
        public string GetHeight( ProgEvalContext ev ) { return this["height"]; }
        public string GetWidth( ProgEvalContext ev ) { return this["width"]; }
    }
}
