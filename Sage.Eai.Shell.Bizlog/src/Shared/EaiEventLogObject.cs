using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Meta.Information;
using Ubiquis.Kernel.Sql;

using Eai.Shell.Model;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.Shared;
using Eai.Shell.Bizlog.Main;

namespace Eai.Shell.Bizlog.Shared {

#region Class EaiEventLogObject

/// <summary>
/// Event log de eai
/// </summary>
[Serializable]
public sealed class EaiEventLogObject : EaiShellObject, EaiEventLog {
	#region Attributes

	/// <summary>
	/// Holds the DateTime built from CreationDate and CreationTime; default(DateTime), whose Kind
	/// is Unspecified, marks it as not yet built.
	/// </summary>
	private DateTime _valCalcule;

	/// <summary>
	/// User code that is executed at the end of the constructor.
	/// </summary>
	private void ConstructorUserCode() {
	}

	/// <summary>
	/// Initialize attributes default value.
	/// </summary>
	override public void FillDefaultValues() {
		// Set Dynamic Property values ...
		SaveFolder = "";
		// Empty strings, not null, are the defaults for SaveFolder and Service, set before the
		// base defaults.
		Service = "";
		// Set Static Property values ...
		base.FillDefaultValues();
	}

	/// <summary>
	/// Implementation of CreationDateTime()
	/// Le cachage est propre à l'utilisation en lecture seule pendant une même transaction
	/// </summary>
	private DateTime CreationDateTimeImplementation {
		get {
			// Only CreationDate is checked, so CreationTime must be set whenever CreationDate is.
			// With no CreationDate the default DateTime is returned.
			if (_valCalcule.Kind == DateTimeKind.Unspecified && CreationDate != null) {
				// Date parts come from CreationDate, hour, minute and second from CreationTime;
				// anything finer than a second is dropped.
				_valCalcule = new DateTime(CreationDate.Year, CreationDate.Month, CreationDate.Day, CreationTime.Hour, CreationTime.Minute, CreationTime.Second);
			}
			return _valCalcule;
		}
	}

	#endregion
	#region Constructor

	/// <summary>
	/// Class constructor. Use the Factory CreateNew methods to build instances
	/// </summary>
	private EaiEventLogObject(EaiEventLogModel model, UbiMainManager mainManager) : base(model, mainManager) {
		ConstructorUserCode();
	}

	#endregion
	#region Accessors

	/// <summary>
	/// Static string format for the parameter "SBMId".
	/// </summary>
	public string SBMId {
		get { return (string) StringPropertyValue(Model.SBMIdProperty); }
		set { SetStringPropertyValue(Model.SBMIdProperty, value); }
	}

	/// <summary>
	/// Static enum format for the parameter "Severity".
	/// </summary>
	public EaiEventLogSeverityEnum Severity {
		get { return (EaiEventLogSeverityEnum) EnumPropertyValue(Model.SeverityProperty); }
		set { SetEnumPropertyValue(Model.SeverityProperty, value); }
	}

	/// <summary>
	/// Static string format for the parameter "CodeEvent".
	/// </summary>
	public string CodeEvent {
		get { return (string) StringPropertyValue(Model.CodeEventProperty); }
		set { SetStringPropertyValue(Model.CodeEventProperty, value); }
	}

	/// <summary>
	/// Static string format for the parameter "ItemIdentification".
	/// </summary>
	public string ItemIdentification {
		get { return (string) StringPropertyValue(Model.ItemIdentificationProperty); }
		set { SetStringPropertyValue(Model.ItemIdentificationProperty, value); }
	}

	/// <summary>
	/// Static string format for the parameter "Service".
	/// </summary>
	public string Service {
		get { return (string) StringPropertyValue(Model.ServiceProperty); }
		set { SetStringPropertyValue(Model.ServiceProperty, value); }
	}

	/// <summary>
	/// Static string format for the parameter "Description".
	/// </summary>
	public string Description {
		get { return (string) StringPropertyValue(Model.DescriptionProperty); }
		set { SetStringPropertyValue(Model.DescriptionProperty, value); }
	}

	/// <summary>
	/// Static date format for the parameter "CreationDate".
	/// </summary>
	public UbiDate CreationDate {
		get { return (UbiDate) DatePropertyValue(Model.CreationDateProperty); }
		set { SetDatePropertyValue(Model.CreationDateProperty, value); }
	}

	/// <summary>
	/// Static time format for the parameter "CreationTime".
	/// </summary>
	public UbiTime CreationTime {
		get { return (UbiTime) TimePropertyValue(Model.CreationTimeProperty); }
		set { SetTimePropertyValue(Model.CreationTimeProperty, value); }
	}

