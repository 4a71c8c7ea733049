namespace Eai.Services.Declarations.Model.Declaration
{
	using System.Resources;

	using Ubiquis.Kernel.Core;
	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.DateTime;
	using Ubiquis.Kernel.Meta;
	using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

	[System.Serializable]
	public abstract class EdiDeclarationModel :
		Eai.Services.Declarations.Model.Main.EdiDeclTransactableModel
	{
		public readonly UbiProperty SBMIdProperty;
		public readonly UbiProperty TypeProperty;
		public readonly UbiProperty IsXmlFormatProperty;
		public readonly UbiProperty StatusProperty;
		public readonly UbiProperty StatusNameProperty;
		public readonly UbiProperty IsFinalStatusProperty;
		public readonly UbiProperty InformationUrlProperty;
		public readonly UbiProperty CreationStampProperty;
		public readonly UbiProperty LastModificationStampProperty;
		public readonly UbiProperty PeriodBeginProperty;
		public readonly UbiProperty PeriodEndProperty;
		public readonly UbiProperty OrigineProperty;
		public readonly UbiProperty DestinationProperty;
		public readonly UbiProperty TaxDebtorNameProperty;
		public readonly UbiProperty TaxDebtorIdProperty;
		public readonly UbiProperty ProductIdProperty;
		public readonly UbiProperty ProductNameProperty;
		public readonly UbiProperty PortalNameProperty;
		public readonly UbiProperty OpCoCodeProperty;
		public readonly UbiProperty VersionProperty;
		public readonly UbiProperty SerialNumberProperty;
		public readonly UbiProperty DescriptionProperty;
		public readonly UbiProperty CommentProperty;
		public readonly UbiProperty NotificationEmailProperty;
		public readonly UbiProperty FileResponseProperty;
		public readonly UbiProperty IsArchiveProperty;
		public readonly UbiProperty AuthorizationSBMIdProperty;
		public readonly UbiProperty TraductEdiFileNameProperty;
		public readonly UbiProperty SaveFolderProperty;
		public readonly UbiProperty IsFromImportProperty;
		public readonly UbiProperty IsTestProperty;
		public readonly UbiProperty ChecksumDeclarationProperty;
		public readonly UbiProperty RefDossierProperty;
		public readonly UbiProperty IsSendBackProperty;
		public readonly UbiProperty IsCSVProperty;
		public readonly UbiProperty NatureProperty;
		public readonly UbiProperty EstablishmentProperty;
		public readonly UbiProperty TypeDeclarationProperty;
		public readonly UbiProperty SendToFrontalProperty;
		public readonly UbiProperty IdAzureProperty;
		public readonly UbiProperty ShownIdProperty;
		public readonly UbiProperty StatusDetailsProperty;
		public readonly UbiIndex IdxTypeIndex;
		public readonly UbiIndex KeyDecAuthorizationIndex;
		public readonly UbiIndex IdxRefDossierIndex;
		public readonly UbiIndex IdxRefDossierIsFinalIndex;
		public readonly UbiIndex IdxRefDossierIsFinalIsSendBackIndex;
		public readonly UbiIndex IdxRefDossierIsFinalIsArchiveIndex;
		public readonly UbiIndex IdxRefDossierIsFinalIsSendBackIsArchiveIndex;
		public readonly UbiIndex IdxRefDossierIsArchiveIndex;
		public readonly UbiIndex IdxShownIdIndex;

		protected EdiDeclarationModel(
			Ubiquis.Kernel.Meta.UbiBaseWorld world,
			System.Type    type,
			string           name) :
		base (world, type, name, "EdiDeclaration")
		{
			SBMIdProperty = new UbiProperty(this, "SBMId", "SBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			TypeProperty = new UbiProperty(this, "Type", "Type", UbiCSharpEnumDomain.MakeDomain(typeof(EdiDeclarationDeclarationTypeEnum), false), UbiProperty.Flags.NOT_NULL);
			IsXmlFormatProperty = new UbiProperty(this, "IsXmlFormat", "IsXmlFormat", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			StatusProperty = new UbiProperty(this, "Status", "Status", UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Services.Declarations.Protocol.DeclarationBizlogStatusEnum), false), UbiProperty.Flags.NOT_NULL);
			StatusNameProperty = new UbiProperty(this, "StatusName", "StatusName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IsFinalStatusProperty = new UbiProperty(this, "IsFinalStatus", "IsFinalStatus", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			InformationUrlProperty = new UbiProperty(this, "InformationUrl", "InformationUrl", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			CreationStampProperty = new UbiProperty(this, "CreationStamp", "CreationStamp", UbiTimestamp.DefaultDomain);
			LastModificationStampProperty = new UbiProperty(this, "LastModificationStamp", "LastModificationStamp", UbiTimestamp.DefaultDomain);
			PeriodBeginProperty = new UbiProperty(this, "PeriodBegin", "PeriodBegin", UbiDate.DefaultDomain);
			PeriodEndProperty = new UbiProperty(this, "PeriodEnd", "PeriodEnd", UbiDate.DefaultDomain);
			OrigineProperty = new UbiProperty(this, "Origine", "Origine", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DestinationProperty = new UbiProperty(this, "Destination", "Destination", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TaxDebtorNameProperty = new UbiProperty(this, "TaxDebtorName", "TaxDebtorName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TaxDebtorIdProperty = new UbiProperty(this, "TaxDebtorId", "TaxDebtorId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ProductIdProperty = new UbiProperty(this, "ProductId", "ProductId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ProductNameProperty = new UbiProperty(this, "ProductName", "ProductName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			PortalNameProperty = new UbiProperty(this, "PortalName", "PortalName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			OpCoCodeProperty = new UbiProperty(this, "OpCoCode", "OpCoCode", UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Shell.Kernel.ServiceOpCoCodeEnum), false), UbiProperty.Flags.NOT_NULL);
			VersionProperty = new UbiProperty(this, "Version", "Version", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SerialNumberProperty = new UbiProperty(this, "SerialNumber", "SerialNumber", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			DescriptionProperty = new UbiProperty(this, "Description", "Description", UbiMemo.Domain.Make(true));
			CommentProperty = new UbiProperty(this, "Comment", "Comment", UbiMemo.Domain.Make(true));
			NotificationEmailProperty = new UbiProperty(this, "NotificationEmail", "NotificationEmail", UbiMemo.Domain.Make(true));
			FileResponseProperty = new UbiProperty(this, "FileResponse", "FileResponse", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			IsArchiveProperty = new UbiProperty(this, "IsArchive", "IsArchive", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			AuthorizationSBMIdProperty = new UbiProperty(this, "AuthorizationSBMId", "AuthorizationSBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TraductEdiFileNameProperty = new UbiProperty(this, "TraductEdiFileName", "TraductEdiFileName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			SaveFolderProperty = new UbiProperty(this, "SaveFolder", "SaveFolder", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IsFromImportProperty = new UbiProperty(this, "IsFromImport", "IsFromImport", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			IsTestProperty = new UbiProperty(this, "IsTest", "IsTest", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			ChecksumDeclarationProperty = new UbiProperty(this, "ChecksumDeclaration", "ChecksumDeclaration", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			RefDossierProperty = new UbiProperty(this, "RefDossier", "RefDossier", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			IsSendBackProperty = new UbiProperty(this, "IsSendBack", "IsSendBack", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			IsCSVProperty = new UbiProperty(this, "IsCSV", "IsCSV", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			NatureProperty = new UbiProperty(this, "Nature", "Nature", UbiCSharpEnumDomain.MakeDomain(typeof(EdiDeclarationNatureEnum), false), UbiProperty.Flags.NOT_NULL);
			EstablishmentProperty = new UbiProperty(this, "Establishment", "Establishment", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TypeDeclarationProperty = new UbiProperty(this, "TypeDeclaration", "TypeDeclaration", UbiCSharpEnumDomain.MakeDomain(typeof(EdiDeclarationTypeEnum), false), UbiProperty.Flags.NOT_NULL);
			SendToFrontalProperty = new UbiProperty(this, "SendToFrontal", "SendToFrontal", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			IdAzureProperty = new UbiProperty(this, "IdAzure", "IdAzure", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ShownIdProperty = new UbiProperty(this, "ShownId", "ShownId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			StatusDetailsProperty = new UbiProperty(this, "StatusDetails", UbiCollection.DefaultDomain, "EdiStatusDetail.IdxDeclarationSBMId(SBMId)", UbiProperty.Flags.REMOTE);
			MakeSecondaryKey(new UbiProperty[]{ SBMIdProperty }, true);
			IdxTypeIndex = new UbiIndex(this, "IdxType", new UbiProperty[]{ TypeProperty }, false, false, "", false);
			KeyDecAuthorizationIndex = new UbiIndex(this, "KeyDecAuthorization", new UbiProperty[]{ AuthorizationSBMIdProperty }, false, false, "", false);
			IdxRefDossierIndex = new UbiIndex(this, "IdxRefDossier", new UbiProperty[]{ RefDossierProperty }, false, false, "", false);
			IdxRefDossierIsFinalIndex = new UbiIndex(this, "IdxRefDossierIsFinal", new UbiProperty[]{ RefDossierProperty, IsFinalStatusProperty }, false, false, "", false);
			IdxRefDossierIsFinalIsSendBackIndex = new UbiIndex(this, "IdxRefDossierIsFinalIsSendBack", new UbiProperty[]{ RefDossierProperty, IsFinalStatusProperty, IsSendBackProperty }, false, false, "", false);
			IdxRefDossierIsFinalIsArchiveIndex = new UbiIndex(this, "IdxRefDossierIsFinalIsArchive", new UbiProperty[]{ RefDossierProperty, IsFinalStatusProperty, IsArchiveProperty }, false, false, "", false);
			IdxRefDossierIsFinalIsSendBackIsArchiveIndex = new UbiIndex(this, "IdxRefDossierIsFinalIsSendBackIsArchive", new UbiProperty[]{ RefDossierProperty, IsFinalStatusProperty, IsSendBackProperty, IsArchiveProperty }, false, false, "", false);
			IdxRefDossierIsArchiveIndex = new UbiIndex(this, "IdxRefDossierIsArchive", new UbiProperty[]{ RefDossierProperty, IsArchiveProperty }, false, false, "", false);
			IdxShownIdIndex = new UbiIndex(this, "IdxShownId", new UbiProperty[]{ ShownIdProperty }, false, false, "", false);
			TableName = "EdiDeclaration";
		}

		public new UbiList<EdiDeclaration> NewCollection()
		{
			return (UbiList<EdiDeclaration>)(object)base.NewCollection();
		}

		public override UbiCollection NewCollection(
			object[] contents,
			Ubiquis.Kernel.Expressions.UbiExpression[] sortExpressions,
			int sortBits,
			object[] restrictingValues,
			bool readOnly)
		{
			return new
				UbiList<EdiDeclaration>
				(this, contents, sortExpressions, sortBits, restrictingValues, readOnly);
		}

		protected override string GetDefaultRegistrationKey()
		{
			return "Eai.Services.Declarations.Model.Declaration.EdiDeclaration";
		}

	} // Class EdiDeclarationModel
} // Namespace
