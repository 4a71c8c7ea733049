/*
 * Handles VAT declarations sent as EDIFACT. CheckDocument copies the period, the SIRET and a test
 * flag from the posted XML into the declaration. CallEdifactConverter turns the XML into EDIFACT
 * text through the external VAT libraries, and CreateEnveloppe wraps that text in a new EDITVASAGE
 * document with identification, recipients, a campaign code and sender details.
 * ExtractInfosForAuthorization builds a reduced identification document when the stored root
 * declares an EDIFACT version of 1 or more and the conversion library can be created, and
 * otherwise defers to the base class.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;
using Sage.Edi.Declarations.Data.Common;
using Eai.Shell.Kernel;
using Eai.Shell.Model.EdiPortal;
using Ubiquis.Kernel.Core;
using Eai.Shell.Bizlog.Main;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Model.Shared;

namespace Eai.Services.Declarations.Bizlog.Declaration.Files
{
	public class EaiTvaDeclarationFile : EaiDeclarationFileFiscal
	{
    // Permet de savoir si l'on peut passser dans le truc de "convertion"
    public override bool CheckDllProcess()
    {
      // Returns true only if a PMEdiTVAWriteClass can be created and its CanProcess read without
      // throwing; the value of CanProcess does not affect the result, and any exception yields
      // false.
      bool ret = false;
      try
      {
        SageEdiTVAProcessLib.PMEdiTVAWriteClass edifactTreatment = new SageEdiTVAProcessLib.PMEdiTVAWriteClass();
        bool canProcess = edifactTreatment.CanProcess;
        ret = true;
      }
      catch
      {
      }
      return ret;
    }

    /// <summary>
    /// Returns false, telling the base class not to stop on errors from the EDIFACT converter.
    /// </summary>
    protected override bool HaltOnEdifactConverterError
    {
      get
      {
        return (false);
      }
    }

    protected override void CreateFile(string body)
    {
      // The body is passed as-is to WriteDocument through a string reader, with no further
      // transformation here.
      TextReader reader = new StringReader(body);
      this.WriteDocument(reader);
      reader.Close();
    }
    public override DeclarationStatusInfo SendDeclarationToPortal(EdiPortalService service, DeclarationInfo decInfo, XmlDocument postedDocument)
    {
      DeclarationStatusInfo sts = service.PostTvaDeclaration(decInfo, postedDocument);

      // A null response becomes an exception prefixed with the product name.
      if (sts == null)
      {
        throw new UbiException(EaiCacheContainer.MainManager.SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.PostTvaDeclarationResponseMissing.ToString());
      }
      return sts;
    }

    protected override bool CheckDocument(XmlDocument doc)
		{
			// result becomes true if either the period pair or the SIRET is found; the test flag
			// below never changes it, and base.CheckDocument is not called.
			bool result = false;

			XmlNode starting = doc.SelectSingleNode("EDITVASAGE/DONNEES/T_IDENTIF/T_IDENTIF_DECLARATION/DEBUT_PERIODE");
			XmlNode ending = doc.SelectSingleNode("EDITVASAGE/DONNEES/T_IDENTIF/T_IDENTIF_DECLARATION/FIN_PERIODE");
			if ((ending != null) && (starting != null))
			{
				this._declaration.UpdateDeclarationPeriode(starting.InnerText, ending.InnerText);
				result = true;
			}

			ending = doc.SelectSingleNode("EDITVASAGE/DONNEES/T_IDENTIF/T_IDENTIF_REDEVABLE/SIRET");
			if (ending != null)
			{
				// Only the identifier comes from the document; the current TaxDebtorName is passed
				// back unchanged.
				this._declaration.UpdateDeclarationSociete(this._declaration.TaxDebtorName, ending.InnerText);
				result = true;
			}

			try
			{
				XmlNode edi_data = doc.SelectSingleNode(this.RootNodeName + "/DONNEES/EDITVA");
				if (edi_data != null)
				{
					// The EDI text is scanned for the segment that starts at a quote followed by
					// UNB and ends at the next quote.
					int idx = edi_data.InnerText.IndexOf("'UNB");
					if (idx >= 0)
					{
						int end = edi_data.InnerText.IndexOf('\'', idx + 1);
						if (end >= 0)
						{
							String unbLine = edi_data.InnerText.Substring(idx, end - idx);
							int idx2 = unbLine.IndexOf('+');
							// Starting from the first '+', ten more are sought, so idx2 ends on
							// the eleventh '+' of the segment, or -1 if there are fewer. For
							// example, with eleven '+' and a '1' right after the last one, the
							// declaration is marked as test.
							for (int i = 1; i < 11; i++)
							{
								idx2 = unbLine.IndexOf('+', idx2 + 1);
								if (idx2 == -1)
									break;
							}

							if (idx2 >= 0)
							{
								// If the eleventh '+' is the last character of the segment,
								// Substring throws and the catch below only logs it.
								String test = unbLine.Substring(idx2 + 1, 1);
								if (test[0] == '1')
									this._declaration.UpdateDeclarationAsTest(true);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				// Parsing errors are logged and never make the check fail.
				UbiLog.Exception(e);
			}
			return result;
		}

		protected override void CreateRootNodeAttribute(XmlWriter writer)
		{
			writer.WriteAttributeString("version", "1");
		}

		protected override string RootNodeName
		{
			get
			{
				return ("EDITVASAGE");
			}
		}

		/// <summary>
		/// EDITVA is the data node that CheckDocument scans and CreateEnveloppe fills with the
		/// EDIFACT text.
		/// </summary>
		protected override string PatchDataNodeName
		{
			get
			{
				return ("EDITVA");
			}

		}

		protected override string SubNodeName
		{
			get
			{
				return (null);
			}
		}


    public override bool HasSubDirectory
    {
      get
      {
        return (false);
      }
    }
    public override EaiXslTransformTransformTypeEnum XslType
    {
      get
      {
        return (EaiXslTransformTransformTypeEnum.GenericToEdiVat);
      }
    }
    public override ServiceTypeEnum ServiceType
    {
      get
      {
        return (ServiceTypeEnum.DeclarationToEdiVat);
      }
    }
    public override TypeFlux TypeFlux
    {
      get
      {
        return (Sage.Edi.Declarations.Data.Common.TypeFlux.TVA);
      }
    }
    public override  string TypeDisplayName
    {
      get
      {
        return EdiDeclarationBaseStrings.DeclarationTva;
      }
    }
    public override string StyleSheetFileName
    {
      get
      {
        return ("TvaStyleSheet.xsl");
      }
    }

    #region Méthodes pour la conversion de fichiers avec l'EDI Converter
    protected override void CallEdifactConverter(XmlDocument doc, string fileTempo)
    {
      // The document's XML is loaded into the pivot object, and Process writes the converted
      // output to the fileTempo path.
      SageEdiTvaLib.EdiTVAPivot8Class pivot = new SageEdiTvaLib.EdiTVAPivot8Class();
      pivot.Read(doc.InnerXml);

      SageEdiTVAProcessLib.PMEdiTVAWriteClass transformation = new SageEdiTVAProcessLib.PMEdiTVAWriteClass()
      {
        FileName = fileTempo,
        Pivot = pivot
      };
      transformation.Process();
    }

		protected override XmlDocument CreateEnveloppe(XmlDocument docBase, string txtEdi)
		{
			XmlDocument ret = new XmlDocument();
			ret.CreateXmlDeclaration("1.0", "ISO-8859-15", "");
			EdiDeclaration decl = this.Declaration;
			String perBeginS = decl.PeriodBegin == null ? "" : decl.PeriodBegin.ToCanonicalString();
			String perEndS = decl.PeriodEnd == null ? "" : decl.PeriodEnd.ToCanonicalString();
			String SIREN = decl.TaxDebtorId;
			String siteName = decl.TaxDebtorName;

			XmlElement root = ret.CreateElement(this.RootNodeName);
			// The envelope's version is copied from the upper-case VERSION attribute of the source
			// root, while edifact is fixed at 1.00; the ActiveX and process version attributes are
			// added only when the source has them.
			root.SetAttribute("version", docBase.DocumentElement.GetAttribute("VERSION"));
			root.SetAttribute("edifact", "1.00");
			XmlNode axVersion = docBase.SelectSingleNode("//EDITVASAGE/EMETTEUR/VERSION_ACTIVEX");
			if (axVersion != null)
			  root.SetAttribute("axversion", axVersion.InnerText);
      XmlNode processVersion = docBase.SelectSingleNode("//EDITVASAGE/EMETTEUR/VERSION_PROCESS");
      if (processVersion != null)
        root.SetAttribute("processversion", processVersion.InnerText);
      ret.AppendChild(root);


			XmlElement donnees = ret.CreateElement("DONNEES");
			root.AppendChild(donnees);

			XmlElement t_identif = ret.CreateElement("T_IDENTIF");
			donnees.AppendChild(t_identif);

			XmlElement t_identif_redevable = ret.CreateElement("T_IDENTIF_REDEVABLE");
			t_identif.AppendChild(t_identif_redevable);

			XmlElement siret = ret.CreateElement("SIRET");
			siret.InnerText = SIREN;
			t_identif_redevable.AppendChild(siret);

			XmlElement nom_societe = ret.CreateElement("NOM_SOCIETE");
			t_identif_redevable.AppendChild(nom_societe);
			nom_societe.InnerText = siteName;

			// identifiants des destinataires
			XmlElement t_destinataire = ret.CreateElement("T_IDENTIF_DESTINATAIRES");
			// DGI and OGA recipients each get their own DESTINATAIRE element holding a copy of the
			// source node's inner XML, DGI first; if a source node is absent or is not an element,
			// that recipient is skipped.
			t_identif.AppendChild(t_destinataire);

			try
			{
				XmlElement destGDI = (XmlElement)docBase.SelectSingleNode("//EDITVASAGE/DONNEES/DESTINATAIRE_DGI");
				if (destGDI != null)
				{
					XmlElement DISTINATAIRE = ret.CreateElement("DESTINATAIRE");
					t_destinataire.AppendChild(DISTINATAIRE);
					DISTINATAIRE.InnerXml = destGDI.InnerXml;
				}
			} catch { }


			try
			{
				XmlElement destOGA = (XmlElement)docBase.SelectSingleNode("//EDITVASAGE/DONNEES/DESTINATAIRE_OGA");
				if (destOGA != null)
				{
					XmlElement DISTINATAIRE = ret.CreateElement("DESTINATAIRE");
					t_destinataire.AppendChild(DISTINATAIRE);
					DISTINATAIRE.InnerXml = destOGA.InnerXml;
				}
			} catch { }



			XmlElement t_identif_declaration = ret.CreateElement("T_IDENTIF_DECLARATION");
			t_identif.AppendChild(t_identif_declaration);

			XmlElement debutPer = ret.CreateElement("DEBUT_PERIODE");
			t_identif_declaration.AppendChild(debutPer);
			debutPer.InnerText = perBeginS;

			XmlElement finPer = ret.CreateElement("FIN_PERIODE");
			t_identif_declaration.AppendChild(finPer);
			finPer.InnerText = perEndS;


			XmlElement edit = ret.CreateElement("EDITVA");
			donnees.AppendChild(edit);
			// The campaign code is built from three parts in order: the four digits after
			// -PED-IN-TV, then RSI or RSA, then the TYPE_MESSAGE text.
			String cmpg = "";

			// Cherche le code de campagne
			Regex regex = new Regex(@"\-PED\-IN\-TV[0-9]{4}(\+1)?\'UNG");
			Match match = regex.Match(txtEdi);
			// The matched text begins with the 10 characters -PED-IN-TV, so Substring(10, 4)
			// yields the four digits. Example: digits 1234, no T3517BCA12A node and TYPE_MESSAGE T
			// give 1234RSIT; without a match the code starts empty, giving e.g. RSA alone.
			if (match.Success)
				cmpg = match.Value.Substring(10, 4);

			// Envoi en Rectificative Sans/Avec Incidence. On regarde si la relevé HR existe pour déterminer
			// si c'est une rectificative avec.
			if (docBase.SelectSingleNode("//EDITVASAGE/DONNEES/T3517BCA12A") == null)
			{
				// cas d'une rectificative Sans Incidence
				cmpg += "RSI";
			}
			else
			{
				// cas d'une rectificative Avec Incidence
				cmpg += "RSA";
			}

			// Rajoute un T --> s'il s'agit d'une remise en base
			XmlNode q = docBase.SelectSingleNode("//EDITVASAGE/DONNEES/PARAMETRES/TYPE_MESSAGE");
			if (q != null)
				cmpg += q.InnerText;

			edit.SetAttribute("campaign", cmpg);

			edit.InnerText = txtEdi;

			// récupération et intégration des informations de contact de l'emetteur
			XmlNode codeAppli = docBase.SelectSingleNode("//EDITVASAGE/EMETTEUR/CODE_APPLICATION");
			// EMETTEUR is appended to the root after DONNEES and is always present, even when
			// empty; only the application fields found in the source are copied into it.
			XmlElement contact = ret.CreateElement("EMETTEUR");
			root.AppendChild(contact);
			if (codeAppli != null)
			{
				XmlElement ca = ret.CreateElement("CODE_APPLICATION");
				contact.AppendChild(ca);
				ca.InnerText = codeAppli.InnerText;
			}

			XmlNode nomAppli = docBase.SelectSingleNode("//EDITVASAGE/EMETTEUR/NOM_APPLICATION");
			if (nomAppli != null)
			{
				XmlElement na = ret.CreateElement("NOM_APPLICATION");
				contact.AppendChild(na);
				na.InnerText = nomAppli.InnerText;
			}

			XmlNode versionAppli = docBase.SelectSingleNode("//EDITVASAGE/EMETTEUR/VERSION_APPLICATION");
			if (versionAppli != null)
			{
				XmlNode va = ret.CreateElement("VERSION_APPLICATION");
				contact.AppendChild(va);
				va.InnerText = versionAppli.InnerText;
			}

			return ret;
		}
		#endregion

		#region Méthodes propre à la Authorization
		public override XmlDocument ExtractInfosForAuthorization(String url)
		{
			EdiDeclaration decl = this.Declaration;

			XmlDocument declDocument = this.GetXmlDocument();

			XmlDocument ret = null;
			bool bUseWz = false;

      decimal d = 0;
			// The version is read from edifact, falling back to EDIFACT; an empty or unparsable
			// value leaves d at 0, which sends the request to the base class.
			string val = declDocument.DocumentElement.GetAttribute("edifact");
			if (String.IsNullOrEmpty(val))
				val = declDocument.DocumentElement.GetAttribute("EDIFACT"); // V4

			try 
			{
				d = UbiDecimal.ParseCanonical(val);
			}
			catch 
			{ }

			// Both conditions are needed: a version of at least 1, for example 1.00, and a usable
			// conversion library. The short document then carries only the root version, SIRET,
			// company name and period from the declaration, without recipients or EDI text.
			if (d >= 1m && this.CheckDllProcess())
			{
				bUseWz = true;
				ret = new XmlDocument();
				ret.CreateXmlDeclaration("1.0", "UTF8", "");
				EdiDeclaration decl2 = this.Declaration;
				String perBeginS = decl2.PeriodBegin == null ? "" : decl2.PeriodBegin.ToCanonicalString();
				String perEndS = decl2.PeriodEnd == null ? "" : decl2.PeriodEnd.ToCanonicalString();
				String SIREN = decl2.TaxDebtorId;
				String siteName = decl2.TaxDebtorName;

				XmlElement root = ret.CreateElement(this.RootNodeName);
				root.SetAttribute("version", declDocument.DocumentElement.GetAttribute("VERSION"));
				ret.AppendChild(root);

				XmlElement donnees = ret.CreateElement("DONNEES");
				root.AppendChild(donnees);

				XmlElement t_identif = ret.CreateElement("T_IDENTIF");
				donnees.AppendChild(t_identif);

				XmlElement t_identif_redevable = ret.CreateElement("T_IDENTIF_REDEVABLE");
				t_identif.AppendChild(t_identif_redevable);

				XmlElement siret = ret.CreateElement("SIRET");
				siret.InnerText = SIREN;
				t_identif_redevable.AppendChild(siret);

				XmlElement nom_societe = ret.CreateElement("NOM_SOCIETE");
				t_identif_redevable.AppendChild(nom_societe);
				nom_societe.InnerText = siteName;

				XmlElement t_identif_declaration = ret.CreateElement("T_IDENTIF_DECLARATION");
				t_identif.AppendChild(t_identif_declaration);

				XmlElement debutPer = ret.CreateElement("DEBUT_PERIODE");
				t_identif_declaration.AppendChild(debutPer);
				debutPer.InnerText = perBeginS;

				XmlElement finPer = ret.CreateElement("FIN_PERIODE");
				t_identif_declaration.AppendChild(finPer);
				finPer.InnerText = perEndS;

			}

			// Also reached when CheckDllProcess returns false, so the url argument is only used on
			// the base class path.
			if (!bUseWz)
        ret = base.ExtractInfosForAuthorization(url);

			return (ret);

		}
		#endregion



  }
}
