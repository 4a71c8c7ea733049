using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Wizard;

namespace Eai.Services.BankEbics.Desktop.Wizard
{
	/// <summary>
	/// A wizard page that only tells what the wizard does (its first page) or has done (its last
	/// page, which ends it).
	/// </summary>
	public class BkEWizardTextPage : UserControl, IUbiNamedWizardPage
	{
		private readonly string _pageName;
		private readonly string _nextPageName;

		protected BkEWizardTextPage(string pageName, string nextPageName, string title, string text)
		{
			_pageName = pageName;
			_nextPageName = nextPageName;
			PictureBox picture = new PictureBox { Location = new Point(1, 1), Size = new Size(168, 386), SizeMode = PictureBoxSizeMode.StretchImage, Image = ServiceCapabilities.Instance.InfoWizardImage };
			Label labelTitle = new Label { Location = new Point(190, 24), Size = new Size(340, 22), Text = title, Font = new Font("Microsoft Sans Serif", 11.25F, FontStyle.Bold) };
			Label labelText = new Label { Location = new Point(190, 62), Size = new Size(340, 200), Text = text };
			Label labelNext = new Label { Location = new Point(185, 368), AutoSize = true, Text = string.IsNullOrEmpty(nextPageName) ? "Cliquez sur Terminer pour fermer l'assistant." : "Cliquez sur Suivant pour continuer." };
			BackColor = Color.White;
			Controls.AddRange(new Control[] { picture, labelTitle, labelText, labelNext });
			Name = pageName;
			Size = new Size(553, 388);
		}

		public string PageName
		{
			get { return _pageName; }
		}

		public string NextPageName
		{
			get { return _nextPageName; }
		}

		public bool IsValid()
		{
			return true;
		}

		/// <summary>
		/// Only the last page ends the wizard.
		/// </summary>
		public bool AllowsFinish()
		{
			return string.IsNullOrEmpty(_nextPageName);
		}

		public bool AllowsPrevious()
		{
			return true;
		}

		public bool AllowsCancel()
		{
			return true;
		}

		public virtual void PageEnter(bool forwardDirection)
		{
		}

		public void PageLeave(bool forwardDirection)
		{
		}
	}
}
