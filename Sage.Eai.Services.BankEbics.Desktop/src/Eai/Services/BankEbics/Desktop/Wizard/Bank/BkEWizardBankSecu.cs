using System.Drawing;
using System.Windows.Forms;
using Eai.Services.BankEbics.Bizlog.Bank;
using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard.Bank
{
	/// <summary>
	/// The certificates and the state of the bank in the bank wizard. Entered forward, it shows
	/// the certificates the wizard created or, when asked, the default ones of the options;
	/// otherwise those of the bank.
	/// </summary>
	public class BkEWizardBankSecu : UserControl, IUbiNamedWizardPage
	{
		private readonly BkEWizardCreationBankHandler _handler;
		private readonly BkEWizardBankRens _rens;
		private readonly BkEBankVisuelSecurite _bkEBankVisuelSecurite = new BkEBankVisuelSecurite();
		private readonly BkEBankVisuelEtat _bkEBankVisuelEtat = new BkEBankVisuelEtat();

		public BkEWizardBankSecu(BkEWizardCreationBankHandler handler, BkEWizardBankRens rens)
		{
			_handler = handler;
			_rens = rens;
			Label title = new Label { Location = new Point(6, 6), Size = new Size(520, 23), Text = "Sécurité de la banque", Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold) };
			_bkEBankVisuelSecurite.Location = new Point(4, 36);
			_bkEBankVisuelEtat.Location = new Point(4, 226);
			Controls.AddRange(new Control[] { title, _bkEBankVisuelSecurite, _bkEBankVisuelEtat });
			Name = "BkEWizardBankSecu";
			Size = new Size(534, 427);
		}

		public BkEBankVisuelSecurite BankVisuelSecurite
		{
			get { return _bkEBankVisuelSecurite; }
		}

		public BkEBankVisuelEtat BankVisuelEtat
		{
			get { return _bkEBankVisuelEtat; }
		}

		public string PageName
		{
			get { return "BkEWizardBankSecu"; }
		}

		public string NextPageName
		{
			get { return "BkEWizardBankListService"; }
		}

		public bool IsValid()
		{
			return _bkEBankVisuelSecurite.IsVisuelValid() && _bkEBankVisuelEtat.IsVisuelValid();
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
			if (!forwardDirection)
			{
				return;
			}
			_bkEBankVisuelSecurite.LoadBankEbics(_handler.Banck, _rens.BankVisuelRensGeneral, _rens.BankVisuelRensIdEbics, _handler.BanckManager);
			BkCertificatValue x = null, e = null, a = null;
			if (_handler.WizardCreateCertificat && _handler.CertificatAuthentification != null)
			{
				x = _handler.CertificatAuthentification;
				e = _handler.CertificatEncryption;
				a = _handler.CertificatSignataire;
			}
			else if (_handler.EnabledDefaultCertificat && _handler.UseDefaultCertificat)
			{
				x = _handler.DefaultAuthentification;
				e = _handler.DefaultChiffrement;
				a = _handler.DefaultSignature;
			}
			if (x != null)
			{
				_bkEBankVisuelSecurite.CertValueX = x;
				_bkEBankVisuelSecurite.CertValueE = e;
				_bkEBankVisuelSecurite.CertValueA = a;
				// With no bank the section keeps the values set and shows them.
				_bkEBankVisuelSecurite.LoadBankEbics(null, _rens.BankVisuelRensGeneral, _rens.BankVisuelRensIdEbics, _handler.BanckManager);
			}
			_bkEBankVisuelEtat.LoadBankEbics(_handler.Banck, _rens.BankVisuelRensGeneral, _rens.BankVisuelRensIdEbics, _bkEBankVisuelSecurite);
		}

		public void PageLeave(bool forwardDirection)
		{
		}
	}
}
