/*
 * Updates EDI declaration records and applies status reports received for them. Each change runs
 * inside a UbiTransactionScope opened on MainManager and is usually closed with
 * ValidateTransactionScope. Status handling starts in _updateDeclarationStatus, which stamps and
 * logs the declaration. When a detail document of version 2 or more comes with the report, that
 * method passes it to _parseXmlStatusDetailFromXmlDoc, which turns each StatusDetail element into
 * an EdiStatusDetailContainer. _saveStatusDetails then creates or updates the matching
 * EdiStatusDetail entities, and for social declarations it deletes the ones the report no longer
 * lists. The EdiModifyObject passed by ref collects the InstanceIds of every declaration and
 * status detail that was added, modified or deleted.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.XPath;
using Eai.Services.Declarations.Bizlog.Declaration.Files;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Services.Declarations.Protocol;
using Eai.Shell.Model.EdiPortal;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Eai.Services.Declarations.Bizlog.Main;
using DocumentFormatEnum = Eai.Services.Declarations.Protocol.DocumentFormatEnum;

namespace Eai.Services.Declarations.Bizlog.Declaration
{
    public sealed partial class EdiDeclarationManagerObject : EdiManagerObject, IEdiDeclarationManager
    {
        #region UpdateDeclarationRefDossier

        /// <summary>
        /// Met à jour la déclaration
        /// </summary>
        public void UpdateDeclarationRefDossier(string sbmid, string refDossier, string fichierTraduit)
        {
            // When MainManager already has a transaction open, the two fields are set directly on
            // the fetched declaration. No nested scope is opened, so validation is left to the
            // enclosing transaction.
            if (MainManager.IsInTransaction)
            {
                EdiDeclaration decl = GetDeclaration(sbmid);
                decl.RefDossier = refDossier;
                decl.TraductEdiFileName = fichierTraduit;
                return;
            }
            // Outside a transaction the declaration is fetched first, then a dedicated scope is
            // opened so the field changes are validated together.
            EdiDeclaration ediDeclaration = GetDeclaration(sbmid);
            using (UbiTransactionScope transaction = new UbiTransactionScope(MainManager))
            {
                ediDeclaration.RefDossier = refDossier;
                ediDeclaration.TraductEdiFileName = fichierTraduit;
                this.ValidateTransactionScope(transaction);

            }
        }

        #endregion
        #region UpdateDeclarationSociete

        /// <summary>
        /// Met à jour la déclaration
        /// </summary>
        public void UpdateDeclarationSociete(string sbmid, string societe, string siren)
        {
            EdiDeclaration ediDeclaration = null;

            // Unlike UpdateDeclarationRefDossier, this method does not check IsInTransaction and
            // always opens its own scope. The company name goes into TaxDebtorName and the siren
            // into TaxDebtorId.
            ediDeclaration = GetDeclaration(sbmid);
            using (UbiTransactionScope transaction = new UbiTransactionScope(MainManager))
            {
                ediDeclaration.TaxDebtorName = societe;
                ediDeclaration.TaxDebtorId = siren;
                this.ValidateTransactionScope(transaction);
            }
        }

        #endregion
        #region UpdateDeclarationFolderTag

        /// <summary>
        /// Met à jour la déclaration
        /// </summary>
        /// <param name="ubiCol"></param>
        /// <param name="nameFolder"></param>
        private void UpdateDeclarationFolderTagImplementation(IList<EdiDeclaration> ubiCol, string nameFolder)
        {
            // Every declaration in the list gets the same SaveFolder inside one scope, which is
            // validated once after the loop. An empty list still opens and validates an empty
            // scope.
            using (UbiTransactionScope transaction = new UbiTransactionScope(MainManager))
            {
                foreach (EdiDeclaration decl in ubiCol)
                {
                    decl.SaveFolder = nameFolder;
                }
                ValidateTransactionScope(transaction);
            }

        }

        #endregion
        #region SaveDeclarationByCollection

        /// <summary>
        /// Sauvegarde des déclarations dans un fichier de sauvegarde
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="declarations"></param>
        /// <param name="fileName"></param>
        /// <param name="allState"></param>
        /// <returns></returns>
        public int SaveDeclarationByCollection(string strName, IList<EdiDeclaration> declarations, bool fileName, bool allState)
        {
            return 0;
        }

        #endregion
        #region RestoreSaveFile

        /// <summary>
        /// Restore les fichiers de sauvegardes.
        /// </summary>
        /// <param name="strFileName"></param>
        /// <returns></returns>
        public object[] RestoreSaveFile(string strFileName, AskPasswordPortal askPassword)
        {
            return null;
        }

        #endregion

        #region _updateDeclaration

        /// <summary>
        /// This overload copies only the modification stamp onto the declaration, without any
        /// time-zone conversion. It differs from the seven-argument _updateDeclaration that
        /// _updateDeclarationStatus calls when no detail document is present.
        /// </summary>
        private void _updateDeclaration(EdiDeclaration declBase, DeclarationStatusInfo declarationStatusInfo)
        {
            using (UbiTransactionScope transaction = new UbiTransactionScope(MainManager))
            {
                declBase.LastModificationStamp = new UbiTimestamp(declarationStatusInfo.ModificationStamp);
                ValidateTransactionScope(transaction);
            }
        }

        #endregion
        #region _updateDeclarationStatus

        /// <summary>
        /// Returns null when no declaration matches the shown id, and a failing EdiResult carrying
        /// the portal's user message when the status is a send error. Otherwise it returns the
        /// success result built at the start. Both early returns leave the scope before
        /// ValidateTransactionScope is reached.
        /// </summary>
        private EdiResult _updateDeclarationStatus(DeclarationStatusInfo declarationStatusInfo,ref EdiModifyObject objectsModified)
        {
            DeclarationBizlogStatusEnum status = _convertStatusToProtocol(declarationStatusInfo.Status); 

            // This default success result is what the method returns once the whole update path
            // has completed.
            EdiResult result = new EdiResult(true, null, false, false);
            using (UbiTransactionScope transaction = new UbiTransactionScope(this.MainManager))
            {
                EdiDeclaration ediDeclaration = GetDeclarationByIdxShownId(declarationStatusInfo.DeclarationId);
                if (ediDeclaration == null)
                {
                    return null;
                }
                ediDeclaration.LastModificationStamp = new UbiTimestamp(declarationStatusInfo.ModificationStamp);
                // The declaration is added to the modified list before the send-error check, so it
                // is reported in both outcomes.
                objectsModified.ListDeclarationModify.Add(ediDeclaration.InstanceId);
                // On a send error, processing stops here: Status, StatusName, the event log, the
                // declaration file and the status details are left untouched.
                if (this.IsSendErrorStatus(status))
                {
                    return new EdiResult(false, declarationStatusInfo.UserMessage, false);
                }
                // The declaration file wrapper is created before the new status is assigned. Later
                // it receives the decompressed detail document through ExtractBilan.
                EaiDeclarationFile file = EaiDeclarationFile.Create(this, ediDeclaration);

                ediDeclaration.Status = status;
                ediDeclaration.StatusName = this._getStatusName(status);
                // IsErrorStatus, IsEdiPortalStatus and IsFinalStatusOther are read after Status
                // has been reassigned, so they reflect the incoming status. Only these three kinds
                // of status produce an event log entry here.
                if ((ediDeclaration.IsErrorStatus || ediDeclaration.IsEdiPortalStatus) || ediDeclaration.IsFinalStatusOther)
                {
                    EaiEventLogSeverityEnum severity = this.IsErrorStatus(status) ? EaiEventLogSeverityEnum.Error : EaiEventLogSeverityEnum.Info;
                    // Both messages start as the product name plus the generic status text.
                    // Portal-supplied texts replace each one independently and are prefixed with
                    // the portal name. For example, when only ErrorMessage is filled, the event
                    // message shows the portal's text while the user message keeps the generic
                    // wording.
                    string eventMessage = string.Concat(new object[] { this.SharedManager.GetProductName(), " : ", this._getStatusMessage(status) });
                    string userMessage = string.Concat(new object[] { this.SharedManager.GetProductName(), " : ", this._getStatusMessage(status) });
                    if (!string.IsNullOrEmpty(declarationStatusInfo.ErrorMessage))
                    {
                        eventMessage = EdiDeclarationBaseStrings.PortalEdiName.ToString() + " : " + declarationStatusInfo.ErrorMessage;
                    }
                    if (!string.IsNullOrEmpty(declarationStatusInfo.UserMessage))
                    {
                        userMessage = EdiDeclarationBaseStrings.PortalEdiName.ToString() + " : " + declarationStatusInfo.UserMessage;
                    }
                    SharedManager.LogEvent(EdiDeclarationBaseStrings.UpdateStatusCode, ediDeclaration.ShownId, this._getDeclarationTypeName(ediDeclaration.Type), severity, userMessage, eventMessage, new UbiTimestamp());
                }

                // The stamp handed on to status detail processing is converted to local time,
                // whereas LastModificationStamp above was built from the raw value. The origin is
                // the product name only for the EdiTranslator status and the portal name
                // otherwise. The destination stays null on every path.
                UbiTimestamp ubiTimestamp = new UbiTimestamp(System.TimeZone.CurrentTimeZone.ToLocalTime(declarationStatusInfo.ModificationStamp));
                string originInfo = status.Equals(DeclarationBizlogStatusEnum.EdiTranslator) ? SharedManager.GetProductName() : EdiDeclarationBaseStrings.PortalEdiName;
                string destinationInfo = null;
                XmlNode documentQuittance = null;
                XmlDocument xmlDoc = null;
                EdiStatusDetailContainer[] statusDetailCollection = null;
                documentQuittance = declarationStatusInfo.StatusDetails;
                int versionAPE = 0;
                // The detail node is reloaded into a fresh XmlDocument from its OuterXml, so the
                // later parsing, which temporarily rewrites AssesmentDocument nodes, works on a
                // copy. When the format converts to BitDepthXml, the copy is first passed through
                // UnZipXmlDocument.
                if (documentQuittance != null)
                {
                    xmlDoc = new XmlDocument();
                    xmlDoc.LoadXml(documentQuittance.OuterXml);
                    xmlDoc = _convertDocumentFormatEnumToProtocol(declarationStatusInfo.DocumentFormat) == DocumentFormatEnum.BitDepthXml ? (XmlDocument)this.SharedManager.UnZipXmlDocument(xmlDoc) : xmlDoc;
                    // The version comes from the first StatusDetail only. A missing node or
                    // unparsable text leaves versionAPE at 0.
                    XmlNode versionNode = xmlDoc.SelectSingleNode("StatusDetails/StatusDetail/Version");
                    if (versionNode != null)
                    {
                        int.TryParse(versionNode.InnerText, out versionAPE);
                    }
                    // Details are processed only from version 2 upward. For example, a Version of
                    // "1" gives versionAPE 1, which skips this block. The else branch below is
                    // also skipped, because a document was present, so only the stamp and the log
                    // entry are applied.
                    if (versionAPE >= 2)
                    {
                        // In this branch the final flag comes straight from the incoming info.
                        // Parsing runs with flagFacilities false, so Facility and RecipientId
                        // nodes are optional and StatusDetail elements with empty text are
                        // skipped.
                        ediDeclaration.IsFinalStatus = declarationStatusInfo.IsFinalStatus;
                        statusDetailCollection = _parseXmlStatusDetailFromXmlDoc(ediDeclaration, xmlDoc, false);
                        this._saveStatusDetails(originInfo, destinationInfo, ediDeclaration, statusDetailCollection, ubiTimestamp, ref objectsModified);
                        file.ExtractBilan(xmlDoc);
                    }
                }
                else
                {
                    // With no detail document, the overload receives the origin, a null
                    // destination, the status, its final flag and the local-time stamp.
                    this._updateDeclaration(originInfo, destinationInfo, status, this.IsFinalStatus(status), ubiTimestamp, ediDeclaration, true);
                }
                ValidateTransactionScope(transaction);
            }
            return result;
        }
        #region _parseXmlStatusDetailFromXmlDoc

        /// <summary>
        /// Lecture des détails de statut d'un document XML
        /// </summary>
        /// <param name="decl"></param>
        /// <param name="docu"></param>
        /// <param name="flagFacilities"></param>
        /// <returns></returns>
        private static EdiStatusDetailContainer[] _parseXmlStatusDetailFromXmlDoc(EdiDeclaration decl, IXPathNavigable docu, bool flagFacilities)
        {
            // Récupérer le contenu
            XmlDocument xmlDoc = docu as XmlDocument;
            ArrayList statusDetails = new ArrayList();
            // docu must be an XmlDocument; any other IXPathNavigable makes the as-cast yield null,
            // which fails on this line. The whole decompressed document is written to the debug
            // log.
            UbiLog.Debug("Document décompressé : " + xmlDoc.InnerXml);

            // The leading "//" matches StatusDetail elements under a StatusDetails element at any
            // depth. When none are found, flagFacilities true raises a corrupted-detail error,
            // while false lets the loop run zero times and return an empty array.
            XmlNodeList xmlNodeCollection = xmlDoc.SelectNodes("//StatusDetails/StatusDetail");
            if (xmlNodeCollection.Count == 0)
            {
                if (flagFacilities)
                {
                    throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("StatusDetail"));
                }
            }
            for (Int32 i = 0; i < xmlNodeCollection.Count; i++)
            {
                XmlElement xmlNode = (XmlElement)xmlNodeCollection.Item(i);
                // Elements with no text are skipped only when flagFacilities is false. With true
                // they are parsed and then fail on the first required node.
                if (xmlNode.InnerText.Length == 0 && flagFacilities == false)
                {
                    continue;
                }

                XmlNode xmlVersionNode = xmlNode.SelectSingleNode("Version");
                XmlNode xmlInstanceIdNode = xmlNode.SelectSingleNode("InstanceIdEntite");
                XmlNode xmlTypeDocumentNode = xmlNode.SelectSingleNode("TypeDocument");
                XmlNode xmlMontantNode = xmlNode.SelectSingleNode("Montant");
                XmlNode xmlNomNode = xmlNode.SelectSingleNode("SalarieField/Nom");
                XmlNode xmlPrenomNode = xmlNode.SelectSingleNode("SalarieField/Prenom");
                XmlNode xmlNirNode = xmlNode.SelectSingleNode("SalarieField/Nir");
                XmlNode xmlMotifNode = xmlNode.SelectSingleNode("SalarieField/Motif");
                XmlNode xmlMatriculeNode = xmlNode.SelectSingleNode("SalarieField/Matricule");
                XmlNode xmlDateArretNode = xmlNode.SelectSingleNode("Period/PeriodBegin");
                XmlNode xmlEnterpriseNode = xmlNode.SelectSingleNode("Enterprise");
                // Creation of a new EdiStatusDetailContainer object
                EdiStatusDetailContainer statusDetail = new EdiStatusDetailContainer();
                if (xmlMontantNode != null)
                {
                    statusDetail.Montant = xmlMontantNode.InnerText;
                }

                // Employee is built as the name followed by the first name, separated by a space.
                // For example, Nom "X" with Prenom "Y" gives "X Y", while Prenom "Y" alone gives
                // "Y".
                if (xmlNomNode != null)
                {
                    statusDetail.Employee = xmlNomNode.InnerText;
                }
                if (xmlPrenomNode != null)
                {
                    if (!string.IsNullOrEmpty(statusDetail.Employee))
                    {
                        statusDetail.Employee = statusDetail.Employee + " " + xmlPrenomNode.InnerText;
                    }
                    else
                    {
                        statusDetail.Employee = xmlPrenomNode.InnerText;
                    }
                }
                if (xmlNirNode != null)
                {
                    statusDetail.NIR = xmlNirNode.InnerText;
                }

                if (xmlMotifNode != null)
                {
                    statusDetail.Motif = xmlMotifNode.InnerText;
                }
                if (xmlMatriculeNode != null)
                {
                    statusDetail.Matricule = xmlMatriculeNode.InnerText;
                }

                // DateArret reads the same Period/PeriodBegin node as the period start below,
                // using the current culture. It is not wrapped in a try, so unparsable text raises
                // out of the whole method.
                if (xmlDateArretNode != null)
                {
                    statusDetail.DateArret = new UbiDate(DateTime.Parse(xmlDateArretNode.InnerText, DateTimeFormatInfo.CurrentInfo, System.Globalization.DateTimeStyles.None));
                }
                if (xmlEnterpriseNode != null)
                {
                    statusDetail.Entreprise = xmlEnterpriseNode.InnerText;
                }

                // InstanceIdEntite defaults to the declaration's SBMId. Only when a Version node
                // exists can it be replaced by the InstanceIdEntite node, and TypeDocument is
                // likewise read only in that case.
                statusDetail.InstanceIdEntite = decl.SBMId;

                if (xmlVersionNode != null)
                {
                    int version;
                    Int32.TryParse(xmlVersionNode.InnerText, out version);
                    statusDetail.Version = version;
                    if (xmlInstanceIdNode != null)
                    {
                        statusDetail.InstanceIdEntite = xmlInstanceIdNode.InnerText;
                    }
                    if (xmlTypeDocumentNode != null)
                    {
                        statusDetail.TypeDocument = xmlTypeDocumentNode.InnerText;
                    }
                }

                // TaxDebtorId, TaxDebtorName, RecipientName, Status, IsFinalStatus and
                // ModificationStamp are required. A missing one raises a UbiException naming that
                // node, which stops parsing of the whole document.
                XmlNode xmlTaxdebtoridNode = xmlNode.SelectSingleNode("TaxDebtor" + "/" + "TaxDebtorId");
                if (xmlTaxdebtoridNode == null)
                {
                    throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("TaxDebtorId"));
                }
                String taxDebtorId = xmlTaxdebtoridNode.InnerText;

                XmlNode xmlTaxdebtornameNode = xmlNode.SelectSingleNode("TaxDebtor" + "/" + "TaxDebtorName");
                if (xmlTaxdebtornameNode == null)
                {
                    throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("TaxDebtorName"));
                }
                String taxDebtorName = xmlTaxdebtornameNode.InnerText;

                String periodBegin = null;
                XmlNode xmlPeriodBeginNode = xmlNode.SelectSingleNode("Period" + "/" + "PeriodBegin");
                if (xmlPeriodBeginNode != null)
                {
                    periodBegin = xmlPeriodBeginNode.InnerText;
                }

                String periodEnd = null;
                XmlNode xmlPeriodEndNode = xmlNode.SelectSingleNode("Period" + "/" + "PeriodEnd");
                if (xmlPeriodEndNode != null)
                {
                    periodEnd = xmlPeriodEndNode.InnerText;
                }

                String recipientId = null;
                // RecipientId is required only when facilities are expected. Otherwise it stays
                // null when absent.
                if (flagFacilities)
                {
                    XmlNode xmlRecipientidNode = xmlNode.SelectSingleNode("Recipient" + "/" + "RecipientId");
                    if (xmlRecipientidNode == null)
                    {
                        throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("RecipientId"));
                    }
                    recipientId = xmlRecipientidNode.InnerText;
                }
                else
                {
                    XmlNode xmlRecipientidNode = xmlNode.SelectSingleNode("Recipient" + "/" + "RecipientId");
                    if (xmlRecipientidNode != null)
                        recipientId = xmlRecipientidNode.InnerText;
                }

                XmlNode xmlRecipientnameNode = xmlNode.SelectSingleNode("Recipient" + "/" + "RecipientName");
                if (xmlRecipientnameNode == null)
                {
                    throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("RecipientName"));
                }
                String recipientName = xmlRecipientnameNode.InnerText;

                // For disability declarations, a non-blank trimmed RecipientNature is appended to
                // the recipient name. For example, name "N" with nature "P" gives "N - P".
                if (decl.Type == EdiDeclarationDeclarationTypeEnum.DisabilityDeclaration)
                {
                    XmlNode xmlRecipientNatureNode = xmlNode.SelectSingleNode("Recipient" + "/" + "RecipientNature");
                    if (xmlRecipientNatureNode != null)
                    {
                        if (!string.IsNullOrEmpty(xmlRecipientNatureNode.InnerText.Trim()))
                        {
                            recipientName = recipientName + " - " + xmlRecipientNatureNode.InnerText.Trim();
                        }

                    }
                }

                ArrayList facilityCollection = new ArrayList();
                // Facilities are read only when flagFacilities is true, and at least one Facility
                // with both FacilityId and FacilityName must then be present. Otherwise the
                // container gets an empty array.
                if (flagFacilities)
                {
                    XmlNodeList xmlFacilityNodeCollection = xmlNode.SelectNodes("Facilities" + "/" + "Facility");
                    if (xmlFacilityNodeCollection.Count == 0)
                    {
                        throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("Facility"));
                    }
                    foreach (XmlNode xmlFacilityNode in xmlFacilityNodeCollection)
                    {
                        XmlNode xmlFacilityidNode = xmlFacilityNode.SelectSingleNode("FacilityId");
                        if (xmlFacilityidNode == null)
                        {
                            throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("FacilityId"));
                        }
                        string facilityId = xmlFacilityidNode.InnerText;

                        XmlNode xmlFacilitynameNode = xmlFacilityNode.SelectSingleNode("FacilityName");
                        if (xmlFacilitynameNode == null)
                        {
                            throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("FacilityName"));
                        }
                        string facilityName = xmlFacilitynameNode.InnerText;

                        // add facility in facility collection
                        EdiFacilityContainer newFacility = new EdiFacilityContainer();
                        newFacility.FacilityId = facilityId;
                        newFacility.FacilityName = facilityName;
                        facilityCollection.Add(newFacility);
                    }
                }

                XmlNode xmlStatusNode = xmlNode.SelectSingleNode("Status");
                if (xmlStatusNode == null)
                {
                    throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("Status"));
                }
                String statusStr = xmlStatusNode.InnerText;

                DeclarationBizlogStatusEnum status;
                try
                {
                    // The AssesmentDocument text may carry an embedded report. When the text
                    // contains "?>", only the part after it is kept, and it is stored as plain
                    // text. When it does not, the text is reparsed as markup so that a StatusBilan
                    // child can be selected. For example, "<StatusBilan>KO</StatusBilan>" yields
                    // OversementKO.
                    XmlNode reportNode = xmlNode.SelectSingleNode("AssesmentDocument");
                    if (reportNode != null)
                    {
                        string innerXmlTemp = reportNode.InnerXml;
                        int idPiCheck = CultureInfo.CurrentCulture.CompareInfo.IndexOf(reportNode.InnerText, "?>");
                        if (idPiCheck >= 0)
                        {
                            reportNode.InnerText = reportNode.InnerText.Substring(idPiCheck + 2);
                        }
                        else
                        {
                            reportNode.InnerXml = reportNode.InnerText;
                        }
                        XmlNode statusStrBiliNode = reportNode.SelectSingleNode("StatusBilan");
                        if (statusStrBiliNode != null)
                        {
                            if (!string.IsNullOrEmpty(statusStrBiliNode.InnerText.Trim()))
                            {
                                statusStr = statusStrBiliNode.InnerText.Trim();
                                // A non-blank StatusBilan takes precedence over the Status node
                                // and uses the bilan mapping. Otherwise Status is converted
                                // through _convertStatusToEnum.
                                status = _convertStatusBilanToEnum(statusStr);
                            }
                            else
                            {
                                status = _convertStatusToEnum(statusStr);
                            }
                        }
                        else
                        {
                            status = _convertStatusToEnum(statusStr);
                        }
                        // The original inner markup is restored once the bilan has been read, so
                        // the node keeps its earlier content.
                        reportNode.InnerXml = innerXmlTemp;
                    }
                    else
                    {
                        status = _convertStatusToEnum(statusStr);
                    }
                }
                catch
                {
                    // Any exception in the report handling, such as text that is not valid markup,
                    // falls back to converting the plain Status value.
                    status = _convertStatusToEnum(statusStr);
                }
                XmlNode xmlIsFinalStatusNode = xmlNode.SelectSingleNode("IsFinalStatus");
                if (xmlIsFinalStatusNode == null)
                {
                    throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("IsFinalStatus"));
                }
                String isFinalStatusStr = xmlIsFinalStatusNode.InnerText;
                bool isFinalStatus = false;
                try
                {
                    // A value UbiBoolean.Parse rejects is logged at debug level and rethrown as a
                    // UbiException stating that IsFinalStatus has a corrupted value.
                    isFinalStatus = UbiBoolean.Parse(isFinalStatusStr);
                }
                catch (Exception e)
                {
                    String errorString = EdiDeclarationStrings.StatusDetailCorruptedValueMessage("IsFinalStatus");
                    UbiLog.Debug(e);
                    throw new UbiException(errorString);
                }

                // UserMessage and ErrorMessage are optional and stay null when their node is
                // absent.
                String userMessage = xmlNode.SelectSingleNode("UserMessage")?.InnerText;
                String errorMessage = xmlNode.SelectSingleNode("ErrorMessage")?.InnerText;

                XmlNode xmlModificationStampNode = xmlNode.SelectSingleNode("ModificationStamp");
                if (xmlModificationStampNode == null)
                {
                    throw new UbiException(EdiDeclarationStrings.StatusDetailCorruptedMessage("ModificationStamp"));
                }
                String modificationStampStr = xmlModificationStampNode.InnerText;
                DateTime modificationStamp;
                try
                {
                    // The stamp is parsed with the current culture, and a failure is rethrown as a
                    // corrupted-value UbiException after the original exception has been logged.
                    modificationStamp = DateTime.Parse(modificationStampStr, DateTimeFormatInfo.CurrentInfo, System.Globalization.DateTimeStyles.None);
                }
                catch (Exception e)
                {
                    string errorString = EdiDeclarationStrings.StatusDetailCorruptedValueMessage("ModificationStamp");
                    UbiLog.Debug(e);
                    throw new UbiException(errorString);
                }
                UbiTimestamp lastModificationStamp = new UbiTimestamp(modificationStamp);

                // Asignation of StatusDetailContainer values
                statusDetail.TaxDebtorName = taxDebtorName;
                statusDetail.TaxDebtorId = taxDebtorId;
                statusDetail.RecipientName = recipientName;
                statusDetail.RecipientId = recipientId;
                statusDetail.IsFinalStatus = isFinalStatus;
                statusDetail.LastModificationStamp = lastModificationStamp;
                statusDetail.Status = status;
                statusDetail.ErrorMessage = errorMessage;
                statusDetail.UserMessage = userMessage;
                // A missing period bound defaults to the current time. PeriodInterval is the whole
                // number of days divided by 32, plus one. For example, 1 January to 31 March is 89
                // days, and 89 / 32 = 2 gives 3. When both bounds are missing, the interval is 1.
                // A parse failure is only logged, so fields assigned before it keep their values
                // and PeriodInterval keeps its default.
                try
                {
                    DateTime startDate;
                    if (!string.IsNullOrEmpty(periodBegin))
                    {
                        startDate = DateTime.Parse(periodBegin, DateTimeFormatInfo.CurrentInfo, System.Globalization.DateTimeStyles.None);
                    }
                    else
                    {
                        startDate = DateTime.Now;
                    }
                    statusDetail.PeriodBegin = new UbiDate(startDate);

                    DateTime endDate;
                    if (!string.IsNullOrEmpty(periodEnd))
                    {
                        endDate = DateTime.Parse(periodEnd, DateTimeFormatInfo.CurrentInfo, System.Globalization.DateTimeStyles.None);
                    }
                    else
                    {
                        endDate = DateTime.Now;
                    }
                    statusDetail.PeriodEnd = new UbiDate(endDate);

                    TimeSpan ts = endDate - startDate;
                    statusDetail.PeriodInterval = ts.Days / 32 + 1;
                }
                catch (Exception e)
                {
                    UbiLog.Debug(e);
                }

                statusDetail.Facilities = (EdiFacilityContainer[])facilityCollection.ToArray(typeof(EdiFacilityContainer));

                // Store in container the value
                statusDetails.Add(statusDetail);
            }

            // Containers come out in the document order of the StatusDetail elements that were not
            // skipped.
            return (EdiStatusDetailContainer[])statusDetails.ToArray(typeof(EdiStatusDetailContainer));
        }

        #endregion
        #region _convertStatusBilanToEnum

        /// <summary>
        /// Maps the trimmed StatusBilan code, with case-sensitive matching. Any unlisted code,
        /// including lowercase "ok", maps to OVersementOk, the same result as "OK".
        /// </summary>
        private static DeclarationBizlogStatusEnum _convertStatusBilanToEnum(String statusStr)
        {
            switch (statusStr)
            {
                case "OK":
                    return DeclarationBizlogStatusEnum.OVersementOk;
                case "ANO":
                    return DeclarationBizlogStatusEnum.ComplementANO;
                case "KO":
                    return DeclarationBizlogStatusEnum.OversementKO;
                case "R":
                    return DeclarationBizlogStatusEnum.Traved;
                case "C":
                    return DeclarationBizlogStatusEnum.Conforme;
                default:
                    return DeclarationBizlogStatusEnum.OVersementOk;
            }
        }

        #endregion
        #region _saveStatusDetails

        /// <summary>
        /// Recupere l'accuse et le sauvegarde
        /// </summary>
        private Boolean _saveStatusDetails(String origine, String destination, EdiDeclaration declaration, EdiStatusDetailContainer[] statusDetails, UbiTimestamp modificationStamp, ref EdiModifyObject statusModified)
        {
            // An empty array returns false at once, so nothing is created, updated or deleted, not
            // even for social declarations.
            if (statusDetails.Length == 0)
            {
                return false;
            }

            ArrayList statusDetailIds = new ArrayList();
            String declarationId = declaration.SBMId;
            UbiDate periodBegin = null;
            UbiDate periodEnd = null;
            int periodInterval = 0;

            Boolean isChanged = false;

            DeclarationBizlogStatusEnum mainStatus = statusDetails[0].Status;
            Boolean isChangeStatusEnum = false;
            GetStatusDetails("DeclarationId = " + UbiString.Quote(declarationId), null, null);
            for (int i = 0; i < statusDetails.Length; i++)
            {
                DeclarationBizlogStatusEnum status = statusDetails[i].Status;

                // check whether the status differs from the main status
                if (isChangeStatusEnum == false && status != mainStatus)
                    isChangeStatusEnum = true;

                // A detail counts as final when its container says so, or when its status is final
                // or an error. Only error statuses mark the send as unsuccessful, which drives the
                // log severity below.
                bool isFinalStatus = statusDetails[i].IsFinalStatus || this.IsFinalStatus(status) || this.IsErrorStatus(status);
                bool isSendSsuccess = !IsErrorStatus(status);

                // RecipientName and TaxDebtorName are trimmed without a null check. Containers
                // from _parseXmlStatusDetailFromXmlDoc always fill them from required nodes.
                string receptorName = statusDetails[i].RecipientName.Trim();
                string declarantName = statusDetails[i].TaxDebtorName.Trim();

                // construction des noms des entreprises déclarées
                periodBegin = statusDetails[i].PeriodBegin;
                periodEnd = statusDetails[i].PeriodEnd;
                periodInterval = statusDetails[i].PeriodInterval;
                // The facility label starts as one space, and each facility name is appended
                // followed by " + ". When at least one name was added, the trailing three
                // characters are cut. For example, facilities A and B give " A + B + ", which
                // becomes " A + B", while no facilities leave the single space.
                string annexe = new string(' ', 1);
                foreach (var facility in statusDetails[i].Facilities)
                {
                    annexe = annexe + facility.FacilityName + " + ";
                }
                if (annexe.Length > 1)
                    annexe = annexe.Substring(0, annexe.Length - 3);
                // An event is logged only when the detail carries a portal error or user message.
                // The message reads product or portal name, then the bracketed declarant,
                // facilities and recipient, then the status text or the portal's own text.
                if (!string.IsNullOrEmpty(statusDetails[i].ErrorMessage) || !string.IsNullOrEmpty(statusDetails[i].UserMessage))
                {
                    string eventMessage = this.SharedManager.GetProductName() + " : [" + declarantName + "] [" + annexe + "] [" + receptorName + "] " + this._getStatusMessage(status);
                    string userMessage = this.SharedManager.GetProductName() + " : [" + declarantName + "] [" + annexe + "] [" + receptorName + "] " + this._getStatusMessage(status);
                    if (statusDetails[i].ErrorMessage != null && statusDetails[i].ErrorMessage.Length > 0)
                        eventMessage = EdiDeclarationBaseStrings.PortalEdiName.ToString() + " : [" + declarantName + "] [" + annexe + "] [" + receptorName + "] " + statusDetails[i].ErrorMessage;
                    if (statusDetails[i].UserMessage != null && statusDetails[i].UserMessage.Length > 0)
                        userMessage = EdiDeclarationBaseStrings.PortalEdiName.ToString() + " : [" + declarantName + "] [" + annexe + "] [" + receptorName + "] " + statusDetails[i].UserMessage;

                    EaiEventLogSeverityEnum severity = isSendSsuccess ? EaiEventLogSeverityEnum.Info : EaiEventLogSeverityEnum.Error;
                    this.SharedManager.LogEvent(EdiDeclarationBaseStrings.UpdateStatusCode, declaration.ShownId, this._getDeclarationTypeName(declaration.Type), severity, userMessage, eventMessage, new UbiTimestamp());
                }

                EdiStatusDetailContainer current = statusDetails[i];
                string recipientId = current.RecipientId;
                string taxDebtorId = current.TaxDebtorId;
                // An empty TypeDocument is stored as "Déclaration".
                string typeDocument = string.IsNullOrEmpty(current.TypeDocument) ? "Déclaration" : current.TypeDocument;
                string declFacilityId = string.Empty;
                string declFacilityName = string.Empty;

                {
                    #region Creation d'un StatusDetail

                    // Check if there is already a StatusDetail objects owned by the declaration in progress
                    EdiStatusDetail localStatusDetail = null;
                    // The existing record is looked up by the declaration's SBMId and the detail's
                    // InstanceIdEntite, which the parser sets to the SBMId when no id node is
                    // present.
                    localStatusDetail = this.GetStatusDetail(declarationId, current.InstanceIdEntite);
                    if (localStatusDetail == null)
                    {
                        // create new object
                        DeclarationBizlogStatusEnum statusIteration = _convertToStatusDetailStatus(current.Status);
                        // In a new record, FacilityId and FacilityName take the tax debtor's id
                        // and name, because both declFacilityId and declFacilityName are empty
                        // strings. Every creation sets isChanged. Missing period dates default to
                        // today. A non-empty StatusId is recorded so the deletion pass below keeps
                        // the record.
                        EdiDeclaration declarationToProcess = GetDeclaration(declarationId);
                        EdiStatusDetail ediStatusDetail = null;

                        ediStatusDetail = this.CreateStatusDetail();
                        ediStatusDetail.TypeDocument = typeDocument;
                        ediStatusDetail.DeclarationSBMId = declarationId;
                        ediStatusDetail.DeclarationId = declarationId;
                        ediStatusDetail.FacilityId = string.IsNullOrEmpty(declFacilityId) ? taxDebtorId : declFacilityId;
                        ediStatusDetail.FacilityName = string.IsNullOrEmpty(declFacilityName) ? current.TaxDebtorName : declFacilityName;
                        ediStatusDetail.RecipientId = recipientId;
                        ediStatusDetail.TaxDebtorId = taxDebtorId;
                        ediStatusDetail.RecipientName = current.RecipientName;
                        ediStatusDetail.TaxDebtorName = current.TaxDebtorName;
                        isChanged = true;
                        ediStatusDetail.Status = statusIteration;
                        ediStatusDetail.StatusName = this._getStatusName(statusIteration);
                        ediStatusDetail.IsFinalStatus = isFinalStatus;
                        ediStatusDetail.LastModificationStamp = current.LastModificationStamp;
                        ediStatusDetail.Declaration = declarationToProcess;
                        ediStatusDetail.PeriodBegin = periodBegin;
                        ediStatusDetail.PeriodEnd = periodEnd;
                        ediStatusDetail.Periodicite = periodInterval;
                        ediStatusDetail.StatusId = current.InstanceIdEntite;
                        ediStatusDetail.Montant = current.Montant;
                        ediStatusDetail.NIR = current.NIR;
                        ediStatusDetail.Matricule = current.Matricule;
                        ediStatusDetail.DateArret = current.DateArret;
                        ediStatusDetail.Salaried = current.Employee;
                        ediStatusDetail.Motif = current.Motif;
                        ediStatusDetail.Entreprise = current.Entreprise;
                        if (ediStatusDetail.PeriodBegin == null)
                        {
                            ediStatusDetail.PeriodBegin = new UbiDate(DateTime.Now);
                        }
                        if (ediStatusDetail.PeriodEnd == null)
                        {
                            ediStatusDetail.PeriodEnd = new UbiDate(DateTime.Now);
                        }
                        if (!string.IsNullOrEmpty(ediStatusDetail.StatusId))
                        {
                            statusDetailIds.Add(ediStatusDetail.StatusId);
                        }
                        statusModified.ListStatusDetailAdd.Add(ediStatusDetail.InstanceId);
                    }
                    else
                    {
                        // The stored StatusId is recorded before being overwritten. Because the
                        // lookup used the same value, it equals current.InstanceIdEntite.
                        if (!string.IsNullOrEmpty(localStatusDetail.StatusId))
                        {
                            statusDetailIds.Add(localStatusDetail.StatusId);
                        }
                        // Update object
                        DeclarationBizlogStatusEnum statusIteration = _convertToStatusDetailStatus(current.Status);
                        EdiStatusDetail statusDetailToProcess = null;
                        statusDetailToProcess = localStatusDetail;
                        // On update, isChanged is set only when the converted status differs.
                        // Unlike creation, the period dates are copied without the today fallback.
                        // FacilityId, RecipientId, TaxDebtorId and RecipientName are left as they
                        // were.
                        if (statusDetailToProcess.Status != statusIteration)
                        {
                            isChanged = true;
                        }
                        statusDetailToProcess.Status = statusIteration;
                        statusDetailToProcess.TypeDocument = typeDocument;
                        statusDetailToProcess.IsFinalStatus = isFinalStatus;
                        statusDetailToProcess.StatusName = this._getStatusName(statusIteration);
                        statusDetailToProcess.LastModificationStamp = current.LastModificationStamp;
                        statusDetailToProcess.PeriodBegin = periodBegin;
                        statusDetailToProcess.PeriodEnd = periodEnd;
                        statusDetailToProcess.Periodicite = periodInterval;
                        statusDetailToProcess.FacilityName = string.IsNullOrEmpty(declFacilityName) ? current.TaxDebtorName : declFacilityName;
                        statusDetailToProcess.StatusId = current.InstanceIdEntite;
                        statusDetailToProcess.Montant = current.Montant;
                        statusDetailToProcess.NIR = current.NIR;
                        statusDetailToProcess.Matricule = current.Matricule;
                        statusDetailToProcess.DateArret = current.DateArret;
                        statusDetailToProcess.Salaried = current.Employee;
                        statusDetailToProcess.Motif = current.Motif;
                        statusDetailToProcess.Entreprise = current.Entreprise;

                        statusModified.ListStatusDetailModify.Add(statusDetailToProcess.InstanceId);
                    }

                    #endregion
                }
            }
            {
                // Delete unseen StatusDetail (Deleted by portal)
                if (declaration.Type == EdiDeclarationDeclarationTypeEnum.SocialDeclaration)
                {
                    // For social declarations, every stored detail whose StatusId was not seen in
                    // this report is deleted. For example, stored ids a, b and c with reported ids
                    // a and c delete b. Candidates are collected first, so the StatusDetails
                    // collection is not changed while it is being enumerated.
                    ArrayList recordsToDelete = new ArrayList();
                    foreach (EdiStatusDetail iteration in declaration.StatusDetails)
                    {
                        if (!statusDetailIds.Contains(iteration.StatusId))
                        {
                            recordsToDelete.Add(iteration);
                        }
                    }
                    if (recordsToDelete.Count > 0)
                    {
                        // One error container is shared by all deletions, so its count
                        // accumulates. Its errors are only written to the debug log and never stop
                        // the loop or the method. Each InstanceId is added to the delete list
                        // before DeleteStatusDetail is called.
                        Ubiquis.Kernel.Core.UbiErrorContainer scopedEx = new Ubiquis.Kernel.Core.UbiErrorContainer();
                        foreach (EdiStatusDetail iter in recordsToDelete)
                        {
                            statusModified.ListStatusDetailDelete.Add(iter.InstanceId);
                            this.DeleteStatusDetail(iter, scopedEx);
                            if (scopedEx.ErrorCount > 0)
                            {
                                UbiLog.Debug("Erreur :" + scopedEx.ErrorCount);
                                foreach (UbiError ub in scopedEx.Errors)
                                {
                                    UbiLog.Debug(ub.Message);
                                }

                            }

                        }
                    }
                }
            }

            // The result is true when at least one record was created or changed status. Deletions
            // do not affect it.
            return isChanged;


        }


        public EdiStatusDetail GetStatusDetail(string declarationId, string statusId)
        {
            // Returns the first record from the index lookup, or null when the lookup yields null
            // or an empty list.
            UbiList<EdiStatusDetail> list= GetStatusDetailByIdxStatus(declarationId, statusId);
            if (list == null || list.Count <=0)
                return null;
            return list[0];
        }

        #endregion
        #region _updateStatusDetailLinked

        /// <summary>
        /// Met à jour les statuts des details liés
        /// </summary>
        /// <param name="statusHead"></param>
        private void _updateStatusDetailLinked(EdiStatusDetail statusHead)
        {

            // Copies Status, StatusName, IsFinalStatus and LastModificationStamp from the head
            // record to each detail of the same declaration that shares its RecipientId and
            // TaxDebtorId but has a different FacilityId. The head itself is never rewritten. This
            // scope ends with transaction.Commit() rather than ValidateTransactionScope.
            using (UbiTransactionScope transaction = new UbiTransactionScope(MainManager))
            {
                foreach (EdiStatusDetail statusDetail in statusHead.Declaration.StatusDetails)
                {
                    if (statusDetail.FacilityId != statusHead.FacilityId && statusDetail.RecipientId == statusHead.RecipientId && statusDetail.TaxDebtorId == statusHead.TaxDebtorId)
                    {
                        statusDetail.Status = statusHead.Status;
                        statusDetail.StatusName = statusHead.StatusName;
                        statusDetail.IsFinalStatus = statusHead.IsFinalStatus;
                        statusDetail.LastModificationStamp = statusHead.LastModificationStamp;
                    }
                }
                transaction.Commit();
            }
        }
        #endregion
        #endregion
    }
}
