/*
 * Writes a declaration file by passing a text body to the inherited WriteDocument, and adds a root
 * attribute named version with the value 1. CheckDocument returns false for any document. The
 * transform type, service type, flux, display name and style sheet accessors throw an UbiException
 * built from _type, so callers must not read them for this class.
 */
using System.IO;
using System.Xml;

using Eai.Shell.Model.Shared;
using Eai.Shell.Kernel;

using Sage.Edi.Declarations.Data.Common;

using Ubiquis.Kernel.Core;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    public class EaiTdsDeclarationFile : EaiDeclarationFile
    {
        #region Protected Methods...

        /// <summary>
        /// The body is read through a StringReader, which is closed after WriteDocument returns.
        /// </summary>
        protected override void CreateFile(string body)
        {
            var reader = new StringReader(body);
            WriteDocument(reader);
            reader.Close();
        }

        protected override bool CheckDocument(XmlDocument doc)
        {
            // Every document fails this check, whatever it contains.
            return false;
        }

        protected override void CreateRootNodeAttribute(XmlWriter writer)
        {
            writer.WriteAttributeString("version", "1");
        }

        #endregion
        #region Protected Properties...

        /// <summary>
        /// Both node names are null for this file type.
        /// </summary>
        protected override string RootNodeName => null;
        protected override string SubNodeName => null;

        #endregion
        #region Public Properties...

        public override bool HasSubDirectory => false;

        /// <summary>
        /// These five accessors throw when read and never return a value.
        /// </summary>
        public override EaiXslTransformTransformTypeEnum XslType =>
            throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type));

        public override ServiceTypeEnum ServiceType =>
            throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type));

        public override TypeFlux TypeFlux =>
            throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type));

        public override string TypeDisplayName => 
            throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type));

        public override string StyleSheetFileName => 
            throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type));

        #endregion
    }
}
