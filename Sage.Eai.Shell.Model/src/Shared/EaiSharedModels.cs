using System;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Eai.Shell.Model.Main;
using UbiCSharpEnumDomain = Ubiquis.Kernel.Domains.UbiCSharpEnum.Domain;

namespace Eai.Shell.Model.Shared
{
	[Serializable]
	public abstract class EaiLoginModel : EaiTransactableModel
	{
		public readonly UbiProperty SBMIdProperty;
		public readonly UbiProperty ServiceNameProperty;
		public readonly UbiProperty LoginProperty;
		public readonly UbiProperty SeedProperty;
		public readonly UbiProperty ExpirationDateProperty;
		public readonly UbiProperty KeepPasswordProperty;
		public readonly UbiProperty PasswordProperty;
		public readonly UbiProperty UserProperty;
		public readonly UbiIndex IdxServiceNameIndex;
		public readonly UbiIndex IdxLogin_ServiceNameIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(EaiLogin).FullName; }

		protected EaiLoginModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "EaiLogin")
		{
			SBMIdProperty = new UbiProperty(this, "SBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			ServiceNameProperty = new UbiProperty(this, "ServiceName", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE));
			LoginProperty = new UbiProperty(this, "Login", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE));
			SeedProperty = new UbiProperty(this, "Seed", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			ExpirationDateProperty = new UbiProperty(this, "ExpirationDate", UbiDate.DefaultDomain);
			KeepPasswordProperty = new UbiProperty(this, "KeepPassword", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			PasswordProperty = new UbiProperty(this, "Password", UbiMemo.Domain.Make(true));
			UserProperty = new UbiProperty(this, "User", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			MakeSecondaryKey(new UbiProperty[] { SBMIdProperty }, true);
			IdxServiceNameIndex = new UbiIndex(this, "IdxServiceName", new UbiProperty[] { ServiceNameProperty }, false, false, "", false);
			IdxLogin_ServiceNameIndex = new UbiIndex(this, "IdxLogin_ServiceName", new UbiProperty[] { LoginProperty, ServiceNameProperty, KeepPasswordProperty, UserProperty }, false, false, "", false);
			TableName = "EaiLogin";
		}
	}

	[Serializable]
	public abstract class EaiEventLogModel : EaiTransactableModel
	{
		public readonly UbiProperty SBMIdProperty;
		public readonly UbiProperty SeverityProperty;
		public readonly UbiProperty CodeEventProperty;
		public readonly UbiProperty ItemIdentificationProperty;
		public readonly UbiProperty ServiceProperty;
		public readonly UbiProperty DescriptionProperty;
		public readonly UbiProperty CreationDateProperty;
		public readonly UbiProperty CreationTimeProperty;
		public readonly UbiProperty IsArchiveProperty;
		public readonly UbiProperty SaveFolderProperty;
		public readonly UbiIndex ByIdentifiantIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(EaiEventLog).FullName; }

		protected EaiEventLogModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "EaiEventLog")
		{
			SBMIdProperty = new UbiProperty(this, "SBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			SeverityProperty = new UbiProperty(this, "Severity", UbiCSharpEnumDomain.MakeDomain(typeof(EaiEventLogSeverityEnum), false), UbiProperty.Flags.NOT_NULL);
			CodeEventProperty = new UbiProperty(this, "CodeEvent", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE));
			ItemIdentificationProperty = new UbiProperty(this, "ItemIdentification", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE));
			ServiceProperty = new UbiProperty(this, "Service", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE));
			DescriptionProperty = new UbiProperty(this, "Description", UbiString.Domain.Make(250, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE));
			CreationDateProperty = new UbiProperty(this, "CreationDate", UbiDate.DefaultDomain);
			CreationTimeProperty = new UbiProperty(this, "CreationTime", UbiTime.DefaultDomain);
			IsArchiveProperty = new UbiProperty(this, "IsArchive", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			SaveFolderProperty = new UbiProperty(this, "SaveFolder", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE));
			MakeSecondaryKey(new UbiProperty[] { SBMIdProperty }, true);
			ByIdentifiantIndex = new UbiIndex(this, "ByIdentifiant", new UbiProperty[] { ItemIdentificationProperty }, false, false, "", false);
			TableName = "EaiEventLog";
		}
	}

	[Serializable]
	public abstract class EaiNotificationEMailModel : EaiTransactableModel
	{
		public readonly UbiProperty SBMIdProperty;
		public readonly UbiProperty EMailProperty;
		public readonly UbiProperty TypeProperty;
		public readonly UbiProperty PersistentProperty;
		public readonly UbiProperty IdentifiantRattachementProperty;
		public readonly UbiIndex IdxTypeIndex;
		public readonly UbiIndex IdxEmail_TypeIndex;

		protected override string GetDefaultRegistrationKey() { return typeof(EaiNotificationEMail).FullName; }

		protected EaiNotificationEMailModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "EaiNotificationEMail")
		{
			SBMIdProperty = new UbiProperty(this, "SBMId", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			EMailProperty = new UbiProperty(this, "EMail", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE));
			TypeProperty = new UbiProperty(this, "Type", UbiCSharpEnumDomain.MakeDomain(typeof(Eai.Shell.Kernel.ServiceTypeEnum), false), UbiProperty.Flags.NOT_NULL);
			PersistentProperty = new UbiProperty(this, "Persistent", UbiBoolean.DefaultDomain, UbiProperty.Flags.NOT_NULL);
			IdentifiantRattachementProperty = new UbiProperty(this, "IdentifiantRattachement", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			MakeSecondaryKey(new UbiProperty[] { SBMIdProperty }, true);
			IdxTypeIndex = new UbiIndex(this, "IdxType", new UbiProperty[] { TypeProperty }, false, false, "", false);
			IdxEmail_TypeIndex = new UbiIndex(this, "IdxEmail_Type", new UbiProperty[] { EMailProperty, TypeProperty }, false, false, "", false);
			TableName = "EaiNotificationEMail";
		}
	}

	[Serializable]
	public abstract class EaiSettingModel : EaiTransactableModel
	{
		public readonly UbiProperty KeyProperty;
		public readonly UbiProperty SettingValueProperty;

		protected override string GetDefaultRegistrationKey() { return typeof(EaiSetting).FullName; }

		protected EaiSettingModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "EaiSetting")
		{
			KeyProperty = new UbiProperty(this, "Key", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			SettingValueProperty = new UbiProperty(this, "SettingValue", UbiMemo.Domain.Make(true));
			MakeSecondaryKey(new UbiProperty[] { KeyProperty }, true);
			TableName = "EaiSetting";
		}
	}

	[Serializable]
	public abstract class EaiCategoryOptionModel : EaiTransactableModel
	{
		public readonly UbiProperty NameProperty;
		public readonly UbiProperty StringValueProperty;

		protected override string GetDefaultRegistrationKey() { return typeof(EaiCategoryOption).FullName; }

		protected EaiCategoryOptionModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "EaiCategoryOption")
		{
			NameProperty = new UbiProperty(this, "Name", UbiString.Domain.Make(64, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE), UbiProperty.Flags.NOT_NULL);
			StringValueProperty = new UbiProperty(this, "StringValue", UbiString.Domain.Make(255, UbiString.Domain.CmpEnum.EXACT, UbiString.Domain.CharConstraintEnum.NONE, false, true));
			TableName = "EaiCategoryOption";
		}
	}

	[Serializable]
	public abstract class EaiXslTransformModel : EaiTransactableModel
	{
		public readonly UbiProperty TransformTypeProperty;
		public readonly UbiProperty ExpirationDateProperty;

		protected override string GetDefaultRegistrationKey() { return typeof(EaiXslTransform).FullName; }

		protected EaiXslTransformModel(UbiBaseWorld world, Type type, string name)
			: base(world, type, name, "EaiXslTransform")
		{
			TransformTypeProperty = new UbiProperty(this, "TransformType", UbiCSharpEnumDomain.MakeDomain(typeof(EaiXslTransformTransformTypeEnum), false), UbiProperty.Flags.NOT_NULL);
			ExpirationDateProperty = new UbiProperty(this, "ExpirationDate", UbiDate.DefaultDomain);
			MakeSecondaryKey(new UbiProperty[] { TransformTypeProperty }, true);
			TableName = "EaiXslTransform";
		}
	}

	/// <summary>
	/// Defines the meta model of the shared manager: its collections and the models of the objects it manages.
	/// </summary>
	[Serializable]
	public abstract class EaiSharedManagerModel : EaiTransactableModel
	{
		public readonly UbiProperty ColEventLogProperty;
		public readonly UbiProperty ColXslTransformProperty;
		public readonly UbiProperty ColSettingProperty;
		public readonly UbiProperty ColLoginProperty;
		public readonly UbiProperty ColNotificationEMailProperty;
		public readonly UbiProperty ColCategoryOptionProperty;

		public EaiEventLogModel EventLogModel { get; protected set; }
		public EaiXslTransformModel XslTransformModel { get; protected set; }
		public EaiSettingModel SettingModel { get; protected set; }
		public EaiLoginModel LoginModel { get; protected set; }
		public EaiNotificationEMailModel NotificationEMailModel { get; protected set; }
		public EaiCategoryOptionModel CategoryOptionModel { get; protected set; }

		public new EaiModel WorldObject { get { return (EaiModel)base.WorldObject; } }

		protected abstract void InitSubFactories();

		protected EaiSharedManagerModel(UbiBaseWorld world, Type type, string name, string externalName)
			: base(world, type, name, externalName)
		{
			SetIsManager();
			ColEventLogProperty = new UbiProperty(this, "eventLogs", UbiCollection.DefaultDomain, "EaiEventLog.IdxSecondaryKey(*)");
			ColXslTransformProperty = new UbiProperty(this, "xslTransforms", UbiCollection.DefaultDomain, "EaiXslTransform.IdxSecondaryKey(*)");
			ColSettingProperty = new UbiProperty(this, "settings", UbiCollection.DefaultDomain, "EaiSetting.IdxSecondaryKey(*)");
			ColLoginProperty = new UbiProperty(this, "logins", UbiCollection.DefaultDomain, "EaiLogin.IdxSecondaryKey(*)");
			ColNotificationEMailProperty = new UbiProperty(this, "notificationEMails", UbiCollection.DefaultDomain, "EaiNotificationEMail.IdxSecondaryKey(*)");
			ColCategoryOptionProperty = new UbiProperty(this, "categoryOptions", UbiCollection.DefaultDomain, "EaiCategoryOption.IdxPrimaryKey(*)");
			InitSubFactories();
		}
	}
}
