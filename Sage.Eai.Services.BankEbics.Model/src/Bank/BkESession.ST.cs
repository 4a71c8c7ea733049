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
	/// Business interface of the BkESession objects.
	/// </summary>
	public interface BkESession : IBkEEbicsTransactable
	{
		string NomSession { get; set; }
		int NbTentative { get; set; }
		UbiTime HeureDeb { get; set; }
		UbiTime HeureFin { get; set; }
		UbiList<BkESessionService> SessionService { get; }
		BkESessionService GetFromSessionService(Guid instanceSession);
		BkESession UpdateSession(string nomSession, int repetition, UbiTime heureDeb, UbiTime heureFin);
		Guid ClefPrimaire { get; }
	}

	/// <summary>
	/// Defines the meta model of the BkESession objects.
	/// </summary>
	[Serializable]
	public abstract class BkESessionModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty NomSessionProperty;
		public readonly UbiProperty NbTentativeProperty;
		public readonly UbiProperty HeureDebProperty;
		public readonly UbiProperty HeureFinProperty;
		public readonly UbiProperty SessionServiceProperty;

		protected override string GetDefaultRegistrationKey() { return typeof(BkESession).FullName; }

		protected BkESessionModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkESession")
		{
			NomSessionProperty = new UbiProperty(this, "NomSession", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NbTentativeProperty = new UbiProperty(this, "NbTentative", new UbiValueDomain(typeof(int), false), UbiProperty.Flags.NOT_NULL);
			HeureDebProperty = new UbiProperty(this, "HeureDeb", UbiTime.DefaultDomain);
			HeureFinProperty = new UbiProperty(this, "HeureFin", UbiTime.DefaultDomain);
			SessionServiceProperty = new UbiProperty(this, "SessionService", UbiCollection.DefaultDomain, "BkESessionService.GetByIndexSessionServiceSession(InstanceId)");
			TableName = "BkESession";
		}
	}
}
