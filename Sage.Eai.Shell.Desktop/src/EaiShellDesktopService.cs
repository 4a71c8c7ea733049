/*
 * Acts as the desktop plugin service: it provides a shared manager, registers the event log page,
 * and runs a connection test after login. Three static fields are shared by every instance. These
 * are a lazily created shared manager, lazily built SQL connection info, and a flag that stops the
 * test dialog from reappearing. ConfigurationWindow decides between the test dialog, a direct test
 * or a portal login prompt, then brings the main form to the front. When the caller is not on the
 * main form's thread, UI steps are marshalled with Invoke through the delegates declared at the
 * end. The connection tests go through _testConnection, which checks the authorization portal and
 * then the declaration portal, and reports the result in a message box.
 */
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Sage.Common.Tools.Configuration;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Ubiquis.Kernel.Sql;
using System;
using System.Windows.Forms;
using System.Web.Services.Protocols;

namespace Eai.Shell.Desktop {
    public class EaiShellDesktopService : EaiDesktopService {
        #region Fields
        /// <summary>
        /// Shared by all instances and created at most once by SharedManager; nothing in this class
        /// resets it to null.
        /// </summary>
        static IEaiSharedManager _sharedManager;
        /// <summary>
        /// Built on first access to ConnectionInfo and kept for the rest of the process.
        /// </summary>
        static SbfSqlConnectionInfo _connectionInfo;
        /// <summary>
        /// Set to true only when the test dialog path is taken, so other paths through
        /// ConfigurationWindow can run again on later calls.
        /// </summary>
        static bool _connectionTested = false;
        #endregion

        #region Properties
        internal static SbfSqlConnectionInfo ConnectionInfo {
            get {
                // The connection info takes the dialect together with its own URL, login and
                // password, with null as the last argument.
                if (_connectionInfo == null) {
                    SbfSqlDialect dialect = EaiCacheContainer.Container.GetDialect();
                    _connectionInfo = new SbfSqlConnectionInfo(dialect, dialect.Url, dialect.Login, dialect.Password, null);
                }
                return _connectionInfo;
            }
        }
        public override IEaiSharedManager SharedManager {
            get {
                if (_sharedManager == null) {
                    // With the "Application.UseProxy" setting true, a relay to the registered
                    // remote host is built. It gets its main manager, then connects, and the
                    // shared manager is read from it only after Connect. Otherwise the local cache
                    // container's manager is used.
                    if (SctConfiguration.GetBooleanValue("Application.UseProxy", false) == true) {
                        EaiRelay relay = new EaiRelay();
                        // Le nom de l'hôte est fourni en paramétre {package}
                        relay.SetConnectionInfo(EaiRemoteServiceRegistration.HostName);
                        relay.UbiMainManager = (UbiMainManager)((EaiModel)EaiWorld.Instance).MainManagerModel.NewInstance(relay, null);
                        relay.Connect();
                        // Récupérer le gestionnaire de connexion LWE
                        _sharedManager = relay.MainManager.SharedManager;
                    } else {
                        _sharedManager = EaiCacheContainer.MainManager.SharedManager;
                    }
                }
                return _sharedManager;
            }
        }
        /// <summary>
        /// Dtermine si la connexion a t teste.
        /// </summary>
        public static bool ConnectionTested {
            // The public setter lets other code clear or set the once-per-launch guard read by
            // ConfigurationWindow.
            get { return _connectionTested; }
            set { _connectionTested = value; }
        }
        #endregion

        public EaiShellDesktopService(EaiDesktopManager desktopManager)
            : base(desktopManager) {
        }

        protected override void InitializeDataLayer() {
             // Base data layer setup runs first, and only then is the cache container's main
             // manager read.
             base.InitializeDataLayer();
            // Initialize cache
            IEaiMainManager mainManager = EaiCacheContainer.MainManager;
        }

        public override string Name {
            get { return "Sage Pilote"; }
        }

        public override string Version {
            get { return "1.0"; }
        }

        public override string Description {
            get { return "Sage Pilote"; }
        }

