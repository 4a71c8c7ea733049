using System;

namespace Eai.Shell.Adaptor
{
	/// <summary>
	/// The portal account and notification addresses given with a document.
	/// </summary>
	[Serializable]
	public class EaiPortalInfo
	{
		public string PortalName { get; set; }
		/// <summary>Notification addresses separated by ';'.</summary>
		public string EMail { get; set; }
		public string Login { get; set; }
		public string Password { get; set; }
	}
}
