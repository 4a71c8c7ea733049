using System;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Eai.Services.BankEbics.Model.Main;
using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

namespace Eai.Services.BankEbics.Model.Bank
{
	/// <summary>
	/// Business interface of the BkESessionService objects.
	/// </summary>
	public interface BkESessionService : IBkEEbicsTransactable
	{
		Guid InstanceService { get; set; }
		Guid InstanceSession { get; set; }
		int Indice { get; set; }
		BkEServiceBank ServiceBank { get; set; }
		BkESession Session { get; set; }
		BkESessionService UpdateSessionService(BkESession session, BkEServiceBank serviceEbics, int indice);
		string NomService { get; }
		string NomBanque { get; }
		string NomSession { get; }
		Guid ClefPrimaire { get; }
	}

	/// <summary>
	/// Defines the meta model of the BkESessionService objects.
	/// </summary>
	[Serializable]
	public abstract class BkESessionServiceModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty InstanceServiceProperty;
		public readonly UbiProperty InstanceSessionProperty;
		public readonly UbiProperty IndiceProperty;
		public readonly UbiProperty ServiceBankProperty;
		public readonly UbiProperty SessionProperty;
		public readonly UbiIndex GetByIndexSessionServiceServiceIndex;
		public readonly UbiIndex GetByIndexSessionServiceSessionIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkESessionService).FullName; }

		protected BkESessionServiceModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkESessionService")
		{
			InstanceServiceProperty = new UbiProperty(this, "InstanceService", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			InstanceSessionProperty = new UbiProperty(this, "InstanceSession", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			IndiceProperty = new UbiProperty(this, "Indice", new UbiValueDomain(typeof(int), false), UbiProperty.Flags.NOT_NULL);
			ServiceBankProperty = new UbiProperty(this, "ServiceBank", UbiBaseObject.DefaultDomain, "BkEServiceBank.IdxPrimaryKey(InstanceService)");
			SessionProperty = new UbiProperty(this, "Session", UbiBaseObject.DefaultDomain, "BkESession.IdxPrimaryKey(InstanceSession)");
			GetByIndexSessionServiceServiceIndex = new UbiIndex(this, "GetByIndexSessionServiceService", new UbiProperty[] { InstanceServiceProperty }, false, false, "", false);
			GetByIndexSessionServiceSessionIndex = new UbiIndex(this, "GetByIndexSessionServiceSession", new UbiProperty[] { InstanceSessionProperty }, false, false, "", false);
			TableName = "BkESessionService";
		}
	}
}
