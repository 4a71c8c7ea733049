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
	/// Business interface of the BkESignature objects.
	/// </summary>
	public interface BkESignature : IBkEEbicsTransactable
	{
		Guid? IdentifiantTransfert { get; set; }
		string FileSignature { get; set; }
		string Type { get; set; }
		string UserID { get; set; }
		string SerialNumber { get; set; }
		string Issuer { get; set; }
		bool IsSignWithRealCertificat { get; set; }
		string Checksum { get; set; }
		Guid? IdSignataire { get; set; }
		BkESignataire Signataire { get; set; }
		BkEHistoriqueConnexion HistoriqueConnexion { get; set; }
		Guid ClefPrimaire { get; }
	}

	/// <summary>
	/// Defines the meta model of the BkESignature objects.
	/// </summary>
	[Serializable]
	public abstract class BkESignatureModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty IdentifiantTransfertProperty;
		public readonly UbiProperty FileSignatureProperty;
		public readonly UbiProperty TypeProperty;
		public readonly UbiProperty UserIDProperty;
		public readonly UbiProperty SerialNumberProperty;
		public readonly UbiProperty IssuerProperty;
		public readonly UbiProperty IsSignWithRealCertificatProperty;
		public readonly UbiProperty ChecksumProperty;
		public readonly UbiProperty IdSignataireProperty;
		public readonly UbiProperty SignataireProperty;
		public readonly UbiProperty HistoriqueConnexionProperty;
		public readonly UbiIndex SignatureTransfertIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkESignature).FullName; }

		protected BkESignatureModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkESignature")
		{
			IdentifiantTransfertProperty = new UbiProperty(this, "IdentifiantTransfert", new UbiValueDomain(typeof(Guid), true));
			FileSignatureProperty = new UbiProperty(this, "FileSignature", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TypeProperty = new UbiProperty(this, "Type", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			UserIDProperty = new UbiProperty(this, "UserID", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SerialNumberProperty = new UbiProperty(this, "SerialNumber", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IssuerProperty = new UbiProperty(this, "Issuer", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IsSignWithRealCertificatProperty = new UbiProperty(this, "IsSignWithRealCertificat", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			ChecksumProperty = new UbiProperty(this, "Checksum", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IdSignataireProperty = new UbiProperty(this, "IdSignataire", new UbiValueDomain(typeof(Guid), true));
			SignataireProperty = new UbiProperty(this, "Signataire", UbiBaseObject.DefaultDomain, "BkESignataire.IdxPrimaryKey(IdSignataire)");
			HistoriqueConnexionProperty = new UbiProperty(this, "HistoriqueConnexion", UbiBaseObject.DefaultDomain, "BkEHistoriqueConnexion.IdxPrimaryKey(IdentifiantTransfert)");
			SignatureTransfertIndex = new UbiIndex(this, "SignatureTransfert", new UbiProperty[] { IdentifiantTransfertProperty }, false, false, "", false);
			TableName = "BkESignature";
		}
	}
}
