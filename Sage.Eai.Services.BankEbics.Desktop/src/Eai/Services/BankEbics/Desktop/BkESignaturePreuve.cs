using System;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Main;
using Eai.Shell.Desktop.Main;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The page that shows the signature proof of a transfer (UrlCmd, a PDF), opened from a group
	/// of the banking page (FromPage), to which it is linked (BkPages) and goes back.
	/// </summary>
	public class BkESignaturePreuve : EaiGridPage
	{
		private readonly AxSHDocVw.AxWebBrowser _browser = new AxSHDocVw.AxWebBrowser();
		private readonly Button _btnRetour = new Button();
		private string _urlCmd;

		public BkESignaturePreuve(BankEbicsDesktopService service, IBkEMainManager mainManager)
			: base(service)
		{
			Name = "BkESignaturePreuve";
			TextTitle = "Preuve de signature";
			_browser.Dock = DockStyle.Fill;
			Panel panel = new Panel { Dock = DockStyle.Bottom, Height = 36 };
			_btnRetour.Location = new System.Drawing.Point(8, 6);
			_btnRetour.Size = new System.Drawing.Size(110, 23);
			_btnRetour.Text = "Retour";
			_btnRetour.Click += new EventHandler(_btnRetour_Click);
			panel.Controls.Add(_btnRetour);
			Controls.Add(_browser);
			Controls.Add(panel);
		}

		public BkEBankEbicsPage BkPages { get; set; }
		public string FromPage { get; set; }

		public string UrlCmd
		{
			get { return _urlCmd; }
			set
			{
				_urlCmd = value;
				if (!string.IsNullOrEmpty(value))
				{
					_browser.Navigate(value);
				}
			}
		}

		private void _btnRetour_Click(object sender, EventArgs e)
		{
			_desktopService.DesktopManager.MainForm.activatePage(FromPage ?? BkPages.Tag);
		}
	}
}
