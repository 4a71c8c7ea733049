/*
 * Provides one lazily created SQL Server Compact dialect whose constructor makes sure a
 * product-named .sdf database exists in the common folder, creating it when missing. Url points at
 * that file, with an empty login and a fixed password.
 */
using System.Collections.Concurrent;
using System.IO;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Services;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Sql;

namespace Eai.Shell.Bizlog.Main
{
	public sealed class EaiSqlServerCompactDialect : SbfSqlServerCompactDialect
	{
		// publics

		#region constructors
		private EaiSqlServerCompactDialect() : 
			base("EaiSqlServerCompactDialect", false)
		{
			// Replaces the "Shell" default on each construction, so the name comes from
			// ServiceCapabilities before InitSqlCEDatabase builds the path.
			_productFileName = ServiceCapabilities.Instance.DataBaseFileName;
			InitSqlCEDatabase();
		}
		#endregion

		#region properties
		public static EaiSqlServerCompactDialect Instance
		{
			get
			{ if (_instance == null) { _instance = new EaiSqlServerCompactDialect(); } return _instance; }
		}
		#endregion

		#region methods
		protected override bool CloseConnectionsOnRelease(UbiSqlConnection connection)
		{ return false; }

		public void InitSqlCEDatabase()
		{
			string srcMdb  = EaiPreferences.CommonFolder;
			string destDir = EaiPreferences.CommonFolder;
			// With product name "Shell", the path becomes the common folder followed by
			// "\Shell.sdf".
			_destMdb = destDir + "\\" + _productFileName + ".sdf";
			if (!File.Exists(_destMdb))
			{
				CreateDataBase(srcMdb, _productFileName, null, "<database-password>");
			}
		}

		public override string Url
		{ get { return "SqlCompact:Data Source=" + _destMdb; } }
		public override string Login
		{ get { return ""; } }
		public override string Password
		{ get { return "<database-password>"; } }

		public static void SetProductFileName(string productFileName)
		{ _productFileName = productFileName; }
		#endregion

		// privates
		#region properties
		#endregion

		#region attributes
		private static EaiSqlServerCompactDialect _instance;
		private string _destMdb;
		private static string _productFileName = "Shell";		// Will be _productFileName + ".sdf"
		#endregion
	}
}
