/*
 * Hosts a WebBrowser ActiveX control as a page of the main form, with an address combo box, an OK
 * button and a close button above it. Navigation starts from Url (posting PostData when it is set)
 * through RefreshDisplay, the OK button or Enter, which all go through _pushInAddressList and
 * _goTo. NavigateComplete2 then records the reached address in a visit list, syncs the combo box
 * and enables or disables the main form's shared Next/Previous bar items. The page subscribes to
 * those shared bar items in its constructor and unsubscribes in Dispose. Hiding the page stops
 * loading and resets Url and PostData to the values captured at construction.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using AxSHDocVw;
using Eai.Shell.Desktop.Main;
using Janus.Windows.EditControls;
using Janus.Windows.UI.CommandBars;
using Ubiquis.Kernel.Core;

namespace Eai.Shell.Desktop
{
    public class EaiNavigationPage : UserControl, EaiIPage
    {
        /// <summary>
        /// Distinct addresses reached by this page, never trimmed; _currentUrlIndex stays -1 until
        /// the first navigation completes.
        /// </summary>
        private readonly ArrayList _urlsVisited = new ArrayList();
        /// <summary>
        /// Set only in NavigateComplete2, which copies them onto the main form's bar items; _goBack
        /// and _goForward do not read them.
        /// </summary>
        private bool _goBackEnabled;
        private bool _goForwardEnabled;
        /// <summary>
        /// Position in _urlsVisited of the last address reached by a top-level navigation.
        /// </summary>
        private int _currentUrlIndex = -1;
        /// <summary>
        /// Null when the parameterless constructor ran, which is why Dispose checks it before
        /// unsubscribing.
        /// </summary>
        private readonly EaiMainForm _mainForm;
        private string _title;

        // COMPONENTS ITEMS
        private IContainer components;
        private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
        private Janus.Windows.UI.Dock.UIPanel uiPanel0;
        private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
        private Panel panel1;
        private Panel panel2;
        private AxWebBrowser _axWebBrowserGate;
        private UIButton _buttonClose;
        private UIButton _buttonAddressOK;
        private UIComboBox _comboBoxAdvAddress;

        /// <summary>
        /// This constructor skips InitializeComponent, so _mainForm and the address controls stay
        /// null. Only the browser control is created.
        /// </summary>
        public EaiNavigationPage()
        {
            _axWebBrowserGate = new AxWebBrowser();
            ((ISupportInitialize)(_axWebBrowserGate)).BeginInit();
            // Layout is suspended while the control is added; ResumeLayout(false) then resumes
            // without forcing an immediate layout pass.
            SuspendLayout();
            Controls.Add(_axWebBrowserGate);
            ((ISupportInitialize)(_axWebBrowserGate)).EndInit();
            ResumeLayout(false);
        }

        public EaiNavigationPage(EaiMainForm mainForm, Image image, string url, string postData, string title)
        {
            // Must run first: it creates the buttons, combo box and panel manager styled below,
            // and wires the control event handlers.
            InitializeComponent();
            _mainForm = mainForm;
            Url = url;
            // The defaults are kept apart from Url and PostData so hiding the page can restore
            // them.
            DefaultUrl = url;
            PostData = postData;
            DefaultPostData = postData;
            _title = title;
            // ImageRessource is a getter-only auto-property, so this constructor is the only place
            // it can be assigned.
            ImageRessource = image;

            // The bar items belong to the main form, so every constructed page receives their
            // clicks.
            _mainForm.BarItemNext.Click += BarItemNext_Click;
            _mainForm.BarItemPrevious.Click += BarItemPrevious_Click;
            
            _buttonAddressOK.VisualStyleManager = _mainForm.VisualStyleManager;
            _buttonClose.VisualStyleManager = _mainForm.VisualStyleManager;
            _comboBoxAdvAddress.VisualStyleManager = _mainForm.VisualStyleManager;
            uiPanelManager1.VisualStyleManager = _mainForm.VisualStyleManager;
        }

        private void BarItemPrevious_Click(object sender, CommandEventArgs e)
        {
            // Every page handles the same shared bar item, so this check keeps hidden pages from
            // moving their browser on a click meant for the visible one.
            if (Visible) _goBack();
        }

        private void BarItemNext_Click(object sender, CommandEventArgs e)
        {
            if (Visible) _goForward();
        }

        public void RestoreDefaultView()
        {
        }

        /// <summary>
        /// Both objects are discarded at once; only the side effects of constructing them matter.
        /// </summary>
        public static void LoadWebBrowser()
        {
            new AxWebBrowser();
            new EaiNavigationPage();
        }

        /// <summary>
        /// Comparison ignores case under the current culture. Returns -1 when no item matches.
        /// </summary>
        private int _findAddressIndex(string url)
        {
            for (int i = 0; i < _comboBoxAdvAddress.Items.Count; i++)
            {
                // Each item's Value is cast to string, so an item holding another type would throw
                // InvalidCastException here.
                string item = (string)_comboBoxAdvAddress.Items[i].Value;
                if (string.Equals(url, item, StringComparison.CurrentCultureIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Called only from _pushInAddressList, after the combo box has been updated.
        /// </summary>
        private void _goTo(string url)
        {
            // A non-empty PostData turns the next navigation into a POST.
            if (!string.IsNullOrEmpty(PostData))
            {
                _navigateWithPostData(url);
            }
            else
            {
                object o = null;
                // Null arguments leave flags, target frame, post data and headers unset.
                _axWebBrowserGate.Navigate(url, ref o, ref o, ref o, ref o);
            }
        }

        /// <summary>
        /// Adds the address to the combo box only if no case-insensitive match exists, selects it,
        /// and then navigates.
        /// </summary>
        private void _pushInAddressList(string url)
        {
            int index = _findAddressIndex(url);
            if (index == -1)
            {
                _comboBoxAdvAddress.Items.Add(url);
                // A new item is appended, so its index is the last one. Example: with three items,
                // the added address sits at index 2.
                index = _comboBoxAdvAddress.Items.Count - 1;
            }
            _comboBoxAdvAddress.SelectedItem = _comboBoxAdvAddress.Items[index];
            _goTo(url);
        }

        private void _navigateWithPostData(string url)
        {
            // Navigate to the URL (passing the postData in the post parameter)
            object obj = "";
            // Form-encoded content type, so the server reads the bytes as ordinary form fields.
            object headers = "Content-Type: application/x-www-form-urlencoded\n\r";
            // The form body is ASCII-encoded, so characters outside ASCII are sent as '?'.
            object postData = Encoding.ASCII.GetBytes(PostData);
            // The same empty-string object fills both the flags and target-frame arguments.
            _axWebBrowserGate.Navigate(url, ref obj, ref obj, ref postData, ref headers);

            // Post data is sent once. Later navigations on this page are plain GETs until
            // VisibleChanged restores DefaultPostData.
            PostData = null;
        }

        private bool _isPrinterEnabled()
        {
            // QueryStatusWB returns a flag set; only the ENABLED bit decides.
            if (((int)_axWebBrowserGate.QueryStatusWB(SHDocVw.OLECMDID.OLECMDID_PRINT) & (int) SHDocVw.OLECMDF.OLECMDF_ENABLED) == 0)
            {
                return false;
            }
            return true;
        }

        public void Print()
        {
            try
            {
                object obj = "";
                SHDocVw.OLECMDID OLECMDID = SHDocVw.OLECMDID.OLECMDID_PRINT;
                SHDocVw.OLECMDEXECOPT OLECMDEXECOPT = SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DONTPROMPTUSER;

                // When printing is unavailable the call returns silently. When it runs, no print
                // dialog is shown.
                if (!_isPrinterEnabled()) return;

                // Runs the print command without a prompt; any COM failure falls to the catch
                // below.
                _axWebBrowserGate.ExecWB(OLECMDID, OLECMDEXECOPT, ref obj, ref obj);
            }
            catch (Exception exception)
            {
                // Errors are logged and not rethrown, so Print never throws to its caller.
                UbiLog.Exception(exception);
            }
        }

        public bool SaveConfigurationEnabled()
        {
            return false;
        }

        public void SaveConfiguration()
        {
            
        }

        #region EaiIPage Members

        /// <summary>
        /// The getter always reports Grid and the setter discards its value.
        /// </summary>
        public EaiGridTypeView TypeView
        {
            get
            {
                return EaiGridTypeView.Grid;
            }
            set
            {
                
            }
        }

        public void ImportBackup()
        {
           
        }

        public bool ImportFileEnabled()
        {
            return false;
        }

        public bool ExportFileEnabled()
        {
            return false;
        }

        private bool _isPrinterPreviewEnabled()
        {
            if (((int)_axWebBrowserGate.QueryStatusWB(SHDocVw.OLECMDID.OLECMDID_PRINTPREVIEW) & (int)SHDocVw.OLECMDF.OLECMDF_ENABLED) == 0)
            {
                return false;
            }
            return true;
        }

        public void PrintPreview()
        {
            try
            {
                object obj = "";
                SHDocVw.OLECMDID OLECMDID = SHDocVw.OLECMDID.OLECMDID_PRINTPREVIEW;
                // Unlike Print, which suppresses the prompt, preview uses the default execution
                // option.
                SHDocVw.OLECMDEXECOPT OLECMDEXECOPT = SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT;

                // Preview is skipped silently when unavailable and otherwise uses the browser's
                // default behaviour.
                if (!_isPrinterPreviewEnabled()) return;

                _axWebBrowserGate.ExecWB(OLECMDID, OLECMDEXECOPT, ref obj, ref obj);
            }
            catch (Exception exception)
            {
                // As with Print, failures are logged and swallowed.
                UbiLog.Exception(exception);
            }
        }

        public UserControl ThisControl
        {
            get { return this; }
        }

        public bool IsBusy()
        {
            return false;
        }

        public bool DeleteSelectedItemsEnabled()
        {
            return false;
        }

        public void DeleteSelectedItems()
        {
        }

        public void SelectAllElements()
        {
        }
        
        public bool SelectAllElementsEnabled()
        {
            return false;
        }

        public void CustomizePage()
        {
        }

        public bool CustomizePageEnabled()
        {
            return false;
        }

        /// <summary>
        /// Always true; availability is checked only when Print runs.
        /// </summary>
        public bool PrintEnabled()
        {
            return true;
        }

        public bool RefreshAllEnabled()
        {
            // Refreshing is always offered because RefreshDisplay re-navigates to Url.
            return true;
        }

        public bool PrintPreviewEnabled()
        {
            // Like PrintEnabled, this always returns true; PrintPreview checks availability
            // itself.
            return true;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Errors from the browser are logged, so a click on the shared button never throws into
        /// the main form.
        /// </summary>
        private void _goBack()
        {
            try
            {
                _axWebBrowserGate.GoBack();
            }
            catch (Exception exception)
            {
                UbiLog.Exception(exception);
            }
        }

        private void _goForward()
        {
            try
            {
                _axWebBrowserGate.GoForward();
            }
            catch (Exception exception)
            {
                UbiLog.Exception(exception);
            }
        }
        #endregion

        private void _axWebBrowserGate_BeforeNavigate2(object sender, DWebBrowserEvents2_BeforeNavigate2Event e)
        {
            
        }

        private void _axWebBrowserGate_NavigateComplete2(object sender, DWebBrowserEvents2_NavigateComplete2Event e)
        {
            // Hide the hourglass cursor
            Cursor.Current = Cursors.Default;
            // NavigateComplete2 also fires for frames, each with its own pDisp. Only the control's
            // top-level object passes this check, so frame loads don't touch the history. The
            // cursor reset above runs for frames too.
            if (e.pDisp != _axWebBrowserGate.GetOcx()) return;

            // The event gives the address as an object. Url follows the address actually reached,
            // which can differ from the one requested.
            Url = ((Object)e.uRL).ToString();

            // The history keeps each address once, in order of first visit. Revisiting one moves
            // the index back instead of appending. Example: after A, B, C, reaching A again sets
            // the index to 0, so Back is disabled and Forward is enabled.
            int index = _urlsVisited.IndexOf(Url);
            if (index >= 0)
                _currentUrlIndex = index;
            else
                _currentUrlIndex = _urlsVisited.Add(Url);

            // Both flags come only from this list, not from the browser's own history.
            _goBackEnabled = _currentUrlIndex > 0;
            // Example: with three entries and the index at 2, Forward is disabled and Back is
            // enabled.
            _goForwardEnabled = _currentUrlIndex < _urlsVisited.Count - 1;

            // Same combo-box sync as _pushInAddressList, but without navigating, since the page
            // has already loaded.
            index = _findAddressIndex(Url);
            if (index == -1)
            {
                _comboBoxAdvAddress.Items.Add(Url);
                index = _comboBoxAdvAddress.Items.Count - 1;
            }
            _comboBoxAdvAddress.SelectedItem = _comboBoxAdvAddress.Items[index];

            _mainForm.UpdatePageSetting();
            // InheritableBoolean is the Janus bar item type, so the bools are mapped to True and
            // False explicitly.
            _mainForm.BarItemNext.Enabled = _goForwardEnabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
            _mainForm.BarItemPrevious.Enabled = _goBackEnabled ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
        }

        private void _comboBoxAdvAddress_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a history entry only updates Url; navigation waits for OK, Enter or a
            // refresh.
            Url = _comboBoxAdvAddress.Text;
        }

        private void _buttonAddressOK_Click(object sender, EventArgs e)
        {
            // Whatever the user typed is taken as is; no URL validation or scheme completion
            // happens here.
            string url = _comboBoxAdvAddress.Text;
            // Empty or null text is ignored, leaving Url unchanged.
            if (url == null || url.Length <= 0) return;
            
            Url = url;
            // Url is stored as well, so a later RefreshDisplay returns to this address.
            _pushInAddressList(url);
        }

        #region EaiIPage

        public void RefreshDisplay()            
        {
            // Each refresh navigates again to Url, but only while visible, so hidden pages never
            // load.
            _mainForm.BarIE.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            if (Visible)
                _pushInAddressList(Url);

            // Focus moves to the browser even when the page is hidden and nothing was loaded.
            _axWebBrowserGate.Focus();
        }

        /// <summary>
        /// fromGroup, fromPage and condition are ignored; this behaves exactly like RefreshDisplay.
        /// </summary>
        public void RefreshDisplayWithCondition(object fromGroup, object fromPage, object condition)
        {
            _mainForm.BarIE.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            if (Visible)
                _pushInAddressList(Url);
            
            _axWebBrowserGate.Focus();
        }

        public void ShowFieldChooser()
        {
        }

        public bool FieldChooserEnabled()
        {
            return false;
        }

        public Image ImageRessource { get; }

        /// <summary>
        /// Always null; this page supplies no application title.
        /// </summary>
        public string ApplicationTitle { get { return null; } }

        public string TextTitle
        {
            get { return _title; }
            set 
            { 
                // Ordinal comparison; the event fires only when the title actually changes.
                if (!string.Equals(_title, value))
                {
                    _title = value;
                    OnTextTitleChanged();
                }
            }
        }

        protected void OnTextTitleChanged()
        {
            // Raised with empty event data; with no subscribers nothing happens.
            if (TextTitleChanged != null) 
                TextTitleChanged(this, EventArgs.Empty);
        }

        public event EventHandler TextTitleChanged;

        /// <summary>
        /// Target address for the next navigation. It is overwritten with the reached address on
        /// completion and reset to DefaultUrl on hide.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Consumed by _navigateWithPostData, which sets it to null after one POST.
        /// </summary>
        public string PostData { get; set; }

        public string DefaultUrl { get; set; }

        public string DefaultPostData { get; set; }
        #endregion

        private void EaiNavigationPage_VisibleChanged(object sender, EventArgs e)
        {
            // Hiding stops any load in progress and restores the start address and post data. The
            // next RefreshDisplay while visible starts over from there.
            if (Visible) 
                return;

            // Stop is called only while a load is in progress.
            if (_axWebBrowserGate.Busy)
                _axWebBrowserGate.Stop();
            
            Url = DefaultUrl;
            PostData = DefaultPostData;
        }

        #region EaiIPage Members

        public void DebugCommand(EnumDebugCommand key)
        {
           
        }

        public void RestoreSave()
        {
        }


        public bool CanCloseWithoutMessage()
        {
            return true;
        }

        public bool ArchiveEnabled()
        {
            return false;
        }

        public bool RestoreEnabled()
        {
            return false;
        }

        #endregion

        private void _comboBoxAdvAddress_Key(object sender, KeyPressEventArgs e)
        {
            // Enter in the address box behaves like the OK button.
            if (e.KeyChar == '\r')
            {
                // Same handling as the OK button: empty text is ignored, and otherwise Url is
                // stored and navigation starts.
                string url = _comboBoxAdvAddress.Text;
                if (url == null || url.Length <= 0) return;

                Url = url;
                _pushInAddressList(url);
            }
        }

        #region EaiIPage Members

        public bool ExecuteCommandLine(string line)
        {
            // No command lines are handled; false is returned for every input.
            return false;
        }

        /// <summary>
        /// Sauvegarde toutes les valeurs saisies à ce moment avant la fermeture définitive de cette page.
        /// </summary>
        public virtual void SaveBeforeEnd()
        {
           
        }

        #endregion

        private void _axWebBrowserGate_NavigateError(object sender, DWebBrowserEvents2_NavigateErrorEvent e)
        {
            
        }

        public bool IsCloseButtonVisible
        {
            get {
                // The page shows its own close button in the address bar, so the main form's close
                // button is reported hidden.
                return false;
            }
        }

        public bool ClosePage()
        {
            // Clears the shared navigation buttons so another page does not inherit this page's
            // state. Closing is never refused.
            _mainForm.BarItemNext.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            _mainForm.BarItemPrevious.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            return true;
        }

        public int CountConfigurationPage
        {
            get { return 0; }
        }

        public object GetConfigurationPage(int numPage)
        {
            return null;
        }

        /// <summary>
        /// Virtual, so derived pages can override the default of true.
        /// </summary>
        public virtual bool PurgeAutoEnabled()
        {
            return true;
        }

        private void _buttonClose_Click(object sender, EventArgs e)
        {
            // CurrentPageType must be an EaiTagObject, otherwise the cast throws.
            EaiTagObject tag = (EaiTagObject) _mainForm.CurrentPageType;
            // The close button does not call ClosePage; it asks the main form to activate the page
            // held in the current page type's tag.
            _mainForm.activatePage(tag.Value);
        }

        public void ExportDeclaration()
        {
           
        }

        #region EaiIPage Members

        public void ImportCSV()
        {
            
        }

        public void ExportCSV()
        {
           
        }

        public bool ImportCSVEnabled()
        {
            return false;
        }

        public bool ExportCSVEnabled()
        {
            return false;
        }

        public void CloseApplication()
        {
            
        }

        #endregion

        #region Components
        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The bar items belong to the main form and outlive this page. Without unsubscribing,
            // they would keep the disposed page reachable and still call its handlers.
            if (disposing && _mainForm != null)
            {
                _mainForm.BarItemNext.Click -= BarItemNext_Click;
                _mainForm.BarItemPrevious.Click -= BarItemPrevious_Click;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region InitializeComponent
        /// <summary>
        /// Docks a 28-pixel address bar at the top with the combo box and two buttons, and fills
        /// the rest with the browser. It also restores the browser's OCX state from resources and
        /// wires NavigateComplete2, the address controls and VisibleChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EaiNavigationPage));
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this._axWebBrowserGate = new AxSHDocVw.AxWebBrowser();
            this.panel1 = new System.Windows.Forms.Panel();
            this._comboBoxAdvAddress = new Janus.Windows.EditControls.UIComboBox();
            this._buttonClose = new Janus.Windows.EditControls.UIButton();
            this._buttonAddressOK = new Janus.Windows.EditControls.UIButton();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            this.uiPanel0Container.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._axWebBrowserGate)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.PanelPadding.Bottom = 0;
            this.uiPanelManager1.PanelPadding.Left = 0;
            this.uiPanelManager1.PanelPadding.Right = 0;
            this.uiPanelManager1.PanelPadding.Top = 0;
            this.uiPanel0.Id = new System.Guid("b71d56ae-39d5-4ebd-9e4e-6e0d54084de6");
            this.uiPanelManager1.Panels.Add(this.uiPanel0);
            // 
            // Design Time Panel Info:
            // 
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("b71d56ae-39d5-4ebd-9e4e-6e0d54084de6"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(680, 404), true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("b71d56ae-39d5-4ebd-9e4e-6e0d54084de6"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            // 
            // uiPanel0
            // 
            this.uiPanel0.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.ContainerPanel;
            this.uiPanel0.InnerContainer = this.uiPanel0Container;
            this.uiPanel0.Location = new System.Drawing.Point(0, 0);
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.Size = new System.Drawing.Size(680, 404);
            this.uiPanel0.TabIndex = 4;
            this.uiPanel0.Text = "Panel 0";
            // 
            // uiPanel0Container
            // 
            this.uiPanel0Container.Controls.Add(this.panel2);
            this.uiPanel0Container.Controls.Add(this.panel1);
            this.uiPanel0Container.Location = new System.Drawing.Point(0, 0);
            this.uiPanel0Container.Name = "uiPanel0Container";
            this.uiPanel0Container.Size = new System.Drawing.Size(680, 404);
            this.uiPanel0Container.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this._axWebBrowserGate);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 28);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(680, 376);
            this.panel2.TabIndex = 2;
            // 
            // _axWebBrowserGate
            // 
            this._axWebBrowserGate.Dock = System.Windows.Forms.DockStyle.Fill;
            this._axWebBrowserGate.Enabled = true;
            this._axWebBrowserGate.Location = new System.Drawing.Point(0, 0);
            this._axWebBrowserGate.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("_axWebBrowserGate.OcxState")));
            this._axWebBrowserGate.Size = new System.Drawing.Size(680, 376);
            this._axWebBrowserGate.TabIndex = 2;
            this._axWebBrowserGate.NavigateComplete2 += new AxSHDocVw.DWebBrowserEvents2_NavigateComplete2EventHandler(this._axWebBrowserGate_NavigateComplete2);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this._comboBoxAdvAddress);
            this.panel1.Controls.Add(this._buttonClose);
            this.panel1.Controls.Add(this._buttonAddressOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 28);
            this.panel1.TabIndex = 0;
            // 
            // _comboBoxAdvAddress
            // 
            this._comboBoxAdvAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._comboBoxAdvAddress.Location = new System.Drawing.Point(5, 3);
            this._comboBoxAdvAddress.Name = "_comboBoxAdvAddress";
            this._comboBoxAdvAddress.Size = new System.Drawing.Size(614, 20);
            this._comboBoxAdvAddress.TabIndex = 3;
            this._comboBoxAdvAddress.SelectedIndexChanged += new System.EventHandler(this._comboBoxAdvAddress_SelectedIndexChanged);
            this._comboBoxAdvAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._comboBoxAdvAddress_Key);
            // 
            // _buttonClose
            // 
            this._buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonClose.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._buttonClose.HighlightActiveButton = false;
            this._buttonClose.Image = Eai.Shell.Desktop.Properties.Resources.Close;
            this._buttonClose.Location = new System.Drawing.Point(653, 3);
            this._buttonClose.Name = "_buttonClose";
            this._buttonClose.ShowFocusRectangle = false;
            this._buttonClose.Size = new System.Drawing.Size(22, 22);
            this._buttonClose.TabIndex = 5;
            this._buttonClose.Click += new System.EventHandler(this._buttonClose_Click);
            // 
            // _buttonAddressOK
            // 
            this._buttonAddressOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonAddressOK.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._buttonAddressOK.ButtonStyle = Janus.Windows.EditControls.ButtonStyle.Button;
            this._buttonAddressOK.FlatBorderColor = System.Drawing.Color.Transparent;
            this._buttonAddressOK.HighlightActiveButton = false;
            this._buttonAddressOK.Image = Eai.Shell.Desktop.Properties.Resources.GO_OK;
            this._buttonAddressOK.Location = new System.Drawing.Point(625, 3);
            this._buttonAddressOK.Name = "_buttonAddressOK";
            this._buttonAddressOK.ShowFocusRectangle = false;
            this._buttonAddressOK.Size = new System.Drawing.Size(22, 22);
            this._buttonAddressOK.TabIndex = 4;
            this._buttonAddressOK.Click += new System.EventHandler(this._buttonAddressOK_Click);
            // 
            // EaiNavigationPage
            // 
            this.Controls.Add(this.uiPanel0);
            this.Name = "EaiNavigationPage";
            this.Size = new System.Drawing.Size(680, 404);
            this.VisibleChanged += new System.EventHandler(this.EaiNavigationPage_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            this.uiPanel0Container.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._axWebBrowserGate)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        #region EaiIPage Members
        /// <summary>
        /// Explicit implementation that forwards to the control's own Name.
        /// </summary>
        string EaiIPage.Name
        {
            get { return Name; }
        }

        /// <summary>
        /// Forwards to Control.Tag, so reading and writing through the interface share the same
        /// value.
        /// </summary>
        object EaiIPage.Tag
        {
            get { return Tag; }
            set { Tag = value; }
        }
        #endregion
    }
}
