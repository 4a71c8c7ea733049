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
	/// Business interface of the BkEHistoriqueConnexion objects.
	/// </summary>
	public interface BkEHistoriqueConnexion : IBkEEbicsTransactable
	{
		Guid InstanceIdService { get; set; }
		BkEEtatTransfert EtatTransfert { get; set; }
		Guid? InstanceSession { get; set; }
		string LibelleErreur { get; set; }
		UbiTimestamp LastModificationStamp { get; set; }
		string LibelleConnexion { get; set; }
		string NomService { get; set; }
		string NomBanque { get; set; }
		string NomSession { get; set; }
		Guid? InstanceIdHistorique { get; set; }
		string FileName { get; set; }
		string OrderId { get; set; }
		bool Test { get; set; }
		UbiTimestamp FromDate { get; set; }
		UbiTimestamp ToDate { get; set; }
		string Commentaire { get; set; }
		string Mode { get; }
		UbiTimestamp CreationStamp { get; set; }
		UbiTimestamp ModificationStamp { get; set; }
		string IdCmd { get; set; }
		string TransactionId { get; set; }
		string PartnerID { get; set; }
		string HostID { get; set; }
		string TypeFichier { get; set; }
		string Nonce { get; set; }
		UbiTimestamp DateProtocole { get; set; }
		string FileTemp { get; set; }
		string FileTempName { get; set; }
		UbiList<BkESignature> Signature { get; }
		BkESignature GetFromSignature(Guid? identifiantTransfert);
		BkESauvegarde Sauvegarde { get; set; }
		BkEHistoriqueConnexion UpdateHistoriqueConnexion(BkEServiceBank serviceEbics, BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, DateTime? dateProtocolaire,string OrderId);
		BkEHistoriqueConnexion UpdateHistoriqueConnexion(BkEServiceBank serviceEbics, BkEEtatTransfert etat, string libelle, string realName, bool isTest, string transactionId, string nonce, DateTime? dateProtocolaire = null);
		void UpdateHistoriqueConnexionFileTemp(string fileNameTemp, string fileNameListTemp);
		void SetState(BkEEtatTransfert newState);
		bool IsFinal { get; }
		int NbSignataire { get; }
		Guid ClefPrimaire { get; }
		string GetParamH003Option(BkEParamOptionH003 option);
		string GetParamH003(BkEServiceBank service);
	}

	/// <summary>
	/// Defines the meta model of the BkEHistoriqueConnexion objects.
	/// </summary>
	[Serializable]
	public abstract class BkEHistoriqueConnexionModel : BkEEbicsTransactableModel
	{
		public readonly UbiProperty InstanceIdServiceProperty;
		public readonly UbiProperty EtatTransfertProperty;
		public readonly UbiProperty InstanceSessionProperty;
		public readonly UbiProperty LibelleErreurProperty;
		public readonly UbiProperty LastModificationStampProperty;
		public readonly UbiProperty LibelleConnexionProperty;
		public readonly UbiProperty NomServiceProperty;
		public readonly UbiProperty NomBanqueProperty;
		public readonly UbiProperty NomSessionProperty;
		public readonly UbiProperty InstanceIdHistoriqueProperty;
		public readonly UbiProperty FileNameProperty;
		public readonly UbiProperty OrderIdProperty;
		public readonly UbiProperty TestProperty;
		public readonly UbiProperty FromDateProperty;
		public readonly UbiProperty ToDateProperty;
		public readonly UbiProperty CommentaireProperty;
		public readonly UbiProperty CreationStampProperty;
		public readonly UbiProperty ModificationStampProperty;
		public readonly UbiProperty IdCmdProperty;
		public readonly UbiProperty TransactionIdProperty;
		public readonly UbiProperty PartnerIDProperty;
		public readonly UbiProperty HostIDProperty;
		public readonly UbiProperty TypeFichierProperty;
		public readonly UbiProperty NonceProperty;
		public readonly UbiProperty DateProtocoleProperty;
		public readonly UbiProperty FileTempProperty;
		public readonly UbiProperty FileTempNameProperty;
		public readonly UbiProperty SignatureProperty;
		public readonly UbiProperty SauvegardeProperty;
		public readonly UbiIndex TimeStampIndex;
		public readonly UbiIndex HistoriqueByCmdIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(BkEHistoriqueConnexion).FullName; }

		protected BkEHistoriqueConnexionModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "BkEHistoriqueConnexion")
		{
			InstanceIdServiceProperty = new UbiProperty(this, "InstanceIdService", UbiGuid.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			EtatTransfertProperty = new UbiProperty(this, "EtatTransfert", UbiCSharpEnumDomain.MakeDomain(typeof(BkEEtatTransfert), false), UbiProperty.Flags.NOT_NULL);
			InstanceSessionProperty = new UbiProperty(this, "InstanceSession", new UbiValueDomain(typeof(Guid), true));
			LibelleErreurProperty = new UbiProperty(this, "LibelleErreur", UbiMemo.Domain.Make(true));
			LastModificationStampProperty = new UbiProperty(this, "LastModificationStamp", UbiTimestamp.DefaultDomain);
			LibelleConnexionProperty = new UbiProperty(this, "LibelleConnexion", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NomServiceProperty = new UbiProperty(this, "NomService", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NomBanqueProperty = new UbiProperty(this, "NomBanque", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NomSessionProperty = new UbiProperty(this, "NomSession", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			InstanceIdHistoriqueProperty = new UbiProperty(this, "InstanceIdHistorique", new UbiValueDomain(typeof(Guid), true));
			FileNameProperty = new UbiProperty(this, "FileName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			OrderIdProperty = new UbiProperty(this, "OrderId", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TestProperty = new UbiProperty(this, "Test", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			FromDateProperty = new UbiProperty(this, "FromDate", UbiTimestamp.DefaultDomain);
			ToDateProperty = new UbiProperty(this, "ToDate", UbiTimestamp.DefaultDomain);
			CommentaireProperty = new UbiProperty(this, "Commentaire", UbiMemo.Domain.Make(true));
			CreationStampProperty = new UbiProperty(this, "CreationStamp", UbiTimestamp.DefaultDomain);
			ModificationStampProperty = new UbiProperty(this, "ModificationStamp", UbiTimestamp.DefaultDomain);
			IdCmdProperty = new UbiProperty(this, "IdCmd", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TransactionIdProperty = new UbiProperty(this, "TransactionId", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			PartnerIDProperty = new UbiProperty(this, "PartnerID", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			HostIDProperty = new UbiProperty(this, "HostID", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TypeFichierProperty = new UbiProperty(this, "TypeFichier", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NonceProperty = new UbiProperty(this, "Nonce", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DateProtocoleProperty = new UbiProperty(this, "DateProtocole", UbiTimestamp.DefaultDomain);
			FileTempProperty = new UbiProperty(this, "FileTemp", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			FileTempNameProperty = new UbiProperty(this, "FileTempName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SignatureProperty = new UbiProperty(this, "Signature", UbiCollection.DefaultDomain, "BkESignature.SignatureTransfert(InstanceId)");
			SauvegardeProperty = new UbiProperty(this, "Sauvegarde", UbiBaseObject.DefaultDomain, "BkESauvegarde.ByHistorique(InstanceId)");
			TimeStampIndex = new UbiIndex(this, "TimeStamp", new UbiProperty[] { LastModificationStampProperty }, false, false, "", false);
			HistoriqueByCmdIndex = new UbiIndex(this, "HistoriqueByCmd", new UbiProperty[] { IdCmdProperty }, false, false, "", false);
			SupportsSystemTimestamps = true;
			CreationStampProperty = CreationStampProperty;
			ModificationStampProperty = ModificationStampProperty;
			TableName = "BkEHistoriqueConnexion";
		}
	}
}
