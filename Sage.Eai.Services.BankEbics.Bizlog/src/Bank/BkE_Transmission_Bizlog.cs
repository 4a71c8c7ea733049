/*
 * Picks at most one pending EBICS transfer per call, checks the subscription rights, then
 * downloads (FDL) or uploads (FUL) a file through the EBICS protocol and records the outcome on
 * the connection history entry. ProcessSendFile drives the flow. It selects an entry whose session
 * window contains the current time. It calls DoTransfert as a rights gate and GetParamH003 to
 * build optional H003 parameter XML. It then runs the protocol call, maps the context status to a
 * transfer state and reports the transfer for counting. DoTransfert and the counting step share
 * the cached rights object in BankEbicsCapabilities.Instance.DroitAbonnement: counting replaces
 * it, and the next DoTransfert reads it.
 */
namespace Eai.Services.BankEbics.Bizlog.Bank
{
	using System;	using Ubiquis.Kernel;	using Ubiquis.Kernel.Meta;	using Ubiquis.Kernel.Core;	using Ubiquis.Kernel.Collections;
	using Ubiquis.Kernel.IO;
	
	using Model = Eai.Services.BankEbics.Model.Bank;

	using Eai.Services.BankEbics.Model;	using Eai.Shell.Bizlog.Main;	using System.Diagnostics;	using Eai.Shell.Model.SagePortal;
	using Eai.Services.BankEbics.Model.Main;
	using Eai.Services.BankEbics.Model.Bank;
	using Sage.Ebics;
    
    #region class BkETransmissionObject 
    /// <summary>
    /// Role used when building an EBICS context; in this file ProcessSendFile passes
    /// TransfertEmission for sending services and TransfertReception for receiving ones.
    /// </summary>
    public enum RoleEbics
    {
        Initialisation = 0,
        InitialisationSignature = 1,
        DonneeSignature = 2,
        TransfertEmission = 3,
        TransfertReception = 4,
        ChangementClef = 5,
        DonneeAutoSignature = 6,
        // Other spellings of the same roles: an initialisation that exports no signature key, a sending, a reception.
        Standard = InitialisationSignature,
        User = TransfertEmission,
        Hpb = TransfertReception
    }
    
    /// <summary>
    /// Holds only the manager reference; all other state lives in the history entries, the services
    /// and the shared capabilities singleton.
    /// </summary>
    public class BkETransmissionObject : Model.IBkETransmission
    {
        #region Constructor / Factory / Context
        public BkETransmissionObject(Model.IBkEBankManager manager)
        {
            this.Manager = manager;
        }
        #endregion Constructor/Factory/Context
        
