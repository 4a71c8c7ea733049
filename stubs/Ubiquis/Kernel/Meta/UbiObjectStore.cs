// Stand-in for the Ubiquis framework's persistence: the objects of a main manager kept in the SQLite database that its
// SQL dialect names (identity map, tables built from the models, schema version and patches, buffered changes flushed
// in one database transaction after validation; a change made outside a transaction scope is written at once).
// One lock, the store itself, guards its objects, its log and its connection: remoting agents and worker threads share it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Mono.Data.Sqlite;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Sql;
using Factory = Ubiquis.Kernel.Meta.UbiBaseObject.Factory;

namespace Ubiquis.Kernel.Meta
{
    sealed class UbiObjectStore
    {
        enum ChangeKind { Created, Modified, Deleted }

        sealed class Change
        {
            public ChangeKind Kind;
            public UbiBaseObject Object;
            public UbiProperty Property;
            public object OldValue;
            public bool HadValue;
            public UbiTransactionScope Scope;
        }

        readonly SbfBaseMainManager _mainManager;
        readonly UbiSqlDialect _dialect;
        readonly HashSet<Factory> _ready = new HashSet<Factory>();
        readonly Dictionary<Factory, Dictionary<Guid, UbiBaseObject>> _objects = new Dictionary<Factory, Dictionary<Guid, UbiBaseObject>>();
        readonly List<Change> _log = new List<Change>();
        SqliteConnection _connection;

        internal UbiObjectStore( SbfBaseMainManager mainManager, UbiSqlDialect dialect )
        {
            _mainManager = mainManager;
            _dialect = dialect;
        }

        internal SbfBaseMainManager MainManager => _mainManager;

        internal static UbiObjectStore Of( UbiMainManager mainManager )
        {
            return mainManager is SbfBaseMainManager mm && mm.Layer != UbiBaseObject.LayerEnum.Proxy ? mm.Store : null;
        }

        #region database

        SqliteConnection Connection
        {
            get
            {
                if( _connection == null )
                {
                    var path = _dialect.DataSourcePath;
                    Directory.CreateDirectory( Path.GetDirectoryName( path ) );
                    var connection = new SqliteConnection( "Data Source=" + path + ";Version=3;" );
                    connection.Open();
                    _connection = connection;
                    _upgradeSchema();
                }
                return _connection;
            }
        }

        SqliteCommand _command( string sql, IList<object> parameters = null )
        {
            var command = new SqliteCommand( sql, Connection );
            if( parameters != null )
                for( var i = 0; i < parameters.Count; i++ )
                    command.Parameters.AddWithValue( "@p" + i, parameters[i] ?? DBNull.Value );
            return command;
        }

        void _execute( string sql, IList<object> parameters = null )
        {
            using( var command = _command( sql, parameters ) )
                command.ExecuteNonQuery();
        }

        bool _tableExists( string table )
        {
            using( var command = _command( "SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @p0", new object[] { table } ) )
                return Convert.ToInt64( command.ExecuteScalar() ) > 0;
        }

        /// <summary>A new database takes the world's version; an older stored one gets the models' patches first.</summary>
        void _upgradeSchema()
        {
            var world = _mainManager.World;
            _execute( "CREATE TABLE IF NOT EXISTS [UbiSchemaInfo] ([World] TEXT PRIMARY KEY, [Version] INTEGER)" );
            int? stored;
            using( var command = _command( "SELECT [Version] FROM [UbiSchemaInfo] WHERE [World] = @p0", new object[] { world.Name } ) )
            {
                var value = command.ExecuteScalar();
                stored = value == null || value is DBNull ? (int?)null : Convert.ToInt32( value );
            }
            var existing = world.Factories.Where( f => !f.IsManager && !f.IsRoot && _tableExists( f.TableName ) ).ToList();
            if( stored == null && existing.Count == 0 )
                stored = world.BizlogMetaModelVersion;
            if( stored < world.BizlogMetaModelVersion )
            {
                var info = new UbiInformation( stored ?? 0 );
                var cnx = new UbiSqlConnection( Connection, _dialect );
                foreach( var factory in existing )
                {
                    _ensureTable( factory );
                    var commands = new List<string>();
                    factory.Patch( info, cnx, commands );
                    foreach( var sql in commands )
                        _execute( sql );
                }
            }
            _execute( "INSERT OR REPLACE INTO [UbiSchemaInfo] ([World], [Version]) VALUES (@p0, @p1)", new object[] { world.Name, Math.Max( stored ?? 0, world.BizlogMetaModelVersion ) } );
        }

