/*
 * Defines the DNA declaration variant of EaiDeclarationFile by giving the base fixed values: root
 * node EDIDNASAGE, data node DNAV08R01, no subdirectory, the Desaise XSL transform and its
 * stylesheet name. Posting to the portal goes through PostDnaDeclaration, and a null response
 * becomes an exception. CheckDocument runs the base check, then can mark the declaration as test
 * from a marker in the flux text. Reading TypeFlux throws.
 */
using System.Xml;
using Eai.Shell.Model.Shared;
using Eai.Shell.Kernel;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.EdiPortal;
using Sage.Edi.Declarations.Data.Common;
using Eai.Services.Declarations.Protocol;
using Sage.Edi.Declarations.Data;
using System;
using Sage.Edi.Declarations.Data.Interface;
using Ubiquis.Kernel.Core;
using DeclarationInfo = Eai.Shell.Model.EdiPortal.DeclarationInfo;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
    public class EaiDnaDeclarationFile : EaiDeclarationFile
    {
        #region propriétés abstraites

        protected override string RootNodeName
        {
            get { return "EDIDNASAGE"; }
        }

        protected override string SubNodeName
        {
            get { return "DNAV08R01"; }
        }

        public override bool HasSubDirectory
        {
            get { return false; }
        }

        public override EaiXslTransformTransformTypeEnum XslType
        {
            get { return EaiXslTransformTransformTypeEnum.Desaise; }
        }

        public override ServiceTypeEnum ServiceType
        {
            get { return ServiceTypeEnum.TaxPlatformPublication; }
        }

        public override TypeFlux TypeFlux
        {
            // Reading this property throws an exception whose message is built from _type.
            get { throw new UbiException(EdiDeclarationStrings.UnexpectedDeclarationType(_type)); }
        }

        public override string TypeDisplayName
        {
            get { return EdiDeclarationBaseStrings.DeclarationDna; }
        }

        public override string StyleSheetFileName
        {
            get { return "DnaStyleSheet.xsl"; }
        }

        #endregion

        #region message Portal

        /// <summary>
        /// Soumet à {EDI}-Portal une déclaration ainsi que les informations du redevable
        /// </summary>
        /// <param name="service">Le web service permettant de communiquer avec {EDI}-Portal</param>
        /// <param name="ediDeclarationInfo">Les informations sur la déclaration en cours de soumission (le redevable et la société associés)</param>
        /// <param name="postedDocument">La déclaration à envoyer</param>
        public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo ediDeclarationInfo, XmlDocument postedDocument)
        {
            //Soumission par web service
            DeclarationStatusInfo statusInfo = service.PostDnaDeclaration(ediDeclarationInfo, postedDocument);
            // A null status means no response came back, so it is turned into an exception
            // prefixed with the product name rather than returned.
            if (statusInfo == null)
            {
                throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostDnaDeclarationResponseMissing);
            }

            return statusInfo;
        }

        #endregion

        protected override bool CheckDocument(XmlDocument doc)
        {
            bool result = base.CheckDocument(doc);

            // The path is EDIDNASAGE/DONNEES/DNAV08R01; when that node is missing, the base result
            // is returned unchanged.
            XmlNode node = doc.SelectSingleNode(RootNodeName + "/DONNEES/" + SubNodeName);
            if (node != null)
            {
                string flux = node.InnerText;
                // When the flux text contains S10.G01.00.010,'01', the declaration is marked as
                // test and the check returns true even if the base check failed.
                if (flux.IndexOf("S10.G01.00.010,'01'") >= 0)
                {
                    _declaration.UpdateDeclarationAsTest(true);
                    return true;
                }
            }
            return result;
        }

        protected override void CreateRootNodeAttribute(XmlWriter writer)
        {
            // The root element of a DNA file carries version 1.
            writer.WriteAttributeString("version", "1");
        }
    }
}
