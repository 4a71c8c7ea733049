using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Ubiquis.Kernel.Core;
using Ubiquis.Desktop.Forms;
using Eai.Shell.Kernel;
using Eai.Shell.Model.Shared;
using Eai.Shell.Model.Services;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// Onglet connexion de la fenêtre de paramétrage
	/// </summary>
	public partial class EaiOptionTabConnection : UserControl, IEaiOptionTabBase
	{
		#region Var Datas
		/// <summary>
		/// Référence du gestionnaire partagé
		/// </summary>
		private IEaiSharedManager _shared = null;
		/// <summary>
		/// Référence de la fenêtre principale
		/// </summary>
		private EaiMainForm _mainForm = null;
		/// <summary>
		/// Login utilisé pour la connexion à SAGE DIRECT
		/// </summary>
		private EaiLogin _loginSagePortal = null;
		/// <summary>
		/// Fournisseur de données
		/// </summary>
		private System.Data.DataTable _tableData = null;
		/// <summary>
		/// Désigne si la page a changée depuis l'affichage
		/// </summary>
		private bool _isPageChanged = false;
		/// <summary>
		/// Gestion du compte SAGE DIRECT
		/// </summary>
		private string _loginName = null;
		/// <summary>
		/// Gestion du mot de passe de SAGE DIRECT
		/// </summary>
		private string _password = null;
		/// <summary>
		/// Gestion du mot de passe de l'application de connexion à SAGE DIRECT
		/// </summary>
		private string _applicationPassword = null;
		/// <summary>
		/// Login conservé pour la connexion à SAGE DIRECT
		/// </summary>
		private EaiLogin _loginSageDirect = null;
		/// <summary>
		/// Boite de dialogue de saisie des données de connexion à SAGE DIRECT
		/// </summary>
		private EaiConnexionDialog _connexionDialog = null;
		/// <summary>
		/// Compte utilisateur pour thread sage direct
		/// </summary>
		string _threadLogin = null;
		/// <summary>
		/// Login temporaire utilisé par le thread de test sage direct
		/// </summary>
		EaiLogin _tmpLoginThread = null;
		#endregion

		#region Constructor
		/// <summary>
		/// Initialisation d'une instance de la page
		/// </summary>
		public EaiOptionTabConnection()
		{
			// Required designer variable.
			this.InitializeComponent();
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Initialiser la page
		/// </summary>
		/// <param name="mainForm">Fenêtre principale</param>
		/// <param name="shared">Gestionnaire de données partagées</param>
		public void InitForm(EaiMainForm mainForm, IEaiSharedManager shared)
		{
			// InitForm must run before any other member, because they all use _shared.
			_shared = shared;
			_mainForm = mainForm;

			// Chargement des données de sécurité (login et mot de passe fin)
			this._initSecurity();

			// Initialisation des zones de la page
			this._getOption();

			// chargement des grid
			this._loadModeTransfert();

			// Initialisation de la page
			this._isPageChanged = false;
			
			this._labelChemin.Text = EaiPreferences.CommonFolder;

			// For this OpCo code the banking password option is hidden altogether.
			if (ServiceCapabilities.Instance.OpCoCode == ServiceOpCoCodeEnum.Cec)
			{
				this._chkLoginDirect.Visible = false;
				this._btnModPsw.Visible = false;
			}
		}

		/// <summary>
		/// Determine si la page a été modifiée
		/// </summary>
		/// <returns>Retourne vrai si la page a été modifiée</returns>
		public bool IsPageChanged()
		{
			return this._isPageChanged;
		}

		/// <summary>
		/// Sauver les informations de la page
		/// </summary>
		/// <returns>Retourne faux en cas de problèmes</returns>
		public bool SavePage()
		{
			// Saving happens only when this page or the proxy settings report a change. The method
			// always returns true.
			if (this._isPageChanged || this._eaiOptionsProxySettings.IsPageChanged())
			{
				// sauvegarde du password
				this._writePassword();
				// This runs on every save, whether or not the declarative account field is shown.
				this.WriteEdiLogin();

				// traitement sur les données d'initialisation
				this._writeOption();

				// sauvegarde du gridfiche
				this._writeModeTransfert();

				//Sauvegarde des settings Proxy
				this._eaiOptionsProxySettings.SavePage();

				this._isPageChanged = false;
			}
			return true;
		}

		/// <summary>
		/// Reinit la page
		/// </summary>
		public void ResetPage()
		{
			// The flag is cleared before reloading, because the reload sets fields that could
			// otherwise count as edits.
			this._isPageChanged = false;

			// Chargement des données de sécurité (login et mot de passe fin)
			this._initSecurity();

			// Initialisation des zones de la page
			this._getOption();

			// chargement des grid
			this._loadModeTransfert();
		}

		/// <summary>
		/// Désigne si il a des erreurs sur la page
		/// </summary>
		/// <returns>Retourne vrai si il a des erreurs</returns>
		public bool IsErrorOnPage()
		{
			//Remonter les erreur liées aux settings proxy
			if (this._eaiOptionsProxySettings.IsErrorOnPage())
				return true;

			return false;
		}
		#endregion

		#region Utility Methods

		/// <summary>
		/// Event de Modification de l'identifiant de connexion
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argumant</param>
		private void _btnModifIdent_Click(object sender, System.EventArgs e)
		{
			_modifyAccountId();
		}

		/// <summary>
		/// Modifier l'identifiant de connexion à Sage Direct
		/// </summary>
		private void _modifyAccountId()
		{
			// Verouillage de l'optimisation du menu
			bool menuOptimisation = false;
			// The dialog is given the stored KeepPassword setting, so that setting is not lost
			// when the account is edited.
			if (_loginSagePortal != null)
				menuOptimisation = _loginSagePortal.KeepPassword;

			// Only the last dialog shown is kept, and _writePassword reads the values to save from
			// it.
			if (_connexionDialog != null)
				_connexionDialog.Dispose();

			if (!String.IsNullOrEmpty(_textBoxIdentifier.Text))
			{
				// Editing an existing account first asks for the current password.
				EaiPasswordDialog boxPswd = new EaiPasswordDialog(_password, true);
				if (boxPswd.ShowDialog(this) == DialogResult.OK)
				{
					this._connexionDialog = new EaiConnexionDialog(_textBoxIdentifier.Text, _password, null, menuOptimisation, false, false);
					if (this._connexionDialog.ShowDialog(this) == DialogResult.OK)
					{
						//Modification du compte
						this._isPageChanged = true;
						if (_connexionDialog.SagePortalLoginName != null && _connexionDialog.SagePortalPassword != null)
						{
							this._loginName = _connexionDialog.SagePortalLoginName;
							this._textBoxIdentifier.Text = _connexionDialog.SagePortalLoginName;
							this._password = _connexionDialog.SagePortalPassword;
						}
						else if (UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.ConfirmDeletePassword, true))
						{
							// Suppression de l'utilisateur
							this._loginName = "";
							// Empty strings rather than null keep _loginName non-null, so
							// _writePassword takes the existing-login branch and deletes the
							// stored login.
							this._textBoxIdentifier.Text = "";
							this._password = "";
						}
					}
				}
			}
			else
			{
				//Création d'un compte
				this._connexionDialog = new EaiConnexionDialog(_textBoxIdentifier.Text, _password, null, menuOptimisation, false, false);
				if (this._connexionDialog.ShowDialog(this) == DialogResult.OK)
				{
					//Modification du compte
					this._isPageChanged = true;
					if (_connexionDialog.SagePortalLoginName != null && _connexionDialog.SagePortalPassword != null)
					{
						// _loginName stays null here, so _writePassword treats this as a creation.
						this._textBoxIdentifier.Text = _connexionDialog.SagePortalLoginName;
						this._password = _connexionDialog.SagePortalPassword;
					}
				}
			}
		}

		/// <summary>
		/// Chargement des informations de sécurité
		/// </summary>
		private void _initSecurity()
		{
			// Chargement des informations de login et mot de passe
			_loginSagePortal = _shared.GetAuthorizationPortalLogin();
			// With no stored portal login, the name, password and identifier are all cleared.
			if (_loginSagePortal != null)
				_loginName = _loginSagePortal.Login;
			else
				_loginName = null;

			if (_loginSagePortal != null)
			{
				_textBoxIdentifier.Text = _loginSagePortal.Login;
				// Mot de passe à initialiser éventuellement
				_password = _loginSagePortal.DecryptPassword;
			}
			else
			{
				_password = null;
				_textBoxIdentifier.Text = "";
			}

			_loginSageDirect = _shared.GetLoginByServiceName(EaiShellDesktopBaseStrings.ServiceSecuriteSageDirect);
			// attention, on ne gere pas les mot de passe vides
			_applicationPassword = _loginSageDirect == null ? null : UbiString.NullIfEmpty(_loginSageDirect.DecryptPassword);
			if (_applicationPassword != null)
				this._chkLoginDirect.Checked = true;
			else
			{
				this._chkLoginDirect.Checked = false;
				_btnModPsw.Enabled = false;
			}

			// In this mode the first account is relabelled as the banking account, and a separate
			// declarative account is shown.
			if (EdiHelper.PostAzure)
			{
				_labelLogin.Text = "Compte bancaire :";

				_labelLoginDeclaratif.Visible = true;
				_textBoxIdentifierDeclaratif.Visible = true;
				EaiLogin loginEdi = _shared.GetAuthorizationEdiLogin();
				_textBoxIdentifierDeclaratif.Text = (loginEdi != null) ? loginEdi.Login : string.Empty;
			}
		}

		/// <summary>
		/// Charger les données d'inidialisation
		/// </summary>
		private void _getOption()
		{

			EaiConfigurationInfo connexion = _shared.LoadConnexionConfiguration(); 
		}

		/// <summary>
		/// Sauver la configuration de EdiLogin
		/// </summary>
		private void WriteEdiLogin()
		{
			EaiLogin loginEdi = _shared.GetAuthorizationEdiLogin();
			if (loginEdi != null)
			{
				loginEdi.ModifyEdiLogin(_textBoxIdentifierDeclaratif.Text);
			}
			else
			{
				_shared.CreateEdiLogin(_textBoxIdentifierDeclaratif.Text);
			}
			EaiCacheContainer.MainManager.SharedManager.PostFrontManager().CustomerCode = EdiHelper.CodeClient;
		}

		/// <summary>
		/// Sauver la configuration du password
		/// </summary>
		private void _writePassword()
		{
			// No dialog means the account was not edited in this session, so the portal login is
			// left as stored.
			if (this._connexionDialog != null)
			{
				// option non cochée
				if (this._loginName != null)
				{
					// Modification du login ou création
					if (this._connexionDialog.SagePortalLoginName != null && _connexionDialog.SagePortalPassword != null)
					{
						if (this._connexionDialog.ModifyLogin)
						{
							// modification du login
							EaiLogin login = _shared.GetAuthorizationPortalLogin();
							if (login != null)
								login.ModifyPortalLogin(_connexionDialog.SagePortalLoginName, _connexionDialog.SagePortalPassword, true);
							else
								_shared.CreatePortalLogin(null, _connexionDialog.SagePortalLoginName, _connexionDialog.SagePortalPassword, true);
						}
						else
						{
							this._shared.CreatePortalLogin(
								null,
								_connexionDialog.SagePortalLoginName, _connexionDialog.SagePortalPassword, true);
						}
					}

					// Suppression du login
					if (this._connexionDialog.SagePortalLoginName == null && _connexionDialog.SagePortalPassword == null && String.IsNullOrEmpty(this._loginName))
						this._shared.DeleteLogin(_loginSagePortal);
				}
				// création d'un login
				else if (this._connexionDialog.SagePortalLoginName != null && _connexionDialog.SagePortalPassword != null)
				{
					this._shared.CreatePortalLogin(null,
						_connexionDialog.SagePortalLoginName, _connexionDialog.SagePortalPassword, true);
				}
			}

			if (this._chkLoginDirect.Checked)
			{
				// When the box is ticked but no password is held, nothing is written and any
				// stored entry is kept.
				if (this._applicationPassword != null)
				{
					// Verifier que le mot de passe a changé
					if (_loginSageDirect != null)
					{
						_loginSageDirect.ModifyLogin(
							EaiShellDesktopBaseStrings.ServiceSecuriteSageDirect,
							EaiShellDesktopBaseStrings.ServiceSecuriteSageDirect,
							this._applicationPassword, true);
					}
					else
						_shared.CreateLogin(
							EaiShellDesktopBaseStrings.ServiceSecuriteSageDirect,
							EaiShellDesktopBaseStrings.ServiceSecuriteSageDirect,
							this._applicationPassword, true);
				}
			}
			else
			{
				// suppression du password
				if (this._loginSageDirect != null)
					this._shared.DeleteLogin(_loginSageDirect);
			}
		}

		/// <summary>
		/// Sauver la configuration du mode d'appel de service
		/// </summary>
		private void _writeModeTransfert()
		{
			foreach (GridEXRow row in this._gridModeTransfert.GetRows())
			{
				// Cells 0, 1 and 2 are Service, Distant and Dossier, in the order
				// _loadModeTransfert adds them. Distant holds the negation of the direct flag, so
				// it is negated again here.
				EaiOptionTabConnection._setDataTransfertMode((string)row.Cells[0].Value, (string)row.Cells[2].Value, !(bool)row.Cells[1].Value, true);
			}
		}

		/// <summary>
		/// Sauver la configuration
		/// </summary>
		private void _writeOption()
		{
			EaiConfigurationInfo connexion = _shared.LoadConnexionConfiguration();

			// Sauvegarde de la configuration de connexion
			_shared.SaveConnexionConfiguration(connexion);
		}
		#endregion

		/// <summary>
		/// Modifier la configuration du mode transfert
		/// </summary>
		/// <param name="name">nom du service</param>
		/// <param name="folder">dossier du mode indirect</param>
		/// <param name="direct">mode direct</param>
		/// <param name="permanent">configuration permanente</param>
		private static void _setDataTransfertMode(string name, string folder, bool direct, bool permanent)
		{
			// The display name of the service is the key prefix. For a service named "X" the keys
			// are "X_MT_folder", "X_MT_mode" and "X_MT_permanent". Renaming the display string
			// therefore detaches the saved settings.
			EaiPreferences.Settings.SetStringValue(name + "_MT_folder", folder);
			EaiPreferences.Settings.SetBooleanValue(name + "_MT_mode", direct);
			EaiPreferences.Settings.SetBooleanValue(name + "_MT_permanent", permanent);
		}

		/// <summary>
		/// Charger les fichiers d'initialisation de grid
		/// </summary>
		private void _loadModeTransfert()
		{
			string folder = null;
			bool direct = false;

			ArrayList tableNames = new ArrayList();

			tableNames.Add(EaiShellDesktopBaseStrings.DadsText);
			tableNames.Add(EaiShellDesktopBaseStrings.DucsText);
			tableNames.Add(EaiShellDesktopBaseStrings.TvaText);
			tableNames.Add(EaiShellDesktopBaseStrings.TdfcText);
			// The optional services add rows in a fixed order after the four that are always
			// present. The Ijss capability adds two rows.
			if (ServiceCapabilities.Instance.IsUsabledDue())
				tableNames.Add(EaiShellDesktopBaseStrings.DueText);
			if (ServiceCapabilities.Instance.IsUsabledAed())
				tableNames.Add(EaiShellDesktopBaseStrings.AedText);
			if (ServiceCapabilities.Instance.IsUsabledIjss())
			{
				tableNames.Add(EaiShellDesktopBaseStrings.IjssText);
				tableNames.Add(EaiShellDesktopBaseStrings.IjssInscriptionText);
			}
			if (ServiceCapabilities.Instance.IsUsabledEdiPmt())
				tableNames.Add(EaiShellDesktopBaseStrings.PaiementText);
			if (ServiceCapabilities.Instance.IsEdiRibToIban())
				tableNames.Add(EaiShellDesktopBaseStrings.RibToIbanText);
			tableNames.Add(EaiShellDesktopBaseStrings.EdiRequeteText);
			tableNames.Add(EaiShellDesktopBaseStrings.DsnText);

			this._tableData = new DataTable();
			this._tableData.Locale = CultureInfo.CurrentCulture;
			// Service name
			DataColumn dtcData = new DataColumn("Service", typeof(string));
			this._tableData.Columns.Add(dtcData);
			// Direct 
			dtcData = new DataColumn("Distant", typeof(bool));
			this._tableData.Columns.Add(dtcData);
			// Dossier
			dtcData = new DataColumn("Dossier", typeof(string));
			this._tableData.Columns.Add(dtcData);

			// Remplissage des services
			foreach (string tableName in tableNames)
			{
				folder = EaiPreferences.GetDeclarationIndirectFolder(tableName);
				direct = EaiPreferences.GetDeclarationTypeDirect(tableName);
				DataRow dtrNew = this._tableData.NewRow();
				dtrNew[0] = tableName;
				// The grid shows whether a service goes through another workstation, which is the
				// inverse of the stored direct flag.
				dtrNew[1] = (!direct);
				dtrNew[2] = folder;
				this._tableData.Rows.Add(dtrNew);
			}

			this._gridModeTransfert.SetDataBinding(this._tableData, null);
		}

		/// <summary>
		/// Modifier le dossier pour le mode indirect
		/// </summary>
		private void _btnModifDirect_Click(object sender, System.EventArgs e)
		{
			this._editFolder();
		}

		/// <summary>
		/// Modification du dossier
		/// </summary>
		private void _editFolder()
		{
			GridEXRow row = this._gridModeTransfert.GetRow();
			// With no row selected, nothing happens.
			if (row == null)
				return;

			string name = row.Cells["Service"].Value.ToString();
			string folder = null;
			folder = EaiPreferences.GetDeclarationIndirectFolder(name);
			TransmissionMode dlg = new TransmissionMode(EaiPreferences.GetDeclarationTypeDirect(name), folder);
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// The choice is written to the preferences at once, not in SavePage. ResetPage
				// reloads from those same preferences, so it does not undo this edit.
				EaiOptionTabConnection._setDataTransfertMode(name, dlg.Folder, dlg.Direct, true);
				row.Cells["Dossier"].Value = dlg.Folder;
				row.Cells["Distant"].Value = !dlg.Direct;
				this._isPageChanged = true;
			}
		}

		/// <summary>
		/// Tester la connection aux serveurs SAGE DIRECT
		/// </summary>
		private void _buttonConnectionTest_Click(object sender, System.EventArgs e)
		{
			//Test sans identifiants
			if (_textBoxIdentifier.Text == null || _textBoxIdentifier.Text == "")
			{
				UbiAlert.Information(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.LoginAndPasswordMandatory);
				return;
			}

			this._threadLogin = this._textBoxIdentifier.Text;

			//Création du login temporaire
			IEaiSharedManager shared = EaiCacheContainer.MainManager.SharedManager;
			EaiConfigurationInfo cfg1 = shared.LoadConnexionConfiguration();
			// The temporary login built from the identifier and password is deleted after the
			// test, whether or not it succeeded.
			this._tmpLoginThread = shared.CreateTmpPortalLogin(this._threadLogin, this._password, false);

			bool passwordRefused = false;
			EaiShellDesktopService.TestConnection(this, cfg1, this._tmpLoginThread, ref passwordRefused);
			//Si le portail refuse le mot de passe, on supprime l'identifiant et le mot de passe
			if (passwordRefused)
			{
				// A refused password (a SOAP fault from the portal) removes the stored portal login
				// and clears the identifier. The dialog is also dropped, so a later save writes
				// nothing for the account.
				EaiLogin loginItem = shared.GetLoginByServiceName(ServiceCapabilities.Instance.AuthorizationPortalName);
				if (loginItem != null)
					shared.DeleteLogin(loginItem);

				//Reinitialiser les zones de login password
				_textBoxIdentifier.Text = "";

				//Retirer les informations liees au dialogue
				if (this._connexionDialog != null)
				{
					this._connexionDialog.Dispose();
					this._connexionDialog = null;
				}
			}

			//Supprimer l'identifiant temoporaire
			shared.DeleteLogin(this._tmpLoginThread);
			this._tmpLoginThread = null;
		}

		private void workThread()
		{
		}

		/// <summary>
		/// Changement de page d'option
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argument</param>
		private void _checkBoxIndirectMode_CheckedChanged(object sender, System.EventArgs e)
		{
			this._isPageChanged = true;
		}

		/// <summary>
		/// Changement de l'etat d'une cellule
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argument</param>
		private void _gridModeTransfert_UpdatingCell(object sender, Janus.Windows.GridEX.UpdatingCellEventArgs e)
		{
		}

		/// <summary>
		/// Click sur un bouton d'action interne à la grille, statuant sur l'aspect direct ou indirect
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argument</param>
		private void _gridModeTransfert_ColumnButtonClick(object sender, ColumnActionEventArgs e)
		{
			this._editFolder();
		}

		/// <summary>
		/// Mise à jour d'une cellule
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argument</param>
		private void _gridModeTransfert_CellUpdated(object sender, Janus.Windows.GridEX.ColumnActionEventArgs e)
		{
			this._isPageChanged = true;
		}

		private void EaiOptionTabConnection_Load(object sender, System.EventArgs e)
		{

		}

		#region Event Methods
		/// <summary>
		/// Cick sur le bouton de modification du dossier
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argument</param>
		private void _btnDefinir_Click(object sender, System.EventArgs e)
		{
			this._editFolder();
		}
		#endregion

		/// <summary>
		/// Reinitialiser la page
		/// </summary>
		public void ReInitPage()
		{
			foreach (GridEXRow row in this._gridModeTransfert.GetRows())
			{
				// Every service is reset to direct mode with an empty folder. The change is
				// written immediately, and the grid is then reloaded from it.
				EaiOptionTabConnection._setDataTransfertMode((string)row.Cells[0].Value, "", true, true);
			}
			this._getOption();

			// Mode indirect pour le transfert de données
			this._loadModeTransfert();
		}

		/// <summary>
		/// Gestion de la connexion au logiciel
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argument</param>
		private void _btnModPsw_Click(object sender, EventArgs e)
		{
			var dlg = new EaiSecurityDlg(this._applicationPassword);
			dlg.StartPosition = FormStartPosition.CenterParent;
			if (dlg.ShowDialog() == DialogResult.OK)
			{
				// An empty password from the dialog counts as removing protection, and the box is
				// unticked to match.
				this._applicationPassword = UbiString.NullIfEmpty(dlg.SageDirectPwd);
				if (this._applicationPassword == null)
				{
					this._lockChkDirect = false;
					this._chkLoginDirect.Checked = false;
					this._lockChkDirect = true;
				}
				this._isPageChanged = true;
			}
			else // test if password exists
			{
				// On cancel, a password that already existed is kept. If none existed, the box is
				// unticked, so it is not left ticked with no password behind it.
				if (String.IsNullOrEmpty(this._applicationPassword))
				{
					this._applicationPassword = UbiString.NullIfEmpty(dlg.SageDirectPwd);
					if (this._applicationPassword == null)
					{
						this._lockChkDirect = false;
						this._chkLoginDirect.Checked = false;
						this._lockChkDirect = true;
					}
				}
			}
		}

		/// <summary>
		/// Protéger Sage Direct par mot de passe
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argument</param>
		private void _chkLoginDirect_CheckStateChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// While this stays true, a user unticking the box is ticked back at once. Code that must
		/// untick it sets this to false, clears the box, then sets it back to true.
		/// </summary>
		private bool _lockChkDirect = true;
		private void _chkLoginDirect_CheckedChanged(object sender, EventArgs e)
		{
			if (this._chkLoginDirect.Checked)
			{
				this._btnModPsw.Enabled = true;
				// Ticking the box opens the password dialog straight away, so a tick normally
				// comes with a password.
				this._btnModPsw.PerformClick();
			}
			else
			{
				if (this._lockChkDirect)
					this._chkLoginDirect.Checked = true;
				else
					this._btnModPsw.Enabled = false;
			}
		}

		private void button1_Click(object sender, EventArgs e)
		{
			if (UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopStrings.CheminConfigConfirmation(ServiceCapabilities.Instance.FullApplicationName), false))
			{
				try
				{
					// File.Delete does not fail when the file is already absent, so the error is
					// shown only for other failures, such as a missing folder or a locked file. The
					// name is the one the settings store writes (settings.xml).
					File.Delete(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) +
					   "\\Sage\\generic Application\\settings.xml");
				}
				catch (Exception ex)
				{
					UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName,
						EaiShellDesktopBaseStrings.ErrorReinitConfiguration);
					UbiLog.Debug(ex);
				}
			}
		}

		/// <summary>
		/// Manage textbox input
		/// </summary>
		/// <param name="sender">emetteur</param>
		/// <param name="e">argument</param>
		private void textBoxIdentifierDeclaratifKeyPress(object sender, KeyPressEventArgs e)
		{
			// Only digits and control keys such as Backspace are accepted into the declarative
			// account.
			if (!char.IsControl(e.KeyChar)
				&& !char.IsDigit(e.KeyChar))
			{
				e.Handled = true;
				return;
			}
		}
	}
}
