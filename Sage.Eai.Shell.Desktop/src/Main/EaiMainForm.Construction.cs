using System;
using System.Collections;
using System.Windows.Forms;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Desktop.Properties;
using Eai.Shell.Desktop.Services;
using Eai.Shell.Desktop.Main.SageUpdate;
using Eai.Shell.Bizlog.Main;
using Ubiquis.Kernel.Remoting;
using Janus.Windows.UI.Dock;

namespace Eai.Shell.Desktop.Main
{
    // ReSharper disable InconsistentNaming
    /// <summary>
	/// This is the main frame for the application
	/// </summary>
	public partial class EaiMainForm : Form
    {
        #region Private Members
        private readonly ArrayList _shortcutList = new ArrayList();
        private readonly Hashtable _barItemDefaultLabels = new Hashtable();

        private int _indexePanel = 100;

        /// <summary>
        /// Hashtable of every available page in the application
        /// </summary>
        private readonly Hashtable _pages = new Hashtable();

        private bool _allowedApplicationToClose = true;

        /// <summary>
        ///  Thread about to kill
        /// </summary>
        private readonly ArrayList _threadToKill = new ArrayList();

        /// <summary>
        ///  the command list, for dynamic inserting
        /// </summary>
        private readonly ArrayList _serviceCmds = new ArrayList();

        private Boolean _canSelect = true;

        #endregion

        #region Main

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public EaiMainForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// This is the main function that initializes the application main UI
        /// </summary>
        private EaiMainForm(String selectedServiceName, Boolean openByComInterface)
        {
            this.InitializeComponent();

            Text = ServiceCapabilities.Instance.FullApplicationName;

            SetSkin(EaiApplicationSettings.Instance.UseSkin, EaiApplicationSettings.Instance.SkinCustomColor, EaiApplicationSettings.Instance.SkinColorScheme);

            UbiAssemblyResolver.Register();

            EaiMessageBox.Init(this);
            EaiFormGridConditions.Init(this);

            // Initializes some variables
            _init();
            // Initializes the DoNothing page
            _registerPage("DoNothing", new DoNothing());

            _cmdBackLink.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            _cmdNextLink.Enabled = Janus.Windows.UI.InheritableBoolean.False;

            // Fixed capacities: at most 20 groups and 40 links in the left panel.
            _groupPanel = new UIPanelGroup[20]; // Max 20 famille dans le LeftPanel
            _panelSousGroup = new UIPanel[40];  // Max 40 liens dans le LeftPanel
            _panelInnerContainer = new UIPanelInnerContainer[40]; // Max 40 liens dans le LeftPanel

            //Tableau de rangement des noeuds de l'arborescence
            _tableNoeud = new Hashtable();
            _tableNoeudVisible = new Hashtable();

            // Improves the interface without help from a managed component
            DoubleBuffered = true;
            ClientSize = EaiApplicationSettings.Instance.ClientSize;

            // A saved size under 100 pixels wide falls back to a 640-pixel width.
            if (this.ClientSize.Width < 100)
                this.Width = 640;

            // Same fallback for height: under 100 pixels becomes 480.
            if (this.ClientSize.Height < 100)
                this.Height = 480;

            // The form is never restored minimized.
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;

            Location = EaiApplicationSettings.Instance.Location;
            /*
			 * Enregistrement du formulaire principal dans une variable locale de classe.
			 * Ce fait afin de pouvoir récupérer le formulaire s'il n'a pas été ouvert par 
			 * code comme une page. Cela permet d'éviter de le rechercher en boucle au travers 
			 * des fenêtres ouvertes.
			 */
            _mainForm = this;

            // Unhandled UI-thread exceptions are routed to _onThreadException from here on.
            Application.ThreadException +=
                _onThreadException;

            _openByComInterface = openByComInterface;

            _initGroupBarTags();

            _selectedServiceName = selectedServiceName;
            // Sets up the tool manager
            _serviceLoader = new EaiDesktopManager(this);
            // The service manager needs this form and is initialized before the update helper,
            // which takes it as an argument.
            _serviceLoader.Initialize();


            _timerImageAnimator = new System.Timers.Timer();
            _timerImageAnimator.Elapsed += _timerImageAnimator_Elapsed;
            // The animation timer ticks every 2000 ms but stays off until enabled elsewhere.
            _timerImageAnimator.Interval = 2000;
            _timerImageAnimator.Enabled = false;
            _animatedImage = Resources.Run;


            _initProductBranding();

            _initDirectories();

            // First-run defaults: this block runs once, then SettingUpdate is set true so later
            // starts keep whatever the user changed.
            if (!EaiPreferences.SettingUpdate)
            {
                if(EaiPreferences.UpdateDeclarationOnBegin) {
                    // When declarations are refreshed at start-up, the stored connection
                    // configuration is flagged as not tested.
                    EaiDesktopManager.MainManager.SharedManager.LoadConnexionConfiguration().ConnectionTest = false;
                }
                // Without manual sending, the VAT form is shown as a PDF and saved under
                // CommonFolder\Pdf\TVA, e.g. "C:\Common\Pdf\TVA".
                if (!EaiPreferences.ManualySendDeclaration)
                {
                    EaiPreferences.ShowFormulaireTVAPDF = true;
                    EaiPreferences.DeclarationPageRepertoirePdfCerfa = EaiPreferences.CommonFolder + "\\Pdf\\TVA";
                }

                // Set last so the defaults above are applied before the flag marks them as done.
                EaiPreferences.SettingUpdate = true;
            }

            // The update check is skipped when the form is opened through the COM interface or the
            // user turned off update notices.
            if (!openByComInterface && !EaiPreferences.DontNotifyUpdate)
            {
                // Recherche version majeure du logiciel.
                // La recherche comprend également les mises à jour.
                EaiSageUpdateHelper eaiSageUpdateHelper = new EaiSageUpdateHelper(_serviceLoader);
                eaiSageUpdateHelper.DownloadUpdatesIfAny(false);
            }


            //suppression des logins
            EaiDesktopManager.MainManager.SharedManager.DeleteLogin(ServiceCapabilities.Instance.AuthorizationPortalName + "Temporaire");
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Returns false when the application should stop after the password prompt.
        /// </summary>
        public bool CheckPassword()
        {
            EaiLogin _currentLogin = EaiDesktopManager.MainManager.SharedManager.GetLoginByServiceName(EaiShellDesktopBaseStrings.ServiceSecuriteSageDirect);
            // With no stored login for this service, no dialog is shown and StopApplication keeps
            // its current value.
            if (_currentLogin != null)
            {
                EaiCheckPassword check = new EaiCheckPassword(_currentLogin.DecryptPassword);
                // Any result other than OK, including closing the dialog, sets StopApplication so
                // the caller can stop before work starts.
                StopApplication = check.ShowDialog() != DialogResult.OK;           
            }
            return !StopApplication;
        }

        #endregion

        #region Accessors/Mutators

        public bool StopApplication { get; set; }

        #endregion

        
    }
}
// ReSharper restore InconsistentNaming
