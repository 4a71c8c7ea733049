// Stand-in for the Ubiquis framework's XML helpers: the source position of a node, where its document kept one.
using System.Xml;

namespace Ubiquis.Kernel.Xml
{
    public static class UbiXml
    {
        public static int GetLineNumber( XmlNode node ) { return node is IXmlLineInfo li && li.HasLineInfo() ? li.LineNumber : -1; }

        public static int GetCharNumber( XmlNode node ) { return node is IXmlLineInfo li && li.HasLineInfo() ? li.LinePosition : -1; }
    }
}
