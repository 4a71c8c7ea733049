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
	/// Business interface of the BkECertificatX509 objects.
	/// </summary>
	public interface BkECertificatX509 : IBkEEbicsTransactable
	{
		string Store { get; set; }
		string Issuer { get; set; }
		UbiDate ExpireDate { get; set; }
		UbiDate NotBeforeDate { get; set; }
		string Id { get; set; }
		BkETypeCertificat Role { get; set; }
		Guid IdBank { get; set; }
		string SerialNumber { get; set; }
		bool IsAccesPrivateKey { get; set; }
		BkECertificatX509 UpdateCertificatX509(Guid idBank, string idCertificat, UbiDate expireDate, string issuer, UbiDate notBeforeDate, BkETypeCertificat role, string store, string serialNumber);
	}

	/// <summary>
	/// Defines the meta model of the BkECertificatX509 objects.
	/// </summary>
	[Serializable]
	public abstract class BkECertificatX509Model : BkEEbicsTransactableModel
	{
		public readonly UbiProperty StoreProperty;
		public readonly UbiProperty IssuerProperty;
		public readonly UbiProperty ExpireDateProperty;
		public readonly UbiProperty NotBeforeDateProperty;
		public readonly UbiProperty IdProperty;
		public readonly UbiProperty RoleProperty;
		public readonly UbiProperty IdBankProperty;
		public readonly UbiProperty SerialNumberProperty;
		public readonly UbiProperty IsAccesPrivateKeyProperty;
		public readonly UbiIndex RelationBankIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkECertificatX509).FullName; }

		protected BkECertificatX509Model(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkECertificatX509")
		{
			StoreProperty = new UbiProperty(this, "Store", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IssuerProperty = new UbiProperty(this, "Issuer", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ExpireDateProperty = new UbiProperty(this, "ExpireDate", UbiDate.DefaultDomain);
			NotBeforeDateProperty = new UbiProperty(this, "NotBeforeDate", UbiDate.DefaultDomain);
			IdProperty = new UbiProperty(this, "Id", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			RoleProperty = new UbiProperty(this, "Role", UbiCSharpEnumDomain.MakeDomain(typeof(BkETypeCertificat), false), UbiProperty.Flags.NOT_NULL);
			IdBankProperty = new UbiProperty(this, "IdBank", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			SerialNumberProperty = new UbiProperty(this, "SerialNumber", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IsAccesPrivateKeyProperty = new UbiProperty(this, "IsAccesPrivateKey", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			RelationBankIndex = new UbiIndex(this, "RelationBank", new UbiProperty[] { InstanceIdProperty, IdBankProperty }, false, false, "", false);
			TableName = "BkECertificatX509";
		}
	}
}
