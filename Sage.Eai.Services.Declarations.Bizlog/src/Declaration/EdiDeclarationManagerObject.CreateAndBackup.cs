/*
 * Creates, imports and exports declaration records. CreateDeclaration fills a new declaration
 * inside a transaction scope from application, portal and declaration data, records notification
 * emails, and then stores a portal login once the scope's block has closed.
 * ImportBackupDeclaration deserializes an XML backup file, rebuilds the inputs CreateDeclaration
 * expects, then stores and analyses the document; if that fails, it deletes the new declaration.
 * BackupDeclarationOnDisk works the other way: it loads the stored document, assembles a header
 * and body, serializes them to the target file and only then updates the declaration status.
 * Smaller helpers pick the next numbered EDI file name, convert between CSV and declarations, set
 * a visual's expanded flag and check authorization fields.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

using Eai.Services.Declarations.Bizlog.Backup;
using Eai.Services.Declarations.Bizlog.Main;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Expressions;
using Eai.Services.Declarations.Model.Declaration;
using Eai.Shell.Model.Shared;
using Eai.Shell.Model.SagePortal;
using Eai.Services.Declarations.Bizlog.Declaration.Files;
using System.IO;
using Eai.Shell.Bizlog.Main;
using Eai.Services.Declarations.Protocol;
using System.Collections.Concurrent;
using Eai.Shell.Model.Services;
using System.Security.Principal;
using Eai.Shell.Model;
using SageID.OAuthClientLibrary.Interfaces;
using Eai.Shell.Adaptor;
using AuthenticationMethod = Eai.Shell.Model.SagePortal.AuthenticationMethod;

namespace Eai.Services.Declarations.Bizlog.Declaration
{
	public sealed partial class EdiDeclarationManagerObject : EdiManagerObject, IEdiDeclarationManager
	{
        #region files

        /// <summary>
        /// Returns the base path for the next EDI file of a given name. Among the files in
        /// directory that match name*.edi, it cuts lengthExt characters off each path, keeps the
        /// one that sorts highest and increments its last three digits. For example, with
        /// decl_004.edi and decl_012.edi and lengthExt 4, "...\decl_012" wins and "...\decl_013" is
        /// returned. The trimmed path must end in three digits, or int.Parse throws.
        /// </summary>
        private string _getFirstFileName(string directory, string name, int lengthExt)
        {
            string pattern = name + "*.edi";
            string[] files = Directory.GetFiles(directory, pattern);
            string first = null;
            string current;
            foreach (string file in files)
            {
                // The first match seeds the comparison, so a directory with a single match still
                // yields a candidate.
                if (first == null)
                {
                    // The cut is clamped at zero, so a path shorter than lengthExt becomes an
                    // empty string instead of making Substring throw.
                    first = file.Substring(0, (file.Length - lengthExt > 0) ? file.Length - lengthExt : 0);
                }
                current = file.Substring(0, (file.Length - lengthExt > 0) ? file.Length - lengthExt : 0);
                // The comparison is culture-sensitive rather than ordinal. With equal prefixes and
                // fixed three-digit suffixes, the highest suffix wins.
                if (System.Globalization.CultureInfo.CurrentCulture.CompareInfo.Compare(current, first) > 0)
                {
                    first = current;
                }
            }

            if (first != null)
            {
                // increment the last 3 number
                int number = int.Parse(first.Substring(first.Length - 3), System.Globalization.CultureInfo.CurrentCulture);
                number++;
                // Pads by prefixing zeros and keeping the last three characters: 13 becomes
                // "00013" and then "013". For 999 + 1, "0001000" becomes "000".
                string numberAsString = "000" + number;
                numberAsString = numberAsString.Substring(numberAsString.Length - 3);

                first = first.Substring(0, first.Length - 3) + numberAsString;
            }
            else
            {
                // Used when nothing matches. The result carries no extension and starts the
                // sequence at 001.
                first = directory + @"\" + name + "_001";
            }

            return first;
        }
        #endregion
        #region CreateEDIDeclaration

        /// <summary>
        /// Builds a declaration and its portal login. The id comes from declarationInfo or, if that
        /// is null, from a new GUID. The record fields and notification emails are written inside
        /// one transaction scope. The login is chosen in this order: the client code with an empty
        /// password when PostAzure is set; otherwise the caller's portal login if one is given;
        /// otherwise the authorization portal login if one exists. If none of these applies, no
        /// login is stored.
        /// </summary>
        public EdiDeclaration CreateDeclaration(EdiDeclarationDeclarationTypeEnum type, EaiApplicationInfo applicationInfo, EaiPortalInfo portalInfo, bool keepPassword,
            Eai.Services.Declarations.Protocol.DeclarationInfo declarationInfo, TaxDebtorInfo taxDebtor, bool isXmlFormat, bool fileResponse, bool isFromImport, DateTime createTime)
        {
            string declId;
            // Only a null DeclarationId produces a GUID. An empty string is kept as the id.
            if (declarationInfo.DeclarationId == null)
            {
                declId = Guid.NewGuid().ToString();
            }
            else
            {
                declId = declarationInfo.DeclarationId;
            }
            EdiDeclaration decl = null;
            // The block ends with ValidateTransactionScope. An exception thrown while the fields
            // are being filled leaves the block before that call is reached.
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                decl = CreateDeclaration();
                decl.SBMId = declId;
                decl.Type = type;
                decl.IsXmlFormat = isXmlFormat;
                decl.CreationStamp = new UbiTimestamp(createTime);
                decl.OpCoCode = _convertOpCoCodeFromAdaptor(declarationInfo.OpCoCode);
                decl.Status = DeclarationBizlogStatusEnum.NotSent;
                decl.StatusName = _getStatusName(DeclarationBizlogStatusEnum.NotSent);
                decl.ProductId = applicationInfo.ProductId;
                decl.IsFromImport = isFromImport;
                decl.SerialNumber = applicationInfo.SerialNumber;
                decl.Version = applicationInfo.Version;
                decl.ProductName = applicationInfo.Name;
                // Without a period, both bounds default to today's date.
                if (declarationInfo.Period != null)
                {
                    decl.PeriodBegin = new UbiDate(declarationInfo.Period.Begin);
                    decl.PeriodEnd = new UbiDate(declarationInfo.Period.End);
                }
                else
                {
                    decl.PeriodBegin = new UbiDate(DateTime.Now);
                    decl.PeriodEnd = new UbiDate(DateTime.Now);
                }

                // A supplied tax debtor is ignored for salary treatment summary declarations.
                if (type != EdiDeclarationDeclarationTypeEnum.SalaryTreatmentSummaryDeclaration && taxDebtor != null)
                {
                    decl.TaxDebtorId = taxDebtor.TaxDebtorId;
                    decl.TaxDebtorName = taxDebtor.TaxDebtorName;
                }
                if (portalInfo != null)
                {
                    decl.PortalName = portalInfo.PortalName;
                    Eai.Shell.Kernel.ServiceTypeEnum serviceType = ConvertServiceTypeFromAdaptor(type);
                    // Addresses are split on ';'. Each one that passes IsValidEmail gets a
                    // notification record keyed by the declaration id and is appended; the others
                    // are dropped. For example, with A;B;C where only B fails, the result is
                    // "A;C".
                    if (!string.IsNullOrEmpty(portalInfo.EMail))
                    {
                        string[] emails = portalInfo.EMail.Split(';');
                        if (emails != null)
                        {
                            string emailString = string.Empty;
                            foreach (string email in emails)
                            {
                                if (email.IsValidEmail())
                                {
                                    SharedManager.CreateNotificationEmail(serviceType, email, false, decl.SBMId);
                                    emailString = emailString + email + ";";
                                }
                            }
                            if (emailString.Length > 0)
                            {
                                // Removes the trailing separator. If no address passed,
                                // NotificationEmail is set to an empty string rather than left
                                // unset.
                                emailString = emailString.Substring(0, emailString.Length - 1);
                            }
                            decl.NotificationEmail = emailString;
                        }
                    }
                }
                // A null comment leaves Comment at whatever CreateDeclaration() gave it.
                if (declarationInfo.Comments != null)
                {
                    decl.Comment = declarationInfo.Comments;
                }
                decl.Description = declarationInfo.Description;
                decl.Origine = applicationInfo.Name;
                // Destination is this host's product name, while Origine is the calling
                // application's name.
                decl.Destination = SharedManager.GetProductName();

                decl.FileResponse = fileResponse;
                decl.TraductEdiFileName = declarationInfo.OutputFileName;

                // Stores the PostAzure setting as it was at creation time. The same flag then
                // decides, below, which login is recorded.
                decl.SendToFrontal = EdiHelper.PostAzure;

                // new : if type of import, copy the SBMId to show the correct id
                decl.ShownId = decl.SBMId;
                // A fresh declaration starts with its modification stamp equal to its creation
                // stamp.
                decl.LastModificationStamp = decl.CreationStamp;

                ValidateTransactionScope(scope);
            }

            // The login records are created after the scope's block has ended, so they are not
            // written inside that scope.
            if (EdiHelper.PostAzure)
            {
                SharedManager.CreatePortalLogin(declId, EdiHelper.CodeClient, string.Empty, keepPassword);
            }
            else if (portalInfo != null && !string.IsNullOrEmpty(portalInfo.Login))
            {
                SharedManager.CreatePortalLogin(declId, portalInfo.Login, portalInfo.Password, keepPassword);
            }
            else
            {
                // Last resort. When no authorization portal login exists either, the declaration
                // has no login record.
                EaiLogin authLogin = SharedManager.GetAuthorizationPortalLogin();
                if (authLogin != null)
                {
                    SharedManager.CreatePortalLogin(declId, authLogin.Login, authLogin.DecryptPassword, keepPassword);
                } 
            }

            return decl;
        }

        /// <summary>
        /// Reuses the caller's transaction when one is open. Otherwise it wraps the work in its own
        /// scope and validates it, so a nested call never opens a second scope.
        /// </summary>
        public EdiDeclaration CreateDeclarationFromCSVFile(EdiDeclarationDeclarationTypeEnum type, string fileName)
        {
            EdiDeclaration decl;
            if (MainManager.IsInTransaction) decl = _createDeclarationFromCSVFile(type, fileName);
            else
            {
                using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
                {
                    decl = _createDeclarationFromCSVFile(type, fileName);
                    ValidateTransactionScope(scope);
                }
            }

            return decl;
        }

        /// <summary>
        /// Fills a declaration shell with a new GUID id, fixed type and fixed product values, then
        /// hands it to the file object to parse the CSV. The declaration that CreateFromCSV returns
        /// replaces the shell, and the checksum is written on that returned object.
        /// </summary>
        private EdiDeclaration _createDeclarationFromCSVFile(EdiDeclarationDeclarationTypeEnum typeD, string fileName)
        {
            EdiDeclaration decl = CreateDeclaration();
            decl.SBMId = Guid.NewGuid().ToString();
            decl.ShownId = decl.SBMId;
            decl.Type = EdiDeclarationDeclarationTypeEnum.Cac40SellingPricing;
            decl.CreationStamp = new UbiTimestamp(DateTime.Now);
            decl.SerialNumber = "23456";
            decl.ProductName = "Rib2Iban StandAlone";
            decl.ProductId = "RIBCSV";

            // The cast requires EaiDeclarationFile.Create to return an EaiRibToIbanDeclarationFile
            // for this declaration; any other result throws InvalidCastException.
            EaiRibToIbanDeclarationFile obj = (EaiRibToIbanDeclarationFile)EaiDeclarationFile.Create(this, decl);
            decl = obj.CreateFromCSV(fileName);
            decl.WriteChecksumDeclaration();

            return decl;
        }

        /// <summary>
        /// Writes the declaration's content to fileName as CSV through the same file object used
        /// for import.
        /// </summary>
        public void CreateCSVFileFromDeclaration(EdiDeclaration decl, string fileName)
        {
            EaiRibToIbanDeclarationFile obj = (EaiRibToIbanDeclarationFile)EaiDeclarationFile.Create(this, decl);
            obj.CreateCSVFromXML(decl, fileName);
        }

        #endregion

        #region BackupDeclaration

        /// <summary>
        /// Builds a status detail linked to dec. Both DeclarationId and DeclarationSBMId receive
        /// dec.SBMId, and the two period strings are parsed by UbiDate. The status name is derived
        /// from the status, Periodicite is fixed at 0, and the modification stamp is set to now.
        /// </summary>
        private EdiStatusDetail _createStatusDetail(EdiDeclaration dec, string etabId, string etabNom, bool isFinal, string Montant, string dateDeb, string dateFin,
            string destnataireID, string destnataireNom, DeclarationBizlogStatusEnum status, string DeclarantID, string DeclarantNom, string statusId, bool isLinked)
        {
            EdiStatusDetail etat = CreateStatusDetail();
            etat.Declaration = dec;
            etat.DeclarationId = dec.SBMId;
            etat.DeclarationSBMId = dec.SBMId;
            etat.FacilityId = etabId;
            etat.FacilityName = etabNom;
            etat.IsFinalStatus = isFinal;
            etat.Montant = Montant;
            etat.TypeDocument = "Déclaration";
            etat.PeriodBegin = new UbiDate(dateDeb);
            etat.PeriodEnd = new UbiDate(dateFin);
            etat.Periodicite = 0;
            etat.RecipientId = destnataireID;
            etat.RecipientName = destnataireNom;
            etat.Status = status;
            etat.TaxDebtorId = DeclarantID;
            etat.TaxDebtorName = DeclarantNom;
            etat.IsLinked = isLinked;
            etat.StatusId = statusId;
            etat.StatusName = DeclarationCapabilities.Instance.GetStatusName(etat.Status);
            etat.LastModificationStamp = new UbiTimestamp(DateTime.Now);

            return etat;
        }

        /// <summary>
        /// Returns the user code and the serial number stored in a backup file, in that order, or
        /// null when the file does not exist. Deserialization errors are not caught here and reach
        /// the caller.
        /// </summary>
        public string[] GetLoginFromBackupDeclaration(string fileName)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }

            DeclarationBackup myBackup = null;
			// read the xml attributes of the backup file.
#pragma warning disable S3886
            using (FileStream myFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (XmlTextReader xtr = new XmlTextReader(myFileStream) { DtdProcessing = DtdProcessing.Prohibit })
            {
                // The namespace must match the one BackupDeclarationOnDisk writes as the default
                // namespace, or deserialization fails.
                XmlSerializer serializer = new XmlSerializer(typeof(DeclarationBackup), "http://declarations.example/Portal/V3.0/");
                object obj = serializer.Deserialize(xtr);
                myBackup = (DeclarationBackup)obj;
            }
#pragma warning restore S3886

            // A non-null result still assumes Body, DeclarationInfo and ProductInfo are present;
            // if any is missing, a NullReferenceException is thrown.
            if (myBackup != null)
            {
                // if the Backup succeeded...
                return new string[] { myBackup.Body.DeclarationInfo.UserCode, myBackup.Body.ProductInfo.SerialNumber };
            }

            return null;
        }

        /// <summary>
        /// Rebuilds a declaration from a backup file. It returns null when the file is missing,
        /// when the id already exists (also setting alreadyExist) or when storing fails.
        /// alreadyExist is only ever set to true here; otherwise it keeps the caller's value. The
        /// login and password given become the declaration's portal login through
        /// CreateDeclaration, unless PostAzure is set.
        /// </summary>
        public EdiDeclaration ImportBackupDeclaration(string fileName, string login, string pwd, ref bool alreadyExist)
        {
            if (!File.Exists(fileName))
            {
                return null;
            }

            DeclarationBackup myBackup = null;

            // read the xml attributes of the backup file.
#pragma warning disable S3886
            using (FileStream myFileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            using (XmlTextReader xtr = new XmlTextReader(myFileStream) { DtdProcessing = DtdProcessing.Prohibit })
            {
                XmlSerializer serializer = new XmlSerializer(typeof(DeclarationBackup), "http://declarations.example/Portal/V3.0/");
                object obj = serializer.Deserialize(xtr);
                myBackup = (DeclarationBackup)obj;
            }
#pragma warning restore S3886

            // The backup's notification addresses go into portalInfo.EMail, so CreateDeclaration
            // re-creates a notification record for each valid one.
            string eMail = myBackup.Header.EnvironmentHeader.NotificationEMail;

            // check if the declaration doesn't already exist
            BackupBody body = myBackup.Body;
            XmlDocument declarationDocument = body.DeclarationDocument;
            Eai.Shell.Model.SagePortal.DeclarationInfo declarationInfo = body.DeclarationInfo;
            // Checks the id stored in the backup before any conversion.
            if (GetDeclaration(body.DeclarationInfo.DeclarationId) != null)
            {
                alreadyExist = true;
                return null;
            }
            ServiceTypeEnum serviceType = body.DeclarationType;

            TaxDebtorInfo taxDebtor = null;
            // The tax debtor is carried over only for the seven social declaration and provisional
            // appropriation service types. The comparison is made on enum names.
            if ((serviceType.ToString() == ServiceTypeEnum.SocialDeclarationTransactionalType.ToString()) ||
                   (serviceType.ToString() == ServiceTypeEnum.SocialDeclarationIukType.ToString()) ||
                (serviceType.ToString() == ServiceTypeEnum.SocialDeclarationIndividualType.ToString()) ||
            (serviceType.ToString() == ServiceTypeEnum.ProvisionalAppropriationTransactionalType.ToString()) ||
            (serviceType.ToString() == ServiceTypeEnum.ProvisionalAppropriationIukType.ToString()) ||
            (serviceType.ToString() == ServiceTypeEnum.ProvisionalAppropriationIndividualType.ToString()) ||
            (serviceType.ToString() == ServiceTypeEnum.ProvisionalAppropriationAfterPaymentIndividualType.ToString()))
            {
                if (body.TaxDebtor != null) // because it is not required in the old versions
                {
                    taxDebtor = new TaxDebtorInfo
                    {
                        TaxDebtorId = body.TaxDebtor.TaxDebtorId,
                        TaxDebtorName = body.TaxDebtor.TaxDebtorName
                    };
                }
            }

            // The portal info holds only the backup's email list and the caller's credentials.
            EaiPortalInfo portalInfo = new EaiPortalInfo { PortalName = "SageFrance", EMail = eMail, Login = login, Password = pwd };
            ProductInfo productInfo = body.ProductInfo;
            // The application name is this host's product name, not one read from the backup, so
            // the imported declaration's Origine is local.
            EaiApplicationInfo appInfo = new EaiApplicationInfo { ProductId = productInfo.ProductId, Name = SharedManager.GetProductName(), Version = productInfo.Version };
            if (productInfo.SerialNumber != null)
            {
                appInfo.SerialNumber = productInfo.SerialNumber;
            }
            Eai.Services.Declarations.Protocol.DeclarationInfo sageDeclarationInfo = _convertDeclarationInfoToProtocol(declarationInfo);

            // Bug 136308
            bool isFormatXml = false;
            // The two DocumentFormatEnum types differ, so they are matched by name. The result
            // decides IsXmlFormat on the new declaration.
            if (declarationInfo.DocumentFormat.ToString() == Eai.Shell.Model.SagePortal.DocumentFormatEnum.Xml.ToString()) isFormatXml = true;

            // The backup's period replaces the converted one only for non-XML transactional social
            // declarations. This is the counterpart of the non-XML SocialDeclaration period that
            // BackupDeclarationOnDisk writes.
            if (!isFormatXml && serviceType == ServiceTypeEnum.SocialDeclarationTransactionalType)
            {
                PeriodInfo bkPeriod = body.Period;
                Eai.Services.Declarations.Protocol.Period period = new Eai.Services.Declarations.Protocol.Period { Begin = bkPeriod.Begin, End = bkPeriod.End };
                sageDeclarationInfo.Period = period;
            }

            // Repeats the existence check on the converted id. Unlike the earlier check, this one
            // throws instead of returning null.
            if (GetDeclaration(sageDeclarationInfo.DeclarationId) != null)
            {
                throw new UbiException(EdiDeclarationBaseStrings.DeclarationAlreadyExist);
            }

            // the declaration 'Type' could be added after the CreateDeclaration (instead _convertDeclarationTypeFromProcotol)
            var decl = CreateDeclaration(_convertDeclarationTypeToProcotol(serviceType), appInfo, portalInfo, false, sageDeclarationInfo, taxDebtor, isFormatXml, false, true, body.DeclarationInfo.CreationStamp);

            // The declaration above is created with keepPassword false, fileResponse false and
            // isFromImport true, and takes its creation stamp from the backup. From here on, any
            // failure removes it again.
            try
            {
                // The zipped document is saved before the checksum is written, and the detail
                // analysis runs last. Any exception from these three steps is swallowed: the
                // declaration and its visuals are deleted, and null is returned.
                _saveZippedDeclarationDocument(decl, declarationDocument);
                decl.WriteChecksumDeclaration();

                // calculate the details
                EdiAnalyseFichierDonneeObject analyze = new EdiAnalyseFichierDonneeObject(this);
                analyze.CheckDetails(decl);
            }
            catch
            {
                DeleteDeclarationWithVisuel(decl);
                return null;
            }

            return decl;
        }

        /// <summary>
        /// Writes a backup of an existing declaration to fileName and then updates its status.
        /// Every failure is rethrown as an UbiException. A failure while saving is first logged
        /// with its own message, then wrapped again by the outer catch.
        /// </summary>
        public void BackupDeclarationOnDisk(string declarationId, string fileName, bool transfertIndirect)
        {
            try
            {
				// An unknown id makes decl null, and the first member access throws. The outer
				// catch reports that as a backup failure.
				EdiDeclaration decl = GetDeclaration(declarationId);
				EdiDeclarationDeclarationTypeEnum type = decl.Type;
                // XmlResolver is null, so external resources referenced by the stored document are
                // not resolved during Load.
                XmlDocument declarationDocument = new XmlDocument { XmlResolver = null };
                declarationDocument.Load(decl.GetDeclarationDocumentFileName());

                // autentication
                AuthenticationHeader myHeader = null;
                var auth = GetAuthorization(decl.AuthorizationSBMId);
                // The login is first looked up under the authorization portal name followed by the
                // declaration id, then under the general authorization portal login.
                EaiLogin authLogin = SharedManager.GetLoginByServiceName(DeclarationCapabilities.Instance.AuthorizationPortalName + decl.SBMId);

                if (authLogin == null)
                {
                    authLogin = SharedManager.GetAuthorizationPortalLogin();
                }
                // Without an authorization, the header is serialized with a null
                // AuthenticationHeader.
                if (auth != null)
                {
                    EaiConfigurationInfo configuration = SharedManager.LoadConnexionConfiguration();
                    AuthorizationInfo sageAuthorizationInfo = _fillProtocolAuthorization(decl, auth, configuration);
				
					var authorizationInfo = SharedManager.GetEdiSendAuthenticationHeader(sageAuthorizationInfo);
                    myHeader = new AuthenticationHeader
                    {
                        Method =  AuthenticationMethod.Password,
                        Seed = authorizationInfo.Seed,
                        Login = authorizationInfo.Login,
                        OperationKey = authorizationInfo.OperationKey,
                        Stamp = authorizationInfo.Stamp,
                        Signature = authorizationInfo.Signature
                    };
                }
                EnvironmentHeader envHeader = new EnvironmentHeader { Culture = System.Globalization.CultureInfo.CurrentCulture.Name };

                // A null result leaves NotificationEMail unset, so an import later gets a null
                // email list.
                string emailString = SharedManager.GetNotificationEMails(ConvertServiceTypeFromAdaptor(type), declarationId);
                if (emailString != null)
                {
                    envHeader.NotificationEMail = emailString;
                }

                // Bug 302816 : ajouter un élément dans le header
                envHeader.ServiceVersion = "1";

                BackupHeader header = new BackupHeader { AuthenticationHeader = myHeader, EnvironmentHeader = envHeader };

                BackupBody body = new BackupBody();
                ProductInfo productInfo = new ProductInfo { ProductId = decl.ProductId, Version = decl.Version };
                if (decl.SerialNumber != null)
                {
                    productInfo.SerialNumber = decl.SerialNumber;
                }
                Eai.Shell.Model.SagePortal.DeclarationInfo declarationInfo = new Eai.Shell.Model.SagePortal.DeclarationInfo { DeclarationId = decl.SBMId };
                if (authLogin != null)
                {
                    declarationInfo.UserCode = authLogin.Login;
                }
                declarationInfo.OpCoCode = _convertOpCoCodeToSagePortal(DeclarationCapabilities.Instance.OpCoCode);
                // The stamp written here becomes the imported declaration's creation stamp when
                // the file is read back.
                declarationInfo.CreationStamp = decl.CreationStamp.ToDateTime(System.Globalization.DateTimeFormatInfo.CurrentInfo);
                declarationInfo.Comments = decl.Comment;
                declarationInfo.Description = decl.Description;
                // The hash is computed on the document as loaded from disk, before it is zipped.
                declarationInfo.DocumentHash = _getDeclarationDocumentHash(declarationDocument);
                Eai.Services.Declarations.Protocol.DocumentFormatEnum sageFormat = (decl.IsXmlFormat) ? Eai.Services.Declarations.Protocol.DocumentFormatEnum.Xml : Eai.Services.Declarations.Protocol.DocumentFormatEnum.Edi;
                declarationInfo.DocumentFormat = _convertDocumentFormatEnumToSagePortal(sageFormat);

                // The stored document is zipped through ZipXmlDocument whatever its format, as
                // ImportBackupDeclaration reads it back. A null zip result ends the method
                // silently: no file is written and the status is unchanged.
                XmlDocument fdDoc = (XmlDocument)SharedManager.ZipXmlDocument(declarationDocument);

                if (fdDoc == null)
                {
                    return;
                }
                body.DeclarationDocument = fdDoc;
                body.DeclarationInfo = declarationInfo;
                body.ProductInfo = productInfo;

                // Tax debtor data is written only for the two SocialDeclaration types.
                if (type.Equals(EdiDeclarationDeclarationTypeEnum.SocialDeclaration) ||
                    type.Equals(EdiDeclarationDeclarationTypeEnum.SocialDeclarationWithFiles))
                {
                    TaxDebtor taxDebtor = new TaxDebtor
                    {
                        TaxDebtorId = decl.TaxDebtorId,
                        TaxDebtorName = decl.TaxDebtorName
                    };
                    body.TaxDebtor = taxDebtor;
                }

                // The period is stored only for non-XML SocialDeclaration records, the same format
                // condition the import applies before using body.Period.
                if (!decl.IsXmlFormat && type.Equals(EdiDeclarationDeclarationTypeEnum.SocialDeclaration))
                {
                    DateTime periodBegin = decl.PeriodBegin.ToDateTime(System.Globalization.DateTimeFormatInfo.CurrentInfo);
                    DateTime periodEnd = decl.PeriodEnd.ToDateTime(System.Globalization.DateTimeFormatInfo.CurrentInfo);
                    PeriodInfo period = new PeriodInfo { Begin = periodBegin, End = periodEnd };
                    body.Period = period;
                }

                // For these three types, every file in the document's directory is zipped into a
                // temporary file. That zip is then placed, base64-encoded inside a Zips element,
                // as the inner XML of the document body, replacing the zipped content set above.
                if (decl.Type == EdiDeclarationDeclarationTypeEnum.InventoryFiles ||
                    decl.Type == EdiDeclarationDeclarationTypeEnum.Cac40SellingPricing ||
                    decl.Type == EdiDeclarationDeclarationTypeEnum.Saef)
                {
                    string destinationPath = Path.GetDirectoryName(decl.GetDeclarationDocumentFileName());
                    if (Directory.Exists(destinationPath))
                    {
                        DirectoryInfo directoryInfo = new DirectoryInfo(destinationPath);
                        FileInfo[] fileInfos = directoryInfo.GetFiles();
                        if (fileInfos.Length > 0)
                        {
                            string[] files = new string[fileInfos.Length];
                            int index = 0;
                            foreach (FileInfo fileInfo in fileInfos)
                            {
                                files[index] = fileInfo.Name;
                                index++;
                            }

							// The collection holds bare file names, which CreateZipFile resolves
							// against destinationPath.
							UbiCollection fileNameCol = new UbiCollection(null, files);
                            string tempFile = Path.GetTempFileName();
							Ubiquis.Kernel.IO.UbiIO.CreateZipFile(destinationPath, fileNameCol, tempFile);
							var zipBin = Ubiquis.Kernel.IO.UbiFile.LoadBinary(tempFile);
					
							string zipXml = @"<Zips>" + Convert.ToBase64String(zipBin) + @"</Zips>";
							body.DeclarationDocument.InnerXml = zipXml;
                        }
                    }
                }


                body.DeclarationType = _convertDeclarationTypeToSagePortal(type);
                DeclarationBackup backup = new DeclarationBackup { Body = body, Header = header };

                try
                {
                    // The same URI is registered below under an empty prefix, so the root is
                    // written in the default namespace that both readers in this file expect.
                    XmlSerializer serializer = new XmlSerializer(typeof(DeclarationBackup), "http://declarations.example/Portal/V3.0/");
#pragma warning disable S2930 // "IDisposables" should be disposed
                    // StreamWriter(string) replaces an existing file at fileName.
                    using (StreamWriter fileStream = new StreamWriter(fileName))
#pragma warning restore S2930 // "IDisposables" should be disposed
                    {
                        XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
                        namespaces.Add("", "http://declarations.example/Portal/V3.0/");
                        serializer.Serialize(fileStream, backup, namespaces);
                    }
                }
                catch (Exception e)
                {
                    // error during the document save
                    string fonctionnalite = SharedManager.GetProductName() + " : " + EdiDeclarationBaseStrings.DeclarationBackupOnDiskFailure;
                    _logError(EdiDeclarationBaseStrings.DeclarationBackupCode, decl, fonctionnalite, e);
                    throw new UbiException(e, fonctionnalite);
                }

                // Bug 347278
                var status = DeclarationBizlogStatusEnum.ExportSentFile;
                // The status changes only after the file has been written: GeneratingMacroFile for
                // an indirect transfer, otherwise ExportSentFile.
                if(transfertIndirect)
                {
                    status = DeclarationBizlogStatusEnum.GeneratingMacroFile;
                }
                _updateDeclaration(SharedManager.GetProductName(), SharedManager.GetProductName(), status, false, new UbiTimestamp(), decl, true);
            }
            catch (Exception e)
            {
                throw new UbiException(e, EdiDeclarationBaseStrings.BackupOnDiskFailure.ToString());
            }

        }

        /// <summary>
        /// Sets the expanded flag of the visual with the given label. It updates the first match or
        /// creates a new visual with a GUID id, and stamps either one with the current time inside
        /// one transaction scope.
        /// </summary>
        private void ChangeDeclarationVisuelExpandByLabelImplementation(string label, bool state)
        {
            using (UbiTransactionScope scope = new UbiTransactionScope(MainManager))
            {
                // The label goes through Quote before it is inserted into the Label= filter
                // expression.
                var declDetails = GetDeclarationVisuels("Label=" + label.Quote(), string.Empty, string.Empty);
                if (declDetails.Count > 0)
                {
                    declDetails[0].IsExpanded = state;
                    declDetails[0].LastModificationStamp = new UbiTimestamp(DateTime.Now);
                }
                else
                {
                    var visu = CreateDeclarationVisuel();
                    visu.SBMid = Guid.NewGuid().ToString();
                    visu.Label = label;
                    visu.IsExpanded = state;
                    visu.LastModificationStamp = new UbiTimestamp(DateTime.Now);
                }

                ValidateTransactionScope(scope);
            }
        }

        #endregion

        #region utils

        /// <summary>
        /// Applies only to authorizations whose converted status is Posted; other statuses pass
        /// unchecked. The fields are checked in a fixed order (operation key, seed, portal login,
        /// signature, declaration URL, tracking URL), and the first empty or null one throws its
        /// own message.
        /// </summary>
        void _checkAuthorizationInfo(AuthorizationInfo sageAuthorizationInfo)
        {
            if (_convertStatusToProtocol(sageAuthorizationInfo.Status) == DeclarationBizlogStatusEnum.Posted)
            {
                if (string.IsNullOrEmpty(sageAuthorizationInfo.OperationKey))
                {
                    throw new UbiException(EdiDeclarationBaseStrings.OperationKeyMissing);
                }
                if (string.IsNullOrEmpty(sageAuthorizationInfo.Seed))
                {
                    throw new UbiException(EdiDeclarationBaseStrings.SeedMissing);
                }
                if (string.IsNullOrEmpty(sageAuthorizationInfo.PortalLogin))
                {
                    throw new UbiException(EdiDeclarationBaseStrings.PortalLoginMissing);
                }
                if (string.IsNullOrEmpty(sageAuthorizationInfo.Signature))
                {
                    throw new UbiException(EdiDeclarationBaseStrings.SignatureMissing);
                }
                if (string.IsNullOrEmpty(sageAuthorizationInfo.DeclarationUrl))
                {
                    throw new UbiException(EdiDeclarationBaseStrings.DeclarationUrlMissing);
                }
                if (string.IsNullOrEmpty(sageAuthorizationInfo.TrackingUrl))
                {
                    throw new UbiException(EdiDeclarationBaseStrings.TrackingUrlMissing);
                }
            }
        }

        #endregion

    }
}
