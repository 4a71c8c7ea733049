/*
 * Presents a wizard page where the user lists, per transmission service type, the e-mail addresses
 * that receive return notifications. Every change goes through one EaiManageNotificationEMail
 * instance built in the constructor: the add, edit and delete handlers call it, then `_fillGrid`
 * rebinds the grid to its `DataSource` and resets the buttons. The wizard host drives the page
 * through the IUbiNamedWizardPage members: `PageEnter` refreshes the grid and `IsValid` always
 * accepts. `ModifyAllNotificationEMail` is the public call that asks the manager to save its list.
 * When the dialog's type is None, one new address is fanned out to every service type the
 * installed capabilities allow.
 */
namespace Eai.Shell.Desktop
{
    using System.Windows.Forms;
    using System;
    using Janus.Windows.GridEX;
    using Eai.Shell.Kernel;
    using Ubiquis.Desktop.Forms;
    using Ubiquis.Kernel.Core;
    using Ubiquis.Desktop.Wizard;
    using Eai.Shell.Model.Services;
    using Eai.Shell.Model.Shared;
    using Eai.Shell.Desktop.Main;

    /// <inheritdoc cref="UserControl" />
    public partial class EdiLaunchConfAdresseEMail : UserControl, IUbiNamedWizardPage
    {
        #region Variable Members
        /// <summary>
        /// Name of the page the wizard moves to after this one; the constructor sets it and
        /// `PageEnter` resets it to the same value.
        /// </summary>
        private string _nextPage;
        /// <summary>
        /// Becomes true the first time `IsValid` runs and never goes back to false.
        /// </summary>
        private bool _pageRenseigne;
        /// <summary>
        /// Owns the notification address list shown in the grid; every handler reads and changes
        /// it, and the grid only shows it again after `_fillGrid`.
        /// </summary>
        private readonly EaiManageNotificationEMail _manage;
        /// <summary>
        /// Static, so it is shared by every instance of this page; `findNotificationEmail` compares
        /// against it, so it must be set before that predicate is used.
        /// </summary>
        public static string TypeForPredicat;
        /// <summary>
        /// Companion to `TypeForPredicat`; both must be set together, because the predicate needs
        /// both to match.
        /// </summary>
        public static string EmailForPredicat;
        #endregion

