/*
 * Supplies the SQL Server 2005 dialect used by the Eai database engine, as a single shared
 * instance.
 */
using Ubiquis.Kernel;


using Ubiquis.Kernel.Sql;

namespace Eai.Shell.Bizlog.Main {
	/// <summary>
	/// SQL Server 2005 SQL dialect
	/// </summary>
	public sealed class EaiSql2005Dialect : UbiSqlServer2005Dialect {
		private static EaiSql2005Dialect _instance;
		private EaiSql2005Dialect() : base("EaiSql2005Dialect", false) { }

		/// <summary>
		/// Created on first read and then reused, so every caller gets the same dialect object.
		/// </summary>
		public static EaiSql2005Dialect Instance {
            
			get {
				if (_instance == null) {
					_instance = new EaiSql2005Dialect();
				}
				return _instance;
			}
		}
    

	}
}
