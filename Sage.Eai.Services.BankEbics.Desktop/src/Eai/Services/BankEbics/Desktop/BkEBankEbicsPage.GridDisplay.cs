/*
 * Drives the grid display of the EBICS bank page. It maps the selected tree node to a page kind
 * and binds the main grid to that page's data source. For pages that have one, it fills the detail
 * sub-list with the child items of the selected main rows, and it shows or hides the detail panel,
 * action buttons and context menus to match. A command line from the shell is parsed into a
 * BankEbicsOrder and passed to ExecuteTransfert. Default layouts are kept per page and per grid in
 * _gridDefaultLayouts under _getTableKey, and the user layout is kept in a grid config named
 * "Banque". _currentPage is the shared state most methods branch on, and
 * _updateGrid(EbicsPageName) is where it is set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Eai.Services.BankEbics.Desktop.Properties;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Protocol;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Services;
using Janus.Windows.GridEX;
using Janus.Windows.UI.CommandBars;
using Janus.Windows.UI.Dock;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.BankEbics.Desktop
{
    public partial class BkEBankEbicsPage : EaiGridPage, EaiIPage
    {
        /// <summary>
        /// The page title
        /// </summary>
        public override string TextTitle
        {
            // Builds the title from the tree selection. It is empty with no selection. The
            // administration node gives "Liste des " plus the lowercased bank sub-group name. Any
            // child node gives "Liste des " plus its own lowercased text, so a child node
            // "Sessions" yields "Liste des sessions". Any other root node returns its text
            // unchanged.
            get
            {
                TreeNode tn;
                tn = _tvHead.SelectedNode;
                if (tn == null) return "";
                if (tn.Text == BkEBankEbicsStringsBase.NomGrpAdministration) return "Liste des " + BkEBankEbicsStringsBase.NomSousGrpBanque.ToLower();
                if (tn.Parent != null)
                {
                    return "Liste des " + tn.Text.ToLower();
                }
                if (_tvHead.SelectedNode != null)
                    return _tvHead.SelectedNode.Text;
                return "";
            }
            // The setter only forwards to the base class; the getter never reads the base value,
            // so an assigned title does not appear through this property.
            set
            {
                base.TextTitle = value;
            }
        }

        public override string ApplicationTitle
        {
            get
            {
                // For any OpCo other than GP, the name is the full application name with "Finance"
                // appended directly (no separator is added here); for GP it is null.
                if (ServiceCapabilities.Instance.OpCoCode != ServiceOpCoCodeEnum.GP)
                    return ServiceCapabilities.Instance.FullApplicationName + "Finance";
                return null;
            }
        }

        #region Public functions
        /// <summary>
        /// GetContextMenuAtPoint
        /// </summary>
        protected override UIContextMenu GetContextMenuAtPoint(GridEX grid, Point pt)
        {
            // Starts from the base menu; a page-specific menu replaces it only when the base chose
            // the generic table menu, so header and other menus pass through untouched.
            UIContextMenu popup = base.GetContextMenuAtPoint(grid, pt);
            grid.HitTest(pt.X, pt.Y);

            if (popup == PopupMenuTable)
            {
                // The sub-list on the bank page lists services, so it reuses the service menu; the
                // signataire sub-list lists bank links; any other page gets no menu at all and
                // returns immediately.
                if (_currentGrid == _gridEXSousListe)
                {
                    switch (_currentPage)
                    {
                        case EbicsPageName.banque:
                            popup = _popupService;
                            break;
                        case EbicsPageName.signataire:
                            popup = _popupBankSignataire;
                            break;
                    default:
                            return null;
                    }
                }
                else
                {
                    // On the main grid each page selects its own menu. Signataire explicitly gets
                    // none. Preparertosigne matches no branch and keeps the generic table menu,
                    // which the check below then suppresses.
                    if (_currentPage == EbicsPageName.banque)
                    {
                        popup = _popupBank;
                    }
                    if (_currentPage == EbicsPageName.service)
                    {
                        popup = _popupService;
                    }
                    if (_currentPage == EbicsPageName.session)
                    {
                        popup = _popupSession;
                    }
                    if (_currentPage == EbicsPageName.communication)
                    {
                        popup = _popupCommunication;
                    }
                    if (_currentPage == EbicsPageName.historique)
                    {
                        popup = _popupJournal;
                    }
                    if (_currentPage == EbicsPageName.sauvegarde)
                    {
                        popup = _popupSauvegarde;
                    }
                    if (_currentPage == EbicsPageName.signataire)
                    {
                        popup = null;
                    }
                }
            }
           
            // Whatever still holds the generic table menu at this point is replaced by null, so
            // that menu is never shown on this page.
            if (popup == PopupMenuTable)
                popup = null;
            return popup;
        }
        protected override void OnBeforeGridPopup(UIContextMenu popup, GridEX grid, CancelEventArgs e)
        {
            base.OnBeforeGridPopup(popup, grid, e);
            // Both grids share one column-header menu, so grouping commands are set in both
            // directions each time; hiding them only for the sub-list would leave them hidden for
            // the main grid too.
            if (popup == PopupMenuColumnHeader)
            {
                //Pas de regroupement sur la grille services
                if (grid == _gridEXSousListe)
                {
                    PopupMenuColumnHeader.Commands["GroupBy"].Visible = Janus.Windows.UI.InheritableBoolean.False;
                    PopupMenuColumnHeader.Commands["ShowGroupBox"].Visible = Janus.Windows.UI.InheritableBoolean.False;
                    
                }
                else
                {
                    PopupMenuColumnHeader.Commands["GroupBy"].Visible = Janus.Windows.UI.InheritableBoolean.True;
                    PopupMenuColumnHeader.Commands["ShowGroupBox"].Visible = Janus.Windows.UI.InheritableBoolean.True;
                }
                
            }
        }
        #endregion
        #region Protected functions
        /// <summary>
        /// Update 
        /// UI 
        /// </summary>
        public override void UpdateUI()
        {
            // Refreshes the base UI first, then the page's own menu items.
            base.UpdateUI();
            _manageMenuItem();
        }
        #endregion

        public override bool ExecuteCommandLine(string commandLine)
        {
            // The line is stored in a field because _executeCommandLine reads it from there; the
            // parse result is ignored, so this reports true even for an unrecognised prefix.
            _commandLine = commandLine;
            _executeCommandLine();
            return true;
        }

        public bool _executeCommandLine()
        {
            // The command is a three-character prefix such as "/T_" followed by a parameter that
            // may be wrapped in quotes. For example, /T_"abc" gives the parameter abc with order
            // type Transfert. A line shorter than three characters makes Substring throw.
            UbiLog.Info("EBCIS CMD", _commandLine);
            BankEbicsOrder order = new BankEbicsOrder();
            string parameter = _commandLine.Substring(3);
            // Each quote is stripped independently, so a parameter with only a leading or only a
            // trailing quote loses just that one.
            if (parameter.StartsWith("\""))
                parameter = parameter.Substring(1);
            if (parameter.EndsWith("\""))
                parameter = parameter.Substring(0, parameter.Length - 1);

            // The prefix selects the order type; an unknown prefix returns false before anything
            // is executed.
            if (_commandLine.StartsWith("/A_"))
                order.OrderType = BkEBankEbicsOrderType.Administration;
            else if (_commandLine.StartsWith("/S_"))
                order.OrderType = BkEBankEbicsOrderType.Signature;
            else if (_commandLine.StartsWith("/T_"))
                order.OrderType = BkEBankEbicsOrderType.Transfert;
            else if (_commandLine.StartsWith("/F_"))
                order.OrderType = BkEBankEbicsOrderType.Fichier;
            else
                return false;

            order.Parameter = parameter;
            ExecuteTransfert(order, null);
            return true;
        }

        protected override void ExecSelectionChanged(GridEX grid)
        {
            // Selection changes in the sub-list are ignored; only the main grid's selection drives
            // the base handling and the detail refresh.
            if (grid == _gridEXSousListe)
                return;
            base.ExecSelectionChanged(grid);
            _updateGridDetail();
        }

        private void _updateGridDetail()
        {
            // Does nothing until the main grid is bound.
            if (_gridEX.DataSource == null)
                return;
            // When the sub-list is unbound, a data source for the current page is bound here. Only
            // the signataire case continues to fill it in the same call; every other page returns
            // after this block.
            if (_gridEXSousListe.DataSource == null)
            {
                if (_currentPage == EbicsPageName.banque)
                    _gridEXSousListe.SetDataBinding(new BkEServiceBankGridDataSource(_bkEManager), null);
                else if (_currentPage == EbicsPageName.session)
                    _gridEXSousListe.SetDataBinding(new BkESessionServiceGridDataSource(_bkEManager), null);

                if (_currentPage == EbicsPageName.signataire)
                    _gridEXSousListe.SetDataBinding(new BkEBankSignataireGridDataSource(_bkEManager), null);
                else
                    return;
            }

            // The sub-list's source is assumed to derive from EaiGridDataSource; the collected
            // list replaces its content at the end.
            EaiGridDataSource detailDataSource = (EaiGridDataSource)_gridEXSousListe.DataSource;
            ArrayList details = new ArrayList();
            // addedIds removes duplicates across several selected rows by instance id string. Two
            // selected sessions that both reference the service bank with id 7 contribute only the
            // first session-service for it. Bank services are added with AddRange and are not
            // deduplicated.
            Hashtable addedIds = new Hashtable();
            try
            {
                IList selectedItems = GetListSelectedItems(_gridEX, false);
                foreach (EaiGridRow row in selectedItems)
                {
                    switch (_currentPage)
                    {
                        case EbicsPageName.banque:
                            BkEBankEbics bank = (BkEBankEbics)row.UnderlyingObject;
                            details.AddRange(bank.ServiceBank);
                            break;
                        case EbicsPageName.session:
                            BkESession session = (BkESession)row.UnderlyingObject;
                            UbiList<BkESessionService> sessionServices = session.SessionService;
                            foreach (BkESessionService sessionService in sessionServices)
                            {
                                // Session entries are deduplicated by the id of their service
                                // bank, not by the session-service itself, so services from
                                // different sessions that point to the same bank service collapse
                                // to one row.
                                string serviceId = ((IUbiInstanceIdHolder)sessionService.ServiceBank).InstanceId.ToString();
                                if (!addedIds.ContainsKey(serviceId))
                                {
                                    details.Add(sessionService);
                                    addedIds.Add(serviceId, serviceId);
                                }
                            }
                            break;
                        case EbicsPageName.signataire:
                            BkESignataire signataire = (BkESignataire)row.UnderlyingObject;
                            UbiList<BkEBankEbicsToSignataireLink> links = signataire.LinkBanks;
                            foreach (BkEBankEbicsToSignataireLink link in links)
                            {
                                string linkId = ((IUbiInstanceIdHolder)link).InstanceId.ToString();
                                if (!addedIds.ContainsKey(linkId))
                                {
                                    details.Add(link);
                                    addedIds.Add(linkId, linkId);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while reading any row clears everything collected, so the sub-list
                // shows nothing rather than a partial set; the exception is only logged at debug
                // level.
                details.Clear();
                UbiLog.Debug(ex);
            }
            // Pages without a case here, such as service, leave the list empty, and the sub-list
            // is then set to an empty source.
            detailDataSource.SetDataSource(details);
        }

        private void _updateGrid()
        {
            // Bank is the default, so any node whose text matches none of the string constants
            // (the administration group, for instance) shows the bank list. Unlike TextTitle, this
            // needs a selected node, otherwise SelectedNode.Text throws.
            EbicsPageName page = EbicsPageName.banque;
            string nodeText = _tvHead.SelectedNode.Text;
            if (nodeText == BkEBankEbicsStringsBase.NomSousGrpServices)
                page = EbicsPageName.service;
            else if (nodeText == BkEBankEbicsStringsBase.NomGrpCommunication)
                page = EbicsPageName.communication;
            else if (nodeText == BkEBankEbicsStringsBase.NomSousGrpSession)
                page = EbicsPageName.session;
            else if (nodeText == BkEBankEbicsStringsBase.NomGrpJournal)
                page = EbicsPageName.historique;
            else if (nodeText == BkEBankEbicsStringsBase.NomGrpSauvegarde)
                page = EbicsPageName.sauvegarde;
            else if (nodeText == BkEBankEbicsStringsBase.NomGrpSignataire)
                page = EbicsPageName.signataire;
            else if (nodeText == BkEBankEbicsStringsBase.NomGrpHistoriqueToSignature)
                page = EbicsPageName.preparertosigne;
            _updateGrid(page);
        }

        private void _updateButtonsVisibility()
        {
            // Transmit is shown on service, session, historique and preparertosigne. Cancel is
            // shown only on communication and is enabled there only when the in-progress list
            // holds at least one entry.
            _btnTransmettre.Visible = _currentPage == EbicsPageName.service
                || _currentPage == EbicsPageName.session
                || _currentPage == EbicsPageName.historique
                || _currentPage == EbicsPageName.preparertosigne;
            _btnViewFile.Visible = _currentPage == EbicsPageName.service;
            _btnAnnuler.Visible = _currentPage == EbicsPageName.communication;
            _btnAnnuler.Enabled = _currentPage == EbicsPageName.communication && _historiqueEnCoursDataSource.Count > 0;
            _btnSigner.Visible = _currentPage == EbicsPageName.service || _currentPage == EbicsPageName.preparertosigne;
            _btnSignature.Visible = _currentPage == EbicsPageName.historique
                || _currentPage == EbicsPageName.sauvegarde
                || _currentPage == EbicsPageName.signataire;
            // These are reset to visible on every call before the page-specific switch hides some
            // of them, and keyboard and command focus goes back to the main grid.
            _btnSupprimer.Visible = true;
            _btnModifier.Visible = true;
            _btnOk.Visible = true;
            CurrentGrid = _gridEX;

            if (_currentPage != EbicsPageName.banque)
            {
                // The Init state is captured before the switch because the communication case
                // hides Init. Cancel also takes Init's horizontal position in that case.
                bool initVisible = _btnInit.Visible;
                switch (_currentPage)
                {
                    case EbicsPageName.communication:
                        _btnAnnuler.Left = _btnInit.Left;
                        _btnInit.Visible = false;
                        _btnModifier.Visible = false;
                        _btnTransmettre.Visible = false;
                        _btnViewFile.Visible = false;
                        _btnOk.Visible = false;
                        break;
                    case EbicsPageName.sauvegarde:
                        _btnSupprimer.Visible = true;
                        _btnModifier.Visible = false;
                        _btnOk.Visible = false;
                        _btnViewFile.Visible = true;
                        break;
                    case EbicsPageName.historique:
                        _btnOk.Visible = false;
                        _btnModifier.Visible = false;
                        break;
                    default:
                        _btnSupprimer.Visible = true;
                        _btnModifier.Visible = true;
                        break;
                }
                if (initVisible)
                {
                    _btnInit.Visible = false;
                    // The spacing between Ok and Init is measured once, on the first non-bank page
                    // reached while Init was visible, and kept while _dxButton is non-zero.
                    if (_dxButton == 0)
                        _dxButton = _btnOk.Left - _btnInit.Left;
                }
            }
            else if (!_btnInit.Visible)
            {
                // Returning to the bank page brings Init back.
                _btnInit.Visible = true;
            }

            // Without any bank, Init is disabled, and on the service page Ok is disabled too; the
            // else branch re-enables only Init.
            if (_bankDataSource.Count == 0)
            {
                _btnInit.Enabled = false;
                if (_currentPage == EbicsPageName.service)
                    _btnOk.Enabled = false;
            }
            else
            {
                _btnInit.Enabled = true;
            }
        }

        public void LanceThreadWizard()
        {
            // Runs first on the worker thread started by _updateGrid. It re-enters itself on the
            // main form's UI thread through Invoke, which blocks the worker until the wizard call
            // returns. It then opens the bank wizard with no existing bank.
            if (_desktopService.DesktopManager.MainForm.InvokeRequired)
            {
                _desktopService.DesktopManager.MainForm.Invoke(new LanceThreadWizardDelegate(LanceThreadWizard));
                return;
            }
            BkEWizardLaunch.LaunchWizardBank(_bkEManager, (BkEBankEbics)null, _dataBinding);
        }

        private void _updateGrid(EbicsPageName type)
        {
            BeginUpdateGrid();
            try
            {
                // Clears expansion state, selection, filters and every filter-row cell before
                // rebinding, so criteria typed for the previous page do not carry over to the new
                // data source.
                _htInitExpands.Clear();
                _gridEX.SelectedItems.Clear();
                _gridEX.RemoveFilters();
                if (_gridEX.FilterRow != null)
                {
                    _gridEX.Row = _gridEX.FilterRow.Position;
                    for (int i = 0; i < _gridEX.FilterRow.Cells.Count; i++)
                    {
                        _gridEX.FilterRow.Cells[i].Text = "";
                        _gridEX.FilterRow.Cells[i].Value = null;
                    }
                }

                // Pages that have a detail list (banque, session, signataire) add the detail panel
                // uiPanel2, and the others remove it. Every case unbinds the sub-list so that
                // _updateGridDetail binds the right source for the new page. The main grid is
                // rebound only when its source changes.
                switch (type)
                {
                    case EbicsPageName.banque:
                        if (!uiPanel0.Panels.Contains(uiPanel2))
                            uiPanel0.Panels.Add(uiPanel2);
                        _currentPage = EbicsPageName.banque;
                        _gridEXSousListe.SetDataBinding(null, null);
                        if (_gridEX.DataSource != _bankDataSource)
                            _gridEX.SetDataBinding(_bankDataSource, null);
                        uiPanel2.Text = "Liste des services";
                        _updateGridDetail();
                        // Each visit to the bank page while no bank exists starts a new thread for
                        // the wizard, unless LockWizard is set.
                        if (_bankDataSource.Count == 0 && !LockWizard)
                        {
                            threadAssistant = new Thread(new ThreadStart(LanceThreadWizard));
                            threadAssistant.Start();
                        }
                        break;
                    case EbicsPageName.service:
                        if (uiPanel0.Panels.Contains(uiPanel2))
                            uiPanel0.Panels.Remove(uiPanel2);
                        _currentPage = EbicsPageName.service;
                        _gridEXSousListe.SetDataBinding(null, null);
                        // The service list is reloaded from the manager whenever the grid is bound
                        // elsewhere or at least one bank exists, so it stays current after bank
                        // changes.
                        if (_gridEX.DataSource != _serviceDataSource || _bankDataSource.Count != 0)
                        {
                            _serviceDataSource.SetDataSource(_bkEManager.GetAllServiceBanks());
                            _gridEX.SetDataBinding(_serviceDataSource, null);
                        }
                        break;
                    case EbicsPageName.session:
                        if (!uiPanel0.Panels.Contains(uiPanel2))
                            uiPanel0.Panels.Add(uiPanel2);
                        _currentPage = EbicsPageName.session;
                        _gridEXSousListe.SetDataBinding(null, null);
                        uiPanel2.Text = "Liste des services";
                        if (_gridEX.DataSource != _sessionDataSource)
                            _gridEX.SetDataBinding(_sessionDataSource, null);
                        _updateGridDetail();
                        break;
                    case EbicsPageName.communication:
                        if (uiPanel0.Panels.Contains(uiPanel2))
                            uiPanel0.Panels.Remove(uiPanel2);
                        _currentPage = EbicsPageName.communication;
                        _gridEXSousListe.SetDataBinding(null, null);
                        if (_gridEX.DataSource != _historiqueEnCoursDataSource)
                            _gridEX.SetDataBinding(_historiqueEnCoursDataSource, null);
                        break;
                    case EbicsPageName.historique:
                        if (uiPanel0.Panels.Contains(uiPanel2))
                            uiPanel0.Panels.Remove(uiPanel2);
                        _currentPage = EbicsPageName.historique;
                        _gridEXSousListe.SetDataBinding(null, null);
                        if (_gridEX.DataSource != _historiqueDataSource)
                            _gridEX.SetDataBinding(_historiqueDataSource, null);
                        break;
                    case EbicsPageName.sauvegarde:
                        if (uiPanel0.Panels.Contains(uiPanel2))
                            uiPanel0.Panels.Remove(uiPanel2);
                        _currentPage = EbicsPageName.sauvegarde;
                        _gridEXSousListe.SetDataBinding(null, null);
                        // Backups are reloaded from the manager on every visit, even when the grid
                        // is already bound to this source.
                        _sauvegardeDataSource.SetDataSource(_bkEManager.GetAllSauvegardes());
                        if (_gridEX.DataSource != _sauvegardeDataSource)
                            _gridEX.SetDataBinding(_sauvegardeDataSource, null);
                        break;
                    case EbicsPageName.signataire:
                        if (!uiPanel0.Panels.Contains(uiPanel2))
                            uiPanel0.Panels.Add(uiPanel2);
                        _currentPage = EbicsPageName.signataire;
                        _gridEXSousListe.SetDataBinding(null, null);
                        if (_gridEX.DataSource != _signataireDataSource)
                            _gridEX.SetDataBinding(_signataireDataSource, null);
                        _updateGridDetail();
                        break;
                    case EbicsPageName.preparertosigne:
                        if (uiPanel0.Panels.Contains(uiPanel2))
                            uiPanel0.Panels.Remove(uiPanel2);
                        _currentPage = EbicsPageName.preparertosigne;
                        _gridEXSousListe.SetDataBinding(null, null);
                        if (_gridEX.DataSource != _preparertosignatureDataSource)
                            _gridEX.SetDataBinding(_preparertosignatureDataSource, null);
                        // Here the sub-list was just unbound and the page is not signataire, so
                        // _updateGridDetail returns without binding or filling anything.
                        _updateGridDetail();
                        break;
                }

                // Button state is applied before the saved grid context is restored. Columns are
                // formatted before _manageViewFromGrid syncs TypeView, so _formatColumns sees the
                // TypeView from before this refresh.
                _updateButtonsVisibility();
                _loadCurrentGridContext();
                _formatColumns();
                _manageViewFromGrid();
                _updatePermanentFilter();
            }
            finally
            {
                // EndUpdateGrid runs even if a rebind throws, which keeps it paired with
                // BeginUpdateGrid.
                EndUpdateGrid();
            }
        }

        private void _formatColumns()
        {
            // Either status column may be missing from the current layout, hence the null checks.
            // Both columns are owner-drawn whenever present.
            GridEXColumn bankStateColumn = _gridEX.RootTable.Columns["BankState"];
            GridEXColumn statusBankColumn = _gridEX.RootTable.Columns["StatusBank"];
            if (bankStateColumn != null)
                bankStateColumn.OwnerDrawnMode = ColumnOwnerDrawnMode.All;
            if (statusBankColumn != null)
                statusBankColumn.OwnerDrawnMode = ColumnOwnerDrawnMode.All;

            if (_currentPage == EbicsPageName.banque)
            {
                // No null check here: on the bank page the sub-list layout must contain a
                // BankState column, which is hidden and removed from the field chooser.
                _gridEXSousListe.RootTable.Columns["BankState"].Visible = false;
                _gridEXSousListe.RootTable.Columns["BankState"].ShowInFieldChooser = false;
            }

            // Card views hide both status columns. Table view shows them and moves each to
            // position 0, so both end up at the front of the row.
            if (TypeView == EaiGridTypeView.CardView || TypeView == EaiGridTypeView.SingleCard)
            {
                if (bankStateColumn != null)
                    bankStateColumn.Visible = false;
                if (statusBankColumn != null)
                    statusBankColumn.Visible = false;
            }
            else
            {
                if (bankStateColumn != null)
                {
                    bankStateColumn.Visible = true;
                    bankStateColumn.Position = 0;
                }
                if (statusBankColumn != null)
                {
                    statusBankColumn.Visible = true;
                    statusBankColumn.Position = 0;
                }
            }
        }

        private void _manageViewFromGrid()
        {
            // Mirrors the grid's actual view into TypeView; any other view value leaves TypeView
            // as it was.
            if (_gridEX.View == Janus.Windows.GridEX.View.TableView)
                TypeView = EaiGridTypeView.TableView;
            else if (_gridEX.View == Janus.Windows.GridEX.View.CardView)
                TypeView = EaiGridTypeView.CardView;
            else if (_gridEX.View == Janus.Windows.GridEX.View.SingleCard)
                TypeView = EaiGridTypeView.SingleCard;
        }

        private void _loadConfiguration()
        {
            // Uses the same config name "Banque" that saving reasserts, so load and save refer to
            // one stored config.
            _gridConfig = EaiSerializationTools.LoadGridConfig("Banque");
        }

        private void _saveCurrentGridContext()
        {
            // Saving is skipped while the sub-list has no root table. Each root table is first
            // re-keyed with _getTableKey so that every page and grid combination is stored under
            // its own entry.
            if (_gridEXSousListe.RootTable == null)
                return;
            _gridEX.RootTable.Key = _getTableKey(_gridEX);
            _gridEXSousListe.RootTable.Key = _getTableKey(_gridEXSousListe);
            // A config is created on first save if none was loaded.
            if (_gridConfig == null)
            {
                _gridConfig = new EaiGridConfig();
                _gridConfig.Name = "Banque";
            }
            EaiSerializationTools.UpdateGridConfig(_gridEX, _gridConfig, true);
            EaiSerializationTools.UpdateGridConfig(_gridEXSousListe, _gridConfig, false);
            // The filter-row text is stored under the main table's key, which assumes
            // UpdateGridConfig has already created that entry.
            if (_gridEX.FilterRow != null)
                _gridConfig.Tables[_gridEX.RootTable.Key].Filter = CreateStringUserFilter(_gridEX);
        }

        private void _saveGridContext()
        {
            if (_gridConfig != null)
            {
                // The name is reset before writing, and nothing is written when no config exists.
                _gridConfig.Name = "Banque";
                EaiSerializationTools.SaveGridConfig(_gridConfig);
            }
        }

        private void _loadDefaultAllLayout()
        {
            // One GridEXLayout object is reused. Each LayoutString assignment is followed by
            // CloneLayout(true) per key, so every stored entry is a separate copy and later
            // assignments do not change it.
            _gridDefaultLayouts = new Hashtable();
            GridEXLayout layout = new GridEXLayout();

            layout.LayoutString = Resources.grid_xbanque;
            _gridEX.DesignTimeLayout = layout;
            // The main grid starts with the bank layout as its design-time layout.
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.banque)] = layout.CloneLayout(true);

            // The service layout also serves the bank page's sub-list, because that sub-list shows
            // services.
            layout.LayoutString = Resources.grid_xservice;
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.service)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.service)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.banque)] = layout.CloneLayout(true);

            // The history page shares the communication layout for both its grids.
            layout.LayoutString = Resources.grid_xcommunication;
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.communication)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.communication)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.historique)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.historique)] = layout.CloneLayout(true);

            // A session's main grid and its sub-list use different layouts: sessions above,
            // session-services below.
            layout.LayoutString = Resources.grid_xsession;
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.session)] = layout.CloneLayout(true);

            layout.LayoutString = Resources.grid_xsessionservice;
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.session)] = layout.CloneLayout(true);

            layout.LayoutString = Resources.grid_xsauvegarde;
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.sauvegarde)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.sauvegarde)] = layout.CloneLayout(true);

            layout.LayoutString = Resources.grid_xsignataire;
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.signataire)] = layout.CloneLayout(true);

            // The signataire sub-list uses the signataire-to-bank layout, because it lists bank
            // links.
            layout.LayoutString = Resources.grid_xsignatairebanque;
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.signatairetobank)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.signatairetobank)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.signataire)] = layout.CloneLayout(true);

            layout.LayoutString = Resources.grid_xpreparesignature;
            _gridDefaultLayouts[_getTableKey(true, EbicsPageName.preparertosigne)] = layout.CloneLayout(true);
            _gridDefaultLayouts[_getTableKey(false, EbicsPageName.preparertosigne)] = layout.CloneLayout(true);
        }

        private void _loadDefaultLayout(GridEX grid, bool bSubList)
        {
            // The entry is chosen by the sub-list flag and _currentPage, then cloned so the grid
            // never holds the stored instance. A combination not registered in
            // _loadDefaultAllLayout gives null and makes CloneLayout throw.
            GridEXLayout defaultLayout = (GridEXLayout)_gridDefaultLayouts[_getTableKey(bSubList, _currentPage)];
            grid.DesignTimeLayout = defaultLayout.CloneLayout(true);
        }
    }
}
