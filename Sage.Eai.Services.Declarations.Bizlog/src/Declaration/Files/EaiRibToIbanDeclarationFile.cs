/*
 * Handles declarations that convert French bank account numbers (RIB) to IBANs, stored as XML
 * serialized from the RibToIban type. A declaration can come from a posted XML body through
 * WriteMessageInFile, or from a semicolon-separated file through CreateFromCSV. CreateFromCSV
 * fills the declaration's fields from the header line, turns the remaining rows into RibToIban
 * elements and hands the serialized XML to CreateXmlDocument. The _bFromCsv flag is the only
 * shared state: it is true only during that call, and while it is set _writeMessageInFile skips
 * its duplicate-identifier checks. CreateCSVFromXML writes a bilan XML back out in the same column
 * layout the import reads.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Eai.Services.Declarations.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Kernel;
using Eai.Shell.Bizlog;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Sage.Edi.Declarations.Data.Common;
using Ubiquis.Kernel.Core;
using Eai.Services.Declarations.Protocol;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.IO;
using Ubiquis.Kernel.Collections;
using DeclarationInfo = Eai.Shell.Model.EdiPortal.DeclarationInfo;
namespace Eai.Services.Declarations.Bizlog.Declaration.Files;

public class EaiRibToIbanDeclarationFile : EaiDeclarationFile
{
	/// <summary>
	/// True only while CreateFromCSV runs CreateXmlDocument; the finally block resets it even when
	/// that call throws.
	/// </summary>
	private bool _bFromCsv;

	/// <summary>
	/// Reads RibToIbanFileName with XmlSerializer; a missing or malformed file makes the
	/// constructor or Deserialize throw rather than return null.
	/// </summary>
	public RibToIban GetRibToIbanObject()
    {
      RibToIban reponse = null;
      using (StreamReader reader = new StreamReader(RibToIbanFileName))
      {
        XmlSerializer serializer = new XmlSerializer(typeof(RibToIban));
        reponse = (RibToIban)serializer.Deserialize(reader);
      }
      return reponse;
    }

     public string RibToIbanFileName 
    { 
      get 
      { 
        // Named after the declaration's ShownId, unlike BilanFileName, which uses RefDossier.
        return Path.Combine(ParentDirectory, this.Declaration.ShownId + ".xml"); 
      } 
    }
    
    public override string ShortBilanFileName 
    { 
      // Builds a path relative to the declaration store; HasSubDirectory is always true here, so
      // the result is a folder named by the creation stamp as yyyy-MM-dd- followed by the
      // declaration id, then the RefDossier file name.
      get 
      {
        string result = "";
        if (this.HasSubDirectory) 
        {
          string subDirectoryName = _createStamp.Format("yyyy-MM-dd-", CultureInfo.InvariantCulture, false);
          result = Path.Combine(result, subDirectoryName + _declarationId);
        }
        return Path.Combine(result, UbiString.MakeValidFileName(Declaration.RefDossier + ".xml"));         
      } 
    }

    public override string BilanFileName 
    { 
      get 
      { 
        return Path.Combine(ParentDirectory, UbiString.MakeValidFileName(Declaration.RefDossier + ".xml"));
      } 
    }

    protected override void _saveExtractedBilan(XmlDocument doc) 
    { 
      // Takes the first AssesmentDocument element at any depth. Its inner XML must have exactly
      // one root element, because LoadXml rejects several roots; a missing node makes bilanNode
      // null and the next step throws.
      XmlNode bilanNode = doc.SelectSingleNode(".//AssesmentDocument");
      XmlDocument bilanDoc = new XmlDocument();
      bilanDoc.LoadXml(bilanNode.InnerXml);
      UbiFile.SaveXmlDocument(BilanFileName, bilanDoc, Encoding.UTF8);
    }

    public override bool ShowErrorInCreation { get { return false; } }

    /// <summary>
    /// Rejects an identifier already in use unless the data comes from a CSV import, records the
    /// identifier as the declaration's RefDossier, then embeds the serialized document in the
    /// caller's writer.
    /// </summary>
    private void _writeMessageInFile(RibToIban doc, XmlWriter writer)
    {
      // Any non-final, non-archived declaration with the same identifier blocks a new one.
      UbiList<EdiDeclaration> ediDeclarations = _manager.GetDeclarationByIdxRefDossierIsFinalIsArchive(doc.Identifiant, false, false);
      if (ediDeclarations.Count > 0 && !_bFromCsv)
      {
        throw new RibToIbanException(EdiTypeErrorCode.ENOEUD_IDENTIFIANT);
      }
      // Among final, not sent back, non-archived declarations with this identifier, the most
      // recent by CreationStamp must be cleared; otherwise an earlier exchange is still open.
      ediDeclarations = _manager.GetDeclarationByIdxRefDossierIsFinalIsSendBackIsArchive(doc.Identifiant, true, false, false);
      if (ediDeclarations.Count > 0 && !_bFromCsv)
      {
        ediDeclarations = ediDeclarations.SortedBy("CreationStamp");
        if (ediDeclarations.LastElement.Status != DeclarationBizlogStatusEnum.DeclarationCleared)
        {
          throw new RibToIbanException(EdiTypeErrorCode.EIDENTIFIANT_ASCENDANT);
        }
      }
      string folderName = Path.Combine(this.ParentDirectory, UbiString.MakeValidFileName(doc.Identifiant) + ".xml");
      // The RefDossier and file path are updated before serialization, so BilanFileName later
      // resolves to this identifier.
      _manager.GetDeclaration(_declarationId).UpdateDeclarationRefDossier(doc.Identifiant, folderName);
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.OmitXmlDeclaration = true;
      settings.Encoding = Encoding.UTF8;
      settings.Indent = true;
      StringBuilder sb = new StringBuilder();
      // Serializes into a string with no XML declaration so WriteRaw can insert it as a fragment
      // inside the outer document.
      XmlWriter localWriter = XmlWriter.Create(sb, settings);
      XmlSerializer serializer = new XmlSerializer(typeof(RibToIban));
      serializer.Serialize(localWriter, doc);
      writer.WriteRaw(sb.ToString());
      if (!Directory.Exists(ParentDirectory))
      {
        Directory.CreateDirectory(ParentDirectory);
      }
    }

    protected override void CreateFile(string body)
    {
      // The UTF-8 round trip replaces unpaired surrogate characters with U+FFFD before the body is
      // written.
      string realbody = Encoding.UTF8.GetString(Encoding.UTF8.GetBytes(body));
      this.CreateFileWithEncoding(realbody);
    }

    protected override void WriteMessageInFile (TextReader rBody, XmlWriter writer)
    {
      // The body must deserialize as a RibToIban root; otherwise Deserialize throws
      // InvalidOperationException.
      XmlSerializer serializer = new XmlSerializer(typeof(RibToIban));
      RibToIban doc = (RibToIban)serializer.Deserialize(rBody);  
      this._writeMessageInFile(doc, writer);
    }

    public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service,DeclarationInfo ediDeclarationInfo,XmlDocument postedDocument)     
    {
      DeclarationStatusInfo response = service.PostRibToIban(ediDeclarationInfo, postedDocument);

      // A null portal response becomes an exception whose message starts with the product name.
      if (response == null)
        throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostRibToIbanDeclarationResponseMissing.ToString());
      else
        return response;
    }

    public override EaiXslTransformTransformTypeEnum XslType { get { return EaiXslTransformTransformTypeEnum.RibToIban; } }

    public override ServiceTypeEnum ServiceType { get { return ServiceTypeEnum.RibToIbanServiceName; } }

    public override TypeFlux TypeFlux { get { return TypeFlux.RIB; } }

    public override string TypeDisplayName { get { return EdiDeclarationBaseStrings.DeclarationRibToIban; } }

    public override string StyleSheetFileName { get { return "RibToIbanStyleSheet.xsl"; } }

    protected override string RootNodeName { get { return "EDIRIBTOIBANSAGE"; } }

    protected override string SubNodeName { get { return "RIBTOIBANV01"; } }

    public override bool HasSubDirectory { get { return true; } }

    protected override void CreateRootNodeAttribute(XmlWriter writer)
    {
      writer.WriteAttributeString("version", "1");
    }
    
    /// <summary>
    /// Builds and stores a declaration from a semicolon-separated file and returns the declaration
    /// entity with its fields filled in.
    /// </summary>
    public EdiDeclaration CreateFromCSV(string fileName)
    {
      byte[] buffer = null;
      try
      {
      using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
      {
        buffer = new byte[fs.Length];
        
        using (MemoryStream ms = new MemoryStream())
        {
          int read;
          while ((read = fs.Read(buffer, 0, buffer.Length)) > 0)
          {
            ms.Write(buffer, 0, read);
          }
        }
        fs.Close();
      }
      }
      catch (Exception e)
      {
        UbiLog.Debug(e);
        // I/O errors are reported to the user with a message. Other errors are logged and rethrown.
        if(e is IOException)
        {
          throw new Exception("Ce fichier n'est pas accessible\nVérifiez qu'il n'est pas déjà utilisé par une autre application.");
        }
        throw;
      }
      string bodyASCII = Encoding.ASCII.GetString(buffer);
      string body;
      // With BOM detection on, a byte order mark chooses the encoding; without one the reader
      // decodes as UTF-8.
      using (StreamReader sr = new StreamReader(fileName, true))
      {
        body = sr.ReadToEnd();
      }
      RibToIban ribToIban = null;
      EdiDeclaration declaration = null;
        using (StringReader r = new StringReader(body))
        {
          declaration = _manager.GetDeclaration(DeclarationId);

          // The header line holds the identifier in field 0 and the failure count in field 1. An
          // empty file gives a null line, and Split then throws.
          string headerLine = r.ReadLine();
          string[] entete = headerLine.Split(new char[] {';'});
          

          declaration.Type = EdiDeclarationDeclarationTypeEnum.RIB;
          declaration.Comment = "";
          declaration.CreationStamp = new UbiTimestamp(DateTime.Now);
          declaration.Description = "";
          declaration.IsXmlFormat = true;
          declaration.OpCoCode = ServiceCapabilities.Instance.OpCoCode;
          declaration.Status = DeclarationBizlogStatusEnum.DeclarationToSend;
          declaration.StatusName = DeclarationCapabilities.Instance.GetStatusName(declaration.Status);
          declaration.ProductId = "RIBCSV";
          declaration.IsFromImport = false;
          declaration.SerialNumber = "23456";
          declaration.Version = "001";
          declaration.ProductName = "Rib2Iban StandAlone";
          declaration.Origine = "Import CSV";
          declaration.PeriodBegin = new UbiDate(DateTime.Now);
          declaration.PeriodEnd = new UbiDate(DateTime.Now);
          declaration.PortalName = "";
          // The first 14 characters of the trimmed field become the debtor id and the rest the
          // name. For example, "12345678901234 DUPONT" gives "12345678901234" and " DUPONT", with
          // the leading space kept. A field shorter than 14 characters throws.
          declaration.TaxDebtorId = entete[0].Trim().Substring(0, 14);
          declaration.TaxDebtorName = entete[0].Trim().Substring(14);
          declaration.NotificationEmail = "";
          declaration.Destination = EaiCacheContainer.MainManager.SharedManager.GetProductName();
          declaration.FileResponse = false;
          declaration.TraductEdiFileName = null;
          declaration.IsCSV = true;

          // Every line after the header is parsed as a data row.
          ribToIban = _createFileFromCSV(entete, r);
        }
      XmlSerializer serializer = new XmlSerializer(typeof(RibToIban));
      StringBuilder sb = new StringBuilder();
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.OmitXmlDeclaration = true;
      using (XmlWriter writer = XmlWriter.Create(sb, settings))
      {
        serializer.Serialize(writer, ribToIban);
      }

      // Marks the import so the identifier checks are skipped for this document.
      _bFromCsv = true;
      try
      {
        CreateXmlDocument(sb.ToString());
      }
      finally
      {
        _bFromCsv = false;
      }
      return declaration;
    }

    /// <summary>
    /// Field 1 of the header is parsed as CountKo when it is not blank. Identifiant takes the whole
    /// trimmed field 0, including the name part. Row columns map to EntityName, ReferenceTiers,
    /// ReferenceInterne, CodePays, RIB, IBAN, BIC, CodeEtatTraduction and LibelleErreur in that
    /// order. Blank cells leave the property unset.
    /// </summary>
    private RibToIban _createFileFromCSV(string[] entete, StringReader body)
    {
      RibToIban result = new RibToIban();

      // The header must contain at least one ';', or indexing entete[1] throws; a non-numeric
      // count makes Int32.Parse throw.
      if (!string.IsNullOrEmpty(entete[1].Trim()))
      {
        result.CountKo = Int32.Parse(entete[1].Trim());
      }

      result.Identifiant = entete[0].Trim();
      
      int length = 0;
      string str;
      int bufferSize = 1000;
      RibToIbanRibToIbanElement[] sectionElements = new RibToIbanRibToIbanElement[bufferSize];
      // Reading stops at the first empty line or at the end, so rows after a blank line are
      // ignored.
      while (!string.IsNullOrEmpty(str = body.ReadLine()))
      {
        // The array grows in steps of 1000: the 1001st row copies the first 1000 entries into a
        // new array of 2000.
        if (length >= bufferSize)
        {
          RibToIbanRibToIbanElement[] newSectionElements = new RibToIbanRibToIbanElement[bufferSize + 1000];
          for (int i = 0; i < bufferSize; i++)
          {
            newSectionElements[i] = sectionElements[i];
          }
          bufferSize += 1000;
          sectionElements = newSectionElements;
        }

        // Each row needs at least nine fields, because indexes up to 8 are read without a length
        // check.
        string[] tab = str.Split(new char[] { ';' });
        for (int i = 0; i < tab.Length; i++)
        {
          tab[i] = tab[i].Trim();
        }
        sectionElements[length] = new RibToIbanRibToIbanElement();
        if (!string.IsNullOrEmpty(tab[6]))
        {
          sectionElements[length].BIC = tab[6];
        }

        if (!string.IsNullOrEmpty(tab[7]))
        {
          // A non-numeric status code makes Int32.Parse throw and aborts the whole import.
          sectionElements[length].CodeEtatTraduction = Int32.Parse(tab[7]);
        }

        if (!string.IsNullOrEmpty(tab[3]))
        {
          sectionElements[length].CodePays = tab[3];
        }
        if (!string.IsNullOrEmpty(tab[0]))
        {
          sectionElements[length].EntityName = tab[0];
        }
        if (!string.IsNullOrEmpty(tab[5]))
        {
          sectionElements[length].IBAN = tab[5];
        }
        if (!string.IsNullOrEmpty(tab[8]))
        {
          sectionElements[length].LibelleErreur = tab[8];
        }
        if (!string.IsNullOrEmpty(tab[2]))
        {
          sectionElements[length].ReferenceInterne = tab[2];
        }
        if (!string.IsNullOrEmpty(tab[1]))
        {
          sectionElements[length].ReferenceTiers = tab[1];
        }
        if (!string.IsNullOrEmpty(tab[4]))
        {
          sectionElements[length].RIB = tab[4];
        }
        length++;
      }
      // Copies only the filled slots so the serialized document holds no null elements.
      result.RibToIbanElement = new RibToIbanRibToIbanElement[length];
      for (int i = 0; i < length; i++)
      {
        result.RibToIbanElement[i] = sectionElements[i];
      }
      return result;
    }

    /// <summary>
    /// Exports the declaration's bilan XML as CSV, mirroring the import layout: a header
    /// "Identifiant;CountKo" followed by one nine-column row per element, each ending in CRLF.
    /// </summary>
    public void CreateCSVFromXML(EdiDeclaration decl, string fileName)
    {
      if (string.IsNullOrEmpty(BilanFileName))
      {
        return;
      }
      RibToIban ribToIban;
      // Reads the file named by BilanFileName; if that file does not exist, the StreamReader
      // constructor throws.
      using (StreamReader reader = new StreamReader(BilanFileName))
      {
        XmlSerializer serializer = new XmlSerializer(typeof(RibToIban));
        ribToIban = (RibToIban)serializer.Deserialize(reader);
      }
      if (ribToIban != null)
      {
        // Passing false overwrites any existing file, and the UTF-8 writer emits a byte order
        // mark, which the import's BOM detection recognises.
        using (TextWriter writer = new StreamWriter(fileName, false, Encoding.UTF8))
        {
          string data = ribToIban.Identifiant + ";" + ribToIban.CountKo + "\r\n";
          writer.Write(data);
          foreach (RibToIbanRibToIbanElement element in ribToIban.RibToIbanElement)
          {
            data = element.EntityName + ";" + element.ReferenceTiers + ";" + element.ReferenceInterne + ";" + element.CodePays + ";" + element.RIB + ";";
            data += element.IBAN + ";" + element.BIC + ";" + element.CodeEtatTraduction + ";" + element.LibelleErreur + "\r\n";
            writer.Write(data);
          }
          writer.Close();
        }
      }
    }
}
