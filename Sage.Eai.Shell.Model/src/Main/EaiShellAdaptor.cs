using System.Collections.Generic;

namespace Eai.Shell.Model
{
	/// <summary>
	/// What the shell offers to the other local programs through remoting.
	/// </summary>
	public interface IEaiShellUtilityAdaptorAgent
	{
		/// <summary>Downloads the VAT form configuration from the portal.</summary>
		bool RetrieveFormTvaConfig();

		/// <summary>Throws unless the name is the user running the shell.</summary>
		void TestAlive(string name);
	}

	/// <summary>
	/// Where the shell's utility agent is published.
	/// </summary>
	public static class IEaiShellAdaptorAgentRegistration
	{
		public const string Uri = "EaiShellUtilityAdaptorAgent";
	}
}

namespace Eai.Shell.Model.Shared
{
	/// <summary>
	/// A list of certificate values.
	/// </summary>
	public class EaiCertificatValueValueCollection : List<IEaiCertificatValue>
	{
	}
}
