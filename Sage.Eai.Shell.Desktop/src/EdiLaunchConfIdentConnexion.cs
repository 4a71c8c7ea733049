/*
 * Runs one wizard page where the user enters, checks and keeps the login and password for a remote
 * authorization portal, whose name is passed in. PageEnter chooses a layout from the stored
 * credentials: a read-only view when both are known, or an entry form with a confirmation box when
 * either is missing. IsValid and the test button check the fields and try a connection with a
 * temporary login that is deleted afterwards. PageLeave runs one more test when the pair has not
 * yet been tested, then copies the fields back into _login and _pwd. The flag _loginPwdDejaTeste
 * is shared by all of these paths and cleared whenever either box's text changes.
 */
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using Ubiquis.Desktop.Forms;
using Ubiquis.Desktop.Wizard;
using Ubiquis.Kernel.Core;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Wizard page that the host finds under PageName and leaves towards NextPageName; it reports
    /// its results through Login, Pwd, Permanent and AccessCGU.
    /// </summary>
    public class EdiLaunchConfIdentConnexion : UserControl, IUbiNamedWizardPage
    {
        /// <summary>
        /// Used as the title of login warnings and message boxes, and returned unchanged by
        /// AuthorizationPortalName.
        /// </summary>
        private readonly string _authorizationPortalName;

        #region Attributes

        /// <summary>
        /// Stored credentials; PageEnter reads them to choose the layout, and PageLeave overwrites
        /// them with the text box contents.
        /// </summary>
        private string _login;
        private string _pwd;
        /// <summary>
        /// Initial "keep password" choice; IsValid replaces it with the check box state, except on
        /// the forgotten-password path.
        /// </summary>
        private bool _permanent;
        /// <summary>
        /// Set to true only after a successful connection test; PageLeave resets it before its own
        /// test.
        /// </summary>
        private bool _accessCGU;

        /// <summary>
        /// Temporary portal login built for each connection test and deleted again once that test
        /// ends.
        /// </summary>
        private EaiLogin _tmpLogin;

        /// <summary>
        /// Indique si la page est remplie
        /// </summary>
        private bool _pageRenseigne;

        /// <summary>
        /// Indique que la login/pwd ont déjà été testés
        /// </summary>
        private bool _loginPwdDejaTeste;

        #endregion

        #region Controls

        private IContainer components;
        private Panel _panelTitle;
        private Label label1;
        private Label _labelTitle;
        private CheckBox _checkBoxForgetPassWord;
        private Label label2;
        private Button _buttonEditLogin;
        private CheckBox _checkBoxKeepPassword;
        private TextBox _textBoxSagePortalLogin;
        private TextBox _textBoxSagePortalConfirmPwd;
        private TextBox _textBoxSagePortalPassword;
        private Label _labelSagePortalLogin;
        private Label _labelConfirmPwd;
        private Label _labelPassword;
        private GroupBox _groupBoxAuthorizationPortal;
        private Button _buttonConnectionTest;
        private PictureBox pictureBox1;
        private Label label3;
        private GroupBox _groupBox2;
        private Label label4;
        private GroupBox groupBox1;
        private Button _buttonNetworkSettings;

        #endregion


        #region Constructeur

        /// <summary>
        /// _login and _pwd are assigned before InitializeComponent, and isFirst becomes the initial
        /// "already tested" flag.
        /// </summary>
        public EdiLaunchConfIdentConnexion(string authorizationPortalName, string login, string pwd, bool isPermanent, bool isFirst)
        {
            _authorizationPortalName = authorizationPortalName;
            _login = login;
            _pwd = pwd;

            InitializeComponent();

            _permanent = isPermanent;

            // Each of these label texts holds a {0} placeholder that is filled with the company
            // name from ServiceCapabilities.
            label1.Text = string.Format(CultureInfo.CurrentCulture, label1.Text, ServiceCapabilities.Instance.CompanyName);
            label2.Text = string.Format(CultureInfo.CurrentCulture, label2.Text, ServiceCapabilities.Instance.CompanyName);
            label3.Text = string.Format(CultureInfo.CurrentCulture, label3.Text, ServiceCapabilities.Instance.CompanyName);

            _loginPwdDejaTeste = isFirst;
        }

        #endregion

        /// <summary>
        /// True only after the last IsValid call accepted the page.
        /// </summary>
        public bool PageRenseigne
        {
            get
            {
                return _pageRenseigne;
            }
        }


        #region IUbiNamedWizardPage Members

        /// <summary>
        /// Nom de la page
        /// </summary>
        public string PageName
        {
            get
            {
                return "EdiLaunchConfIdentConnexion";
            }
        }

        /// <summary>
        /// Nom de la page suivante
        /// </summary>
        public string NextPageName
        {
            get
            {
                return "EdiLaunchConfAdresseEMail";
            }
        }

        /// <summary>
        /// Validation la page - 
        /// </summary>
        public bool IsValid()
        {
            // The forgotten-password path accepts the page whether the dialog was confirmed or
            // cancelled, and leaves _permanent unchanged; a request that fails shows its error, as
            // the account dialog does, and the page stays.
            if (_checkBoxForgetPassWord.Checked)
            {
                // perte du mot de passe
                // affichage de la boite de dialogue demandé le nouveau mot de passe
                EaiPortalAccessRight dialog = new EaiPortalAccessRight(_textBoxSagePortalLogin.Text);
                // ShowDialog must return OK before RecoverPassword is called, so a cancelled
                // dialog leaves requested false and the page is still accepted.
                bool requested = false;
                try
                {
                    requested = dialog.ShowDialog() == DialogResult.OK
                        && EaiCacheContainer.MainManager.SharedManager.RecoverPassword(dialog.Code, null, dialog.EMail);
                }
                catch (Exception ex)
                {
                    UbiAlert.Error(ex.Message);
                    _pageRenseigne = false;
                    return false;
                }
                if (requested)
                {
                    // message indiquant la demande de mot de passe
                    UbiAlert.Ok(EaiShellDesktopBaseStrings.InfoRequestCustomerPasswordTitle, EaiShellDesktopBaseStrings.InfoRequestCustomerPassword);
                    // met à jour l'identifiant de facon à ce qu'il ne soit plus vide
                    _textBoxSagePortalLogin.Text = dialog.Code;
                    _checkBoxForgetPassWord.Checked = false;
                    _checkBoxForgetPassWord.Enabled = false;
                    _checkBoxKeepPassword.Enabled = true;
                    _checkBoxKeepPassword.Checked = true;
                    _textBoxSagePortalConfirmPwd.Enabled = true;
                    _textBoxSagePortalPassword.Enabled = true;
                }
                // The field updates above run only when the request succeeded; in both cases the
                // method returns before _permanent is read.
                _pageRenseigne = true;
                return true;
            }
            else
            {
                // test du mot de passe
                bool errorCheckPassword = false;
                // When the password box is visible, this check also performs a live connection
                // test, so each Next click on this path contacts the portal.
                if (!_checkCorrectInfoPassword(ref errorCheckPassword))
                {
                    _pageRenseigne = false;
                    return false;
                }
            }
            // The "keep password" choice is taken only once the credentials have passed the check.
            _permanent = _checkBoxKeepPassword.Checked;
            _pageRenseigne = true;
            return true;
        }

        /// <summary>
        /// Indique que la page autorise la terminaison des saisies
        /// </summary>
        public bool AllowsFinish()
        {
            return false;
        }

        /// <summary>
        /// Indique que la page autorise le retour sur la page précédente
        /// </summary>
        public bool AllowsPrevious()
        {
            return true;
        }

        /// <summary>
        /// Indique que la page autorise l'annulation
        /// </summary>
        public bool AllowsCancel()
        {
            return true;
        }

        /// <summary>
        /// Page affichée
        /// </summary>
        /// <param name="forwardDirection"></param>
        public void PageEnter(bool forwardDirection)
        {
            // The layout is rebuilt on every entry, in either direction, from _login and _pwd
            // alone.
            _labelTitle.Text = @"Identification ";
            // Both values must be non-empty for the read-only layout; if either is missing, the
            // entry form is shown instead.
            if (!string.IsNullOrEmpty(_login) && !string.IsNullOrEmpty(_pwd))
            {
                // Setting the text boxes below fires TextChanged, which clears the tested flag, so
                // its value is saved here and restored afterwards.
                bool loginPwdDejaTeste = _loginPwdDejaTeste;
                // nominal
                _textBoxSagePortalLogin.ReadOnly = true;

                _labelConfirmPwd.Visible = false;
                _labelPassword.Visible = true;
                _textBoxSagePortalConfirmPwd.Visible = false;
                _textBoxSagePortalPassword.Visible = true;

                _textBoxSagePortalPassword.Enabled = false;

                // These assignments also fire EnableButtonConnectionText, which checks the keep
                // box because both fields are now filled.
                _textBoxSagePortalPassword.Text = _pwd;
                _textBoxSagePortalLogin.Text = _login;
                _textBoxSagePortalLogin.Enabled = false;

                _buttonConnectionTest.Enabled = true;

                _checkBoxForgetPassWord.Visible = false;
                // Runs after the text assignments so that the stored choice overrides the check
                // made by the TextChanged handler.
                _checkBoxKeepPassword.Checked = _permanent;
                _loginPwdDejaTeste = loginPwdDejaTeste;
            }
            else
            {
                // Premier chargement
                _buttonEditLogin.Visible = false;

                _labelConfirmPwd.Visible = true;
                _buttonEditLogin.Enabled = false;

                _labelPassword.Visible = true;

                _textBoxSagePortalLogin.ReadOnly = false;
                _textBoxSagePortalConfirmPwd.Visible = true;
                _textBoxSagePortalPassword.Visible = true;

                _checkBoxKeepPassword.Checked = false;
                _checkBoxForgetPassWord.Visible = false;
                _buttonConnectionTest.Enabled = false;
            }

            // Focus goes to the login box in both layouts, even though it is disabled in the
            // read-only one.
            _textBoxSagePortalLogin.Focus();
        }

        /// <summary>
        /// Page quittée
        /// </summary>
        /// <param name="forwardDirection"></param>
        public void PageLeave(bool forwardDirection)
        {
            // Cleared on every leave, so after moving forward AccessCGU is true only if this
            // call's test dialog succeeded.
            _accessCGU = false;
            if (forwardDirection)
            {
                // A test runs only when moving forward, both fields are filled and the pair has
                // not already been tested in the current state.
                if (
                    _textBoxSagePortalLogin.Text != null
                    && _textBoxSagePortalPassword.Text != null
                    && _textBoxSagePortalLogin.Text.Length > 0 && _textBoxSagePortalPassword.Text.Length > 0
                    && !_loginPwdDejaTeste
                )
                {
                    var dialog = new TestConnextionWaitDlg();
                    // The wait dialog receives the raw text box values; any result other than OK
                    // counts as a failure.
                    if (dialog.ShowDialog(_textBoxSagePortalLogin.Text, _textBoxSagePortalPassword.Text) != DialogResult.OK)
                    {
                        // Clearing the password fires TextChanged, which leaves the flag false and
                        // unchecks the keep box.
                        _textBoxSagePortalPassword.Text = "";
                        _textBoxSagePortalConfirmPwd.Text = "";
                    }
                    else
                    {
                        _loginPwdDejaTeste = true;
                        _accessCGU = true;
                    }
                }
                // The field values are copied even after a failed test; an emptied password then
                // sends the next PageEnter to the first-load layout.
                _login = _textBoxSagePortalLogin.Text;
                _pwd = _textBoxSagePortalPassword.Text;
            }
        }
        #endregion

        private void _buttonEditLogin_Click(object sender, EventArgs e)
        {
            // _updatePassword(true) shows the password dialog with the current password; only OK
            // switches the page into editing mode.
            if (_updatePassword(true) == DialogResult.OK)
            {
                _textBoxSagePortalLogin.ReadOnly = false;
                _textBoxSagePortalLogin.Enabled = true;
                _textBoxSagePortalPassword.Enabled = true;
                // Both password boxes are emptied, so the user must type and confirm a new
                // password before the next check.
                _textBoxSagePortalPassword.Text = "";
                _labelConfirmPwd.Visible = true;
                _textBoxSagePortalConfirmPwd.Visible = true;
                _textBoxSagePortalConfirmPwd.Text = "";
                _buttonEditLogin.Enabled = true;
                _buttonEditLogin.Visible = true;
            }
        }
        private void _buttonConnectionTest_Click(object sender, EventArgs e)
        {
            bool errorCheckPassword = false;
            // This check already tests the connection when the password box is visible; on failure
            // the login box is cleared.
            if (!_checkCorrectInfoPassword(ref errorCheckPassword))
            {
                _textBoxSagePortalLogin.Text = "";
                return;
            }
            // Pas de test de connexion lorsque aucun login et password sont saisis
            if (_textBoxSagePortalLogin.Text.Length == 0)
            {
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.LoginErrorMessage);
                _loginPwdDejaTeste = false;
                return;
            }

            // A second test through EaiShellDesktopService, which reports its own result using
            // this control as owner; the tested flag is then set to true.
            var manager = EaiCacheContainer.MainManager.SharedManager;
            EaiConfigurationInfo serverConfiguration = manager.LoadConnexionConfiguration();
            _tmpLogin = manager.CreateTmpPortalLogin(_textBoxSagePortalLogin.Text, _textBoxSagePortalPassword.Text, false);
            bool passwordUpdateStatus = false;

            EaiShellDesktopService.TestConnection(this, serverConfiguration, _tmpLogin, ref passwordUpdateStatus);
            // The temporary login is removed right after the test.
            manager.DeleteLogin(_tmpLogin);
            _loginPwdDejaTeste = true;
        }

        /// <summary>
        /// Returns false and shows a warning on the first failed rule. When the password box is
        /// visible it also runs a connection test and sets errorCheckPassword if the portal returns
        /// a SOAP fault; when the box is hidden, it only checks that login and password are filled
        /// in pairs.
        /// </summary>
        private bool _checkCorrectInfoPassword(ref bool errorCheckPassword)
        {
            bool passwordCorrect = true;
            errorCheckPassword = false;
            if (_textBoxSagePortalPassword.Visible)
            {
                // An empty trim array makes TrimEnd remove trailing white space, so "x " and "x"
                // then compare equal.
                _textBoxSagePortalPassword.Text = _textBoxSagePortalPassword.Text.TrimEnd(new char[] { });
                _textBoxSagePortalConfirmPwd.Text = _textBoxSagePortalConfirmPwd.Text.TrimEnd(new char[] { });

                // A password without a login is rejected before any connection is attempted.
                if (_textBoxSagePortalPassword.Text.Length > 0 && _textBoxSagePortalLogin.Text.Length == 0)
                {
                    UbiAlert.Warning(EaiShellDesktopStrings.AuthorizationLoginErrorTitle(_authorizationPortalName), EaiShellDesktopBaseStrings.LoginErrorMessage);
                    return false;
                }
                var manager = EaiCacheContainer.MainManager.SharedManager;
                // The confirmation box is visible only in the entry layout, so the matching rules
                // below apply only there.
                if (_textBoxSagePortalConfirmPwd.Visible)
                {
                    string pwd = _textBoxSagePortalPassword.Text;

                    // With both fields empty, the warning is shown and the method still returns
                    // true, with no connection test.
                    if (_textBoxSagePortalLogin.Text.Length == 0 && pwd.Length == 0)
                    {
                        MessageBox.Show(
                            EaiShellDesktopBaseStrings.LoginAndPasswordMandatoryBis, _authorizationPortalName, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, 0);
                        return true;
                    }
                    // A login with no password in either box is rejected; if only one box is
                    // filled, the comparison below fails instead.
                    if (_textBoxSagePortalLogin.Text.Length > 0 && _textBoxSagePortalPassword.Text.Length == 0 && _textBoxSagePortalConfirmPwd.Text.Length == 0)
                    {
                        UbiAlert.Warning(
                            EaiShellDesktopBaseStrings.PasswordErrorTitle,
                            EaiShellDesktopBaseStrings.PasswordError);
                        return false;

                    }
                    // Exact string comparison after the trailing spaces were trimmed, e.g. "abc"
                    // against "abd" shows the "must be equal" warning.
                    if (!_textBoxSagePortalConfirmPwd.Text.Equals(pwd))
                    {
                        UbiAlert.Warning(EaiShellDesktopBaseStrings.PasswordErrorTitle, EaiShellDesktopBaseStrings.PasswordsMustBeEquals);
                        return false;
                    }
                }

                // Built from the current field values; the finally block deletes it whether the
                // test succeeds or throws.
                EaiConfigurationInfo serverConfiguration = manager.LoadConnexionConfiguration();
                _tmpLogin = manager.CreateTmpPortalLogin(_textBoxSagePortalLogin.Text, _textBoxSagePortalPassword.Text, false);

                try
                {
                    manager.TestConnectionSagePortal(serverConfiguration, _tmpLogin);
                    _accessCGU = true;
                }
                catch (Exception ex)
                {
                    // A failed test shows and enables the Edit button, so the user can enter a new
                    // password.
                    _buttonEditLogin.Visible = true;
                    _buttonEditLogin.Enabled = true;

                    UbiLog.Exception(ex);
                    string strExceptionMessage = ex.Message;
                    strExceptionMessage = EaiShellDesktopBaseStrings.ConnectionTestEdiPortalFailed;
                    // The message depends on the exception type: WebException gives the network
                    // text, SoapException the service text plus the wrong-credentials line, and
                    // anything else the generic failure text.
                    if (ex is System.Net.WebException)
                    {
                        strExceptionMessage = EaiShellDesktopBaseStrings.ConnectionTestSystemNetWebException;
                    }
                    else if (ex is SoapException)
                    {
                        strExceptionMessage = EaiShellDesktopBaseStrings.ConnectionTestSoapException;
                        strExceptionMessage = strExceptionMessage + "\n" + EaiShellDesktopBaseStrings.ErrorLoginPwdText;
                        errorCheckPassword = true;
                    }
                    strExceptionMessage += "\n";

                    MessageBox.Show(
                        this, EaiShellDesktopBaseStrings.TestConnectionFailure + " \n" + strExceptionMessage, EaiShellDesktopBaseStrings.TestConnectionTitle,
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, 0);
                    // A failed test always clears the tested flag, so PageLeave will try again
                    // when the page is left going forward.
                    _loginPwdDejaTeste = false;
                    return false;
                }
                finally
                {
                    manager.DeleteLogin(_tmpLogin);
                }
            }
            else
            {
                // Password box hidden: no connection is made, only the rule that login and
                // password are filled together.
                if (_textBoxSagePortalPassword.Text.Length > 0 && _textBoxSagePortalLogin.Text.Length == 0)
                {
                    UbiAlert.Warning(EaiShellDesktopStrings.AuthorizationLoginErrorTitle(_authorizationPortalName), EaiShellDesktopBaseStrings.LoginErrorMessage);
                    _loginPwdDejaTeste = false;
                    return false;
                }
                if (_textBoxSagePortalPassword.Text.Length == 0 && _textBoxSagePortalLogin.Text.Length > 0)
                {
                    UbiAlert.Warning(EaiShellDesktopBaseStrings.PasswordErrorTitle, EaiShellDesktopBaseStrings.PasswordError);
                    _loginPwdDejaTeste = false;
                    return false;
                }
            }
            return passwordCorrect;
        }

        /// <summary>
        /// Permet d'afficher la boite de dialogue permettant de saisir le mot de passe 
        /// </summary>
        /// <param name="justCheckPassword"></param>
        private DialogResult _updatePassword(bool justCheckPassword)
        {
            // The dialog starts with the current password; on OK the new password replaces the
            // text box value and the pair is marked as untested.
            EaiPasswordDialog dialog = new EaiPasswordDialog(_textBoxSagePortalPassword.Text, justCheckPassword);
            DialogResult res = dialog.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                _loginPwdDejaTeste = false;
                _textBoxSagePortalPassword.Text = dialog.Password;
            }
            return res;
        }
        /// <summary>
        /// Nom du portail d'autorisation
        /// </summary>
        public string AuthorizationPortalName
        {
            get
            {
                return _authorizationPortalName;
            }
        }
        /// <summary>
        /// Login pour se connecter au portail d'autorisation
        /// </summary>
        public string Login
        {
            get
            {
                // Login and Pwd read the live text boxes, not the _login and _pwd fields that
                // PageLeave updates.
                return _textBoxSagePortalLogin.Text;
            }
        }
        /// <summary>
        /// Mot de passe pour se connecter au portail d'autorisation
        /// </summary>
        public string Pwd
        {
            get
            {
                return _textBoxSagePortalPassword.Text;
            }
        }
        /// <summary>
        /// Garde
        /// </summary>
        public bool Permanent
        {
            // Holds the last value accepted by IsValid, or the constructor value if IsValid never
            // reached that point.
            get
            {
                return _permanent;
            }
        }

        private void _textBoxSageConnectionTest_TextChanged(object sender, EventArgs e)
        {
            // Any edit to the login or the password makes the earlier test result stale.
            _loginPwdDejaTeste = false;
            EnableButtonConnectionText();
        }

        private void EnableButtonConnectionText()
        {
            // The keep box follows the fields: it is checked when both are filled and unchecked
            // otherwise, which overwrites the user's last choice on every edit.
            if (_textBoxSagePortalLogin.Text.Length > 0 && _textBoxSagePortalPassword.TextLength > 0)
            {
                _buttonConnectionTest.Enabled = true;
                _checkBoxKeepPassword.Checked = true;
            }
            else
            {
                _buttonConnectionTest.Enabled = false;
                _checkBoxKeepPassword.Checked = false;
            }
        }

        /// <summary>
        /// True after a successful portal test in _checkCorrectInfoPassword, or after a successful
        /// wait dialog in PageLeave.
        /// </summary>
        public bool AccessCGU
        {
            get
            {
                return _accessCGU;
            }
        }

        private void _buttonNetworkSettings_Click(object sender, EventArgs e)
        {
            // Opens the proxy settings dialog; its result is ignored and this page keeps no state
            // from it.
            EaiOptionProxySettingsDialog dialog = new EaiOptionProxySettingsDialog();
            dialog.ShowDialog(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Designer layout: the keep box starts checked, each text box accepts at most 80
        /// characters, and only the login and password boxes, not the confirmation box, are wired
        /// to the TextChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(EdiLaunchConfIdentConnexion));
            this._panelTitle = new Panel();
            this.label1 = new Label();
            this._labelTitle = new Label();
            this._checkBoxForgetPassWord = new CheckBox();
            this.label2 = new Label();
            this._buttonEditLogin = new Button();
            this._checkBoxKeepPassword = new CheckBox();
            this._textBoxSagePortalLogin = new TextBox();
            this._textBoxSagePortalConfirmPwd = new TextBox();
            this._textBoxSagePortalPassword = new TextBox();
            this._labelSagePortalLogin = new Label();
            this._labelConfirmPwd = new Label();
            this._labelPassword = new Label();
            this._groupBoxAuthorizationPortal = new GroupBox();
            this._buttonConnectionTest = new Button();
            this.pictureBox1 = new PictureBox();
            this.label3 = new Label();
            this._groupBox2 = new GroupBox();
            this.label4 = new Label();
            this.groupBox1 = new GroupBox();
            this._buttonNetworkSettings = new Button();
            this._panelTitle.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this._groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panelTitle
            // 
            this._panelTitle.BackColor = Color.White;
            this._panelTitle.BorderStyle = BorderStyle.FixedSingle;
            this._panelTitle.Controls.Add(this.label1);
            this._panelTitle.Controls.Add(this._labelTitle);
            this._panelTitle.Location = new Point(0, 0);
            this._panelTitle.Name = "_panelTitle";
            this._panelTitle.Size = new Size(552, 70);
            this._panelTitle.TabIndex = 11;
            // 
            // label1
            // 
            this.label1.Location = new Point(15, 28);
            this.label1.Name = "label1";
            this.label1.Size = new Size(452, 34);
            this.label1.TabIndex = 1;
            this.label1.Text = "Renseignez vos identifiant et mot de passe pour accéder aux téléservices {0} puis testez la connexion qui sera utilisée pour vos prochaines télétransmissions.";
            // 
            // _labelTitle
            // 
            this._labelTitle.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._labelTitle.Location = new Point(6, 6);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new Size(200, 23);
            this._labelTitle.TabIndex = 0;
            this._labelTitle.Text = "Identification de connexion";
            // 
            // _checkBoxForgetPassWord
            // 
            this._checkBoxForgetPassWord.Location = new Point(31, 237);
            this._checkBoxForgetPassWord.Name = "_checkBoxForgetPassWord";
            this._checkBoxForgetPassWord.Size = new Size(200, 16);
            this._checkBoxForgetPassWord.TabIndex = 13;
            this._checkBoxForgetPassWord.Text = "J'ai oublié mon mot de passe";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(9, 80);
            this.label2.Name = "label2";
            this.label2.Size = new Size(131, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Identification au Portail {0}";
            // 
            // _buttonEditLogin
            // 
            this._buttonEditLogin.Location = new Point(406, 100);
            this._buttonEditLogin.Name = "_buttonEditLogin";
            this._buttonEditLogin.Size = new Size(136, 23);
            this._buttonEditLogin.TabIndex = 4;
            this._buttonEditLogin.Text = "&Modifier ...";
            this._buttonEditLogin.Click += new EventHandler(this._buttonEditLogin_Click);
            // 
            // _checkBoxKeepPassword
            // 
            this._checkBoxKeepPassword.Checked = true;
            this._checkBoxKeepPassword.CheckState = CheckState.Checked;
            this._checkBoxKeepPassword.Location = new Point(33, 259);
            this._checkBoxKeepPassword.Name = "_checkBoxKeepPassword";
            this._checkBoxKeepPassword.Size = new Size(327, 24);
            this._checkBoxKeepPassword.TabIndex = 14;
            this._checkBoxKeepPassword.Text = "Se rappeler de mon mot de passe pour les prochaines sessions";
            // 
            // _textBoxSagePortalLogin
            // 
            this._textBoxSagePortalLogin.Location = new Point(124, 102);
            this._textBoxSagePortalLogin.MaxLength = 80;
            this._textBoxSagePortalLogin.Name = "_textBoxSagePortalLogin";
            this._textBoxSagePortalLogin.Size = new Size(275, 20);
            this._textBoxSagePortalLogin.TabIndex = 3;
            this._textBoxSagePortalLogin.TextChanged += new EventHandler(this._textBoxSageConnectionTest_TextChanged);
            // 
            // _textBoxSagePortalConfirmPwd
            // 
            this._textBoxSagePortalConfirmPwd.Location = new Point(124, 166);
            this._textBoxSagePortalConfirmPwd.MaxLength = 80;
            this._textBoxSagePortalConfirmPwd.Name = "_textBoxSagePortalConfirmPwd";
            this._textBoxSagePortalConfirmPwd.PasswordChar = '*';
            this._textBoxSagePortalConfirmPwd.Size = new Size(275, 20);
            this._textBoxSagePortalConfirmPwd.TabIndex = 6;
            // 
            // _textBoxSagePortalPassword
            // 
            this._textBoxSagePortalPassword.Location = new Point(124, 134);
            this._textBoxSagePortalPassword.MaxLength = 80;
            this._textBoxSagePortalPassword.Name = "_textBoxSagePortalPassword";
            this._textBoxSagePortalPassword.PasswordChar = '*';
            this._textBoxSagePortalPassword.Size = new Size(275, 20);
            this._textBoxSagePortalPassword.TabIndex = 5;
            this._textBoxSagePortalPassword.TextChanged += new EventHandler(this._textBoxSageConnectionTest_TextChanged);
            // 
            // _labelSagePortalLogin
            // 
            this._labelSagePortalLogin.Location = new Point(28, 102);
            this._labelSagePortalLogin.Name = "_labelSagePortalLogin";
            this._labelSagePortalLogin.Size = new Size(88, 16);
            this._labelSagePortalLogin.TabIndex = 2;
            this._labelSagePortalLogin.Text = "Identifiant :";
            this._labelSagePortalLogin.TextAlign = ContentAlignment.BottomLeft;
            // 
            // _labelConfirmPwd
            // 
            this._labelConfirmPwd.Location = new Point(28, 166);
            this._labelConfirmPwd.Name = "_labelConfirmPwd";
            this._labelConfirmPwd.Size = new Size(88, 16);
            this._labelConfirmPwd.TabIndex = 8;
            this._labelConfirmPwd.Text = "Confirmation :";
            this._labelConfirmPwd.TextAlign = ContentAlignment.BottomLeft;
            // 
            // _labelPassword
            // 
            this._labelPassword.Location = new Point(30, 134);
            this._labelPassword.Name = "_labelPassword";
            this._labelPassword.Size = new Size(88, 16);
            this._labelPassword.TabIndex = 5;
            this._labelPassword.Text = "Mot de passe :";
            this._labelPassword.TextAlign = ContentAlignment.BottomLeft;
            // 
            // _groupBoxAuthorizationPortal
            // 
            this._groupBoxAuthorizationPortal.Location = new Point(146, 87);
            this._groupBoxAuthorizationPortal.Name = "_groupBoxAuthorizationPortal";
            this._groupBoxAuthorizationPortal.Size = new Size(392, 2);
            this._groupBoxAuthorizationPortal.TabIndex = 47;
            this._groupBoxAuthorizationPortal.TabStop = false;
            // 
            // _buttonConnectionTest
            // 
            this._buttonConnectionTest.Location = new Point(406, 132);
            this._buttonConnectionTest.Name = "_buttonConnectionTest";
            this._buttonConnectionTest.Size = new Size(136, 23);
            this._buttonConnectionTest.TabIndex = 7;
            this._buttonConnectionTest.Text = "&Tester la connexion...";
            this._buttonConnectionTest.Click += new EventHandler(this._buttonConnectionTest_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(12, 14);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(64, 56);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            this.label3.Location = new Point(91, 14);
            this.label3.Name = "label3";
            this.label3.Size = new Size(421, 56);
            this.label3.TabIndex = 0;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // _groupBox2
            // 
            this._groupBox2.Controls.Add(this.label3);
            this._groupBox2.Controls.Add(this.pictureBox1);
            this._groupBox2.Location = new Point(10, 300);
            this._groupBox2.Name = "_groupBox2";
            this._groupBox2.Size = new Size(528, 79);
            this._groupBox2.TabIndex = 15;
            this._groupBox2.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(15, 214);
            this.label4.Name = "label4";
            this.label4.Size = new Size(124, 13);
            this.label4.TabIndex = 11;
            this.label4.Text = "Gestion du mot de passe";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new Point(145, 221);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(392, 2);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            // 
            // _buttonNetworkSettings
            // 
            this._buttonNetworkSettings.Location = new Point(405, 166);
            this._buttonNetworkSettings.Name = "_buttonNetworkSettings";
            this._buttonNetworkSettings.Size = new Size(136, 23);
            this._buttonNetworkSettings.TabIndex = 8;
            this._buttonNetworkSettings.Text = "Paramètres &réseau..";
            this._buttonNetworkSettings.Click += new EventHandler(this._buttonNetworkSettings_Click);
            // 
            // EdiLaunchConfIdentConnexion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._buttonNetworkSettings);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._groupBox2);
            this.Controls.Add(this._checkBoxForgetPassWord);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._buttonEditLogin);
            this.Controls.Add(this._checkBoxKeepPassword);
            this.Controls.Add(this._textBoxSagePortalLogin);
            this.Controls.Add(this._textBoxSagePortalConfirmPwd);
            this.Controls.Add(this._textBoxSagePortalPassword);
            this.Controls.Add(this._labelSagePortalLogin);
            this.Controls.Add(this._labelConfirmPwd);
            this.Controls.Add(this._labelPassword);
            this.Controls.Add(this._groupBoxAuthorizationPortal);
            this.Controls.Add(this._buttonConnectionTest);
            this.Controls.Add(this._panelTitle);
            this.Name = "EdiLaunchConfIdentConnexion";
            this.Size = new Size(553, 388);
            this._panelTitle.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this._groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
