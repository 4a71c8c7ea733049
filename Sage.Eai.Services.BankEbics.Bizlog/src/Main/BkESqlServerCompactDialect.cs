using Ubiquis.Kernel.Sql;

namespace Eai.Services.BankEbics.Bizlog.Main
{
	/// <summary>
	/// Cette classe représente le modèle d'implémentation de l'instance pour BkESqlServerCompactDialect.
	/// </summary>
	/// <remarks>
	/// Cette classe représente l'implémentation de l'instance <a href="Ubiquis_Kernel_Sql_SbfSqlServerCompactDialect.htm">SbfSqlServerCompactDialect</a> dans BkE.<br />
	/// <br />
	/// Pour toute création de type <a href="Ubiquis_Kernel_Sql_SbfSqlServerCompactDialect.htm">SbfSqlServerCompactDialect</a> il faut utiliser directement l'instance souhaitée.<br />
	/// Exemple :<br />
	/// <span>BkESqlServerCompactDialect.Instance</span><br />
	/// <br />
	/// </remarks>
	/// <seealso cref="Ubiquis.Kernel.Sql.SbfSqlServerCompactDialect" />
	public sealed class BkESqlServerCompactDialect : SbfSqlServerCompactDialect
	{
		/// <summary>Instance de la classe.</summary>
		private static BkESqlServerCompactDialect _instance;

		/// <summary>Constructeur de la classe.</summary>
		private BkESqlServerCompactDialect()
		 :base("BkESqlServerCompactDialect", false)
		{
		}

		/// <summary>Propriété d'accès à l'instance unique de la classe.</summary>
		/// <value>Instance de la classe.</value>
		public static BkESqlServerCompactDialect Instance
		{
			// The constructor is private, so this getter is the only way to get the dialect, and
			// callers share one object rather than building their own.
			get
			{
				// The object is built on first access, not at type load; once set, later reads
				// return that same object.
				if (_instance == null)
				{
					_instance = new BkESqlServerCompactDialect();
				}				
				return _instance;
			}
		}

		/// <summary>The banking database: Ebics.sdf in the data folder.</summary>
		public override string Url
		{
			get { return "SqlCompact:Data Source=" + Eai.Shell.Bizlog.Main.EaiPreferences.CommonFolder + "\\Ebics.sdf"; }
		}
	}
}
