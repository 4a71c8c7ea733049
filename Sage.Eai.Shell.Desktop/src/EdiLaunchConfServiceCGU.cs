/*
 * Shows a wizard page with a read-only grid of two DUCS forms and opens the selected form's URL in
 * a modal dialog. The constructor loads the connection configuration once and keeps the earlier
 * connection page. `PageEnter` rebuilds the grid each time the page is shown. The Open button
 * reads the current row's Id column and picks one of the configuration URLs. It fills the login
 * and password into that URL and shows the result in an `EaiCGUFormulaire`.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using Ubiquis.Desktop.Wizard;
using Janus.Windows.GridEX;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Shared;
using Eai.Shell.Model.Services;

namespace Eai.Shell.Desktop
{
	public partial class EdiLaunchConfServiceCGU : UserControl, IUbiNamedWizardPage
    {
        /// <summary>
        /// Created on the first `_loadGrid` call and reused afterwards. Its Id column holds the
        /// numeric key that `_buttonOpen_Click` maps to a configuration URL.
        /// </summary>
        private DataTable _tableData;
        /// <summary>
        /// Its `Login` and `Pwd` are read at click time, not here, so values entered on that page
        /// after this page is built are still used.
        /// </summary>
        private readonly EdiLaunchConfIdentConnexion _connexion;
        private readonly EaiConfigurationInfo _info;
        public EdiLaunchConfServiceCGU(EdiLaunchConfIdentConnexion connexion) : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            IEaiSharedManager sharedManager = EaiCacheContainer.MainManager.SharedManager;
            // Loaded once per page instance. Every URL opened by the Open button comes from this
            // snapshot.
            _info = sharedManager.LoadConnexionConfiguration();
            _connexion = connexion;
            // When the capability check fails, the explanatory text in the lower group box is
            // replaced by a different resource string.
            if (!ServiceCapabilities.Instance.IsValidateCGU())
            {
                label1.Text = EdiLaunchWizardBaseStrings.ServiceCGUInfo;
            }

        }

        private void _loadGrid()
        {
            bool found = false;

            // The first call creates the three string columns. Later calls detach the grid before
            // clearing the rows, then refill the same table.
            if (_tableData == null)
            {
                _tableData = new DataTable();
                _tableData.Locale = System.Globalization.CultureInfo.InvariantCulture;
                
                DataColumn dc = new DataColumn(@"Type",typeof(System.String));
                _tableData.Columns.Add(dc);

                dc = new DataColumn(@"Formulaire",typeof(System.String));
                _tableData.Columns.Add(dc);

                dc = new DataColumn(@"Id",typeof(System.String));                
                _tableData.Columns.Add(dc);
            }
            else
            {
                // detach dataSource
                _gridEXCGU.SetDataBinding(null, null);
                
                // Effacer les lignes et recharger par la suite
                _tableData.Rows.Clear();
            }

            found = true;
            DataRow dr = _tableData.NewRow();
            dr[0] = EaiShellDesktopBaseStrings.DucsText;
            dr[1] = EdiLaunchWizardBaseStrings.CGUFormuleDeclarationDUCS;
            // The Id values match cases in `_buttonOpen_Click`: "3" selects `FormSouscriptionDUCS`
            // and "4" selects `FormAdhesionTelereglementDUCS`.
            dr[2] = "3";
            _tableData.Rows.Add(dr);

            dr = _tableData.NewRow();
            dr[0] = EaiShellDesktopBaseStrings.DucsText;
            dr[1] = EdiLaunchWizardBaseStrings.CGUFormulePaiementDUCS;
            dr[2] = "4";
            _tableData.Rows.Add(dr);

            found = true;
            
            // The grid is bound only after the rows are added, so it shows the full list.
            _gridEXCGU.SetDataBinding(_tableData, null);

           _buttonEMailCreate.Enabled = found;
        }

		#region IUbiWizardPage Membres

        public string PageName
        {
            get
            {
                return @"EdiLaunchConfServiceCGU";
            }
        }

        public string NextPageName
        {
            get
            {
                return @"EdiLaunchConfEndWizard";
            }
        }

		public bool IsValid()
		{
            return true;
		}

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

		/// <summary>
		/// Runs on every entry in either direction, so the grid is rebuilt each time.
		/// </summary>
		public void PageEnter(bool forwardDirection)
		{
            _loadGrid();
		}

		public void PageLeave(bool forwardDirection)
		{
		}

		#endregion

        private void _buttonOpen_Click(object sender, EventArgs e)
        {
            // Reads the third cell (Id) of the current row. For example, the string "4" converts
            // to 4.
            int idUrl = Convert.ToInt16(this._gridEXCGU.GetRow().Cells[2].Value, CultureInfo.CurrentCulture);
            EaiConfigurationInfo info = _info;

            string url = null;
            switch (idUrl)
            {
                case 0:
                    url = info.ValidationUrl;
                    break;
                case 1:
                    url = info.FormSouscriptionTVA;
                    break;
                case 2:
                    url = info.FormSouscriptionTDFC;
                    break;
                case 3:
                    url = info.FormSouscriptionDUCS;
                    break;
                case 4:
                    url = info.FormAdhesionTelereglementDUCS;
                    break;
                case 5:
                    url = info.ArchiveValidationCGU;
                    break;
                case 6:
                    url = info.EbicsValidationCGU;
                    break;
                default:
                    break;
            }
            // An Id with no matching case, or an empty configuration value, leaves `url` null and
            // the click does nothing.
            if (url != null)
            {
                // Placeholders are replaced literally, and only the password is URL-escaped (null
                // becomes empty). For example, "...?c=[CustomerId]&p=[Password]" with login "abc"
                // and password "a b" becomes "...?c=abc&p=a%20b".
                url = url.Replace(@"[CustomerId]", _connexion.Login);
                url = url.Replace(@"[Password]", Uri.EscapeDataString(_connexion.Pwd ?? string.Empty));
                EaiCGUFormulaire cguForm = new EaiCGUFormulaire(url);
                // Blocks until the user closes the form dialog.
                cguForm.ShowDialog(this);
            }
        }
    }
}
