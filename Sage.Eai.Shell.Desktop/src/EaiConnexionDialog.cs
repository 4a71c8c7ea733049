/*
 * Collects portal credentials in a modal WinForms dialog. A caller shows the dialog and, once the
 * result is OK, reads the typed values back through the public properties. The constructor
 * arranges the controls from its arguments. After that, three text-changed handlers keep the
 * keep-password box in step with the fields through the shared _oldStateChecking flag. OK either
 * runs the password-recovery path, which keeps the dialog open, or validates the fields and closes
 * with OK. The connection test validates the same way, builds a temporary login from the typed
 * text, passes it to the desktop service and then deletes it.
 */
namespace Eai.Shell.Desktop
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Eai.Shell.Kernel;
    using Ubiquis.Desktop.Forms;
    using Eai.Shell.Model.Services;
    using Eai.Shell.Bizlog.Main;
    using Eai.Shell.Model.Shared;

    /// <summary>
    /// Portal login dialog. The constructor picks one of four layouts: import, export, no stored
    /// credentials, or existing login. Callers read the result through SagePortalLoginName,
    /// SagePortalPassword, KeepPassword, ModifyLogin and SendLater.
    /// </summary>
    public class EaiConnexionDialog : Form
    {
        /// <summary>
        /// Set only in the import and empty-credentials layouts, and read only by the recovery
        /// request. The forgot-password box that leads to that request is shown only in the
        /// empty-credentials layout.
        /// </summary>
        private readonly string _serialNumber;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _buttonOK;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.Button _buttonConnectionTest;
        private System.Windows.Forms.GroupBox _groupBoxAuthorizationPortal;
        private System.Windows.Forms.CheckBox _checkBoxKeepPassword;
        private System.Windows.Forms.TextBox _textBoxSagePortalLogin;
        private System.Windows.Forms.Label _labelSagePortalLogin;
        private System.Windows.Forms.Label _labelConfirmPwd;
        private System.Windows.Forms.TextBox _textBoxSagePortalConfirmPwd;
        private System.Windows.Forms.TextBox _textBoxSagePortalPassword;
        private System.Windows.Forms.Label _labelPassword;
        private System.Windows.Forms.Label _labelTitle;
        private System.Windows.Forms.GroupBox _groupBoxBottom;
        private System.Windows.Forms.CheckBox _checkBoxForgetPassWord;
        private System.Windows.Forms.CheckBox _checkBoxSendLater;

        /// <summary>
        /// The layout tests run in order, so fromImport wins over exporter, and exporter wins over
        /// the credential tests; with fromImport and exporter both true, the import layout is used.
        /// Text assignments in the branches raise TextChanged, so _manageKeepPassword runs during
        /// construction and can undo a keep-password setting made just before it. Whichever runs
        /// last, an explicit assignment or that handler, decides the box's starting state.
        /// </summary>
        public EaiConnexionDialog(string loginName, string password, string serialNumber, bool keepPassword, bool exporter, bool fromImport)
        {
            // Cancel is the result unless _buttonOK_Click gets through validation and sets OK.
            DialogResult = DialogResult.Cancel;
            // Must run first, because every control field is null until it builds them.
            InitializeComponent();
            if (ServiceCapabilities.Instance.OpCoCode == ServiceOpCoCodeEnum.Becas) {
                _labelSagePortalLogin.Text = "Identifiant :";
            }
            _labelTitle.Text = "Identification " + ServiceCapabilities.Instance.AuthorizationPortalName;
            // Import is the only layout that shows the connection test button. The login is
            // read-only and password recovery is hidden.
            if(fromImport)
            {
                Text = "Importation d'un fichier";
                _textBoxSagePortalLogin.ReadOnly = true;
                _serialNumber = serialNumber;
                _buttonConnectionTest.Visible = true;
                _checkBoxForgetPassWord.Visible = false;

                // Both values present means stored credentials, shown disabled. A null in either
                // one leaves the password editable with no confirmation field, so validation then
                // only checks that a password comes with a login.
                if(loginName != null && password != null)
                {
                    // The send-later box moves up into the slot of the hidden forgot-password box.
                    _checkBoxSendLater.Top = _checkBoxForgetPassWord.Top;
                    _labelConfirmPwd.Visible = false;
                    _textBoxSagePortalConfirmPwd.Visible = false;
                    _textBoxSagePortalLogin.Enabled = false;
                    _textBoxSagePortalLogin.Text = loginName;
                    _textBoxSagePortalPassword.Enabled = false;
                    _textBoxSagePortalPassword.Text = password;
                }
                else
                {
                    _textBoxSagePortalLogin.Text = loginName;

                    _labelConfirmPwd.Visible = false;
                    _textBoxSagePortalConfirmPwd.Visible = false;
                }
            }
            else if (exporter)
            {
                _checkBoxKeepPassword.Enabled = false;
                _checkBoxKeepPassword.Checked = false;
            }
            else if(string.IsNullOrEmpty(loginName) && string.IsNullOrEmpty(password))
            {
                // The serial number is kept for RecoverPassword. Recovery is offered only for a
                // non-empty serial other than "12345"; in the other case send-later is hidden
                // instead.
                _serialNumber = serialNumber;
                // Keep-password is shown but locked until _manageKeepPassword sees every shown
                // field filled once the form is visible.
                _checkBoxKeepPassword.Enabled = false;
                _checkBoxKeepPassword.Checked = false;
                _checkBoxKeepPassword.Visible = true;
                
                if (!string.IsNullOrEmpty(serialNumber) && serialNumber != "12345")
                { 
                    _checkBoxForgetPassWord.Visible = true;
                }
                else
                {
                    _checkBoxSendLater.Visible = false;  
                }
            }
            else
            {
                _checkBoxSendLater.Visible = false;  
                // A null login takes the else branch, so a password given without a login leaves
                // keep-password locked here.
                if (loginName != null)
                {
                    // ModifyLogin is a getter-only property, so it can only be assigned in the
                    // constructor.
                    ModifyLogin = true;
                    _checkBoxKeepPassword.Checked = true;

                    // A stored password keeps the confirmation field, so the new password must be
                    // typed twice; with no stored password, one entry is enough.
                    if(string.IsNullOrEmpty(password ))
                    {
                        _labelConfirmPwd.Visible = false ;
                        _textBoxSagePortalConfirmPwd.Visible = false;
                    }
                    _textBoxSagePortalPassword.Enabled = false;
                    _textBoxSagePortalPassword.Text = password;
                    _textBoxSagePortalLogin.Text = loginName;
                    _textBoxSagePortalLogin.Enabled = false;

                    _checkBoxKeepPassword.Visible = true;
                    _checkBoxKeepPassword.Enabled = true;
                }
                else
                {
                    _checkBoxKeepPassword.Enabled = false; 
                    _checkBoxKeepPassword.Checked = false;
                }
                // With an empty password, a non-empty login hides keep-password altogether, while
                // an empty or null login leaves it shown but locked.
                if(string.IsNullOrEmpty(password))
                {
                    if(!string.IsNullOrEmpty(loginName))
                    {
                        _checkBoxKeepPassword.Visible = false;
                    }
                    else
                    {
                        _checkBoxKeepPassword.Enabled = false;
                    }
                }

                // The caller's choice overrides the earlier assignments. Clearing a non-empty
                // password below still raises TextChanged, and _manageKeepPassword then unticks
                // and locks the box because the password is empty.
                _checkBoxKeepPassword.Checked = keepPassword;
                _buttonConnectionTest.Visible = false;
                // Whatever was set above, this layout ends with both fields editable, the password
                // and confirmation empty, and the test button hidden.
                _textBoxSagePortalLogin.Enabled = true;
                _textBoxSagePortalConfirmPwd.Text = "";
                _textBoxSagePortalPassword.Enabled = true;
                _textBoxSagePortalPassword.Text = "";
            }
            _textBoxSagePortalLogin.Focus();
        }

        /// <summary>
        /// Shows a warning and returns false on the first rule broken. Trailing spaces are trimmed
        /// from both password fields in place, so the properties later return trimmed text; leading
        /// spaces are kept.
        /// </summary>
        private bool _checkCorrectInfoPassword()
        {
            bool res = true;
            // When trailing spaces are actually removed, these assignments raise TextChanged, so
            // the keep-password box is re-evaluated before the rules below run.
            _textBoxSagePortalPassword.Text = _textBoxSagePortalPassword.Text.TrimEnd();
            _textBoxSagePortalConfirmPwd.Text = _textBoxSagePortalConfirmPwd.Text.TrimEnd();

            // A password without a login is refused even when the confirmation field is hidden.
            if (_textBoxSagePortalPassword.Text.Length > 0 && _textBoxSagePortalLogin.Text.Length == 0)
            {
                UbiAlert.Warning(EaiShellDesktopStrings.AuthorizationLoginErrorTitle(ServiceCapabilities.Instance.AuthorizationPortalName), EaiShellDesktopBaseStrings.LoginErrorMessage);
                return false;
            }
            // The remaining rules apply only while the confirmation field is shown.
            if(_textBoxSagePortalConfirmPwd.Visible)
            {
                string password = _textBoxSagePortalPassword.Text;
                // With no login stored by the shared manager, all fields empty is refused. Once a
                // login is stored, submitting everything empty passes all three rules, since an
                // empty confirmation equals an empty password.
                if(EaiCacheContainer.MainManager.SharedManager.GetAuthorizationPortalLogin() == null && _textBoxSagePortalLogin.Text.Length== 0
                    && password.Length == 0 )
                {
                    UbiAlert.Warning(EaiShellDesktopBaseStrings.LoginAndPasswordMandatory);
                    return false;
                }
                // A login with text only in the confirmation field skips this rule and fails the
                // equality check below; for example, password empty and confirmation "x" gives the
                // mismatch warning.
                if(_textBoxSagePortalLogin.Text.Length > 0 && _textBoxSagePortalPassword.Text.Length == 0 
                    && _textBoxSagePortalConfirmPwd.Text.Length == 0)
                {
                    UbiAlert.Warning(EaiShellDesktopBaseStrings.PasswordErrorTitle, EaiShellDesktopBaseStrings.PasswordError);
                    return false;
                }
                // Ordinal, case-sensitive comparison, so "abc" and "ABC" do not match.
                if(!_textBoxSagePortalConfirmPwd.Text.Equals(password))
                {
                    UbiAlert.Warning(EaiShellDesktopBaseStrings.PasswordErrorTitle, EaiShellDesktopBaseStrings.PasswordsMustBeEquals);
                    return false;
                }
            }
            return res;
        }

        /// <summary>
        /// Gestion du bouton de confirmation
        /// </summary>
        private void _buttonOK_Click(object sender, System.EventArgs e)
        {
            // With forgot-password ticked, OK never closes the dialog. It asks for the code and
            // e-mail, requests recovery, then returns in every outcome. An exception is shown as
            // an error, and the boxes are left as they were.
            if (_checkBoxForgetPassWord.Checked)
            {
                EaiPortalAccessRight eaiPortalAccessRight = new EaiPortalAccessRight(_textBoxSagePortalLogin.Text);

                // Cancelling the code and e-mail dialog returns with nothing changed and
                // forgot-password still ticked, so the next OK opens that dialog again.
                if (eaiPortalAccessRight.ShowDialog() == DialogResult.OK)
                {
                    bool result = false;
                    try
                    {
                        result = EaiCacheContainer.MainManager.SharedManager.RecoverPassword(eaiPortalAccessRight.Code, _serialNumber, eaiPortalAccessRight.EMail);
                    }
                    catch(Exception ex)
                    {
                        UbiAlert.Error(ex.Message);
                        return;
                    }
                    // Setting Checked from code does not raise Click, so
                    // _checkBoxForgetPassWord_Click does not run here. That is why both branches
                    // restore the keep-password box and the password fields themselves.
                    if (result)
                    {
                        UbiAlert.Ok(EaiShellDesktopBaseStrings.InfoRequestCustomerPasswordTitle, EaiShellDesktopBaseStrings.InfoRequestCustomerPassword);
                        // The login becomes the code typed in the recovery dialog. Forgot-password
                        // is disabled so recovery cannot be requested twice from this dialog.
                        _textBoxSagePortalLogin.Text = eaiPortalAccessRight.Code;
                        _checkBoxForgetPassWord.Checked = false;
                        _checkBoxForgetPassWord.Enabled = false;
                        // Setting the login above has already run _manageKeepPassword, which may
                        // have unticked and locked this box. These lines run afterwards and leave
                        // it ticked and enabled until the next field edit re-applies the rule.
                        _checkBoxKeepPassword.Enabled = true;
                        _checkBoxKeepPassword.Checked = true;
                        _textBoxSagePortalConfirmPwd.Enabled = true;
                        _textBoxSagePortalPassword.Enabled = true;
                    } 
                    else
                    {
                        // The form starts TopMost from InitializeComponent, and this failure path
                        // is the only place that clears it.
                        TopMost = false;
                        _checkBoxKeepPassword.Enabled = true;
                        _checkBoxKeepPassword.Checked = true;
                        _textBoxSagePortalConfirmPwd.Enabled = true;
                        _textBoxSagePortalPassword.Enabled = true;
                        // On failure the box is unticked but stays enabled, so recovery can be
                        // retried.
                        _checkBoxForgetPassWord.Checked = false;
                    }
                    return;
                }
                else
                {
                    return;
                }
            }
            // A failed rule leaves the dialog open with the result still Cancel. The OK button
            // carries no DialogResult of its own, so the result becomes OK only through the
            // assignment below.
            if (!_checkCorrectInfoPassword()) return;
            
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _buttonCancel_Click(object sender, System.EventArgs e)
        {
            // The designer also gives this button DialogResult.Cancel and makes it the form's
            // CancelButton, so Escape ends up here too.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void _buttonConnectionTest_Click(object sender, System.EventArgs e)
        {
            if (!_checkCorrectInfoPassword()) return;

            // Validation lets an empty login through when the password is empty too, so it is
            // checked again here.
            if (_textBoxSagePortalLogin.Text.Length == 0)
            {
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.LoginErrorMessage);
            }
            else
            {
                IEaiSharedManager sharedManager = EaiCacheContainer.MainManager.SharedManager;
                EaiConfigurationInfo info = sharedManager.LoadConnexionConfiguration();

                // The typed credentials go into a temporary login only for this test. It is
                // removed once TestConnection returns.
                EaiLogin tmpPortalLogin = sharedManager.CreateTmpPortalLogin(_textBoxSagePortalLogin.Text,
                    _textBoxSagePortalPassword.Text, false);

                bool candidateAccepted = false;
                // The value written to candidateAccepted is not used by this dialog.
                EaiShellDesktopService.TestConnection(this, info, tmpPortalLogin, ref candidateAccepted);

                sharedManager.DeleteLogin(tmpPortalLogin);
            }
        }

        /// <summary>
        /// Opens the password dialog, owned by this form and seeded with the current password. On
        /// OK the returned password replaces the field, which raises TextChanged and re-evaluates
        /// keep-password. The dialog's result is returned either way.
        /// </summary>
        private System.Windows.Forms.DialogResult _updatePassword(bool justCheckPassword)
        {
            EaiPasswordDialog pwdDialog = new EaiPasswordDialog(_textBoxSagePortalPassword.Text, justCheckPassword);
           DialogResult result = pwdDialog.ShowDialog(this);
           if (result == System.Windows.Forms.DialogResult.OK)
           {
              _textBoxSagePortalPassword.Text = pwdDialog.Password;
           }
           return result;
        }
        
        private void _textBoxSagePortalLogin_TextChanged(object sender, System.EventArgs e)
        {
            _manageKeepPassword();
        }

        /// <summary>
        /// The user's last keep-password choice. It is restored when forgot-password is unticked or
        /// when all fields are filled again.
        /// </summary>
        private bool _oldStateChecking = true;

        /// <summary>
        /// Oubli de mot de passe
        /// </summary>
        private void _checkBoxForgetPassWord_Click(object sender, EventArgs e)
        {
            // Remembering a password makes no sense while it is being recovered, so the box is
            // saved, cleared and locked.
            if (_checkBoxForgetPassWord.Checked)
            {
                // While the box is locked, _manageKeepPassword stops overwriting this saved value,
                // so it survives until the else branch restores it.
                _oldStateChecking = _checkBoxKeepPassword.Checked;
                _checkBoxKeepPassword.Checked = false;
                _checkBoxKeepPassword.Enabled = false;
            } else
            {
                // The box is re-enabled here even if fields are empty; the next text edit applies
                // _manageKeepPassword's rule again.
                _checkBoxKeepPassword.Enabled = true;
                _checkBoxKeepPassword.Checked = _oldStateChecking;
                _textBoxSagePortalConfirmPwd.Enabled = true;
                _textBoxSagePortalPassword.Enabled = true;
            }
        }

        public string SagePortalLoginName
        {
            // An empty field is returned as null, never as an empty string.
            get { return _textBoxSagePortalLogin.Text.Length > 0 ? _textBoxSagePortalLogin.Text : null;}
        }

        /// <summary>
        /// As with the login, an empty field gives null. After validation the value has no trailing
        /// spaces, so a password made only of spaces becomes null.
        /// </summary>
        public string SagePortalPassword
        {
            get { return _textBoxSagePortalPassword.Text.Length > 0 ? _textBoxSagePortalPassword.Text : null; }
        }

        /// <summary>
        /// Reads the tick as it stands, whether the box is enabled or not.
        /// </summary>
        public bool KeepPassword
        {
            get { return _checkBoxKeepPassword.Checked; }
        }

        /// <summary>
        /// True only in the existing-login layout with a non-null login.
        /// </summary>
        public bool ModifyLogin { get; }
        /// <summary>
        /// Nothing in this class ticks this box from code, so a hidden send-later box always reads
        /// false.
        /// </summary>
        public bool SendLater => _checkBoxSendLater.Checked;

        private void _textBoxSagePortalPassword_TextChanged(object sender, System.EventArgs e)
        {
            _manageKeepPassword();
        }

        private void _textBoxSagePortalConfirmPwd_TextChanged(object sender, System.EventArgs e)
        {
            _manageKeepPassword();
        }

        /// <summary>
        /// Keep-password is offered only when the login, the password and, if shown, the
        /// confirmation are non-empty. Otherwise it is forced off and disabled. When offered, it
        /// gets the remembered choice, which follows the box while it is enabled. Control.Visible
        /// reads false while the form itself is hidden, so during construction the confirmation
        /// field counts as hidden here.
        /// </summary>
        private void _manageKeepPassword()
        {
            //Si changement d'identifant ou mot de hors mise à jour login
            if (_checkBoxKeepPassword.Enabled) _oldStateChecking = _checkBoxKeepPassword.Checked;
            // The && binds before ||, so the test reads: confirmation empty and shown, or password
            // empty, or login empty. For example, with login "a", password "b" and the
            // confirmation hidden, the box is enabled. Clearing the password first saves the
            // current tick into _oldStateChecking and then forces the box off; retyping a password
            // restores that tick.
            if (_textBoxSagePortalConfirmPwd.TextLength == 0 && _textBoxSagePortalConfirmPwd.Visible ||
                _textBoxSagePortalPassword.TextLength == 0 || _textBoxSagePortalLogin.TextLength == 0)
            {
                _checkBoxKeepPassword.Checked = false;
                _checkBoxKeepPassword.Enabled = false;
                return;
            }
            _checkBoxKeepPassword.Checked = _oldStateChecking;
            _checkBoxKeepPassword.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container when disposing, then lets the base form dispose its
            // controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls and wires their events. Enter clicks OK and Escape clicks
        /// Cancel through AcceptButton and CancelButton, and the form starts TopMost. The test
        /// button and the keep-password and forgot-password boxes start hidden, so the constructor
        /// only reveals what each layout needs. The three text boxes accept at most 80 characters,
        /// and both password boxes mask input with '*'. Forgot-password reacts to Click rather than
        /// CheckedChanged, so ticking it from code runs no handler.
        /// </summary>
        private void InitializeComponent()
        {
            this._buttonOK = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._buttonConnectionTest = new System.Windows.Forms.Button();
            this._groupBoxAuthorizationPortal = new System.Windows.Forms.GroupBox();
            this._checkBoxKeepPassword = new System.Windows.Forms.CheckBox();
            this._textBoxSagePortalLogin = new System.Windows.Forms.TextBox();
            this._labelSagePortalLogin = new System.Windows.Forms.Label();
            this._labelConfirmPwd = new System.Windows.Forms.Label();
            this._textBoxSagePortalConfirmPwd = new System.Windows.Forms.TextBox();
            this._textBoxSagePortalPassword = new System.Windows.Forms.TextBox();
            this._labelPassword = new System.Windows.Forms.Label();
            this._labelTitle = new System.Windows.Forms.Label();
            this._groupBoxBottom = new System.Windows.Forms.GroupBox();
            this._checkBoxForgetPassWord = new System.Windows.Forms.CheckBox();
            this._checkBoxSendLater = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(174, 198);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(75, 23);
            this._buttonOK.TabIndex = 7;
            this._buttonOK.Text = "OK";
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._buttonCancel.Location = new System.Drawing.Point(259, 198);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(75, 23);
            this._buttonCancel.TabIndex = 8;
            this._buttonCancel.Text = "&Annuler";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _buttonConnectionTest
            // 
            this._buttonConnectionTest.Location = new System.Drawing.Point(8, 198);
            this._buttonConnectionTest.Name = "_buttonConnectionTest";
            this._buttonConnectionTest.Size = new System.Drawing.Size(128, 23);
            this._buttonConnectionTest.TabIndex = 6;
            this._buttonConnectionTest.Text = "&Tester la connexion";
            this._buttonConnectionTest.Visible = false;
            this._buttonConnectionTest.Click += new System.EventHandler(this._buttonConnectionTest_Click);
            // 
            // _groupBoxAuthorizationPortal
            // 
            this._groupBoxAuthorizationPortal.Location = new System.Drawing.Point(129, 15);
            this._groupBoxAuthorizationPortal.Name = "_groupBoxAuthorizationPortal";
            this._groupBoxAuthorizationPortal.Size = new System.Drawing.Size(202, 2);
            this._groupBoxAuthorizationPortal.TabIndex = 27;
            this._groupBoxAuthorizationPortal.TabStop = false;
            // 
            // _checkBoxKeepPassword
            // 
            this._checkBoxKeepPassword.Location = new System.Drawing.Point(22, 125);
            this._checkBoxKeepPassword.Name = "_checkBoxKeepPassword";
            this._checkBoxKeepPassword.Size = new System.Drawing.Size(322, 18);
            this._checkBoxKeepPassword.TabIndex = 5;
            this._checkBoxKeepPassword.Text = "&Se rappeler de mon mot de passe pour les prochaines sessions";
            this._checkBoxKeepPassword.Visible = false;
            // 
            // _textBoxSagePortalLogin
            // 
            this._textBoxSagePortalLogin.Location = new System.Drawing.Point(112, 32);
            this._textBoxSagePortalLogin.MaxLength = 80;
            this._textBoxSagePortalLogin.Name = "_textBoxSagePortalLogin";
            this._textBoxSagePortalLogin.Size = new System.Drawing.Size(194, 20);
            this._textBoxSagePortalLogin.TabIndex = 0;
            this._textBoxSagePortalLogin.TextChanged += new System.EventHandler(this._textBoxSagePortalLogin_TextChanged);
            // 
            // _labelSagePortalLogin
            // 
            this._labelSagePortalLogin.Location = new System.Drawing.Point(19, 32);
            this._labelSagePortalLogin.Name = "_labelSagePortalLogin";
            this._labelSagePortalLogin.Size = new System.Drawing.Size(88, 16);
            this._labelSagePortalLogin.TabIndex = 35;
            this._labelSagePortalLogin.Text = "&Code client :";
            // 
            // _labelConfirmPwd
            // 
            this._labelConfirmPwd.Location = new System.Drawing.Point(19, 86);
            this._labelConfirmPwd.Name = "_labelConfirmPwd";
            this._labelConfirmPwd.Size = new System.Drawing.Size(88, 16);
            this._labelConfirmPwd.TabIndex = 34;
            this._labelConfirmPwd.Text = "Con&firmation :";
            // 
            // _textBoxSagePortalConfirmPwd
            // 
            this._textBoxSagePortalConfirmPwd.Location = new System.Drawing.Point(112, 86);
            this._textBoxSagePortalConfirmPwd.MaxLength = 80;
            this._textBoxSagePortalConfirmPwd.Name = "_textBoxSagePortalConfirmPwd";
            this._textBoxSagePortalConfirmPwd.PasswordChar = '*';
            this._textBoxSagePortalConfirmPwd.Size = new System.Drawing.Size(194, 20);
            this._textBoxSagePortalConfirmPwd.TabIndex = 4;
            this._textBoxSagePortalConfirmPwd.TextChanged += new System.EventHandler(this._textBoxSagePortalConfirmPwd_TextChanged);
            // 
            // _textBoxSagePortalPassword
            // 
            this._textBoxSagePortalPassword.Location = new System.Drawing.Point(112, 60);
            this._textBoxSagePortalPassword.MaxLength = 80;
            this._textBoxSagePortalPassword.Name = "_textBoxSagePortalPassword";
            this._textBoxSagePortalPassword.PasswordChar = '*';
            this._textBoxSagePortalPassword.Size = new System.Drawing.Size(194, 20);
            this._textBoxSagePortalPassword.TabIndex = 2;
            this._textBoxSagePortalPassword.TextChanged += new System.EventHandler(this._textBoxSagePortalPassword_TextChanged);
            // 
            // _labelPassword
            // 
            this._labelPassword.Location = new System.Drawing.Point(19, 60);
            this._labelPassword.Name = "_labelPassword";
            this._labelPassword.Size = new System.Drawing.Size(88, 16);
            this._labelPassword.TabIndex = 33;
            this._labelPassword.Text = "&Mot de passe :";
            // 
            // _labelTitle
            // 
            this._labelTitle.Location = new System.Drawing.Point(8, 8);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(128, 23);
            this._labelTitle.TabIndex = 37;
            this._labelTitle.Text = "Identification au Portail";
            // 
            // _groupBoxBottom
            // 
            this._groupBoxBottom.Location = new System.Drawing.Point(8, 188);
            this._groupBoxBottom.Name = "_groupBoxBottom";
            this._groupBoxBottom.Size = new System.Drawing.Size(324, 2);
            this._groupBoxBottom.TabIndex = 38;
            this._groupBoxBottom.TabStop = false;
            // 
            // _checkBoxForgetPassWord
            // 
            this._checkBoxForgetPassWord.Location = new System.Drawing.Point(22, 145);
            this._checkBoxForgetPassWord.Name = "_checkBoxForgetPassWord";
            this._checkBoxForgetPassWord.Size = new System.Drawing.Size(197, 18);
            this._checkBoxForgetPassWord.TabIndex = 39;
            this._checkBoxForgetPassWord.Text = "&J'ai oublié mon mot de passe";
            this._checkBoxForgetPassWord.Visible = false;
            this._checkBoxForgetPassWord.Click += new System.EventHandler(this._checkBoxForgetPassWord_Click);
            // 
            // _checkBoxSendLater
            // 
            this._checkBoxSendLater.Location = new System.Drawing.Point(22, 167);
            this._checkBoxSendLater.Name = "_checkBoxSendLater";
            this._checkBoxSendLater.Size = new System.Drawing.Size(181, 18);
            this._checkBoxSendLater.TabIndex = 40;
            this._checkBoxSendLater.Text = "&Envoyer la déclaration plus tard ";
            // 
            // EaiConnexionDialog
            // 
            this.AcceptButton = this._buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this._buttonCancel;
            this.ClientSize = new System.Drawing.Size(346, 230);
            this.Controls.Add(this._checkBoxSendLater);
            this.Controls.Add(this._checkBoxForgetPassWord);
            this.Controls.Add(this._groupBoxBottom);
            this.Controls.Add(this._labelTitle);
            this.Controls.Add(this._checkBoxKeepPassword);
            this.Controls.Add(this._textBoxSagePortalLogin);
            this.Controls.Add(this._textBoxSagePortalConfirmPwd);
            this.Controls.Add(this._textBoxSagePortalPassword);
            this.Controls.Add(this._labelSagePortalLogin);
            this.Controls.Add(this._labelConfirmPwd);
            this.Controls.Add(this._labelPassword);
            this.Controls.Add(this._groupBoxAuthorizationPortal);
            this.Controls.Add(this._buttonConnectionTest);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EaiConnexionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connexion";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
