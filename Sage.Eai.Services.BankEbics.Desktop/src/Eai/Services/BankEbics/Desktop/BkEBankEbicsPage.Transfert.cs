/*
 * Handles the EBICS transfer side of the bank page. It checks subscription rights before a
 * transfer, narrows candidate bank services to those whose files match or exist, and runs
 * transfers requested through an external order. ExecuteTransfert and ExecuteTransfertPaie select
 * services through _bkEManager filters and prune them with the _findExistingFile overloads. They
 * then open a selection dialog when several remain, start an external signature thread, or call
 * _manageOrderCom per file. Shared fields such as _autoClose, _autoCloseSignature and _commandLine
 * coordinate these calls, and UI helpers re-enter themselves on the UI thread before touching
 * forms. XML import/export of transfer arrays and the PDF report shown for signing are also built
 * here.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.CommandBars;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Model.SagePortal;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Description résumée de BkEBankEbicsPage.
	/// </summary>
    public partial class BkEBankEbicsPage : EaiGridPage, Eai.Shell.Desktop.Main.EaiIPage
    {

        #region Transfert

        /// <summary>
        /// Vérifie si un transfert est possible avec les droits d'abonnement
        /// </summary>
        /// <param name="labelErreur"></param>
        /// <param name="verifyAll"></param>
        /// <returns></returns>
        public bool DoTransfert(ref string labelErreur, bool verifyAll, bool signatureTs)
        {
            // error carries the message shown in splashes and alerts; enable is the return value
            // and stays false unless a case below sets it.
            string error = null;
            bool enable = false;
            bool verifRight = false;
            // Rights are fetched again when none are cached or when the cached state is anything
            // but TransfertsTracking; a cached TransfertsTracking right is reused without a portal
            // call.
            if (BankEbicsCapabilities.Instance.DroitAbonnement != null && BankEbicsCapabilities.Instance.DroitAbonnement.RightState != EbicsRightState.TransfertsTracking)
                verifRight = true;
            if (BankEbicsCapabilities.Instance.DroitAbonnement == null || verifRight)
            {
                try
                {
                    // Asks the portal for rights, passing the pending _tabTransfertToCount array;
                    // the result replaces the cached right read by every later step and later
                    // call.
                    BankEbicsCapabilities.Instance.DroitAbonnement = _sharedManager.GetEbicsRight(
                       BankEbicsCapabilities.Instance.DefaultEbicsServiceUrl, _tabTransfertToCount, null);
                }
                catch (Exception ex)
                {
                    // A WebException shows the unreachable-portal splash and returns true, so the
                    // caller proceeds without a fresh check; any other exception shows its own
                    // message and returns false. labelErreur is left unchanged in both cases.
                    if (ex is System.Net.WebException)
                    {
                        error = BkEBankEbicsStringsBase.ErrorPortailBankInaccessible;
                        // The splash takes an eight-slot string array; only the second slot
                        // carries text.
                        var args1 = new[] { "", error, "", "", "", "", "", "" };
                        this.ShowSplashMessage(null, args1);
                        return true;
                    }

                    error = ex.Message;
                    var args2 = new[] { "", error, "", "", "", "", "", "" };
                    this.ShowSplashMessage(null, args2);
                    return false;
                }
                // Pending transfers are cleared only after a successful fetch, so a failed call
                // keeps them for the next attempt.
                _tabTransfertToCount = new EbicsTransfert[0];
            }

            // From here the cached right is non-null: it was either already set or just assigned
            // by the fetch.
            error = BankEbicsCapabilities.Instance.DroitAbonnement.Message;
            labelErreur = error;
            var args = new[] { "", error, "", "", "", "", "", "" };
            // A TS signature request is refused before the state is examined when the right lacks
            // TS_Signatory; the alert gets an empty URL and false is returned.
            if (signatureTs && !BankEbicsCapabilities.Instance.DroitAbonnement.TS_Signatory)
            {
                _afficheErreurDoTransfert("Signature personnelle non authorisée", "");
                return enable;
            }
            // Outcome summary: Ok and TransfertsTracking always enable; warning and blocking
            // states enable only when verifyAll is true; UpsellRequiredWarning and MoreInfo never
            // enable.
            switch (BankEbicsCapabilities.Instance.DroitAbonnement.RightState)
            {
                case EbicsRightState.Ok:
                    this.ShowSplashMessage(null, args);
                    enable = true;
                    break;
                case EbicsRightState.RightWarning:
                    // With verifyAll the warning is not displayed at all; otherwise the upsell
                    // link dialog appears only if a URL is set, and enable stays false.
                    if (verifyAll)
                    {
                        enable = true;
                    }
                    else if (!string.IsNullOrEmpty(Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.DroitAbonnement.UrlUpsell))
                    {
                        string url = Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.DroitAbonnement.UrlUpsell;
                        Eai.Shell.Model.Shared.EaiLogin login =_sharedManager.GetAuthorizationPortalLogin();
                        if (login != null)
                        {
                            // The [CustomerId] and [Password] placeholders are replaced with
                            // URL-encoded portal login values; without a login the URL is shown as
                            // received.
                            url = url.Replace("[CustomerId]", Ubiquis.Kernel.Core.UbiString.UrlEncode(login.Login));
                            url = url.Replace("[Password]", Ubiquis.Kernel.Core.UbiString.UrlEncode(login.DecryptPassword));
                        }
                        _afficheErreurDoTransfert(error, url);
                    }
                    break;
                case EbicsRightState.UpsellRequiredWarning:
                    // Uses UrlCGU rather than UrlUpsell; when it is empty nothing is shown and
                    // false is returned.
                    if (!string.IsNullOrEmpty(Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.DroitAbonnement.UrlCGU))
                    {
                        string url = Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.DroitAbonnement.UrlCGU;
                        Eai.Shell.Model.Shared.EaiLogin login =_sharedManager.GetAuthorizationPortalLogin();
                        if (login != null)
                        {
                            url = url.Replace("[CustomerId]", Ubiquis.Kernel.Core.UbiString.UrlEncode(login.Login));
                            url = url.Replace("[Password]", Ubiquis.Kernel.Core.UbiString.UrlEncode(login.DecryptPassword));
                        }
                        _afficheErreurDoTransfert(error, url);
                        enable = false;
                    }
                    break;
                case EbicsRightState.DateError:
                case EbicsRightState.SubscriberRequired:
                case EbicsRightState.SubscriptionAdd:
                case EbicsRightState.SubscriptionMandatory:
                case EbicsRightState.TransfertsSubscription:
                case EbicsRightState.UpsellRequired:
                    // Under verifyAll these blocking states enable silently; otherwise a splash is
                    // shown, then an upsell link dialog when a URL exists, or a plain error alert
                    // when not.
                    if (verifyAll)
                    {
                        enable = true;
                    }
                    else
                    {
                        ShowSplashMessage(null, args);

                        if (!string.IsNullOrEmpty(Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.DroitAbonnement.UrlUpsell))
                        {
                            string url = Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.DroitAbonnement.UrlUpsell;
                            Eai.Shell.Model.Shared.EaiLogin login = _sharedManager.GetAuthorizationPortalLogin();
                            if (login != null)
                            {
                                url = url.Replace("[CustomerId]", Ubiquis.Kernel.Core.UbiString.UrlEncode(login.Login));
                                url = url.Replace("[Password]", Ubiquis.Kernel.Core.UbiString.UrlEncode(login.DecryptPassword));
                            }
                            _afficheErreurDoTransfert(error, url);
                        }
                        else
                        {
                            UbiAlert.Error(error);
                        }
                    }
                    break;
                case EbicsRightState.TransfertsTracking:
                    enable = true;
                    break;
                case EbicsRightState.MoreInfo:
                    ShowSplashMessage(null, args);
                    break;
                // States not listed above enable only under verifyAll; otherwise they only show
                // the splash.
                default:
                    if (!verifyAll)
                    {
                        ShowSplashMessage(null, args);
                    }
                    else
                    {
                        enable = true;
                    }
                    break;
            }
            return enable;
        }

        /// <summary>
        ///  Affiche un message pour l'abonnement
        /// </summary>
        /// <param name="str"></param>
        /// <param name="url"></param>
        private void _afficheErreurDoTransfert(string str, string url)
        {
            // The dialog is shown only when no command line is active; during command-line runs
            // the message is dropped.
            if (string.IsNullOrEmpty(_commandLine))
            {
                // The thread check is made on the main form, but the re-call goes through this
                // page's Invoke, which waits until the dialog is closed on the UI thread.
                if (_desktopService.DesktopManager.MainForm.InvokeRequired)
                {
                    var args = new object[] { str, url };
                    Invoke(new AfficheErreurDoTransfertDelegate(_afficheErreurDoTransfert), args);
                    return;
                }

                // The alert shows the message with its link, modal to the main form.
                var als = new BkEAlertLien(str, url);
                als.ShowDialog(_desktopService.DesktopManager.MainForm);
            }
        }

        /// <summary>
        /// Ne conserve que les services dont le fichier correspond au fichier demandé
        /// </summary>
        /// <param name="list"></param>
        /// <param name="fileToFind"></param>
        private void _findExistingFile(ref UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank> list, string fileToFind)
        {
            // filter is built as an OR chain of InstanceId comparisons, one term per matching
            // service.
            string filter = "";
            foreach (Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceBank in list)
            {
                bool found = false;
                // For Send services the requested path may match CheminFichier exactly or through
                // its file pattern; other modes need an exact case-insensitive match.
                if (serviceBank.Mode == Eai.Services.BankEbics.Model.Bank.BkETypeSens.Send)
                {
                    if (fileToFind.Equals(serviceBank.CheminFichier, StringComparison.CurrentCultureIgnoreCase))
                    {
                        found = true;
                    }
                    else if (serviceBank.CheminFichier.IndexOf("*") == -1 || serviceBank.CheminFichier.IndexOf("?") == -1)
                    {
                        string directory = System.IO.Path.GetDirectoryName(serviceBank.CheminFichier);
                        System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(directory);
                        if (directory.Equals(System.IO.Path.GetDirectoryName(fileToFind), StringComparison.CurrentCultureIgnoreCase))
                        {
                            // GetFiles uses the file part of CheminFichier as a search pattern:
                            // with C:\out\*.xml and fileToFind C:\out\pay.xml, the folder's xml
                            // files are listed and pay.xml matches by full name.
                            System.IO.FileInfo[] files = directoryInfo.GetFiles(System.IO.Path.GetFileName(serviceBank.CheminFichier));
                            foreach (System.IO.FileInfo fileInfo in files)
                            {
                                if (fileInfo.FullName.Equals(fileToFind, StringComparison.CurrentCultureIgnoreCase))
                                {
                                    found = true;
                                    break;
                                }
                            }
                        }
                    }
                }
                else if (fileToFind.Equals(serviceBank.CheminFichier, StringComparison.CurrentCultureIgnoreCase))
                {
                    found = true;
                }

                if (found)
                {
                    // The instance id is read through IUbiInstanceIdHolder and quoted into the
                    // filter expression.
                    filter += "InstanceId.ToString() = '" + ((Ubiquis.Kernel.Meta.IUbiInstanceIdHolder)serviceBank).InstanceId.ToString() + "' OR ";
                }
            }

            // Each term ends with the four-character " OR ", so trimming four removes the trailing
            // one: "A OR B OR " becomes "A OR B". Length above four means at least one term was
            // added.
            if (filter.Length > 4)
            {
                filter = filter.Substring(0, filter.Length - 4);
                // The ref list is replaced by a new query over all service banks rather than
                // filtered in place.
                list = _bkEManager.GetAllServiceBanks().SuchThat(filter);
                return;
            }
            // With no match the list becomes the result of a filter comparing InstanceId with a
            // single space.
            list = _bkEManager.GetAllServiceBanks().SuchThat("InstanceId.ToString() = ' '");
        }

        /// <summary>
        /// Ne conserve que les services en réception et ceux dont le fichier à envoyer existe
        /// </summary>
        /// <param name="list"></param>
        private void _findExistingFile(ref UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank> list)
        {
            // Same OR-filter technique as the overload above, keyed on file existence instead of a
            // requested path.
            string filter = "";
            bool fileExist = false;
            foreach (Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceBank in list)
            {
                if (serviceBank.Mode == Eai.Services.BankEbics.Model.Bank.BkETypeSens.Send)
                {
                    // Reset for each Send service so the previous service's result cannot carry
                    // over.
                    fileExist = false;
                    try
                    {
                        // IsFileExist may throw; any exception counts as the file being absent and
                        // the service is dropped.
                        if (serviceBank.IsFileExist)
                            fileExist = true;
                    }
                    catch (Exception)
                    {
                        fileExist = false;
                    }
                    if (fileExist)
                    {
                        filter += "InstanceId.ToString() = '" + ((Ubiquis.Kernel.Meta.IUbiInstanceIdHolder)serviceBank).InstanceId.ToString() + "' OR ";
                    }
                }
                else
                {
                    // Services that are not Send are kept whatever their files.
                    filter += "InstanceId.ToString() = '" + ((Ubiquis.Kernel.Meta.IUbiInstanceIdHolder)serviceBank).InstanceId.ToString() + "' OR ";
                }
            }

            // Trims and re-queries as in the other overload; no kept service yields the
            // single-space InstanceId filter.
            if (filter.Length > 4)
            {
                filter = filter.Substring(0, filter.Length - 4);
                list = _bkEManager.GetAllServiceBanks().SuchThat(filter);
                return;
            }
            list = _bkEManager.GetAllServiceBanks().SuchThat("InstanceId.ToString() = ' '");
        }
        #endregion

        #region Api transfert

        public Guid ExecuteTransfert(Eai.Services.BankEbics.Protocol.BankEbicsOrder order, ProductInfo productInfo)
        {
            string MM_TITLE = "EBCIS EXT";
            UbiLog.Info(MM_TITLE, "Type : " + order.OrderType + " Parametre : " + order.Parameter + " Test : " + order.IsTest);
            // _autoClose is set before any work; the wait loop at the end spins until it is
            // cleared.
            _autoClose = true;
            // Identifier returned to the caller and passed to each _manageOrderCom and
            // ThreadSignature call started here.
            Guid indentifiant = Guid.NewGuid();

            if (productInfo != null)
            {
                UbiLog.Info("", "ProductInfo ID : " + productInfo.ProductId + " SerialNumber : " + productInfo.SerialNumber + " Test : " + productInfo.Version);
            }
            UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank> listTransfert = null;
            Boolean fileExist = false;
            // isPlanner marks the ExecuteSession path, which runs its own transfers and skips the
            // single/multiple dispatch below.
            Boolean isPlanner = false;

            try
            {
                switch (order.OrderType)
                {
                    case Eai.Services.BankEbics.Protocol.BkEBankEbicsOrderType.DownloadFile:


                        // DownloadFile: order.Parameter is a file path; services of COMPLETE banks
                        // are narrowed to those matching it.
                        listTransfert = _bkEManager.GetAllServiceBanks().SuchThat("BankEbics.StatusBank.ToString() = 'COMPLETE'");
                        _findExistingFile(ref listTransfert, order.Parameter);

                        break;
                    case Eai.Services.BankEbics.Protocol.BkEBankEbicsOrderType.DownloadType:
                    case Eai.Services.BankEbics.Protocol.BkEBankEbicsOrderType.DownloadAll:

                        // DownloadType and DownloadAll: order.Parameter is a service type;
                        // services are narrowed to Receive ones and Send ones whose file exists.
                        listTransfert = _bkEManager.GetServiceBankByServiceByType(order.Parameter).
                            SuchThat("BankEbics.StatusBank.ToString() = " + UbiString.Quote("COMPLETE"));
                        _findExistingFile(ref listTransfert);
                        if (listTransfert.Count > 0)
                        {
                            // fileExist becomes true only when the first remaining service is
                            // Receive; it is forwarded to the selection dialog.
                            if (listTransfert[0].Mode == Eai.Services.BankEbics.Model.Bank.BkETypeSens.Receive)
                            {
                                fileExist = true;
                            }
                        }
                        else
                        {
                        _autoClose = true;
                        }
                        break;
                    case Eai.Services.BankEbics.Protocol.BkEBankEbicsOrderType.ExecuteSession:
                        isPlanner = true;
                        // ExecuteSession: order.Parameter names the session; only the first
                        // matching session is used.
                        UbiList<Eai.Services.BankEbics.Model.Bank.BkESession> listSession =
                            _bkEManager.GetSessions("NomSession = " + UbiString.Quote(order.Parameter), null, null);


                        if (listSession.Count > 0)
                        {
                            Eai.Services.BankEbics.Model.Bank.BkESession bkSession = listSession[0];
                            listTransfert = new UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank>();
                            foreach (Eai.Services.BankEbics.Model.Bank.BkESessionService sessionService in bkSession.SessionService)
                            {
                                listTransfert.Add(sessionService.ServiceBank);
                            }
                        }
                        // listTransfert stays null when no session matched, which falls through to
                        // the error below the block.
                        if (listTransfert != null)
                        {
                            foreach (Eai.Services.BankEbics.Model.Bank.BkEServiceBank serviceBank in listTransfert)
                            {
                                // Only services in ToSign state run; each present file found by
                                // _recupereNomFichierPresent is sent with the session and the
                                // service's own Test flag.
                                if (serviceBank.BankState == Eai.Services.BankEbics.Model.Bank.BkEBankState.ToSign)
                                {
                                    String[] filesNames = null;
                                    _recupereNomFichierPresent(serviceBank, ref filesNames);
                                    if (filesNames != null)
                                    {
                                        foreach (string filename in filesNames)
                                        {
                                            // Pauses 1.1 seconds before each file, so n files take
                                            // at least 1.1 × n seconds.
                                            System.Threading.Thread.Sleep(1100);
                                            _manageOrderCom(serviceBank, null, listSession[0], null, filename, serviceBank.Test, indentifiant);
                                        }
                                    }
                                }
                            }
                            break;
                        }
                        _errorCmd(BkEBankEbicsStringsBase.ErrorInterfaceCom);
                        _autoClose = false;
                        break;
                    // Unknown order types report an error and return Guid.Empty at once, skipping
                    // the wait loop.
                    default:
                        _errorCmd(BkEBankEbicsStringsBase.ErrorInterfaceCom);
                        _autoClose = false;
                        return Guid.Empty;
                }
            }
            catch (Exception ex)
            {
                // Any failure while selecting is logged and treated as an empty list, which leads
                // to the no-transfer error below unless on the session path.
                UbiLog.Exception(ex);
                listTransfert = new UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank>();
            }


            if (!isPlanner)
            {
                // Several candidates open a selection dialog; exactly one runs directly; none
                // reports an error.
                if (listTransfert.Count > 1)
                {
                    UbiLog.Info("CMD EBICS ", "Fenetre de selection");

                    _executeTransfertWithDlg(listTransfert, productInfo, null,
                                             order.IsTest, fileExist, indentifiant);

                }
                else if (listTransfert.Count == 1)
                {
                    // Banks with SignatureExterne hand the single service to ThreadSignature
                    // instead of sending files here.
                    if (listTransfert[0].BankEbics.SignatureExterne)
                    {

                        ThreadSignature(
                            listTransfert[0],
                            indentifiant, null);
                    }
                    else
                    {

                        UbiLog.Info("CMD EBICS ", "1 execution (fichier):" + listTransfert[0].CheminFichier);
                        string[] fileNames = null;
                        _recupereNomFichierPresent(listTransfert[0], ref fileNames);
                        if (fileNames != null)
                        {
                            foreach (string filename in fileNames)
                            {
                                System.Threading.Thread.Sleep(1100);
                                // Test mode is on when either the order or the service asks for
                                // it; the non-short-circuit | evaluates both operands.
                                _manageOrderCom(listTransfert[0], productInfo, null, null, filename, order.IsTest | listTransfert[0].Test, indentifiant);
                            }
                        }
                        _autoClose = true;
                    }
                }
                else
                {
                    UbiLog.Info("CMD EBICS ERR", "Pas de transfert");
                    _errorCmd(BkEBankEbicsStringsBase.ErrorInterfaceCom);
                    _autoClose = false;
                    // Clearing _commandLine lets later _afficheErreurDoTransfert calls show their
                    // dialogs again.
                    _commandLine = null;
                }
            }

            // Blocks the calling thread, polling every 500 ms, until _autoClose is false and
            // _autoCloseSignature is zero; when a path leaves _autoClose true, only code outside
            // this method can end the wait.
            while (_autoClose || _autoCloseSignature > 0)
            {
                System.Threading.Thread.Sleep(500);
            }
            return indentifiant;
        }

        public Guid ExecuteTransfertPaie(Eai.Services.BankEbics.Protocol.BankEbicsOrderPaie order, ProductInfo productInfo)
        {
            string MM_TITLE = "EBCIS EXP";
            UbiLog.Info(MM_TITLE, "CodeBic : " + order.CodeBic + " ServiceType: " + order.ServiceType + " Test : " + order.IsTest);
            UbiLog.Info("", "FileName : " + order.FileName + " Comment : " + order.Comment);
           

            if (productInfo != null)
            {
                UbiLog.Info("", "ProductInfo ID : " + productInfo.ProductId + " SerialNumber : "+ productInfo.SerialNumber +" Test : "+ productInfo.Version);

            }
            UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank> bkEServiceBanks = null;
            Guid indentifiant = Guid.NewGuid();
            try
            {
                // Selects services of COMPLETE banks whose NomMdp equals the service type and
                // whose HostID starts with the BIC (IndexOf equal to 0), then keeps Receive
                // services and Send ones whose file exists.
                bkEServiceBanks = _bkEManager.GetServiceBanks("BankEbics.StatusBank.ToString() = \"COMPLETE\" AND NomMdp = " + UbiString.Quote(order.ServiceType) + " AND BankEbics.HostID.IndexOf(" + UbiString.Quote(order.CodeBic) + ").ToString() = \"0\"", null, null);
                _findExistingFile(ref bkEServiceBanks);
            }
            catch (Exception exp)
            {
                UbiLog.Exception(exp);
                bkEServiceBanks = new UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank>();
            }
            // Dispatches like ExecuteTransfert but passes the order's comment and file name
            // through, and returns without waiting on _autoClose.
            if (bkEServiceBanks.Count > 1)
            {
                UbiLog.Info("CMD EBICS P", "Fenetre de selection");
                _executeTransfertWithDlg(bkEServiceBanks, productInfo, true, true, order.Comment, order.FileName, order.IsTest, order.CodeBic, false, indentifiant);

            }
            else if (bkEServiceBanks.Count == 1)
            {
                UbiLog.Info("CMD EBICS P", "1 execution (fichier):" + order.FileName);
                if (bkEServiceBanks[0].BankEbics.SignatureExterne)
                {
                    ThreadSignature(
                        bkEServiceBanks[0], indentifiant, order.FileName);
                }
                else
                {
                    // Test mode is on when either the order or the service asks for it.
                    _manageOrderCom(bkEServiceBanks[0], productInfo, null, order.Comment, order.FileName, order.IsTest | bkEServiceBanks[0].Test, indentifiant);

                }
    
            }
            else
            {
                // When the full BIC matched nothing, retries with its first eight characters, e.g.
                // an eleven-character BIC is cut to eight. A CodeBic shorter than eight characters
                // makes Substring throw here, outside any try.
                string codeBic = order.CodeBic.Substring(0, 8);
                try
                {
                    // This retry skips _findExistingFile; if the query throws, the previous empty
                    // list is kept and the error branch runs.
                    bkEServiceBanks = _bkEManager.GetServiceBanks("BankEbics.StatusBank.ToString() = \"COMPLETE\" AND NomMdp = " + UbiString.Quote(order.ServiceType) + " AND BankEbics.HostID.IndexOf(" + UbiString.Quote(codeBic) + ").ToString() = \"0\"", null, null);
                }
                catch (Exception exp)
                {
                    UbiLog.Exception(exp);
                }
                if (bkEServiceBanks.Count > 1)
                {
                    UbiLog.Info("CMD EBICS P", "Fenetre de selection");
                    _executeTransfertWithDlg(bkEServiceBanks, productInfo, true, true, order.Comment, order.FileName, order.IsTest, order.CodeBic, false, indentifiant);
                }
                else if (bkEServiceBanks.Count == 1)
                {
                    // Here the single service goes straight to _manageOrderCom, without the
                    // SignatureExterne check made in the first lookup.
                    UbiLog.Info("CMD EBICS P", "1 execution (fichier):" + order.FileName);
                    _manageOrderCom(bkEServiceBanks[0], productInfo, null, order.Comment, order.FileName, order.IsTest | bkEServiceBanks[0].Test, indentifiant);
                }
                else
                {
                    UbiLog.Info("CMD EBICS ERR", "Pas de transfert");
                    _errorCmd(BkEBankEbicsStringsBase.ErrorInterfaceCom);
                    _autoClose = false;
                    _commandLine = null;
                }
            }
            return indentifiant;
        }



        private void _closeApplication()
        {
            // Re-posts itself asynchronously to the UI thread, so the caller does not wait for the
            // close.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new CloseApplicationDelegate(_closeApplication));
                return;
            }
            // The leave-confirmation preference is switched off before closing and its previous
            // value is passed to Close; it is not restored afterwards.
            bool asquestionOnLeaveApplication = Eai.Shell.Bizlog.Main.EaiPreferences.QuestionOnLeaveApplication;
            Eai.Shell.Bizlog.Main.EaiPreferences.QuestionOnLeaveApplication = false;
            _desktopService.DesktopManager.MainForm.Close(asquestionOnLeaveApplication);
        }

        #endregion

        #region methode



        private void _btnAnnuler_Click(object sender, System.EventArgs e)
        {
            // The cancel button runs the shared stop action.
            _actionStop();
        }

        private bool _findCustomerDataFromBanque(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank,string type, string fileName)
        {
            // Delegates the customer-data lookup for the bank, type and file to the manager.
            return _bkEManager.FindCustomerDataFromBank(bank, type, fileName);
        }

    
        private void _gridEX_FormattingRow(object sender, RowLoadEventArgs e)
        {
        }
        #endregion


        #region Methode de import/export transferts

        private void _exportEbicsTransport(string fileName, EbicsTransfert[] tab)
        {
            // The writer is closed in finally even when serialization throws, and the exception
            // still propagates; the target file is created or overwritten.
            System.IO.StreamWriter sw = null;
            try
            {
                // Serializer and prefix map use the same default namespace, so the written
                // elements carry no prefix.
                System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Eai.Shell.Model.SagePortal.EbicsTransfert[]), "http://vendor.example/VendorPortal/V3.0/");
                sw = new System.IO.StreamWriter(fileName);
                var ns = new System.Xml.Serialization.XmlSerializerNamespaces();
                ns.Add("", "http://vendor.example/VendorPortal/V3.0/");
                serializer.Serialize(sw, tab, ns);
            }
            finally
            {
                if (sw != null) sw.Close();
            }
        }

        private EbicsTransfert[] _importEbicsTransport(string fileName)
        {
            EbicsTransfert[] tab = null;
            // Returns null when the file is missing or when reading or deserializing fails, since
            // the catch swallows the exception; callers must handle null.
            if (System.IO.File.Exists(fileName))
            {
                using (System.IO.StreamReader sr = new System.IO.StreamReader(fileName))
                {
                    try
                    {
                        System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(Eai.Shell.Model.SagePortal.EbicsTransfert[]), "http://vendor.example/VendorPortal/V3.0/");
                        tab = (EbicsTransfert[])serializer.Deserialize(sr);
                    }
                    catch { }
                }
            }
            return tab;
        }
        #endregion

        #region call ligne ebics

        private void _errorCmd(string message)
        {

            // Marshals synchronously to the UI thread, so the error box appears there and the
            // caller waits until it is dismissed.
            if (this.InvokeRequired)
            {
                object[] args = new object[] {  message };
                base.Invoke(new ErrorCmdDelegate(_errorCmd), args);
                return;
            }
            UbiAlert.Error(message);
        }
        #endregion

        private void _gridEXSousListe_DoubleClick(object sender, EventArgs e)
        {
            // A double-click opens the edit action only on a cell and only when the current row
            // has data.
            if (_currentGrid.HitTest() == GridArea.Cell)
            {
                var gridRow = _gridEX.GetRow();
                if (gridRow != null && gridRow.DataRow != null)
                {
                    _actionModify();
                }
            }
        }

        private void BkEBankEbicsPage_Load(object sender, System.EventArgs e)
        {

            // _oneShot restricts the tree selection to the first load.
            if (!_oneShot)
            {
                this._oneShot = true;
                _desktopService.DesktopManager.MainForm.SelectItemTreeByType
                    (BkEBankEbicsStringsBase.NomGlobalBanque, this._currentPage.ToString());
            }
        }

        private void uiButtonSignature_Click(object sender, System.EventArgs e)
        {
            // The signature button runs the shared signing action.
            _actionSigner();
        }

        public void _changeItemTree(string domaine, string noeud)
        {
            // Uses BeginInvoke so a background caller does not wait for the tree update.
            if (this.InvokeRequired)
            {
                object[] args = new object[] { domaine, noeud };
                this.BeginInvoke(new ChangeItemTreeDelegate(_changeItemTree), args);
                return;
            }
            _desktopService.DesktopManager.MainForm.SelectItemTreeByType(domaine, noeud);
        }

        private void _afficheToSign(Eai.Services.BankEbics.Model.Bank.BkEServiceBank service, Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion connexionEnAttente)
        {
            // Forwards to the full overload with the optional arguments null, false and
            // Guid.Empty.
            _afficheToSign(service, connexionEnAttente, null, null, null, null, null, null, false, Guid.Empty);
        }
        #region Signature
        private string _createDocumentFileToSign(
            Eai.Services.BankEbics.Model.Bank.BkEServiceBank service,
            Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion connexionEnAttente,
            string fileName,
            ref Eai.Services.BankEbics.Model.Bank.BkESignataire signataire)
        {
            // label is the signer text printed in the report; it stays null when neither branch
            // below provides one.
            string label = null;

            //Affiche la liste des signataires si plusieurs signatures
            System.Windows.Forms.DialogResult result = DialogResult.OK;
            // With signature rules and multi-signature enabled, the user picks a signer; the first
            // existing signature's user is passed to the dialog as already signed.
            if (service.ReglesDeSignature.Count > 0 && Eai.Shell.Bizlog.Main.EaiPreferences.IsWithMultiSignature)
            {
                string nameSigned = null;
                if (connexionEnAttente != null && connexionEnAttente.Signature.Count > 0)
                {
                    Eai.Services.BankEbics.Model.Bank.BkESignature signature = connexionEnAttente.Signature[0];
                    Console.Write("");
                    if (signature != null && signature.Signataire != null)
                    {
                        nameSigned = signature.Signataire.Utilisateur;
                    }
                }
                var chooseSignataireDlg = new ChooseSignataireDlg(service, _bkEManager, nameSigned);
                result = chooseSignataireDlg.ShowDialog();
                // The ref signataire is updated only when the dialog yields a signer, whatever the
                // dialog result.
                if (chooseSignataireDlg.Signataire != null)
                {
                    signataire = chooseSignataireDlg.Signataire;
                    label = chooseSignataireDlg.Signataire.Label;
                    // Keeps the label from "CN=" up to the next ", ", prefix included: "O=Org,
                    // CN=Name, C=FR" gives "CN=Name".
                    int index = label.IndexOf("CN=");
                    if (index >= 0)
                    {
                        label = label.Substring(index);
                        index = label.IndexOf(", ");
                        if (index >= 0)
                            label = label.Substring(0, index);
                    }
                }
            }
            else if (service.BankEbics.CertificatX509_A005 != null)
            {
                //Recupération du de bkeSignataire LabelConnexion (cn et jusqu'a prochaine virgule)
                label = this._getCommonNameFromBkCertificate(service.BankEbics.CertificatX509_A005);
            }

            // result stays OK when no dialog was shown, so the report is built; a cancelled dialog
            // returns null and writes no file.
            if (result == DialogResult.OK)
            {
                ManageShowReport mgr = new ManageShowReport();
                //Recupère l'emplacement du fichier localement ou en commun
                string logoAddress = "file:///" + UbiApplicationData.CommonFolder;
                // Backslashes of the common folder are turned into forward slashes so the file:
                // prefix forms a URI for the report images.
                logoAddress = logoAddress.Replace("\\", "/");
                byte[] bytesSig = mgr.CreateReportSignature(
                    service.TypeFichier.TypeFichier,
                    service.TypeFichier.Libelle,
                    service.TypeFichier.TypeNorme.ToString(),
                    fileName,
                    service.BankName,
                    service.NomService,
                    label,
                    logoAddress + BankEbicsCapabilities.Instance.RdlcImageFiller,
                    logoAddress + BankEbicsCapabilities.Instance.RdlcImageLogo,
                    BankEbicsCapabilities.Instance.RdlcCouleurTitre,
                    BankEbicsCapabilities.Instance.RdlcCouleurSousTitre);

                // GetTempFileName creates an empty temp file; appending .pdf gives a different
                // path, where the report bytes are written and which is returned.
                string fullname = System.IO.Path.GetTempFileName() + ".pdf";
                Ubiquis.Kernel.IO.UbiFile.SaveBinary(fullname, bytesSig);
                return fullname;
            }

            return null;
        }


        /// <summary>
        /// Récupère le CN = certificat du bkCertificat 
        /// </summary>
        /// <param name="certificat"></param>
        /// <returns></returns>
        private string _getCommonNameFromBkCertificate(Eai.Services.BankEbics.Model.Bank.BkECertificatX509 certificat)
        {
            // Reads the certificate's Issuer, not its subject.
            string commonName = certificat.Issuer;
            // Case-insensitive search; unlike the label trimming above, the result drops the "CN="
            // prefix: "C=FR, CN=Root CA, O=Org" gives "Root CA". Without a CN the whole Issuer
            // string is returned.
            int index = commonName.IndexOf("CN=", StringComparison.InvariantCultureIgnoreCase);
            if (index >= 0)
            {

                commonName = commonName.Substring(index + 3);
                // Cuts at the first comma, without trimming spaces.
                index = commonName.IndexOf(",");
                if (index >= 0)
                {

                    commonName = commonName.Substring(0, index);
                }
            }

            return commonName;
        }
        #endregion

    }
}
