namespace Eai.Services.Declarations.Model.Declaration
{
	using System.Resources;

	using Ubiquis.Kernel.Core;
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.DateTime;
	using Ubiquis.Kernel.Meta;
	using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

	[System.Serializable]
	public abstract class EdiStatusDetailModel :
		Eai.Services.Declarations.Model.Main.EdiDeclTransactableModel
	{
		public readonly UbiProperty SBMIdProperty;
		public readonly UbiProperty DeclarationSBMIdProperty;
		public readonly UbiProperty DeclarationIdProperty;
		public readonly UbiProperty TaxDebtorIdProperty;
		public readonly UbiProperty TaxDebtorNameProperty;
		public readonly UbiProperty RecipientIdProperty;
		public readonly UbiProperty RecipientNameProperty;
		public readonly UbiProperty FacilityIdProperty;
		public readonly UbiProperty FacilityNameProperty;
		public readonly UbiProperty PeriodBeginProperty;
		public readonly UbiProperty PeriodEndProperty;
		public readonly UbiProperty PeriodiciteProperty;
		public readonly UbiProperty StatusProperty;
		public readonly UbiProperty StatusNameProperty;
		public readonly UbiProperty StatusIdProperty;
		public readonly UbiProperty IsFinalStatusProperty;
		public readonly UbiProperty IsLinkedProperty;
		public readonly UbiProperty LastModificationStampProperty;
		public readonly UbiProperty TypeDocumentProperty;
		public readonly UbiProperty MontantProperty;
		public readonly UbiProperty NIRProperty;
		public readonly UbiProperty MatriculeProperty;
		public readonly UbiProperty DateArretProperty;
		public readonly UbiProperty SalariedProperty;
		public readonly UbiProperty MotifProperty;
		public readonly UbiProperty EntrepriseProperty;
		public readonly UbiProperty DeclarationProperty;
		public readonly UbiIndex IdxStatusIndex;
		public readonly UbiIndex IdxDeclarationSBMIdIndex;
		public readonly UbiIndex ByDeclarationIndex;

		protected EdiStatusDetailModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name) :
		base (world, type, name, "EdiStatusDetail")
		{
			SBMIdProperty = new UbiProperty(this, "SBMId", "SBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DeclarationSBMIdProperty = new UbiProperty(this, "DeclarationSBMId", "DeclarationSBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			DeclarationIdProperty = new UbiProperty(this, "DeclarationId", "DeclarationId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TaxDebtorIdProperty = new UbiProperty(this, "TaxDebtorId", "TaxDebtorId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TaxDebtorNameProperty = new UbiProperty(this, "TaxDebtorName", "TaxDebtorName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			RecipientIdProperty = new UbiProperty(this, "RecipientId", "RecipientId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			RecipientNameProperty = new UbiProperty(this, "RecipientName", "RecipientName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			FacilityIdProperty = new UbiProperty(this, "FacilityId", "FacilityId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			FacilityNameProperty = new UbiProperty(this, "FacilityName", "FacilityName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			PeriodBeginProperty = new UbiProperty(this, "PeriodBegin", "PeriodBegin", UbiDate.DefaultDomain);
			PeriodEndProperty = new UbiProperty(this, "PeriodEnd", "PeriodEnd", UbiDate.DefaultDomain);
			PeriodiciteProperty = new UbiProperty(this, "Periodicite", "Periodicite", UbiInteger.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			StatusProperty = new UbiProperty(this, "Status", "Status", UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Declarations.Protocol.DeclarationBizlogStatusEnum), false), UbiProperty.Flags.NOT_NULL);
			StatusNameProperty = new UbiProperty(this, "StatusName", "StatusName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			StatusIdProperty = new UbiProperty(this, "StatusId", "StatusId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IsFinalStatusProperty = new UbiProperty(this, "IsFinalStatus", "IsFinalStatus", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			IsLinkedProperty = new UbiProperty(this, "IsLinked", "IsLinked", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			LastModificationStampProperty = new UbiProperty(this, "LastModificationStamp", "LastModificationStamp", UbiTimestamp.DefaultDomain);
			TypeDocumentProperty = new UbiProperty(this, "TypeDocument", "TypeDocument", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			MontantProperty = new UbiProperty(this, "Montant", "Montant", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			NIRProperty = new UbiProperty(this, "NIR", "NIR", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			MatriculeProperty = new UbiProperty(this, "Matricule", "Matricule", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DateArretProperty = new UbiProperty(this, "DateArret", "DateArret", UbiDate.DefaultDomain);
			SalariedProperty = new UbiProperty(this, "Salaried", "Salaried", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			MotifProperty = new UbiProperty(this, "Motif", "Motif", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			EntrepriseProperty = new UbiProperty(this, "Entreprise", "Entreprise", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DeclarationProperty = new UbiProperty(this, "Declaration", new UbiDomainThunk("Eai.Services.Declarations.Model.Declaration.EdiDeclaration"), "EdiDeclaration.IdxSecondaryKey(DeclarationSBMId)");
			MakeSecondaryKey(new UbiProperty[]{ DeclarationIdProperty, TaxDebtorIdProperty, RecipientIdProperty, FacilityIdProperty, PeriodBeginProperty, PeriodEndProperty, StatusIdProperty }, false);
			IdxStatusIndex = new UbiIndex(this, "IdxStatus", new UbiProperty[]{ DeclarationIdProperty, StatusIdProperty }, false, false, "", false);
			IdxDeclarationSBMIdIndex = new UbiIndex(this, "IdxDeclarationSBMId", new UbiProperty[]{ DeclarationSBMIdProperty }, false, false, "", false);
			ByDeclarationIndex = new UbiIndex(this, "ByDeclaration", new UbiProperty[]{ DeclarationSBMIdProperty, DeclarationIdProperty, TaxDebtorIdProperty, RecipientIdProperty, FacilityIdProperty, PeriodBeginProperty, PeriodEndProperty, StatusIdProperty }, false, false, "", false);
			TableName = "EdiStatusDetail";
		}

		public new UbiList<EdiStatusDetail> NewCollection()
		{
			return (UbiList<EdiStatusDetail>)(object)base.NewCollection();
		}

		public override UbiCollection NewCollection(
			object[] contents,
			Ubiquis.Kernel.Expressions.UbiExpression[] sortExpressions,
			int sortBits,
			object[] restrictingValues,
			bool readOnly)
		{
			return new
				UbiList<EdiStatusDetail>
				(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
		}

		protected override string GetDefaultRegistrationKey()
		{
			return "Eai.Services.Declarations.Model.Declaration.EdiStatusDetail";
		}

	} // Class EdiStatusDetailModel
} // Namespace
