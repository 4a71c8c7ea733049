using System.IO;
using Eai.Shell.Bizlog.Main;
using Ubiquis.Kernel.Sql;

namespace Eai.Services.Archives.Bizlog.Main
{
	/// <summary>
	/// The archives database, CommonFolder\Archives.sdf, created on first use.
	/// </summary>
	public sealed class ArchivesSqlServerCompactDialect : SbfSqlServerCompactDialect
	{
		private static ArchivesSqlServerCompactDialect _instance;
		private readonly string _destMdb;
		private const string ProductFileName = "Archives";

		private ArchivesSqlServerCompactDialect()
			: base("ArchivesSqlServerCompactDialect", false)
		{
			_destMdb = Path.Combine(EaiPreferences.CommonFolder, ProductFileName + ".sdf");
			if (!File.Exists(_destMdb))
			{
				CreateDataBase(EaiPreferences.CommonFolder, ProductFileName, null, "<database-password>");
			}
		}

		public static ArchivesSqlServerCompactDialect Instance
		{
			get { if (_instance == null) { _instance = new ArchivesSqlServerCompactDialect(); } return _instance; }
		}

		protected override bool CloseConnectionsOnRelease(UbiSqlConnection connection)
		{ return false; }

		public override string Url
		{ get { return "SqlCompact:Data Source=" + _destMdb; } }
		public override string Login
		{ get { return ""; } }
		public override string Password
		{ get { return "<database-password>"; } }
	}
}
