using System;
using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// The mail server the notifications are sent through (server, account and a test address), kept in the
	/// preferences; an options tab shows it and saves it with its own settings.
	/// </summary>
	public class EaiSmtpSettings : UserControl
	{
		private readonly GroupBox _groupBox = new GroupBox();
		private readonly TextBox _textHost = new TextBox();
		private readonly TextBox _textLogin = new TextBox();
		private readonly TextBox _textPassword = new TextBox();
		private readonly TextBox _textEmailTest = new TextBox();
		private bool _change;

		public EaiSmtpSettings()
		{
			_groupBox.Text = "Serveur d'envoi des notifications (SMTP)";
			_groupBox.Dock = DockStyle.Fill;
			_textPassword.UseSystemPasswordChar = true;
			string[] labels = { "Serveur :", "Identifiant :", "Mot de passe :", "Adresse de test :" };
			TextBox[] boxes = { _textHost, _textLogin, _textPassword, _textEmailTest };
			for (int i = 0; i < boxes.Length; i++)
			{
				_groupBox.Controls.Add(new Label { Text = labels[i], Location = new Point(12, 22 + i * 23), AutoSize = true });
				boxes[i].Location = new Point(130, 19 + i * 23);
				boxes[i].Size = new Size(300, 20);
				boxes[i].TextChanged += delegate { _change = true; };
				_groupBox.Controls.Add(boxes[i]);
			}
			Controls.Add(_groupBox);
			Size = new Size(550, 118);
			ResetPage();
		}

		/// <summary>Shows the stored settings again.</summary>
		public void ResetPage()
		{
			_textHost.Text = EaiPreferences.MailerSmtpHost;
			_textLogin.Text = EaiPreferences.MailerSmtpLogin;
			_textPassword.Text = EaiPreferences.MailerSmtpPassword;
			_textEmailTest.Text = EaiPreferences.MailerSmtpEmailTest;
			_change = false;
		}

		public bool IsPageChanged()
		{
			return _change;
		}

		public bool SavePage()
		{
			EaiPreferences.MailerSmtpHost = _textHost.Text;
			EaiPreferences.MailerSmtpLogin = _textLogin.Text;
			EaiPreferences.MailerSmtpPassword = _textPassword.Text;
			EaiPreferences.MailerSmtpEmailTest = _textEmailTest.Text;
			_change = false;
			return true;
		}
	}
}
