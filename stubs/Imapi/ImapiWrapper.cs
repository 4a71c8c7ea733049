// Stand-in for vbAccelerator's wrapper of the Windows CD/DVD recording API (IMAPI): it lists one recorder, whose disc
// is a folder (the "VirtualRecorder.Folder" application setting, else "VirtualRecorder" in the user's application data).
// A Joliet image is built from the files and folders added to its root storage; recording writes them into that
// folder, raising the progress events a recorder raises (a simulated recording writes nothing).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.IO;

namespace vbAccelerator.Components.ImapiWrapper
{
    [Flags]
    public enum MEDIA_FLAGS
    {
        blank = 0x1,
        rw = 0x2,
        writable = 0x4,
        unrecognizedformat = 0x8
    }

    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs( int completed, int total ) { Completed = completed; Total = total; }
        public int Completed { get; }
        public int Total { get; }
    }

    public class EstimatedTimeOperationEventArgs : EventArgs
    {
        public EstimatedTimeOperationEventArgs( int seconds ) { EstimatedSeconds = seconds; }
        public int EstimatedSeconds { get; }
    }

    public class CompletionStatusEventArgs : EventArgs
    {
        public CompletionStatusEventArgs( int status ) { Status = status; }
        /// <summary>0 when the operation succeeded.</summary>
        public int Status { get; }
    }

    public class QueryCancelEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public delegate void ProgressEventHandler( object sender, ProgressEventArgs args );
    public delegate void EstimatedTimeOperationEventHandler( object sender, EstimatedTimeOperationEventArgs args );
    public delegate void CompletionStatusEventHandler( object sender, CompletionStatusEventArgs args );
    public delegate void QueryCancelEventHandler( object sender, QueryCancelEventArgs args );

    /// <summary>A property of a recorder (its maximum write speed).</summary>
    public class Property
    {
        internal Property( string name, object value ) { Name = name; Value = value; }
        public string Name { get; }
        public object Value { get; }
    }

    /// <summary>What the recorder reads of the disc in it.</summary>
    public class MediaDetails
    {
        public bool MediaPresent { get; internal set; }
        public MEDIA_FLAGS MediaFlags { get; internal set; }
        public int FreeBlocks { get; internal set; }
        public byte Sessions { get; internal set; }
    }

    /// <summary>The recorder; its disc is the folder of the setting.</summary>
    public class DiscRecorder
    {
        const int BlockSize = 2048, DiscBlocks = 359846;
        bool _open;

        internal DiscRecorder()
        {
            Folder = ConfigurationManager.AppSettings["VirtualRecorder.Folder"];
            if( string.IsNullOrEmpty( Folder ) )
                Folder = Path.Combine( Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData ), "VirtualRecorder" );
        }

        internal string Folder { get; }

        /// <summary>The root of the disc, as a path ending with a separator.</summary>
        public string DriveLetter => Folder + Path.DirectorySeparatorChar;

        public string PnPID => "Graveur virtuel";

        public IEnumerable Properties => new[] { new Property( "MaxWriteSpeed", 48 ) };

        public void OpenExclusive() { _open = true; }

        public void CloseExclusive() { _open = false; }

        public void Eject() { _exclusive(); }

        /// <summary>A writable disc: blank while the folder holds nothing, with the room a 700 MB disc has left.</summary>
        public MediaDetails GetMediaDetails()
        {
            _exclusive();
            Directory.CreateDirectory( Folder );
            long used = 0;
            foreach( var file in new DirectoryInfo( Folder ).GetFiles( "*", SearchOption.AllDirectories ) )
                used += ( file.Length + BlockSize - 1 ) / BlockSize;
            bool blank = used == 0;
            return new MediaDetails
            {
                MediaPresent = true, MediaFlags = MEDIA_FLAGS.writable | ( blank ? MEDIA_FLAGS.blank : 0 ),
                FreeBlocks = (int)Math.Max( 0, DiscBlocks - used ), Sessions = (byte)( blank ? 0 : 1 )
            };
        }

        void _exclusive()
        {
            if( !_open )
                throw new InvalidOperationException( "Le graveur n'est pas ouvert en accès exclusif." );
        }
    }

    public class DiscRecorders : IEnumerable
    {
        readonly List<DiscRecorder> _recorders = new List<DiscRecorder> { new DiscRecorder() };

        public int Count => _recorders.Count;

        public DiscRecorder this[int index] => _recorders[index];

        public DiscRecorder ActiveDiscRecorder { get; set; }

        public IEnumerator GetEnumerator() { return _recorders.GetEnumerator(); }
    }

    /// <summary>A folder of the Joliet image: the files staged in it, with the name each has on the disc.</summary>
    public class JolietDiscMasterStorage
    {
        internal readonly List<KeyValuePair<string, string>> Files = new List<KeyValuePair<string, string>>();
        internal readonly List<JolietDiscMasterStorage> Folders = new List<JolietDiscMasterStorage>();

        internal JolietDiscMasterStorage( string name ) { FolderName = name; }

        public string FolderName { get; }

        public JolietDiscMasterStorage CreateSubFolder( string name )
        {
            var folder = new JolietDiscMasterStorage( name );
            Folders.Add( folder );
            return folder;
        }

        /// <summary>Stages a file; its content is read when the image is added.</summary>
        public void AddFile( string fileName, string nameOnDisc )
        {
            Files.Add( new KeyValuePair<string, string>( fileName, nameOnDisc ) );
        }
    }

    /// <summary>The Joliet (long names) image of a recording.</summary>
    public class JolietDiscMaster : IDisposable
    {
        readonly DiscMaster _master;

        internal JolietDiscMaster( DiscMaster master ) { _master = master; }

        public JolietDiscMasterStorage RootStorage { get; } = new JolietDiscMasterStorage( "" );

        /// <summary>Adds the staged files to the image to record: each is read now, so a missing one fails here.</summary>
        public void AddData( bool overwrite )
        {
            var files = new List<KeyValuePair<string, byte[]>>();
            _read( RootStorage, "", files );
            int done = 0;
            foreach( var file in files )
            {
                _master.Image.Add( file );
                _master.OnAddProgress( ++done, files.Count );
            }
        }

        static void _read( JolietDiscMasterStorage storage, string path, List<KeyValuePair<string, byte[]>> files )
        {
            foreach( var file in storage.Files )
                files.Add( new KeyValuePair<string, byte[]>( Path.Combine( path, file.Value ), File.ReadAllBytes( file.Key ) ) );
            foreach( var folder in storage.Folders )
                _read( folder, Path.Combine( path, folder.FolderName ), files );
        }

        public void Dispose() {}
    }

    /// <summary>The recording session: its recorders, the image to record and the events of a recording.</summary>
    public class DiscMaster : IDisposable
    {
        internal readonly List<KeyValuePair<string, byte[]>> Image = new List<KeyValuePair<string, byte[]>>();

        public event ProgressEventHandler AddProgress;
        public event ProgressEventHandler BlockProgress;
        public event ProgressEventHandler TrackProgress;
        public event CompletionStatusEventHandler BurnComplete;
        public event CompletionStatusEventHandler EraseComplete;
        public event EstimatedTimeOperationEventHandler ClosingDisc;
        public event EstimatedTimeOperationEventHandler PreparingBurn;
        public event QueryCancelEventHandler QueryCancel;
        public event EventHandler PnPActivity;

        public DiscRecorders DiscRecorders { get; } = new DiscRecorders();

        public JolietDiscMaster JolietDiscMaster()
        {
            return new JolietDiscMaster( this );
        }

        internal void OnAddProgress( int completed, int total )
        {
            AddProgress?.Invoke( this, new ProgressEventArgs( completed, total ) );
        }

        /// <summary>
        /// Writes the image on the active recorder's disc (nothing when simulating), block by block; a QueryCancel
        /// handler that cancels stops the recording with an exception.
        /// </summary>
        public void RecordDisc( bool simulate, bool ejectAfterBurn )
        {
            var recorder = DiscRecorders.ActiveDiscRecorder ?? throw new InvalidOperationException( "Aucun graveur actif." );
            PreparingBurn?.Invoke( this, new EstimatedTimeOperationEventArgs( Image.Count ) );
            int total = Image.Count, done = 0;
            foreach( var file in Image )
            {
                var query = new QueryCancelEventArgs();
                QueryCancel?.Invoke( this, query );
                if( query.Cancel )
                {
                    BurnComplete?.Invoke( this, new CompletionStatusEventArgs( 1 ) );
                    throw new OperationCanceledException( "Gravure annulée." );
                }
                if( !simulate )
                {
                    var target = Path.Combine( recorder.Folder, file.Key );
                    Directory.CreateDirectory( Path.GetDirectoryName( target ) );
                    File.WriteAllBytes( target, file.Value );
                }
                BlockProgress?.Invoke( this, new ProgressEventArgs( ++done, total ) );
                TrackProgress?.Invoke( this, new ProgressEventArgs( done, total ) );
            }
            ClosingDisc?.Invoke( this, new EstimatedTimeOperationEventArgs( 1 ) );
            BurnComplete?.Invoke( this, new CompletionStatusEventArgs( 0 ) );
        }

        public void Dispose() {}
    }
}
