/*
 * Adds an archive page and an authorization-portal page to the main form's group bar, and handles
 * archive requests from callers on one background worker thread. PostArchive queues an
 * ArchiveCommand in a synchronized list and starts a worker when none is alive. DoWork then takes
 * commands from the head of the list, creates each archive, asks the user through a startup dialog
 * what to do, and performs that action. Each UI step is marshalled to the main form's thread with
 * Invoke or BeginInvoke. PostArchive and _hasCommand share the lock on the list's SyncRoot so the
 * worker field is cleared and recreated consistently. The portal page's URL and post data come
 * from the connection configuration or from ArchiveCapabilities, and are set again on
 * RefreshAllPages.
 */
using System;

using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Sql;
using Ubiquis.Desktop.Forms;

using Eai.Shell.Adaptor;
using Eai.Shell.Model.Services;
using Eai.Shell.Desktop.Services;

using Eai.Services.Archives.Bizlog.Main;
using Eai.Services.Archives.Adaptor;
using Eai.Services.Archives.Model.Archive;
using Eai.Services.Archives.Model.Main;
using Eai.Services.Archives.Protocol;

using Eai.Shell.Model.Shared;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;

using Eai.Shell.Bizlog.Main;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// Dispose releases only the two pages that _displayUI creates.
    /// </summary>
    internal class ArchiveDesktopService : EaiDesktopService, IDisposable
    {
        /// <summary>
        /// DisplayUI uses this to queue _displayUI on the main form's thread.
        /// </summary>
        public delegate void DisplayUIDelagate();
        public delegate void RefreshDisplay();

        /// <summary>
        /// Matches MainForm.SelectGroupPanel so SelectGroupPanelArchive can call it through Invoke
        /// with a two-element argument array.
        /// </summary>
        private delegate bool SelectGroupPanel(string name, string type);

        /// <summary>
        /// Invoke passes the object array to this delegate in order, so the array must hold the
        /// action first and the archive second.
        /// </summary>
        public delegate void ActionGravage(TypeActionGravageEnum action, IArchive archive);
        /// <summary>
        /// The value returned through Invoke is the action the user chose in the startup dialog,
        /// cast back by DoWork.
        /// </summary>
        public delegate TypeActionGravageEnum CheckAndCreateApplicationFolder();

        /// <summary>
        /// Both are set in _displayUI from the archive group item and stay null until that has run
        /// with archiving usable. _checkAndCreateApplicationFolder uses them to select the archive
        /// page and to look up group names.
        /// </summary>
        private object _refGroup;
        private object _refPage;

        /// <summary>
        /// Matches the MessageBox.Show overload that takes an owner window, so the box can be shown
        /// through Invoke with the owner as the first array element.
        /// </summary>
        public delegate DialogResult MessageBoxShow_Onwer(IWin32Window wnd, String mes, String title, MessageBoxButtons btn, MessageBoxIcon ico);

        #region Attributs


        private IEaiSharedManager _sharedManager;
        /// <summary>
        /// Reads the shared manager from the main manager on every access rather than returning the
        /// field cached in InitializeMainManager.
        /// </summary>
        public override IEaiSharedManager SharedManager
        {
            get
            {
                return _mainManager.EaiMainManager.SharedManager;
            }
        }
        /// <summary>
        /// Guards _displayUI so items are added once. It is set to true even when archiving is not
        /// usable, so later calls add nothing.
        /// </summary>
        private bool _isMainGroupBarFilled = false;
        /// <summary>
        /// Created only when archiving is usable; the request path, the action step and the refresh
        /// of archive state all call into it.
        /// </summary>
        private EaiArchivagePage _archivagePage;


        private IArchivesMainManager _mainManager;

        /// <summary>
        /// Supplied by Initialize. Its ProductId and Version select the application-launch rows,
        /// and its Name is logged for each request.
        /// </summary>
        private EaiApplicationInfo _applicationInfo;
        /// <summary>
        /// Optional. When it is null, no portal login is created for new archives and no temporary
        /// login is made for downloads.
        /// </summary>
        private EaiPortalInfo _portalInfo;

        /// <summary>
        /// The portal page whose URL and post data InitAuthorizationPortalUrl fills in.
        /// </summary>
        private EaiNavigationPage _navigationPageArchive;
        #endregion

        #region Constructeur

        public ArchiveDesktopService(EaiDesktopManager desktopManager)
            : base(desktopManager)
        {
            EaiFormTableMatiere.LoadWebBrowser();
            // Shared by the caller's thread, which adds, and the worker, which reads and removes.
            _listCommand = ArrayList.Synchronized(new ArrayList());
        }



        protected override void InitializeWorld()
        {
            base.InitializeWorld();
            ArchivesWorld world = ArchivesWorld.Instance;
        }

        protected override void InitializeMainManager()
        {
            base.InitializeMainManager();
            // The main manager comes from the cache container, and the shared manager is cached
            // from it for the request and portal code.
            _mainManager = ArchivesCacheContainer.MainManager;
            _sharedManager = _mainManager.EaiMainManager.SharedManager;
        }

        /// <summary>
        /// Built from the cache container's dialect on first read and kept in a static field, so
        /// every instance reuses the same connection info.
        /// </summary>
        internal static SbfSqlConnectionInfo ConnectionInfo
        {
            get
            {
                if (null == _connectionInfo)
                {

                    UbiSqlDialect dialect = EaiCacheContainer.Container.GetDialect();
                    _connectionInfo = new SbfSqlConnectionInfo(
                        dialect,
                        dialect.Url,
                        dialect.Login,
                        dialect.Password);
                }
                return _connectionInfo;
            }
        }

        #endregion

        #region Initialisation
        /// <summary>
        /// Must run before the first request, since _postArchive reads _applicationInfo.Name and
        /// _checkAndCreateApplicationFolder reads its product id.
        /// </summary>
        public void Initialize(EaiApplicationInfo applicationInfo, EaiPortalInfo portalInfo)
        {
            _applicationInfo = applicationInfo;
            _portalInfo = portalInfo;
        }

        #endregion Initialisation

        #region EaiService implementation

        public override string Name
        {
            get
            {
                return "Archives";
            }
        }
        public override string Version
        {
            get
            {
                return "1.0";
            }
        }
        public override string Description
        {
            get
            {
                return "VATArchive";
            }
        }

        public override void ConfigurationWindow()
        {
        }

        /// <summary>
        /// BeginInvoke queues the work without waiting, so a call from another thread returns
        /// before the pages exist.
        /// </summary>
        public override void DisplayUI()
        {
            if (DesktopManager.MainForm.InvokeRequired)
            {
                DesktopManager.MainForm.BeginInvoke
                    (new DisplayUIDelagate(_displayUI));
            }
            else
            {
                _displayUI();
            }
        }

        private void _displayUI()
        {
            if (_isMainGroupBarFilled)
            {
                return;
            }
            // Layout is suspended while both items are added and resumed once at the end.
            DesktopManager.MainForm.SuspendLayout();


            EaiGroupViewItemInfo elementGroupViewItem = null;


            Image img = null;



            string title = ArchiveCapabilities.AuthorizationPortalName;

            // When archiving is not usable, no page is built, and _refGroup, _refPage and both
            // page fields stay null.
            if (ArchiveCapabilities.Instance.IsUsabledArchive())
            {
                _archivagePage = new EaiArchivagePage(
                                        SharedManager.MainManager,
                                        this,
                                        _mainManager.ArchiveManager);

                elementGroupViewItem = new EaiGroupViewItemInfo(EaiDesktopArchive.GetArchivesTag(DesktopManager),
                                                                EaiDesktopArchiveStringsBase.IconArchiveLabel);

                elementGroupViewItem.ImageIndex = 0;


                elementGroupViewItem.Control = _archivagePage as EaiIPage;
                elementGroupViewItem.Tag = "Archives";
                // The value returned by AddGroupViewItem becomes _refPage, and the item's
                // ParentTag, read after the add, becomes _refGroup.
                _refPage = DesktopManager.AddGroupViewItem(elementGroupViewItem, true);
                _refGroup = elementGroupViewItem.ParentTag;

                _archivagePage.ManagerArchive = _mainManager.ArchiveManager;

                // The navigation page is built with no image and empty strings, titled with the
                // authorization portal name.
                _navigationPageArchive = new EaiNavigationPage(DesktopManager.MainForm, img,
                                                               string.Empty, string.Empty,
                                                                  title);
                // A second item for the portal page goes under the supervision tag, tagged
                // StandardPageEnum.Portal.
                elementGroupViewItem = new EaiGroupViewItemInfo(DesktopManager.SupervisionTag,
                                                                 ArchiveCapabilities.Instance.AuthorizationPortalArchiveName);

                elementGroupViewItem.ImageIndex = 0;


                elementGroupViewItem.Control = _navigationPageArchive as EaiIPage;
                elementGroupViewItem.Tag = StandardPageEnum.Portal;
                DesktopManager.AddGroupViewItem(elementGroupViewItem, false);
                // Runs only after _navigationPageArchive is assigned, because the URL method
                // writes to it.
                InitAuthorizationPortalUrl();
            }



            DesktopManager.MainForm.ResumeLayout();
            _isMainGroupBarFilled = true;
        }

        /// <summary>
        /// The portal page exists only once the pages are shown and archiving is usable.
        /// </summary>
        public override void RefreshAllPages(object from)
        {
            // The portal page exists only once the pages are shown and archiving is usable.
            if (_navigationPageArchive != null)
                InitAuthorizationPortalUrl();
        }

        /// <summary>
        /// Picks the portal URL and post data in three cases: a configured ArchivePortalUrl, a
        /// capability URL, or the default URL. For example, a configured "portal?user=[CustomerId]"
        /// with login "u1" gives the default location "portal" and the post data "user=u1".
        /// </summary>
        public void InitAuthorizationPortalUrl()
        {
            EaiLogin eaiLogin = _sharedManager.GetAuthorizationPortalLogin();
            EaiConfigurationInfo eaiConfiguration =
            _sharedManager.LoadConnexionConfiguration();
            String defaultLocation = null;
            string location = null;
            if (eaiConfiguration.ArchivePortalUrl != null)
            {
                int i = eaiConfiguration.ArchivePortalUrl.IndexOf('?');
                defaultLocation = i < 0 ? eaiConfiguration.ArchivePortalUrl
                                        : eaiConfiguration.ArchivePortalUrl.Substring(0, i);

                // With no '?' or no stored login, only the part before '?' (or the whole URL) is
                // used, and the post data is left as it was.
                if (eaiLogin != null && i >= 0)
                {
                    location = eaiConfiguration.ArchivePortalUrl.Substring(i + 1);
                    location = location.Replace(
                            "[CustomerId]",
                            eaiLogin.Login);
                    location = location.Replace(
                              "[Password]",
                              eaiLogin.DecryptPassword);

                    _navigationPageArchive.PostData = location;
                    _navigationPageArchive.DefaultPostData = location;

                }
            }
            else
            if (!String.IsNullOrEmpty(ArchiveCapabilities.Instance.AuthorizationArchivePortalUrl))
            {
                if (eaiLogin != null)
                {
                    location = ArchiveCapabilities.Instance.GetAuthorizationPostData(
                                    eaiLogin.Login, eaiLogin.DecryptPassword);

                    _navigationPageArchive.PostData = location;
                    _navigationPageArchive.DefaultPostData = location;
                    defaultLocation = ArchiveCapabilities.Instance.AuthorizationArchivePortalUrl;
                }
                else
                {
                    defaultLocation = ArchiveCapabilities.Instance.DefaultAuthorizationPortalUrl;
                }
            }
            else
            {
                defaultLocation = ArchiveCapabilities.Instance.DefaultAuthorizationPortalUrl;
            }


            // Both the default URL and the current URL are set, so the page points at the chosen
            // location.
            _navigationPageArchive.DefaultUrl = defaultLocation;
            _navigationPageArchive.Url = defaultLocation;
        }
        #endregion










        #region IEaiUIService Members

        public override void RegisterUI()
        {
            // Registers this service with ArchivesAdaptorAgent, then shows the pages.
            ArchivesAdaptorAgent.Register(this);

            DisplayUI();
        }


        #endregion

        #region Methodes


        /// <summary>
        /// Entry point for an archive request, run on the caller's thread; it queues the request
        /// and returns without waiting for it.
        /// </summary>
        public void PostArchive(string IdAppelant, ArchivesInfo archive)
        {
            _postArchive(IdAppelant, archive);
        }

        private void _postArchive(string IdAppelant, ArchivesInfo archive)
        {
            // Selects the archive panel synchronously before queuing, because on another thread
            // this goes through Invoke.
            SelectGroupPanelArchive();
            ArchiveCommand archiveCommand = new ArchiveCommand();
            
        

            if (_portalInfo != null)
            {
                UbiLog.Debug("Login : " + _portalInfo.Login);
            }
            UbiLog.Debug("archive de : " + _applicationInfo.Name + "|" + _applicationInfo.ProductId);
            UbiLog.Debug("SourceData : " + archive.SourceData + "|" + archive.SourceArchive + "|" + archive.TargetArchive + "|" + archive.TargetTOC + "|");
            archiveCommand.archive = archive;
            archiveCommand.idAppelant = IdAppelant;
            // The first request creates the worker. Later requests reuse it while it is alive. The
            // worker lets go of _showDialog under the same lock when it finds the list empty.
            lock (_listCommand.SyncRoot)
            {
                if (_showDialog == null)
                {
                    _listCommand.Add(archiveCommand);
                    _showDialog = new Thread(new ThreadStart(DoWork));
                }
                else
                {
                    _listCommand.Add(archiveCommand);
                    if (!_showDialog.IsAlive)
                    {
                        _showDialog = new Thread(new ThreadStart(DoWork));
                    }
                }
                // A new Thread that has not been started reports IsAlive false, so this starts a
                // newly made worker and skips one that is already running.
                if (!_showDialog.IsAlive)
                {
                    _showDialog.Start();
                }
            }
        }
        /// <summary>
        /// One queued request: the archive description and the caller's identifier.
        /// </summary>
        internal class ArchiveCommand
        {
            public ArchivesInfo archive;
            public string idAppelant;
        }

        /// <summary>
        /// Handles the command at the head of the list and removes it only at the end, so the list
        /// stays non-empty while it works and PostArchive does not start a second worker. Commands
        /// added meanwhile are handled by the same loop.
        /// </summary>
        public void DoWork()
        {
            while (_hasCommand())
            {
                ArchiveCommand archiveCommand = (ArchiveCommand)_listCommand[0];
                ArchivesInfo archive = archiveCommand.archive;
                TypeActionGravageEnum actionMU;

                string idAppelant = archiveCommand.idAppelant;

                // When creation yields null, the dialog and the action are skipped and the command
                // is just removed.
                IArchive iArchive = _createArchive(idAppelant, archive);

                if (iArchive != null)
                {
                    if (_portalInfo != null)
                    {
                        // Stores the portal credentials as a portal login keyed by the new
                        // archive's identifier.
                        _sharedManager.CreatePortalLogin(iArchive.Identifiant, _portalInfo.Login, _portalInfo.Password, false);
                    }
                    if (DesktopManager.MainForm.InvokeRequired)
                    {
                        // Invoke blocks the worker until the startup dialog closes, so requests
                        // are handled one at a time.
                        actionMU = (TypeActionGravageEnum)DesktopManager.MainForm.Invoke
                           (new CheckAndCreateApplicationFolder(_checkAndCreateApplicationFolder));
                    }
                    else
                    {
                        actionMU = _checkAndCreateApplicationFolder();
                    }

                    if (DesktopManager.MainForm.InvokeRequired)
                    {
                        object[] myArray = new object[] { actionMU, iArchive };

                        DesktopManager.MainForm.Invoke
                            (new ActionGravage(_actionGravage), myArray);
                    }
                    else
                    {
                        _actionGravage(actionMU, iArchive);
                    }
                }
                // Removes the command by reference once its dialogs have closed.
                _listCommand.Remove(archiveCommand);
            }
        }





        /// <summary>
        /// Whether a request waits. When none does, the worker clears _showDialog under the lock
        /// that PostArchive takes, so a request added after this starts a new worker.
        /// </summary>
        private bool _hasCommand()
        {
            lock (_listCommand.SyncRoot)
            {
                if (_listCommand.Count > 0)
                    return true;
                _showDialog = null;
                return false;
            }
        }

        internal delegate void AddElement(IArchive id);

        /// <summary>
        /// graver and enregistrer both show the same modal dialog with their own action, transferer
        /// hands the archive to the page, and any other value does nothing. In every case the
        /// archive is read again by identifier to refresh its state, and volatile logins are
        /// removed.
        /// </summary>
        private void _actionGravage(TypeActionGravageEnum action, IArchive archive)
        {
            ArchiveDefArchive fForm = null;
            IArchive iarchive = archive;
            switch (action)
            {
                case TypeActionGravageEnum.graver:
                    fForm = new ArchiveDefArchive(this, _mainManager.ArchiveManager, archive, action);
                    fForm.ShowDialog();
                    break;
                case TypeActionGravageEnum.enregistrer:
                    fForm = new ArchiveDefArchive(this, _mainManager.ArchiveManager, archive, action);
                    fForm.ShowDialog();
                    break;
                case TypeActionGravageEnum.transferer:
                    _archivagePage.TransfertArchive(archive);

                    break;
            }
            _archivagePage.ModificationVisuelEtatArchive(_mainManager.ArchiveManager.GetArchive(iarchive.Identifiant));
            _sharedManager.RemoveVolatileLogins();
        }

        /// <summary>
        /// Brings the main form to the front, selects the archive page, and shows the startup
        /// dialog. OK returns the dialog's TypeAction after an application-launch row is found;
        /// Cancel removes volatile logins and returns rien.
        /// </summary>
        private TypeActionGravageEnum _checkAndCreateApplicationFolder()
        {
            DesktopManager.MainForm.TopMost = true;

            DesktopManager.SelectGroupPageWithCondition(_refGroup, _refPage, _refGroup, _refPage, null);
            ArchiveFormStartup formStart = new ArchiveFormStartup(ArchiveFormStartupEnum.dcom);
            DesktopManager.MainForm.TopMost = false;
            if (formStart.ShowDialog(DesktopManager.MainForm) == DialogResult.OK)
            {
                // Looks for launch rows matching both product id and version first, then falls
                // back to product id alone; with no match at all the result is rien.
                UbiList<IApplicationLaunch> listAppIArchive = _mainManager.ArchiveManager.GetApplicationLaunchs(
                                                                       "CodeApplication=" + UbiString.Quote(_applicationInfo.ProductId) + " AND version=" +
                                                                       UbiString.Quote(_applicationInfo.Version), null, null, false);
                if (listAppIArchive.Count == 0)
                {
                    listAppIArchive = _mainManager.ArchiveManager.GetApplicationLaunchs("CodeApplication=" + UbiString.Quote(_applicationInfo.ProductId), null, null, false);
                }
                if (listAppIArchive.Count == 0)
                {
                    return TypeActionGravageEnum.rien;
                }

                // When the group has no item named after the first matching application, that
                // application is made visible and the tree header and group bar are refreshed.
                if (!DesktopManager.CheckItemGroupName(_refGroup, listAppIArchive[0].ApplicationName))
                {
                    listAppIArchive[0].UpdateApplicationLaunchVisibleState(true);
                    _archivagePage.UpdateTreeHeader();
                    DesktopManager.MainForm.RefreshGroupBar();
                }

                return formStart.TypeAction;

            }
            _sharedManager.RemoveVolatileLogins();
            return TypeActionGravageEnum.rien;
        }

        /// <summary>
        /// Creates the archive. If it has no summary items, downloads the application names and
        /// standard model TOC, then recreates the archive. If it is still empty, deletes it, warns
        /// the user and returns null; otherwise adds it to the page and returns it.
        /// </summary>
        private IArchive _createArchive(String Id, ArchivesInfo archivesInfo)
        {
            Console.WriteLine(DateTime.Now);
             Thread.Sleep(1000);
            Console.WriteLine("avant creation:" + DateTime.Now.ToString());
             IArchive iarchive = _mainManager.ArchiveManager.CreateArchive(Id, archivesInfo, _applicationInfo);                       

            
            bool downloadResult = false;

            if (iarchive != null)
            {
                if (iarchive.ArchiveSummuryItem.Count == 0)
                {
                    EaiLogin logSpecialArchive = null;
                    // The random suffix gives the temporary login its own service name, used both
                    // to read it back and to delete it.
                    Random rnd = new Random();
                    int r = rnd.Next();
                    string login = "tempArchive_" + r.ToString();
                    if (_portalInfo != null)
                    {
                        // A temporary login is made only when portal info was supplied and no
                        // authorization portal login exists; otherwise the downloads get a null
                        // login.
                        if (_sharedManager.GetAuthorizationPortalLogin() == null)
                        {
                            _sharedManager.CreateLogin(login, _portalInfo.Login, _portalInfo.Password, false);
                            logSpecialArchive = (_sharedManager.GetLoginByServiceName(login));
                        }
                    }
                    try
                    {
                        downloadResult =
                            _mainManager.ArchiveManager.DownloadApplicationNames(
                                false, logSpecialArchive);
                        if (downloadResult)
                        {
                            downloadResult =
                                _mainManager.ArchiveManager.DownloadStandardModelTOC(false, logSpecialArchive);

                        }

                    }
                    catch
                    {
                        UbiAlert.Error(Eai.Services.Archives.Model.Archive.ArchiveCapabilities.Instance.FullApplicationName,
                                                                          EaiDesktopArchiveStringsBase.ErrorMAJArchiveTable);
                    }
                    finally
                    {
                        // The temporary login is deleted whether or not the downloads succeed, but
                        // only when it was created.
                        if (logSpecialArchive != null)
                        {
                            _sharedManager.DeleteLogin(login);
                        }
                    }
                }
            }
            else
            {
                return null;
            }

            // Only when both downloads succeed is the first archive deleted and created again, so
            // it can pick up the downloaded tables.
            if (downloadResult)
            {
                UbiErrorContainer error = new UbiErrorContainer();
                Console.WriteLine("DeleteArchive" + iarchive.Identifiant);
                _mainManager.ArchiveManager.DeleteArchive(iarchive, error);
                iarchive = _mainManager.ArchiveManager.CreateArchive(Id, archivesInfo, _applicationInfo);
                if (iarchive == null)
                {
                    return null;
                }
            }
            if (iarchive.ArchiveSummuryItem.Count == 0)
            {
                UbiErrorContainer error = new UbiErrorContainer();
                Console.WriteLine("DeleteArchive" + iarchive.Identifiant);
                _mainManager.ArchiveManager.DeleteArchive(iarchive, error);

                // Brings the form to the front first, then shows the warning owned by the main
                // form; through Invoke both calls block the worker until they finish.
                if (DesktopManager.MainForm.InvokeRequired)
                {
                    DesktopManager.MainForm.Invoke
                           (new AppendToTop(_appendToTop));
                    object[] myArray = new object[] { DesktopManager.MainForm, EaiDesktopArchiveStringsBase.ArchiveFichierAbsent,
                                                      DesktopManager.MainForm.Text,
                                                      MessageBoxButtons.OK, MessageBoxIcon.Exclamation};
                   
                    DesktopManager.MainForm.Invoke
                        (new MessageBoxShow_Onwer(MessageBox.Show), myArray);
                }
                else
                {
                    _appendToTop();
                    MessageBox.Show(DesktopManager.MainForm, EaiDesktopArchiveStringsBase.ArchiveFichierAbsent,
                                                              DesktopManager.MainForm.Text,
                                                              MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                return null;
            }
            else
            {
                if (DesktopManager.MainForm.InvokeRequired)
                {
                    object[] myArray = new object[] { iarchive };

                    // BeginInvoke adds the archive to the page without making the worker wait.
                    DesktopManager.MainForm.BeginInvoke
                        (new AddElement(_archivagePage.AddElement), myArray);
                }
                else
                {
                    _archivagePage.AddElement(iarchive);
                }
            }
            return iarchive;
        }

        private delegate void AppendToTop();
        #endregion Methodes
        #region IEaiUIService Members
        /// <summary>
        /// Selects the panel named after this service, "Archives", with an empty type, calling
        /// through Invoke when not on the UI thread; the result is discarded.
        /// </summary>
        public void SelectGroupPanelArchive()
        {
            if (DesktopManager.MainForm.InvokeRequired)
            {
                object[] myArray = new object[] { this.Name, "" };

                DesktopManager.MainForm.Invoke
                    (new SelectGroupPanel(DesktopManager.MainForm.SelectGroupPanel), myArray);
                return;
            }

            DesktopManager.MainForm.SelectGroupPanel(this.Name, "");

        }
        #endregion

        /// <summary>
        /// Sets TopMost on and then off again to raise the main form without leaving it pinned on
        /// top.
        /// </summary>
        private void _appendToTop()
        {
            DesktopManager.MainForm.TopMost = true;
            UbiLog.Debug("ArchiveFormStartup .ToTop");
            DesktopManager.MainForm.TopMost = false;
        }


        #region IDisposable Members

        /// <summary>
        /// Only the managed pages are released, and only when disposing is true; a call with false
        /// does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_navigationPageArchive != null)
                {
                    _navigationPageArchive.Dispose();
                }
                if (_archivagePage != null)
                {
                    _archivagePage.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }



        #endregion

        /// <summary>
        /// Static backing field for ConnectionInfo, shared by every instance.
        /// </summary>
        private static SbfSqlConnectionInfo _connectionInfo;

        /// <summary>
        /// The worker thread. It is null before the first request and after a worker finds the list
        /// empty, and it is read and written under the list's SyncRoot.
        /// </summary>
        private Thread _showDialog = null;
        /// <summary>
        /// Queue of ArchiveCommand in arrival order: PostArchive appends, and DoWork reads and
        /// removes from the front.
        /// </summary>
        private ArrayList _listCommand;


       


    }
}
