using System;
using System.Data;
using System.Data.Odbc;

namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac
{
	/// <summary>
	/// The configuration of the Telbac banking program, as the import reads it from its database:
	/// banks, their services, sessions with the services they run (LienSessionService) and backups.
	/// A bank's services are its child rows through "Banque_Service" (bank code), a session's links
	/// through "Session_LienSessionService" (session name).
	/// </summary>
	public class DataSetTelbac : DataSet
	{
		public DataSetTelbac()
		{
			DataSetName = "DataSetTelbac";
			Banque = _table("Banque", "MnemoniqueBanque", "NomBanque", "NumeroX25Serveur");
			Service = _table("Service", "MnemoniqueBanque", "NomService", "TypeVisualisation", "Test", "CarteAppelService", "NomFichier");
			Session = _table("Session", "NomSession", "NbreRepetition", "HeureDebut", "HeureFin");
			LienSessionService = _table("LienSessionService", "NomSession", "MnemoniqueBanque", "NomService", "NumSeq");
			Sauvegarde = _table("Sauvegarde");
			Relations.Add("Banque_Service", Banque.Columns["MnemoniqueBanque"], Service.Columns["MnemoniqueBanque"], false);
			Relations.Add("Session_LienSessionService", Session.Columns["NomSession"], LienSessionService.Columns["NomSession"], false);
		}

		public DataTable Banque { get; private set; }
		public DataTable Service { get; private set; }
		public DataTable Session { get; private set; }
		public DataTable LienSessionService { get; private set; }
		public DataTable Sauvegarde { get; private set; }

		private DataTable _table(string name, params string[] columns)
		{
			DataTable table = Tables.Add(name);
			foreach (string column in columns)
			{
				table.Columns.Add(column, typeof(string));
			}
			return table;
		}
	}
}

namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac.DataSetTelbacTableAdapters
{
	/// <summary>
	/// Reads a table of the Telbac database through ODBC (the connection string of the settings,
	/// "Dsn=Telbac"): the columns of the typed table, or all those of the database's table when it
	/// names none.
	/// </summary>
	public abstract class TelbacTableAdapter : IDisposable
	{
		public int Fill(DataTable table)
		{
			string columns = "*";
			if (table.Columns.Count > 0)
			{
				string[] names = new string[table.Columns.Count];
				for (int i = 0; i < names.Length; i++)
				{
					names[i] = table.Columns[i].ColumnName;
				}
				columns = string.Join(", ", names);
			}
			using (OdbcConnection connection = new OdbcConnection(Properties.Settings.Default.ConnectionString))
			using (OdbcDataAdapter adapter = new OdbcDataAdapter("SELECT " + columns + " FROM " + table.TableName, connection))
			{
				return adapter.Fill(table);
			}
		}

		public void Dispose()
		{
		}
	}

	public class BanqueTableAdapter : TelbacTableAdapter
	{
	}

	public class ServiceTableAdapter : TelbacTableAdapter
	{
	}

	public class SessionTableAdapter : TelbacTableAdapter
	{
	}

	public class SauvegardeTableAdapter : TelbacTableAdapter
	{
	}

	public class LienSessionServiceTableAdapter : TelbacTableAdapter
	{
	}
}
