using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Eai.Shell.Model.Main;
using Eai.Services.BankEbics.Model.Bank;
using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

namespace Eai.Services.BankEbics.Model.Main
{
	/// <summary>
	/// Defines the world object of the banking world; it imports the shell world.
	/// </summary>
	public abstract class BkEModel : UbiBaseWorld
	{
		public abstract BkEBankManagerModel BankModel { get; }
		public abstract BkEMainManagerModel MainManagerModel { get; }

		/// <summary>
		/// Assigned by the concrete subclass; it stays null until a subclass sets it.
		/// </summary>
		public static BkEModel Instance { get; protected set; }

		/// <summary>
		/// The shell world must exist first: the concrete world reads it in a field initialiser.
		/// </summary>
		protected BkEModel()
			: base("BkE", "1")
		{
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(BkEBankState), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(BkEEtatTransfert), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeSens), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeCertificat), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(BkENormeTypeFichierEnum), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeParamOptionH003Valeur), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeParamOptionH003Relation), false));
			AddDomain(UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeParamOptionH003Reference), false));
			AddImportedPackage("Eai.Services.BankEbics.Model.Main");
			AddImportedPackage("Eai.Services.BankEbics.Model.Bank");
			AddImportedWorld(EaiModel.Instance);
			AutoCreateSubObjects = true;
			UseScopeMode = true;
		}
	}

	/// <summary>
	/// Defines the meta model shared by every stored object of the banking world: a GUID primary key.
	/// </summary>
	[Serializable]
	public abstract class BkEEbicsTransactableModel : UbiBaseObject.Factory
	{
		public readonly UbiProperty InstanceIdProperty;

		protected BkEEbicsTransactableModel(UbiBaseWorld world, Type type, string name, string externalName)
			: base(world, type, name)
		{
			ExternalName = externalName;
			InstanceIdProperty = new UbiProperty(this, "InstanceId", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL | UbiProperty.Flags.IS_HIERARCHICAL);
			MakePrimaryKey("IdxPrimaryKey", new UbiProperty[] { InstanceIdProperty }, "");
			UseGuidAsPK = true;
		}
	}

	/// <summary>
	/// Defines the meta model of the banking main manager.
	/// </summary>
	[Serializable]
	public abstract class BkEMainManagerModel : SbfBaseMainManager.Factory
	{
		protected BkEMainManagerModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name)
		{
		}
	}

	/// <summary>
	/// Every stored object of the banking world.
	/// </summary>
	public interface IBkEEbicsTransactable : UbiTransactable
	{
		Guid InstanceId { get; }
	}

	/// <summary>
	/// Root manager of the banking world: the bank manager and the shell's main manager.
	/// </summary>
	public interface IBkEMainManager : UbiMainManager
	{
		IBkEBankManager BankManager { get; }
		IEaiMainManager EaiMainManager { get; }
	}

	/// <summary>
	/// Where clients find the banking remote service.
	/// </summary>
	public static class BkERemoteServiceRegistration
	{
		/// <summary>
		/// Read once; falls back to 8103 when the key is absent.
		/// </summary>
		public static readonly int DefaultPort = Sage.Common.Tools.Configuration.SctConfiguration.GetIntValue("Proxy.Server.Port", 8103);
		public static readonly string ServiceName = "Eai.Services.BankEbics";
		public static readonly string HostName = Sage.Common.Tools.Configuration.SctConfiguration.GetStringValue("Proxy.Server.Hostname", "localhost");
	}
}
