// Plain stand-in for the Valdaza render engine (Valdaza.Kernel.Core.Render): the registry of output packages, the
// walk that hands each tag to its package's device class, and the rendering context that the devices read. It
// parses no page and lays nothing out; the output package draws everything.
using System;
using System.Collections.Generic;
using System.IO;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Expressions;
using Ubiquis.Kernel.Domains;
using Valdaza.Kernel.Core.Binding;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.FileManager;
using Valdaza.Kernel.Core.Output;
using Valdaza.Kernel.Core.Server;
using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.Style.Helpers;
using Valdaza.Kernel.Tools.Config;

namespace Valdaza.Kernel.Core.Render
{
    /// <summary>What a device returns from each hook; the engine knows the one value under several names.</summary>
    public enum ValdazaRenderResult { OK = 0, Continue = 0, RENDER_CONTINUE = 0, VALDAZA_OK = 0, SGXRR_OK_CONTINUE = 0, sg_rend_success = 0 }

    /// <summary>A place on the output, resolved once a device gives it coordinates.</summary>
    public abstract class Position
    {
        public bool IsResolve { get; set; }
    }

    /// <summary>The output of a device, as the engine drives it.</summary>
    public interface Canvas
    {
        void SaveContext();
        void RestoreContext();
        void UndoSaveContext();
    }

    public class RenderEngine
    {
        readonly Dictionary<string, ValdazaOutputFactory> _packages = new Dictionary<string, ValdazaOutputFactory>( StringComparer.OrdinalIgnoreCase );
        readonly Dictionary<string, object> _layouts = new Dictionary<string, object>( StringComparer.OrdinalIgnoreCase );
        readonly Dictionary<Type, DeviceCommonElement> _devices = new Dictionary<Type, DeviceCommonElement>();

        public void RegisterOutputPackage( ValdazaOutputFactory factory ) { _packages[factory.Device] = factory; }

        /// <summary>Loads a physical layout for a registered device: its class Layout.&lt;prefix&gt;&lt;name&gt;layout, where the package has one.</summary>
        public void InitDeviceLayout( string layoutName, string device )
        {
            if( !_packages.TryGetValue( device, out var factory ) )
                throw new UbiException( "No output package for the device " + device );
            var type = factory.GetClass( "Layout." + factory.ClassPrefix + layoutName + "layout" );
            _layouts[device + "/" + layoutName] = type == null ? null : Activator.CreateInstance( type );
        }

        /// <summary>Hands the element, then each child of a container, to the device class of the context's package.</summary>
        public ValdazaRenderResult RenderElement( RenderingContext ctx, ValdazaRenderElement elm, bool asChild, object layoutInfo, object parent, bool skipChildren )
        {
            var device = _device( ctx, elm.TagName );
            var previousElement = ctx.CurrentElement;
            var previousForm = ctx.Form;
            ctx.CurrentElement = elm;
            if( elm is valdaza_form )
                ctx.Form = elm;
            try
            {
                device.BeginRender( ctx, elm );
                if( elm is ValdazaRenderContainerElement && !skipChildren )
                    foreach( var child in elm.Children )
                        if( child is ValdazaRenderElement renderChild )
                            RenderElement( ctx, renderChild, true, null, elm, false );
                var result = device.EndRender( ctx, elm );
                if( elm is valdaza_form )
                    ctx.RenderErrors();
                return result;
            }
            finally
            {
                ctx.CurrentElement = previousElement;
                ctx.Form = previousForm;
            }
        }

        DeviceCommonElement _device( RenderingContext ctx, string tagName )
        {
            foreach( var factory in _packages.Values )
                if( factory.Package == ctx.GetType().Namespace )
                {
                    var type = factory.GetClass( factory.ClassPrefix + tagName ) ?? throw new UbiException( "No device for the tag " + tagName + " in " + factory.Package );
                    if( !_devices.TryGetValue( type, out var device ) )
                        _devices[type] = device = (DeviceCommonElement)Activator.CreateInstance( type );
                    return device;
                }
            throw new UbiException( "No output package renders with " + ctx.GetType().FullName );
        }
    }

    /// <summary>What the devices read and record while one page renders.</summary>
    public abstract class RenderingContext
    {
        readonly Dictionary<string, Position> _errorPositions = new Dictionary<string, Position>();
        readonly Dictionary<string, string> _errorActions = new Dictionary<string, string>();
        readonly Dictionary<string, UbiExpression> _errorElements = new Dictionary<string, UbiExpression>();
        readonly ValdazaStyleContext _styleContext = new ValdazaStyleContext();

        protected RenderingContext( RenderEngine renderEngine ) { RenderEngine = renderEngine; }

        public RenderEngine RenderEngine { get; }
        public Canvas Canvas { get; set; }
        public ValdazaSession Session { get; set; } = new ValdazaSession();
        public ProgEvalContext EvalContext { get; } = new ProgEvalContext();
        public ProgCompileContext CompileContext { get; } = new ProgCompileContext();

        /// <summary>The form being rendered, set by the engine's walk.</summary>
        public ValdazaRenderElement Form { get; set; }
        public string FormName => ( Form as valdaza_form )?.GetNameOrId( EvalContext );
        public string DefaultAction => Form?["action"];
        public ValdazaRenderElement CurrentElement { get; set; }
        public string CurrentElementName => CurrentElement?.GetNameOrIdFilter( EvalContext );
        public object ThisObj => EvalContext.This;
        public System.Collections.IDictionary ThisMap { get; set; }