        /// <summary>
        /// Display UI when requested through the plugin's Misc menu entry.
        /// </summary>
        public override void DisplayUI() {
        }

        /// <summary>
        /// Register UI pages.
        /// </summary>
        public override void RegisterUI() {
            DesktopResources resources = new DesktopResources();

            // Event log
            EaiEventLogPage eventLogPage = new EaiEventLogPage(EaiCacheContainer.MainManager, this);
            // The item is placed under the supervision group, and its Tag identifies it as the
            // standard event log page.
            EaiGroupViewItemInfo eventLogInfo = new EaiGroupViewItemInfo(DesktopManager.SupervisionTag, EaiShellDesktopBaseStrings.IconEventLogLabel);
            eventLogInfo.LargeImageList = resources.LargeImageList;
            eventLogInfo.SmallImageList = resources.SmallImageList;
            // Index 1 selects an entry in both image lists supplied by DesktopResources.
            eventLogInfo.ImageIndex = 1;
            eventLogInfo.Control = eventLogPage;
            eventLogInfo.Tag = StandardPageEnum.EventLogPage;
            DesktopManager.AddGroupViewItem(eventLogInfo, false);

            // The utility adaptor agent is registered after the event log page has been added.
            EaiShellUtilityAdaptorAgent.Register(this);
        }

        /// <summary>
        /// Create a connection test window 
        /// </summary>
        private EdiConnectionTestDialog _controlConnectionTestDialog() {
            // Creation is kept in a separate method so ConfigurationWindow can invoke it on the
            // main form's thread through ControlCreateConnectionTestDialogDelegate.
            EdiConnectionTestDialog result = new EdiConnectionTestDialog();
            result.ShowInTaskbar = true;
            result.StartPosition = FormStartPosition.CenterScreen;
            result.TopMost = true;
            return result;
        }

        public override void ConfigurationWindow() {

            // This returns early only once the dialog path has set the flag.
            if (_connectionTested == true) return;          // Une seule fois au lancement.

            IEaiSharedManager sharedManager = this.SharedManager;
            // The update check runs before any test. When UpdateDeclarationOnBegin is set,
            // ConnectionTest is cleared, so neither the test nor the login prompt below runs.
            EaiConfigurationInfo configuration = sharedManager.LoadConnexionConfiguration();
            // Vérification de la mise à jour du service SIMPLIFIÉ
            this.DesktopManager.MainForm.ManageUpdateService("EdiDeclarationPage");
            if (EaiPreferences.UpdateDeclarationOnBegin) {
                configuration.ConnectionTest = false;
            }
            // Pas particulier aux EDI
            // Test connexion juste aprés login
            if (sharedManager.VerifyLogin() && configuration.ConnectionTest) {
                if (EaiPreferences.ShowTestConnection) {
                    _connectionTested = true;
                    EdiConnectionTestDialog connectionTestDialog = null;

                    // Off the UI thread, each step is marshalled separately. The dialog is
                    // created, then shown with the active form as owner, and on OK the test runs
                    // with the dialog as parent.
                    if (DesktopManager.MainForm.InvokeRequired) {
                        connectionTestDialog = DesktopManager.MainForm.Invoke(new ControlCreateConnectionTestDialogDelegate(_controlConnectionTestDialog)) as EdiConnectionTestDialog;
                        if (((DialogResult)DesktopManager.MainForm.Invoke(new ControlShowDialogDelegate(connectionTestDialog.ShowDialog), Form.ActiveForm)) == DialogResult.OK) {
                            DesktopManager.MainForm.Invoke(new TestConnectionDelegate(TestConnection), connectionTestDialog, configuration);
                        }
                    } else {
                        connectionTestDialog = _controlConnectionTestDialog();

                        if (connectionTestDialog.ShowDialog(Form.ActiveForm) == DialogResult.OK) {
                            TestConnection(connectionTestDialog, configuration);
                        }
                    }
                    
                    // The checkbox state is saved whether or not the user pressed OK. When it is
                    // false, later runs skip the dialog and test directly against the main form.
                    EaiPreferences.ShowTestConnection = connectionTestDialog.KeepConnectionTest;
                } else {
                    if (DesktopManager.MainForm.InvokeRequired) {
                        // Without a dialog, the main form is the parent of the result message box.
                        DesktopManager.MainForm.Invoke(new TestConnectionDelegate(TestConnection), DesktopManager.MainForm, configuration);
                    } else {
                        TestConnection(DesktopManager.MainForm, configuration);
                    }
                }
            } else {
                // Si l'utilisateur est invité à créer un login.
                if (!sharedManager.VerifyLogin() && configuration.ConnectionTest) {
                    DesktopManager.MainForm.CreatePortalLogin(null);
                }
            }
            // Every call that passes the early return ends by bringing the main form to the front.
            if (DesktopManager.MainForm.InvokeRequired) {
                DesktopManager.MainForm.Invoke(new BringToTopMost(_topMost), true);
            } else {
                _topMost(true);
            }
        }
        /// <summary>
        /// On met au premier plan l'application gestionnaire EDI.
        /// </summary>
        /// <param name="value"></param>
        private void _topMost(bool value) {
            // A false value does nothing.
            if (value) {
                DesktopManager.MainForm.BringToFront();
            }
        }

