using System;
using System.Runtime.Remoting;
using Eai.Services.Archives.Desktop;
using Eai.Services.Archives.Protocol;
using Eai.Shell.Adaptor;

namespace Eai.Services.Archives.Adaptor
{
	/// <summary>
	/// The archives service as the other local programs reach it through remoting.
	/// </summary>
	public class ArchivesAdaptorAgent : MarshalByRefObject, IArchivesAdaptorAgent
	{
		private static ArchiveDesktopService _desktopService;

		/// <summary>
		/// Stores the service before publishing the type, because remoting creates the instance itself and the calls
		/// read only this static field.
		/// </summary>
		internal static void Register(ArchiveDesktopService desktopService)
		{
			_desktopService = desktopService;
			RemotingConfiguration.RegisterWellKnownServiceType(typeof(ArchivesAdaptorAgent), ArchivesAdaptorAgentRegistration.Uri, WellKnownObjectMode.Singleton);
		}

		public void Initialize(EaiApplicationInfo applicationInfo, EaiPortalInfo portalInfo)
		{
			_desktopService.Initialize(applicationInfo, portalInfo);
		}

		public void PostArchive(string idAppelant, ArchivesInfo archive)
		{
			_desktopService.PostArchive(idAppelant, archive);
		}
	}
}
