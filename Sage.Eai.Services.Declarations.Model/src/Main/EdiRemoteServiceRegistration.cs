using Sage.Common.Tools.Configuration;

namespace Eai.Services.Declarations.Model.Main
{
	/// <summary>
	/// Where clients find the declarations' remote service.
	/// </summary>
	public static class EdiRemoteServiceRegistration
	{
		/// <summary>
		/// Read once; falls back to 8101 when the key is absent.
		/// </summary>
		public static readonly int DefaultPort = SctConfiguration.GetIntValue("Proxy.Server.Port", 8101);
		public static readonly string ServiceName = "Eai.Services.Declarations";
		public static readonly string HostName = SctConfiguration.GetStringValue("Proxy.Server.Hostname", "localhost");
	}
}
