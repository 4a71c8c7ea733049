/*
 * Edits the proxy preferences in a user control: three radio buttons choose no proxy, the default
 * proxy or an explicit address and port, with optional login and password. OnLoad and ResetPage
 * fill the controls from EaiPreferences through _getOption, and every radio or text change sets
 * _isPageChanged. A host calls IsPageChanged, then IsErrorOnPage, then SavePage, which writes the
 * controls back through _writeOption. Passwords pass through the shared manager with a checksum
 * stored beside them.
 */
using System;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Kernel.Core;

namespace Eai.Shell.Desktop
{
    public partial class EaiOptionProxySettings : System.Windows.Forms.UserControl, IEaiOptionTabBase
    {
        /// <summary>
        /// Cleared by ResetPage and SavePage; while false, SavePage writes nothing.
        /// </summary>
        private bool _isPageChanged;
        /// <summary>
        /// Set only in OnLoad, and used whenever a non-empty password is read or written.
        /// </summary>
        private IEaiSharedManager _manager;

        public EaiOptionProxySettings()
        {
            InitializeComponent();
        }

          protected override void OnLoad(EventArgs e)
          {
              base.OnLoad(e);

              if (DesignMode == false)
              {
                  _manager = EaiCacheContainer.MainManager.SharedManager;

                  this._getOption();
              }
          }

        public void ResetPage()
        {
            this._isPageChanged = false;
            // The radio assignments in _getOption fire the CheckedChanged handlers, which can set
            // the flag again.
            this._getOption();
        }

        /// <summary>
        /// Checks only the specific-proxy choice; shows one warning for the first problem and
        /// returns true, else false.
        /// </summary>
        public bool IsErrorOnPage()
        {
            string uriString;
            Uri uri;

            if (this._radioButtonUseSpecificProxy.Checked)
            {
                uriString = this._txtProxyURL.Text;

                if (string.IsNullOrEmpty(uriString))
                {
                  Ubiquis.Desktop.Forms.UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.ProxyUrlMissing);
                    
                    return true;
                }
                else
                {
                    try
                    {
                        uri = new Uri(uriString);

                        if (!uriString.EndsWith(uri.Host, true, null))
                        {
                          Ubiquis.Desktop.Forms.UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.ProxyUrlInvalide);
                            
                            return true;
                        }
                    }
                    catch
                    {
                      // Reached when Uri cannot parse the text, such as a bare "host" with no
                      // scheme.
                      Ubiquis.Desktop.Forms.UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.ProxyUrlInvalide);
                        
                        return true;
                    }
                }

                string portString = this._textBoxPort.Text;

                if (!string.IsNullOrEmpty(uriString) &&
                    !UbiString.IsDigitsOnly(portString))
                {
                  Ubiquis.Desktop.Forms.UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.WarningPortError);

