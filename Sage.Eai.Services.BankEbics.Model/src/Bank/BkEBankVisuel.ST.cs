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
	/// Business interface of the BkEBankVisuel objects.
	/// </summary>
	public interface BkEBankVisuel : IBkEEbicsTransactable
	{
		string Label { get; set; }
	}

	/// <summary>
	/// Defines the meta model of the BkEBankVisuel objects.
	/// </summary>
	[Serializable]
	public abstract class BkEBankVisuelModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty LabelProperty;

		protected override string GetDefaultRegistrationKey() { return typeof(BkEBankVisuel).FullName; }

		protected BkEBankVisuelModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkEBankVisuel")
		{
			LabelProperty = new UbiProperty(this, "Label", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TableName = "BkEBankVisuel";
		}
	}
}
