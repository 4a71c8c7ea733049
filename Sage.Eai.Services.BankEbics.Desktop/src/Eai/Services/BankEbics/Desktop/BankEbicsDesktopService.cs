/*
 * Hosts the bank EBICS module inside the desktop shell. It builds the navigation groups and pages,
 * returns read-only snapshots of banks, sessions and connection history as protocol objects, and
 * starts the bank wizard and transfers for callers. The shell sets it up in two steps.
 * InitializeMainManager fills _mainManager and _sharedManager, and RegisterUI registers with
 * EbicsAdaptorAgent and builds the UI. The wizard, transfer and portal-login methods all go
 * through _bkEPage or _navigationPageBanking, which exist only after the UI has been built.
 * Initialize is optional and only supplies product and portal data that the transfer methods pass
 * on.
 */
using System;
using System.Drawing;
using Eai.Shell.Desktop.Services;

namespace Eai.Services.BankEbics.Desktop
{
    public class BankEbicsDesktopService : EaiDesktopService, System.IDisposable
    {
        /// <summary>
        /// A copy of the shared manager taken in InitializeMainManager, read by the portal-URL and
        /// transfer methods; the SharedManager property below goes back through _mainManager on
        /// every read instead.
        /// </summary>
        Eai.Shell.Model.Shared.IEaiSharedManager _sharedManager;
        public override Eai.Shell.Model.Shared.IEaiSharedManager SharedManager { get { return _mainManager.EaiMainManager.SharedManager; } }
        /// <summary>
        /// The module's main manager from the bizlog cache container; it stays null until
        /// InitializeMainManager runs, and every bank query and page constructor goes through it.
        /// </summary>
        Eai.Services.BankEbics.Model.Main.IBkEMainManager _mainManager;
        /// <summary>
        /// The single administration page object; every group and sub-group item built in
        /// _displayUI points its Control at this same instance and differs only by Tag.
        /// </summary>
        private BkEBankEbicsPage _bkEPage;
        /// <summary>
        /// Set only by Initialize; while it is null, transfers receive no product info.
        /// </summary>
        Eai.Shell.Adaptor.EaiApplicationInfo _applicationInfo;
        Eai.Shell.Adaptor.EaiPortalInfo _portalInfo;
        Eai.Services.BankEbics.Model.Bank.IBkEBankManager _bkEManager;
        /// <summary>
        /// The embedded browser page for the authorization portal; _displayUI creates it and
        /// InitAuthorizationPortalUrl then gives it its URL and POST data.
        /// </summary>
        Eai.Shell.Desktop.EaiNavigationPage _navigationPageBanking;
        public bool NeedPassword
        {
            get { return _needPassword; }
            set { _needPassword = value; }
        }
        /// <summary>
        /// Starts true and is set to false by both transfer workers; in this class only the
        /// NeedPassword setter can make it true again.
        /// </summary>
        bool _needPassword = true;
        BkESignaturePresentation _signatureEbicsPage;
        BkESignaturePreuve _signatureEbicsPreuve;
        /// <summary>
        /// Static, so once it is built, one connection description is shared by every instance in
        /// the process.
        /// </summary>
        static Ubiquis.Kernel.Sql.SbfSqlConnectionInfo _connectionInfo;

        public BankEbicsDesktopService(EaiDesktopManager desktopManager)
            : base(desktopManager)
        {
        }

        protected override void InitializeWorld()
        {
            base.InitializeWorld();
            // Reading BkEWorld.Instance evaluates the bizlog world singleton at
            // world-initialization time, after the base world setup has run.
            Eai.Services.BankEbics.Bizlog.Main.BkEWorld world = Eai.Services.BankEbics.Bizlog.Main.BkEWorld.Instance;
        }

        protected override void InitializeMainManager()
        {
            base.InitializeMainManager();
            // The base call runs first; then the module's main manager is taken from the cache
            // container and the shared manager is captured from it, so both fields are set
            // together.
            _mainManager = Eai.Services.BankEbics.Bizlog.Main.BkECacheContainer.MainManager;
            _sharedManager = _mainManager.EaiMainManager.SharedManager;
        }

