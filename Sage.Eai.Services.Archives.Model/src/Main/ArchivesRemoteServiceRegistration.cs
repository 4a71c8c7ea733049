/*
 * Holds the Archives remote service settings: a fixed service name, plus host and port read from
 * configuration.
 */
using Sage.Common.Tools.Configuration;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Model.Main
{
	/// <summary>
	/// Summary description for ArchivesServiceRegistration.
	/// </summary>
	public static class ArchivesRemoteServiceRegistration
	{
		/// <summary>
		/// Read once, on the class's first use. 8102 is the default given to the lookup.
		/// </summary>
		public static readonly int DefaultPort = SctConfiguration.GetIntValue("Proxy.Server.Port", 8102);
		public static readonly string ServiceName = "Eai.Services.Archives";
		public static readonly string HostName = SctConfiguration.GetStringValue("Proxy.Server.Hostname", "localhost");
	}
}
