using System;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Cryptography;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;

using Eai.Shell.Model;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.Shared;
using Eai.Shell.Bizlog.Main;

namespace Eai.Shell.Bizlog.Shared {

#region Class EaiLoginObject

/// <summary>
/// Login de connexion sur le serveur eai
/// </summary>
[Serializable]
public sealed class EaiLoginObject : EaiShellObject, EaiLogin {
	#region Attributes

	/// <summary>
	/// User code that is executed at the end of the constructor.
	/// </summary>
	private void ConstructorUserCode() {
	}

	/// <summary>
	/// Implementation of ModifyPortalLogin()
	/// </summary>
	private void ModifyPortalLoginImplementation(string loginName, string password, bool keepPassword) {
		UbiLog.Debug("ModifyPortalLogin");
		// All three assignments reach scope.Commit together; an exception before it leaves the
		// commit unreached.
		using (UbiTransactionScope scope = new UbiTransactionScope(MainManager)) {
			// Logged before Login is overwritten so the message carries the old value ("avant") as
			// well as the new one.
			UbiLog.Debug("Changement de mot de passe du login "+loginName +" avant "+Login);
			Login = loginName;
			// Goes through the encrypting setter, which rewrites both Password and Seed.
			DecryptPassword = password;
			KeepPassword = keepPassword;
			scope.Commit();
		}
	}

	/// <summary>
	/// Implementation of ModifyLogin()
	/// </summary>
	private void ModifyLoginImplementation(string serviceName, string login, string pwd, bool keep) {
		UbiLog.Debug("Changement de mot de passe service "+serviceName+" pour le login "+login);
		using (UbiTransactionScope scope = new UbiTransactionScope(MainManager)) {
			// Unlike ModifyPortalLogin, this also replaces ServiceName.
			KeepPassword = keep;
			Login = login;
			DecryptPassword = pwd;
			ServiceName = serviceName;
			scope.Commit();
		}
	}

