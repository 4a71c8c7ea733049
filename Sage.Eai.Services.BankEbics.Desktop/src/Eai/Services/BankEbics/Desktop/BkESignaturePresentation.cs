using System;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Services.BankEbics.Model.Main;
using Eai.Shell.Desktop.Main;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The page that shows the document of a transfer to sign (UrlCmd, a PDF), for a service, a
	/// signatory and the communication it belongs to, with the buttons of its signature; linked
	/// with the banking page (BkPages), to which it goes back once done.
	/// </summary>
	public class BkESignaturePresentation : EaiGridPage
	{
		private readonly BkESignaturePresentationControl _control = new BkESignaturePresentationControl();
		private BkEBankEbicsPage _bkPages;

		public BkESignaturePresentation(BankEbicsDesktopService service, IBkEMainManager mainManager, BkEManageDataBinding binding)
			: base(service)
		{
			Name = "BkESignaturePresentation";
			TextTitle = "Document à signer";
			_control.Dock = DockStyle.Fill;
			_control.LoadControl(mainManager.BankManager, binding);
			_control.BtnSign.Click += new EventHandler(_btnSign_Click);
			_control.BtnSignAndSend.Click += new EventHandler(_btnSignAndSend_Click);
			_control.BtnFermer.Click += new EventHandler(_btnFermer_Click);
			Controls.Add(_control);
		}

		public BkEBankEbicsPage BkPages
		{
			get { return _bkPages; }
			set
			{
				_bkPages = value;
				_control.PageAffichage = value;
			}
		}

		public BkEHistoriqueConnexion HistoriqueConnexion
		{
			get { return _control.HistoriqueConnexion; }
			set { _control.HistoriqueConnexion = value; }
		}

		public BkEServiceBank ServiceBank
		{
			get { return _control.ServiceBank; }
			set { _control.ServiceBank = value; }
		}

		public BkESignataire Signataire
		{
			get { return _control.Signataire; }
			set { _control.Signataire = value; }
		}

		public string UrlCmd
		{
			get { return _control.UrlCmd; }
			set { _control.UrlCmd = value; }
		}

		private void _btnSign_Click(object sender, EventArgs e)
		{
			bool result = false;
			_control.Signer_Click(ref result);
			if (result)
			{
				_retour();
			}
		}

		private void _btnSignAndSend_Click(object sender, EventArgs e)
		{
			_control.SignAndSend_Click();
			if (HistoriqueConnexion == null)
			{
				_retour();
			}
		}

		private void _btnFermer_Click(object sender, EventArgs e)
		{
			_retour();
		}

		/// <summary>
		/// Back to the banking page, on the group it was left from.
		/// </summary>
		private void _retour()
		{
			_desktopService.DesktopManager.MainForm.activatePage(_bkPages.Tag);
		}
	}
}
