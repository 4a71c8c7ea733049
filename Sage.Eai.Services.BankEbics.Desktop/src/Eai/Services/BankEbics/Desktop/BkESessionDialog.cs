using System;
using System.Globalization;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;

namespace Eai.Services.BankEbics.Desktop
{
	/// <summary>
	/// Creates or changes a session: its name, number of tries, time window and the services it
	/// runs, numbered in the order of the list.
	/// </summary>
	public class BkESessionDialog : Form
	{
		private readonly IBkEBankManager _manager;
		private readonly BkESession _session;
		private readonly BkEManageDataBinding _binding;

		public BkESessionDialog(IBkEBankManager manager, BkESession session, BkEManageDataBinding binding)
		{
			InitializeComponent();
			_manager = manager;
			_session = session;
			_binding = binding;
			Text = session == null ? "Création de session" : "Modification de session";
			_numTentative.Value = 1;
			_txtDebut.Text = "00:00:00";
			_txtFin.Text = "23:59:59";
			if (session != null)
			{
				_txtNom.Text = session.NomSession;
				_numTentative.Value = Math.Max(_numTentative.Minimum, Math.Min(_numTentative.Maximum, session.NbTentative));
				_txtDebut.Text = session.HeureDeb == null ? "" : session.HeureDeb.ToString();
				_txtFin.Text = session.HeureFin == null ? "" : session.HeureFin.ToString();
			}
			foreach (BkEServiceBank service in manager.GetAllServiceBanks())
			{
				bool inSession = false;
				if (session != null)
				{
					foreach (BkESessionService sessionService in session.SessionService)
					{
						inSession |= sessionService.InstanceService == service.InstanceId;
					}
				}
				_listServices.Items.Add(new _item(service), inSession);
			}
		}

		private static UbiTime _time(string text)
		{
			DateTime time;
			return DateTime.TryParseExact(text.Trim(), "HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out time) ? new UbiTime(time) : null;
		}

		/// <summary>
		/// The name (not another session's), the times (HH:mm:ss) and one service at least are
		/// mandatory.
		/// </summary>
		private bool _isValid()
		{
			string nom = _txtNom.Text.Trim();
			if (nom.Length == 0)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorSessionNameMissing);
				return false;
			}
			UbiList<BkESession> sessions = _manager.GetSessions("NomSession = " + UbiString.Quote(nom), null, null);
			if (sessions.Count > 0 && (_session == null || sessions[0].InstanceId != _session.InstanceId))
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorSessionNameAlreadyExist);
				return false;
			}
			if (_time(_txtDebut.Text) == null || _time(_txtFin.Text) == null)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorHeure);
				return false;
			}
			if (_listServices.CheckedItems.Count == 0)
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorSessionServiceMissing);
				return false;
			}
			return true;
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			if (!_isValid())
			{
				return;
			}
			BkESession session = _session == null
				? _manager.CreateSession(_txtNom.Text.Trim(), (int)_numTentative.Value, _time(_txtDebut.Text), _time(_txtFin.Text))
				: _session.UpdateSession(_txtNom.Text.Trim(), (int)_numTentative.Value, _time(_txtDebut.Text), _time(_txtFin.Text));
			if (session == null)
			{
				return;
			}
			// The services are set again as a whole, numbered in the order of the list.
			foreach (BkESessionService sessionService in session.SessionService.ToArray())
			{
				_binding.DeleteElementDataSource("SessionService", sessionService, null, _binding.SessionServiceDataSource, null);
				_manager.DeleteSessionService(sessionService);
			}
			int indice = 0;
			foreach (_item item in _listServices.CheckedItems)
			{
				BkESessionService sessionService = _manager.CreateSessionService(session, item.Service, indice++);
				_binding.UpdateDataSource("SessionService", sessionService, null, _binding.SessionServiceDataSource, null);
			}
			_binding.UpdateDataSource("Session", session, null, _binding.SessionDataSource, null);
			DialogResult = DialogResult.OK;
		}

		private class _item
		{
			public readonly BkEServiceBank Service;

			public _item(BkEServiceBank service)
			{
				Service = service;
			}

			public override string ToString()
			{
				return Service.BankName + " - " + Service.NomService;
			}
		}

		#region Code généré par le Concepteur Windows Form

		private TextBox _txtNom;
		private NumericUpDown _numTentative;
		private TextBox _txtDebut;
		private TextBox _txtFin;
		private CheckedListBox _listServices;
		private Button _btnOk;
		private Button _btnAnnuler;

		private void InitializeComponent()
		{
			this._txtNom = new TextBox();
			this._numTentative = new NumericUpDown();
			this._txtDebut = new TextBox();
			this._txtFin = new TextBox();
			this._listServices = new CheckedListBox();
			this._btnOk = new Button();
			this._btnAnnuler = new Button();
			this.SuspendLayout();
			this._addField(0, "Nom de la session", this._txtNom, "_txtNom");
			this._addField(1, "Nombre d'essais", this._numTentative, "_numTentative");
			this._addField(2, "Heure de début", this._txtDebut, "_txtDebut");
			this._addField(3, "Heure de fin", this._txtFin, "_txtFin");
			this._numTentative.Minimum = 1;
			this._numTentative.Maximum = 99;
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, 118), Size = new System.Drawing.Size(300, 20), Text = "Services de la session" });
			this._listServices.Location = new System.Drawing.Point(10, 140);
			this._listServices.Size = new System.Drawing.Size(400, 120);
			this._listServices.CheckOnClick = true;
			this._listServices.Name = "_listServices";
			this._btnOk.Location = new System.Drawing.Point(254, 270);
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Text = "OK";
			this._btnOk.Click += new EventHandler(this._btnOk_Click);
			this._btnAnnuler.Location = new System.Drawing.Point(335, 270);
			this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
			this._btnAnnuler.Name = "_btnAnnuler";
			this._btnAnnuler.Text = "Annuler";
			this._btnAnnuler.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { this._listServices, this._btnOk, this._btnAnnuler });
			this.AcceptButton = this._btnOk;
			this.CancelButton = this._btnAnnuler;
			this.ClientSize = new System.Drawing.Size(420, 302);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Name = "BkESessionDialog";
			this.ResumeLayout(false);
		}

		private void _addField(int row, string text, Control field, string name)
		{
			int y = 12 + row * 26;
			this.Controls.Add(new Label { Location = new System.Drawing.Point(10, y + 3), Size = new System.Drawing.Size(120, 20), Text = text });
			field.Location = new System.Drawing.Point(130, y);
			field.Size = new System.Drawing.Size(280, 20);
			field.Name = name;
			this.Controls.Add(field);
		}

		#endregion
	}
}
