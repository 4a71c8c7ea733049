// Stand-in for the Ubiquis framework's serializable objects: plain objects whose public properties are saved to and
// read from an XML document.
using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace Ubiquis.Kernel.Meta
{
    [Serializable]
    public abstract class UbiSerializableObject
    {
        [NonSerialized] readonly Factory _factory;

        protected UbiSerializableObject( Factory factory, object parent, UbiMainManager mainManager )
        {
            _factory = factory;
            Parent = parent;
        }

        public object Parent { get; }

        static PropertyInfo[] _properties( Type type )
        {
            return Array.FindAll( type.GetProperties( BindingFlags.Public | BindingFlags.Instance ), p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 );
        }

        /// <summary>One element per public read-write property (none for a null value), under an element named after the type.</summary>
        public XmlDocument ToXmlDocument()
        {
            var document = new XmlDocument();
            var root = document.AppendChild( document.CreateElement( _factory?.Name ?? GetType().Name ) );
            foreach( var p in _properties( GetType() ) )
            {
                var value = p.GetValue( this, null );
                if( value != null )
                    root.AppendChild( document.CreateElement( p.Name ) ).InnerText = TypeDescriptor.GetConverter( p.PropertyType ).ConvertToInvariantString( value );
            }
            return document;
        }

        [Serializable]
        public abstract class Factory
        {
            protected Factory( string name, Type type )
            {
                Name = name;
                ObjectType = type;
            }

            public string Name { get; }
            public Type ObjectType { get; }

            public abstract UbiSerializableObject CreateObject( object parent );

            /// <summary>A new object with the properties that the document's elements name.</summary>
            public UbiSerializableObject CreateFromXmlDocument( UbiBaseWorld world, XmlDocument document )
            {
                var instance = CreateObject( null );
                var properties = _properties( instance.GetType() );
                foreach( XmlNode node in document.DocumentElement.ChildNodes )
                {
                    var p = Array.Find( properties, q => q.Name == node.Name );
                    if( p != null && node is XmlElement )
                        p.SetValue( instance, TypeDescriptor.GetConverter( p.PropertyType ).ConvertFromInvariantString( node.InnerText ), null );
                }
                return instance;
            }
        }
    }
}