        /// <summary>
        /// A public hook that lets a test harness run the protected initialization without going
        /// through the shell.
        /// </summary>
        public void UnitTestInitializeMainManager()
        {
            InitializeMainManager();
        }

        internal static Ubiquis.Kernel.Sql.SbfSqlConnectionInfo ConnectionInfo
        {
            get
            {
                // Built once, on first access, from the shell's current SQL dialect with its URL,
                // login and password; from then on the cached object is returned, so later dialect
                // changes are not picked up.
                if (_connectionInfo == null)
                {
                    Ubiquis.Kernel.Sql.UbiSqlDialect sqlDialect = Eai.Shell.Bizlog.Main.EaiCacheContainer.Container.GetDialect();
                    _connectionInfo = new Ubiquis.Kernel.Sql.SbfSqlConnectionInfo(sqlDialect, sqlDialect.Url, sqlDialect.Login, sqlDialect.Password);
                }
                return _connectionInfo;
            }
        }

        /// <summary>
        /// Only stores the two objects; _executeTransfert and _executeTransfertPaie read them
        /// later, so this must be called before a transfer for product and portal data to be passed
        /// along.
        /// </summary>
        public void Initialize(Eai.Shell.Adaptor.EaiApplicationInfo applicationInfo, Eai.Shell.Adaptor.EaiPortalInfo portalInfo)
        {
            _applicationInfo = applicationInfo;
            _portalInfo = portalInfo;
        }

        public override void RegisterUI()
        {
            // Registration happens before any page exists, because DisplayUI is what creates
            // _bkEPage and the other pages.
            EbicsAdaptorAgent.Register(this);
            DisplayUI();
        }


        public override void DisplayUI()
        {
            // Each call builds new page objects and adds all the group items again through the
            // desktop manager.
            _displayUI();
        }

        public override void ConfigurationWindow()
        {
        }

        public override void RefreshAllPages(object from)
        {
        }


        private void _displayUI()
        {
            // All items share one image list; the administration group uses image 0 and every
            // other declarations item uses image 1.
            bkERessources resources = new Eai.Services.BankEbics.Desktop.bkERessources();

            Eai.Shell.Desktop.Main.EaiGroupViewItemInfo groupViewItemInfo = null;
            Image imagePortalLink = null;
            // Created first because every item below, and the DataBinding passed to the signature
            // page, depend on it.
            _bkEPage = new BkEBankEbicsPage(this, _mainManager);

            // Because Control is the same page for every item, the Tag string is what tells one
            // entry from another.
            groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomGrpAdministration);
            groupViewItemInfo.LargeImageList = resources.ListImage;
            groupViewItemInfo.SmallImageList = resources.ListImage;
            groupViewItemInfo.ImageIndex = 0;
            groupViewItemInfo.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
            groupViewItemInfo.Tag = BkEBankEbicsStringsBase.NomGrpAdministration;
            base.DesktopManager.AddGroupViewItem(groupViewItemInfo, true);

            // The three sub-groups hang under the administration group created above, so
            // groupViewItemInfo must still hold that group for each AddSubGroupViewItem call; it
            // is reassigned only after them.
            Eai.Shell.Desktop.Main.EaiGroupViewItemInfo item1;

            item1 = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomSousGrpBanque);
            item1.LargeImageList = resources.ListImage;
            item1.SmallImageList = resources.ListImage;
            item1.ImageIndex = 1;
            item1.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
            item1.Tag = BkEBankEbicsStringsBase.NomSousGrpBanque;
            base.DesktopManager.AddSubGroupViewItem(groupViewItemInfo, item1, true);

