/*
 * An options tab edits three archive-generation preferences (default number of copies and two
 * check boxes) and a list of notification e-mail entries, and can trigger a refresh of the
 * application list and standard table-of-contents models through the archive manager. On
 * construction the preferences are copied into the controls and the stored e-mail entries are
 * copied into a working list bound to the grid. The add, modify and delete actions change only
 * that working list and set a shared dirty flag. SavePage writes preferences, replaces every
 * stored e-mail entry with the working list and saves the SMTP child control, but only when this
 * tab or that child reports a change. ResetPage rebuilds everything from storage and reloads the
 * preferences, which clears the flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using vbAccelerator.Components.ImapiWrapper;
using Eai.Services.Archives.Model.Archive;
using Ubiquis.Kernel.Core;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Model.Services;
using Janus.Windows.GridEX;

namespace Eai.Services.Archives.Desktop
{
    /// <summary>
    /// Implements the option-tab contract through IsErrorOnPage, IsPageChanged, SavePage, ResetPage
    /// and ReInitPage, and hosts an embedded SMTP settings control that has its own change and save
    /// methods.
    /// </summary>
    internal class ArchiveTabOptions : UserControl, IEaiOptionTabBase
    {
        #region Fields

        private IContainer components;
        private Label _label1;
        private CheckBox _chkBtnNumber;
        private Label _labelBurnedCopy;
        private NumericUpDown _numericNbOfCopy;
        private Label _labelGenerate;
        private CheckBox _chkAllFiles;
        private GroupBox _groupBox1;
        private EaiSmtpSettings _eaiSmtpSettings1;
        private Panel panel1;
        private Button _btnSupp;
        private Button _btnAdd;
        private Button _btnMod;
        private GridEX _gridEXEMail;
        private Label label1;
        private Label label2;
        private LinkLabel linkLabel1;

        /// <summary>
        /// Supplies application launches and stored e-mail entries, and receives the delete and
        /// create calls on save; it is set once in the constructor.
        /// </summary>
        private IArchiveManager _manager;
        /// <summary>
        /// Dirty flag set by every control handler, list edit and refresh; only _loadPreference
        /// clears it, and SavePage leaves it as it is.
        /// </summary>
        private bool _change;
        /// <summary>
        /// Working copy of the notification entries; nothing reaches storage until _writeOption
        /// runs.
        /// </summary>
        private List<ArchiveEMail> _temporaryEmailResults;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructeur.
        /// </summary>
        public ArchiveTabOptions(IArchiveManager manager)
        {
            // Initialisation des composants
            InitializeComponent();

            // Must be assigned before the two calls below, since both query the manager.
            _manager = manager;
            
            // Setting the control values raises their change events, which set _change;
            // _loadPreference clears it at the end, and the grid build afterwards does not touch
            // it, so the tab starts unchanged.
            _loadPreference();
            _buildGridFromDatabase();
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The copy counter has a minimum and default of 1, both check boxes start checked, and the
        /// grid columns come from a layout string stored in the resources.
        /// </summary>
        private void InitializeComponent()
        {
            GridEXLayout gridEXEMailLayout = new GridEXLayout();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ArchiveTabOptions));
            this._label1 = new Label();
            this._chkBtnNumber = new CheckBox();
            this._labelBurnedCopy = new Label();
            this._numericNbOfCopy = new NumericUpDown();
            this._labelGenerate = new Label();
            this._chkAllFiles = new CheckBox();
            this._groupBox1 = new GroupBox();
            this._eaiSmtpSettings1 = new EaiSmtpSettings();
            this.panel1 = new Panel();
            this._btnSupp = new Button();
            this._btnAdd = new Button();
            this._btnMod = new Button();
            this._gridEXEMail = new GridEX();
            this.label1 = new Label();
            this.label2 = new Label();
            this.linkLabel1 = new LinkLabel();
            ((ISupportInitialize)(this._numericNbOfCopy)).BeginInit();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this._gridEXEMail)).BeginInit();
            this.SuspendLayout();
            // 
            // _label1
            // 
            this._label1.AutoSize = true;
            this._label1.Location = new Point(10, 15);
            this._label1.Name = "_label1";
            this._label1.Size = new Size(122, 13);
            this._label1.TabIndex = 0;
            this._label1.Text = "Génération des archives";
            // 
            // _chkBtnNumber
            // 
            this._chkBtnNumber.AutoSize = true;
            this._chkBtnNumber.Checked = true;
            this._chkBtnNumber.CheckState = CheckState.Checked;
            this._chkBtnNumber.Location = new Point(28, 63);
            this._chkBtnNumber.Name = "_chkBtnNumber";
            this._chkBtnNumber.Size = new Size(358, 17);
            this._chkBtnNumber.TabIndex = 9;
            this._chkBtnNumber.Tag = "Archivage";
            this._chkBtnNumber.Text = "&Vérifier le contenu de l'archive avant de lancer l'opération de stockage";
            this._chkBtnNumber.UseVisualStyleBackColor = true;
            this._chkBtnNumber.CheckedChanged += new EventHandler(this._chkBtnNumber_CheckedChanged);
            // 
            // _labelBurnedCopy
            // 
            this._labelBurnedCopy.Location = new Point(191, 37);
            this._labelBurnedCopy.Name = "_labelBurnedCopy";
            this._labelBurnedCopy.Size = new Size(150, 13);
            this._labelBurnedCopy.TabIndex = 8;
            this._labelBurnedCopy.Text = "copie(s) de l'archive";
            // 
            // _numericNbOfCopy
            // 
            this._numericNbOfCopy.Location = new Point(133, 35);
            this._numericNbOfCopy.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this._numericNbOfCopy.Name = "_numericNbOfCopy";
            this._numericNbOfCopy.Size = new Size(42, 20);
            this._numericNbOfCopy.TabIndex = 7;
            this._numericNbOfCopy.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this._numericNbOfCopy.ValueChanged += new EventHandler(this._numericNbOfCopy_ValueChanged);
            // 
            // _labelGenerate
            // 
            this._labelGenerate.Location = new Point(25, 37);
            this._labelGenerate.Name = "_labelGenerate";
            this._labelGenerate.Size = new Size(102, 13);
            this._labelGenerate.TabIndex = 6;
            this._labelGenerate.Text = "&Générer par défaut :";
            // 
            // _chkAllFiles
            // 
            this._chkAllFiles.AutoSize = true;
            this._chkAllFiles.Checked = true;
            this._chkAllFiles.CheckState = CheckState.Checked;
            this._chkAllFiles.Location = new Point(28, 84);
            this._chkAllFiles.Name = "_chkAllFiles";
            this._chkAllFiles.Size = new Size(409, 17);
            this._chkAllFiles.TabIndex = 14;
            this._chkAllFiles.Text = "&Ignorer les documents qui n'appartiennent pas au modèle de la table des matières";
            this._chkAllFiles.UseVisualStyleBackColor = true;
            this._chkAllFiles.CheckedChanged += new EventHandler(this._chkAllFiles_CheckedChanged);
            // 
            // _groupBox1
            // 
            this._groupBox1.Location = new Point(144, 23);
            this._groupBox1.Name = "_groupBox1";
            this._groupBox1.Size = new Size(423, 2);
            this._groupBox1.TabIndex = 15;
            this._groupBox1.TabStop = false;
            // 
            // _eaiSmtpSettings1
            // 
            this._eaiSmtpSettings1.Location = new Point(13, 336);
            this._eaiSmtpSettings1.Name = "_eaiSmtpSettings1";
            this._eaiSmtpSettings1.Size = new Size(550, 118);
            this._eaiSmtpSettings1.TabIndex = 20;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this._btnSupp);
            this.panel1.Controls.Add(this._btnAdd);
            this.panel1.Controls.Add(this._btnMod);
            this.panel1.Location = new Point(316, 288);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(253, 26);
            this.panel1.TabIndex = 19;
            // 
            // _btnSupp
            // 
            this._btnSupp.Location = new Point(0, 0);
            this._btnSupp.Name = "_btnSupp";
            this._btnSupp.Size = new Size(80, 23);
            this._btnSupp.TabIndex = 2;
            this._btnSupp.Text = "&Supprimer";
            this._btnSupp.UseVisualStyleBackColor = true;
            this._btnSupp.Click += new EventHandler(this._btnSupp_Click);
            // 
            // _btnAdd
            // 
            this._btnAdd.Location = new Point(172, 0);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new Size(80, 23);
            this._btnAdd.TabIndex = 0;
            this._btnAdd.Text = "&Ajouter ...";
            this._btnAdd.UseVisualStyleBackColor = true;
            this._btnAdd.Click += new EventHandler(this._btnAdd_Click);
            // 
            // _btnMod
            // 
            this._btnMod.Location = new Point(86, 0);
            this._btnMod.Name = "_btnMod";
            this._btnMod.Size = new Size(80, 23);
            this._btnMod.TabIndex = 1;
            this._btnMod.Text = "&Modifier ...";
            this._btnMod.UseVisualStyleBackColor = true;
            this._btnMod.Click += new EventHandler(this._btnMod_Click);
            // 
            // _gridEXEMail
            // 
            this._gridEXEMail.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            gridEXEMailLayout.LayoutString = resources.GetString("_gridEXEMail_DesignTimeLayout.LayoutString");
            this._gridEXEMail.DesignTimeLayout = gridEXEMailLayout;
            this._gridEXEMail.Font = new Font("Microsoft Sans Serif", 8.25F);
            this._gridEXEMail.GroupByBoxVisible = false;
            this._gridEXEMail.Location = new Point(13, 158);
            this._gridEXEMail.Name = "_gridEXEMail";
            this._gridEXEMail.Size = new Size(564, 124);
            this._gridEXEMail.TabIndex = 18;
            this._gridEXEMail.DoubleClick += new EventHandler(this._gridEXEMail_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(10, 142);
            this.label1.Name = "label1";
            this.label1.Size = new Size(303, 13);
            this.label1.TabIndex = 16;
            this.label1.Text = "Adresses e-mail de notification lors du stockage d'une archive :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(25, 107);
            this.label2.Name = "label2";
            this.label2.Size = new Size(335, 13);
            this.label2.TabIndex = 21;
            this.label2.Text = "Mise à jour de la liste des applications et de leurs tables des matières :";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(362, 107);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(53, 13);
            this.linkLabel1.TabIndex = 22;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Actualiser";
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // ArchiveTabOptions
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this._eaiSmtpSettings1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._gridEXEMail);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._groupBox1);
            this.Controls.Add(this._chkAllFiles);
            this.Controls.Add(this._labelGenerate);
            this.Controls.Add(this._numericNbOfCopy);
            this.Controls.Add(this._chkBtnNumber);
            this.Controls.Add(this._labelBurnedCopy);
            this.Controls.Add(this._label1);
            this.Name = "ArchiveTabOptions";
            this.Size = new Size(594, 486);
            this.Tag = "Archives";
            ((ISupportInitialize)(this._numericNbOfCopy)).EndInit();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this._gridEXEMail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region IEaiOptionTabBase Members

        /// <summary>
        /// Always false, so this tab never blocks validation.
        /// </summary>
        public bool IsErrorOnPage()
        {
            return false;
        }

        /// <summary>
        /// Reflects only the local flag; SavePage checks the SMTP child separately.
        /// </summary>
        public bool IsPageChanged()
        {
            return _change;
        }

        public bool SavePage()
        {
            // A change in either place runs all three writes together; the method returns true
            // whatever happens.
            if (_change || _eaiSmtpSettings1.IsPageChanged())
            {
                _writePreference();
                _writeOption();
                _eaiSmtpSettings1.SavePage();
            }
            return true;
        }

        public void ResetPage()
        {
            // Unsaved add, modify and delete edits are discarded because the working list is
            // rebuilt from storage.
            _buildGridFromDatabase();
            _loadPreference();
            _eaiSmtpSettings1.ResetPage();
        }

        public void ReInitPage()
        {
            // Assigns the defaults (one copy, both boxes checked) directly to EaiPreferences, then
            // reloads the controls from them, which also clears _change.
            EaiPreferences.ArchiveGravureNumber = 1;
            EaiPreferences.ArchiveGravureChecked = true;
            EaiPreferences.ArchiveGravureAllFiles = true;
            _loadPreference();
        }

        #endregion

        #region Private Members

        private void _loadPreference()
        {
            _chkBtnNumber.Checked = EaiPreferences.ArchiveGravureChecked;
            _numericNbOfCopy.Value = EaiPreferences.ArchiveGravureNumber;
            _chkAllFiles.Checked = EaiPreferences.ArchiveGravureAllFiles;

            // When the manager returns no application launches, the Add button is disabled; this
            // method never enables it.
            UbiList<IApplicationLaunch> l = _manager.GetAllApplicationLaunchs();

            if (l.Count == 0)
                _btnAdd.Enabled = false;

            // Must stay last so the change events fired by the three assignments above don't leave
            // the tab marked as changed.
            _change = false;
        }

        private void _writePreference()
        {
            EaiPreferences.ArchiveGravureAllFiles = _chkAllFiles.Checked;
            EaiPreferences.ArchiveGravureChecked = _chkBtnNumber.Checked;
            // The decimal is cast to int; the control has a minimum of 1.
            EaiPreferences.ArchiveGravureNumber = (int) _numericNbOfCopy.Value;
        }

        /// <summary>
        /// Opens the disc master with Joliet, then compares the given path, with a trailing
        /// backslash added, to each recorder's drive letter using ordinal, case-sensitive equality;
        /// for example "E:" becomes "E:\" and matches a recorder whose DriveLetter is "E:\". It
        /// returns false when there are no recorders or none match.
        /// </summary>
        private static bool _isGraveur(string str)
        {
            using (DiscMaster dm = new DiscMaster())
            {
                using (dm.JolietDiscMaster())
                {
                    foreach (DiscRecorder drec in dm.DiscRecorders)
                    {
                        // Only the first pass appends, since the string then ends with a
                        // backslash.
                        if (!str.EndsWith(@"\", false, null))
                            str += @"\";

                        if (str == drec.DriveLetter)
                            return true;
                    }
                }
            }
            return false;
        }

        #endregion

        #region MyRegion

        /// <summary>
        /// The three preference controls only mark the page dirty; values are read back in
        /// _writePreference.
        /// </summary>
        private void _numericNbOfCopy_ValueChanged(object sender, EventArgs e)
        {
            _change = true;
        }

        private void _chkBtnNumber_CheckedChanged(object sender, EventArgs e)
        {
            _change = true;
        }

        private void _chkAllFiles_CheckedChanged(object sender, EventArgs e)
        {
            _change = true;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Chagement de la liste des applications
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Set before the downloads and whatever their outcome, so the next SavePage writes
            // preferences and the e-mail list.
            _change = true;
            try
            {
                //-----------------------------------------
                // MAJ de la table des applications
                //-----------------------------------------
                bool a = _manager.DownloadApplicationNames(false);
                // A false result shows the error and returns before the table-of-contents
                // download.
                if (!a)
                {
                    UbiAlert.Error(ArchiveCapabilities.Instance.FullApplicationName,
                                   EaiDesktopArchiveStringsBase.ErrorMAJArchiveTable);
                    return;
                }
            }
            catch (Exception ex)
            {
                // After an exception the error is shown and logged, but the method goes on to the
                // table-of-contents download.
                UbiAlert.Error(ArchiveCapabilities.Instance.FullApplicationName,
                               EaiDesktopArchiveStringsBase.ErrorMAJArchiveTable);
                UbiLog.Exception(ex);
            }


            //-----------------------------------------
            // MAJ des Tables des matieres
            //-----------------------------------------
            if (!_manager.DownloadStandardModelTOC(false))
            {
                UbiAlert.Error(ArchiveCapabilities.Instance.FullApplicationName,
                               EaiDesktopArchiveStringsBase.ErrorMAJArchiveTable);
                return;
            }


            // Reached when the table-of-contents download succeeds and the application download
            // did not return false.
            UbiAlert.Ok(ArchiveCapabilities.Instance.FullApplicationName,
                        EaiDesktopArchiveStringsBase.OkMAJArchiveTable);
        }

        /// <summary>
        /// Construit la liste à partir de la collection temporaire.
        /// </summary>
        private void _buildGridFromTempCollection()
        {
            // The binding is cleared and then set to the same list, so the grid is rebuilt from
            // its current contents.
            _gridEXEMail.SetDataBinding(null, null);
            try
            {
                _gridEXEMail.SetDataBinding(_temporaryEmailResults, null);
            }
            catch
            {

            }
            // Delete and Modify are enabled only while the working list holds entries; this runs
            // even if binding threw.
            if (_temporaryEmailResults.Count == 0)
            {
                _btnSupp.Enabled = false;
                _btnMod.Enabled = false;
            }
            else
            {
                _btnSupp.Enabled = true;
                _btnMod.Enabled = true;
            }
        }

        /// <summary>
        /// Construit la liste des e-mails à partir de la base de données.
        /// </summary>
        private void _buildGridFromDatabase()
        {
            //-----------------------------------------------------------
            // Recuperation des SMTP
            //-----------------------------------------------------------
            _temporaryEmailResults = new List<ArchiveEMail>();

            UbiList<IEMailResultat> l = _manager.GetAllEMailResultats().MakeWriteable();

            foreach (IEMailResultat iEmailResultat in l)
            {
                // Each stored entry is turned into a new ArchiveEMail, so edits apply to the
                // working list rather than to the manager's objects.
                ArchiveEMail aem = new ArchiveEMail(iEmailResultat.ApplicationCode,
                                                    iEmailResultat.Email,
                                                    iEmailResultat.Identifiant,
                                                    iEmailResultat.LibelleApplication,
                                                    iEmailResultat.OnError,
                                                    iEmailResultat.OnSucces,
                                                    iEmailResultat.Type);
                _temporaryEmailResults.Add(aem);
            }

            _buildGridFromTempCollection();

            _gridEXEMail.SetDataBinding(_temporaryEmailResults, null);
        }

        private void _chkBtnNotify_CheckedChanged(object sender, EventArgs e)
        {
            _change = true;
        }

        private void _btnAdd_Click(object sender, EventArgs e)
        {
            ArchiveEmailForm f = new ArchiveEmailForm();
            ArchiveEMail aEmail = null;
            aEmail = new ArchiveEMail();

            // The dialog gets a new blank entry and the working list; on OK the dialog's
            // EmailResult is what gets appended, and Cancel changes neither the list nor the flag.
            f.InitForm(_manager, aEmail, _temporaryEmailResults, true);
            if (f.ShowDialog() == DialogResult.OK)
            {
                _change = true;
                _temporaryEmailResults.Add(f.EmailResult);

                _buildGridFromTempCollection();
            }
        }

        private void _gridEXEMail_DoubleClick(object sender, EventArgs e)
        {
            _editData();
        }

        private void _btnMod_Click(object sender, EventArgs e)
        {
            _editData();
        }

        /// <summary>
        /// Modification de la ligne selectionnée dans la grille.
        /// </summary>
        private void _editData()
        {
            // With no selected row, nothing happens.
            ArchiveEMail aEmail = null;
            // on vérifie qu'il y a une ligne selectionnée
            if (_gridEXEMail.GetRow() != null)
            {
                // DataRow is the bound ArchiveEMail from the working list; that same instance is
                // handed to the dialog, and the grid is rebuilt and the flag set only on OK.
                aEmail = (ArchiveEMail) _gridEXEMail.GetRow().DataRow;

                // on ouvre le formulaire pour modifier les opitons
                ArchiveEmailForm f = new ArchiveEmailForm();
                f.InitForm(_manager, aEmail, _temporaryEmailResults, false);
                if (f.ShowDialog() == DialogResult.OK)
                {
                    _buildGridFromTempCollection();
                    _change = true;
                }
            }
        }

        /// <summary>
        /// Supprime l'option en cours.
        /// </summary>
        private void _btnSupp_Click(object sender, EventArgs e)
        {
            // Asks for confirmation using the row's "Email" cell, then removes the bound entry
            // from the working list.
            GridEXRow r = _gridEXEMail.GetRow();
            if (r != null)
                if (UbiAlert.Confirm(ArchiveCapabilities.Instance.FullApplicationName,
                                     EaiDesktopArchiveStrings.ArchiveDeleteEMail((string) r.Cells["Email"].Value), false))
                {
                    _change = true;
                    _temporaryEmailResults.Remove((ArchiveEMail) r.DataRow);
                    _buildGridFromTempCollection();
                }
        }

        /// <summary>
        /// Deletes every stored entry, then creates one per working entry, so storage ends up
        /// matching the list. Each create passes only the address, application code, label and mail
        /// type.
        /// </summary>
        private void _writeOption()
        {
            //-----------------------------------------------------------------------------
            // Suppression des existantes
            //-----------------------------------------------------------------------------
            UbiList<IEMailResultat> l = _manager.GetAllEMailResultats();
            foreach (IEMailResultat email in l)
            {
                // A fresh error container is made for each delete and is not read afterwards.
                UbiErrorContainer container = new UbiErrorContainer();
                _manager.DeleteEMailResultat(email, container);
            }

            //------------------------------------------------------------------------------
            // Boucle sur les options à creer
            //------------------------------------------------------------------------------
            if (_temporaryEmailResults != null)
            {
                foreach (ArchiveEMail a in _temporaryEmailResults)
                {
                    _manager.CreateEMailResultat(a.Email, a.ApplicationCode, a.LibelleApplication, a.TypeMail);
                }
            }
        }

        #endregion
    }
}
