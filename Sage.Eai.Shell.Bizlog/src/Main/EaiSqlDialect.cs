/*
 * Provides one lazily created SQL Server dialect named "EaiSqlDialect", passing false to its
 * SbfSqlServerDialect base; the constructor is private, so callers reach it only through Instance.
 */
using System.Collections.Concurrent;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Sql;

namespace Eai.Shell.Bizlog.Main
{
	public sealed class EaiSqlDialect : SbfSqlServerDialect
	{
		// publics

		#region constructors
		private EaiSqlDialect() : 
			base("EaiSqlDialect", false)
		{}
		#endregion

		#region properties
		public static EaiSqlDialect Instance
		{
			get 
			{ if (_instance == null) { _instance = new EaiSqlDialect(); } return _instance; }
		}
		#endregion

		// privates

		#region attributes
		private static EaiSqlDialect _instance;
		#endregion
	}
}
