using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Eai.Shell.Model.Shared;
using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

namespace Eai.Shell.Model.Main
{
	/// <summary>
	/// Defines the world object of the shell world; every service world imports it.
	/// </summary>
	public abstract class EaiModel : UbiBaseWorld
	{
		public abstract EaiMainManagerModel MainManagerModel { get; }
		public abstract EaiSharedManagerModel SharedManagerModel { get; }

		/// <summary>
		/// Assigned by the concrete subclass; it stays null until a subclass sets it.
		/// </summary>
		public static EaiModel Instance { get; protected set; }

		protected EaiModel()
			: base("Eai", "1")
		{
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(EaiEventLogSeverityEnum), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(EaiXslTransformTransformTypeEnum), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Shell.Kernel.ServiceTypeEnum), false));
			AddImportedPackage("Eai.Shell.Model.Main");
			AddImportedPackage("Eai.Shell.Model.Shared");
			AutoCreateSubObjects = true;
			UseScopeMode = true;
		}
	}

	/// <summary>
	/// Defines the meta model shared by every stored object of the shell: a GUID primary key.
	/// </summary>
	[Serializable]
	public abstract class EaiTransactableModel : UbiBaseObject.Factory
	{
		public readonly UbiProperty InstanceIdProperty;

		protected EaiTransactableModel(UbiBaseWorld world, Type type, string name, string externalName)
			: base(world, type, name)
		{
			ExternalName = externalName;
			InstanceIdProperty = new UbiProperty(this, "InstanceId", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL | UbiProperty.Flags.IS_HIERARCHICAL);
			MakePrimaryKey("IdxPrimaryKey", new UbiProperty[] { InstanceIdProperty }, "");
			UseGuidAsPK = true;
		}
	}

	/// <summary>
	/// Defines the meta model of the shell main manager.
	/// </summary>
	[Serializable]
	public abstract class EaiMainManagerModel : SbfBaseMainManager.Factory
	{
		protected EaiMainManagerModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name)
		{
		}
	}

	/// <summary>
	/// Root manager of the shell: it gives access to the shared manager.
	/// </summary>
	public interface IEaiMainManager : UbiMainManager
	{
		IEaiSharedManager SharedManager { get; }
	}

	/// <summary>
	/// Where clients find the shell's remote service.
	/// </summary>
	public static class EaiRemoteServiceRegistration
	{
		/// <summary>
		/// Read once; falls back to 8100 when the key is absent.
		/// </summary>
		public static readonly int DefaultPort = Sage.Common.Tools.Configuration.SctConfiguration.GetIntValue("Proxy.Server.Port", 8100);
		public static readonly string ServiceName = "Eai.Shell";
		public static readonly string HostName = Sage.Common.Tools.Configuration.SctConfiguration.GetStringValue("Proxy.Server.Hostname", "localhost");
	}
}