        #region Model IBkETransmission Access
        #region operation
        /// <summary>
        /// Handles one selected entry per call and returns nothing; failures are written to the
        /// entry, or logged and swallowed by the outer catch.
        /// </summary>
        public void ProcessSendFile()
        {
            try
            {
                // Only entries whose transfer state reads 'AFaire' are candidates.
                UbiList<Model.BkEHistoriqueConnexion> processList = Manager.GetAllHistoriqueConnexions().SuchThat("EtatTransfert.ToString()='AFaire'");
                // list1 makes the start time get logged once per call, and only when some
                // candidate has a session.
                bool list1 = false;
                int i1 = 0;
                bool error = false;
                Model.BkEHistoriqueConnexion HistoriqueConnexion = null;
                // Selection rules: a null element is skipped, an entry without a session is taken
                // at once, and one with a session is taken only if now falls in its window; the
                // first match ends the loop.
                for (; i1 < processList.Count; i1++)
                {
                    HistoriqueConnexion = processList[i1];
                    if (HistoriqueConnexion != null)
                    {
                        bool selectObject = false;
                        selectObject = HistoriqueConnexion.InstanceSession == null;
                        if (!selectObject)
                        {
                            Model.BkESession session = Manager.GetSession(HistoriqueConnexion.InstanceSession.Value);
                            // Times are compared as zero-padded 24-hour "HH:mm:ss" strings, so
                            // ordinal string order matches clock order.
                            string result = System.DateTime.Now.ToString("HH:mm:ss");
                            if (list1 == false)
                            {
                                list1 = true;
                                Ubiquis.Kernel.Core.UbiLog.Info("EBICS SES", "Heure de départ : " + result);
                            }
                            // A window whose start is later than its end runs past midnight.
                            string deb = session.HeureDeb.ToString("HH:mm:ss");
                            string fin = session.HeureFin.ToString("HH:mm:ss");
                            int res2 = result.CompareTo(fin);
                            // Both bounds are inclusive. With deb 08:00:00 and fin 18:00:00, now
                            // must lie between them. With deb 22:00:00 and fin 06:00:00, now
                            // 23:30:00 passes as it is at or after deb, while 12:00:00 fails both
                            // tests and is skipped.
                            if (deb.CompareTo(fin) <= 0 ? result.CompareTo(deb) >= 0 && res2 <= 0 : result.CompareTo(deb) >= 0 || res2 <= 0)
                            {
                                selectObject = true;
                            }
                        }
                        if (selectObject)
                        {
                            break;
                        }
                        // Reset so a rejected entry is not processed once the loop ends; after the
                        // loop the variable is either the selected entry or null.
                        HistoriqueConnexion = null;
                    }
                }
                if (HistoriqueConnexion != null)
                {
                    Model.BkEEtatTransfert etat = Model.BkEEtatTransfert.ANonTraite;
                    Model.BkEServiceBank service = Manager.GetServiceBank(HistoriqueConnexion.InstanceIdService);
                    Model.BkEBankEbics banqueEbics = service.BankEbics;
                    string labelErreur = "";
                    // verifyAll is true for test entries and for receiving services; DoTransfert
                    // then also accepts the limited right states.
                    bool tempTest = HistoriqueConnexion.Test || service.Mode == Model.BkETypeSens.Reception;
                    // The TS signatory right is required only for sends that use an external
                    // signature.
                    if (DoTransfert(ref labelErreur, tempTest, (service.BankEbics.SignatureExterne && service.Mode == Model.BkETypeSens.Emission)))
                    {
                        // The counter is incremented before the context is built, so the context
                        // receives the new OrderID.
                        banqueEbics.IncrementBankOrder();
                        Sage.Ebics.IEbicsContext context = ImplementObjectEbics.ImplementEbicsContextTransfertOrder(banqueEbics, service.TypeEbics,
                                                                                                                            HistoriqueConnexion.Test, banqueEbics.OrderID,
                                                                                                                            banqueEbics.CountryCode, (service.Mode == Model.BkETypeSens.Emission ?
                                                                                                                            RoleEbics.TransfertEmission : RoleEbics.TransfertReception));
                        context.UseSsl3 = banqueEbics.UseSSL3;
                        // For a download this is the destination path; for an upload its directory
                        // and file name serve as a search location and pattern, and the variable
                        // is then replaced by a temp path.
                        string tempFile = EaiPreferences.CommonFolder + "\\" + HistoriqueConnexion.FileTemp;
                        string lstTemp = null;
                        // If building the context already set a ResultCode, nothing is transferred
                        // and the entry is marked FErreur.
                        if (string.IsNullOrEmpty(context.ResultCode) && !error)
                        {
                            // Null when no H003 options apply.
                            string strH003 = GetParamH003(service);
                            switch (service.Mode)
                            {
                                case Model.BkETypeSens.Reception:
                                    try
                                    {
                                        context.OrderType = "FDL";
                                        string fromDat = null;
                                        string toDate = null;
                                        // FileMode.Create truncates any existing file, so an
                                        // earlier download at the same path is overwritten.
                                        using (var fStream = new System.IO.FileStream(tempFile, System.IO.FileMode.Create))
                                        {
                                            // Absent dates go to GetFile as null; present ones are
                                            // passed through their ToString.
                                            if (HistoriqueConnexion.FromDate != null)
                                            {
                                                fromDat = HistoriqueConnexion.FromDate.ToString();
                                            }
                                            if (HistoriqueConnexion.ToDate != null)
                                            {
                                                toDate = HistoriqueConnexion.ToDate.ToString();
                                            }
                                            ImplementObjectEbics.InstanceEbicsProtocol.GetFile(context, fStream, fromDat, toDate, strH003);
                                            fStream.Close();
                                            fStream.Dispose();
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Any download exception becomes Error status with code
                                        // 999999 and the exception message, so the status switch
                                        // below records FErreur.
                                        context.Status = EbicsStatusEnum.Error;
                                        context.ResultCode = "999999";
                                        context.ResultLabel = ex.Message;
                                        error = true;
                                    }
                                    break;
                                case Model.BkETypeSens.Emission:
                                    try
                                    {
                                        context.OrderType = "FUL";
                                        if (service != null && service.BankEbics != null && service.BankEbics.SignatureExterne)
                                        {
                                            // The prepared signature is read from CommonFolder, in
                                            // a file named from the entry id, the bank UserID and
                                            // the entry's order id.
                                            string signatureExternePathFile = "Banques\\Signatures\\" + HistoriqueConnexion.InstanceId.ToString() + "_" + service.BankEbics.UserID + "_" + HistoriqueConnexion.OrderId + ".Sig";
                                            context.SignatureE = Ubiquis.Kernel.IO.UbiFile.LoadText(EaiPreferences.CommonFolder + "\\" + signatureExternePathFile);
                                            // With an external signature the private signature key
                                            // is not exported; the loaded signature and this order
                                            // attribute are sent instead.
                                            context.ExportPrivateKeySignature = false;
                                            context.AttributOrder = "OZHNN";
                                        }
                                        var dir = new System.IO.DirectoryInfo(System.IO.Path.GetDirectoryName(tempFile));
                                        // The file name part is used as a GetFiles search pattern,
                                        // so a wildcard name can match several files, which are
                                        // all sent as one.
                                        System.IO.FileInfo[] info = dir.GetFiles(System.IO.Path.GetFileName(tempFile));
                                        System.Random rand = new System.Random();
                                        // From here tempFile is a random-named path in the temp
                                        // folder, and it is also the path later stored in the
                                        // history. The .lst file beside it gets each source path,
                                        // one per line.
                                        tempFile = UbiFile.MakeDirName(UbiFile.TempPath) + rand.Next();
                                        lstTemp = tempFile + ".lst";
                                        bool isNotEmpty = false;
                                        using (var fs = System.IO.File.OpenWrite(tempFile))
                                        {
                                            foreach (var item in info)
                                            {
                                                isNotEmpty = true;
                                                // Each source file is copied in chunks of up to
                                                // 1,000,000 bytes.
                                                var buffer = new byte[1000000];
                                                using (var fs2 = System.IO.File.OpenRead(item.FullName))
                                                {
                                                    int read;
                                                    while ((read = fs2.Read(buffer, 0, buffer.Length)) > 0)
                                                    {
                                                        // With IsSupCRLF every byte 13 and 10 is dropped,
                                                        // and j counts the kept bytes. For example a 4-byte
                                                        // chunk "A\r\nB" writes only "AB", 2 bytes.
                                                        if (service.IsSupCRLF)
                                                        {
                                                            var buffervalide = new byte[read];
                                                            var j = 0;
                                                            for (int i = 0; i < read; i++)
                                                            {
                                                                if (buffer[i] != 13 && buffer[i] != 10)
                                                                {
                                                                    buffervalide[j] = buffer[i];
                                                                    j++;
                                                                }
                                                            }
                                                            fs.Write(buffervalide, 0, j);
                                                        }
                                                        else
                                                        {
                                                            fs.Write(buffer, 0, read);
                                                        }
                                                    }
                                                    fs2.Close();
                                                }
                                                System.IO.File.AppendAllText(lstTemp, item.FullName + "\r\n");
                                            }
                                            fs.Close();
                                        }
                                        // If no file matched, the status is set to Error with code
                                        // 999999 and break leaves the switch without sending;
                                        // ResultLabel keeps its value and the status switch
                                        // records FErreur.
                                        if (!System.IO.File.Exists(tempFile) || !isNotEmpty)
                                        {
                                            context.Status = EbicsStatusEnum.Error;
                                            context.ResultCode = "999999";
                                            break;
                                        }
                                        ImplementObjectEbics.InstanceEbicsProtocol.SendFile(context, null, null, tempFile, strH003);
                                    }
                                    catch (Exception ex)
                                    {
                                        context.Status = EbicsStatusEnum.Error;
                                        context.ResultCode = "999999";
                                        context.ResultLabel = ex.Message;
                                        error = true;
                                    }
                                    break;
                            }
                            // Ok and OkSending count as transmitted; every other status, including
                            // Error set above, gives FErreur and sets error.
                            switch (context.Status)
                            {
                                case EbicsStatusEnum.Ok:
                                case EbicsStatusEnum.OkSending:
                                    etat = Model.BkEEtatTransfert.Transmis;
                                    if (BankEbicsCapabilities.Instance.FichierTemoin)
                                    {
                                        // When the FichierTemoin capability is on, a
                                        // reconciliation file is saved with the current date
                                        // (ddMMyy) and time (HHmmss); the last argument is true
                                        // for a send.
                                        RapproBnp.SaveFileRappro(System.DateTime.Now.ToString("ddMMyy"), System.DateTime.Now.ToString("HHmmss"), service.CheminFichier, service.TypeFichier.NomMdp,
                                            "", service.Mode == Model.BkETypeSens.Emission ? true : false);
                                    }
                                    break;
                                default:
                                    etat = Model.BkEEtatTransfert.FErreur;
                                    error = true;
                                    break;
                            }
                        }
                        else
                        {
                            etat = Model.BkEEtatTransfert.FErreur;
                            error = true;
                        }
                        // The nonce is stored as lowercase hex, two digits per byte. For example
                        // bytes 0x0A 0xFF give "0aff"; with no nonce the string is empty.
                        string nonce2 = "";
                        if (context.Nonce != null)
                        {
                            for (int nonceIndex = 0; nonceIndex < context.Nonce.Length; nonceIndex++)
                            {
                                nonce2 += context.Nonce[nonceIndex].ToString("x2");
                            }
                        }
                        if (etat == Model.BkEEtatTransfert.Transmis)
                        {
                            // Retrait des retours chariots
                            if (service.Mode != Model.BkETypeSens.Emission)
                            {
                                // Only successful downloads reach this point, because uploads
                                // already stripped line breaks at copy time when flagged.
                                bool modified = false;
                                // ISO-8859-1 maps each byte to one char and back, so every byte
                                // survives the read and rewrite unchanged.
                                string text = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(System.IO.File.ReadAllBytes(tempFile));
                                if (service.IsSupCRLF)
                                {
                                    text = text.Replace("\n", "");
                                    text = text.Replace("\r", "");
                                    modified = true;
                                }
                                else
                                {
                                    // The decision uses only the first LF and the first CR. For
                                    // "a\nb\n", nl is 1 and cr is -1, so the text becomes
                                    // "a\r\nb\r\n". For "a\r\nb", cr is 1 and nl is 2, which are
                                    // adjacent, so the text is left unchanged.
                                    int nl = text.IndexOf('\n');
                                    int cr = text.IndexOf('\r');
                                    if (nl >= 0)
                                    {
                                        if (cr >= 0)
                                        {
                                            if (cr + 1 != nl)
                                            {
                                                modified = true;
                                                text = text.Replace("\n", "\r\n");
                                            }
                                        }
                                        else
                                        {
                                            modified = true;
                                            text = text.Replace("\n", "\r\n");
                                        }
                                    }
                                }
                                // The file is rewritten only when the text changed; write errors
                                // are ignored and leave the downloaded file as it was.
                                if (modified)
                                {
                                    try
                                    {
                                        using (var fStream = new System.IO.FileStream(tempFile, System.IO.FileMode.Create))
                                        {
                                            byte[] data = System.Text.Encoding.GetEncoding("iso-8859-1").GetBytes(text);
                                            fStream.Write(data, 0, data.Length);
                                            fStream.Close();
                                            fStream.Dispose();
                                        }
                                    }
                                    catch
                                    {
                                    }
                                }
                            }
                        }
                        
                        // Records the state, the "code label" text, the file path, the transaction
                        // id, the hex nonce, the current time and the context's first order id.
                        HistoriqueConnexion.UpdateHistoriqueConnexion(service, etat, context.ResultCode + " " + context.ResultLabel, 
                                                                                                                        tempFile, HistoriqueConnexion.Test, context.TransactionID, 
                                                                                                                        nonce2, System.DateTime.Now, context.OrderIds[0]);
                        // Comptage des téléservices émis
                        EbicsTransfert[] transferts = new EbicsTransfert[1];
                        // Counting runs whether the transfer succeeded or failed, as long as the
                        // rights check passed. Its result replaces the cached rights that the next
                        // DoTransfert reads, and if it throws the old cache is kept.
                        Eai.Shell.Model.Shared.IEaiSharedManager sm = Manager.MainManager.EaiMainManager.SharedManager;
                        transferts[0] = sm.CreateTransfertEbics(service.BankEbics.CodeBank, HistoriqueConnexion.InstanceId.ToString(), HistoriqueConnexion.Test, 
                                                                HistoriqueConnexion.LibelleErreur, service.Mode.ToString(), service.TypeEbics, service.TypeService, service.BankName, service.BankEbics.CodeBank, service.BankEbics.SignatureExterne);
                        try
                        {
                            ProductInfo productInfo = null;
                            BankEbicsCapabilities.Instance.DroitAbonnement = sm.CountTransfertEbics(BankEbicsCapabilities.Instance.DefaultEbicsServiceUrl,
                                                                                                                            transferts, productInfo);
                        }
                        catch (Exception)
                        {
                        }
                    }
                    else
                    {
                        // A refused rights check marks the entry FErreur with the rights message,
                        // or "Erreur" when that is empty. It keeps the entry's file name and
                        // transaction id and passes no nonce, date or order id.
                        etat = Model.BkEEtatTransfert.FErreur;
                        if (string.IsNullOrEmpty(labelErreur)) labelErreur = "Erreur";
                        HistoriqueConnexion.UpdateHistoriqueConnexion(service, etat, labelErreur, 
                                                                                                                        HistoriqueConnexion.FileName, HistoriqueConnexion.Test, 
                                                                                                                        HistoriqueConnexion.TransactionId, null, null, null);
                    }
                }
                // Console markers: "END" only when an error was flagged, then "END DOWORK" on
                // every run that reaches this point.
                if (error) Console.WriteLine("END");
                Console.WriteLine("END DOWORK");
            }
            catch (Exception ex)
            {
                // Any exception is logged at debug level and swallowed. An entry not yet updated
                // keeps its state and stays a candidate for a later call.
                UbiLog.Debug(ex);
            }
        }

        /// <summary>
        /// Builds one Parameter element whose type is "string" for String data and "base64Binary"
        /// otherwise. For example Nom N, Valeur V of type String gives
        /// &lt;Parameter&gt;&lt;Name&gt;N&lt;/Name&gt;&lt;Value
        /// Type="string"&gt;V&lt;/Value&gt;&lt;/Parameter&gt;.
        /// </summary>
        public string GetParamH003Option(Model.BkEParamOptionH003 option)
        {
            string strTypeOption = "";
            if (option.TypeDonnee == Model.BkETypeParamOptionH003Valeur.String)
            {
                strTypeOption = "string";
            }
            else
            {
                strTypeOption = "base64Binary";
            }
            return "<Parameter>" + "<Name>" + option.Nom + "</Name>"
            + "<Value Type=\"" + strTypeOption + "\">" + option.Valeur + "</Value>" + "</Parameter>";
        }

        /// <summary>
        /// Returns null unless ParamOptionH003Enable is set and at least one of the two option
        /// lists is non-empty. Service options come first, then bank options.
        /// </summary>
        public string GetParamH003(Model.BkEServiceBank service)
        {
            string temp = "";
            bool addH003 = false;
            if (service.ParamOptionH003Enable)
            {
                if (service.ParamOptionH003 != null && service.ParamOptionH003.IsEmpty == false)
                {
                    addH003 = true;
                    foreach (Model.BkEParamOptionH003 option in service.ParamOptionH003)
                    {
                        temp = temp + GetParamH003Option(option);
                    }
                }
                if (service.BankEbics.ParamOptionH003 != null && service.BankEbics.ParamOptionH003.IsEmpty == false)
                {
                    addH003 = true;
                    foreach (Model.BkEParamOptionH003 option in service.BankEbics.ParamOptionH003)
                    {
                        temp = temp + GetParamH003Option(option);
                    }
                }
            }
            if (addH003)
            {
                // The concatenated Parameter elements are wrapped in one ArrayOfParameter root.
                temp = "<ArrayOfParameter>" + temp + "</ArrayOfParameter>";
                return temp;
            }
            return null;
        }

        /// <summary>
        /// Returns whether the transfer may go ahead and puts the rights message into labelErreur.
        /// verifyAll widens the accepted states, and signatureTs additionally requires the TS
        /// signatory right.
        /// </summary>
        public bool DoTransfert(ref string labelErreur, bool verifyAll, bool signatureTs)
        {
            // Contrôle des droits abonnement via la centrale EBICS
            string message = null;
            bool result = false;
            ProductInfo productInfo = null;
            bool reload = false;
            // Cached rights are reused only while their state is Ok; any other cached state is
            // fetched again on every call.
            if (BankEbicsCapabilities.Instance.DroitAbonnement != null && !reload && BankEbicsCapabilities.Instance.DroitAbonnement.RightState != EbicsRightState.Ok)
            {
                reload = true;
            }
            if (BankEbicsCapabilities.Instance.DroitAbonnement == null || reload)
            {
                var sm = Manager.MainManager.EaiMainManager.SharedManager;
                try
                {
                    BankEbicsCapabilities.Instance.DroitAbonnement = sm.GetEbicsRight(BankEbicsCapabilities.Instance.DefaultEbicsServiceUrl, null, productInfo);
                }
                catch (Exception ex)
                {
                    UbiLog.Debug(ex);
                    // When the rights service cannot be reached (WebException), the transfer is
                    // allowed and labelErreur is left untouched; any other fetch error refuses it.
                    var webex = ex as System.Net.WebException;
                    if (webex != null)
                    {
                        return true;
                    }
                    return false;
                }
            }
            message = BankEbicsCapabilities.Instance.DroitAbonnement.Message;
            labelErreur = message;
            // This check runs before the state switch, so a missing TS signatory right refuses the
            // transfer whatever the state.
            if (signatureTs)
            {
                if (!BankEbicsCapabilities.Instance.DroitAbonnement.TS_Signatory)
                {
                    return result;
                }
            }
            // TransactionsLimit and Ok always allow the transfer and ProcessingError never does.
            // BankLimit, the six listed states and any unlisted state allow it only when verifyAll
            // is true, that is for test entries or receiving services.
            switch (BankEbicsCapabilities.Instance.DroitAbonnement.RightState)
            {
                case EbicsRightState.TransactionsLimit:
                    result = true;
                    break;
                case EbicsRightState.BankLimit:
                    if (verifyAll)
                    {
                        result = true;
                    }
                    break;
                case EbicsRightState.ProcessingError:
                    result = false;
                    break;
                case EbicsRightState.InvalidToken:
                case EbicsRightState.ProductWithNoRightRequired:
                case EbicsRightState.ProductWithNoRightNotRequired:
                case EbicsRightState.ProductTooOld:
                case EbicsRightState.BankHasNoRight:
                case EbicsRightState.ClientFromUnAuthorizedCountry:
                    if (verifyAll)
                    {
                        result = true;
                    }
                    break;
                case EbicsRightState.Ok:
                    result = true;
                    break;
                default:
                    if (verifyAll)
                    {
                        result = true;
                    }
                    break;
            }
            return result;
        }

        public void CacheInitialized()
        {
        }
        #endregion operation
        #endregion Model IBkETransmission Access
    
        #region Model Property Access
        /// <summary>
        /// Set once in the constructor. It supplies the history entries, sessions, services and the
        /// shared manager used for rights and counting.
        /// </summary>
        public Model.IBkEBankManager Manager
        {
            get;
        }
        #endregion Model Property Access
        
        #region Internal
        // *** USER CODE PROTECTED AREA *** protected
        #endregion Internal
    }
    #endregion class BkETransmissionObject
}
