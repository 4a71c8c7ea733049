using System;
using System.Globalization;
using System.Windows.Forms;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Asks the date range of a download (jj/mm/aa): Deb from the start of its first day, Fin to
	/// the end of its last day, 180 days at most.
	/// </summary>
	public class BkEFromToDlg : Form
	{
		public BkEFromToDlg()
		{
			InitializeComponent();
			_txtDeb.Text = DateTime.Today.ToString("dd/MM/yy", CultureInfo.InvariantCulture);
			_txtFin.Text = _txtDeb.Text;
		}

		public DateTime? Deb { get; set; }
		public DateTime? Fin { get; set; }

		private static DateTime? _date(string text)
		{
			DateTime date;
			return DateTime.TryParseExact(text.Trim(), new[] { "dd/MM/yy", "dd/MM/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out date) ? date : (DateTime?)null;
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			DateTime? deb = _date(_txtDeb.Text), fin = _date(_txtFin.Text);
			if (deb == null || fin == null || fin < deb)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorDate);
				return;
			}
			if ((fin.Value - deb.Value).TotalDays > 180)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorTransmissionDateCount);
				return;
			}
			Deb = deb;
			Fin = fin.Value.AddDays(1).AddSeconds(-1);
			DialogResult = DialogResult.OK;
		}

		#region Code généré par le Concepteur Windows Form

		private TextBox _txtDeb;
		private TextBox _txtFin;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._txtDeb = new TextBox();
			this._txtFin = new TextBox();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 15), Size = new System.Drawing.Size(100, 20), Text = "Du (jj/mm/aa)" });
			this._txtDeb.Location = new System.Drawing.Point(120, 12);
			this._txtDeb.Size = new System.Drawing.Size(100, 20);
			this._txtDeb.Name = "_txtDeb";
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 41), Size = new System.Drawing.Size(100, 20), Text = "Au (jj/mm/aa)" });
			this._txtFin.Location = new System.Drawing.Point(120, 38);
			this._txtFin.Size = new System.Drawing.Size(100, 20);
			this._txtFin.Name = "_txtFin";
			this._btnOk.Location = new System.Drawing.Point(64, 72);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.Click += new EventHandler(this._btnOk_Click);
			this._btnAnnuler.Location = new System.Drawing.Point(145, 72);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._txtDeb, this._txtFin, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(232, 105);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkEFromToDlg";
			this.Text = "Période de réception";
			this.ResumeLayout(false);
		}

		#endregion
	}
}
