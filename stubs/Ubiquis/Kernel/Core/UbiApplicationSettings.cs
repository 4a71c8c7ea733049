// Stand-in for the Ubiquis framework's settings store: named values kept in the file settings.xml of a folder.
using System.Globalization;
using System.IO;
using System.Xml;

namespace Ubiquis.Kernel.Core
{
    public class UbiApplicationSettings
    {
        readonly string _path;
        readonly XmlDocument _document = new XmlDocument();

        public UbiApplicationSettings( string folder )
        {
            _path = Path.Combine( folder, "settings.xml" );
            if( File.Exists( _path ) )
                _document.Load( _path );
            else
                _document.AppendChild( _document.CreateElement( "settings" ) );
        }

        XmlElement _find( string key )
        {
            foreach( XmlElement e in _document.DocumentElement.ChildNodes )
                if( e.GetAttribute( "name" ) == key )
                    return e;
            return null;
        }

        public string GetStringValue( string key, string defaultValue )
        {
            var e = _find( key );
            return e == null ? defaultValue : e.GetAttribute( "value" );
        }

        public void SetStringValue( string key, string value )
        {
            lock( _document )
            {
                var e = _find( key );
                if( e == null )
                {
                    e = _document.CreateElement( "setting" );
                    e.SetAttribute( "name", key );
                    _document.DocumentElement.AppendChild( e );
                }
                e.SetAttribute( "value", value ?? "" );
                Directory.CreateDirectory( Path.GetDirectoryName( _path ) );
                _document.Save( _path );
            }
        }

        public int GetIntValue( string key, int defaultValue )
        {
            return int.TryParse( GetStringValue( key, null ), NumberStyles.Integer, CultureInfo.InvariantCulture, out var v ) ? v : defaultValue;
        }

        public void SetIntValue( string key, int value ) { SetStringValue( key, value.ToString( CultureInfo.InvariantCulture ) ); }

        public bool GetBooleanValue( string key, bool defaultValue )
        {
            return bool.TryParse( GetStringValue( key, null ), out var v ) ? v : defaultValue;
        }

        public void SetBooleanValue( string key, bool value ) { SetStringValue( key, value ? "true" : "false" ); }
    }
}
