// Plain stand-in for the Valdaza engine's server side: the server with its render engine and host form, the user's
// session with its sub-contexts, the output-package factory, the connector a page is written to, files and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Ubiquis.Kernel.Core;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.Render;

namespace Valdaza.Kernel.Core.Server
{
    public class ValdazaServer
    {
        public static ValdazaServer Server { get; } = new ValdazaServer();

        public RenderEngine RenderEngine { get; } = new RenderEngine();

        /// <summary>The host program's window, on whose thread the devices' windows run; none when headless.</summary>
        public Form ExternalForm { get; set; }
    }

    public class ValdazaSession
    {
        readonly List<ValdazaSubSessionContext> _openContexts = new List<ValdazaSubSessionContext>();
        readonly Dictionary<string, ValdazaSubSessionContext> _registered = new Dictionary<string, ValdazaSubSessionContext>();

        public string ErrorMessage { get; set; }

        /// <summary>The errors of the last form submitted.</summary>
        public UbiErrorContainer FormErrors { get; set; }

        /// <summary>The last open context of that type; with create, a new one is opened when there is none.</summary>
        public ValdazaSubSessionContext GetOpenContext( Type type, bool create )
        {
            var found = _openContexts.FindLast( type.IsInstanceOfType );
            if( found == null && create )
                _openContexts.Add( found = (ValdazaSubSessionContext)Activator.CreateInstance( type ) );
            return found;
        }

        /// <summary>Keeps the context under a new id, by which a request names it.</summary>
        public void RegisterSessionContext( ValdazaSubSessionContext context )
        {
            context.Id = ( _registered.Count + 1 ).ToString( System.Globalization.CultureInfo.InvariantCulture );
            _registered[context.Id] = context;
        }
    }

    public class ValdazaSubSessionContext
    {
        public string Id { get; internal set; }
    }

    public class ValdazaSubSessionPrintContext : ValdazaSubSessionContext {}

    /// <summary>The paper that an output device is asked for.</summary>
    public class ValdazaSubSessionDeviceContext : ValdazaSubSessionContext
    {
        public string DeviceFormat { get; set; }
        public ValdazaOrientationEnum? DeviceOrientation { get; set; }
    }

    /// <summary>What an action of the page runs, when a request names it.</summary>
    public class ValdazaSubSessionActionContext : ValdazaSubSessionContext
    {
        public List<string> Actions { get; } = new List<string>();
        public void AddAction( string action ) { Actions.Add( action ); }
        public object ThisObj { get; set; }
        public IDictionary ThisMap { get; set; }
        public ValdazaActionModeEnum? ActionMode { get; set; }
        public ValdazaRenderElement ActionSource { get; set; }
        public ValdazaSubSessionContext ChainedContext { get; set; }
    }

    /// <summary>An element that can start an action.</summary>
    public interface ValdazaActionSource {}
}

namespace Valdaza.Kernel.Core.Output
{
    /// <summary>An output package: the device name, the namespace (and assembly) of its classes and their prefix.</summary>
    public class ValdazaOutputFactory
    {
        public ValdazaOutputFactory( string device, string package, string classPrefix )
        {
            Device = device;
            Package = package;
            ClassPrefix = classPrefix;
        }

        public string Device { get; }
        public string Package { get; }
        public string ClassPrefix { get; }

        /// <summary>The package's class of that name (case ignored), or null.</summary>
        public Type GetClass( string name ) { return Type.GetType( Package + "." + name + ", " + Package, false, true ); }
    }
}

namespace Valdaza.Kernel.Core.Connector
{
    /// <summary>The channel a rendered page is sent to.</summary>
    public class ValdazaConnector
    {
        public ValdazaConnector( Stream output, bool hasStreamSupport = true )
        {
            OutputStream = output;
            HasStreamSupport = hasStreamSupport;
        }

        public bool HasStreamSupport { get; }
        public Stream OutputStream { get; }

        public void Write( byte[] bytes ) { OutputStream.Write( bytes, 0, bytes.Length ); }
    }
}

namespace Valdaza.Kernel.Core.FileManager
{
    public class FileEntry
    {
        public FileEntry( string localPath ) { LocalPath = localPath; }

        public string LocalPath { get; }
    }
}

namespace Valdaza.Kernel.Core.Script
{
    /// <summary>Runs a page's scripts; a device only derives its own.</summary>
    public class ScriptManager {}
}
