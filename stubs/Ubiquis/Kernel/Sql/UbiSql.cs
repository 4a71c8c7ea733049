// Stand-in for the Ubiquis framework's SQL layer: dialects (the SQL Server Compact and Access ones hand on to a SQLite
// file at the place their Url names), connections and result sets over Mono.Data.Sqlite.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace Ubiquis.Kernel.Sql
{
    public abstract class UbiSqlDialect
    {
        protected UbiSqlDialect( string name, bool readOnly ) { Name = name; }

        public string Name { get; }

        /// <summary>"Provider:connection string", e.g. "SqlCompact:Data Source=C:\data\Shell.sdf".</summary>
        public virtual string Url => null;
        public virtual string Login => "";
        public virtual string Password => "";

        public virtual string FormatGuid( Guid guid ) { return "'" + guid.ToString( "D" ) + "'"; }

        /// <summary>The database file named by the Url's Data Source, in this system's path form.</summary>
        internal string DataSourcePath
        {
            get
            {
                var url = Url ?? throw new Core.UbiException( "Dialect " + Name + " names no database" );
                var start = url.IndexOf( "Data Source=", StringComparison.OrdinalIgnoreCase );
                var path = start < 0 ? url : url.Substring( start + "Data Source=".Length );
                var end = path.IndexOf( ';' );
                return NativePath( end < 0 ? path : path.Substring( 0, end ) );
            }
        }

        internal static string NativePath( string path ) { return path.Trim().Replace( '\\', Path.DirectorySeparatorChar ).Replace( '/', Path.DirectorySeparatorChar ); }

        protected virtual bool CloseConnectionsOnRelease( UbiSqlConnection connection ) { return true; }
    }

    public abstract class SbfSqlDialect : UbiSqlDialect
    {
        protected SbfSqlDialect( string name, bool readOnly ) : base( name, readOnly ) {}
    }

    public class SbfSqlServerCompactDialect : SbfSqlDialect
    {
        protected SbfSqlServerCompactDialect( string name, bool readOnly ) : base( name, readOnly ) {}

        /// <summary>Creates the empty database file "folder\name.sdf".</summary>
        protected void CreateDataBase( string folder, string name, string template, string password )
        {
            var path = NativePath( folder + "\\" + name + ".sdf" );
            Directory.CreateDirectory( Path.GetDirectoryName( path ) );
            SqliteConnection.CreateFile( path );
        }
    }

    public class SbfAccessDialect : SbfSqlDialect
    {
        protected SbfAccessDialect( string name, bool readOnly ) : base( name, readOnly ) {}
    }

    public class SbfSqlServerDialect : SbfSqlDialect
    {
        protected SbfSqlServerDialect( string name, bool readOnly ) : base( name, readOnly ) {}
    }

    public class UbiSqlServer2005Dialect : SbfSqlDialect
    {
        protected UbiSqlServer2005Dialect( string name, bool readOnly ) : base( name, readOnly ) {}
    }

    /// <summary>The connection parameters of a dialect.</summary>
    public class SbfSqlConnectionInfo
    {
        public SbfSqlConnectionInfo( UbiSqlDialect dialect, string url, string login, string password ) : this( dialect, url, login, password, null ) {}

        public SbfSqlConnectionInfo( UbiSqlDialect dialect, string url, string login, string password, object options )
        {
            Dialect = dialect;
            Url = url;
            Login = login;
            Password = password;
        }

        public UbiSqlDialect Dialect { get; }
        public string Url { get; }
        public string Login { get; }
        public string Password { get; }
    }

    /// <summary>An open database connection as handed to schema patches.</summary>
    public class UbiSqlConnection
    {
        readonly SqliteConnection _connection;

        internal UbiSqlConnection( SqliteConnection connection, UbiSqlDialect dialect )
        {
            _connection = connection;
            Dialect = dialect;
        }

        public UbiSqlDialect Dialect { get; }

        public UbiSqlResultSet ExecuteQuery( string sql )
        {
            var command = new SqliteCommand( sql, _connection );
            return new UbiSqlResultSet( command, command.ExecuteReader() );
        }
    }

    public sealed class UbiSqlResultSet : IDisposable
    {
        readonly SqliteCommand _command;
        readonly SqliteDataReader _reader;

        internal UbiSqlResultSet( SqliteCommand command, SqliteDataReader reader )
        {
            _command = command;
            _reader = reader;
        }

        public bool MoveNext() { return _reader.Read(); }

        public string GetString( int column ) { return _reader.IsDBNull( column ) ? null : Convert.ToString( _reader.GetValue( column ) ); }

        public void Dispose()
        {
            _reader.Dispose();
            _command.Dispose();
        }
    }
}
