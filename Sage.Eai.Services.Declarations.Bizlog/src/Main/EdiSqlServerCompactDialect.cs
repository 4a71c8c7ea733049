namespace Eai.Services.Declarations.Bizlog.Main
{
	/// <summary>
	/// Dialecte SQL typé/converti pour la base de donnée edi2go.sdf et tt les bases de EDI2GO 3.30
	/// </summary>
	public sealed class EdiSqlServerCompactDialect : Ubiquis.Kernel.Sql.SbfSqlServerCompactDialect
	{
		/// <summary>
		/// Singleton
		/// </summary>
		static EdiSqlServerCompactDialect _instance;

		/// <summary>
		/// Constructeur
		/// </summary>
		EdiSqlServerCompactDialect() : base("EdiSqlServerCompactDialect", false)
		{}

		/// <summary>
		/// La base edi2go.sdf du dossier de données.
		/// </summary>
		public override string Url
		{
			get { return "SqlCompact:Data Source=" + Eai.Shell.Bizlog.Main.EaiPreferences.CommonFolder + "\\edi2go.sdf"; }
		}

		/// <summary>
		/// Retourne le singleton
		/// </summary>
		public static EdiSqlServerCompactDialect Instance
		{
			get
			{
				// Built lazily on first access; every later read returns that same instance, so
				// all compact databases share one dialect object.
				if (_instance == null)
					_instance = new EdiSqlServerCompactDialect();
				return _instance;
			}
		}
	}
	// EdiSqlServerCompactDialect
}
