/*
 * A settings tab that shows follow-up options as checkboxes tied to EaiPreferences, and a grid of
 * notification e-mail entries kept by an EaiManageNotificationEMail instance. InitForm must run
 * before the page is used: it stores the shared manager, loads the checkboxes, creates and
 * initializes the e-mail manager, fills the grid and clears the change flag. Checkbox toggles and
 * grid edits set _isPageChanged, and SavePage writes preferences and saves e-mails only while that
 * flag is set. The add and modify dialogs check for an entry with the same service type and
 * address before creating or changing one.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Ubiquis.Kernel.Collections;
using Ubiquis.Desktop.Forms;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Shared;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;

namespace Eai.Shell.Desktop
{
    public partial class EaiOptionTabFollowUp : UserControl, IEaiOptionTabBase
    {
        #region Memebers
        /// <summary>
        /// Set by InitForm; _emailAlreadyExists reads all stored notification e-mails through it.
        /// </summary>
        IEaiSharedManager _shared;
        /// <summary>
        /// Change flag. Checkbox handlers and e-mail add, modify and delete actions set it, and
        /// InitForm clears it. SavePage writes nothing while it is false.
        /// </summary>
        private bool _isPageChanged;
        private EaiOptionTabConnection _pageConnexion;

        /// <summary>
        /// Owns the e-mail entries bound to the grid. Every add, modify and delete goes through it,
        /// and SavePage persists them through its Save call.
        /// </summary>
        EaiManageNotificationEMail _manageEmail;
        
        #endregion Members

        #region Constructors

        public EaiOptionTabFollowUp()
        {
            InitializeComponent();

            // InitForm replaces this instance with one that has been initialized against the
            // shared manager. This one never has Initialyze called on it.
            _manageEmail = new EaiManageNotificationEMail();
        }

        #endregion Constructors

        #region Methods

        public void InitForm(IEaiSharedManager shared, EaiOptionTabConnection pageConnexion)
        {
            _shared = shared;
            _pageConnexion = pageConnexion;

            _readSetting();

            // A fresh manager is initialized with the shared manager before _fillGrid runs,
            // because the grid is bound to its DataSource.
            _manageEmail = new EaiManageNotificationEMail();
            _manageEmail.Initialyze(shared);

            _fillGrid();

           // Setting Checked in _readSetting fires _check_Changed whenever a value changes, which
           // sets the flag. Clearing the flag last keeps a freshly loaded page from looking
           // modified.
           _isPageChanged = false;
        }

        public bool IsErrorOnPage()
        {
            // Nothing on this page is validated, so it never reports an error.
            return false;
        }

        public bool IsPageChanged()
        {
            return _isPageChanged;
        }

        public bool SavePage()
        {
            // Preferences are written before the e-mail list is saved. The method returns true
            // whether or not anything was written.
            if (_isPageChanged)
            {
                _writeSetting();
                _manageEmail.Save();
            }
            return true;
        }

        public void _UpdateStateOnClose(bool val)
        {
            // If the value differs from the current one, CheckedChanged fires and the page is
            // marked as changed.
            _checkBoxUpdateStateOnClose.Checked = val;
        }

        public void LoadSettings()
        {
            _readSetting();
        }
        /// <summary>
        /// Each checkbox mirrors exactly one EaiPreferences property, and _writeSetting does the
        /// reverse mapping. A new option needs a line in both methods.
        /// </summary>
        private void _readSetting()
        {
            _checkBoxVignette.Checked = EaiPreferences.StopVignette;
            _checkBoxWaitFinalStatus.Checked = EaiPreferences.WaitDeclarationFinalStatus;
            _checkBoxActDec.Checked = EaiPreferences.UpdateDeclarationOnBegin;
            _checkBoxUpdateStateOnClose.Checked = EaiPreferences.QuestionOnLeaveApplication;
            _checkBoxConfSupp.Checked = EaiPreferences.ConfirmDeleteRecord;
            _checkDADSU.Checked = EaiPreferences.ShowMessageGenerateTextDADSU;
            this.checkBoxNotifyUpdate.Checked = EaiPreferences.DontNotifyUpdate;
        }

        private void _writeSetting()
        {
            EaiPreferences.StopVignette = _checkBoxVignette.Checked;
            EaiPreferences.WaitDeclarationFinalStatus = _checkBoxWaitFinalStatus.Checked;
            EaiPreferences.UpdateDeclarationOnBegin = _checkBoxActDec.Checked;
            EaiPreferences.QuestionOnLeaveApplication = _checkBoxUpdateStateOnClose.Checked;
            EaiPreferences.ConfirmDeleteRecord = _checkBoxConfSupp.Checked;
            EaiPreferences.ShowMessageGenerateTextDADSU = _checkDADSU.Checked;
            EaiPreferences.DontNotifyUpdate = this.checkBoxNotifyUpdate.Checked;
        }

        public void ResetPage()
        {
            // Does nothing. ReInitPage is the method that restores default values.
            ;
        }
        #endregion Methods

        #region Events

        private void _checkBoxUpdateOnBegin_CheckedChanged(object sender, EventArgs e)
        {
            _isPageChanged = true;
        }

        private void _fillGrid()
        {
            // If filling the grid throws, the exception is swallowed and the buttons may keep
            // their previous enabled state.
            try
            {
                // mise à jour des donnèes
                if (_manageEmail.DataSource.Count > 0)
                {
                    // Columns are formatted only after binding and Refetch, because formatting
                    // looks up the Type column in RootTable. Delete and Modify are enabled only
                    // while there is at least one entry to act on.
                    _gridEXNotificationEMail.SetDataBinding(_manageEmail.DataSource, "SBMID");
                    _gridEXNotificationEMail.Refetch();
                    _formatNotificationEMailColumns();

                    _btnSupp.Enabled = true;
                    _btnMod.Enabled = true;
                }
                else
                {
                    // With an empty list the grid is unbound, so no stale rows remain after the
                    // last entry is deleted.
                    _gridEXNotificationEMail.SetDataBinding(null, null);
                    _gridEXNotificationEMail.Refetch();
                    _btnSupp.Enabled = false;
                    _btnMod.Enabled = false;
                }
            }
            catch { }
        }

        /// <summary>
        /// Rebuilds the Type column's value list so that stored ServiceTypeEnum values display as
        /// labels. The list is cleared first, so repeated refills do not add duplicates. Optional
        /// services appear only when ServiceCapabilities reports them usable. The order matters
        /// because _updateEMail's all-types branch walks this list. With no optional service usable
        /// the list has seven items: DUCS, TDFC, TVA, DADS, banking, EDI request and DSN.
        /// </summary>
        private void _formatNotificationEMailColumns()
        {
            Janus.Windows.GridEX.GridEXValueListItem item;

            // The indexer assumes the bound data exposes a column named Type. If that column has
            // no ValueList, nothing is added.
            Janus.Windows.GridEX.GridEXColumn columnType = _gridEXNotificationEMail.RootTable.Columns["Type"];
            if (columnType.ValueList != null)
            {
                if (columnType.ValueList.Count > 0)
                {
                    columnType.ValueList.Clear();
                }

                Janus.Windows.GridEX.GridEXValueListItemCollection vlic = columnType.ValueList;
                item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_DUCS, EaiShellDesktopBaseStrings.DucsText);
                vlic.Add(item);
                item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_TDFC, EaiShellDesktopBaseStrings.TdfcText);
                vlic.Add(item);
                item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_TVA, EaiShellDesktopBaseStrings.TvaText);
                vlic.Add(item);
                item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_DADS, EaiShellDesktopBaseStrings.DadsText);
                vlic.Add(item);
                if (ServiceCapabilities.Instance.IsUsabledDue())
                {
                    item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_DUE, EaiShellDesktopBaseStrings.DueText);
                    vlic.Add(item);
                }
                if (ServiceCapabilities.Instance.IsUsabledAed())
                {
                    item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_AED, EaiShellDesktopBaseStrings.AedText);
                    vlic.Add(item);
                }
                // IJSS adds two entries: the IJSS service and the IJSS registration service.
                if (ServiceCapabilities.Instance.IsUsabledIjss())
                {
                    item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_IJSS, EaiShellDesktopBaseStrings.IjssText);
                    vlic.Add(item);
                    item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_INSCRIPTION_IJSS, EaiShellDesktopBaseStrings.IjssInscriptionText);
                    vlic.Add(item);
                }
                item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_BANQUE, EaiShellDesktopBaseStrings.BankingText);
                vlic.Add(item);
                if (ServiceCapabilities.Instance.IsEdiRibToIban())
                {
                    item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_RIB_TO_IBAN, EaiShellDesktopBaseStrings.RibToIbanText);
                    vlic.Add(item);
                }
                if (ServiceCapabilities.Instance.IsUsabledEdiPmt())
                {
                    item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_PAIEMENT, EaiShellDesktopBaseStrings.PaiementText);
                    vlic.Add(item);
                }
                item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_EDI_REQUETE, EaiShellDesktopBaseStrings.EdiRequeteText);
                vlic.Add(item);
                item = new Janus.Windows.GridEX.GridEXValueListItem(ServiceTypeEnum.EAI_SHELL_SVC_EDI_DSN, EaiShellDesktopBaseStrings.DsnText);
                vlic.Add(item);
            }
        }

        private void _btnSupp_Click(object sender, EventArgs e)
        {
            // Only real record rows are acted on, so a group or header row selection does nothing.
            Janus.Windows.GridEX.GridEXRow row = _gridEXNotificationEMail.GetRow();
            if (row != null && row.RowType == Janus.Windows.GridEX.RowType.Record)
            {
                EaiEMail notificationEMail = (EaiEMail)row.DataRow;
                // The confirmation names both the address and its service label. Declining leaves
                // the list and the change flag untouched.
                if (notificationEMail != null
                    && UbiAlert.Confirm(EaiShellDesktopBaseStrings.NotificationEmailDeleteTitle, EaiShellDesktopStrings.NotificationEmailDeleteForServiceMessage(notificationEMail.Email, EdiLaunchConfTools.TransformeServiceTypeEnumToLabel(notificationEMail.Type)), true))
                {
                    _manageEmail.SupprimeMail(notificationEMail);
                    _isPageChanged = true;
                    _fillGrid();
                }
            }
        }

        private void _updateEMail()
        {
            Janus.Windows.GridEX.GridEXRow row = this._gridEXNotificationEMail.GetRow();
            if (row != null && row.RowType == Janus.Windows.GridEX.RowType.Record)
            {
                EaiEMail notificationEMail = (EaiEMail)row.DataRow;

                // The dialog opens pre-filled with the selected entry's type, address and
                // persistence.
                EaiNotificationEMailDialog dlg = new EaiNotificationEMailDialog(notificationEMail.Type, notificationEMail.Email, notificationEMail.Persistent);

                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The flag is set as soon as the dialog returns OK, even if the duplicate
                    // check below then rejects the change.
                    _isPageChanged = true;

                    if (dlg.Type != ServiceTypeEnum.EAI_SHELL_SVC_UNKNOWN)
                    {
                        bool pasDejaPresent = true;
                        foreach (EaiEMail eMail in _manageEmail.DataSource)
                        {
                            if ((dlg.Type == eMail.Type) &&
                                (dlg.EMail.ToLower() == eMail.Email.ToLower()) &&
                                (notificationEMail.SBMId != eMail.SBMId))
                            {
                                pasDejaPresent = false;
                                break;
                            }
                        }

                        if (pasDejaPresent)
                        {
                            _updateEmailNotification(notificationEMail, dlg.Type, dlg.EMail, dlg.PersistentEmail);
                            _fillGrid();
                        }
                        else
                        {
                            UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, Eai.Shell.Desktop.Main.EaiMainStringsBase.EmailAlreadyExists);
                        }
                    }
                    else
                    {
                        // An unknown type means all services. The first value-list item replaces
                        // the edited entry and each following item creates a new entry with the
                        // same address. With seven items, one entry is modified and six are
                        // created. No duplicate check runs in this branch.
                        Janus.Windows.GridEX.GridEXColumn columnType = _gridEXNotificationEMail.RootTable.Columns["Type"];
                        if (columnType.ValueList != null)
                        {
                            bool isFirst = true;
                            foreach (Janus.Windows.GridEX.GridEXValueListItem item in columnType.ValueList)
                            {
                                if (isFirst)
                                {
                                    _updateEmailNotification(notificationEMail, (ServiceTypeEnum)item.Value, dlg.EMail, dlg.PersistentEmail);
                                    isFirst = false;
                                }
                                else
                                {
                                    _createEmailNotification((ServiceTypeEnum)item.Value, dlg.EMail, dlg.PersistentEmail);
                                }
                            }
                            _fillGrid();
                        }
                    }
                }
            }
        }
        private void _updateEmailNotification(EaiEMail notificationEMail, ServiceTypeEnum type, string email, bool persistant)
        {
            _manageEmail.ModifieMail(notificationEMail, type, email, persistant);
        }
        private void _createEmailNotification(ServiceTypeEnum type, string email, bool persistant)
        {
            _manageEmail.CreateMail(type, email, persistant);

        }

        /// <summary>
        /// Returns true, without creating anything, when an entry with the same type and address
        /// already exists. Otherwise it creates the entry and returns false. Unlike _updateEMail,
        /// the address comparison here is case-sensitive and runs against the in-memory list.
        /// </summary>
        private bool _verifyAndCreateEmailNotification(ServiceTypeEnum type, string email, bool persistant)
        {
            foreach (EaiEMail eMail in _manageEmail.DataSource)
            {
                if (eMail.Type == type && eMail.Email == email)
                {
                    return true;
                }
            }

            _createEmailNotification(type, email, persistant);
            return false;
        }

        private void _btnMod_Click(object sender, EventArgs e)
        {
            _updateEMail();
        }

        private void _btnAdd_Click(object sender, EventArgs e)
        {
            EaiNewNotificationDialog dlg = new EaiNewNotificationDialog();
            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                // A specific type creates at most one entry. Only a successful creation marks the
                // page as changed.
                if (dlg.Type != ServiceTypeEnum.EAI_SHELL_SVC_UNKNOWN)
                {
                    if (_verifyAndCreateEmailNotification(dlg.Type, dlg.EMail, dlg.PersistantEmail))
                    {
                        UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, Eai.Shell.Desktop.Main.EaiMainStringsBase.EmailAlreadyExists);
                    }
                    else
                    {
                        _isPageChanged = true;
                    }
                }
                else
                {
                    // For the all-types choice, the first entry of ArrayColonneType is skipped and
                    // each remaining key is checked and created separately. Duplicates are skipped
                    // silently in the loop and reported by one warning afterwards.
                    bool isFirst = true;
                    bool errorVerify = false;
                    foreach (ListItem item in dlg.ArrayColonneType)
                    {
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                        else if (_verifyAndCreateEmailNotification((ServiceTypeEnum)item.Key, dlg.EMail, dlg.PersistantEmail))
                        {
                            errorVerify = true;
                        }
                        else
                        {
                            _isPageChanged = true;
                        }
                    }
                    if (errorVerify)
                        UbiAlert.Warning(EaiShellDesktopBaseStrings.ErreurEMail);
                }
                // The grid is refilled after every confirmed dialog, whether or not anything was
                // created.
                _fillGrid();
            }
        }

        /// <summary>
        /// Unlike the in-memory checks, this queries every stored notification e-mail through the
        /// shared manager. An unknown service type never matches, so it always yields false. The
        /// address comparison is case-sensitive.
        /// </summary>
        private bool _emailAlreadyExists(ServiceTypeEnum serviceType, string email2find)
        {
            UbiList<EaiNotificationEMail> eMailsList = _shared.GetAllNotificationEMails();

            bool exists = false;

            for (int indexEMails = 0; indexEMails < eMailsList.Count; indexEMails++)
            {
                EaiNotificationEMail eMail = eMailsList[indexEMails];
                if (serviceType != ServiceTypeEnum.EAI_SHELL_SVC_UNKNOWN && eMail.Type == serviceType && eMail.EMail == email2find)
                {
                    exists = true;
                    break;
                }
            }

            return exists;
        }

        #endregion Events

        private void _check_Changed(object sender, EventArgs e)
        {
            // The designer wires the CheckedChanged event of every checkbox to this handler.
            _isPageChanged = true;
        }

        private void _gridEXNotificationEMail_DoubleClick(object sender, EventArgs e)
        {
            // The edit dialog opens only when the double-click lands on the record area, not on
            // headers or empty space.
            if (_gridEXNotificationEMail.HitTest() == Janus.Windows.GridEX.GridArea.Records)
            {
                _updateEMail();
            }
        }

        /// <summary>
        /// Remise a zero Valeurs Defaut Suivi
        /// </summary>
        public void ReInitPage()
        {
            // Only these three preferences are reset, and they are written straight to
            // EaiPreferences without waiting for SavePage. Reloading the checkboxes fires the
            // change handler for any value that moved, so a later SavePage also writes the other
            // checkboxes back as they currently stand.
            EaiPreferences.StopVignette = false;
            EaiPreferences.WaitDeclarationFinalStatus = true;
            EaiPreferences.UpdateDeclarationOnBegin = true;

            _readSetting();

        }
    }
}
