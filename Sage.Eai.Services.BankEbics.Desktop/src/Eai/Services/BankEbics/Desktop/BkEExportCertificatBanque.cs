using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.IO;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Exports the public part of a bank's user certificates (A005, E002, X002) to a folder, as
	/// "&lt;host&gt;_&lt;user&gt;_&lt;role&gt;.cer" files, for the bank to check them.
	/// </summary>
	public class BkEExportCertificatBanque : Form
	{
		private readonly BkEBankEbics _bank;

		public BkEExportCertificatBanque(BkEBankEbics bank)
		{
			InitializeComponent();
			_bank = bank;
			Text = "Export des certificats - " + bank.Nom;
			_txtDossier.Text = Path.Combine(UbiApplicationData.CommonFolder, "Banques", "Certificat");
		}

		private void _btnParcourir_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = _txtDossier.Text })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					_txtDossier.Text = dialog.SelectedPath;
				}
			}
		}

		/// <summary>
		/// Each certificate must be set on the bank; the first one missing stops the export.
		/// </summary>
		private void _btnExporter_Click(object sender, EventArgs e)
		{
			if (!_export(_bank.CertificatX509_A005, "A005", BkEBankEbicsStringsBase.ErrorExportCertificatAAbsent)
				|| !_export(_bank.CertificatX509_E002, "E002", BkEBankEbicsStringsBase.ErrorExportCertificatEAbsent)
				|| !_export(_bank.CertificatX509_X002, "X002", BkEBankEbicsStringsBase.ErrorExportCertificatXAbsent))
			{
				return;
			}
			UbiAlert.Information(ServiceCapabilities.Instance.FullApplicationName, "Certificats exportés dans " + _txtDossier.Text);
			DialogResult = DialogResult.OK;
		}

		private bool _export(BkECertificatX509 certificat, string role, string absent)
		{
			X509Certificate x509 = certificat == null ? null : ManageCertificatLocal.GetX509Certificat(certificat.SerialNumber, certificat.Store);
			if (x509 == null)
			{
				UbiAlert.Error(ServiceCapabilities.Instance.FullApplicationName, absent);
				return false;
			}
			Directory.CreateDirectory(_txtDossier.Text);
			UbiFile.SaveBinary(Path.Combine(_txtDossier.Text, _bank.HostID + "_" + _bank.UserID + "_" + role + ".cer"), x509.Export(X509ContentType.Cert));
			return true;
		}

		#region Code généré par le Concepteur Windows Form

		private TextBox _txtDossier;
		private Button _btnParcourir;
		private Button _btnExporter;
		private Button _btnFermer;

		private void InitializeComponent()
		{
			this._txtDossier = new TextBox();
			this._btnParcourir = new Button();
			this._btnExporter = new Button();
			this._btnFermer = new Button();
			this.SuspendLayout();
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 15), Size = new System.Drawing.Size(110, 20), Text = "Dossier" });
			this._txtDossier.Location = new System.Drawing.Point(120, 12);
			this._txtDossier.Size = new System.Drawing.Size(295, 20);
			this._txtDossier.Name = "_txtDossier";
			this._btnParcourir.Location = new System.Drawing.Point(420, 11);
			this._btnParcourir.Size = new System.Drawing.Size(30, 22);
			this._btnParcourir.Name = "_btnParcourir";
			this._btnParcourir.Text = "...";
			this._btnParcourir.Click += new EventHandler(this._btnParcourir_Click);
			this._btnExporter.Location = new System.Drawing.Point(294, 48);
			this._btnExporter.Size = new System.Drawing.Size(75, 23);
			this._btnExporter.Name = "_btnExporter";
			this._btnExporter.Text = "Exporter";
			this._btnExporter.Click += new EventHandler(this._btnExporter_Click);
			this._btnFermer.Location = new System.Drawing.Point(375, 48);
			this._btnFermer.Size = new System.Drawing.Size(75, 23);
			this._btnFermer.Name = "_btnFermer";
			this._btnFermer.Text = "Fermer";
			this._btnFermer.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._txtDossier, this._btnParcourir, this._btnExporter, this._btnFermer });
			this.AcceptButton = this._btnExporter;
			this.CancelButton = this._btnFermer;
			this.ClientSize = new System.Drawing.Size(460, 80);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkEExportCertificatBanque";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