        static IEnumerable<UbiProperty> _columns( Factory factory ) { return factory.Properties.Where( p => p.IsStored ); }

        void _ensureTable( Factory factory )
        {
            if( _ready.Contains( factory ) )
                return;
            var key = factory.PrimaryKey.Properties[0];
            var columns = _columns( factory ).Select( p => "[" + p.Column + "] " + p.Domain.SqlType + ( p == key ? " PRIMARY KEY" : "" ) );
            _execute( "CREATE TABLE IF NOT EXISTS [" + factory.TableName + "] (" + string.Join( ", ", columns ) + ")" );
            var present = new HashSet<string>( StringComparer.OrdinalIgnoreCase );
            using( var command = _command( "PRAGMA table_info([" + factory.TableName + "])" ) )
            using( var reader = command.ExecuteReader() )
                while( reader.Read() )
                    present.Add( reader.GetString( 1 ) );
            foreach( var p in _columns( factory ).Where( p => !present.Contains( p.Column ) ) )
                _execute( "ALTER TABLE [" + factory.TableName + "] ADD COLUMN [" + p.Column + "] " + p.Domain.SqlType );
            foreach( var index in factory.Indexes.Where( i => i != factory.PrimaryKey && i.Properties.All( p => p.IsStored ) ) )
                _execute( "CREATE INDEX IF NOT EXISTS [" + factory.TableName + "_" + index.Name + "] ON [" + factory.TableName + "] ("
                          + string.Join( ", ", index.Properties.Select( p => "[" + p.Column + "]" ) ) + ")" );
            _ready.Add( factory );
        }

        #endregion

        #region reading

        Dictionary<Guid, UbiBaseObject> _map( Factory factory )
        {
            if( !_objects.TryGetValue( factory, out var map ) )
                _objects[factory] = map = new Dictionary<Guid, UbiBaseObject>();
            return map;
        }

        UbiBaseObject _materialize( Factory factory, SqliteDataReader reader )
        {
            var key = factory.PrimaryKey.Properties[0];
            var id = (Guid)key.Domain.FromDb( reader[key.Column] );
            var map = _map( factory );
            if( map.TryGetValue( id, out var known ) )
                return known;
            var instance = factory.NewInstance( _mainManager );
            foreach( var p in _columns( factory ) )
                instance.Values[p] = p.Domain.FromDb( reader[p.Column] );
            instance.Store = this;
            map[id] = instance;
            return instance;
        }

        static bool _sameValue( UbiProperty p, object a, object b ) { return Equals( p.Domain.ToDb( a ), p.Domain.ToDb( b ) ); }

        /// <summary>The live objects whose index properties hold the values (all of them when values is null).</summary>
        [MethodImpl( MethodImplOptions.Synchronized )]
        internal List<UbiBaseObject> Find( Factory factory, UbiIndex index, object[] values )
        {
            _ensureTable( factory );
            var sql = "SELECT * FROM [" + factory.TableName + "]";
            var parameters = new List<object>();
            if( values != null )
            {
                var conditions = index.Properties.Take( values.Length ).Select( ( p, i ) =>
                {
                    var v = p.Domain.ToDb( values[i] );
                    if( v == null )
                        return "[" + p.Column + "] IS NULL";
                    parameters.Add( v );
                    return "[" + p.Column + "] = @p" + ( parameters.Count - 1 );
                } ).ToList();
                sql += " WHERE " + string.Join( " AND ", conditions );
            }
            var found = new List<UbiBaseObject>();
            using( var command = _command( sql, parameters ) )
            using( var reader = command.ExecuteReader() )
                while( reader.Read() )
                    found.Add( _materialize( factory, reader ) );
            found.AddRange( _log.Where( c => c.Kind == ChangeKind.Created && c.Object.GetFactory() == factory && c.Object.Store == this ).Select( c => c.Object ).Except( found ) );
            return found.Where( o => !o.IsDeleted && ( values == null || index.Properties.Take( values.Length ).Select( ( p, i ) => _sameValue( p, o.GetPropertyValue( p ), values[i] ) ).All( ok => ok ) ) ).ToList();
        }

