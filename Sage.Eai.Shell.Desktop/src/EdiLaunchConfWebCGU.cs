/*
 * Hosts a web browser as a wizard page that shows a page given by URL, either at construction or
 * later through `Navigate`. It always reports itself valid, leads to `EdiLaunchConfServiceCGU`,
 * and does nothing on enter or leave.
 */
using System.Windows.Forms;

using Ubiquis.Desktop.Wizard;

namespace Eai.Shell.Desktop
{
	public partial class EdiLaunchConfWebCGU : UserControl, IUbiNamedWizardPage
	{
        public EdiLaunchConfWebCGU() : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            
        }
        /// <summary>
        /// Navigation starts right after the controls are created, so the browser begins loading as
        /// soon as the page is built.
        /// </summary>
        public EdiLaunchConfWebCGU(string url) : base()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
            this._webBrowser.Navigate(url);    
        }

        /// <summary>
        /// Lets the wizard change the displayed page after construction.
        /// </summary>
        public void Navigate(string url)
        {
            this._webBrowser.Navigate(url);    
        }

		#region IUbiWizardPage Membres

        public string PageName
        {
            get
            {
                return @"EdiLaunchConfWebCGU";
            }
        }

        public string NextPageName
        {
            get
            {
                return @"EdiLaunchConfServiceCGU";
            }
        }

		public bool IsValid()
		{
            return true;
		}

		public bool AllowsFinish()
		{
            return false;
		}

		public bool AllowsPrevious()
		{
			return true;
		}

		public bool AllowsCancel()
		{
			return true;
		}

		public void PageEnter(bool forwardDirection)
		{
		}

		public void PageLeave(bool forwardDirection)
		{
		}
		#endregion
	}
}