                    return true;
                }
            }

            return false;
        }

        public bool IsPageChanged()
        {
            return (this._isPageChanged);
        }

        /// <summary>
        /// CheckedChanged fires on the button losing the check and on the one gaining it. So any
        /// switch to or from direct connection clears all four boxes, enables the login panel for
        /// either proxy choice, and enables the host panel only for the specific proxy.
        /// </summary>
        private void radioButtonDirectConnection_CheckedChanged(object sender, EventArgs e)
        {
            this._isPageChanged = true;

            // clean settings
            this._txtProxyLogin.Text    = "";
            this._txtProxyPWD.Text      = "";
            this._txtProxyURL.Text      = "";
            this._textBoxPort.Text      = "";

            this._panelProxyHost.Enabled             = this._radioButtonUseSpecificProxy.Checked;
            this._panelConnectionParameters.Enabled  = !this._radioButtonDirectConnection.Checked;
        }

        /// <summary>
        /// Clears the fields but leaves panel states to the other two handlers.
        /// </summary>
        private void radioButtonDefaultProxy_CheckedChanged(object sender, EventArgs e)
        {
            this._isPageChanged = true;

            // clean settings
            this._txtProxyLogin.Text    = "";
            this._txtProxyPWD.Text      = "";
            this._txtProxyURL.Text      = "";
            this._textBoxPort.Text      = "";
        }

        private void _radioButtonUseSpecificProxy_CheckedChanged(object sender, EventArgs e)
        {
            this._isPageChanged = true;

            this._panelProxyHost.Enabled = this._radioButtonUseSpecificProxy.Checked;
        }

        private void _getOption()
        {
            // Exactly one radio ends checked. These run before the boxes are filled because the
            // handlers clear them.
            this._radioButtonDirectConnection.Checked = EaiPreferences.DontUseProxy;
            this._radioButtonUseDefaultProxy.Checked = (EaiPreferences.DontUseProxy == false && String.IsNullOrEmpty(EaiPreferences.ProxyUrl)); // proxy par défaut
            this._radioButtonUseSpecificProxy.Checked = (EaiPreferences.DontUseProxy == false && String.IsNullOrEmpty(EaiPreferences.ProxyUrl) == false);  // proxy spécifique

            string proxyURL = EaiPreferences.ProxyUrl;

            if (String.IsNullOrEmpty(proxyURL) == false)
            {
                Uri internetProxy = null;
                Boolean fixedUp = false;

                try
                {
                    internetProxy = new Uri(proxyURL);
                    if (String.IsNullOrEmpty(internetProxy.Host))
                    {
                        fixedUp = true;
                    }
                }
                catch
                {
                    fixedUp = true;
                }

                try
                {
                    if (fixedUp)
                    {
                        internetProxy = new Uri(@"http://" + proxyURL);
                    }

                    this._textBoxPort.Text = internetProxy.Port.ToString(System.Globalization.NumberFormatInfo.CurrentInfo);
                    this._txtProxyURL.Text = internetProxy.Scheme + Uri.SchemeDelimiter + internetProxy.Host;
                }
                catch
                {
                    this._textBoxPort.Text = "";
                    this._txtProxyURL.Text = "";
                }
            }

            this._txtProxyLogin.Text = EaiPreferences.ProxyLogin;
            this._txtProxyPWD.Text = EaiPreferences.ProxyPwd;

            // With no stored checksum, the stored text goes through EncryptPassword and both
            // results are written back, while the box keeps the stored text. With a checksum, the
            // box shows DecryptedPassword of it.
            if (string.IsNullOrEmpty(this._txtProxyPWD.Text) == false)
            {
                String checksum = EaiPreferences.ProxyChecksum;

                if (String.IsNullOrEmpty(checksum))
                {
                    String[] L = this._manager.EncryptPassword(this._txtProxyPWD.Text);

                    EaiPreferences.ProxyPwd      = L[0];
                    EaiPreferences.ProxyChecksum = L[1];
                }
                else
                {
                    this._txtProxyPWD.Text = this._manager.DecryptedPassword(this._txtProxyPWD.Text, checksum);
                }
            }

            // Applied here because an assignment that leaves a radio unchanged fires no
            // CheckedChanged.
            this._panelConnectionParameters.Enabled = !this._radioButtonDirectConnection.Checked;
            this._panelProxyHost.Enabled = this._radioButtonUseSpecificProxy.Checked;
        }

        private void _writeOption()
        {
            EaiPreferences.DontUseProxy = this._radioButtonDirectConnection.Checked;
            // True when any of address, login or password holds text.
            EaiPreferences.ProxyUseLoginPassword = (this._txtProxyURL.Text.Length > 0 || this._txtProxyLogin.Text.Length > 0 || this._txtProxyPWD.Text.Length > 0);

            if (string.IsNullOrEmpty(this._txtProxyURL.Text))
            {
                EaiPreferences.ProxyUrl      = "";
            }
            else
            {
                Uri uri = null;
                bool noError = true;

                try
                {
                  uri = new Uri(this._txtProxyURL.Text + ":" + this._textBoxPort.Text);
                }
                catch
                {
                    noError = false;
                }

                if (noError == false)
                {
                    noError = true;

                    try
                    {
                        if ( this._textBoxPort.Text.Length > 0 )
                            uri = new Uri(@"http://" + this._txtProxyURL.Text + ":" + this._textBoxPort.Text);
                        else
                            uri = new Uri(@"http://" + this._txtProxyURL.Text + ":80");
                    }
                    catch
                    {
                        noError = false;
                    }
                }

                EaiPreferences.ProxyUrl      = noError ? uri.OriginalString : "";
            }

            EaiPreferences.ProxyLogin    = this._txtProxyLogin.Text;

            // An empty password leaves ProxyChecksum unchanged.
            if (string.IsNullOrEmpty(this._txtProxyPWD.Text))
            {
                EaiPreferences.ProxyPwd      = this._txtProxyPWD.Text;
            }
            else
            {
                String[] L = this._manager.EncryptPassword(this._txtProxyPWD.Text);

                EaiPreferences.ProxyPwd      = L[0];
                EaiPreferences.ProxyChecksum = L[1];
            }
        }

        /// <summary>
        /// Always returns true; validation is left to IsErrorOnPage beforehand.
        /// </summary>
        public bool SavePage()
        {
            if (this._isPageChanged == true)
            {
                this._writeOption();
                this._isPageChanged = false;
            }
            return true;
        }

        /// <summary>
        /// Shared by all four text boxes, so the clearing done by the radio handlers also marks the
        /// page changed.
        /// </summary>
        private void _txt_TextChanged(object sender, EventArgs e)
        {
            this._isPageChanged = true;
        }

        public void ReInitPage()
        {
           
        }
    }
}
