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
	/// Business interface of the BkEBanckConfiguration objects.
	/// </summary>
	public interface BkEBanckConfiguration : IBkEEbicsTransactable
	{
		Guid? CertificatChifrementE002 { get; set; }
		Guid? CertificatSignatureA005 { get; set; }
		Guid? CertificatAuthentificationX002 { get; set; }
	}

	/// <summary>
	/// Defines the meta model of the BkEBanckConfiguration objects.
	/// </summary>
	[Serializable]
	public abstract class BkEBanckConfigurationModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty CertificatChifrementE002Property;
		public readonly UbiProperty CertificatSignatureA005Property;
		public readonly UbiProperty CertificatAuthentificationX002Property;

		protected override string GetDefaultRegistrationKey() { return typeof(BkEBanckConfiguration).FullName; }

		protected BkEBanckConfigurationModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkEBanckConfiguration")
		{
			CertificatChifrementE002Property = new UbiProperty(this, "CertificatChifrementE002", new UbiValueDomain(typeof(Guid), true));
			CertificatSignatureA005Property = new UbiProperty(this, "CertificatSignatureA005", new UbiValueDomain(typeof(Guid), true));
			CertificatAuthentificationX002Property = new UbiProperty(this, "CertificatAuthentificationX002", new UbiValueDomain(typeof(Guid), true));
			TableName = "BkEBanckConfiguration";
		}
	}
}