        #region Constructor
        /// <inheritdoc cref="UserControl" />
        public EdiLaunchConfAdresseEMail(IEaiSharedManager sharedManager)
        {
            // Builds the designer controls first, so the grid and buttons exist before any handler
            // or `_fillGrid` can touch them.
            InitializeComponent();
            _manage = new EaiManageNotificationEMail();
            // The manager gets the shared manager before first use; `_fillGrid` and every handler
            // read `_manage.DataSource`, which depends on this call.
            _manage.Initialyze(sharedManager);
            _nextPage = "EdiLaunchConfServiceCGU";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reports whether `IsValid` has run at least once on this instance.
        /// </summary>
        public bool PageRenseigne
        {
            get
            {
                return _pageRenseigne;
            }
        }
        /// <summary>
        /// Fixed identifier the wizard uses to find this page; other pages name it by this string.
        /// </summary>
        public string PageName
        {
            get
            {
                return "EdiLaunchConfAdresseEMail";
            }
        }
        public string NextPageName
        {
            get
            {
                return _nextPage;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Returns true only when the type is checked and no address exists for it, so true means
        /// an address is missing. The type goes through `_serviceTypeEnumToText` before the lookup,
        /// so a type with no label is looked up by an empty name.
        /// </summary>
        private bool IsValidateService(bool typeChecked, ServiceTypeEnum typeService)
        {
            if(true == typeChecked)
            {
                if(false == EdiLaunchConfTools.IsEMailForType(_manage.DataSource, _serviceTypeEnumToText(typeService)))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a three-way code: 0 when the type is unchecked or already has an address, 1 when
        /// the address is missing and the user answers Yes to go on, 2 when the user answers No.
        /// Unlike `IsValidateService`, it takes the service label as given and asks the user.
        /// </summary>
        private int IsValideServices(bool typeChecked, string typeService)
        {
            if(true == typeChecked)
            {
                if(false == EdiLaunchConfTools.IsEMailForType(_manage.DataSource, typeService))
                {
                    // Yes is the default button, so pressing Enter gives code 1.
                    if(DialogResult.No == MessageBox.Show(EdiLaunchWizardBaseStrings.EMailServiceMissing,
                                                          ServiceCapabilities.Instance.FullApplicationName,
                                                          MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, 0))
                    {
                        return 2;
                    }
                    else
                    {
                        return 1;
                    }
                }
            }
            return 0;
        }


        #endregion

        #region Public Methods
        public bool IsValid()
        {
            // Validation always succeeds; it only records that the page has been filled in.
            _pageRenseigne = true;
            return true;
        }

        /// <summary>
        /// This page never ends the wizard; the user must go on to the next page.
        /// </summary>
        public bool AllowsFinish()
        {
            return false;
        }

        public bool AllowsPrevious()
        {
            return true;
        }

        public bool AllowsCancel()
        {
            return true;
        }


        public void PageEnter(bool forwardDirection)
        {
            // Resets the next page on each entry and reloads the grid, so changes made while the
            // page was hidden show up.
            _nextPage = "EdiLaunchConfServiceCGU";
            _fillGrid();
        }

        /// <summary>
        /// Leaving the page neither saves nor checks anything; saving is done only through
        /// `ModifyAllNotificationEMail`.
        /// </summary>
        public void PageLeave(bool forwardDirection)
        {
        }
        #endregion

        #region Event Handler
        private void _buttonEMailDelete_Click(object sender, EventArgs e)
        {
            // `GetRow` returns the grid's current row; only a data record is handled, so group,
            // header or empty rows do nothing.
            var row = _gridEXNotificationEMail.GetRow();
            if (null != row && RowType.Record == row.RowType)
            {
                // The grid is bound to `_manage.DataSource`, so each record row's data object is
                // one of its EaiEMail entries.
                var email = (EaiEMail)row.DataRow;
                if (null != email)
                {
                    // Nothing is removed unless the user confirms; the message names the address
                    // being deleted.
                    if (UbiAlert.Confirm(EaiShellDesktopBaseStrings.NotificationEmailDeleteTitle,
                                         EaiShellDesktopStrings.NotificationEmailDeleteMessage(email.Email), true))
                    {
                        _manage.SupprimeMail(email);
                        // The grid is rebound after removal; if the list is now empty, the delete
                        // and edit buttons turn off.
                        _fillGrid();
                    }
                }
            }
        }
        #endregion
        #region Private methods
        /// <summary>
        /// Thin wrapper over the manager's create call, with no duplicate check; the add handler
        /// checks first with `_emailAlreadyExists`.
        /// </summary>
        private void _createEmailNotification(ServiceTypeEnum type, string email, bool persistant)
        {
            _manage.CreateMail(type, email, persistant);
        }

        static bool findNotificationEmail(NotificationEMail email)
        {
            if(TypeForPredicat != email.Type
               || EmailForPredicat != email.EMail)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion

        #region Event Handler
        /// <summary>
        /// Adds an address from the new-entry dialog. A cancelled dialog changes nothing, and an
        /// exact type-plus-address match stops the add with a warning before anything is created.
        /// </summary>
        private void _buttonEMailCreate_Click(object sender, EventArgs e)
        {
            var dlg = new EaiNewNotificationDialog();
            if (DialogResult.OK == dlg.ShowDialog(this))
            {
                if (this._emailAlreadyExists(dlg.Type, dlg.EMail))
                {
                    UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName,
                                    Eai.Shell.Desktop.Main.EaiMainStringsBase.EmailAlreadyExists);
                    return;
                }
                
                var showmsgError = false;
                // A specific type gets exactly one entry. Type None means all services and takes
                // the branch below.
                if(ServiceTypeEnum.None != dlg.Type)
                {
                    _manage.CreateMail(dlg.Type, dlg.EMail, dlg.PersistantEmail);
                }
                else
                {
                    // cas ou le type du service est à "Non Défini" : on notifie pour tous les types de service
                    if(true == ServiceCapabilities.Instance.IsUsabledEdiPmt())
                    {
                        // Each type is checked on its own, so an address already set for some
                        // types is still added to the others. Example: an address present only for
                        // Dads is created for every other allowed type, and one warning follows.
                        if(false == this._emailAlreadyExists(ServiceTypeEnum.Edi_Paiement, dlg.EMail))
                        {
                            _manage.CreateMail(ServiceTypeEnum.Edi_Paiement, dlg.EMail, dlg.PersistantEmail);
                        }
                        else
                        {
                            // The flag only delays the warning; the loop goes on to the remaining
                            // types.
                            showmsgError = true;
                        }
                    }
                    if(false == this._emailAlreadyExists(ServiceTypeEnum.Dads, dlg.EMail))
                    {
                        _manage.CreateMail(ServiceTypeEnum.Dads, dlg.EMail, dlg.PersistantEmail);
                    }
                    else
                    {
                        showmsgError = true;
                    }
                    if(true == ServiceCapabilities.Instance.IsUsabledAed())
                    {
                        if(false == this._emailAlreadyExists(ServiceTypeEnum.Aed, dlg.EMail))
                        {
                            _manage.CreateMail(ServiceTypeEnum.Aed, dlg.EMail, dlg.PersistantEmail);
                        }
                        else
                        {
                            showmsgError = true;
                        }
                    }
                    if(false == this._emailAlreadyExists(ServiceTypeEnum.Ducs, dlg.EMail))
                    {
                        _manage.CreateMail(ServiceTypeEnum.Ducs, dlg.EMail, dlg.PersistantEmail);
                    }
                    else
                    {
                        showmsgError = true;
                    }
                    if(false == this._emailAlreadyExists(ServiceTypeEnum.Due, dlg.EMail))
                    {
                        _manage.CreateMail(ServiceTypeEnum.Due, dlg.EMail, dlg.PersistantEmail);
                    }
                    else
                    {
                        showmsgError = true;
                    }
                    // One capability gates two types: Ijss and IjssInscription are added or
                    // skipped together.
                    if(true == ServiceCapabilities.Instance.IsUsabledIjss())
                    {
                        if(false == this._emailAlreadyExists(ServiceTypeEnum.Ijss, dlg.EMail))
                        {
                            _manage.CreateMail(ServiceTypeEnum.Ijss, dlg.EMail, dlg.PersistantEmail);
                        }
                        else
                        {
                            showmsgError = true;
                        }
                        if(false == this._emailAlreadyExists(ServiceTypeEnum.IjssInscription, dlg.EMail))
                        {
                            _manage.CreateMail(ServiceTypeEnum.IjssInscription, dlg.EMail, dlg.PersistantEmail);
                        }
                        else
                        {
                            showmsgError = true;
                        }
                    }
                    if(true == ServiceCapabilities.Instance.IsEdiRibToIban())
                    {
                        if(false == this._emailAlreadyExists(ServiceTypeEnum.RibToIban, dlg.EMail))
                        {
                            _manage.CreateMail(ServiceTypeEnum.RibToIban, dlg.EMail, dlg.PersistantEmail);
                        }
                        else
                        {
                            showmsgError = true;
                        }
                    }
                    if(false == this._emailAlreadyExists(ServiceTypeEnum.Tdfc, dlg.EMail))
                    {
                        _manage.CreateMail(ServiceTypeEnum.Tdfc, dlg.EMail, dlg.PersistantEmail);
                    }
                    else
                    {
                        showmsgError = true;
                    }
                    if(false == this._emailAlreadyExists(ServiceTypeEnum.Tva, dlg.EMail))
                    {
                        _manage.CreateMail(ServiceTypeEnum.Tva, dlg.EMail, dlg.PersistantEmail);
                    }
                    else
                    {
                        showmsgError = true;
                    }
                    // When this pair already exists, the type is skipped and the warning flag
                    // stays as it was.
                    if(false == this._emailAlreadyExists(ServiceTypeEnum.Requete, dlg.EMail))
                    {
                        _manage.CreateMail(ServiceTypeEnum.Requete, dlg.EMail, dlg.PersistantEmail);
                    }
                    if(false == this._emailAlreadyExists(ServiceTypeEnum.Dsn, dlg.EMail))
                    {
                        _manage.CreateMail(ServiceTypeEnum.Dsn, dlg.EMail, dlg.PersistantEmail);
                    }
                    else
                    {
                        showmsgError = true;
                    }
                }
                // The grid is refreshed before any warning, so the user sees the created entries
                // behind the message.
                _fillGrid();
                if(true == showmsgError)
                {
                    // At most one warning is shown, however many types were skipped.
                    UbiAlert.Warning(EaiShellDesktopBaseStrings.ErreurEMail);
                }
            }
        }
      
        /// <summary>
        ///     Permet de determiner le type d'un email
        /// </summary>
        /// <param name="text">libelle du service</param>
        private static ServiceTypeEnum _textToServiceTypeEnum(string text)
        {
            // Labels are compared with ordinal, case-sensitive equality, so "tva" or "Dsn" do not
            // match and fall through to None. A null label throws on the first `Equals` call.
            if (text.Equals("TVA", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Tva;
            }
            if(text.Equals("DADS", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Dads;
            }
            // "DADS" and "DADS-U" both map to Dads, so this mapping cannot be reversed one-to-one.
            if(text.Equals("DADS-U", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Dads;
            }
            // "DNA-AC" and "DNA" both give Accuse, which `_serviceTypeEnumToText` has no label
            // for.
            if(text.Equals("DNA-AC", StringComparison.Ordinal) || text.Equals("DNA", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Accuse;
            }
            if(text.Equals("Assurances", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Dadsu_Assur;
            }
            if(text.Equals("DSIJ", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Ijss;
            }
            if(text.Equals("DSIJ Inscription", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.IjssInscription;
            }
            if (text.Equals("DUCS", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Ducs;
            }
            if(text.Equals("DPAE", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Due;
            }
            if(text.Equals("TDFC", StringComparison.Ordinal))
            {
            return ServiceTypeEnum.Tdfc;
            }
            if(text.Equals("IBAN", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.RibToIban;
            }
            if(text.Equals("Edi-Paiement", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Edi_Paiement;
            }
            if(text.Equals("AED", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Aed;
            }
            if(text.Equals("Edi-Requête", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Requete;
            }
            if(text.Equals("DSN", StringComparison.Ordinal))
            {
                return ServiceTypeEnum.Dsn;
            }
            else
            {
                // Any label not listed above gives None; for example, "Banque" gives None here.
                return ServiceTypeEnum.None;
            }
        }

        /// <summary>
        ///     permet de récupérer le service dans un string
        /// </summary>
        /// <param name="type">type du service</param>
        /// <returns>libelle du service</returns>
        private static string _serviceTypeEnumToText(ServiceTypeEnum type)
        {
            // Maps a type to its display label from the string resources. Types with no branch,
            // such as None, Accuse or Banque, give an empty string.
            if (type == ServiceTypeEnum.Tva)
            {
                return EaiShellDesktopBaseStrings.TvaText;
            }
            else if (type == ServiceTypeEnum.Dads)
            {
                return EaiShellDesktopBaseStrings.DadsText;
            }
            else if (type == ServiceTypeEnum.Aed)
            {
                return EaiShellDesktopBaseStrings.AedText;
            }
            else if (type == ServiceTypeEnum.Ijss)
            {
                return EaiShellDesktopBaseStrings.IjssText;
            }
            else if (type == ServiceTypeEnum.IjssInscription)
            {
                return EaiShellDesktopBaseStrings.IjssInscriptionText;
            }
            else if (type == ServiceTypeEnum.Dadsu_Assur)
            {
                return EaiShellDesktopBaseStrings.Dadsu_AssurText;
            }
            else if (type == ServiceTypeEnum.Edi_Paiement)
            {
                return EaiShellDesktopBaseStrings.PaiementText;
            }
            else if (type == ServiceTypeEnum.Ducs)
            {
                return EaiShellDesktopBaseStrings.DucsText;
            }
            else if (type == ServiceTypeEnum.Due)
            {
                return EaiShellDesktopBaseStrings.DueText;
            }
            else if (type == ServiceTypeEnum.Tdfc)
            {
                return EaiShellDesktopBaseStrings.TdfcText;
            }
            else if (type == ServiceTypeEnum.RibToIban)
            {
                return EaiShellDesktopBaseStrings.RibToIbanText;
            }
            else if (type == ServiceTypeEnum.Requete)
            {
                return EaiShellDesktopBaseStrings.EdiRequeteText;
            }
            else if (type == ServiceTypeEnum.Dsn)
            {
                return EaiShellDesktopBaseStrings.DsnText;
            }
            return "";
        }
        #endregion

        #region Event Handler
        private void _buttonEMailUpdate_Click(object sender, EventArgs e)
        {
            // Same path as a double-click on a cell: both go through `_updateEMail`.
            _updateEMail();
        }
        #endregion
        #region Private Methods
        private void _fillGrid()
        {
            // With entries, the grid is rebound and both action buttons turned on; with none, it
            // is unbound and both turned off. This runs after each change so the buttons follow
            // the list.
            if (_manage.DataSource.Count > 0)
            {
                // Unbinding first makes the grid drop its old binding and read the list again,
                // even though it is the same collection object.
                _gridEXNotificationEMail.SetDataBinding(null, null);

                try
                {
                    _gridEXNotificationEMail.SetDataBinding(_manage.DataSource, null);
                }
                catch (Exception excep)
                {
                    // A binding error is only logged at debug level; the buttons are still turned
                    // on below, even if the grid failed to show the rows.
                    UbiLog.Debug(excep);
                }
                _buttonEMailDelete.Enabled = true;
                _buttonEMailUpdate.Enabled = true;
            }
            else
            {
                _gridEXNotificationEMail.SetDataBinding(null, null);
                _buttonEMailDelete.Enabled = false;
                _buttonEMailUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// Rebuilds the drop-down list of the grid's "Type" column so each stored enum value shows
        /// its label. Clearing first keeps a second call from adding the items twice. Ten types are
        /// listed, from Ducs to Banque; does nothing while the grid has no root table.
        /// </summary>
        private void _formatNotificationEMailColumns()
        {
            GridEXValueListItem item = null;
            if (null != _gridEXNotificationEMail.RootTable)
            {
                var column = _gridEXNotificationEMail.RootTable.Columns["Type"];
                column.ValueList.Clear();
                var coll = column.ValueList;
                item = new GridEXValueListItem(ServiceTypeEnum.Ducs,
                                               EaiShellDesktopBaseStrings.DucsText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.Tdfc,
                                               EaiShellDesktopBaseStrings.TdfcText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.Tva,
                                               EaiShellDesktopBaseStrings.TvaText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.Dads,
                                               EaiShellDesktopBaseStrings.DadsText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.Due,
                                               EaiShellDesktopBaseStrings.DueText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.Aed,
                                               EaiShellDesktopBaseStrings.AedText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.Ijss,
                                               EaiShellDesktopBaseStrings.IjssText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.IjssInscription,
                                               EaiShellDesktopBaseStrings.IjssInscriptionText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.Dadsu_Assur,
                                               EaiShellDesktopBaseStrings.Dadsu_AssurText);
                coll.Add(item);

                item = new GridEXValueListItem(ServiceTypeEnum.Banque,
                                               EaiShellDesktopBaseStrings.BankingText);
                coll.Add(item);
            }
        }

        private void _updateEMail()
        {
            // Like delete, it acts only on the current record row; any other row type does
            // nothing.
            GridEXRow row = _gridEXNotificationEMail.GetRow();
            if (null != row && RowType.Record == row.RowType)
            {
                var email = (EaiEMail)row.DataRow;

                if (null != email)
                {
                    // The dialog opens on the entry's current type.
                    var dlg = new EaiNotificationEMailDialog(email.Type, email.Email, email.Persistent);

                    if (DialogResult.OK == dlg.ShowDialog(this))
                    {
                        // The row's own type is passed back, so only the address and the
                        // persistent flag come from the dialog. The manager gets the original
                        // entry object so it can find the one to change.
                        _manage.ModifieMail(email, email.Type,
                                            dlg.EMail, dlg.PersistentEmail);
                        
                        _fillGrid();
                    }
                }
            }
        }

        private void _gridEXNotificationEMail_DoubleClick(object sender, EventArgs e)
        {
            // `HitTest` checks that the double-click landed on a data cell, so double-clicks on
            // headers, scroll bars or empty space do not open the editor.
            if (GridArea.Cell == _gridEXNotificationEMail.HitTest())
            {
                _updateEMail();
            }
        }

        private void _gridEXNotificationEMail_SelectionChanged(object sender, System.EventArgs e)
        {
            // Turns the buttons on only while a data record is selected, overriding the list-wide
            // state `_fillGrid` sets.
            GridEXRow row = _gridEXNotificationEMail.GetRow();
            if (null != row && RowType.Record == row.RowType)
            {
                _buttonEMailDelete.Enabled = true;
                _buttonEMailUpdate.Enabled = true;
            }
            else
            {
                _buttonEMailDelete.Enabled = false;
                _buttonEMailUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// Test si un email existe déja pour un type donné
        /// </summary>
        /// <param name="serviceType">type de service pour lequel on veut le mail</param>
        /// <param name="email2find">mail que l'on désire rechercher</param>
        /// <returns>true si le mail existe déja, false sinon</returns>
        private bool _emailAlreadyExists(ServiceTypeEnum serviceType, string email2find)
        {
            var AlreadyExist = false;
            foreach (EaiEMail email in _manage.DataSource)
            {
                if(email.Type == serviceType && email.Email == email2find)
                {
                    AlreadyExist = true;
                    break;
                }
            }
            return AlreadyExist;
        }

        /// <summary>
        ///     Indique si un eMail existe pour le type souhaité
        /// </summary>
        /// <param name="type">type du service</param>
        /// <returns>true si un email de notification existe, false sinon</returns>
        private bool _validEMail(ServiceTypeEnum type)
        {
            // True when at least one entry of that type exists, whatever its address.
            if(null != _findEmailByType(type))
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Public entry point for saving: the page's create, edit and delete handlers only call the
        /// manager, and this method asks it to save its list. The null check keeps the call
        /// harmless if the manager was never built.
        /// </summary>
        public void ModifyAllNotificationEMail()
        {
            if(null != _manage)
            {
                _manage.Save();
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Returns the first entry in list order whose type equals the given one, or null when none
        /// does; later entries of the same type are never returned.
        /// </summary>
        private EaiEMail _findEmailByType(ServiceTypeEnum type)
        {
            foreach (EaiEMail email in _manage.DataSource)
            {
                if(true == email.Type.Equals(type))
                {
                    return email;
                }
            }
            return null;
        }


        #endregion

        /// <summary>
        /// The designer wires this handler to each row load; it leaves rows as they are.
        /// </summary>
        private void _gridEXNotificationEMail_LoadingRow(object sender, RowLoadEventArgs e)
        {

        }
    }
}