        /// <summary>The objects of a model that meet a filter, distinct on some properties, sorted.</summary>
        [MethodImpl( MethodImplOptions.Synchronized )]
        internal List<UbiBaseObject> Query( Factory factory, string suchThat, string distinctOn, string sortedBy )
        {
            IEnumerable<object> objects = Find( factory, null, null );
            if( !string.IsNullOrWhiteSpace( suchThat ) )
            {
                var filter = UbiFilter.Parse( suchThat );
                objects = objects.Where( o => UbiFilter.IsTrue( filter.Evaluate( o ) ) );
            }
            if( !string.IsNullOrWhiteSpace( distinctOn ) )
            {
                var keys = distinctOn.Split( ',' ).Select( k => UbiFilter.Parse( k.Trim() ) ).ToList();
                objects = objects.GroupBy( o => string.Join( "\u0001", keys.Select( k => k.Evaluate( o ) ) ) ).Select( g => g.First() );
            }
            if( !string.IsNullOrWhiteSpace( sortedBy ) )
                objects = UbiFilter.Sort( objects, sortedBy );
            return objects.Cast<UbiBaseObject>().ToList();
        }

        #endregion

        #region changes

        /// <summary>Logs a change in the scope open on this thread, or writes it at once when there is none.</summary>
        void _record( Change change )
        {
            change.Scope = UbiTransactionScope.Current( this );
            _log.Add( change );
            var errors = new UbiErrorContainer();
            if( change.Scope == null && !Commit( null, errors ) )
                throw new UbiException( string.Join( "\n", errors.Errors.Select( e => e.Message ) ) );
        }

        [MethodImpl( MethodImplOptions.Synchronized )]
        internal void Attach( UbiBaseObject instance )
        {
            instance.Store = this;
            _map( instance.GetFactory() )[instance.Id] = instance;
            _record( new Change { Kind = ChangeKind.Created, Object = instance } );
        }

        [MethodImpl( MethodImplOptions.Synchronized )]
        internal void RecordChange( UbiBaseObject instance, UbiProperty property, object oldValue )
        {
            _record( new Change { Kind = ChangeKind.Modified, Object = instance, Property = property, OldValue = oldValue } );
        }

        [MethodImpl( MethodImplOptions.Synchronized )]
        internal void Delete( UbiBaseObject instance )
        {
            if( instance.IsDeleted )
                return;
            instance.IsDeleted = true;
            _record( new Change { Kind = ChangeKind.Deleted, Object = instance } );
            // The objects an object holds in its collections (its services, their options, a session's entries...) go with it.
            foreach( var p in instance.GetFactory().Properties.Where( p => p.Path != null && p.Domain is UbiCollectionDomain ) )
                foreach( var child in ( (IEnumerable)instance.GetPropertyValue( p ) ).Cast<UbiBaseObject>().ToList() )
                    Delete( child );
        }

        /// <summary>Undoes the changes logged in a scope (outside any scope when null), newest first.</summary>
        [MethodImpl( MethodImplOptions.Synchronized )]
        internal void Revert( UbiTransactionScope scope )
        {
            for( var i = _log.Count - 1; i >= 0; i-- )
            {
                var change = _log[i];
                if( change.Scope != scope )
                    continue;
                switch( change.Kind )
                {
                    case ChangeKind.Created:
                        _map( change.Object.GetFactory() ).Remove( change.Object.Id );
                        change.Object.Store = null;
                        break;
                    case ChangeKind.Modified:
                        change.Object.Values[change.Property] = change.OldValue;
                        break;
                    default:
                        change.Object.IsDeleted = false;
                        break;
                }
            }
            _log.RemoveAll( c => c.Scope == scope );
        }

        void _validate( UbiBaseObject instance, UbiErrorContainer errors )
        {
            var factory = instance.GetFactory();
            foreach( var p in _columns( factory ) )
            {
                var value = instance.GetPropertyValue( p );
                if( ( p.PropertyFlags & UbiProperty.Flags.NOT_NULL ) != 0 && value == null )
                    errors.Add( new UbiError( p.Name, factory.Name + "." + p.Name + " is mandatory" ) );
                var message = p.Domain.Check( value );
                if( message != null )
                    errors.Add( new UbiError( p.Name, factory.Name + "." + p.Name + " is " + message ) );
            }
            foreach( var index in factory.Indexes.Where( i => i.IsUnique && i.Properties.All( p => p.IsStored ) ) )
            {
                var values = index.Properties.Select( p => instance.GetPropertyValue( p ) ).ToArray();
                if( Find( factory, index, values ).Any( o => o.Id != instance.Id ) )
                    errors.Add( new UbiError( index.Properties[0].Name, factory.Name + ": another object has the same " + string.Join( ", ", index.Properties.Select( p => p.Name ) )
                                                                      + " (" + string.Join( ", ", values ) + ")" ) );
            }
        }

