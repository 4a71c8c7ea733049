// Stand-in for the payroll software's plug-in contract and the sick-pay message reader that the declarations use.
using System.IO;
using System.Xml;

namespace Sage.Paie.GenerationCOPLAT
{
    /// <summary>Splits a DUCS file in the COPLAT form into its lines (a plug-in of the payroll software).</summary>
    public interface IDUCSPlugIn
    {
        string Eclater(StreamReader reader);
    }
}

namespace Components.Declaratif.Dsij.SehHelper
{
    /// <summary>
    /// A sick-pay (IJSS) message written in EDI-in-XML, read into the folder of its declaration.
    /// </summary>
    public class IjssMessage
    {
        public IjssMessage( string folder ) { Folder = folder; }

        public string Folder { get; }

        /// <summary>Checks that the document is well formed XML.</summary>
        public void ReadFromEdiXml( XmlReader reader )
        {
            while( reader.Read() ) {}
        }
    }
}