        /// <summary>Total length and decimals of the last decimal format ("precision.scale").</summary>
        public string EditLength { get; private set; }
        public int DecPart { get; private set; }

        public void InitDecimalConstraints( string format )
        {
            var parts = format.Split( '.', ',' );
            EditLength = parts[0];
            DecPart = parts.Length > 1 ? UbiInteger.Parse( parts[1], 0 ) : 0;
        }

        public object GetExtender( string name ) { return name == "StyleContext" ? _styleContext : null; }

        public virtual ValdazaRenderResult BeginRender() { return ValdazaRenderResult.OK; }

        public virtual ValdazaRenderResult EndRender()
        {
            RenderErrors();
            return ValdazaRenderResult.OK;
        }

        /// <summary>Draws the note of each element registered for errors since the last call (at a form's end, then at the
        /// page's end) that has one, at its error position.</summary>
        internal void RenderErrors()
        {
            foreach( var element in new List<KeyValuePair<string, UbiExpression>>( _errorElements ) )
            {
                _errorElements.Remove( element.Key );
                var message = GetFormElementError( element.Key, element.Value );
                if( message != null && _errorPositions.TryGetValue( element.Key, out var position ) && position.IsResolve )
                    RenderError( position, element.Key, message, _errorActions.TryGetValue( element.Key, out var action ) ? action : null, default, true, true );
            }
        }

        public abstract string ContentType { get; }
        public abstract void CreateNewText( string text );
        public abstract void CreateNewText( string text, bool addBr );
        public abstract void HideElement( System.Xml.XmlElement element, bool noSpaceReserve, bool isForm );
        public abstract void RenderError( Position position, string target, string text, string action, ValdazaErrorModeEnum errorMode, bool showError, bool showLink );
        public abstract Position PeekPosition { get; }
        public abstract void StartNewPage();

        public void SetErrorPosition( string id, string action )
        {
            _errorPositions[id] = PeekPosition;
            _errorActions[id] = action;
        }

        public Position GetErrorPosition( string id )
        {
            if( !_errorPositions.TryGetValue( id, out var position ) )
                _errorPositions[id] = position = PeekPosition;
            return position;
        }

        public void RemoveErrorPosition( string id ) { _errorPositions.Remove( id ); }

        public void AddErrorElement( string name ) { AddErrorElement( name, null ); }

        public void AddErrorElement( string name, UbiExpression binding ) { _errorElements[name] = binding; }

        /// <summary>The session's message for the element: the global one for "valdaza_Global", else the form error on its name or binding.</summary>
        public string GetFormElementError( string name, UbiExpression binding )
        {
            if( name == "valdaza_Global" )
                return Session.ErrorMessage;
            foreach( var error in Session.FormErrors?.Errors ?? new UbiError[0] )
                if( error.Property == name || ( binding != null && error.Property == binding.ExpressionFormula ) )
                    return error.Message;
            return null;
        }

        /// <summary>The stand-in takes no post-back, so it keeps nothing of the submitted fields.</summary>
        public void SubmitFormElement( string name, UbiExpression binding, UbiValidateElement.FieldTypeEnum fieldType ) {}

        public bool HasJSSupport() { return false; }

        public bool IsOutputEditable() { return false; }

        /// <summary>The address of the engine's web server that runs the action context.</summary>
        public string GetDefaultPath( string page, ValdazaSubSessionActionContext actionContext, bool absolute )
        {
            if( actionContext.Id == null )
                Session.RegisterSessionContext( actionContext );
            return "http://" + ValdazaEnvironment.WebServerUri + ":" + ValdazaEnvironment.WebServerPort + "/" + ( page ?? "" ) + "?__valdaza_ctx=" + actionContext.Id;
        }

        /// <summary>A file the page names, or null when there is none.</summary>
        public FileEntry GetFileEntry( string name ) { return File.Exists( name ) ? new FileEntry( Path.GetFullPath( name ) ) : null; }

        public void SaveContext() { Canvas.SaveContext(); }
        public void RestoreContext() { Canvas.RestoreContext(); }
        public void UndoSaveContext() { Canvas.UndoSaveContext(); }
    }
}

namespace Valdaza.Kernel.Core.Binding
{
    /// <summary>How an error is shown; the engine only passes it on.</summary>
    public enum ValdazaErrorModeEnum {}
}

namespace Valdaza.Kernel.Core.Compiler
{
    /// <summary>The objects that bound expressions read ("this"), innermost last.</summary>
    public class ProgEvalContext
    {
        readonly Stack<object> _this = new Stack<object>();

        public object This => _this.Count > 0 ? _this.Peek() : null;

        public void PushThis( object obj ) { _this.Push( obj ); }

        public void PopThis() { _this.Pop(); }

        /// <summary>A binding reads the entry or the property of that name on "this".</summary>
        public object Evaluate( string formula )
        {
            switch( This )
            {
                case null: return null;
                case System.Collections.IDictionary map: return map[formula];
                default: return This.GetType().GetProperty( formula )?.GetValue( This, null );
            }
        }
    }

    /// <summary>The types that expressions compile against; the stand-in compiles nothing.</summary>
    public class ProgCompileContext
    {
        readonly Stack<Ubiquis.Kernel.Meta.UbiDomain> _thisType = new Stack<Ubiquis.Kernel.Meta.UbiDomain>();

        public void PushThisType( Ubiquis.Kernel.Meta.UbiDomain domain ) { _thisType.Push( domain ); }

        public void PopThisType() { _thisType.Pop(); }
    }
}