	/// <summary>
	/// Static bool format for the parameter "IsArchive".
	/// </summary>
	public bool IsArchive {
		get { return (bool) BooleanPropertyValue(Model.IsArchiveProperty); }
		set { SetBooleanPropertyValue(Model.IsArchiveProperty, value); }
	}

	/// <summary>
	/// Static string format for the parameter "SaveFolder".
	/// </summary>
	public string SaveFolder {
		get { return (string) StringPropertyValue(Model.SaveFolderProperty); }
		set { SetStringPropertyValue(Model.SaveFolderProperty, value); }
	}

	/// <summary>
	/// Implementation of the method "CreationDateTime" from the business interface "EaiEventLogData".
	/// </summary>
	public System.DateTime CreationDateTime {
		get { return CreationDateTimeImplementation; }
	}
	#endregion // Accessors
	#region Model

	/// <summary>
	/// Get the typed Object Model (as the EaiEventLogModel class).
	/// </summary>
	private EaiEventLogModel Model {
		get { return (EaiEventLogModel)GetFactory(); }
	}

	/// <summary>
	/// Get the typed context specific to this type instance.
	/// </summary>
	private EaiEventLogObject.Factory.FactoryContext FactoryContext {
		get { return (EaiEventLogObject.Factory.FactoryContext)GetFactory().Context; }
	}
	#endregion // Model
	#region Factory

	[Serializable]
	public sealed class Factory : EaiEventLogModel {

		protected override bool DefinesUserDefinedSchemaPatch(IUbiInformation fromInfo) {
			// Must agree with the test in UserDefinedSchemaPatch: the patch applies only when
			// upgrading from BizlogMetaModelVersion below 1.
			return fromInfo.BizlogMetaModelVersion < 1;
		}

		protected override void UserDefinedSchemaPatch(IUbiInformation fromInfo, UbiSqlConnection cnx, UbiCache cache, string tableName, System.Collections.Generic.IList<string> sqlCommands) {
			if(fromInfo.BizlogMetaModelVersion < 1) {
				// Reads every SBMID and queues one UPDATE per row giving it a fresh InstanceId
				// GUID; the commands go into sqlCommands and are not run here.
				using (UbiSqlResultSet resultSet = cnx.ExecuteQuery("Select SBMID  from [" + tableName + "]")) {
					while(resultSet.MoveNext()) {
						string sbmId = resultSet.GetString(0);
						// Single quotes are doubled to stay inside the SQL literal, so a'b becomes
						// a''b. A null SBMID becomes '', so its update matches empty-string ids,
						// not NULL ones.
						string safeSbmId = sbmId == null ? "" : sbmId.Replace("'", "''");
						// Rows sharing one SBMId each queue an UPDATE that touches all of them, so
						// they all end with the GUID of the last command.
						sqlCommands.Add("UPDATE " + tableName + " SET InstanceId = " + cnx.Dialect.FormatGuid(Guid.NewGuid()) + " WHERE SBMId = '" + safeSbmId + "'");
					}
				}
			}
		}

		internal Factory(EaiModel model)
			: base(model, typeof(EaiEventLogObject), "EaiEventLog") {
			// Context is created after the base constructor; the FactoryContext accessor on
			// instances casts it to this nested type.
			Context = new EaiEventLogObject.Factory.FactoryContext(this);
		}

		/// <summary>
		/// The object constructor is private, so instances come only from here.
		/// </summary>
		public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
			return new EaiEventLogObject(this, mainManager);
		}

		/// <summary>
		/// Typed to this particular type, the factory context container.
		/// </summary>
		public sealed class FactoryContext : EaiShellObject.Factory.FactoryContext {
			/// <summary>
			/// User code that is executed at the end of the FactoryContext constructor.
			/// </summary>
			private void FactoryContextConstructorUserCode() {
			}

			internal FactoryContext(Eai.Shell.Model.Shared.EaiEventLogModel model)
				: base(model) {
				FactoryContextConstructorUserCode();
			}

			/// <summary>
			/// Get the typed Object Model (as the EaiEventLogModel class).
			/// </summary>
			public Eai.Shell.Model.Shared.EaiEventLogModel Model {
				get { return (Eai.Shell.Model.Shared.EaiEventLogModel)base.Model; }
			}
		} // nested class FactoryContext

	} // nested class Factory

	#endregion
} // class EaiEventLogObject

#endregion

} // Eai.Shell.Bizlog.Shared
