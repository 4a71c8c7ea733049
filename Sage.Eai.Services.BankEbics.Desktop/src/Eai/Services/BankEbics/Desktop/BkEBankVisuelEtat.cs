using System.Data;
using System.Windows.Forms;
using Eai.Services.BankEbics.Bizlog.Bank;
using Eai.Services.BankEbics.Model.Bank;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// The state of a bank in the key exchange and its last error, in the bank dialog and the bank
	/// wizard; it keeps the bank's advanced values (order ids, country, RSA and SSL3 flags, H003
	/// header options) that the advanced options dialog edits. TableOptionParamH003 stays null
	/// until that dialog gives one, which leaves the bank's options as they are.
	/// </summary>
	public class BkEBankVisuelEtat : UserControl
	{
		public BkEBankVisuelEtat()
		{
			InitializeComponent();
			BankStatus = BkEBankState.New;
		}

		public BkEBankState BankStatus { get; set; }
		public string CountryCode { get; set; }
		public string OrderIdINI { get; set; }
		public string OrderIdHIA { get; set; }
		public string OrderIdHPB { get; set; }
		public string OrderIdTransfert { get; set; }
		public string OrderPSR { get; set; }
		public bool UseRSA { get; set; }
		public bool UseSSL3 { get; set; }
		public DataTable TableOptionParamH003 { get; set; }
		public BkCertificatValue CertBankE { get; set; }
		public BkCertificatValue CertBankX { get; set; }
		public IBkEBankManager BkEManager { get; set; }
		public BkEBankEbicsPage PageEbics { get; set; }

		/// <summary>
		/// Shows the bank's state and takes its advanced values (none for a new bank).
		/// </summary>
		public void LoadBankEbics(BkEBankEbics bank, BkEBankVisuelRensGeneral rensGeneral, BkEBankVisuelRensIdEbics rensIdEbics, BkEBankVisuelSecurite securite)
		{
			if (bank == null)
			{
				_labelEtat.Text = "";
				_labelErreur.Text = "";
				return;
			}
			OrderIdINI = bank.OrderIDINI;
			OrderIdHIA = bank.OrderIDHIA;
			OrderIdHPB = bank.OrderIDHPB;
			OrderIdTransfert = bank.OrderID;
			OrderPSR = bank.PSR;
			UseRSA = bank.RsaKey;
			UseSSL3 = bank.UseSSL3;
			CountryCode = bank.CountryCode;
			LoadBankEbics(bank, bank.StatusBank);
		}

		/// <summary>
		/// Shows the bank with the state it is to have.
		/// </summary>
		public void LoadBankEbics(BkEBankEbics bank, BkEBankState state)
		{
			BankStatus = state;
			_labelEtat.Text = bank.StatusBank == state ? bank.StatusLabelBank : state.ToString();
			_labelErreur.Text = bank.LastError;
		}

		public bool IsVisuelValid()
		{
			return true;
		}

		#region Code généré par le Concepteur Windows Form

		private GroupBox _groupBox;
		private Label label1;
		private Label label2;
		private Label _labelEtat;
		private Label _labelErreur;

		private void InitializeComponent()
		{
			this._groupBox = new GroupBox();
			this.label1 = new Label();
			this.label2 = new Label();
			this._labelEtat = new Label();
			this._labelErreur = new Label();
			this._groupBox.SuspendLayout();
			this.SuspendLayout();
			this.label1.Location = new System.Drawing.Point(10, 20);
			this.label1.Size = new System.Drawing.Size(80, 20);
			this.label1.Text = "État";
			this._labelEtat.Location = new System.Drawing.Point(95, 20);
			this._labelEtat.Name = "_labelEtat";
			this._labelEtat.Size = new System.Drawing.Size(415, 20);
			this.label2.Location = new System.Drawing.Point(10, 44);
			this.label2.Size = new System.Drawing.Size(80, 20);
			this.label2.Text = "Erreur";
			this._labelErreur.Location = new System.Drawing.Point(95, 44);
			this._labelErreur.Name = "_labelErreur";
			this._labelErreur.Size = new System.Drawing.Size(415, 36);
			this._groupBox.Controls.AddRange(new Control[] { this.label1, this._labelEtat, this.label2, this._labelErreur });
			this._groupBox.Location = new System.Drawing.Point(3, 0);
			this._groupBox.Size = new System.Drawing.Size(518, 86);
			this._groupBox.Text = "État de la banque";
			this.Controls.Add(this._groupBox);
			this.Name = "BkEBankVisuelEtat";
			this.Size = new System.Drawing.Size(521, 89);
			this._groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
