using System;

namespace Eai.Shell.Adaptor
{
	/// <summary>
	/// The accounting program that calls the shell's services: its name, product code and version.
	/// </summary>
	[Serializable]
	public class EaiApplicationInfo
	{
		public string Name { get; set; }
		public string ProductId { get; set; }
		public string Version { get; set; }
		public string SerialNumber { get; set; }
	}
}
