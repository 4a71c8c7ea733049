using Eai.Shell.Adaptor;

namespace Eai.Services.Archives.Protocol
{
	/// <summary>
	/// What the archives service offers to the other local programs through remoting: an accounting program names
	/// itself and its portal account, then sends its archives.
	/// </summary>
	public interface IArchivesAdaptorAgent
	{
		void Initialize(EaiApplicationInfo applicationInfo, EaiPortalInfo portalInfo);

		/// <summary>Hands an archive to the service, which records it and asks the user what to do with it.</summary>
		void PostArchive(string idAppelant, ArchivesInfo archive);
	}

	/// <summary>
	/// Where the archives' agent is published.
	/// </summary>
	public static class ArchivesAdaptorAgentRegistration
	{
		public const string Uri = "ArchivesAdaptorAgent";
	}
}
