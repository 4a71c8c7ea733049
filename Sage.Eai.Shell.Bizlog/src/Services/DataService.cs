/*
 * Wraps one database engine for the Eai shell, built from a connection string and the shared
 * dialect singleton. It runs report queries and key-filtered selects and deletes through that
 * engine, and executes raw SQL. It also keeps entity tables in step with the database, creating
 * missing ones, dropping unwanted ones, or rebuilding them all. The constructor must run first,
 * because it registers the engine that every other method uses.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Ubiquis.Kernel.DataAccess;
using Eai.Shell.Bizlog.Main;
using System.Collections;

namespace Eai.Shell.Bizlog.Services
{
	/// <summary>
	/// Summary description for DataService.
	/// </summary>
	public class DataService
	{
		private EaiSql2005Dialect mDialect;
				
		
		private string mDatabaseConnection;
    private DatabaseEngine mDatabaseEngine;

    /// <summary>
    /// The connection string is set before the engine is destroyed and then re-created under the
    /// name "Eai", so the new engine is built with this connection and the shared dialect.
    /// </summary>
    public DataService(string cnxString, ref ArrayList debugLogs) {
      mDatabaseConnection = cnxString;
            

      mDatabaseEngine = new DatabaseEngine(UtilDBMonitor.dbMonitore);
      mDatabaseEngine.ConnectionString = mDatabaseConnection;
      mDatabaseEngine.DestroyDatabaseEngine();

      mDialect = EaiSql2005Dialect.Instance;

      mDatabaseEngine.CreateDatabaseEngine("Eai", mDialect);
    }

    /// <summary>
    /// Returns null when building or running the request throws, so callers must handle a null
    /// table as well as an empty one.
    /// </summary>
    public DataTable getReport(string qry, int cnxTimeout) {
      DataTable dt = null;

      try {
        BizlogRequest bizRq = new BizlogRequest(mDatabaseEngine);
        bizRq.ConnectionTimeout = cnxTimeout;
        bizRq.CreateRequest(qry);

        dt = bizRq.RetrieveData();
      } catch (Exception) {
      }
      return dt;
    }

    public DataTable executeSelect(EntityField pKey) {
      EntityField[] pKeys = new EntityField[] { pKey };
      return executeSelect(pKeys);
    }

    /// <summary>
    /// Keys filter the query. One key becomes the where condition directly, several are joined as
    /// conjunctions, for example two keys give "a AND b", and zero keys add no filter at all.
    /// </summary>
    public DataTable executeSelect(params EntityField[] pKeys) {
      Expression exp = new Expression(mDatabaseEngine.Dialect);

      if (pKeys.Length == 1) {
                
        exp.AddWhere(pKeys[0]);
            
      }
      else if( pKeys.Length>1) {
        WhereClause whereClause = new WhereClause(mDatabaseEngine.Dialect);

        for (int i=0; i<pKeys.Length; i++) {
          whereClause.AddConjunction(pKeys[i]);
        }
             
        exp.AddWhere(whereClause);
      }
          
      return exp.Bind( mDatabaseEngine).Execute();
    }

    public int executeDelete(EntityField pKey) {
      EntityField[] pKeys = new EntityField[] { pKey };
      return executeDelete(pKeys);
    }

    /// <summary>
    /// Builds its filter the same way as executeSelect, so zero keys mean no where condition. It
    /// runs without a transaction and returns the engine's integer result.
    /// </summary>
    public int executeDelete(params EntityField[] pKeys) {
      Expression exp = new Expression(mDatabaseEngine.Dialect);
            
      if (pKeys.Length == 1) {
                
        exp.AddWhere(pKeys[0]);
      }
      else if( pKeys.Length>1) {
        WhereClause whereClause = new WhereClause(mDatabaseEngine.Dialect);
        for (int i=0; i<pKeys.Length; i++) {
          whereClause.AddConjunction(pKeys[i]);
        }
             
        exp.AddWhere(whereClause);
      }
            
      return exp.Bind(mDatabaseEngine).ExecuteWithoutTransaction();
    }

    /// <summary>
    /// An SqlException numbered 2714 is ignored and the method returns normally. Any other
    /// exception is thrown again.
    /// </summary>
    public void rawExecute(string sql) {
      try {
        mDatabaseEngine.ExecuteNonQuery(sql, CommandType.Text);
      } catch( Exception ex ) {
        if( ex is SqlException && (ex as SqlException).Number==2714 ) {
          return;
        }
        throw ex;
      }
    }
        
    /// <summary>
    /// Discards every exception, including those that rawExecute throws again.
    /// </summary>
    public void rawExecuteNoException(string sql) {
      try{
        rawExecute(sql);
      } catch{}
    }

    /// <summary>
    /// Requests the admin info table. checkTables also adds the bizlog table, and failures are only
    /// written to the console.
    /// </summary>
    public void testTables() {
      try {
        System.Collections.Hashtable ht = new System.Collections.Hashtable();

        ht[EaiTablesConstants.EAI_TABLE_ADMIN_INFO] = true;

        checkTables( ht);
      } catch( Exception ex ) {
        Console.WriteLine( "Exception (are you sure there is a database and that no sql server application is open: "+ex.Message);
      }
    }

    /// <summary>
    /// Changes the caller's table, so the bizlog table is always checked as required. Keys must be
    /// strings and values bools, or the casts throw.
    /// </summary>
    public void checkTables( System.Collections.Hashtable tables) {
      tables[EaiTablesConstants.EAI_TABLE_BLG_BIZLOG] = true;

      foreach( object key in tables.Keys) {
       bool check = (bool)tables[key];
       checkDataTable((string)key, check);
      }
    }

    /// <summary>
    /// True creates the table if it is missing, and false drops it if it exists. A name unknown to
    /// the entities cache is logged and skipped.
    /// </summary>
    public void checkDataTable( string dataTableName, bool check) {
      if( Entities.ENTITIES[dataTableName]==null) {
        Console.WriteLine( "Entities cache has no entity named "+dataTableName);
        return;
      }
      if( !check && mDatabaseEngine.Dialect.ObjectExists( mDatabaseEngine, dataTableName)) {
        Console.WriteLine( "Dropping table "+dataTableName);
        mDatabaseEngine.Dialect.DropObject( dataTableName, mDatabaseEngine);
      }
      if( check && !mDatabaseEngine.Dialect.ObjectExists( mDatabaseEngine, dataTableName)) {
        Console.WriteLine( "Creating table "+dataTableName);
        mDatabaseEngine.Dialect.CreateObject( mDatabaseEngine, dataTableName);
      }
    }

    public bool checkDatabaseNeedCreateOrUpdate() {
      bool createDatabase = false;

      return createDatabase;
    }

    
    /// <summary>
    /// Each table is dropped and then created again. A failure at either step is logged and the
    /// loop moves on to the next table.
    /// </summary>
    public void createDatabase() {
      try {
        foreach( TableElement table in Entities.ENTITIES.GetTables()) {
          try {
            mDatabaseEngine.Dialect.DropObject( table.Name, mDatabaseEngine);
          } catch( Exception ex) {
            Console.WriteLine( "DROP: "+ex.Message);
          }

          Console.WriteLine( "Creating table "+table.Name);

          try {
            mDatabaseEngine.Dialect.CreateObject( mDatabaseEngine, table.Name);
          } catch( Exception ex) {
            Console.WriteLine( "CREATE: "+ex.Message);
          }
        } 
      } catch( Exception e) {
        Console.WriteLine( "Error while creating database tables: "+e.Message);
      }
    }
	}
}
