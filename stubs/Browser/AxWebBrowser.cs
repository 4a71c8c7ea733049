// Stand-in for the ActiveX web browser control (AxSHDocVw) and its SHDocVw command enums: over the Windows Forms
// WebBrowser where the runtime has an engine (.NET on Windows); under Mono, a plain panel showing the address, with a
// link that opens it in the system browser.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace SHDocVw
{
    public enum OLECMDID
    {
        OLECMDID_PRINT = 6,
        OLECMDID_PRINTPREVIEW = 7
    }

    [Flags]
    public enum OLECMDF
    {
        OLECMDF_SUPPORTED = 1,
        OLECMDF_ENABLED = 2
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DODEFAULT = 0,
        OLECMDEXECOPT_PROMPTUSER = 1,
        OLECMDEXECOPT_DONTPROMPTUSER = 2
    }
}

namespace AxSHDocVw
{
    using SHDocVw;

    public class DWebBrowserEvents2_NavigateComplete2Event
    {
        public DWebBrowserEvents2_NavigateComplete2Event( object pDisp, object uRL )
        {
            this.pDisp = pDisp;
            this.uRL = uRL;
        }

        public object pDisp;
        public object uRL;
    }

    public class DWebBrowserEvents2_BeforeNavigate2Event
    {
        public object uRL;
        public bool cancel;
    }

    public class DWebBrowserEvents2_NavigateErrorEvent
    {
        public object uRL;
        public object statusCode;
    }

    public delegate void DWebBrowserEvents2_NavigateComplete2EventHandler( object sender, DWebBrowserEvents2_NavigateComplete2Event e );

    /// <summary>The browser: navigates (GET or POST), keeps its history, prints where the engine can.</summary>
    public class AxWebBrowser : UserControl, ISupportInitialize
    {
        private readonly WebBrowser browser;
        private readonly LinkLabel address;
        private readonly System.Collections.Generic.List<string> history = new System.Collections.Generic.List<string>();
        private int current = -1;

        public AxWebBrowser()
        {
            if (Type.GetType( "Mono.Runtime" ) == null)
            {
                browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
                browser.Navigated += ( s, e ) => NavigateComplete2?.Invoke( this, new DWebBrowserEvents2_NavigateComplete2Event( this, e.Url.ToString() ) );
                Controls.Add( browser );
            }
            else
            {
                address = new LinkLabel { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.TopLeft };
                address.LinkClicked += ( s, e ) => Open( (string)e.Link.LinkData );
                Controls.Add( address );
            }
        }

        public event DWebBrowserEvents2_NavigateComplete2EventHandler NavigateComplete2;

        public AxHost.State OcxState { get; set; }

        public bool Busy => browser != null && browser.IsBusy;

        public string LocationURL => current >= 0 ? history[current] : "";

        /// <summary>The browser object that the navigation events give as pDisp for the top page.</summary>
        public object GetOcx()
        {
            return this;
        }

        public void Navigate( string url )
        {
            object o = null;
            Navigate( url, ref o, ref o, ref o, ref o );
        }

        public void Navigate( string url, ref object flags, ref object targetFrameName, ref object postData, ref object headers )
        {
            if (browser != null)
            {
                browser.Navigate( new Uri( url ), targetFrameName as string, postData as byte[], headers as string );
                return;
            }
            history.RemoveRange( current + 1, history.Count - current - 1 );
            history.Add( url );
            current = history.Count - 1;
            Show( url, postData as byte[] );
        }

        public void GoBack()
        {
            if (browser != null)
            {
                browser.GoBack();
            }
            else if (current > 0)
            {
                Show( history[--current], null );
            }
        }

        public void GoForward()
        {
            if (browser != null)
            {
                browser.GoForward();
            }
            else if (current < history.Count - 1)
            {
                Show( history[++current], null );
            }
        }

        public void Stop()
        {
            browser?.Stop();
        }

        public void Refresh2()
        {
            browser?.Refresh();
        }

        public OLECMDF QueryStatusWB( OLECMDID cmd )
        {
            return browser == null ? OLECMDF.OLECMDF_SUPPORTED : OLECMDF.OLECMDF_SUPPORTED | OLECMDF.OLECMDF_ENABLED;
        }

        public void ExecWB( OLECMDID cmd, OLECMDEXECOPT option, ref object input, ref object output )
        {
            if (browser == null)
            {
                return;
            }
            if (cmd == OLECMDID.OLECMDID_PRINTPREVIEW)
            {
                browser.ShowPrintPreviewDialog();
            }
            else if (option == OLECMDEXECOPT.OLECMDEXECOPT_PROMPTUSER)
            {
                browser.ShowPrintDialog();
            }
            else
            {
                browser.Print();
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Shows the address (and whether form data goes with it) and reports the navigation as complete.</summary>
        private void Show( string url, byte[] postData )
        {
            string text = "Page : " + url + (postData != null && postData.Length > 0 ? " (formulaire envoyé par POST)" : "")
                + "\r\n\r\nOuvrir dans le navigateur";
            address.Text = text;
            address.Links.Clear();
            address.Links.Add( text.Length - "Ouvrir dans le navigateur".Length, "Ouvrir dans le navigateur".Length, url );
            NavigateComplete2?.Invoke( this, new DWebBrowserEvents2_NavigateComplete2Event( this, url ) );
        }

        private static void Open( string url )
        {
            try
            {
                Process.Start( new ProcessStartInfo( url ) { UseShellExecute = true } );
            }
            catch (Exception e) when (e is Win32Exception || e is InvalidOperationException)
            {
                MessageBox.Show( url, "Navigateur", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }
        }
    }
}