            item1 = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomSousGrpServices);
            item1.LargeImageList = resources.ListImage;
            item1.SmallImageList = resources.ListImage;
            item1.ImageIndex = 1;
            item1.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
            item1.Tag = BkEBankEbicsStringsBase.NomSousGrpServices;
            base.DesktopManager.AddSubGroupViewItem(groupViewItemInfo, item1, true);

            item1 = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomSousGrpSession);
            item1.LargeImageList = resources.ListImage;
            item1.SmallImageList = resources.ListImage;
            item1.ImageIndex = 1;
            item1.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
            item1.Tag = BkEBankEbicsStringsBase.NomSousGrpSession;
            base.DesktopManager.AddSubGroupViewItem(groupViewItemInfo, item1, true);

            // From here groupViewItemInfo is reused for top-level groups, one new object per call.
            groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomGrpCommunication);
            groupViewItemInfo.LargeImageList = resources.ListImage;
            groupViewItemInfo.SmallImageList = resources.ListImage;
            groupViewItemInfo.ImageIndex = 1;
            groupViewItemInfo.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
            groupViewItemInfo.Tag = BkEBankEbicsStringsBase.NomGrpCommunication;
            base.DesktopManager.AddGroupViewItem(groupViewItemInfo, true);

            groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomGrpJournal);
            groupViewItemInfo.LargeImageList = resources.ListImage;
            groupViewItemInfo.SmallImageList = resources.ListImage;
            groupViewItemInfo.ImageIndex = 1;
            groupViewItemInfo.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
            groupViewItemInfo.Tag = BkEBankEbicsStringsBase.NomGrpJournal;
            base.DesktopManager.AddGroupViewItem(groupViewItemInfo, true);

            groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomGrpSauvegarde);
            groupViewItemInfo.LargeImageList = resources.ListImage;
            groupViewItemInfo.SmallImageList = resources.ListImage;
            groupViewItemInfo.ImageIndex = 1;
            groupViewItemInfo.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
            groupViewItemInfo.Tag = BkEBankEbicsStringsBase.NomGrpSauvegarde;
            base.DesktopManager.AddGroupViewItem(groupViewItemInfo, true);

            // The signer and signature-history groups are added only when the multi-signature
            // preference is on; otherwise four top-level groups are added under the declarations
            // tag.
            if (Eai.Shell.Bizlog.Main.EaiPreferences.IsWithMultiSignature)
            {
                groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomGrpSignataire);
                groupViewItemInfo.LargeImageList = resources.ListImage;
                groupViewItemInfo.SmallImageList = resources.ListImage;
                groupViewItemInfo.ImageIndex = 1;
                groupViewItemInfo.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
                groupViewItemInfo.Tag = BkEBankEbicsStringsBase.NomGrpSignataire;
                base.DesktopManager.AddGroupViewItem(groupViewItemInfo, true);


                groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(BkEDesktopBankEbics.GetDeclarationsTag(base.DesktopManager), BkEBankEbicsStringsBase.NomGrpHistoriqueToSignature);
                groupViewItemInfo.LargeImageList = resources.ListImage;
                groupViewItemInfo.SmallImageList = resources.ListImage;
                groupViewItemInfo.ImageIndex = 1;
                groupViewItemInfo.Control = _bkEPage as Eai.Shell.Desktop.Main.EaiIPage;
                groupViewItemInfo.Tag = BkEBankEbicsStringsBase.NomGrpHistoriqueToSignature;
                base.DesktopManager.AddGroupViewItem(groupViewItemInfo, true);

            }

            string url = Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.AuthorizationBankEbicsPortalUrl;

            // The page starts on AuthorizationBankEbicsPortalUrl with no image and empty post
            // data; InitAuthorizationPortalUrl at the end of this method replaces the URL and may
            // set a POST body.
            _navigationPageBanking = new Eai.Shell.Desktop.EaiNavigationPage(base.DesktopManager.MainForm, imagePortalLink, url, string.Empty, Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.AuthorizationPortalName);
            // The portal, signature and proof pages are filed under the supervision tag, each with
            // the portal name as its caption, and are added with false where the declarations
            // items use true.
            groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(DesktopManager.SupervisionTag, Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.AuthorizationPortalName);
            groupViewItemInfo.ImageIndex = 0;
            groupViewItemInfo.Control = _navigationPageBanking;
            groupViewItemInfo.Tag = Eai.Shell.Desktop.Main.StandardPageEnum.AdministrationPortail;
            DesktopManager.AddGroupViewItem(groupViewItemInfo, false);


            // The signature page and the main page reference each other: it receives the main
            // page's DataBinding, the main page takes it as SignaturePage, and it gets the main
            // page back as BkPages; the proof page below is wired the same way, without the
            // binding.
            _signatureEbicsPage = new BkESignaturePresentation(this, _mainManager, _bkEPage.DataBinding);
            _bkEPage.SignaturePage = _signatureEbicsPage;
            _signatureEbicsPage.BkPages = _bkEPage;
            groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(DesktopManager.SupervisionTag, Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.AuthorizationPortalName);
            groupViewItemInfo.ImageIndex = 0;
            groupViewItemInfo.Control = _signatureEbicsPage;
            groupViewItemInfo.Tag = "Signature";
            DesktopManager.AddGroupViewItem(groupViewItemInfo, false);
            _signatureEbicsPage.UrlCmd = @"c:\bidon\test1.pdf";

            _signatureEbicsPreuve = new BkESignaturePreuve(this, _mainManager);
            _bkEPage.SignaturePreuve = _signatureEbicsPreuve;
            _signatureEbicsPreuve.BkPages = _bkEPage;
            groupViewItemInfo = new Eai.Shell.Desktop.Main.EaiGroupViewItemInfo(DesktopManager.SupervisionTag, Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.AuthorizationPortalName);
            groupViewItemInfo.ImageIndex = 0;
            groupViewItemInfo.Control = _signatureEbicsPreuve;
            groupViewItemInfo.Tag = "Preuve";
            DesktopManager.AddGroupViewItem(groupViewItemInfo, false);
            _signatureEbicsPreuve.UrlCmd = @"";

            // Must run after _navigationPageBanking is created above, since it writes into that
            // page.
            InitAuthorizationPortalUrl();
        }

        /// <summary>
        /// Picks the portal URL and any POST body in this order of preference: the EbicsFluxUrl
        /// connection setting, then the capability URL when a login exists, then the capability
        /// default; the result becomes both the current and the default URL of the navigation page.
        /// </summary>
        public void InitAuthorizationPortalUrl()
        {
            Eai.Shell.Model.Shared.EaiLogin login = _sharedManager.GetAuthorizationPortalLogin();
            Eai.Shell.Model.Shared.EaiConfigurationInfo configuration = _sharedManager.LoadConnexionConfiguration();
            string url = null;

            string postData = null;
            // Only the part before the first '?' is the URL and the rest is the POST body
            // template. If EbicsFluxUrl has no '?', the whole value is the URL and no post data
            // is sent.
            if (!string.IsNullOrEmpty(configuration.EbicsFluxUrl))
            {
                int pos = configuration.EbicsFluxUrl.IndexOf('?');
                url = pos < 0 ? configuration.EbicsFluxUrl : configuration.EbicsFluxUrl.Substring(0, pos);
                // When there is a '?' but no stored login, no body is built and the page keeps
                // whatever PostData it already had.
                if (login != null && pos >= 0)
                {
                    // With EbicsFluxUrl "X?id=[CustomerId]&pw=[Password]", login "C1" and password
                    // "a b", url becomes "X" and the body "id=C1&pw=a%20b"; only the password is
                    // percent-escaped, and the customer id is inserted as is.
                    postData = configuration.EbicsFluxUrl.Substring(pos + 1);
                    postData = postData.Replace("[CustomerId]", login.Login);
                    postData = postData.Replace("[Password]", Uri.EscapeDataString(login.DecryptPassword));
                    _navigationPageBanking.PostData = postData;
                    _navigationPageBanking.DefaultPostData = postData;
                }
            }
            else
            {
                // Without EbicsFluxUrl, the default portal URL is used unless a login exists and
                // the capability URL is non-empty; only then is a body built from the login by
                // GetAuthorizationPostData.
                url = Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.DefaultAuthorizationPortalUrl;
                if (login != null && !string.IsNullOrEmpty(Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.AuthorizationBankEbicsPortalUrl))
                {
                    url = Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.AuthorizationBankEbicsPortalUrl;
                    if (login != null)
                    {
                        postData = Eai.Services.BankEbics.Model.Bank.BankEbicsCapabilities.Instance.GetAuthorizationPostData(login.Login, login.DecryptPassword);
                        _navigationPageBanking.PostData = postData;
                        _navigationPageBanking.DefaultPostData = postData;
                    }
                }
            }
            // Both URLs are overwritten on every call, so calling again after the stored login or
            // configuration changes re-targets the page.
            _navigationPageBanking.DefaultUrl = url;
            _navigationPageBanking.Url = url;

        }

        /// <summary>
        /// Fixed identity strings returned to the shell.
        /// </summary>
        public override string Name
        {
            get { return "BankEbics"; }
        }

        public override string Version
        {
            get { return "1.0"; }
        }

        public override string Description
        {
            get { return "VATBankEbics"; }
        }


        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Dispose(bool) is virtual, so a subclass can release its own resources there and this
        /// public method will reach it.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The public entry points hand off to private workers; the wizard worker does its own
        /// thread marshalling, and the transfer workers return whatever Guid the main page's
        /// transfer call returns.
        /// </summary>
        public Guid WizardBankEbics(Eai.Services.BankEbics.Protocol.BankEbicsInfo info)
        {
            return _wizardBankEbics(info);
        }

        /// <summary>
        /// The signature used to re-invoke _wizardBankEbics on the UI thread through Invoke.
        /// </summary>
        public delegate Guid DelegateWizardBankEbics(Eai.Services.BankEbics.Protocol.BankEbicsInfo info);

        public Guid ExecuteTransfert(Eai.Services.BankEbics.Protocol.BankEbicsOrder order)
        {
            return _executeTransfert(order);
        }

        public Guid ExecuteTransfertPaie(Eai.Services.BankEbics.Protocol.BankEbicsOrderPaie order)
        {
            return _executeTransfertPaie(order);
        }



        /// <summary>
        /// Builds one SessionInfo per stored session and one ServiceInfo per session service,
        /// sizing each array from Count and filling it in enumeration order, with values turned
        /// into strings by ToString; with no sessions the result holds an empty array, not null.
        /// </summary>
        public Eai.Services.BankEbics.Protocol.SessionsInfo GetSessionsInfo()
        {
            Eai.Services.BankEbics.Protocol.SessionsInfo sessionsInfo = new Eai.Services.BankEbics.Protocol.SessionsInfo();
            Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkESession> sessions = _mainManager.BankManager.GetAllSessions();

            sessionsInfo.TabSession = new Eai.Services.BankEbics.Protocol.SessionInfo[sessions.Count];
            int j = 0;
            foreach (Eai.Services.BankEbics.Model.Bank.BkESession s in sessions)
            {
                Eai.Services.BankEbics.Protocol.SessionInfo sessionInfo = new Eai.Services.BankEbics.Protocol.SessionInfo();

                sessionInfo.InstanceId = s.InstanceId.ToString();
                sessionInfo.HeureDebut = s.HeureDeb.ToString();
                sessionInfo.HeureFin = s.HeureFin.ToString();
                sessionInfo.NombreEssais = s.NbTentative.ToString();
                sessionInfo.NomSession = s.NomSession;

                sessionInfo.ListeService = new Eai.Services.BankEbics.Protocol.ServiceInfo[s.SessionService.Count];
                int i = 0;
                foreach (Eai.Services.BankEbics.Model.Bank.BkESessionService ss in s.SessionService)
                {

                    Eai.Services.BankEbics.Protocol.ServiceInfo serv = new Eai.Services.BankEbics.Protocol.ServiceInfo();
                    serv.NomBanque = ss.NomBanque;
                    serv.NomService = ss.NomService;
                    // The file path, EBICS type, service type and id come from the linked bank
                    // service, not from the session-service row itself.
                    serv.NomFichier = ss.ServiceBank.CheminFichier;
                    serv.TypeEbics = ss.ServiceBank.TypeEbics;
                    serv.TypeService = ss.ServiceBank.TypeService;
                    serv.InstanceId = ss.ServiceBank.InstanceId.ToString();
                    sessionInfo.ListeService[i] = serv;
                    i++;
                }
                sessionsInfo.TabSession[j] = sessionInfo;
                j++;
            }
            return sessionsInfo;
        }

        /// <summary>
        /// new Guid throws on a null or badly formed id before the try, so the catch below sees
        /// only lookup and copy errors.
        /// </summary>
        public Eai.Services.BankEbics.Protocol.HistoriquesInfo GetHistoriquesInfo(string guid)
        {
            Guid id = new Guid(guid);

            Eai.Services.BankEbics.Protocol.HistoriquesInfo historiqueInfo = new Eai.Services.BankEbics.Protocol.HistoriquesInfo();
            try
            {
                // The round trip through Guid means the lookup key is always the standard
                // hyphenated lowercase form, whatever format the caller used.
                Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion> historiques = _mainManager.BankManager.GetHistoriqueConnexionByHistoriqueByCmd(id.ToString());

                historiqueInfo.ListHistorique = new Eai.Services.BankEbics.Protocol.HistoriqueInfo[historiques.Count];
                int i = 0;
                foreach (Eai.Services.BankEbics.Model.Bank.BkEHistoriqueConnexion h in historiques)
                {
                    Eai.Services.BankEbics.Protocol.HistoriqueInfo hi = new Eai.Services.BankEbics.Protocol.HistoriqueInfo();
                    hi.DateModification = h.LastModificationStamp.ToString();
                    hi.EtatTransfert = h.EtatTransfert.ToString();
                    hi.FileName = h.FileName;
                    hi.LibelleConnexion = h.LibelleConnexion;
                    hi.LibelleErreur = h.LibelleErreur;
                    hi.NomBanque = h.NomBanque;
                    hi.NomService = h.NomService;
                    hi.NomSession = h.NomSession;
                    hi.OrderId = h.OrderId;
                    hi.Test = h.Test;
                    hi.InstanceId = h.InstanceId.ToString();
                    historiqueInfo.ListHistorique[i] = hi;
                    i++;
                }
            }
            catch (Exception ex)
            {
                // On failure the exception is only logged at debug level and the partly built
                // object is returned: ListHistorique is null if the lookup failed, or an array
                // with trailing null slots if a copy failed midway.
                Ubiquis.Kernel.Core.UbiLog.Debug("GetHistoriquesInfo:" + ex.InnerException);
            }
            return historiqueInfo;
        }

        /// <summary>
        /// The same count-sized copy as the other list methods, with each bank mapped through
        /// _getBank.
        /// </summary>
        public Eai.Services.BankEbics.Protocol.BanksInfo GetBanques()
        {
            Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEBankEbics> banks = _mainManager.BankManager.GetAllBankEbics();

            Eai.Services.BankEbics.Protocol.BanksInfo banksInfo = new Eai.Services.BankEbics.Protocol.BanksInfo();
            Eai.Services.BankEbics.Protocol.BankInfo[] tabBanks = new Eai.Services.BankEbics.Protocol.BankInfo[banks.Count];

            int i = 0;
            foreach (Eai.Services.BankEbics.Model.Bank.BkEBankEbics bk in banks)
            {
                tabBanks[i] = _getBank(bk);
                i++;
            }
            banksInfo.ListBankInfo = tabBanks;
            return banksInfo;
        }

        /// <summary>
        /// Parses the identifier as a Guid, throwing on bad input, and maps the single bank through
        /// the same _getBank that GetBanques uses.
        /// </summary>
        public Eai.Services.BankEbics.Protocol.BankInfo GetBanque(string identifiant)
        {
            Eai.Services.BankEbics.Model.Bank.BkEBankEbics bank = _mainManager.BankManager.GetBankEbics(new Guid(identifiant));

            return _getBank(bank);
        }

        /// <summary>
        /// Flattens one bank into the protocol object; the three certificates are reduced to their
        /// serial numbers, so CertificatX509_E002, CertificatX509_X002 and CertificatX509_A005 must
        /// each be set for the call to succeed, and services are copied through
        /// _getListeServiceBank.
        /// </summary>
        private Eai.Services.BankEbics.Protocol.BankInfo _getBank(Eai.Services.BankEbics.Model.Bank.BkEBankEbics bk)
        {
            Eai.Services.BankEbics.Protocol.BankInfo bankInfo = new Eai.Services.BankEbics.Protocol.BankInfo();
            bankInfo.InstanceId = bk.InstanceId.ToString();
            bankInfo.CertificatE002 = bk.CertificatX509_E002.SerialNumber;
            bankInfo.CertificatX002 = bk.CertificatX509_X002.SerialNumber;
            bankInfo.CodeBank = bk.CodeBank;
            bankInfo.DefaultCertificatA005 = bk.CertificatX509_A005.SerialNumber;
            bankInfo.DefaultUserId = bk.UserID;
            bankInfo.HostId = bk.HostID;
            bankInfo.Nom = bk.Nom;
            bankInfo.PartnerId = bk.PartnerID;
            bankInfo.Url = bk.UrlBank;
            bankInfo.ListService = _getListeServiceBank(bk.ServiceBank);
            return bankInfo;

        }

        /// <summary>
        /// Unlike the service copy in GetSessionsInfo, this one fills Test and reads the bank name
        /// through the service's BankEbics link.
        /// </summary>
        private Eai.Services.BankEbics.Protocol.ServiceInfo _getServiceBank(Eai.Services.BankEbics.Model.Bank.BkEServiceBank ser)
        {
            Eai.Services.BankEbics.Protocol.ServiceInfo serviceInfo = new Eai.Services.BankEbics.Protocol.ServiceInfo();
            serviceInfo.InstanceId = ser.InstanceId.ToString();
            serviceInfo.NomBanque = ser.BankEbics.Nom;
            serviceInfo.NomFichier = ser.CheminFichier;
            serviceInfo.NomService = ser.NomService;
            serviceInfo.TypeEbics = ser.TypeEbics;
            serviceInfo.TypeService = ser.TypeService;
            serviceInfo.Test = ser.Test;
            return serviceInfo;
        }

        private Eai.Services.BankEbics.Protocol.ServiceInfo[] _getListeServiceBank(Ubiquis.Kernel.Collections.UbiList<Eai.Services.BankEbics.Model.Bank.BkEServiceBank> listeService)
        {
            Eai.Services.BankEbics.Protocol.ServiceInfo[] ListServiceInfo = new Eai.Services.BankEbics.Protocol.ServiceInfo[listeService.Count];
            int i = 0;
            foreach (Eai.Services.BankEbics.Model.Bank.BkEServiceBank s in listeService)
            {
                ListServiceInfo[i] = _getServiceBank(s);
                i++;
            }
            return ListServiceInfo;
        }



        /// <summary>
        /// Always returns Guid.Empty, so callers get no id back from the wizard. When called off
        /// the UI thread, it re-invokes itself on the UI thread with the same argument and blocks
        /// until that call finishes; the window raise-and-lower therefore runs in both passes.
        /// </summary>
        Guid _wizardBankEbics(Eai.Services.BankEbics.Protocol.BankEbicsInfo info)
        {
            // Setting TopMost to true and then straight back to false lifts the main form above
            // other windows without leaving it pinned on top.
            _bringWindowToFront();
            _bringMainFormToBack();

            if (base.DesktopManager.MainForm.InvokeRequired)
            {
                object[] obj = { info };
                base.DesktopManager.MainForm.Invoke(new DelegateWizardBankEbics(_wizardBankEbics), obj);
            }
            else
            {
                // LockWizard is true only while the banking group panel is being selected, and it
                // is cleared before the wizard is launched with the page's data binding.
                _bkEPage.LockWizard = true;
                base.DesktopManager.MainForm.SelectGroupPanel(BkEBankEbicsStringsBase.NomGlobalBanque, null);
                _bkEPage.LockWizard = false;

                Eai.Services.BankEbics.Desktop.BkEWizardLaunch.LaunchWizardBank(_mainManager.BankManager, info, _bkEPage.DataBinding);

            }
            return Guid.Empty;

        }

        private delegate void BringWindowToFrontDelegate();

        /// <summary>
        /// Each of the two window helpers re-invokes itself through Invoke when called from another
        /// thread, so TopMost is only ever set on the UI thread.
        /// </summary>
        private void _bringWindowToFront()
        {
            if (base.DesktopManager.MainForm.InvokeRequired)
            {
                base.DesktopManager.MainForm.Invoke(new BringWindowToFrontDelegate(_bringWindowToFront));
            }
            else
            {
                base.DesktopManager.MainForm.TopMost = true;
            }
        }

        private void _bringMainFormToBack()
        {
            if (base.DesktopManager.MainForm.InvokeRequired)
            {
                base.DesktopManager.MainForm.Invoke(new BringWindowToFrontDelegate(_bringMainFormToBack));
            }
            else
            {
                base.DesktopManager.MainForm.TopMost = false;
            }
        }

        /// <summary>
        /// Turns off the password flag, raises the main form and opens the banking panel before
        /// handing the order to the page, whose Guid is returned unchanged.
        /// </summary>
        Guid _executeTransfert(Eai.Services.BankEbics.Protocol.BankEbicsOrder order)
        {
            _needPassword = false;

            _bringWindowToFront();
            _bringMainFormToBack();
            base.DesktopManager.MainForm.SelectGroupPanel(BkEBankEbicsStringsBase.NomGlobalBanque, null);
            // Product info stays null when Initialize was never called or was given a null
            // application info.
            Eai.Shell.Model.SagePortal.ProductInfo productInfo = null;
            if (_applicationInfo != null)
            {
                productInfo = new Eai.Shell.Model.SagePortal.ProductInfo();
                productInfo.ProductId = _applicationInfo.ProductId;
                productInfo.SerialNumber = _applicationInfo.SerialNumber;
                productInfo.Version = _applicationInfo.Version;
            }
            // A non-empty portal login from Initialize is stored as a portal login under a fixed
            // service name before the transfer starts.
            if (_portalInfo != null && !string.IsNullOrEmpty(_portalInfo.Login))
            {
                _sharedManager.CreatePortalLogin("Portail directDéclaration", _portalInfo.Login, _portalInfo.Password, true);
                _sharedManager.GetLoginByServiceName("Portail directDéclaration");
            }
            return _bkEPage.ExecuteTransfert(order, productInfo);
        }

        /// <summary>
        /// The same sequence as _executeTransfert, except that no portal login is created.
        /// </summary>
        Guid _executeTransfertPaie(Eai.Services.BankEbics.Protocol.BankEbicsOrderPaie order)
        {
            _needPassword = false;
            _bringWindowToFront();
            _bringMainFormToBack();
            base.DesktopManager.MainForm.SelectGroupPanel(BkEBankEbicsStringsBase.NomGlobalBanque, null);
            Eai.Shell.Model.SagePortal.ProductInfo productInfo = null;
            if (_applicationInfo != null)
            {
                productInfo = new Eai.Shell.Model.SagePortal.ProductInfo();
                productInfo.ProductId = _applicationInfo.ProductId;
                productInfo.SerialNumber = _applicationInfo.SerialNumber;
                productInfo.Version = _applicationInfo.Version;
            }
            return _bkEPage.ExecuteTransfertPaie(order, productInfo);
        }
    }
    /// <summary>
    /// The members take the default values 0 to 3 in declaration order, so reordering them changes
    /// any stored numeric value.
    /// </summary>
    public enum TypeNormeEnum
    {
        cfonb,
        sepa,
        swift,
        divers
    }

    /// <summary>
    /// The members are numbered 0 to 6 in declaration order; adding new roles at the end keeps the
    /// existing numeric values.
    /// </summary>
    public enum RoleEbics
    {
        Initialisation,
        InitialisationSignature,
        DonneeSignature,
        TransfertEmission,
        TransfertReception,
        ChangementClef,
        DonneeAutoSignature
    }
}
