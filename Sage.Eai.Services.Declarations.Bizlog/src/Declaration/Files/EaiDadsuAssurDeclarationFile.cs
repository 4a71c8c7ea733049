/*
 * Describes a DADSU_ASSUR declaration file for the base EaiDeclarationFile, supplying its root and
 * sub node names, XSL transform, service type, flux type, display name and stylesheet.
 * CheckDocument reuses the base validation and adds test-mode detection on the DADSU_ASSUR node
 * text. The node names set here are what the XPath in CheckDocument is built from.
 */
namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    using System;
    using System.Xml;
    using Eai.Services.Declarations.Bizlog.Main;
    using Eai.Shell.Bizlog.Main;
    using Eai.Shell.Kernel;
    using Eai.Shell.Model.EdiPortal;
    using Eai.Shell.Model.Shared;
    using Eai.Shell.Plugins;
    using Ubiquis.Kernel.Core;

    /// <summary>
    /// Dads assur declaration file.
    /// </summary>
    public class EaiDadsuAssurDeclarationFile : EaiDeclarationFile
    {
        public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
        {
            // The response stays null and is never assigned from the service, so this method
            // always throws.
            DeclarationStatusInfo response = null;
            if (response == null)
            {
                // The message joins the product name and the localized missing-response text with
                // " : ".
                throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostDadsu_AssurDeclarationResponseMissing.ToString());
            }

            return response;
        }

        protected override bool CheckDocument(XmlDocument doc)
        {
            // The base result is returned unchanged whenever the node is absent or not in test
            // mode.
            bool correct = base.CheckDocument(doc);

            // This mirrors the DADS check but reads the DADSU_ASSUR node. A '01' mode marks the
            // declaration as a test and overrides a failed base check.
            XmlNode node_DADS = doc.SelectSingleNode(RootNodeName + "/DONNEES/DADSU_ASSUR");
            // The marker can appear anywhere in the node text: for example S10.G01.00.010,'01'
            // matches, while S10.G01.00.010,'02' does not.
            if ((node_DADS != null) && (node_DADS.InnerText.IndexOf(N4dsHelper.DeclarationTest + ",'01'") >= 0))
            {
                this._declaration.UpdateDeclarationAsTest(true);
                return true;
            }

            return correct;
        }

        protected override void CreateRootNodeAttribute(XmlWriter writer)
        {
            // The attribute name is lower-case here, while the DADS file writes "VERSION".
            writer.WriteAttributeString("version", "1");
        }

        protected override string RootNodeName
        {
            get
            {
                // This root name differs from the DADS file's EDIDADSUSAGE, so the
                // DONNEES/DADSU_ASSUR lookup is made under EDIDADSSAGE.
                return "EDIDADSSAGE";
            }
        }

        protected override string SubNodeName
        {
            get
            {
                return "DADSU_ASSUR";
            }
        }

        public override bool HasSubDirectory
        {
            get
            {
                return false;
            }
        }

        public override EaiXslTransformTransformTypeEnum XslType
        {
            get { return EaiXslTransformTransformTypeEnum.EaiXslOut_DADSU_ASSUR; }
        }

        public override ServiceTypeEnum ServiceType
        {
            get { return ServiceTypeEnum.Dv_Dadsu_Assur; }
        }

        public override Sage.Edi.Declarations.Data.Common.TypeFlux TypeFlux
        {
            // TypeFlux is DADSU, the same as the DADS file, so only ServiceType, XslType and the
            // node names tell the two apart.
            get { return Sage.Edi.Declarations.Data.Common.TypeFlux.DADSU; }
        }

        public override string TypeDisplayName
        {
            get { return EdiDeclarationBaseStrings.DeclarationDadsu_Assur; }
        }

        public override string StyleSheetFileName
        {
            get { return "Dadsu_AssurStyleSheet.xsl"; }
        }
    }
}