        /// <summary>Checks and writes the pending changes of a scope (outside any scope when null) in one database transaction;
        /// on any error all of them are undone.</summary>
        [MethodImpl( MethodImplOptions.Synchronized )]
        internal bool Commit( UbiTransactionScope scope, UbiErrorContainer errors )
        {
            var changes = _log.Where( c => c.Scope == scope ).ToList();
            var created = changes.Where( c => c.Kind == ChangeKind.Created ).Select( c => c.Object ).Distinct().ToList();
            var deleted = changes.Where( c => c.Kind == ChangeKind.Deleted ).Select( c => c.Object ).Distinct().Where( o => !created.Contains( o ) ).ToList();
            var modified = changes.Where( c => c.Kind == ChangeKind.Modified ).Select( c => c.Object ).Distinct().Where( o => !created.Contains( o ) && !o.IsDeleted ).ToList();
            created.RemoveAll( o => o.IsDeleted );
            // The system timestamps are set first: a model may declare them mandatory.
            var now = new DateTime.UbiTimestamp();
            foreach( var instance in created.Concat( modified ).Where( o => o.GetFactory().SupportsSystemTimestamps ) )
            {
                var factory = instance.GetFactory();
                if( factory.CreationStampProperty != null && !instance.Values.ContainsKey( factory.CreationStampProperty ) )
                    instance.Values[factory.CreationStampProperty] = now;
                if( factory.ModificationStampProperty != null )
                    instance.Values[factory.ModificationStampProperty] = now;
            }
            var before = errors.ErrorCount;
            foreach( var instance in created.Concat( modified ) )
                _validate( instance, errors );
            if( errors.ErrorCount > before )
            {
                Revert( scope );
                return false;
            }
            using( var transaction = Connection.BeginTransaction() )
            {
                try
                {
                    foreach( var instance in created )
                    {
                        var factory = instance.GetFactory();
                        _ensureTable( factory );
                        var columns = _columns( factory ).ToList();
                        _execute( "INSERT INTO [" + factory.TableName + "] (" + string.Join( ", ", columns.Select( p => "[" + p.Column + "]" ) ) + ") VALUES ("
                                  + string.Join( ", ", columns.Select( ( p, i ) => "@p" + i ) ) + ")",
                                  columns.Select( p => p.Domain.ToDb( instance.GetPropertyValue( p ) ) ).ToList() );
                    }
                    foreach( var instance in modified )
                    {
                        var factory = instance.GetFactory();
                        _ensureTable( factory );
                        // Only the columns this scope changed: another scope's pending changes of the object stay its own.
                        var columns = _columns( factory ).Where( p => p == factory.ModificationStampProperty
                                                                      || changes.Any( c => c.Object == instance && c.Property == p ) ).ToList();
                        if( columns.Count == 0 )
                            continue;
                        var parameters = columns.Select( p => p.Domain.ToDb( instance.GetPropertyValue( p ) ) ).ToList();
                        parameters.Add( instance.Id.ToString( "D" ) );
                        _execute( "UPDATE [" + factory.TableName + "] SET " + string.Join( ", ", columns.Select( ( p, i ) => "[" + p.Column + "] = @p" + i ) )
                                  + " WHERE [" + factory.PrimaryKey.Properties[0].Column + "] = @p" + columns.Count, parameters );
                    }
                    foreach( var instance in deleted )
                    {
                        var factory = instance.GetFactory();
                        _ensureTable( factory );
                        _execute( "DELETE FROM [" + factory.TableName + "] WHERE [" + factory.PrimaryKey.Properties[0].Column + "] = @p0", new object[] { instance.Id.ToString( "D" ) } );
                    }
                    transaction.Commit();
                }
                catch( Exception e )
                {
                    transaction.Rollback();
                    errors.Add( new UbiError( null, UbiException.GetFullMessage( e ) ) );
                    Revert( scope );
                    return false;
                }
            }
            foreach( var instance in deleted )
            {
                _map( instance.GetFactory() ).Remove( instance.Id );
                instance.DeletedFrom = this;
                instance.Store = null;
            }
            _log.RemoveAll( c => c.Scope == scope );
            return true;
        }

        /// <summary>Forgets the unchanged objects read so far; they are read again on next use.</summary>
        [MethodImpl( MethodImplOptions.Synchronized )]
        internal void Release()
        {
            var pending = new HashSet<UbiBaseObject>( _log.Select( c => c.Object ) );
            foreach( var map in _objects.Values )
                foreach( var id in map.Where( e => !pending.Contains( e.Value ) ).Select( e => e.Key ).ToList() )
                    map.Remove( id );
        }

        #endregion
    }
}
