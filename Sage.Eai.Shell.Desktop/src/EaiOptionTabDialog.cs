/*
 * Options dialog that shows one tab page per option panel and stores each panel in its page's Tag,
 * so every handler can reach the panels through IEaiOptionTabBase. The constructor sets up three
 * built-in panels, then asks the main form to fill a list with extra service panels and wraps each
 * one in a new tab. Switching tabs is blocked while the page being left reports an error. OK
 * checks the current page, saves every page and resets them all; Cancel offers to save if any page
 * changed; Default reinitialises every page. _currentPage is the shared index these checks depend
 * on.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// Summary description for EaiOptionTabDialog.
	/// </summary>
	internal class EaiOptionTabDialog : Form
	{
		private readonly IEaiSharedManager _shared;
		private readonly ArrayList _listPage;
		/// <summary>
		/// Index of the last page accepted by Selecting; it starts at 0, matching the SelectedIndex
		/// that InitializeComponent sets.
		/// </summary>
		private int _currentPage;

		/// <summary>
		/// Default constructor
		/// </summary>
		public EaiOptionTabDialog()
		{
			InitializeComponent();
		}

		public EaiOptionTabDialog(EaiMainForm mainForm, IEaiSharedManager shared)
		{
			InitializeComponent();

			_shared = shared;

			//Connexion
			_eaiOptionOngletConnexion.InitForm(mainForm, _shared);
			// The handlers find the panel through the Tag and cast it to IEaiOptionTabBase.
			_tabPageConnection.Tag = _eaiOptionOngletConnexion;
			//Prefèrences
			_eaiOptionTabFollowUp.InitForm(_shared, _eaiOptionOngletConnexion);
			_tabPageFollowUp.Tag = _eaiOptionTabFollowUp;
			//Déclarations
			_eaiOptionOngletPreference.InitForm(_shared);
			_tabPagePreferences.Tag = _eaiOptionOngletPreference;

			//Autres services
			_listPage = new ArrayList();
			// The main form adds UserControls to the list. Each control's Tag must be a string,
			// because the loop casts it to become the tab caption. Each control must also
			// implement IEaiOptionTabBase, because the save, reset and default handlers cast every
			// page Tag to that interface.
			mainForm.AddOptionService(_listPage);
			// Layout is suspended so that adding many tabs triggers one layout pass instead of one
			// per tab.
			_tabControlOption.SuspendLayout();
			foreach (UserControl userControl in _listPage)
			{
				userControl.Dock = DockStyle.Fill;
				TabPage tabPage = new TabPage((string) userControl.Tag);
				tabPage.Controls.Add(userControl);
				tabPage.Tag = userControl;
				tabPage.UseVisualStyleBackColor = true;
				_tabControlOption.Controls.Add(tabPage);
			}
			_tabControlOption.ResumeLayout();
			_tabControlOption.Refresh();
		}

		private void _btnOK_Click(object sender, EventArgs e)
		{
			//On enregistre les options
			if (!_saveModifications())
				return;

			//On reset toutes les pages
			_resetAllPage();

			// Setting DialogResult closes the modal dialog. It is skipped when saving fails, so
			// the dialog stays open.
			DialogResult = DialogResult.OK;
		}

		private void _tabControlOption_Selecting(object sender, TabControlCancelEventArgs e)
		{
			// The page being left is looked up by _currentPage, not SelectedIndex. _currentPage
			// only moves forward when that page reports no error.
			if (_tabControlOption.SelectedIndex >= 0)
			{
				//Si sur la page courante il y a une erreur
				//on bloque le changement de page
				TabPage currentTabPage = _tabControlOption.TabPages[_currentPage];
				// The type check lets pages whose Tag is not an option panel pass without being
				// validated.
				if (currentTabPage != null && currentTabPage.Tag is IEaiOptionTabBase &&
				    ((IEaiOptionTabBase) currentTabPage.Tag).IsErrorOnPage())
				{
					e.Cancel = true;
					return;
				}

				_currentPage = _tabControlOption.SelectedIndex;
			}
		}

		private void _resetAllPage()
		{
			// Unlike Selecting, this cast is unchecked, so every page Tag must implement
			// IEaiOptionTabBase.
			foreach (TabPage tabPage in _tabControlOption.TabPages)
				((IEaiOptionTabBase) tabPage.Tag).ResetPage();
		}

		/// <summary>
		/// Only the current page is checked for errors, since leaving any other page already
		/// required it to be error-free. If the current page has an error, nothing is saved and the
		/// method returns false.
		/// </summary>
		private bool _saveModifications()
		{
			//On arrete le traitement si il y a une erreur
			if (((IEaiOptionTabBase) _tabControlOption.TabPages[_currentPage].Tag).IsErrorOnPage())
				return false;

			foreach (TabPage tabPage in _tabControlOption.TabPages)
				((IEaiOptionTabBase) tabPage.Tag).SavePage();

			return true;
		}

		/// <summary>
		/// The button's DialogResult is Cancel, so the dialog closes after this handler unless a
		/// requested save fails.
		/// </summary>
		private void _btnAnnuler_Click(object sender, EventArgs e)
		{
			// The loop stops at the first changed page; a single change is enough to prompt the
			// user.
			bool isChanged = false;
			foreach (TabPage tabPage in _tabControlOption.TabPages)
				if (((IEaiOptionTabBase) tabPage.Tag).IsPageChanged())
				{
					isChanged = true;
					break;
				}

			if (isChanged)
			{
				if (UbiAlert.Confirm(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.OptionSaveModification, true))
				{
					// Setting None overrides the button's Cancel result, so a failed save keeps
					// the dialog open.
					if (!_saveModifications())
						DialogResult = DialogResult.None;
				}
				else
					_resetAllPage();
			}
			else
				_resetAllPage();
		}

		private void _eaiOptionOngletConnexion_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// The Default button reinitialises the service pages added in the constructor as well as
		/// the built-in ones.
		/// </summary>
		private void _btnDefault_Click(object sender, EventArgs e)
		{
			//On reinitialise les valeurs de l'écran
			foreach (TabPage tabPage in _tabControlOption.TabPages)
				((IEaiOptionTabBase) tabPage.Tag).ReInitPage();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_btnOK = new Button();
			_btnAnnuler = new Button();
			_btnDefault = new Button();
			_tabPreference = new TabPage();
			_tabConnexion = new TabPage();
			_tabNotification = new TabPage();
			_tabSecurite = new TabPage();
			_tabSauvegarde = new TabPage();
			_tabPagePreferences = new TabPage();
			_eaiOptionOngletPreference = new EaiOptionTabPreference();
			_tabPageFollowUp = new TabPage();
			_eaiOptionTabFollowUp = new EaiOptionTabFollowUp();
			_tabPageConnection = new TabPage();
			_eaiOptionOngletConnexion = new EaiOptionTabConnection();
			_tabControlOption = new TabControl();
			_tabPagePreferences.SuspendLayout();
			_tabPageFollowUp.SuspendLayout();
			_tabPageConnection.SuspendLayout();
			_tabControlOption.SuspendLayout();
			SuspendLayout();
			// 
			// _btnOK
			// 
			_btnOK.Location = new Point(441, 498);
			_btnOK.Name = "_btnOK";
			_btnOK.Size = new Size(75, 23);
			_btnOK.TabIndex = 31;
			_btnOK.Text = "OK";
			_btnOK.UseVisualStyleBackColor = true;
			_btnOK.Click += _btnOK_Click;
			// 
			// _btnAnnuler
			// 
			_btnAnnuler.DialogResult = DialogResult.Cancel;
			_btnAnnuler.Location = new Point(524, 498);
			_btnAnnuler.Name = "_btnAnnuler";
			_btnAnnuler.Size = new Size(75, 23);
			_btnAnnuler.TabIndex = 32;
			_btnAnnuler.Text = "Annuler";
			_btnAnnuler.UseVisualStyleBackColor = true;
			_btnAnnuler.Click += _btnAnnuler_Click;
			// 
			// _btnDefault
			// 
			_btnDefault.Location = new Point(9, 498);
			_btnDefault.Name = "_btnDefault";
			_btnDefault.Size = new Size(125, 23);
			_btnDefault.TabIndex = 30;
			_btnDefault.Text = "Paramètres par défaut";
			_btnDefault.UseVisualStyleBackColor = true;
			_btnDefault.Click += _btnDefault_Click;
			// 
			// _tabPreference
			// 
			_tabPreference.Location = new Point(4, 22);
			_tabPreference.Name = "_tabPreference";
			_tabPreference.Padding = new Padding(3);
			_tabPreference.Size = new Size(586, 406);
			_tabPreference.TabIndex = 0;
			_tabPreference.Text = "Déclaration";
			_tabPreference.UseVisualStyleBackColor = true;
			// 
			// _tabConnexion
			// 
			_tabConnexion.Location = new Point(4, 22);
			_tabConnexion.Name = "_tabConnexion";
			_tabConnexion.Padding = new Padding(3);
			_tabConnexion.Size = new Size(586, 406);
			_tabConnexion.TabIndex = 1;
			_tabConnexion.Text = "Connexion";
			_tabConnexion.UseVisualStyleBackColor = true;
			// 
			// _tabNotification
			// 
			_tabNotification.Location = new Point(4, 22);
			_tabNotification.Name = "_tabNotification";
			_tabNotification.Size = new Size(596, 406);
			_tabNotification.TabIndex = 2;
			_tabNotification.Text = "Notification";
			_tabNotification.UseVisualStyleBackColor = true;
			// 
			// _tabSecurite
			// 
			_tabSecurite.Location = new Point(4, 22);
			_tabSecurite.Name = "_tabSecurite";
			_tabSecurite.Size = new Size(586, 406);
			_tabSecurite.TabIndex = 3;
			_tabSecurite.Text = "Sécurité";
			_tabSecurite.UseVisualStyleBackColor = true;
			// 
			// _tabSauvegarde
			// 
			_tabSauvegarde.Location = new Point(4, 22);
			_tabSauvegarde.Name = "_tabSauvegarde";
			_tabSauvegarde.Size = new Size(586, 406);
			_tabSauvegarde.TabIndex = 4;
			_tabSauvegarde.Text = "Sauvegarde";
			_tabSauvegarde.UseVisualStyleBackColor = true;
			// 
			// _tabPagePreferences
			// 
			_tabPagePreferences.Controls.Add(_eaiOptionOngletPreference);
			_tabPagePreferences.Location = new Point(4, 22);
			_tabPagePreferences.Name = "_tabPagePreferences";
			_tabPagePreferences.Padding = new Padding(3);
			_tabPagePreferences.Size = new Size(584, 454);
			_tabPagePreferences.TabIndex = 2;
			_tabPagePreferences.Text = "Déclarations";
			_tabPagePreferences.UseVisualStyleBackColor = true;
			// 
			// _eaiOptionOngletPreference
			// 
			_eaiOptionOngletPreference.Dock = DockStyle.Fill;
			_eaiOptionOngletPreference.Location = new Point(3, 3);
			_eaiOptionOngletPreference.Name = "_eaiOptionOngletPreference";
			_eaiOptionOngletPreference.Size = new Size(578, 448);
			_eaiOptionOngletPreference.TabIndex = 0;
			_eaiOptionOngletPreference.Tag = "Preference";
			// 
			// _tabPageFollowUp
			// 
			_tabPageFollowUp.Controls.Add(_eaiOptionTabFollowUp);
			_tabPageFollowUp.Location = new Point(4, 22);
			_tabPageFollowUp.Name = "_tabPageFollowUp";
			_tabPageFollowUp.Padding = new Padding(3);
			_tabPageFollowUp.Size = new Size(584, 454);
			_tabPageFollowUp.TabIndex = 5;
			_tabPageFollowUp.Text = "Préférences";
			_tabPageFollowUp.UseVisualStyleBackColor = true;
			// 
			// _eaiOptionTabFollowUp
			// 
			_eaiOptionTabFollowUp.Dock = DockStyle.Fill;
			_eaiOptionTabFollowUp.Location = new Point(3, 3);
			_eaiOptionTabFollowUp.Name = "_eaiOptionTabFollowUp";
			_eaiOptionTabFollowUp.Size = new Size(578, 448);
			_eaiOptionTabFollowUp.TabIndex = 0;
			_eaiOptionTabFollowUp.Tag = "Notification";
			// 
			// _tabPageConnection
			// 
			_tabPageConnection.Controls.Add(_eaiOptionOngletConnexion);
			_tabPageConnection.Location = new Point(4, 22);
			_tabPageConnection.Name = "_tabPageConnection";
			_tabPageConnection.Padding = new Padding(3);
			_tabPageConnection.Size = new Size(584, 454);
			_tabPageConnection.TabIndex = 0;
			_tabPageConnection.Text = "Connexion";
			_tabPageConnection.UseVisualStyleBackColor = true;
			// 
			// _eaiOptionOngletConnexion
			// 
			_eaiOptionOngletConnexion.BackColor = Color.Transparent;
			_eaiOptionOngletConnexion.Dock = DockStyle.Fill;
			_eaiOptionOngletConnexion.Location = new Point(3, 3);
			_eaiOptionOngletConnexion.Name = "_eaiOptionOngletConnexion";
			_eaiOptionOngletConnexion.Size = new Size(578, 448);
			_eaiOptionOngletConnexion.TabIndex = 0;
			_eaiOptionOngletConnexion.Tag = "Connexion";
			_eaiOptionOngletConnexion.Load += _eaiOptionOngletConnexion_Load;
			// 
			// _tabControlOption
			// 
			_tabControlOption.Controls.Add(_tabPageConnection);
			_tabControlOption.Controls.Add(_tabPageFollowUp);
			_tabControlOption.Controls.Add(_tabPagePreferences);
			_tabControlOption.Location = new Point(9, 11);
			_tabControlOption.Name = "_tabControlOption";
			_tabControlOption.SelectedIndex = 0;
			_tabControlOption.Size = new Size(592, 480);
			_tabControlOption.TabIndex = 3;
			_tabControlOption.Selecting += _tabControlOption_Selecting;
			// 
			// EaiOptionTabDialog
			// 
			AcceptButton = _btnOK;
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			CancelButton = _btnAnnuler;
			ClientSize = new Size(610, 530);
			Controls.Add(_tabControlOption);
			Controls.Add(_btnDefault);
			Controls.Add(_btnAnnuler);
			Controls.Add(_btnOK);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "EaiOptionTabDialog";
			ShowIcon = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Options";
			_tabPagePreferences.ResumeLayout(false);
			_tabPageFollowUp.ResumeLayout(false);
			_tabPageConnection.ResumeLayout(false);
			_tabControlOption.ResumeLayout(false);
			ResumeLayout(false);
		}
		private Button _btnOK;
		private Button _btnAnnuler;
		private Button _btnDefault;
		private TabPage _tabPreference;
		private TabPage _tabConnexion;
		private TabPage _tabNotification;
		private TabPage _tabSecurite;
		private TabPage _tabSauvegarde;
		private TabPage _tabPagePreferences;
		private EaiOptionTabPreference _eaiOptionOngletPreference;
		private TabPage _tabPageFollowUp;
		private EaiOptionTabFollowUp _eaiOptionTabFollowUp;
		private TabPage _tabPageConnection;
		private EaiOptionTabConnection _eaiOptionOngletConnexion;
		private TabControl _tabControlOption;
		private IContainer components;
		#endregion
	}
}