        public bool RetrieveFormTvaConfig() {
            // This uses the cache container's manager directly rather than the SharedManager
            // property, so the proxy setting is not consulted here.
            IEaiMainManager mainManager = EaiCacheContainer.MainManager;
            IEaiSharedManager sharedManager = mainManager.SharedManager;
            string url = sharedManager.LoadConnexionConfiguration().DeclarationSageUrl;
            // An invalid configured URL falls back to the default portal URL. The request returns
            // false without calling the service when the user does not complete the portal login
            // creation.
            if (!UbiString.IsValidUrl(url)) {
                url = sharedManager.DefaultSagePortalUrl();
            }
            if (!sharedManager.VerifyLogin()) {
                if (!DesktopManager.MainForm.CreatePortalLogin(null)) return false;
            }
            return sharedManager.RetrieveFormTvaConfig(url);
        }

        #region Test connection

        public static bool TestConnection(EaiMainForm mainForm, IEaiSharedManager sharedManager, IWin32Window parent, EaiConfigurationInfo configuration) {
            bool tmp = false;
            // The password error flag is discarded and no temporary login is passed.
            return _testConnection(mainForm, sharedManager, parent, configuration, null, ref tmp);
        }

        private static bool _testConnection(EaiMainForm mainForm,
                                           IEaiSharedManager sharedManager,
                                           IWin32Window parent,
                                           EaiConfigurationInfo configuration,
                                           EaiLogin tmpLogin,
                                           ref bool errorCheckPwd) {
            // The stage flags are declared outside the try so the catch can tell which stage
            // failed.
            bool portalTested = false;
            bool declarationTested = false;
            EaiServiceCapabilities capabilities = ServiceCapabilities.Instance;

            // The flag is reset first, so it is true only when the SoapException branch runs.
            errorCheckPwd = false;
            try {
                // Closing the application is blocked while the test runs, and the finally block
                // re-enables it on every exit.
                mainForm.AllowedApplicationToClose(false, false);
                string urlService = sharedManager.TestConnectionSagePortal(configuration, tmpLogin);
                // A null service URL means the portal test failed, and the declaration portal is
                // then not contacted.
                portalTested = urlService != null;

                declarationTested = portalTested ? sharedManager.TestConnectionEdiPortal(urlService) : false;
                
                string msg = null;
                bool success = false;

                // Success requires both stages. A portal-only pass reports the declaration portal
                // failure, and anything else reports the authorization portal failure followed by
                // its name and a period.
                if (portalTested && declarationTested) {
                    msg = EdiLaunchWizardStrings.ConnectionTestSuccessful(ServiceCapabilities.Instance.CompanyName);
                    success = true;
                }
                else if (portalTested && !declarationTested) {
                    msg = EaiShellDesktopBaseStrings.ConnectionTestEdiPortalFailed;
                }
                else {
                    msg = EaiShellDesktopBaseStrings.ConnectionTestAuthorizationPortalFailed + capabilities.AuthorizationPortalName + ".";
                }

                MessageBoxIcon icon = success ? MessageBoxIcon.Information : MessageBoxIcon.Error;
                // The result box is owned by the caller's parent window, which may be the test
                // dialog.
                MessageBox.Show(parent,
                                msg,
                                EaiShellDesktopBaseStrings.ConnectionTestTitle,
                                MessageBoxButtons.OK,
                                icon,
                                MessageBoxDefaultButton.Button1,
                                0);

                return success;
            } catch (Exception e) {
                // The message is first chosen by the stage reached and can then be replaced by the
                // exception type. For example, a WebException thrown by TestConnectionSagePortal
                // leaves both flags false, and then the web exception text replaces the
                // authorization portal message.
                UbiLog.Exception(e);
                
                
                string originalMsg = e.Message;
                if (portalTested && !declarationTested) {
                    originalMsg = EaiShellDesktopBaseStrings.ConnectionTestEdiPortalFailed;
                }
                else if (!portalTested & !declarationTested) {
                    originalMsg = EaiShellDesktopBaseStrings.ConnectionTestAuthorizationPortalFailed + 
                                    capabilities.AuthorizationPortalName + ".";
                }

                
                if (e is System.Net.WebException) {
                    originalMsg = EaiShellDesktopBaseStrings.ConnectionTestSystemNetWebException;
                }
                else if (e is SoapException)
                {
                    // A SOAP fault adds the login and password hint and sets errorCheckPwd, so
                    // callers passing a temporary login can detect credential errors.
                    originalMsg = EaiShellDesktopBaseStrings.ConnectionTestSoapException;
                    originalMsg = originalMsg + "\n" + EaiShellDesktopBaseStrings.ErrorLoginPwdText;
                    errorCheckPwd = true;
                }

                originalMsg = originalMsg + "\n";
                
                // Unlike the result box, the failure box is always owned by the main form.
                MessageBox.Show(mainForm,
                                EaiShellDesktopBaseStrings.TestConnectionFailure + " \n" + originalMsg,
                                EaiShellDesktopBaseStrings.TestConnectionTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1,
                                0);
            } finally {
                mainForm.AllowedApplicationToClose(true, false);
            }
            // This is reached only after an exception has been handled.
            return false;
        }

