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
	/// Business interface of the BkESauvegarde objects.
	/// </summary>
	public interface BkESauvegarde : IBkEEbicsTransactable
	{
		string FileName { get; set; }
		UbiTimestamp TimeStamp { get; set; }
		string NomBanque { get; set; }
		string NomService { get; set; }
		string TypeFichier { get; set; }
		Guid? InstanceIdTypeFichier { get; set; }
		string Commentaire { get; set; }
		Guid? HistoriqueInstanceId { get; set; }
		UbiTimestamp DateProtocole { get; set; }
		string FileNameSignature1 { get; set; }
		string FileNameSignature2 { get; set; }
		string HostId { get; set; }
		string Issuer1 { get; set; }
		string Issuer2 { get; set; }
		string Nonce { get; set; }
		string OrderId { get; set; }
		string PartnerId { get; set; }
		string SerialNumber1 { get; set; }
		string SerialNumber2 { get; set; }
		string TransactionId { get; set; }
		string UserId1 { get; set; }
		string UserId2 { get; set; }
		BkETypeFichier BankFichierType { get; set; }
		BkEHistoriqueConnexion HistoriqueConnexion { get; set; }
		Guid ClefPrimaire { get; }
		int NbSignataire { get; }
	}

	/// <summary>
	/// Defines the meta model of the BkESauvegarde objects.
	/// </summary>
	[Serializable]
	public abstract class BkESauvegardeModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty FileNameProperty;
		public readonly UbiProperty TimeStampProperty;
		public readonly UbiProperty NomBanqueProperty;
		public readonly UbiProperty NomServiceProperty;
		public readonly UbiProperty TypeFichierProperty;
		public readonly UbiProperty InstanceIdTypeFichierProperty;
		public readonly UbiProperty CommentaireProperty;
		public readonly UbiProperty HistoriqueInstanceIdProperty;
		public readonly UbiProperty DateProtocoleProperty;
		public readonly UbiProperty FileNameSignature1Property;
		public readonly UbiProperty FileNameSignature2Property;
		public readonly UbiProperty HostIdProperty;
		public readonly UbiProperty Issuer1Property;
		public readonly UbiProperty Issuer2Property;
		public readonly UbiProperty NonceProperty;
		public readonly UbiProperty OrderIdProperty;
		public readonly UbiProperty PartnerIdProperty;
		public readonly UbiProperty SerialNumber1Property;
		public readonly UbiProperty SerialNumber2Property;
		public readonly UbiProperty TransactionIdProperty;
		public readonly UbiProperty UserId1Property;
		public readonly UbiProperty UserId2Property;
		public readonly UbiProperty BankFichierTypeProperty;
		public readonly UbiProperty HistoriqueConnexionProperty;
		public readonly UbiIndex ByDateIndex;
		public readonly UbiIndex ByHistoriqueIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkESauvegarde).FullName; }

		protected BkESauvegardeModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkESauvegarde")
		{
			FileNameProperty = new UbiProperty(this, "FileName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TimeStampProperty = new UbiProperty(this, "TimeStamp", UbiTimestamp.DefaultDomain);
			NomBanqueProperty = new UbiProperty(this, "NomBanque", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NomServiceProperty = new UbiProperty(this, "NomService", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TypeFichierProperty = new UbiProperty(this, "TypeFichier", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			InstanceIdTypeFichierProperty = new UbiProperty(this, "InstanceIdTypeFichier", new UbiValueDomain(typeof(Guid), true));
			CommentaireProperty = new UbiProperty(this, "Commentaire", UbiMemo.Domain.Make(true));
			HistoriqueInstanceIdProperty = new UbiProperty(this, "HistoriqueInstanceId", new UbiValueDomain(typeof(Guid), true));
			DateProtocoleProperty = new UbiProperty(this, "DateProtocole", UbiTimestamp.DefaultDomain);
			FileNameSignature1Property = new UbiProperty(this, "FileNameSignature1", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			FileNameSignature2Property = new UbiProperty(this, "FileNameSignature2", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			HostIdProperty = new UbiProperty(this, "HostId", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			Issuer1Property = new UbiProperty(this, "Issuer1", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			Issuer2Property = new UbiProperty(this, "Issuer2", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NonceProperty = new UbiProperty(this, "Nonce", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			OrderIdProperty = new UbiProperty(this, "OrderId", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			PartnerIdProperty = new UbiProperty(this, "PartnerId", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SerialNumber1Property = new UbiProperty(this, "SerialNumber1", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SerialNumber2Property = new UbiProperty(this, "SerialNumber2", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TransactionIdProperty = new UbiProperty(this, "TransactionId", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			UserId1Property = new UbiProperty(this, "UserId1", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			UserId2Property = new UbiProperty(this, "UserId2", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			BankFichierTypeProperty = new UbiProperty(this, "BankFichierType", UbiBaseObject.DefaultDomain, "BkETypeFichier.IdxPrimaryKey(InstanceIdTypeFichier)");
			HistoriqueConnexionProperty = new UbiProperty(this, "HistoriqueConnexion", UbiBaseObject.DefaultDomain, "BkEHistoriqueConnexion.IdxPrimaryKey(HistoriqueInstanceId)");
			ByDateIndex = new UbiIndex(this, "ByDate", new UbiProperty[] { TimeStampProperty }, false, false, "", false);
			ByHistoriqueIndex = new UbiIndex(this, "ByHistorique", new UbiProperty[] { HistoriqueInstanceIdProperty }, false, false, "", false);
			TableName = "BkESauvegarde";
		}
	}
}
