/*
 * Creates, rewrites and deletes the on-disk files of one declaration. CreateFile re-decodes the
 * body text and hands it to CreateFileWithEncoding, which writes an envelope: the root element, a
 * DONNEES/T_IDENTIF block with company and period, and a SubNodeName element holding the raw
 * message as escaped text. CheckDocument reads those identification nodes back and pushes the
 * period and company into the declaration. ExtractBilan unescapes assessment documents found in a
 * status response and saves them as a separate bilan file. Every path comes from ParentDirectory,
 * FileName, FileNameView and BilanFileName, which depend on the creation stamp and id set by Init.
 */
namespace Eai.Services.Declarations.Bizlog.Declaration.Files {
  using System;
  using System.Xml;
  using System.IO;
  using System.Text;
  using System.Globalization;

  using Eai.Services.Declarations.Model.Declaration;

  using Ubiquis.Kernel.Core;
  using Ubiquis.Kernel.DateTime;

  //Code spécifique à l'écriture des fichiers
  public abstract partial class EaiDeclarationFile {

    /// <summary>
    /// Input that fails to parse is saved to FileName as it was given.
    /// </summary>
    protected void WriteDocument(TextReader rBody) {
      // The directory must exist before the plain-text fallback below writes to FileName.
      if (!Directory.Exists(ParentDirectory)) {
        Directory.CreateDirectory(ParentDirectory);
      }

      XmlDocument inDoc = new XmlDocument();
      string body = rBody.ReadToEnd();

      // A body that parses as XML is saved again through GetXmlDocumentWriter, indented and as
      // UTF-8 without BOM. Anything else, such as CSV, is written unchanged.
      try {
        inDoc.LoadXml(body);
      } catch {
        //fichier CSV tout simple
        File.WriteAllText(FileName, body);
        return;
      }

      XmlWriter xWriter = GetXmlDocumentWriter();
      inDoc.Save(xWriter);
      xWriter.Close();
    }



    /// <summary>
    /// Each pair of nodes is handled on its own and updates _declaration when found. The result is
    /// true if either pair exists, so a document with period nodes but no NOM_SOCIETE still updates
    /// the period and returns true.
    /// </summary>
    protected virtual bool CheckDocument(XmlDocument doc) {
      bool result = false;

      XmlNode node = null;

      node = doc.SelectSingleNode(RootNodeName + "/DONNEES/T_IDENTIF/T_IDENTIF_DECLARATION");
      if (node != null) {
        XmlNode debut = node.SelectSingleNode("DEBUT_PERIODE");
        XmlNode fin = node.SelectSingleNode("FIN_PERIODE");

        if (fin != null && debut != null) {
          _declaration.UpdateDeclarationPeriode(debut.InnerText, fin.InnerText);
          result = true;
        }
      }

      node = doc.SelectSingleNode(RootNodeName + "/DONNEES/T_IDENTIF/T_IDENTIF_REDEVABLE/SIRET");
      XmlNode entrepriseNode = doc.SelectSingleNode(RootNodeName + "/DONNEES/T_IDENTIF/T_IDENTIF_REDEVABLE/NOM_SOCIETE");

      if (node != null && entrepriseNode != null) {
        _declaration.UpdateDeclarationSociete(entrepriseNode.InnerText, node.InnerText);
        result = true;
      }

      return result;
    }

    protected virtual void WriteMessageInFile(TextReader rBody, XmlWriter writer) {
      string body = rBody.ReadToEnd();
      // Only a leading declaration is cut, after the first '>': "<?xml version=\"1.0\"?><A/>"
      // becomes "<A/>". WriteString then escapes the rest, so the message is stored as text and
      // not as child elements.
      if (body.StartsWith("<?xml", StringComparison.CurrentCultureIgnoreCase)) {
        body = body.Substring(body.IndexOf('>') + 1);
      }
      writer.WriteString(body);
    }

    protected virtual void CreateFile(string body) {
      // The string is encoded as ISO-8859-15 bytes, and those bytes are decoded as UTF-8. ASCII
      // text passes through unchanged.
      string bodyOfm = Encoding.UTF8.GetString(Encoding.GetEncoding("ISO-8859-15").GetBytes(body));
      CreateFileWithEncoding(bodyOfm);
    }

