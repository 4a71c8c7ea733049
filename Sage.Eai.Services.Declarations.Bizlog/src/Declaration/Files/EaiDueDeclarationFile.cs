/*
 * Supplies the hire-declaration specifics that EaiDeclarationFile needs: the root and sub node
 * names, a version attribute on the root, and the stylesheet, service and flux types. The body
 * text is written through the base WriteDocument, the document check can mark the declaration as a
 * test, and posting goes through PostDueDeclaration. ToIFlux maps the posted document into an
 * EdiDue object, filling the sender before the notification email that is copied from it.
 */
using System;
using System.IO;
using System.Xml;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Protocol;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Services;
using Eai.Shell.Bizlog;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Shared;
using Sage.Edi.Declarations.Data.Common;
using Sage.Edi.Declarations.Data.Interface;
using Sage.Edi.Declarations.Data.Social;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.IO;
using Sage.Edi.Declarations.Data;
using DeclarationInfo = Eai.Shell.Model.EdiPortal.DeclarationInfo;
namespace Eai.Services.Declarations.Bizlog.Declaration.Files;

/// <summary>
/// Declaration file for new-hire declarations, sent to the portal under the root node EDIDUESAGE.
/// </summary>
public class EaiDueDeclarationFile : EaiDeclarationFile
{
	protected override void CreateFile(string body)
    {
        TextReader reader;
        // The body is handed to the base WriteDocument as a reader, which is closed once writing
        // returns.
        reader = new StringReader(body);
          WriteDocument(reader);
			   reader.Close();
    }

    public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service,DeclarationInfo ediDeclarationInfo,XmlDocument postedDocument)     
    {
      DeclarationStatusInfo response = service.PostDueDeclaration(ediDeclarationInfo, postedDocument);

      // A null portal response becomes an exception prefixed with the product name, so callers get
      // either a status or an exception.
      if (response == null)
        throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostDueDeclarationResponseMissing);
      else
        return response;
    }
    
   /// <summary>
   /// A DUE payload whose characters 72 to 74 read "TST" marks the declaration as a test and passes
   /// the check even when the base check fails. The payload must be at least 75 characters,
   /// otherwise Substring throws.
   /// </summary>
   protected override bool CheckDocument(XmlDocument doc)
    {            
      bool bResult = base.CheckDocument(doc);
      XmlNode testXmlNode = doc.SelectSingleNode("EDIDUESAGE/DONNEES/DUE");
      if(testXmlNode != null && testXmlNode.InnerText.Substring(72, 3).Equals("TST"))
      {
        // The stored declaration is flagged as a test before returning, so the flag is set even
        // when the base check failed.
        this._declaration.UpdateDeclarationAsTest(true);
        return true;
      }
      return bResult;
    }
    
    protected override void CreateRootNodeAttribute (XmlWriter writer)
    {
      writer.WriteAttributeString("version", "1");
    }

    internal override string GetFluxData(XmlDocument declDocument)
    {
      // The DUE node must exist; if SelectSingleNode returns null, reading InnerText throws.
      return declDocument.SelectSingleNode(this.RootNodeName + "/DONNEES/DUE").InnerText;
    }
    protected override string RootNodeName { get { return "EDIDUESAGE"; } }

    protected override string SubNodeName { get { return "DUE"; } }

    public override bool HasSubDirectory { get { return false; } }    

    public override EaiXslTransformTransformTypeEnum XslType { get { return EaiXslTransformTransformTypeEnum.Due; } }

    public override ServiceTypeEnum ServiceType { get { return ServiceTypeEnum.DsnServiceName; } }

    public override TypeFlux TypeFlux { get { return TypeFlux.DUE; } }

    public override string TypeDisplayName { get { return EdiDeclarationBaseStrings.DeclarationDue; } }

    public override string StyleSheetFileName { get { return "DueStyleSheet.xsl"; } }

    

    #region IDS

    internal override IFlux ToIFlux(DeclarationInfo declarationInfo, XmlDocument postedDocument)
    {
      Sage.Edi.Declarations.Data.Social.EdiDue flux = new Sage.Edi.Declarations.Data.Social.EdiDue();

      flux.EntrepriseDeclare = EaiDeclarationFile.GetEntrepriseDeclare(RootNodeName, postedDocument);
      Periode periode = EaiDeclarationFile.GetPeriode(RootNodeName, postedDocument);

      // DateTime.MinValue marks an unset date, so the hire date falls back from the period start
      // to its end, then to the current time; a period with only an end date uses that end date.
      if (periode.DebutPeriode != DateTime.MinValue)
      {
        flux.DateEmbauche = periode.DebutPeriode;
      }
      else if (periode.FinPeriode != DateTime.MinValue)
      {
        flux.DateEmbauche = periode.FinPeriode;
      }
      else
      {
        flux.DateEmbauche = DateTime.Now;
      }

      Logiciel logiciel = new Logiciel();
      logiciel.OpCoCode =  EaiDeclarationFile.ToOpCoCode(declarationInfo.OpCoCode);      
      
      flux.Logiciel = logiciel;

      // The notification email is copied from the sender, so FillEmetteur must run before it.
      FillEmetteur(declarationInfo, flux);
      flux.EntrepriseDeclare.EmailsNotification = flux.DeclarationEmetteur.Email;
      // The reception date is the moment of conversion, not a value from the document.
      flux.DateReception = DateTime.Now;
      return flux;
    }

   
    #endregion IDS
}
