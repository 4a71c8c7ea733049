/*
 * Bundles a declaration type, its declaration info, an XML document and a serial number into one
 * object whose properties are all settable.
 */
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Model.EdiPortal;
using System.Xml;

namespace Eai.Services.Declarations.Bizlog.Declaration
{
    public class EdiAzureDeclarationInfo
    {
        public EdiDeclarationDeclarationTypeEnum TypeDeclaration { get; set; }
        public DeclarationInfo DeclarationInfo { get; set; }
        public XmlDocument Document { get; set; }
        public string SerialNumber { get; set; }
    }
}