    protected virtual void CreateFileWithEncoding(string body) {
      TextReader rBody = new StringReader(body);

      EdiDeclaration decl = this.Declaration;

      // A missing period bound falls back to today's date in canonical form, so both period
      // elements are always written.
      string debut = ((UbiValue)decl.PeriodBegin == null ? new UbiDate(DateTime.Now).ToCanonicalString() : decl.PeriodBegin.ToCanonicalString());
      string fin = ((UbiValue)decl.PeriodEnd == null ? new UbiDate(DateTime.Now).ToCanonicalString() : decl.PeriodEnd.ToCanonicalString());

      string siret = decl.TaxDebtorId;
      string entreprise = decl.TaxDebtorName;

      XmlWriter writer = GetXmlDocumentWriter();
      // The finally block closes the writer even if a write throws. CloseOutput is set, so closing
      // also releases the file stream.
      try {
        writer.WriteStartElement(RootNodeName);
        {
          // Called before DONNEES is opened, so the attributes land on the root element.
          CreateRootNodeAttribute(writer);

          writer.WriteStartElement("DONNEES");
          {
            writer.WriteStartElement("T_IDENTIF");
            {
              writer.WriteStartElement("T_IDENTIF_REDEVABLE");
              {
                writer.WriteStartElement("SIRET");
                writer.WriteString(siret);
                writer.WriteEndElement();

                writer.WriteStartElement("NOM_SOCIETE");
                writer.WriteString(entreprise);
                writer.WriteEndElement();
              }
              writer.WriteEndElement();

              writer.WriteStartElement("T_IDENTIF_DECLARATION");
              {
                writer.WriteStartElement("DEBUT_PERIODE");
                writer.WriteString(debut);
                writer.WriteEndElement();

                writer.WriteStartElement("FIN_PERIODE");
                writer.WriteString(fin);
                writer.WriteEndElement();
              }
              writer.WriteEndElement();
            }
            writer.WriteEndElement();

            // The message body goes inside this element, after the identification block.
            writer.WriteStartElement(SubNodeName);
            WriteMessageInFile(rBody, writer);
            writer.WriteEndElement();
          }
          writer.WriteEndElement();
        }
        writer.WriteEndElement();
      } finally {
        writer.Close();
      }

    }

    /// <summary>
    /// Any old bilan is removed first, then doc is written as UTF-8 through XmlTextWriter.
    /// </summary>
    protected virtual void _saveExtractedBilan(XmlDocument doc) {
      string bilanPath = BilanFileName;
      if (File.Exists(bilanPath)) {
        File.Delete(bilanPath);
      }

      using (FileStream bilanStream = new FileStream(bilanPath, FileMode.Create)) {
        using (XmlTextWriter bilanWriter = new XmlTextWriter(bilanStream, Encoding.UTF8)) {
          doc.Save(bilanWriter);
        }
      }
    }

