using System;

namespace Eai.Shell.Adaptor
{
	/// <summary>
	/// The portal account that a calling program hands to the shell's services with its requests.
	/// </summary>
	[Serializable]
	public class EaiPortalInfo
	{
		public string PortalName { get; set; }
		public string EMail { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
	}
}
