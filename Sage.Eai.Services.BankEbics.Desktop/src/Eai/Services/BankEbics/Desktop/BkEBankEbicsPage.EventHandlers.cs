/*
 * Handles user input on the EBICS bank management page and keeps its buttons and toolbar commands
 * in step with the current selection. Toolbar commands, button clicks and context menu clicks are
 * routed to the page's action methods: create, modify, delete, transmit, sign, initialise and
 * export. Small finder methods turn the current grid row into a bank, service, session, backup or
 * signer object, and most handlers start from them. _manageMenuItem recomputes which controls are
 * enabled from the current page and the selected items. _showTransfert opens a report on the file
 * behind the selected service or backup, and ManageOrderComSignature moves communication launches
 * onto the UI thread.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Janus.Windows.CalendarCombo;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.BankEbics.Desktop
{
    /// <summary>
    /// Main Desktop Page for the BkEBankEbics
    /// </summary>
    public partial class BkEBankEbicsPage : EaiGridPage, EaiIPage
    {
        #region ButtonPanel events management
        /// <summary>
        /// Manage the click event on the btnViewFile button
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event arguments</param>
        private void _btnViewFile_Click(object sender, EventArgs e)
        {
            // Shares its path with the cmdViewFile and cmdApercuSauvegarde commands.
            // _showTransfert reads _currentPage to decide whether the file comes from a service or
            // a backup row.
            _showTransfert();
        }

        #endregion

        #region ToolBar events management

        /// <summary>
        /// Catch the toolbar button clicks
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnCommandClick(object sender, CommandEventArgs e)
        {
            // Each branch compares e.Command by reference with a command field of this page, and
            // the first match wins. Several commands for banks, services, sessions,
            // communications, journals and backups lead to the same generic _actionCreate,
            // _actionDelete or _actionModify. Those methods get no argument naming the command, so
            // they must work out their target from the page state.
            if (e.Command == cmdAddBank)
            {
                _actionCreate();
            }
            else if (e.Command == cmdWizardBank)
            { 
                // The null is cast to BkEBankEbics to pick the overload that takes a bank, so the
                // wizard starts with no bank preselected.
                BkEWizardLaunch.LaunchWizardBank(_bkEManager, (BkEBankEbics)null, _dataBinding);
            }
            else if (e.Command == cmdDeleteBank)
            {
                _actionDelete();
            }
            else if (e.Command == cmdModifyBank)
            {
                _actionModify();
            }
            else if (e.Command == cmdUpdateBank)
            {
                // Refresh reuses the context menu handler, which ignores its arguments and calls
                // _actionInit.
                _menuItemActualiser_Click(sender, e);
            }
            else if (e.Command == cmdAddService)
            {
                // Adding a service is the only create action that names its target page
                // explicitly.
                _actionCreate(EbicsPageName.service);
            }
            else if (e.Command == cmdDeleteService)
            {
                _actionDelete();
            }
            else if (e.Command == cmdModifyService)
            {
                _actionModify();
            }
            else if (e.Command == cmdAddSession)
            {
                _actionCreate();
            }
            else if (e.Command == cmdModifySession)
            {
                _actionModify();
            }
            else if (e.Command == cmdDeleteSession)
            {
                _actionDelete();
            }
            else if (e.Command == cmdTransmettre)
            {
                // Transmit and cmdLancerJournal both lead to _actionTransmettre.
                _actionTransmettre();
            }
            else if (e.Command == cmdViewFile)
            {
                _showTransfert();
            }
            else if (e.Command == cmdTransmettreDate)
            {
                _actionTransmettreDate();
            }
            else if (e.Command == cmdDeleteCommunication)
            {
                _actionDelete();
            }
            else if(e.Command == cmdAnnulerCommunication)
            {
                // Cancelling a communication goes to _actionStop.
                _actionStop();
            }
            else if(e.Command == cmdDeleteJournal)
            {
                _actionDelete();
            }
            else if (e.Command == cmdLancerJournal)
            {
                _actionTransmettre();
            }
            else if (e.Command == cmdSignatureJournal)
            {
            }
            else if (e.Command == cmdDeleteSauvegarde)
            {
                _actionDelete();
            }
            else if (e.Command == cmdApercuSauvegarde)
            {
                _showTransfert();
            }
            else if (e.Command == cmdInitialise)
            {
                // Initialises the selected bank.
                _initialiseBanque();
            }
            else if (e.Command == cmdExportBank)
            {
                // Export works only with a bank or service row selected (see
                // _exportCertificatBank).
                _exportCertificatBank();
            }
            else if (e.Command == cmdSigner)
            {
                // Signing acts only when exactly one item is selected (see _actionSigner).
                _actionSigner();
            }
        }
        #endregion

        #region ContextMenu Events Management
        /// <summary>
        /// Manage the click event on the contextual menu item "add service" on a service
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemAddService_Click(object sender, EventArgs e)
        {
            // A null service tells the dialog to create a new service for the selected bank.
            _createOrUpdateServiceFromPageBanque(null);
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "modify service" on a service
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemModifyService_Click(object sender, EventArgs e)
        {
            // _findServiceBank reads _currentGrid, so this works on a service row or on a
            // session-service row. For a session-service row it edits the linked bank service.
            BkEServiceBank service = _findServiceBank();
            if (service != null)
            {
                _createOrUpdateServiceFromPageBanque(service);
            }
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "add service" on a service
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemAddServiceFromService_Click(object sender, EventArgs e)
        {
            // Same behaviour as the add handler on the bank page: the service is created for the
            // bank resolved by _findBankEbics.
            _createOrUpdateServiceFromPageBanque(null);
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "modify service" on a service
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemModifyServiceFromService_Click(object sender, EventArgs e)
        {
            BkEServiceBank service = _findServiceBank();
            if (service != null)
            {
                _createOrUpdateServiceFromPageBanque(service);
            }
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "transmitService" on a service
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemTransmitServiceFromService_Click(object sender, EventArgs e)
        {
            // As in the modify handlers, nothing is done when no service row is selected.
            BkEServiceBank service = _findServiceBank();
            if (service == null)
                return;
            // Builds a connection history entry for the service alone: no product info, session or
            // message, an empty command id, and the service's own Test flag.
            BkEHistoriqueConnexion connexion = _bkEManager.CreateHistoriqueConnexion(service,
                                                                                     null,
                                                                                     null,
                                                                                     null,
                                                                                     service.Test,
                                                                                     Guid.Empty);
            if (connexion != null)
            {
                // The new entry is pushed into both the in-progress communication source and the
                // history source, so both views show it without a reload. Nothing is added when
                // creation returns null.
                _dataBinding.UpdateDataSource("Communication", connexion, null, _dataBinding.HistoriqueEnCoursDataSource, null);
                _dataBinding.UpdateDataSource("Historique", connexion, null, _dataBinding.HistoriqueDataSource, null);
            }
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "wizard banque" from a bank
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemWizardBanque_Click(object sender, EventArgs e)
        {
            // Both the wizard item and refresh run _actionInit.
            _actionInit();
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "actualiser" from a bank
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemActualiser_Click(object sender, EventArgs e)
        {
            _actionInit();
        }

        /// <summary>
        /// Acts only when exactly one item is selected. On the preparertosigne page that item is a
        /// connection history entry. Its bank is found by name and its services by the bank's
        /// InstanceId, and the first service whose NomService equals the entry's is shown for
        /// signing. On any other page the item is taken as a bank service and a signature thread is
        /// started with an empty command id.
        /// </summary>
        private void _actionSigner()
        {
            ArrayList items = _getSelectedItem();
            if (items.Count == 1)
            {
                if (_currentPage == EbicsPageName.preparertosigne)
                {
                    BkEHistoriqueConnexion connexion = (BkEHistoriqueConnexion) items[0];
                    BkEBankEbics bank = _bkEManager.GetBankEbicsByBankName(connexion.NomBanque);
                    if (bank != null)
                    {
                        UbiList<BkEServiceBank> services = _bkEManager.GetServiceBankByLienBanque(bank.InstanceId);
                        foreach (BkEServiceBank bankService in services)
                        {
                            // The break stops at the first name match, so if two services share a
                            // name only the first in the list returned by
                            // GetServiceBankByLienBanque is used.
                            if (bankService.NomService.Equals(connexion.NomService))
                            {
                                _afficheToSign(bankService,connexion);
                                break;
                            }
                        }
                    }
                }
                else
                    ThreadSignature((BkEServiceBank)items[0], Guid.Empty,null);
            }
        }
        #endregion
        /// <summary>
        /// Open a dialog to modify/create a new service for the selected banque
        /// </summary>
        /// <param name="service">The service object if it's a update</param>
        private void _createOrUpdateServiceFromPageBanque(BkEServiceBank service)
        {
            // bank is null when the selected row is neither a bank nor a service, and it is passed
            // to the dialog as is.
            BkEBankEbics bank = _findBankEbics();
             BkEBankServiceVisuel dialog = new BkEBankServiceVisuel(_bkEManager, service,bank, _dataBinding);
            // Modal with the page as owner. The dialog gets _dataBinding so it can update the
            // grids itself.
            dialog.ShowDialog(this);
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "add session" on a session
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemAddSession_Click(object sender, EventArgs e)
        {
            // A null session puts the dialog in create mode.
            BkESessionDialog dialog = new BkESessionDialog(_bkEManager, null, _dataBinding);
            dialog.ShowDialog(this);
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "modify session" on a session
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemModifySession_Click(object sender, EventArgs e)
        {
            // When no session row is selected, session is null and the dialog gets the same null
            // the add handler passes.
            BkESession session = _findSession();
            BkESessionDialog dialog = new BkESessionDialog(_bkEManager, session, _dataBinding);
            dialog.ShowDialog(this);
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "delete session" on a session
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemDeleteSession_Click(object sender, EventArgs e)
        {
            // The unbraced ifs nest, so confirmation is asked only when a session is selected, and
            // deletion runs only after the user confirms.
            BkESession session = _findSession();
            if (session != null)
                if (UbiAlert.Confirm("", BkEBankEbicsStringsBase.ConfirmeSuppresSession,false))
                if (!_bkEManager.DeleteSession(session))
                    _dataBinding.DeleteElementDataSource("Session", session, null, _dataBinding.SessionDataSource, null);
        }
        /// <summary>
        /// Manage the click event on the contextual menu item "transmitSession" on a session
        /// </summary>
        /// <param name="sender">Sender object</param>
        /// <param name="e">Event arguments</param>
        private void _menuItemTransmitSession_Click(object sender, EventArgs e)
        {
            // Goes through every service of the selected session and skips entries with no linked
            // bank service. For each file found for that service it launches one separate order.
            BkESession session = _findSession();
            if (session != null)
            {
                foreach (BkESessionService sessionService in session.SessionService)
                {
                    if (sessionService.ServiceBank != null)
                    {
                        // On recupere dans une liste tous les fichiers des commandes qui correspondent au service
                        // On ne peut pas le faire directement lors de la première transmission car dans le cas du contexte, le fichier est créé à la fin
                        // Il n'est donc pas possible de transmettre le fichier dans un thread.
                        string [] listFileName=null;
                        _recupereNomFichierPresent(sessionService.ServiceBank, ref listFileName);

                        if (listFileName != null)
                        {
                            foreach (string fileName in listFileName)
                            {
                                // Blocks the calling thread for 1.1 seconds before each file, so
                                // three files cost at least 3.3 seconds before the last order
                                // starts.
                                System.Threading.Thread.Sleep(1100);
                                // Each file gets its own order with no product info, session or
                                // message, using the service's Test flag and an empty command id.
                                _manageOrderCom(sessionService.ServiceBank, null, null, null, fileName, sessionService.ServiceBank.Test, Guid.Empty);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Find the selected session
        /// </summary>
        /// <returns>The session</returns>
        private BkESession _findSession()
        {
            // Reads the main grid _gridEX, not _currentGrid. It returns null for group or header
            // rows and, through the as cast, for rows that do not hold a session.
            BkESession retour = null;
            GridEXRow currentRow = _gridEX.GetRow();
            if (currentRow != null && currentRow.RowType == RowType.Record)
            {
                // The cast assumes every record row is bound through an EaiGridRow wrapper.
                EaiGridRow currentRecord = (EaiGridRow)currentRow.DataRow;
                retour = currentRecord.UnderlyingObject as BkESession;
            }
            return retour;
        }
        /// <summary>
        /// Find the selected banque
        /// </summary>
        /// <returns>The banque</returns>
        private BkEBankEbics _findBankEbics()
        {
            // Resolves a bank row directly and a service row to its parent bank. Any other
            // selection gives null.
            BkEBankEbics retour = null;
            GridEXRow currentRow = _gridEX.GetRow();
            if (currentRow != null && currentRow.RowType == RowType.Record)
            {
                EaiGridRow currentRecord = (EaiGridRow)currentRow.DataRow;
                if (currentRecord.UnderlyingObject is BkEBankEbics)
                {
                    retour = (BkEBankEbics)currentRecord.UnderlyingObject;
                }
                else if (currentRecord.UnderlyingObject is BkEServiceBank)
                {
                    retour = ((BkEServiceBank)currentRecord.UnderlyingObject).BankEbics;
                }
            }
            return retour;
        }
        /// <summary>
        /// Finds the selected items
        /// </summary>
        /// <returns>ArrayList container of the selected items</returns>
        private ArrayList _getSelectedItem()
        {
            // Reads the selection of whichever grid is current, so the items are banks, services,
            // sessions, history entries or backups depending on the page.
            return (ArrayList)GetListSelectedItems(_currentGrid, true);
        }
        /// <summary>
        /// Find the selected service
        /// </summary>
        /// <returns>The service</returns>
        private BkEServiceBank _findServiceBank()
        {
            // Uses _currentGrid so it also works in the sub-list. A session-service row resolves
            // to its ServiceBank, which can itself be null.
            BkEServiceBank retour = null;
            GridEXRow currentRow = _currentGrid.GetRow();
            if (currentRow != null && currentRow.RowType == RowType.Record)
            {
                EaiGridRow currentRecord = (EaiGridRow)currentRow.DataRow;
                object objServiceParent = currentRecord.UnderlyingObject;
                if (objServiceParent is BkESessionService)
                {
                    retour = ((BkESessionService)objServiceParent).ServiceBank;
                }
                else if (objServiceParent is BkEServiceBank)
                {
                    retour = (BkEServiceBank)objServiceParent;
                }
            }
            return retour;
        }

        /// <summary>
        /// Returns the selected backup from the current grid, or null when the row is not a backup
        /// record.
        /// </summary>
        private BkESauvegarde _findSauvegarde()
        {
            BkESauvegarde sauvegarde = null;
            GridEXRow currentRow = _currentGrid.GetRow();
            if (currentRow != null && currentRow.RowType == RowType.Record)
            {
                EaiGridRow currentRecord = (EaiGridRow) currentRow.DataRow;
                object objServiceParent = currentRecord.UnderlyingObject;
                if (objServiceParent is BkESauvegarde)
                {
                    sauvegarde = (BkESauvegarde) objServiceParent;
                }
            }
            return sauvegarde;
        }
        /// <summary>
        /// Find the selected signer
        /// </summary>
        /// <returns>The signer</returns>
        private BkESignataire _findSignataire()
        {
            // Reads the main grid and returns a signer only when the selected record holds a
            // BkESignataire.
            BkESignataire retour = null;
            GridEXRow currentRow = _gridEX.GetRow();
            if (currentRow != null && currentRow.RowType == RowType.Record)
            {
                EaiGridRow currentRecord = (EaiGridRow) currentRow.DataRow;
                object objParent = currentRecord.UnderlyingObject;
                if (objParent is BkESignataire)
                {
                    retour = (BkESignataire)objParent;
                }
            }
            return retour;
        }
        /// <summary>
        /// Find the selected items from the sublistview
        /// </summary>
        /// <returns>The bank to signer link</returns>
        private BkEBankEbicsToSignataireLink _findBankSignataire()
        {
            // Reads the sub-list grid, which holds the links between a bank and its signers.
            BkEBankEbicsToSignataireLink retour = null;
            GridEXRow currentRow = _gridEXSousListe.GetRow();
            if (currentRow != null && currentRow.RowType == RowType.Record)
            {
                EaiGridRow currentRecord = (EaiGridRow)currentRow.DataRow;
                object objParent = currentRecord.UnderlyingObject;
                if (objParent is BkEBankEbicsToSignataireLink)
                {
                    retour = (BkEBankEbicsToSignataireLink)objParent;
                }
            }
            return retour;
        }
        /// <summary>
        /// Determine if at least one of the selected services is at HPB
        /// </summary>
        /// <param name="arr">The arraylist of selected service</param>
        /// <returns>true if ok else false</returns>
        private bool _isOneHpb(ArrayList arr)
        {
            // Only the first element's type is checked, and every other element is then cast to
            // BkEServiceBank. Items whose bank is not SuccessfullyChecked are skipped. The result
            // becomes true at the first receiver, or at the first sender whose bank has no
            // external signature and whose file exists. Example: [sender with external signature,
            // receiver] sets false and continues, then the receiver gives true.
            bool bRes = false;
            if (arr.Count == 0)
                return bRes;

            if (!(arr[0] is BkEServiceBank))
                return bRes;

            foreach (BkEServiceBank item in arr)
            {
                // Services of banks that are not successfully checked never count.
                if (item.BankEbics.StatusBank == BkEBankState.SuccessfullyChecked)
                {
                    if (item.Mode == BkETypeSens.Emetteur)
                    {
                        if (item.BankEbics.SignatureExterne)
                        {
                            bRes = false;
                            continue;
                        }
                        if (item.IsFileExist)
                        {
                            bRes = true;
                            break;
                        }
                    }
                    else
                    {
                        bRes = true;
                        break;
                    }
                }
            }
            return bRes;
        }
        /// <summary>
        /// Determine if one item is send and receive is choosed
        /// </summary>
        /// <param name="arr">The arraylist of sessionservice</param>
        /// <returns>true if ok else false</returns>
        private bool _isOneHpbAndReceive(ArrayList arr)
        {
            // True as soon as one selected service is a receiver whose bank is
            // SuccessfullyChecked. An empty list, or a list not made of bank services, gives
            // false.
            bool bRes = false;
            if (arr.Count == 0)
                return bRes;

            if (!(arr[0] is BkEServiceBank))
                return bRes;

            foreach (BkEServiceBank item in arr)
            {
                if (item.BankEbics.StatusBank == BkEBankState.SuccessfullyChecked && item.Mode==BkETypeSens.Recepteur)
                {
                    bRes = true;
                    break;
                }
            }
            return bRes;
        }
        /// <summary>
        /// Manage the contextual menu activation depending
        /// on the actual list object selections
        /// </summary>
        private void _manageMenuItem()
        {
            // Works in three stages. First every control follows whether anything is selected
            // (bItems). Then the page-specific blocks override some of them. Finally the toolbar
            // commands are copied from the buttons. Because of this order, the copies at the end
            // overwrite what was set earlier for cmdTransmettre and cmdTransmettreDate.
            ArrayList items = _getSelectedItem();
            bool bItems = items.Count > 0;
            bool bSignature = false;

            BarItemDeleteEnabled = bItems;
            bool bTable = IsThereAnyVisibleRows();
            // The base class receives three flags: no visible rows, a selection exists, and
            // visible rows exist.
            ManageBarItem((!bTable), (bItems), (bTable));
            
            _btnSupprimer.Enabled = bItems;
            _btnModifier.Enabled = bItems;
            _btnTransmettre.Enabled = bItems;
            _btnViewFile.Enabled = bItems;
            
            cmdDeleteBank.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdDeleteService.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdDeleteSession.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdModifyBank.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdModifyService.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdModifySession.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            // Adding a service starts enabled and is switched off later only when no bank is
            // available to hold it.
            cmdAddService.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            cmdViewFile.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdTransmettre.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdTransmettreDate.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            // The date-transmit pair is set here from bItems but reset at the end from bSignature.
            cmdTransmettreDate1.Enabled = cmdTransmettreDate.Enabled;

            // On the bank page OK is always enabled. Init needs a bank or service row, and
            // transmission needs that bank to be SuccessfullyChecked.
            if (_currentPage == EbicsPageName.banque)
            {
                _btnOk.Enabled = true;

                BkEBankEbics bank = _findBankEbics();
                _btnInit.Enabled = !(bank == null);
                if (bank == null)
                {
                    cmdAddService.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                }
                else
                {
                    _btnTransmettre.Enabled = bank.StatusBank == BkEBankState.SuccessfullyChecked;
                }

                // When the sub-list of services is active, its selection replaces the bank-level
                // transmit rule with the _isOneHpb test.
                if (CurrentGrid == _gridEXSousListe)
                {
                    _btnTransmettre.Enabled = _isOneHpb(items);
                    bSignature = _isOneHpbAndReceive(items);

                    // Sign is enabled only for exactly one selected sender service whose bank is
                    // checked and uses external signature. That case turns off transmit and dated
                    // transmit. Example: one receiver leaves Sign off; one checked
                    // external-signature sender turns Sign on and Transmit off.
                    if (items.Count > 1 || items.Count == 0)
                    {
                        _btnSigner.Enabled = false;
                    }
                    else
                    {
                        // The cast assumes the sub-list rows are bank services.
                        BkEServiceBank serviceBank = (BkEServiceBank)items[0];
                        if (serviceBank.Mode == BkETypeSens.Recepteur)
                        {
                            _btnSigner.Enabled = false;
                        }
                        else if (serviceBank.BankEbics.StatusBank != BkEBankState.SuccessfullyChecked)
                        {
                            _btnSigner.Enabled = false;
                        }
                        else if (serviceBank.BankEbics.SignatureExterne)
                        {
                            _btnSigner.Enabled = true;
                            bSignature = false;
                            _btnTransmettre.Enabled = false;
                        }
                        else
                        {
                            _btnSigner.Enabled = false;
                        }
                    }
                    cmdSigner.Enabled = (_btnSigner.Enabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
                }
            }
            // This is a separate if, not an else-if, so the bank block above and the chain that
            // starts here are evaluated independently.
            if (_currentPage == EbicsPageName.service)
            {
                // OK and Add service need at least one bank to exist.
                if (_bkEManager.GetAllBankEbics().Count > 0)
                {
                    _btnOk.Enabled = true;
                }
                else
                {
                    _btnOk.Enabled = false;
                    cmdAddService.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                }
                // View file is enabled as soon as a service row is current in the grid, whatever
                // the multi-selection holds.
                BkEServiceBank service = _findServiceBank();
                if (service != null)
                {
                    _btnViewFile.Enabled = true;
                    cmdViewFile.Enabled = (_btnViewFile.Enabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
                }

                // Transmit and dated transmit use the same rules as the bank sub-list, and the
                // Sign rules that follow repeat that block.
                _btnTransmettre.Enabled = _isOneHpb(items);
                bSignature = _isOneHpbAndReceive(items);
                cmdTransmettre.Enabled = (_btnTransmettre.Enabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);

                if (items.Count > 1 || items.Count == 0)
                {
                    _btnSigner.Enabled = false;
                }
                else
                {
                    BkEServiceBank serviceBank = (BkEServiceBank)items[0];
                    if (serviceBank.Mode == BkETypeSens.Recepteur)
                    {
                        _btnSigner.Enabled = false;
                    }
                    else if (serviceBank.BankEbics.StatusBank != BkEBankState.SuccessfullyChecked)
                    {
                        _btnSigner.Enabled = false;
                    }
                    else if (serviceBank.BankEbics.SignatureExterne)
                    {
                        _btnSigner.Enabled = true;
                        bSignature = false;
                        _btnTransmettre.Enabled = false;
                    }
                    else
                    {
                        _btnSigner.Enabled = false;
                    }
                }
                cmdSigner.Enabled = (_btnSigner.Enabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            }
            else if (_currentPage == EbicsPageName.session)
            {
                // A session can be added only when at least one bank service exists.
                if (_bkEManager.GetAllServiceBanks().Count == 0)
                {
                    _btnOk.Enabled = false;
                    cmdAddSession.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                }
                else
                {
                    _btnOk.Enabled = true;
                    cmdAddSession.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                }
                BkESession session = _findSession();
                // Transmit needs a selected session that contains at least one service.
                if (session == null || session.SessionService.Count == 0)
                {
                    cmdTransmettre.Enabled = Janus.Windows.UI.InheritableBoolean.False;
                    _btnTransmettre.Enabled = false;
                }
                else
                {
                    cmdTransmettre.Enabled = Janus.Windows.UI.InheritableBoolean.True;
                    _btnTransmettre.Enabled = true;
                }
            }
            else if (_currentPage == EbicsPageName.historique)
            {
                //Gestion du bouton signature
                if (items.Count == 1)
                {
                    BkEHistoriqueConnexion hist = (BkEHistoriqueConnexion)items[0];
                    if (hist != null)
                    {
                        if (hist.Signature.Count > 0)
                        {
                            _btnSignature.Enabled = true;
                        }
                        else
                        {
                            _btnSignature.Enabled = false;
                        }
                    }
                }
                else
                    _btnSignature.Enabled = false;

                //Gestion du bouton annuler
                foreach (BkEHistoriqueConnexion hist in items)
                {
                    if (hist != null)
                    {
                        if (hist.EtatTransfert == BkEEtatTransfert.EnCours)
                        {
                            _btnTransmettre.Enabled = true;
                            break;
                        }
                        else
                            _btnTransmettre.Enabled = false;
                    }
                }
            }
            else if (_currentPage == EbicsPageName.sauvegarde)
            {
                // The signature button needs exactly one selected backup that has at least one of
                // its two signature file names set.
                if (items.Count == 1)
                {
                    BkESauvegarde sauvegarde = (BkESauvegarde) items[0];
                    if (sauvegarde != null)
                    {
                        if (!string.IsNullOrEmpty(sauvegarde.FileNameSignature1) || !string.IsNullOrEmpty(sauvegarde.FileNameSignature2))
                        {
                            _btnSignature.Enabled = true;
                        }
                        else
                        {
                            _btnSignature.Enabled = false;
                        }
                    }
                }
                else
                    _btnSignature.Enabled = false;
            }
            // Final sync from the buttons. bSignature is set only on the bank sub-list and the
            // service page, so on every other page dated transmit ends up disabled.
            cmdTransmettre.Enabled = (_btnTransmettre.Enabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdTransmettreDate.Enabled = (bSignature ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdTransmettreDate1.Enabled = cmdTransmettreDate.Enabled;
            cmdApercuSauvegarde.Enabled = (_btnViewFile.Enabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdDeleteSauvegarde.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdDeleteJournal.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            // The journal launch command mirrors transmit, since both run _actionTransmettre.
            cmdLancerJournal.Enabled = cmdTransmettre.Enabled;

            cmdDeleteCommunication.Enabled = (bItems ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            // _btnAnnuler is not changed in this method, so the cancel command keeps the button's
            // existing state.
            cmdAnnulerCommunication.Enabled = (_btnAnnuler.Enabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
            cmdSignatureJournal.Enabled =(_btnSignature.Enabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False);
        }

        private void _exportCertificatBank()
        {
            // Needs a bank or service row. The dialog is shown without an owner.
            BkEBankEbics bankEbics = _findBankEbics();
            if (bankEbics != null)
            {
                BkEExportCertificatBanque dialog = new BkEExportCertificatBanque(bankEbics);
                dialog.ShowDialog();
            }
        }

        #region Management show file transfered

        private void _showTransfert()
        {
            // The label starts empty while the other values start null. On a page other than
            // banque, service or sauvegarde none of them is set, and the report is called with the
            // nulls. The norm stays EBICS when the service or backup has no file type.
            string cheminFichier = null, typeFichier = null, nomBanque = null, nomService = null;
            string libelleFichier = "";
            BkEServiceBank service = null;
            BkENormeTypeFichierEnum typeNorme = BkENormeTypeFichierEnum.EBICS;
            switch (_currentPage)
            {
                case EbicsPageName.banque:
                case EbicsPageName.service:
                    // A bank or service page is expected to have a service row selected. With
                    // none, nothing is shown.
                    service = _findServiceBank();
                    if (service == null)
                        return;
                    cheminFichier = service.CheminFichier;
                    if (service.TypeFichier != null)
                    {
                        libelleFichier = service.TypeFichier.Libelle;
                        typeFichier = service.TypeFichier.TypeFichier;
                        typeNorme = service.TypeFichier.TypeNorme;
                    }
                    nomBanque = service.BankName;
                    nomService = service.NomService;
                    break;
                case EbicsPageName.sauvegarde:
                    // Reads the path, file type and bank and service names from the selected
                    // backup.
                    BkESauvegarde sauvegarde = _findSauvegarde();
                    cheminFichier = sauvegarde.FileName;
                    if (sauvegarde.BankFichierType != null)
                    {
                        libelleFichier = sauvegarde.BankFichierType.Libelle;
                        typeFichier = sauvegarde.BankFichierType.TypeFichier;
                        typeNorme = sauvegarde.BankFichierType.TypeNorme;
                    }
                    nomBanque = sauvegarde.NomBanque;
                    nomService = sauvegarde.NomService;
                    break;
            }
            try
            {
                ManageShowReport showReport = new ManageShowReport();
                string baseUrl = "file:///" + UbiApplicationData.CommonFolder;
                baseUrl = baseUrl.Replace("\\", "/");
                showReport.ShowReport(typeFichier, libelleFichier, typeNorme, cheminFichier
                    , nomBanque, nomService
                    , baseUrl + BankEbicsCapabilities.Instance.RdlcImageEntete
                    , baseUrl + BankEbicsCapabilities.Instance.RdlcImageFiller
                    , baseUrl + BankEbicsCapabilities.Instance.RdlcImageLogo
                    , BankEbicsCapabilities.Instance.RdlcCouleurTitre
                    , BankEbicsCapabilities.Instance.RdlcCouleurSousTitre
                    , BankEbicsCapabilities.Instance.RdlcCouleurBkBandeau);
            }
            catch (Exception ex)
            {
                // Any failure while building or showing the report is logged at debug level and
                // reported to the user with the file path.
                UbiLog.Debug(ex);
                UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, 
                               string.Format(BkEBankEbicsStringsBase.ServiceViewFileError,cheminFichier));
            }

        }

        #endregion

        #region ManageOrderCom for pageHistorique and Journal

        
        /// <summary>
        /// Launch the communication thread for a connection, on the UI thread
        /// </summary>
        /// <param name="connexion">The connection to transmit</param>
        public void ManageOrderComSignature(BkEHistoriqueConnexion connexion)
        {
            // Can be called from a worker thread. Invoke runs this same method synchronously on
            // the UI thread and the return stops the original call, so the body runs once, on the
            // UI thread.
            if (InvokeRequired)
            {
                object[] parameters = new[] { connexion };
                Invoke(new ManageOrderComSignatureDelegate(ManageOrderComSignature), parameters);
                return;
            }
            //Creation of Listview with one item
            UbiList<BkEHistoriqueConnexion> listHist = new UbiList<BkEHistoriqueConnexion>(null, null);
            // lanceThreadCom takes a list, so the single connection is wrapped in a one-item list.
            listHist.Add(connexion);
            //Treeview selection of the communication page
            if (_tvHead != null)
                _selectTreeViewItem(_tvHead, BkEBankEbicsStringsBase.NomGrpCommunication);
            // The communication node is selected in the tree first, when the tree exists, and then
            // the thread is started with a null second argument.
            lanceThreadCom(listHist, null);
        }

        /// <summary>
        /// Manage the thread for the com from commandebics
        /// </summary>
        /// <param name="service">The service</param>
        /// <param name="productInfo">info produit (version)</param>
        /// <param name="session">The session for a group of service if any</param>
        /// <param name="message">The message for the second parameter of CreateHistoriqueConnexion</param>
        /// <param name="fileName">The fileName of the file to transmit</param>
        /// <param name="isTest">True for production, false for only test with the bank</param>
        /// <param name="idCmd">The command identifier</param>
        private void _manageOrderCom(BkEServiceBank service,
                                     ProductInfo productInfo,
                                     BkESession session,
                                     string message,
                                     string fileName,
                                     bool isTest,
                                     Guid idCmd)
        {
            // Forwards to the wider overload and fills the two extra arguments between session and
            // message with null.
            _manageOrderCom(service, productInfo, session, null, null, message, fileName, isTest, idCmd);
        }

        #endregion
    }
}