	/// <summary>
	/// Implementation of the property getter "DecryptPassword".
	/// </summary>
	private string DecryptPasswordImplementation {
		get {
			// Must use the same passphrase and salt bytes as the setter, plus the Seed stored with
			// this Password; changing either constant makes stored passwords unreadable. A null or
			// non-base64 Seed or Password makes FromBase64String throw.
			UbiRijndael rijn = new UbiRijndael(Convert.FromBase64String(Seed), "PLACEHOLDER_PASSPHRASE", System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_PASSPHRASE"));
			byte[] cryptedPassword = Convert.FromBase64String(Password);
			byte[] clearPassword = rijn.Decrypt(cryptedPassword);
			// UTF-8 is used on both sides, so non-ASCII passwords round-trip.
			return System.Text.Encoding.UTF8.GetString(clearPassword);
		}
		// The value must not be null, since Encoding.UTF8.GetBytes throws on null.
		set {
			// Encode ...
			// - Generation de la cle de chiffrement
			UbiRijndael rijn = new UbiRijndael(null, "PLACEHOLDER_PASSPHRASE", System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_PASSPHRASE"));
			// The seed from this cipher instance must be stored next to the ciphertext; the getter
			// rebuilds the cipher from it.
			byte[] seed = rijn.Seed;

			// - Chiffrement du datagram
			byte[] buffer = System.Text.Encoding.UTF8.GetBytes(value);
			byte[] buffercrypt = rijn.Encrypt(buffer);

			// - Base 64 du vecteur d'initialisation et cle de chiffrement
			Password = Convert.ToBase64String(buffercrypt);
			// Password and Seed form a pair; writing one without the other breaks decryption.
			Seed = Convert.ToBase64String(seed);
		}
	}

	/// <summary>
	/// Implementation of ModifyEdiLogin()
	/// </summary>
	private void ModifyEdiLoginImplementation(string customerCode) {
		UbiLog.Debug("ModifyEdiLogin");
		using (UbiTransactionScope scope = new UbiTransactionScope(MainManager)) {
			// Logged before the assignment so the old login appears next to customerCode.
			UbiLog.Debug("Changement du login EDI "+Login+" vers "+customerCode);
			Login = customerCode;
			scope.Commit();
		}
	}

	#endregion
	#region Constructor

	/// <summary>
	/// Class constructor. Use the Factory CreateNew methods to build instances
	/// </summary>
	private EaiLoginObject(EaiLoginModel model, UbiMainManager mainManager) : base(model, mainManager) {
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
	/// Static string format for the parameter "ServiceName".
	/// </summary>
	public string ServiceName {
		get { return (string) StringPropertyValue(Model.ServiceNameProperty); }
		set { SetStringPropertyValue(Model.ServiceNameProperty, value); }
	}

	/// <summary>
	/// Static string format for the parameter "Login".
	/// </summary>
	public string Login {
		get { return (string) StringPropertyValue(Model.LoginProperty); }
		set { SetStringPropertyValue(Model.LoginProperty, value); }
	}

	/// <summary>
	/// Implementation of the property accessor "DecryptPassword".
	/// </summary>
	public string DecryptPassword {
		get { return DecryptPasswordImplementation; }
		set { DecryptPasswordImplementation = value; }
	}

	/// <summary>
	/// Static string format for the parameter "Seed".
	/// </summary>
	public string Seed {
		get { return (string) StringPropertyValue(Model.SeedProperty); }
		set { SetStringPropertyValue(Model.SeedProperty, value); }
	}

	/// <summary>
	/// Static date format for the parameter "ExpirationDate".
	/// </summary>
	public UbiDate ExpirationDate {
		get { return (UbiDate) DatePropertyValue(Model.ExpirationDateProperty); }
		set { SetDatePropertyValue(Model.ExpirationDateProperty, value); }
	}

	/// <summary>
	/// Static bool format for the parameter "KeepPassword".
	/// </summary>
	public bool KeepPassword {
		get { return (bool) BooleanPropertyValue(Model.KeepPasswordProperty); }
		set { SetBooleanPropertyValue(Model.KeepPasswordProperty, value); }
	}

	/// <summary>
	/// Static string format for the parameter "Password".
	/// </summary>
	public string Password {
		get { return (string) StringPropertyValue(Model.PasswordProperty); }
		set { SetStringPropertyValue(Model.PasswordProperty, value); }
	}

	/// <summary>
	/// Static string format for the parameter "User".
	/// </summary>
	public string User {
		get { return (string) StringPropertyValue(Model.UserProperty); }
		set { SetStringPropertyValue(Model.UserProperty, value); }
	}
	#endregion // Accessors
	#region Model

	/// <summary>
	/// Implementation of the method "ModifyPortalLogin" from the business interface "EaiLoginData".
	/// </summary>
	public void ModifyPortalLogin(string loginName, string password, bool keepPassword) {
		ModifyPortalLoginImplementation(loginName, password, keepPassword);
	}

	/// <summary>
	/// Implementation of the method "ModifyLogin" from the business interface "EaiLoginData".
	/// </summary>
	public void ModifyLogin(string serviceName, string login, string pwd, bool keep) {
		ModifyLoginImplementation(serviceName, login, pwd, keep);
	}

	/// <summary>
	/// Implementation of the method "ModifyEdiLogin" from the business interface "EaiLoginData".
	/// </summary>
	public void ModifyEdiLogin(string customerCode) {
		ModifyEdiLoginImplementation(customerCode);
	}
	/// <summary>
	/// The nested Factory derives from EaiLoginModel, hence the cast of GetFactory().
	/// </summary>
	private EaiLoginModel Model {
		get { return (EaiLoginModel)GetFactory(); }
	}

	/// <summary>
	/// Get the typed context specific to this type instance.
	/// </summary>
	private EaiLoginObject.Factory.FactoryContext FactoryContext {
		get { return (EaiLoginObject.Factory.FactoryContext)GetFactory().Context; }
	}
	#endregion // Model
	#region Factory

	[Serializable]
	public sealed class Factory : EaiLoginModel {

		protected override bool DefinesUserDefinedSchemaPatch(Ubiquis.Kernel.Meta.Information.IUbiInformation fromInfo) {
			// Same rule as the event-log factory: the patch applies only from
			// BizlogMetaModelVersion below 1, matching the test in UserDefinedSchemaPatch.
			return fromInfo.BizlogMetaModelVersion < 1;
		}

		protected override void UserDefinedSchemaPatch(Ubiquis.Kernel.Meta.Information.IUbiInformation fromInfo, Ubiquis.Kernel.Sql.UbiSqlConnection cnx, Ubiquis.Kernel.Meta.UbiCache cache, string tableName, System.Collections.Generic.IList<string> sqlCommands) {
			if(fromInfo.BizlogMetaModelVersion < 1) {
				// One fresh InstanceId GUID is queued per SBMID row. Rows with a repeated SBMId
				// all end with the last GUID, and a null SBMID matches '' rather than NULL.
				using (Ubiquis.Kernel.Sql.UbiSqlResultSet resultSet = cnx.ExecuteQuery("Select SBMID  from [" + tableName + "]")) {
					while(resultSet.MoveNext()) {
						string sbmId = resultSet.GetString(0);
						string safeSbmId = sbmId == null ? "" : sbmId.Replace("'", "''");
						sqlCommands.Add("UPDATE " + tableName + " SET InstanceId = " + cnx.Dialect.FormatGuid(Guid.NewGuid()) + " WHERE SBMId = '" + safeSbmId + "'");
					}
				}
			}
		}

		internal Factory(EaiModel model)
			: base(model, typeof(EaiLoginObject), "EaiLogin") {
			// Context is set after the base constructor; the FactoryContext accessor on instances
			// casts to this type.
			Context = new EaiLoginObject.Factory.FactoryContext(this);
		}

		public override UbiBaseObject NewInstance(UbiMainManager mainManager) {
			// This is the only creation path, since the object constructor is private.
			return new EaiLoginObject(this, mainManager);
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

			internal FactoryContext(Eai.Shell.Model.Shared.EaiLoginModel model)
				: base(model) {
				FactoryContextConstructorUserCode();
			}

			/// <summary>
			/// Get the typed Object Model (as the EaiLoginModel class).
			/// </summary>
			public Eai.Shell.Model.Shared.EaiLoginModel Model {
				get { return (Eai.Shell.Model.Shared.EaiLoginModel)base.Model; }
			}
		} // nested class FactoryContext

	} // nested class Factory

	#endregion
} // class EaiLoginObject

#endregion

} // Eai.Shell.Bizlog.Shared
