/*
 * Shows and edits a preferences page: how declarations are sent, whether VAT declarations open as
 * an editable Cerfa PDF first, and the folders where files are saved. InitForm keeps the shared
 * manager, copies EaiPreferences into the controls through LoadSettings, then clears the change
 * flag and hides some rows. The edit handlers, including the TextChanged handler on the path
 * boxes, set _isPageChanged, and SavePage reads that flag before writing the controls back to
 * EaiPreferences. IsErrorOnPage checks three folders and warns about the first bad one. ReInitPage
 * writes defaults into the preferences and reloads the controls from them.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel;
using Eai.Shell.Model.Shared;
using Eai.Shell.Model.Services;
using Eai.Shell.Bizlog.Main;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// Description résumée de EaiOptionTabPreference.
	/// </summary>
	public class EaiOptionTabPreference : System.Windows.Forms.UserControl , IEaiOptionTabBase
	{
		/// <summary>
		/// May stay null; _writeOptionGeneral then skips the connection configuration round-trip
		/// and writes only the two sending preferences.
		/// </summary>
		private IEaiSharedManager _shared;

		/// <summary>
		/// Change flag read by IsPageChanged and SavePage. Handlers set it, and so does any
		/// code-driven Text change, so it is only reset at the end of InitForm.
		/// </summary>
		private bool _isPageChanged;

		/// <summary>
		/// Disposed in Dispose when not null.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The controls are built here but hold no preference values until InitForm or LoadSettings
		/// fills them.
		/// </summary>
		public EaiOptionTabPreference()
		{
			InitializeComponent();
		}
		public void InitForm(IEaiSharedManager shared)
		{
			_shared = shared;
			LoadSettings();
			// Cleared after LoadSettings, because filling the text boxes raises TextChanged and
			// sets the flag.
			_isPageChanged = false;
            // The DADS-U row is hidden, but LoadSettings still fills its box and _writeSettings
            // and ReInitPage still write its preference.
            _btnDADSUText.Visible = false;
            _labelDADSUText.Visible = false;
            _textBoxDADSUText.Visible = false;
            _buttonRemoveDADSUText.Visible = false;
            label4.Visible = false;
            _textBoxPurgeArchive.Visible = false;
            _btnPurgeArchive.Visible = false;
            _buttonRemovePurgeArchive.Visible = false;

            //&, masquage des File d'annexe et TDFCCOM
            label3.Top = label4.Top;
            // The purge log row takes the vertical positions of the hidden archive row. The
            // designer also creates the purge log controls hidden, and nothing here makes them
            // visible.
            _textBoxPurgeLog.Top = _textBoxPurgeArchive.Top;
            _btnPurgeLog.Top = _btnPurgeArchive.Top;
            _buttonRemovePurgeLog.Top = _buttonRemovePurgeArchive.Top;
            // The PDF preview option is only shown when Cerfa VAT forms are usable.
            _chkbtnViewPDFBeforeSend.Visible = ServiceCapabilities.Instance.IsUsableCerfaTva;
        }

        /// <summary>
        /// Retourne un booléen TRUE s'il y a des erreurs d'incohérences 
        /// </summary>
        /// <returns></returns>
        public bool IsErrorOnPage()
        {
            //L'utilisateur peut choisir des répertoires à partir de l'Explorer
            // nouveau controle
            if (!_testFolderOk(this._textBoxDeclSend.Text,
                EaiPreferences.CommonFolder + @"\Declaration Documents..."))
            {
                return true;
            }
            if (!_testFolderOk(this._textBoxTDFCEDI.Text,
                EaiPreferences.CommonFolder + @"\Edi Files..."))
            {
                return true;
            }
            if (!_testFolderOk(this._txtSavePdf.Text,
               EaiPreferences.CommonFolder + @"\Pdf\TVA"))
            {
                return true;
            }

            return false; // pas d'erreurs
        }
        /// <summary>
        /// Met la page aux valeurs par défaut ou l'ont été lors de la création de l'applicatiuon
        /// </summary>
        public void ResetPage()
        {

        }

		/// <summary>
		/// True once any handler, reset or Text change has run since the end of InitForm.
		/// </summary>
		public bool IsPageChanged( )
		{
			return _isPageChanged;
		}
        /// <summary>
        /// Appliquer les changements
        /// </summary>
        /// <returns></returns>
        public bool SavePage()
        {
            // Nothing is written unless a handler or a reset has marked the page changed. The
            // result is always true.
            if (_isPageChanged)
            {
                // The two writes touch separate preferences, so their order does not change the
                // result.
                _writeOptionGeneral();

                _writeSettings();
            }
            return true;
        }

        #region general
        /// <summary>
        /// Setting the direct-transfer radio first leaves it checked when manual sending is off.
        /// Checking the other radio in the same container unchecks it.
        /// </summary>
        private void _getOptionGeneral()
        {
            _radioButtonDirectTransfer.Checked = true;
            // Setting these radios raises their CheckedChanged handlers, which mark the page
            // changed. When manual sending is loaded, the stop handler has already unchecked and
            // disabled the PDF checkbox before the stored preview value is applied on the next
            // line.
            _radioButtonStopBeforeSend.Checked = EaiPreferences.ManualySendDeclaration;

            // The checkbox handler is wired to Click, not CheckedChanged, so setting Checked here
            // does not run it. The button states are therefore set below by hand.
            _chkbtnViewPDFBeforeSend.Checked = EaiPreferences.ShowFormulaireTVAPDF;
            if (!_chkbtnViewPDFBeforeSend.Checked)
            {
                // With the PDF preview off, the PDF folder is shown as its default. This also
                // marks the page as changed.
                _manageStateEditAndFolder(false, _txtSavePdf, EaiPreferences.CommonFolder + @"\Pdf\TVA");
            }
            // The reset button and the folder button follow the same rule: enabled only when Cerfa
            // VAT is usable and the preview is checked.
            _btnAnnulCheminPDF.Enabled = ServiceCapabilities.Instance.IsUsableCerfaTva && _chkbtnViewPDFBeforeSend.Checked;

            _txtSavePdf.Enabled = false;
            _btnSaveCerfa.Enabled = ServiceCapabilities.Instance.IsUsableCerfaTva && _chkbtnViewPDFBeforeSend.Checked;
        }
        private void _writeOptionGeneral()
        {
            if (_shared != null)
            {
                // The connection configuration is read and written back unchanged when a shared
                // manager was given.
                EaiConfigurationInfo info = _shared.LoadConnexionConfiguration();
                _shared.SaveConnexionConfiguration(info);
            }

            // Only the manual radio is stored. Direct transfer is read back as its negation by
            // _getOptionGeneral.
            EaiPreferences.ManualySendDeclaration = _radioButtonStopBeforeSend.Checked;
            // Stored even when the checkbox is disabled or hidden, so a preview value loaded under
            // manual sending is written back as it stands.
            EaiPreferences.ShowFormulaireTVAPDF = _chkbtnViewPDFBeforeSend.Checked;
        }
        private void _checkBoxStopBeforeSend_CheckedChanged(object sender, EventArgs e)
        {
            _isPageChanged = true;
        }
        private void _checked_changed(object sender, EventArgs e)
        {
            _isPageChanged = true;
        }

        private void radioButtonDirectTransfer_CheckedChanged(object sender, EventArgs e)
        {
            _isPageChanged = true;
        }

        private void radioButtonStopBeforeSend_CheckedChanged(object sender, EventArgs e)
        {
            _isPageChanged = true;
            // Choosing manual sending unchecks the PDF preview and disables it. Going back to
            // direct transfer enables it again, still unchecked.
            _chkbtnViewPDFBeforeSend.Enabled = !_radioButtonStopBeforeSend.Checked;
            if (_radioButtonStopBeforeSend.Checked)
            {
                // Setting Checked in code does not raise Click, so the PDF folder buttons keep
                // whatever enabled state they had.
                _chkbtnViewPDFBeforeSend.Checked = false;
            }
        }

        /// <summary>
        /// Runs on Click only. The path box stays disabled in both branches, so the PDF folder
        /// changes only through the folder dialog or the reset button.
        /// </summary>
        private void radioButtonViewPDFBeforeSend_CheckedChanged(object sender, EventArgs e)
        {
            _isPageChanged = true;
            if (_chkbtnViewPDFBeforeSend.Checked)
            {
                _txtSavePdf.Enabled = false;
                _btnSaveCerfa.Enabled = ServiceCapabilities.Instance.IsUsableCerfaTva;
                _btnAnnulCheminPDF.Enabled = ServiceCapabilities.Instance.IsUsableCerfaTva;
            }
            else
            {
                _txtSavePdf.Enabled = false;
                _btnSaveCerfa.Enabled = false;
                _btnAnnulCheminPDF.Enabled = false;
            }
        }

        #endregion

        #region tab general

        #region general


        #region general - gestion des setting en mémoire
        /// <summary>
        /// Public, and also called by ReInitPage. Each Text assignment that changes a box raises
        /// TextChanged and sets the change flag.
        /// </summary>
        public void LoadSettings()
        {	
            // Runs before the text boxes are filled, so any default it puts in the PDF box is
            // replaced at the _txtSavePdf line below.
            _getOptionGeneral();			
            _textBoxPurgeLog.Text = EaiPreferences.EventLogPageFolderPurgeAuto;
            _textBoxPurgeDecl.Text = EaiPreferences.DeclarationPageFolderPurgeAuto;
            _textBoxTDFCEDI.Text = EaiPreferences.DeclarationPageRepertoireTDFCEDI;
            _textBoxDADSUText.Text = EaiPreferences.DADSUExportDirectory;
            // Overwrites the default that _getOptionGeneral may have written, so the box shows the
            // stored PDF folder.
            _txtSavePdf.Text = EaiPreferences.DeclarationPageRepertoirePdfCerfa;
            _textBoxDeclSend.Text = EaiPreferences.DeclarationPageSaveFile;
            _textBoxPurgeArchive.Text = EaiPreferences.ArchivagePageFolderPurgeAuto;

        }
        /// <summary>
        /// Main courante - batch candidate 3600
        /// Ecriture de la configuration de l'ongllet PREFERENCES.
        /// </summary>
        public void _writeSettings()
        {
            // Repertoires de Save et Purge
            EaiPreferences.DeclarationPageRepertoireTDFCEDI = !string.IsNullOrEmpty(this._textBoxTDFCEDI.Text) ? _textBoxTDFCEDI.Text : EaiPreferences.CommonFolder + @"\Edi Files...";
            // Each path below falls back to its default when its box is empty, and the paired
            // Checked flag is true only when the box had text. For example, an empty EDI box
            // stores CommonFolder + @"\Edi Files..." with DeclarationPageCheckedTDFCEDI false.
            EaiPreferences.DeclarationPageCheckedTDFCEDI = !string.IsNullOrEmpty(this._textBoxTDFCEDI.Text);
            EaiPreferences.DeclarationPageRepertoirePdfCerfa = !string.IsNullOrEmpty(this._txtSavePdf.Text) ? _txtSavePdf.Text : EaiPreferences.CommonFolder + @"\Pdf\TVA";
            EaiPreferences.DeclarationPageCheckedPdfCerfa = !string.IsNullOrEmpty(this._txtSavePdf.Text);
            EaiPreferences.DeclarationPageSaveFile = !string.IsNullOrEmpty(this._textBoxDeclSend.Text) ? this._textBoxDeclSend.Text : EaiPreferences.CommonFolder + @"\Declaration Documents...";
            EaiPreferences.DeclarationPageCheckedSaveFile = !string.IsNullOrEmpty(this._textBoxDeclSend.Text);
            // The DADS-U folder has no Checked flag, only the default fallback.
            EaiPreferences.DADSUExportDirectory = !string.IsNullOrEmpty(this._textBoxDADSUText.Text) ? _textBoxDADSUText.Text : EaiPreferences.CommonFolder + @"\Export...";
        }

        #endregion
        #region utiltaires
        /// <summary>
        /// A trailing "..." is stripped so the dialog opens on a real folder. A chosen path
        /// replaces the text without the dots. Cancel leaves the text as it was.
        /// </summary>
        private static void _manageFolderButton(TextBox edit)
        {
            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            string str = edit.Text;
            // Case-sensitive match. "C:\Data\Edi Files..." opens the dialog on "C:\Data\Edi
            // Files".
            if (str.EndsWith("...", false, null))
            {
                str = str.Substring(0, str.Length - 3);
            }
            folderDlg.SelectedPath = str;
            if (folderDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Assigning Text raises TextChanged, which marks the page changed.
                edit.Text = folderDlg.SelectedPath;
            }
        }
        private void _btnDeclSend_Click(object sender, System.EventArgs e)
        {
            _manageFolderButton(_textBoxDeclSend);
        }

        private void _btnPurgeDecl_Click(object sender, EventArgs e)
        {
            _manageFolderButton(_textBoxPurgeDecl);
        }

        private void _btnPurgeLog_Click(object sender, EventArgs e)
        {
            _manageFolderButton(_textBoxPurgeLog);
        }

        private void _btnTDFCEDI_Click(object sender, EventArgs e)
        {
            _manageFolderButton(_textBoxTDFCEDI);
        }
        private void _btnDADSUText_Click(object sender, EventArgs e)
        {
            _manageFolderButton(_textBoxDADSUText);
        }

		/// <summary>
		/// Empty input is checked as the default folder. A trailing "..." is stripped before the
		/// existence test, so CommonFolder + @"\Edi Files..." is tested as CommonFolder + @"\Edi
		/// Files". The warning quotes the path as given, dots included.
		/// </summary>
		private static bool _testFolderOk(string strFolder,string strDefaultFolder)
		{
            //Envoi à l'initialisation d'aucun fichier dans la box d'envoi et verification dans le service
            if (string.IsNullOrEmpty(strFolder))
            {
                // The default is tested only when the box is empty. A non-empty box is tested as
                // typed.
                strFolder = strDefaultFolder;
            }
            
            string folderDecl = strFolder;
			if (folderDecl.EndsWith("...", false, null))
			{
				folderDecl = folderDecl.Substring(0,folderDecl.Length - 3);
			}
			// Directory.Exists returns false for an empty string, so the empty-length test below
			// is placed before the existence test to choose the FolderEmpty warning. A box holding
			// only "..." is stripped to empty and takes that branch.
			bool b = Directory.Exists(folderDecl);

            // An empty path gets the FolderEmpty warning rather than InvalidFolder.
            if (folderDecl.Length == 0)
            {
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopBaseStrings.FolderEmpty);
                return false;
            }
            else    
            if (!b)
            {
                UbiAlert.Warning(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopStrings.InvalidFolder(strFolder));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every caller passes false, so the box always gets the default value. The page is marked
        /// changed either way.
        /// </summary>
        private void _manageStateEditAndFolder(bool state, TextBox edit, string defValue)
        {
            if (!state)
                edit.Text = defValue;
            // Set directly so a reset counts as a change even when the box already holds the
            // default text.
            _isPageChanged = true;
        }
        private void _buttonRemoveDeclarationsSent_Click(object sender, System.EventArgs e)
        {
            _manageStateEditAndFolder(false, _textBoxDeclSend, EaiPreferences.CommonFolder + @"\Declaration Documents...");
        }

        private void _buttonRemovePurgeTDFCEDI_Click(object sender, EventArgs e)
        {
            _manageStateEditAndFolder(false, _textBoxTDFCEDI, EaiPreferences.CommonFolder + @"\Edi Files...");
        }

        private void _buttonRemovePurgeDecl_Click(object sender, EventArgs e)
        {
        }

        private void _buttonRemovePurgeLog_Click(object sender, EventArgs e)
        {
        }
        #endregion 

        #region component
        /// <summary>
        /// Wired to TextChanged on all seven path boxes, so loads, dialog choices and resets all
        /// mark the page changed.
        /// </summary>
        private void _textBox_TextChanged(object sender, System.EventArgs e)
		{
			_isPageChanged = true;
        }

        private void _buttonRemovePurgeArchive_Click(object sender, EventArgs e)
        {
        }

        private void _btnPurgeArchive_Click(object sender, EventArgs e)
        {
            _manageFolderButton(_textBoxPurgeArchive);
        }

        private void _textBoxPurgeArchive_TextChanged(object sender, EventArgs e)
        {
            _isPageChanged = true;
        }

        /// <summary>
        /// Only reachable when the preview is checked and Cerfa VAT is usable, because those
        /// conditions gate this button's Enabled state.
        /// </summary>
        private void _btnSaveCerfa_Click(object sender, EventArgs e)
        {
            _manageFolderButton(_txtSavePdf);
        }

        private void _btnAnnulCheminPDF_Click(object sender, EventArgs e)
        {
            // Restores the PDF default, which has no trailing "...". Through
            // _manageStateEditAndFolder this also marks the page changed.
            _manageStateEditAndFolder(false, _txtSavePdf, EaiPreferences.CommonFolder + @"\Pdf\TVA");
        }

        private void _buttonRemoveDADSUText_Click(object sender, EventArgs e)
        {
            // The DADS-U default keeps its trailing "...". This takes effect only if the hidden
            // row is shown again.
            _manageStateEditAndFolder(false, _textBoxDADSUText, EaiPreferences.CommonFolder + @"\Export...");
        }

        #endregion
        #endregion 

        #endregion
        /// <summary>
        /// Writes the defaults straight into the preferences, not just into the controls, then
        /// reloads the page from them. Unlike the other defaults, the PDF folder default has no
        /// trailing "...".
        /// </summary>
        public void ReInitPage()
        {
            // Editbox From CobEdit
            EaiPreferences.DeclarationPageRepertoireTDFCEDI = EaiPreferences.CommonFolder + @"\Edi Files...";
            EaiPreferences.DADSUExportDirectory = EaiPreferences.CommonFolder + @"\Export...";
            EaiPreferences.DeclarationPageRepertoirePdfCerfa = EaiPreferences.CommonFolder + @"\Pdf\TVA";
            EaiPreferences.DeclarationPageSaveFile = EaiPreferences.CommonFolder + @"\Declaration Documents...";

            // Boolean From CheckBox
            //Demander confirmation avant de quitter l'application
            EaiPreferences.Settings.SetBooleanValue("QuestionOnLeaveApplication", false);
			EaiPreferences.ConfirmDeleteRecord = true; 
			// With manual sending off and preview on, the reload selects direct transfer and
			// checks the PDF box.
			EaiPreferences.ManualySendDeclaration = false;
            EaiPreferences.ShowFormulaireTVAPDF = true;
            // Reloading fills the text boxes and so marks the page as changed.
            LoadSettings();
        }
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Components are released only on an explicit dispose, not from the finalizer path.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur de composants

		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EaiOptionTabPreference));
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this._labelMisc = new System.Windows.Forms.Label();
			this._radioButtonDirectTransfer = new System.Windows.Forms.RadioButton();
			this._radioButtonStopBeforeSend = new System.Windows.Forms.RadioButton();
			this._buttonRemovePurgeArchive = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this._textBoxPurgeArchive = new System.Windows.Forms.TextBox();
			this._btnPurgeArchive = new System.Windows.Forms.Button();
			this._buttonRemovePurgeLog = new System.Windows.Forms.Button();
			this._buttonRemovePurgeDecl = new System.Windows.Forms.Button();
			this._buttonRemovePurgeTDFCEDI = new System.Windows.Forms.Button();
			this._buttonRemoveDeclarationsSent = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this._labelPurgeDecl = new System.Windows.Forms.Label();
			this._labelTdfcEDI = new System.Windows.Forms.Label();
			this._labelDeclarationsSent = new System.Windows.Forms.Label();
			this._labelPurge = new System.Windows.Forms.Label();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this._textBoxTDFCEDI = new System.Windows.Forms.TextBox();
			this._textBoxPurgeLog = new System.Windows.Forms.TextBox();
			this._textBoxPurgeDecl = new System.Windows.Forms.TextBox();
			this._textBoxDeclSend = new System.Windows.Forms.TextBox();
			this._btnTDFCEDI = new System.Windows.Forms.Button();
			this._btnPurgeLog = new System.Windows.Forms.Button();
			this._btnPurgeDecl = new System.Windows.Forms.Button();
			this._btnDeclSend = new System.Windows.Forms.Button();
			this._chkbtnViewPDFBeforeSend = new System.Windows.Forms.CheckBox();
			this._btnAnnulCheminPDF = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this._txtSavePdf = new System.Windows.Forms.TextBox();
			this._btnSaveCerfa = new System.Windows.Forms.Button();
			this._buttonRemoveDADSUText = new System.Windows.Forms.Button();
			this._textBoxDADSUText = new System.Windows.Forms.TextBox();
			this._btnDADSUText = new System.Windows.Forms.Button();
			this._labelDADSUText = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(0, 3);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(189, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Transmission automatique ou manuelle";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(205, 10);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(369, 8);
			this.groupBox2.TabIndex = 7;
			this.groupBox2.TabStop = false;
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(132, 115);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(442, 8);
			this.groupBox3.TabIndex = 13;
			this.groupBox3.TabStop = false;
			// 
			// _labelMisc
			// 
			this._labelMisc.AutoSize = true;
			this._labelMisc.Location = new System.Drawing.Point(10, 111);
			this._labelMisc.Name = "_labelMisc";
			this._labelMisc.Size = new System.Drawing.Size(121, 13);
			this._labelMisc.TabIndex = 12;
			this._labelMisc.Text = "Dossiers de sauvegarde";
			// 
			// _radioButtonDirectTransfer
			// 
			this._radioButtonDirectTransfer.Location = new System.Drawing.Point(28, 25);
			this._radioButtonDirectTransfer.Name = "_radioButtonDirectTransfer";
			this._radioButtonDirectTransfer.Size = new System.Drawing.Size(540, 24);
			this._radioButtonDirectTransfer.TabIndex = 3;
			this._radioButtonDirectTransfer.TabStop = true;
			this._radioButtonDirectTransfer.Text = "Télétransmettre &directement les déclarations sans me demander confirmation";
			this._radioButtonDirectTransfer.UseVisualStyleBackColor = true;
			this._radioButtonDirectTransfer.CheckedChanged += new System.EventHandler(this.radioButtonDirectTransfer_CheckedChanged);
			// 
			// _radioButtonStopBeforeSend
			// 
			this._radioButtonStopBeforeSend.Location = new System.Drawing.Point(28, 47);
			this._radioButtonStopBeforeSend.Name = "_radioButtonStopBeforeSend";
			this._radioButtonStopBeforeSend.Size = new System.Drawing.Size(540, 24);
			this._radioButtonStopBeforeSend.TabIndex = 4;
			this._radioButtonStopBeforeSend.TabStop = true;
			this._radioButtonStopBeforeSend.Text = "Afficher les déclarations réceptionnées dans la boite d\'envoi et me laisser les en" +
    "vo&yer &manuellement";
			this._radioButtonStopBeforeSend.UseVisualStyleBackColor = true;
			this._radioButtonStopBeforeSend.CheckedChanged += new System.EventHandler(this.radioButtonStopBeforeSend_CheckedChanged);
			// 
			// _buttonRemovePurgeArchive
			// 
			this._buttonRemovePurgeArchive.Image = ((System.Drawing.Image)(resources.GetObject("_buttonRemovePurgeArchive.Image")));
			this._buttonRemovePurgeArchive.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._buttonRemovePurgeArchive.Location = new System.Drawing.Point(549, 288);
			this._buttonRemovePurgeArchive.Name = "_buttonRemovePurgeArchive";
			this._buttonRemovePurgeArchive.Size = new System.Drawing.Size(25, 23);
			this._buttonRemovePurgeArchive.TabIndex = 23;
			this._buttonRemovePurgeArchive.UseVisualStyleBackColor = true;
			this._buttonRemovePurgeArchive.Visible = false;
			this._buttonRemovePurgeArchive.Click += new System.EventHandler(this._buttonRemovePurgeArchive_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(25, 320);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(237, 13);
			this.label3.TabIndex = 57;
			this.label3.Text = "Enregistrer les fichiers de purge du Journal sous :";
			this.label3.Visible = false;
			// 
			// _textBoxPurgeArchive
			// 
			this._textBoxPurgeArchive.Enabled = false;
			this._textBoxPurgeArchive.Location = new System.Drawing.Point(291, 290);
			this._textBoxPurgeArchive.Name = "_textBoxPurgeArchive";
			this._textBoxPurgeArchive.Size = new System.Drawing.Size(225, 20);
			this._textBoxPurgeArchive.TabIndex = 21;
			this._textBoxPurgeArchive.Visible = false;
			this._textBoxPurgeArchive.TextChanged += new System.EventHandler(this._textBox_TextChanged);
			// 
			// _btnPurgeArchive
			// 
			this._btnPurgeArchive.Location = new System.Drawing.Point(523, 288);
			this._btnPurgeArchive.Name = "_btnPurgeArchive";
			this._btnPurgeArchive.Size = new System.Drawing.Size(25, 23);
			this._btnPurgeArchive.TabIndex = 22;
			this._btnPurgeArchive.Text = "...";
			this._btnPurgeArchive.UseVisualStyleBackColor = true;
			this._btnPurgeArchive.Visible = false;
			this._btnPurgeArchive.Click += new System.EventHandler(this._btnPurgeArchive_Click);
			// 
			// _buttonRemovePurgeLog
			// 
			this._buttonRemovePurgeLog.Image = ((System.Drawing.Image)(resources.GetObject("_buttonRemovePurgeLog.Image")));
			this._buttonRemovePurgeLog.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._buttonRemovePurgeLog.Location = new System.Drawing.Point(549, 315);
			this._buttonRemovePurgeLog.Name = "_buttonRemovePurgeLog";
			this._buttonRemovePurgeLog.Size = new System.Drawing.Size(25, 23);
			this._buttonRemovePurgeLog.TabIndex = 26;
			this._buttonRemovePurgeLog.UseVisualStyleBackColor = true;
			this._buttonRemovePurgeLog.Visible = false;
			this._buttonRemovePurgeLog.Click += new System.EventHandler(this._buttonRemovePurgeLog_Click);
			// 
			// _buttonRemovePurgeDecl
			// 
			this._buttonRemovePurgeDecl.Image = ((System.Drawing.Image)(resources.GetObject("_buttonRemovePurgeDecl.Image")));
			this._buttonRemovePurgeDecl.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._buttonRemovePurgeDecl.Location = new System.Drawing.Point(549, 261);
			this._buttonRemovePurgeDecl.Name = "_buttonRemovePurgeDecl";
			this._buttonRemovePurgeDecl.Size = new System.Drawing.Size(25, 23);
			this._buttonRemovePurgeDecl.TabIndex = 20;
			this._buttonRemovePurgeDecl.UseVisualStyleBackColor = true;
			this._buttonRemovePurgeDecl.Visible = false;
			this._buttonRemovePurgeDecl.Click += new System.EventHandler(this._buttonRemovePurgeDecl_Click);
			// 
			// _buttonRemovePurgeTDFCEDI
			// 
			this._buttonRemovePurgeTDFCEDI.Image = ((System.Drawing.Image)(resources.GetObject("_buttonRemovePurgeTDFCEDI.Image")));
			this._buttonRemovePurgeTDFCEDI.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._buttonRemovePurgeTDFCEDI.Location = new System.Drawing.Point(549, 182);
			this._buttonRemovePurgeTDFCEDI.Name = "_buttonRemovePurgeTDFCEDI";
			this._buttonRemovePurgeTDFCEDI.Size = new System.Drawing.Size(25, 23);
			this._buttonRemovePurgeTDFCEDI.TabIndex = 14;
			this._buttonRemovePurgeTDFCEDI.UseVisualStyleBackColor = true;
			this._buttonRemovePurgeTDFCEDI.Click += new System.EventHandler(this._buttonRemovePurgeTDFCEDI_Click);
			// 
			// _buttonRemoveDeclarationsSent
			// 
			this._buttonRemoveDeclarationsSent.Image = ((System.Drawing.Image)(resources.GetObject("_buttonRemoveDeclarationsSent.Image")));
			this._buttonRemoveDeclarationsSent.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._buttonRemoveDeclarationsSent.Location = new System.Drawing.Point(549, 155);
			this._buttonRemoveDeclarationsSent.Name = "_buttonRemoveDeclarationsSent";
			this._buttonRemoveDeclarationsSent.Size = new System.Drawing.Size(25, 23);
			this._buttonRemoveDeclarationsSent.TabIndex = 11;
			this._buttonRemoveDeclarationsSent.UseVisualStyleBackColor = true;
			this._buttonRemoveDeclarationsSent.Click += new System.EventHandler(this._buttonRemoveDeclarationsSent_Click);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(25, 293);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(248, 13);
			this.label4.TabIndex = 49;
			this.label4.Text = "Enregistrer les fichiers de purge des archives sous :";
			this.label4.Visible = false;
			// 
			// _labelPurgeDecl
			// 
			this._labelPurgeDecl.AutoSize = true;
			this._labelPurgeDecl.Location = new System.Drawing.Point(25, 266);
			this._labelPurgeDecl.Name = "_labelPurgeDecl";
			this._labelPurgeDecl.Size = new System.Drawing.Size(265, 13);
			this._labelPurgeDecl.TabIndex = 48;
			this._labelPurgeDecl.Text = "Enregistrer les fichiers de purge des déclarations sous :";
			this._labelPurgeDecl.Visible = false;
			// 
			// _labelTdfcEDI
			// 
			this._labelTdfcEDI.AutoSize = true;
			this._labelTdfcEDI.Location = new System.Drawing.Point(25, 186);
			this._labelTdfcEDI.Name = "_labelTdfcEDI";
			this._labelTdfcEDI.Size = new System.Drawing.Size(151, 13);
			this._labelTdfcEDI.TabIndex = 47;
			this._labelTdfcEDI.Text = "Déclarations traduites en EDI :";
			// 
			// _labelDeclarationsSent
			// 
			this._labelDeclarationsSent.AutoSize = true;
			this._labelDeclarationsSent.Location = new System.Drawing.Point(25, 160);
			this._labelDeclarationsSent.Name = "_labelDeclarationsSent";
			this._labelDeclarationsSent.Size = new System.Drawing.Size(107, 13);
			this._labelDeclarationsSent.TabIndex = 45;
			this._labelDeclarationsSent.Text = "Déclarations émises :";
			// 
			// _labelPurge
			// 
			this._labelPurge.AutoSize = true;
			this._labelPurge.Location = new System.Drawing.Point(10, 240);
			this._labelPurge.Name = "_labelPurge";
			this._labelPurge.Size = new System.Drawing.Size(92, 13);
			this._labelPurge.TabIndex = 44;
			this._labelPurge.Text = "Dossiers de purge";
			this._labelPurge.Visible = false;
			// 
			// groupBox4
			// 
			this.groupBox4.Location = new System.Drawing.Point(108, 245);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(466, 8);
			this.groupBox4.TabIndex = 43;
			this.groupBox4.TabStop = false;
			this.groupBox4.Visible = false;
			// 
			// _textBoxTDFCEDI
			// 
			this._textBoxTDFCEDI.Enabled = false;
			this._textBoxTDFCEDI.Location = new System.Drawing.Point(291, 183);
			this._textBoxTDFCEDI.Name = "_textBoxTDFCEDI";
			this._textBoxTDFCEDI.Size = new System.Drawing.Size(225, 20);
			this._textBoxTDFCEDI.TabIndex = 12;
			this._textBoxTDFCEDI.TextChanged += new System.EventHandler(this._textBox_TextChanged);
			// 
			// _textBoxPurgeLog
			// 
			this._textBoxPurgeLog.Enabled = false;
			this._textBoxPurgeLog.Location = new System.Drawing.Point(291, 317);
			this._textBoxPurgeLog.Name = "_textBoxPurgeLog";
			this._textBoxPurgeLog.Size = new System.Drawing.Size(225, 20);
			this._textBoxPurgeLog.TabIndex = 24;
			this._textBoxPurgeLog.Visible = false;
			this._textBoxPurgeLog.TextChanged += new System.EventHandler(this._textBox_TextChanged);
			// 
			// _textBoxPurgeDecl
			// 
			this._textBoxPurgeDecl.Enabled = false;
			this._textBoxPurgeDecl.Location = new System.Drawing.Point(291, 263);
			this._textBoxPurgeDecl.Name = "_textBoxPurgeDecl";
			this._textBoxPurgeDecl.Size = new System.Drawing.Size(225, 20);
			this._textBoxPurgeDecl.TabIndex = 18;
			this._textBoxPurgeDecl.Visible = false;
			this._textBoxPurgeDecl.TextChanged += new System.EventHandler(this._textBox_TextChanged);
			// 
			// _textBoxDeclSend
			// 
			this._textBoxDeclSend.Enabled = false;
			this._textBoxDeclSend.Location = new System.Drawing.Point(291, 157);
			this._textBoxDeclSend.Name = "_textBoxDeclSend";
			this._textBoxDeclSend.Size = new System.Drawing.Size(225, 20);
			this._textBoxDeclSend.TabIndex = 9;
			this._textBoxDeclSend.TextChanged += new System.EventHandler(this._textBox_TextChanged);
			// 
			// _btnTDFCEDI
			// 
			this._btnTDFCEDI.Location = new System.Drawing.Point(523, 181);
			this._btnTDFCEDI.Name = "_btnTDFCEDI";
			this._btnTDFCEDI.Size = new System.Drawing.Size(25, 23);
			this._btnTDFCEDI.TabIndex = 13;
			this._btnTDFCEDI.Text = "...";
			this._btnTDFCEDI.UseVisualStyleBackColor = true;
			this._btnTDFCEDI.Click += new System.EventHandler(this._btnTDFCEDI_Click);
			// 
			// _btnPurgeLog
			// 
			this._btnPurgeLog.Location = new System.Drawing.Point(523, 314);
			this._btnPurgeLog.Name = "_btnPurgeLog";
			this._btnPurgeLog.Size = new System.Drawing.Size(25, 23);
			this._btnPurgeLog.TabIndex = 25;
			this._btnPurgeLog.Text = "...";
			this._btnPurgeLog.UseVisualStyleBackColor = true;
			this._btnPurgeLog.Visible = false;
			this._btnPurgeLog.Click += new System.EventHandler(this._btnPurgeLog_Click);
			// 
			// _btnPurgeDecl
			// 
			this._btnPurgeDecl.Location = new System.Drawing.Point(523, 261);
			this._btnPurgeDecl.Name = "_btnPurgeDecl";
			this._btnPurgeDecl.Size = new System.Drawing.Size(25, 23);
			this._btnPurgeDecl.TabIndex = 19;
			this._btnPurgeDecl.Text = "...";
			this._btnPurgeDecl.UseVisualStyleBackColor = true;
			this._btnPurgeDecl.Visible = false;
			this._btnPurgeDecl.Click += new System.EventHandler(this._btnPurgeDecl_Click);
			// 
			// _btnDeclSend
			// 
			this._btnDeclSend.Location = new System.Drawing.Point(523, 155);
			this._btnDeclSend.Name = "_btnDeclSend";
			this._btnDeclSend.Size = new System.Drawing.Size(25, 23);
			this._btnDeclSend.TabIndex = 10;
			this._btnDeclSend.Text = "...";
			this._btnDeclSend.UseVisualStyleBackColor = true;
			this._btnDeclSend.Click += new System.EventHandler(this._btnDeclSend_Click);
			// 
			// _chkbtnViewPDFBeforeSend
			// 
			this._chkbtnViewPDFBeforeSend.AutoSize = true;
			this._chkbtnViewPDFBeforeSend.Location = new System.Drawing.Point(28, 75);
			this._chkbtnViewPDFBeforeSend.Name = "_chkbtnViewPDFBeforeSend";
			this._chkbtnViewPDFBeforeSend.Size = new System.Drawing.Size(499, 17);
			this._chkbtnViewPDFBeforeSend.TabIndex = 5;
			this._chkbtnViewPDFBeforeSend.Text = "Afficher les déclarations de TVA dans un &formulaire PDF Cerfa modifiable pour va" +
    "lidation avant envoi";
			this._chkbtnViewPDFBeforeSend.UseVisualStyleBackColor = true;
			this._chkbtnViewPDFBeforeSend.Click += new System.EventHandler(this.radioButtonViewPDFBeforeSend_CheckedChanged);
			// 
			// _btnAnnulCheminPDF
			// 
			this._btnAnnulCheminPDF.Image = ((System.Drawing.Image)(resources.GetObject("_btnAnnulCheminPDF.Image")));
			this._btnAnnulCheminPDF.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._btnAnnulCheminPDF.Location = new System.Drawing.Point(549, 129);
			this._btnAnnulCheminPDF.Name = "_btnAnnulCheminPDF";
			this._btnAnnulCheminPDF.Size = new System.Drawing.Size(25, 23);
			this._btnAnnulCheminPDF.TabIndex = 8;
			this._btnAnnulCheminPDF.UseVisualStyleBackColor = true;
			this._btnAnnulCheminPDF.Click += new System.EventHandler(this._btnAnnulCheminPDF_Click);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(25, 134);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(152, 13);
			this.label6.TabIndex = 62;
			this.label6.Text = "Formulaire PDF Cerfa de TVA :";
			// 
			// _txtSavePdf
			// 
			this._txtSavePdf.Enabled = false;
			this._txtSavePdf.Location = new System.Drawing.Point(291, 131);
			this._txtSavePdf.Name = "_txtSavePdf";
			this._txtSavePdf.Size = new System.Drawing.Size(225, 20);
			this._txtSavePdf.TabIndex = 6;
			this._txtSavePdf.TextChanged += new System.EventHandler(this._textBox_TextChanged);
			// 
			// _btnSaveCerfa
			// 
			this._btnSaveCerfa.Location = new System.Drawing.Point(523, 129);
			this._btnSaveCerfa.Name = "_btnSaveCerfa";
			this._btnSaveCerfa.Size = new System.Drawing.Size(25, 23);
			this._btnSaveCerfa.TabIndex = 7;
			this._btnSaveCerfa.Text = "...";
			this._btnSaveCerfa.UseVisualStyleBackColor = true;
			this._btnSaveCerfa.Click += new System.EventHandler(this._btnSaveCerfa_Click);
			// 
			// _buttonRemoveDADSUText
			// 
			this._buttonRemoveDADSUText.Image = ((System.Drawing.Image)(resources.GetObject("_buttonRemoveDADSUText.Image")));
			this._buttonRemoveDADSUText.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
			this._buttonRemoveDADSUText.Location = new System.Drawing.Point(549, 208);
			this._buttonRemoveDADSUText.Name = "_buttonRemoveDADSUText";
			this._buttonRemoveDADSUText.Size = new System.Drawing.Size(25, 23);
			this._buttonRemoveDADSUText.TabIndex = 17;
			this._buttonRemoveDADSUText.UseVisualStyleBackColor = true;
			this._buttonRemoveDADSUText.Click += new System.EventHandler(this._buttonRemoveDADSUText_Click);
			// 
			// _textBoxDADSUText
			// 
			this._textBoxDADSUText.Enabled = false;
			this._textBoxDADSUText.Location = new System.Drawing.Point(291, 209);
			this._textBoxDADSUText.Name = "_textBoxDADSUText";
			this._textBoxDADSUText.Size = new System.Drawing.Size(225, 20);
			this._textBoxDADSUText.TabIndex = 15;
			this._textBoxDADSUText.TextChanged += new System.EventHandler(this._textBox_TextChanged);
			// 
			// _btnDADSUText
			// 
			this._btnDADSUText.Location = new System.Drawing.Point(523, 207);
			this._btnDADSUText.Name = "_btnDADSUText";
			this._btnDADSUText.Size = new System.Drawing.Size(25, 23);
			this._btnDADSUText.TabIndex = 16;
			this._btnDADSUText.Text = "...";
			this._btnDADSUText.UseVisualStyleBackColor = true;
			this._btnDADSUText.Click += new System.EventHandler(this._btnDADSUText_Click);
			// 
			// _labelDADSUText
			// 
			this._labelDADSUText.AutoSize = true;
			this._labelDADSUText.Location = new System.Drawing.Point(25, 212);
			this._labelDADSUText.Name = "_labelDADSUText";
			this._labelDADSUText.Size = new System.Drawing.Size(200, 13);
			this._labelDADSUText.TabIndex = 68;
			this._labelDADSUText.Text = "Enregistrement DADS-U au format texte :";
			// 
			// EaiOptionTabPreference
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._labelDADSUText);
			this.Controls.Add(this._buttonRemoveDADSUText);
			this.Controls.Add(this._textBoxDADSUText);
			this.Controls.Add(this._btnDADSUText);
			this.Controls.Add(this._btnAnnulCheminPDF);
			this.Controls.Add(this.label6);
			this.Controls.Add(this._txtSavePdf);
			this.Controls.Add(this._btnSaveCerfa);
			this.Controls.Add(this._chkbtnViewPDFBeforeSend);
			this.Controls.Add(this._buttonRemovePurgeArchive);
			this.Controls.Add(this.label3);
			this.Controls.Add(this._textBoxPurgeArchive);
			this.Controls.Add(this._btnPurgeArchive);
			this.Controls.Add(this._buttonRemovePurgeLog);
			this.Controls.Add(this._buttonRemovePurgeDecl);
			this.Controls.Add(this._buttonRemovePurgeTDFCEDI);
			this.Controls.Add(this._buttonRemoveDeclarationsSent);
			this.Controls.Add(this.label4);
			this.Controls.Add(this._labelPurgeDecl);
			this.Controls.Add(this._labelTdfcEDI);
			this.Controls.Add(this._labelDeclarationsSent);
			this.Controls.Add(this._labelPurge);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this._textBoxTDFCEDI);
			this.Controls.Add(this._textBoxPurgeLog);
			this.Controls.Add(this._textBoxPurgeDecl);
			this.Controls.Add(this._textBoxDeclSend);
			this.Controls.Add(this._btnTDFCEDI);
			this.Controls.Add(this._btnPurgeLog);
			this.Controls.Add(this._btnPurgeDecl);
			this.Controls.Add(this._btnDeclSend);
			this.Controls.Add(this._radioButtonStopBeforeSend);
			this.Controls.Add(this._radioButtonDirectTransfer);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this._labelMisc);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.label2);
			this.Name = "EaiOptionTabPreference";
			this.Size = new System.Drawing.Size(594, 446);
			this.Tag = "Préférences";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        private Label label2;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label _labelMisc;
        /// <summary>
        /// Both radios sit directly on this control, so they form one group and checking one
        /// unchecks the other.
        /// </summary>
        private RadioButton _radioButtonDirectTransfer;
        private RadioButton _radioButtonStopBeforeSend;
        /// <summary>
        /// The archive purge row is hidden in the designer and again in InitForm. LoadSettings
        /// still fills its box.
        /// </summary>
        private Button _buttonRemovePurgeArchive;
        private Label label3;
        private TextBox _textBoxPurgeArchive;
        private Button _btnPurgeArchive;
        private Button _buttonRemovePurgeLog;
        private Button _buttonRemovePurgeDecl;
        private Button _buttonRemovePurgeTDFCEDI;
        private Button _buttonRemoveDeclarationsSent;
        private Label label4;
        private Label _labelPurgeDecl;
        private Label _labelTdfcEDI;
        private Label _labelDeclarationsSent;
        private Label _labelPurge;
        private GroupBox groupBox4;
        /// <summary>
        /// Like the other path boxes, it is disabled in the designer, so its text changes only
        /// through its folder button or its reset button.
        /// </summary>
        private TextBox _textBoxTDFCEDI;
        private TextBox _textBoxPurgeLog;
        private TextBox _textBoxPurgeDecl;
        private TextBox _textBoxDeclSend;
        private Button _btnTDFCEDI;
        private Button _btnPurgeLog;
        private Button _btnPurgeDecl;
        private Button _btnDeclSend;
        /// <summary>
        /// Its Click event, not CheckedChanged, runs radioButtonViewPDFBeforeSend_CheckedChanged.
        /// </summary>
        private CheckBox _chkbtnViewPDFBeforeSend;
        private Button _btnAnnulCheminPDF;
        private Label label6;
        /// <summary>
        /// Its text may end in "..." when it holds a default. _testFolderOk and _manageFolderButton
        /// strip that suffix before using the path.
        /// </summary>
        private TextBox _txtSavePdf;
        private Button _btnSaveCerfa;
        private Button _buttonRemoveDADSUText;
        private TextBox _textBoxDADSUText;
        private Button _btnDADSUText;
        private Label _labelDADSUText;
        #endregion
    }
}