        public bool TestConnection(IWin32Window parent, EaiConfigurationInfo configuration) {
            // The instance overload goes through the SharedManager property, so it uses the relay
            // when the proxy is enabled.
            return TestConnection(DesktopManager.MainForm, this.SharedManager, parent, configuration);
        }

        public static bool TestConnection(IWin32Window parent, EaiConfigurationInfo configuration, EaiLogin tmpLogin, ref bool checkPwdError) {
            // This overload always uses the cache container's shared manager and the static main
            // form, and it passes the temporary login and error flag through.
            return _testConnection(EaiMainForm.MainForm, EaiCacheContainer.MainManager.SharedManager, parent, configuration, tmpLogin, ref checkPwdError);
        }

        #endregion

        #region Misc

        public override void RefreshAllPages(object from) {
        }
        #endregion


        #region Controles cross thread

        /// <summary>
        /// This delegate matches the instance TestConnection overload so it can be passed to Invoke
        /// with a parent window and configuration.
        /// </summary>
        internal delegate bool TestConnectionDelegate(IWin32Window dialog, EaiConfigurationInfo configuration);
        internal delegate EaiConnexionDialog EaiLoginDialogDelegate();
        internal delegate EdiConnectionTestDialog ControlCreateConnectionTestDialogDelegate();
        /// <summary>
        /// This delegate matches Form.ShowDialog(IWin32Window), which lets the modal dialog be
        /// shown through Invoke with an owner.
        /// </summary>
        internal delegate DialogResult ControlShowDialogDelegate(IWin32Window owner);
        internal delegate void ControlShowDialogDelegateNext(string name);
        internal delegate void BringToTopMost(bool state);
        #endregion
    }
}
