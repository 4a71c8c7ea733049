using System;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The document to sign with its buttons (sign, sign and send, close), shown in the signature
	/// dialog. Its display and signing are not written yet.
	/// </summary>
	public class BkESignaturePresentationControl : UserControl
	{
		private readonly Button _btnSign = new Button { Text = "Signer" };
		private readonly Button _btnSignAndSend = new Button { Text = "Signer et envoyer" };
		private readonly Button _btnFermer = new Button { Text = "Fermer" };

		public IBkEBankManager BkEManager { get; set; }
		public string FileName { get; set; }
		public Guid GuidTransfert { get; set; }
		public BkEHistoriqueConnexion HistoriqueConnexion { get; set; }
		public BkEServiceBank ServiceBank { get; set; }
		public BkESignataire Signataire { get; set; }
		public string UrlCmd { get; set; }
		public BkEBankEbicsPage PageAffichage { get; set; }
		public Button BtnSign { get { return _btnSign; } }
		public Button BtnSignAndSend { get { return _btnSignAndSend; } }
		public Button BtnFermer { get { return _btnFermer; } }

		public void LoadControl(IBkEBankManager manager, BkEManageDataBinding binding)
		{
		}

		public void Signer_Click(ref bool result)
		{
			throw new NotImplementedException();
		}

		public void SignAndSend_Click()
		{
			throw new NotImplementedException();
		}
	}
}
