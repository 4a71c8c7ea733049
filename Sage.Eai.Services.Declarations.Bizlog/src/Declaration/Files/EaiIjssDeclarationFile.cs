/*
 * Defines the IJSS message declaration file type. Its overrides fix the values the base class uses
 * to build and send the file: the root and sub node names, the version attribute, the stylesheet,
 * the transform and the service type. CreateFile lets the base write the file first, then reads it
 * back into an IjssMessage rooted at ParentDirectory. Sending posts the document through the
 * portal service and turns a missing status into an exception.
 */
using System.Xml;
using Components.Declaratif.Dsij.SehHelper;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Kernel;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    public class EaiIjssDeclarationFile : EaiDeclarationFile
    {
        #region Overriden methods Helpers

        /// <summary>
        /// Returns false whatever the document holds.
        /// </summary>
        protected override bool CheckDocument(XmlDocument doc)
        {
            return false;
        }

        #endregion Overriden methods Helpers

        /// <summary>
        /// Posts the document as an XmlNode through PostIjssMessage. A null status becomes a
        /// UbiException whose message is the product name, " : " and the missing-response string,
        /// so callers get either a status or an exception.
        /// </summary>
        public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
        {
            DeclarationStatusInfo declarationStatusInfo =
                service.PostIjssMessage(ediDeclarationInfo, (XmlNode) postedDocument);

            if (declarationStatusInfo == null)
            {
                throw new UbiException(
                    EaiCacheContainer.MainManager.SharedManager.GetProductName() +
                    " : " +
                    EdiDeclarationBaseStrings.PostIjssDeclarationResponseMissing);
            }
            return declarationStatusInfo;
        }

        protected override void CreateFile(string body)
        {
            // The base write runs first, and the reader is opened only after it.
            base.CreateFile(body);

            XmlReader xmlReader = null;
            try
            {
                var ijssMessage = new IjssMessage(ParentDirectory);
                xmlReader = GetXmlDocumentReader();
                ijssMessage.ReadFromEdiXml(xmlReader);
            }
            finally
            {
                // The reader is closed even when the IjssMessage constructor or ReadFromEdiXml
                // throws. The null check covers a throw that happens before the reader is
                // assigned.
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
            }
        }

        #region Overriden method Lifecycle

        #region Overriden methods Helpers

        protected override void CreateRootNodeAttribute(XmlWriter writer)
        {
            writer.WriteAttributeString("version", "1");
        }

        #endregion Overriden methods Helpers

        #region Overriden methods Properties

        protected override string RootNodeName
        {
            get { return "EDIIJSSSAGE"; }
        }

        protected override string SubNodeName
        {
            get { return "IJSSV08R01"; }
        }

        public override bool HasSubDirectory
        {
            // True here, while the inscription file type returns false.
            get { return true; }
        }

        public override EaiXslTransformTransformTypeEnum XslType
        {
            get { return EaiXslTransformTransformTypeEnum.ijss_via_bv_individu_sage2; }
        }

        public override ServiceTypeEnum ServiceType
        {
            get { return ServiceTypeEnum.IjssSend; }
        }

        public override string TypeDisplayName
        {
            get { return EdiDeclarationBaseStrings.DeclarationIjss; }
        }

        public override string StyleSheetFileName
        {
            get { return "IjssStyleSheet.xsl"; }
        }

        #endregion Overriden methods Properties

        #endregion Overriden method Lifecycle
    }
}