    public virtual void ExtractBilan(XmlDocument doc) {
      // Work goes on only when some AssesmentDocument element has text or child element content.
      XmlNode resultNode = doc.SelectSingleNode(".//AssesmentDocument[text() | child::*]");

      if (resultNode != null && resultNode.HasChildNodes  && doc != null) {

        // When StatusDetails is nested inside another StatusDetails, the outer one's inner XML
        // becomes the working document. This lets the //StatusDetails/StatusDetail query below
        // match the inner level. LoadXml requires that inner XML to have a single root.
        if (doc.SelectSingleNode("//StatusDetails/StatusDetails") != null) {
          XmlNode node = doc.SelectSingleNode("//StatusDetails");
          doc = new XmlDocument();
          doc.LoadXml(node.InnerXml);
        }

        XmlNodeList list = doc.SelectNodes("//StatusDetails/StatusDetail");
        bool dataExist = false;
        for (int i = 0; i < list.Count; i++) {
          XmlNode node = ((XmlElement)list.Item(i)).SelectSingleNode("AssesmentDocument");
          if (node != null) {
            dataExist = true;
            // Escaped content drops its XML declaration ("?>" is two characters, hence idx + 2),
            // then is parsed in place as markup.
            int idx = CultureInfo.CurrentCulture.CompareInfo.IndexOf(node.InnerText, "?>");
            if (idx >= 0) {
              node.InnerText = node.InnerText.Substring(idx + 2);
            }
            node.InnerXml = node.InnerText;
            // The same declaration-strip-and-parse step is repeated for the content nested inside
            // the bilan envelope.
            XmlNode node2 = node.SelectSingleNode("BilanBrut/enveloppeRoot/enveloppe/enveloppeContenu/crm/crmContenu/contenu");
            if (node2 != null) {
              idx = CultureInfo.CurrentCulture.CompareInfo.IndexOf(node2.InnerText, "?>");
              if (idx >= 0) {
                node2.InnerText = node2.InnerText.Substring(idx + 2);
              }
              node2.InnerXml = node2.InnerText;
            }
          }
        }

        // Nothing is written when no StatusDetail held an AssesmentDocument.
        if (dataExist) {
          _saveExtractedBilan(doc);
        }
      }

    }

    /// <summary>
    /// With a subdirectory, the whole per-declaration folder is deleted recursively; otherwise only
    /// the main file is. The bilan file is removed in both cases, and any exception is logged and
    /// swallowed.
    /// </summary>
    public virtual void Delete() {
      try {
        if (HasSubDirectory) {
          string parent = ParentDirectory;
          if (Directory.Exists(parent)) {
            Directory.Delete(parent, true);
          }
        } else {
          string doc = FileName;
          if (File.Exists(doc)) {
            File.Delete(doc);
          }
        }

        if (File.Exists(BilanFileName)) {
          File.Delete(BilanFileName);
        }
      } catch (Exception exception) {
        UbiLog.Exception(exception);
      }
    }

    /// <summary>
    /// Creates the parent directory if needed, then opens FileName with FileMode.Create, which
    /// truncates an existing file. The caller must close the returned writer, which also closes the
    /// stream.
    /// </summary>
    protected XmlWriter GetXmlDocumentWriter() {
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.OmitXmlDeclaration = false;
      settings.Encoding = new UTF8Encoding(false);
      settings.CloseOutput = true;

      if (!Directory.Exists(ParentDirectory)) {
        Directory.CreateDirectory(ParentDirectory);
      }

      return XmlWriter.Create(new FileStream(FileName, FileMode.Create), settings);
    }

    /// <summary>
    /// Same as GetXmlDocumentWriter, but targets FileNameView and uses Encoding.UTF8, which emits a
    /// byte-order mark.
    /// </summary>
    protected XmlWriter GetXmlDocumentWriterView() {
      XmlWriterSettings settings = new XmlWriterSettings();
      settings.Indent = true;
      settings.OmitXmlDeclaration = false;
      settings.Encoding = Encoding.UTF8;
      settings.CloseOutput = true;

      if (!Directory.Exists(ParentDirectory)) {
        Directory.CreateDirectory(ParentDirectory);
      }

      return XmlWriter.Create(new FileStream(FileNameView, FileMode.Create), settings);
    }

    /// <summary>
    /// The result is ParentDirectory joined with "yyyy-MM-dd-" from the stamp, then prefix, then
    /// _declarationId, then ".xml". With an empty prefix and id "A1", the file name is the date
    /// followed by "A1.xml".
    /// </summary>
    protected virtual string GetFileName(string prefix, UbiTimestamp stamp) {
      prefix = stamp.Format("yyyy-MM-dd-", CultureInfo.InvariantCulture, false) + prefix;
      return Path.Combine(ParentDirectory, prefix + _declarationId + ".xml");
    }

    protected virtual string GetFileNameView(string prefix, UbiTimestamp stamp) {
      prefix = stamp.Format("yyyy-MM-dd-", CultureInfo.InvariantCulture, false) + prefix;
      return Path.Combine(ParentDirectory, prefix + _declarationId + ".xml");
    }
    
  }
}
