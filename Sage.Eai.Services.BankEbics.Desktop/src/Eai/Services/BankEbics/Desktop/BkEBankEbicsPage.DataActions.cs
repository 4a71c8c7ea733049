/*
 * Drives the EBICS bank page's master grid and its detail sub-list, and the actions started from
 * its buttons and menus. _initDatasource builds one grid data source per entity from _bkEManager
 * and hands them all to _dataBinding. _loadCurrentGridContext then lays out both grids, keyed by
 * the current page, and restores the user's saved filter and current row. Each action first works
 * out the effective page from _currentPage and from whether _currentGrid is the sub-list, then
 * opens a dialog or calls the manager, and copies any successful change into the matching
 * _dataBinding source. The transmit paths call _manageOrderCom once per file name and wait about a
 * second between calls.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Model.SagePortal;
using Eai.Shell.Model.Services;
using Janus.Windows.GridEX;
using System.Security.Cryptography.X509Certificates;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Eai.Services.BankEbics.Desktop.Wizard.Services;


namespace Eai.Services.BankEbics.Desktop
{
	public partial class BkEBankEbicsPage : EaiGridPage, EaiIPage
	{
		#region Private Methods

		// Méthode de création / rafraîchissement des listes
		private void _loadCurrentGridContext()
		{
			// Both grids get their layouts before the root table keys are set; the keys then
			// decide which saved configuration entry and which default layout are used for this
			// page.
			_loadDefaultLayout( _gridEXSousListe, true );
			_loadDefaultLayout( _gridEX, false );

			// The keys come from _getTableKey; on the banque page the master key is
			// "Banque_banque" and the sub-list key is "BanqueDetails_banque".
			_gridEX.RootTable.Key = _getTableKey(_gridEX);
			// Ebics
			_gridEXSousListe.RootTable.Key = _getTableKey(_gridEXSousListe);

			// These stay null when there is no user configuration or no saved entry for the key,
			// and a null value makes the code below fall back to the default layout.
			EaiTableConfig grid = null, subGrid = null;

			// Prise en compte de la config utilisateur EBICS s'il y en a une:
			if (_gridConfig != null)
			{
				// Préférences sur la grid grille:
				EaiSerializationTools.LoadGridConfig( _gridEX, _gridConfig, !_bInitStyle );
				// The saved entry is looked up by the key just set, so each page keeps its own
				// preferences.
				grid = _gridConfig.Tables[ _gridEX.RootTable.Key ];

				if (grid != null)
				{
					// A saved filter expression is rebuilt as a user filter and then merged into
					// the permanent filter applied to the root table.
					if ( !string.IsNullOrEmpty( grid.Filter ) )
					{
						this.CreateUserFilter( _gridEX, grid.Filter );
						_updatePermanentFilter();
					}

					// A forced position wins over the saved current row. It is applied only when
					// the current page is the page it was recorded for; it is then reset to -1 so
					// that it is used once, and otherwise it stays pending for a later load.
					if (this._forceDataSourcePosition != -1)
					{
						if (this._currentPage == this._forceDataSourcePage)
						{
							((BindingSource) _gridEX.DataSource).Position = this._forceDataSourcePosition;
							this._forceDataSourcePosition = -1;
							_gridEX.Invalidate(true);
						}
					}
					else if ( grid.CurrentRow >= 0 )
					{
						// The saved row index is used only when it lies within the current row
						// count, and any exception from setting it is swallowed so that loading
						// goes on.
						try
						{					
							if (_gridEX.RowCount > 0 && grid.CurrentRow < _gridEX.RowCount)
							{
								_gridEX.Row = grid.CurrentRow;
							}
							_gridEX.Invalidate(true);
						}
						catch
						{
						}
					}
				}
				// Préférences sur la grille des détails
				EaiSerializationTools.LoadGridConfig( _gridEXSousListe, _gridConfig, !_bInitStyle );
				// The detail grid's saved entry is read whatever the master grid's outcome was, so
				// each grid falls back to its default on its own.
				subGrid = _gridConfig.Tables[ _gridEXSousListe.RootTable.Key ];
			}

			// Si aucun layout utilisateur n'est appliqué on lui applique le layout par défaut:
			if ( grid == null )
			{
				((GridEX)_gridEX).DesignTimeLayout = ((GridEXLayout)this._gridDefaultLayouts[ ((GridEX)_gridEX).RootTable.Key ]).CloneLayout(true);
			}

			// The sub-list falls back to its default layout separately from the master grid.
			if ( subGrid == null )
			{
				((GridEX)_gridEXSousListe).DesignTimeLayout = ((GridEXLayout)this._gridDefaultLayouts[ ((GridEX)_gridEXSousListe).RootTable.Key ]).CloneLayout(true);
			}

			// Once layouts have been replaced no row may be current, so the first row is selected.
			if (_gridEX.Row < 0) 
				_gridEX.MoveFirst();
			
			// The styling block runs once per page instance; until it has run, LoadGridConfig
			// above is called with true as its third argument.
			if ( !_bInitStyle )
			{
				// The flag is set before styling so that every later call skips this block.
				_bInitStyle = true;
				ApplyDefaultStyle(_gridEX);

				ApplyDefaultStyle(_gridEXSousListe);
				_gridEXSousListe.FilterMode = FilterMode.None;
				_gridEXSousListe.GroupByBoxVisible = false;

				_gridEX.RootTable.DynamicFiltering = InheritableBoolean.True;
				
				// Attention : cette valeur est également spécifiée 
				// dans les DesignTimeLayout (pour assurer la robustesse
				// car certaines propriétés sont effacées lors du ApplyDefaultStyle (!).
				// Dont FilterRowUpdateMode= OnValueChanged
				
				_gridEX.Hierarchical			= false;
				_gridEX.FilterRowUpdateMode		= FilterRowUpdateMode.WhenValueChanges;
				_gridEX.AllowRemoveColumns		= InheritableBoolean.True;
				_gridEX.HideSelection			= HideSelection.Highlight;
				_gridEX.FilterRowButtonStyle	= FilterRowButtonStyle.ConditionOperatorDropDown;
				
				_gridEX.HideColumnsWhenGrouped = InheritableBoolean.True;
				_gridEXSousListe.RootTable.AllowGroup = false;
		
				// Each column is tuned only if it exists, because the column set depends on the
				// page's layout; StatusBank shows an icon in card view with no caption.
				if ( _gridEX.RootTable.Columns["StatusBank"] != null )
				{
					_gridEX.RootTable.Columns["StatusBank"].FilterEditType = FilterEditType.Default;
					_gridEX.RootTable.Columns["StatusBank"].FilterRowButtonStyle = FilterRowButtonStyle.SearchButton;
					_gridEX.RootTable.Columns["StatusBank"].CardIcon = true;
					_gridEX.RootTable.Columns["StatusBank"].CardViewCaptionVisible = false;
					_gridEX.RootTable.Columns["StatusBank"].CardCaption = false;
				}
				
				if ( _gridEX.RootTable.Columns["Nom"] != null )
				{
					_gridEX.RootTable.Columns["Nom"].CardCaption = true;
				}

				// Only Manual filtering is switched to Automatic; any other filter mode is kept as
				// it is.
				if (_gridEX.FilterMode == FilterMode.Manual)
					_gridEX.FilterMode = FilterMode.Automatic;
			}
		}

		/// <summary>
		/// Rebuilds _filter from the filter row, with one condition per cell that
		/// CreateColumnFilter returns (null results are skipped), and applies it to the root table.
		/// Grid updates are suspended until the finally block. The row that was current is restored
		/// afterwards, or the first row if that fails, and selection-changed handling is always
		/// raised at the end.
		/// </summary>
		private void _updatePermanentFilter()
		{
			int oldPosition = _gridEX.Row;
			BeginUpdateGrid();
			try
			{
				_filter = new GridEXFilterCondition();

				if (_gridEX.FilterRow != null)
				{
					// The filter row is made current while its cells are read; the previous row is
					// put back in the finally block.
					_gridEX.Row = _gridEX.FilterRow.Position;

					for (int i=0; i<_gridEX.FilterRow.Cells.Count; i++)
					{
						GridEXFilterCondition fc = this.CreateColumnFilter( _gridEX.FilterRow.Cells[i].Column, true );

						if ( fc != null )
							_filter.AddCondition( fc );
					}
				}

				_gridEX.RootTable.ApplyFilter( _filter );
			}
			catch (Exception e)
			{
				// A failure while building or applying the filter is logged at debug level and
				// swallowed, so the grid keeps whatever filter it already had.
				UbiLog.Debug(e);
			}
			finally
			{
				try
				{
					// The old index can be out of range once filtering has removed rows; in that
					// case the error is logged and the grid moves to its first row.
					_gridEX.Row = oldPosition;
				}
				catch(Exception e)
				{
					UbiLog.Exception(e);
					_gridEX.MoveFirst();
				}

				// Ending the update in finally makes the grid resume drawing even when filtering
				// failed.
				EndUpdateGrid();
			}
			// Raised after the update has ended, so that handlers see the filtered rows.
			ExecSelectionChanged(_gridEX);
		}

		/// <summary>
		/// Only the exact _gridEXSousListe instance gets the detail prefix; any other grid gets the
		/// master prefix.
		/// </summary>
		private string _getTableKey(GridEX grid)
		{
			return _getTableKey(grid == _gridEXSousListe, _currentPage);
		}

		private string _getTableKey(bool bSubList, EbicsPageName type)
		{
			// The page name is appended as it stands; for the sub-list on the service page this
			// gives "BanqueDetails_service".
			string s = (bSubList) ? "BanqueDetails_" : "Banque_";

			return s + type.ToString();
		}
		
		#region Gestion des datas
		/// <summary>
		/// Creates one data source for each entity, all built on the shared _bkEManager, fills each
		/// one from the manager and assigns it to _dataBinding. It then marks bank visual labels in
		/// _htExpands. The history connections are loaded three times: in full, filtered to entries
		/// not yet final for the in-progress list, and filtered on the 'Preparer' transfer state.
		/// </summary>
		private void _initDatasource()
		{	
			// création des différentes datasources
			_bankDataSource = new BkEBankEbicsGridDataSource(_bkEManager);
			_serviceDataSource = new BkEServiceBankGridDataSource(_bkEManager);
			_historiqueDataSource = new BkEHistoriqueGridDataSource(_bkEManager);
			_historiqueEnCoursDataSource = new BkEHistoriqueGridDataSource(_bkEManager);
			_sessionDataSource = new BkESessionEbicsGridDataSource(_bkEManager);
			_sessionServiceDataSource = new BkESessionServiceGridDataSource(_bkEManager);
			_sauvegardeDataSource = new BkESauvegardeGridDataSource(_bkEManager);
			_signataireDataSource = new BkESignataireGridDataSource(_bkEManager);
			_banktosignataireDataSource = new BkEBankSignataireGridDataSource(_bkEManager);
			_preparertosignatureDataSource = new BkEPrepareToSignatureGridDataSource(_bkEManager);
			
			// init des datasources
			_bankDataSource.SetDataSource(_bkEManager.GetAllBankEbics());
			_serviceDataSource.SetDataSource(_bkEManager.GetAllServiceBanks());
			_historiqueDataSource.SetDataSource(_bkEManager.GetAllHistoriqueConnexions());
			// The in-progress source holds only the history entries whose IsFinal is false.
			_historiqueEnCoursDataSource.SetDataSource(_bkEManager.GetAllHistoriqueConnexions().SuchThat("IsFinal = false"));
			_sessionDataSource.SetDataSource(_bkEManager.GetAllSessions());
			_sessionServiceDataSource.SetDataSource(_bkEManager.GetAllSessionServices());
			_sauvegardeDataSource.SetDataSource(_bkEManager.GetAllSauvegardes());
			_signataireDataSource.SetDataSource(_bkEManager.GetAllSignataires());
			_banktosignataireDataSource.SetDataSource(_bkEManager.GetAllBankEbicsToSignataireLinks());
			// The selection compares the transfer state's string form with 'Preparer'.
			_preparertosignatureDataSource.SetDataSource(_bkEManager.GetAllHistoriqueConnexions().SuchThat("EtatTransfert.ToString() = 'Preparer'"));
			
			// binding des datasources dans l'interface graphique
			_dataBinding.BankDataSource = _bankDataSource;
			_dataBinding.ServiceDataSource = _serviceDataSource;
			_dataBinding.SessionDataSource = _sessionDataSource;
			_dataBinding.SessionServiceDataSource = _sessionServiceDataSource;
			_dataBinding.HistoriqueDataSource = _historiqueDataSource;
			_dataBinding.HistoriqueEnCoursDataSource = _historiqueEnCoursDataSource;
			_dataBinding.SauvegardeDataSource = _sauvegardeDataSource;
			_dataBinding.SignataireDataSource = _signataireDataSource;
			_dataBinding.BankToSignataireDataSource = _banktosignataireDataSource;
			_dataBinding.PreparertosignatureDataSource = _preparertosignatureDataSource;

			// Each visual with a non-empty label adds the key "#" plus that label to _htExpands
			// with the value true, so a label "X" gives "#X"; visuals with a null or empty label
			// are skipped.
			UbiList<Model.Bank.BkEBankVisuel> certains = _bkEManager.GetAllBankVisuels();
			for( int i = 0; i < certains.Count; i++ )
			{
				if( ! string.IsNullOrEmpty( certains[i].Label ) )
				{
					_htExpands[ "#" + certains[i].Label ] = true;
				}
			}
		}
		#endregion

		/// <summary>
		/// Sends one order for each file name found for the current service bank; when no names are
		/// found nothing is sent. With the pause before each call, three files take at least 3.3
		/// seconds.
		/// </summary>
		private void _menuItemTransmettre_Click(object sender, EventArgs e)
		{
			BkEServiceBank serviceBank = _findServiceBank();
			string[] arrayNomFichier = null;
			_recupereNomFichierPresent( serviceBank, ref arrayNomFichier);
            if (arrayNomFichier != null)
            {
                foreach (string nomFichier in arrayNomFichier)
                {
                    // Relance Transmission Command sauvegarde dans contexte (Etat Preparer)
                    // On Attend une seconde afin que le ContentTransactionIdd soit différent
                    // pour les transferts au sein d'une 'session'
                    System.Threading.Thread.Sleep(1100);
                    _manageOrderCom(serviceBank, null, null, null, nomFichier, serviceBank.Test, System.Guid.Empty);
                }
            }
		}

		// Méthodes d'actions issues du menu et des boutons
		/// <summary>
		/// Action Initialiser la banque
		/// </summary>
		private void _actionInit()
		{
			// Set by reference by ImplementEbicsContextInitialisation; it stays false when no
			// initialisation is attempted because the bank already has links.
			bool bDejaInit = false;

			// Initialisation works on one bank only, so a multiple selection is refused with an
			// error.
			if (_gridEX.SelectedItems.Count > 1)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorTooManyBank);
				return;
			}
			BkEBankEbics currentBankEbics = _findBankEbics();

			if ( currentBankEbics != null )
			{
				// A bank whose data fails IsBankDataOkForInitialisation is refused before any
				// order is built.
				if(!currentBankEbics.IsBankDataOkForInitialisation)
				{
					UbiAlert.Error(BkEBankEbicsStringsBase.ErrorBankInvalideForInit);
					return;
				}

				// Initialisation runs only for a bank with no links. The INI, HIA and HPB order
				// IDs default to A001, A002 and A003 when empty and are otherwise passed through
				// _incrementBankOrder; an empty OrderIDHIA, for example, becomes "A002".
				if (currentBankEbics.Links.Count == 0)
				{
					string[] arrayIdOrder = new string[] {currentBankEbics.OrderIDINI, currentBankEbics.OrderIDHIA, currentBankEbics.OrderIDHPB};
					arrayIdOrder[0] = string.IsNullOrEmpty(arrayIdOrder[0]) ? "A001" : _incrementBankOrder(arrayIdOrder[0]);
					arrayIdOrder[1] = string.IsNullOrEmpty(arrayIdOrder[1]) ? "A002" : _incrementBankOrder(arrayIdOrder[1]);
					arrayIdOrder[2] = string.IsNullOrEmpty(arrayIdOrder[2]) ? "A003" : _incrementBankOrder(arrayIdOrder[2]);

					string msgRetour = "";
					// The A005 certificate is looked up in the local store by its serial number
					// and store, and its raw bytes are passed on, or null when it is not found.
					X509Certificate2 oCA = (X509Certificate2) ManageCertificatLocal.GetX509Certificat(currentBankEbics.CertificatX509_A005.SerialNumber,
						currentBankEbics.CertificatX509_A005.Store);
					byte[] bCA = null;
					if (oCA != null)
						bCA = oCA.GetRawCertData();
					// The manager's return message is shown either way: as an error on failure, as
					// information on success.
					if (!_bkEManager.ImplementEbicsContextInitialisation(currentBankEbics, arrayIdOrder, bCA, ref bDejaInit, ref msgRetour))
					{
						UbiAlert.Error(msgRetour);
					}
					else
					{
						UbiAlert.Information("Information", msgRetour);
					}
				}

				// The bank row is refreshed in the bank data source whether or not initialisation
				// was attempted.
				_dataBinding.UpdateDataSource("Bank", currentBankEbics, null, _dataBinding.BankDataSource, null);

                // Services are created only when the manager reports the bank as already
                // initialised and the BankCreateService preference is on. For host ID "H1" the HKD
                // report is looked for at CommonFolder\Banques\Rapport\H1.HKD, and the HTD report
                // only if no HKD data was found.
                if (bDejaInit &&
					EaiPreferences.BankCreateService)
				{
					bool bDataExist = false;
					string fileName = UbiApplicationData.CommonFolder + @"\Banques\Rapport\" + currentBankEbics.HostID + ".HKD";

					if (_findCustomerDataFromBanque(currentBankEbics, "HKD", fileName))
					{
                        BkEWizardLaunch.CreateServiceFromHDT(_bkEManager, currentBankEbics, fileName, RequeteTypeEnum.HKD, _dataBinding);
						bDataExist = true;
					}

					else
					{
						fileName = UbiApplicationData.CommonFolder + @"\Banques\Rapport\" + currentBankEbics.HostID + ".HTD";
						
						if (_findCustomerDataFromBanque(currentBankEbics, "HTD", fileName))
						{
							BkEWizardLaunch.CreateServiceFromHDT(_bkEManager, currentBankEbics, fileName, RequeteTypeEnum.HTD, _dataBinding);
							bDataExist = true;
						}
					}
					
					// The detail grid is refreshed only when a service creation has been started
					// from a report.
					if (bDataExist)
						_updateGridDetail();
				}
			}
		}
		
		/// <summary>
		/// On the banque page with the sub-list focused, creation targets a service rather than a
		/// bank.
		/// </summary>
		private void _actionCreate()
		{
			EbicsPageName pn = _currentPage;
			if (pn == EbicsPageName.banque && _currentGrid == _gridEXSousListe)
				pn = EbicsPageName.service;

			this._actionCreate(pn);
		}

		/// <summary>
		/// Action Créer un(e) banque/service/session ou signataire
		/// </summary>
		private void _actionCreate(EbicsPageName pn)
		{
			// Each case opens a modal dialog with no existing entity (Guid.Empty or null) so that
			// it creates a new one; any other page does nothing.
			switch(pn)
			{
				case EbicsPageName.banque:
					BkEBankVisuel dlgBank = new BkEBankVisuel(_bkEManager, Guid.Empty, _dataBinding, this);
					dlgBank.ShowDialog(this);
					_updateButtonsVisibility();
					break;
				case EbicsPageName.service:
					BkEBankEbics parentBk = null;
					// A new service gets its parent bank from the selection only on the banque
					// page; elsewhere the dialog gets a null parent.
					if (this._currentPage ==  EbicsPageName.banque)
						parentBk = this._findBankEbics() ;

					BkEBankServiceVisuel dlgService = new BkEBankServiceVisuel(_bkEManager, null, parentBk, _dataBinding);
					dlgService.ShowDialog(this);
					_updateGridDetail();
					break;
				case EbicsPageName.session:
					BkESessionDialog dlgSession = new BkESessionDialog(_bkEManager, null, _dataBinding);
					dlgSession.ShowDialog(this);
					break;
				case EbicsPageName.signataire:
					BkESignataireDlg dlgSignataire = new BkESignataireDlg(_bkEManager, _dataBinding, null);
					dlgSignataire.ShowDialog(this);
					break;
			}
		}

		// <summary>
		// Rafraichissement de l'affichage d'une ligne de la grille
		// Permet d'éviter des saccades lors d'un tri pendant qu'un fichier est traité (cas EBICS)
		// </summary>
		private void _updateData()
		{
			// Collects the data rows behind the current grid's selection and refreshes each one by
			// its key. A record row is added once. An expanded group header adds its selected
			// children, or all of its children when none is selected, and a collapsed group adds
			// all of its children. Only direct record rows are checked for duplicates, so a row
			// reached through a group can be updated twice.
			ArrayList alKeyForUpdate = new ArrayList();

			foreach(GridEXSelectedItem oItem in _currentGrid.SelectedItems)
			{
				GridEXRow r = oItem.GetRow();

				if (r != null && r.RowType==RowType.Record)
				{
					object dataRow = r.DataRow;
					if(!(alKeyForUpdate.Contains(dataRow)))
					{ alKeyForUpdate.Add(dataRow);}
				}
				else if(r.RowType==RowType.GroupHeader)				 // Groupe
				{
					if(r.Expanded)
					{
						bool bAllFalse = true; // On vient de cliquer sur un groupe afin de le selectionner
						foreach(GridEXRow rr in r.GetChildRecords())
						{
							if (rr.Selected)
							{
								bAllFalse = false; // Au moins un enfant est selectionne on ignore le parent
								object childData = rr.DataRow;
								alKeyForUpdate.Add(childData);
							}
						}
						if(bAllFalse)
						{
							foreach(GridEXRow rr in r.GetChildRecords())
							{
								 object childData = rr.DataRow;
								 alKeyForUpdate.Add(childData);
							}
						}
					}
					else
					{
						// Groupe collapse : on met à jour tous les enfants
						foreach(GridEXRow rr in r.GetChildRecords())
						{
							object childData = rr.DataRow;
							alKeyForUpdate.Add(childData);
						}
					}
				}
				
			}
			// The master grid's data source is used even when the selection came from the
			// sub-list; each collected row is cast to EaiGridRow and its Key to object[].
			EaiGridDataSource ds = (EaiGridDataSource) _gridEX.DataSource;
			foreach(EaiGridRow rrr in alKeyForUpdate)
			{
				ds.Update((object[])rrr.Key);
			}
		}

		/// <summary>
		/// Action Stopper l'action (pour Communication)
		/// </summary>
		private void _actionStop()
		{
			// Only the communication page is handled. Each selected transfer still in progress is
			// set to Interrompu with the message "Arrêt utilisateur"; entries in another state, or
			// whose service bank cannot be found, are left unchanged.
			EbicsPageName pn = _currentPage;
			ArrayList curItems = null;
			if (pn == EbicsPageName.banque && _currentGrid == _gridEXSousListe)
				pn = EbicsPageName.service;

			switch(pn)
			{
				case EbicsPageName.communication:
					curItems = _getSelectedItem();
					
					if(curItems.Count > 0)
					{
						foreach (BkEHistoriqueConnexion his in curItems)
						{
							if(his.EtatTransfert == BkEEtatTransfert.EnCours)
							{
								// Changement d'état vers 'Interrompu" dans l'historique
								BkEServiceBank servicebank = _bkEManager.GetServiceBank(his.InstanceIdService);
								if (servicebank!= null)
								{
									BkEHistoriqueConnexion updateHis = 
										his.UpdateHistoriqueConnexion(
											servicebank , 
											BkEEtatTransfert.Interrompu,
											"Arrêt utilisateur",
											null,
											his.Test,
											his.TransactionId,
											null,
											null);
									// A null result means the update was not stored, and both data
									// sources are then left as they were.
									if(updateHis != null)// update BD réussi
									{					
										_dataBinding.DeleteElementDataSource("Communication", updateHis, null, _dataBinding.HistoriqueEnCoursDataSource, null);
										_dataBinding.UpdateDataSource("Historique", updateHis, null, _dataBinding.HistoriqueDataSource, null);
									}
								}
							}
						}
					}		
					break;
			}
		}

		/// <summary>
		/// Action Modifier un(e) banque/service/session ou signataire
		/// </summary>
		private void _actionModify()
		{
			// Maps the page and the focused grid to the entity to edit. On the signataire or
			// preparertosigne page with the sub-list focused the target becomes signatairetobank;
			// on the session page with the sub-list focused it maps to service and then returns
			// without opening anything.
			BkEServiceBank sb = null;
			EbicsPageName pn = _currentPage;
			bool rafraichirGridDetail = false;

			if (pn == EbicsPageName.banque && _currentGrid == _gridEXSousListe)
			{
				rafraichirGridDetail = true;
				pn = EbicsPageName.service;
			}

			EbicsPageName pnResult = pn;
			if (this._currentGrid == this._gridEXSousListe)
			{
				if (pn == EbicsPageName.banque || pn == EbicsPageName.session)
					pnResult = EbicsPageName.service;
				else if (pn == EbicsPageName.signataire)
					pnResult = EbicsPageName.signatairetobank;
				else if (pn == EbicsPageName.preparertosigne)
					pnResult = EbicsPageName.signatairetobank;
			}

			switch (pnResult)
			{
				case EbicsPageName.banque:
					BkEBankEbics be = _findBankEbics();
					if (be!= null)
					{
						BkEBankVisuel dlg = new BkEBankVisuel(_bkEManager, be.InstanceId, _dataBinding, this);
						dlg.ShowDialog(this);
					}
					break;

				case EbicsPageName.service:
					// Session service rows reach this case through the mapping above but have no
					// dialog here.
					if (pn == EbicsPageName.session)
						return;

					sb = _findServiceBank();
					if (sb != null)
					{
						BkEBankServiceVisuel dlg = new BkEBankServiceVisuel(_bkEManager, sb, sb.BankEbics, _dataBinding);
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							// After an accepted edit the selected rows and the UI are refreshed,
							// and if the edit came from the bank page's sub-list the detail grid
							// is reloaded as well.
							this._updateData();

							UpdateUI();

							// Si on a modifié les infos à partir d'une grille "déroullante" on repasse directement sur 
							// le tableau des services
							if(rafraichirGridDetail) _updateGridDetail();
						}
					}
					break;

				case EbicsPageName.session:
					BkESession sn = _findSession();
					if (sn != null)
					{
						BkESessionDialog dlg = new BkESessionDialog(_bkEManager, sn, _dataBinding);
						if (dlg.ShowDialog(this) == DialogResult.OK)
						{
							_updateGridDetail();
						}
					}
					break;

				case EbicsPageName.signataire:
					BkESignataire signataire = _findSignataire();
					if (signataire != null)
					{
						BkESignataireDlg dlgSignataire = new BkESignataireDlg(_bkEManager, _dataBinding, signataire);
						dlgSignataire.ShowDialog(this);
					}
					break;

				case EbicsPageName.signatairetobank:		
					// The result is not used, so whatever _findBankSignataire does is the whole
					// action.
					_findBankSignataire();
					break;
			}
		}

		/// <summary>
		/// Saving the grid configuration is always disabled for this page.
		/// </summary>
		public override bool SaveConfigurationEnabled()
		{
			return false;
		}

		/// <summary>
		/// Action Suppr un(e) banque/service/session ou signataire
		/// </summary>
		private void _actionDelete()
		{
			// Every page uses the ConfirmeSuppresBank confirmation text. Elements are removed from
			// the data sources only when the manager reports success, except on the signataire
			// page.
			ArrayList curItems = null;
			EbicsPageName pn = _currentPage;

			if (pn == EbicsPageName.banque && _currentGrid == _gridEXSousListe)
				pn = EbicsPageName.service;

			switch (pn)
			{
				case EbicsPageName.banque:
					curItems = _getSelectedItem();
					if ( curItems.Count > 0 &&
						UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ConfirmeSuppresBank))
					{
						// Removal from the data source depends on a single result for the whole
						// selection. The sweep that deletes sessions left with no session service
						// runs after any confirmed bank deletion, even one that failed.
						if (_bkEManager.DeleteBankEbics(curItems))
						{
							foreach (BkEBankEbics bn in curItems)
							{
								_dataBinding.DeleteElementDataSource("Bank", bn, null, _dataBinding.BankDataSource, null);
							}
						}

						UbiList<BkESession> all = _bkEManager.GetAllSessions();
						foreach(BkESession sn in all)
						{
							if (sn.SessionService.Count == 0)
							{
								if (_bkEManager.DeleteSession(sn))
								{
									_dataBinding.DeleteElementDataSource("Session", sn, null, _dataBinding.SessionDataSource, null);
								}
							}
						}
					}
					_updateButtonsVisibility();
					break;

				// The communication and history pages behave the same way: a deleted entry is
				// removed from both the in-progress and the history sources.
				case EbicsPageName.communication:
					curItems = _getSelectedItem();
					
					if (curItems.Count > 0 &&
						UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ConfirmeSuppresBank))
					{
						foreach (BkEHistoriqueConnexion his in curItems)
						{
							if (_bkEManager.DeleteHistoriqueConnexion(his))
							{
								_dataBinding.DeleteElementDataSource("Communication", his, null, _dataBinding.HistoriqueEnCoursDataSource, null);
								_dataBinding.DeleteElementDataSource("Historique", his, null, _dataBinding.HistoriqueDataSource, null);
							}
						}
					}
					break;
				case EbicsPageName.historique:
					curItems = _getSelectedItem();
					if (curItems.Count > 0 &&
						UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ConfirmeSuppresBank))
					{
						foreach (BkEHistoriqueConnexion his in curItems)
						{
							if (_bkEManager.DeleteHistoriqueConnexion(his))
							{
								_dataBinding.DeleteElementDataSource("Communication", his, null, _dataBinding.HistoriqueEnCoursDataSource, null);
								_dataBinding.DeleteElementDataSource("Historique", his, null, _dataBinding.HistoriqueDataSource, null);
							}
						}
					}
					break;
				case EbicsPageName.service:
					curItems = _getSelectedItem();
					// Unlike the other pages there is no selection count check, so the
					// confirmation is asked even for an empty selection; the detail grid is
					// refreshed after any confirmation.
					if(UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ConfirmeSuppresBank))
					{
						if (_bkEManager.DeleteServiceBank(curItems))
						{
							foreach (BkEServiceBank sb in curItems)
							{
								_dataBinding.DeleteElementDataSource("ServiceBank", sb, sb.BankEbics, _dataBinding.ServiceDataSource, _dataBinding.BankDataSource);
							}

							UbiList<BkESession> all = _bkEManager.GetAllSessions();
							foreach(BkESession sn in all)
							{
								if (sn.SessionService.Count == 0)
								{
									if (_bkEManager.DeleteSession(sn))
									{
										_dataBinding.DeleteElementDataSource("Session", sn, null, _dataBinding.SessionDataSource, null);
									}
								}
							}
						}
                        _updateGridDetail();
					}
					break;

				case EbicsPageName.session:
					curItems = _getSelectedItem();

					if (curItems.Count > 0 &&
						UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ConfirmeSuppresBank))
					{
						// On the session page the sub-list holds session services and the master
						// grid holds sessions, so the focused grid decides what is deleted; the
						// detail grid is reloaded after each item.
						if (_currentGrid == _gridEXSousListe)
						{
							foreach (BkESessionService sns in curItems)
							{
								if (_bkEManager.DeleteSessionService(sns))
								{
									_dataBinding.DeleteElementDataSource("SessionService", sns, sns.Session, _dataBinding.SessionServiceDataSource, _dataBinding.SessionDataSource);
								}
								_updateGridDetail();
							}
						}
						else
						{
							foreach (BkESession sn in curItems)
							{
								if (_bkEManager.DeleteSession(sn))
								{
									_dataBinding.DeleteElementDataSource("Session", sn, null, _dataBinding.SessionDataSource, null);
								}
							}
						}
					}
					break;

				case EbicsPageName.sauvegarde:
					curItems = _getSelectedItem();

					if (curItems.Count > 0 &&
						UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ConfirmeSuppresBank))
					{
						foreach (BkESauvegarde sv in curItems)
						{
							if (_bkEManager.DeleteSauvegarde(sv))
							{
								_dataBinding.DeleteElementDataSource("Sauvegarde", sv, null, _dataBinding.SauvegardeDataSource, null);
							}
							// The backup grid is reloaded after each item, whether or not its
							// deletion succeeded.
							_updateGrid(EbicsPageName.sauvegarde);
						}
					}
					break;
				case EbicsPageName.signataire:				
					curItems = _getSelectedItem();
					if (curItems.Count > 0 &&
						UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ConfirmeSuppresBank))
					{
						foreach (BkESignataire sig in curItems)
						{
							// The deletion result is not checked, so the signer is removed from
							// the data source in every case.
							_bkEManager.DeleteSignataire(sig);
							_dataBinding.DeleteElementDataSource("Signataires", sig, null, _dataBinding.SignataireDataSource, null);
							_updateGrid(EbicsPageName.signataire);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Action Transmetre l'ordre (Service ou Session) (ou les parents de services ou sessions selectionnés)
		/// </summary>
		private void _actionTransmettre()
		{
			ArrayList curItems = _getSelectedItem();

			// The selection, the page and whether the sub-list is focused are passed on to
			// ActionTransmettre.
			this.ActionTransmettre(curItems, this._currentPage, (_currentGrid == _gridEXSousListe) ? true : false );
		}

		/// <summary>
		/// Allows at most one selected service, on the service page or on the bank page's sub-list,
		/// asks for a date range and sends the dialog's Deb and Fin with each file name. Services
		/// not in Reception mode send nothing.
		/// </summary>
		private void _actionTransmettreDate()
		{
			ArrayList curItems = _getSelectedItem();

			if (curItems.Count > 1)
			{
				UbiAlert.Information(ServiceCapabilities.Instance.FullApplicationName, BkEBankEbicsStringsBase.ErrorTransmissionDateCount );
				return;
			}

			if (_currentPage == EbicsPageName.service || 
				(_currentPage == EbicsPageName.banque && _currentGrid == _gridEXSousListe))
			{
				// Execution de la boite de dialogue
				BkEFromToDlg dlgFT = new BkEFromToDlg();
				if (dlgFT.ShowDialog(this) == DialogResult.OK)
				{
					int i = 0;
					string[] arrayNomFichier = null;
					foreach (BkEServiceBank oServiceBank in curItems)
					{
						arrayNomFichier = null;
						_recupereNomFichierPresent(oServiceBank, ref arrayNomFichier);
                        if (arrayNomFichier != null)
                        {
                            foreach (string nomFichier in arrayNomFichier)
                            {
                                // Only receiving services download over a date range.
                                if (oServiceBank.Mode == BkETypeSens.Reception)
                                {
                                    // Relance Transmission Command sauvegarde dans contexte (Etat Preparer)
                                    // On Attend une seconde afin que le ContentTransactionIdd soit différent
                                    // pour les transferts au sein d'une 'session'
                                    System.Threading.Thread.Sleep(1100);
                                    _manageOrderCom(oServiceBank, null, null, dlgFT.Deb, dlgFT.Fin, null, nomFichier, oServiceBank.Test, Guid.Empty);
                                }

                            }
                        }
						i++;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Always reports true, whether the user deleted anything or cancelled.
		/// </summary>
		protected override bool DeleteItem() 
		{ 
			_actionDelete();
			return true; 
		}

		/// <summary>
		/// The button handlers set the master grid as current so that the action resolves its page
		/// from the master grid even if the sub-list had focus.
		/// </summary>
		private void _btnInit_Click(object sender, EventArgs e)
		{
			CurrentGrid = _gridEX;		
			_actionInit();
		}

		private void _btnCreer_Click(object sender, EventArgs e)
		{
			CurrentGrid = _gridEX;		
			_actionCreate();
		}

		private void _btnModifier_Click(object sender, EventArgs e)
		{
			CurrentGrid = _gridEX;
			_actionModify();
		}

		private void _btnSupprimer_Click(object sender, EventArgs e)
		{
			CurrentGrid = _gridEX;
			_actionDelete();
		}

		private void _btnTransmettre_Click(object sender, EventArgs e)
		{
			// Unlike the other buttons, transmission keeps whichever grid is current, so a
			// sub-list selection is sent as such.
			_actionTransmettre();
		}
	}
}
