/*
 * A wizard page where the user enters a bank's general and EBICS identification data and chooses
 * how certificates are handled. The constructors fill two sub-controls from the handler's bank
 * manager, using either the handler's bank or a caller-supplied name, code and BIC. IsValid checks
 * both sub-controls, then checks name uniqueness when a new bank is being created. PageEnter shows
 * at most one of two check boxes that share one position, based on whether default certificates
 * exist and whether any bank is stored. PageLeave writes that choice back to the shared handler,
 * and NextPageName picks the following page from the creation box.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;
using Ubiquis.Desktop.Wizard;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using HashTable = System.Collections.Hashtable;

namespace Eai.Services.BankEbics.Desktop.Wizard.Bank
{
	public class BkEWizardBankRens : System.Windows.Forms.UserControl, IUbiNamedWizardPage
	{

		#region Déclaration des variables
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel _panelTitle;
		private System.Windows.Forms.Label _label1;
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.Windows.Forms.Label _labelTitle;
		private System.Windows.Forms.GroupBox _groupBox2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.PictureBox pictureBox1;
		private BkEBankVisuelRensGeneral _bkEBankVisuelRensGeneral;
		private BkEBankVisuelRensIdEbics _bkEBankVisuelRensIdEbics;
		private System.Windows.Forms.CheckBox _createCertifCheck;
		private CheckBox _useDefaultCertificatCheckBox;
		private Label label2;
		/// <summary>
		/// Wizard state shared with the other pages: the bank being edited, its manager and the
		/// certificate flags this page reads and writes.
		/// </summary>
		private BkEWizardCreationBankHandler _handler;
		/// <summary>
		/// Set by the handler constructors when the handler already holds a bank; it makes IsValid
		/// skip the duplicate-name lookup.
		/// </summary>
		private bool _modifyBank = false;
		#endregion 

		#region overloaded methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion Overloaded methods


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BkEWizardBankRens));
			this._panelTitle = new System.Windows.Forms.Panel();
			this._label1 = new System.Windows.Forms.Label();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._labelTitle = new System.Windows.Forms.Label();
			this._groupBox2 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this._createCertifCheck = new System.Windows.Forms.CheckBox();
			this._useDefaultCertificatCheckBox = new System.Windows.Forms.CheckBox();
			this._bkEBankVisuelRensIdEbics = new Eai.Services.BankEbics.Desktop.BkEBankVisuelRensIdEbics();
			this._bkEBankVisuelRensGeneral = new Eai.Services.BankEbics.Desktop.BkEBankVisuelRensGeneral();
			this._panelTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			this._groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// _panelTitle
			// 
			this._panelTitle.BackColor = System.Drawing.Color.White;
			this._panelTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._panelTitle.Controls.Add(this._label1);
			this._panelTitle.Controls.Add(this._pictureBox);
			this._panelTitle.Controls.Add(this._labelTitle);
			this._panelTitle.Location = new System.Drawing.Point(1, 1);
			this._panelTitle.Name = "_panelTitle";
			this._panelTitle.Size = new System.Drawing.Size(533, 70);
			this._panelTitle.TabIndex = 16;
			// 
			// _label1
			// 
			this._label1.Location = new System.Drawing.Point(20, 29);
			this._label1.Name = "_label1";
			this._label1.Size = new System.Drawing.Size(412, 27);
			this._label1.TabIndex = 2;
			this._label1.Text = "’Utilisez le contrat remis par votre banque pour renseigner ces informations.";
			// 
			// _pictureBox
			// 
			this._pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._pictureBox.Location = new System.Drawing.Point(454, 0);
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.Size = new System.Drawing.Size(64, 56);
			this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._pictureBox.TabIndex = 1;
			this._pictureBox.TabStop = false;
			// 
			// _labelTitle
			// 
			this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this._labelTitle.Location = new System.Drawing.Point(6, 6);
			this._labelTitle.Name = "_labelTitle";
			this._labelTitle.Size = new System.Drawing.Size(400, 23);
			this._labelTitle.TabIndex = 0;
			this._labelTitle.Text = "Identification de la banque et de son client";
			// 
			// _groupBox2
			// 
			this._groupBox2.Controls.Add(this.label2);
			this._groupBox2.Controls.Add(this.label1);
			this._groupBox2.Controls.Add(this.pictureBox1);
			this._groupBox2.Location = new System.Drawing.Point(4, 315);
			this._groupBox2.Name = "_groupBox2";
			this._groupBox2.Size = new System.Drawing.Size(527, 109);
			this._groupBox2.TabIndex = 17;
			this._groupBox2.TabStop = false;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(91, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(421, 42);
			this.label2.TabIndex = 4;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(91, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(421, 42);
			this.label1.TabIndex = 3;
			this.label1.Text = "Cliquez sur le bouton \"...\" pour sélectionner votre  banque ou bien saisissez ses " +
                "paramètres en vous aidant du document qui vous a été remis lors de la souscripti" +
                "on de votre contrat EBICS.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(10, 19);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 56);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// _createCertifCheck
			// 
			this._createCertifCheck.Location = new System.Drawing.Point(25, 253);
			this._createCertifCheck.Name = "_createCertifCheck";
			this._createCertifCheck.Size = new System.Drawing.Size(494, 31);
			this._createCertifCheck.TabIndex = 2;
			this._createCertifCheck.Text = "Créer automatiquement les trois certificats dont j\'ai besoin pour télétransmettre" +
                " mes ordres bancaires";
			this._createCertifCheck.UseVisualStyleBackColor = true;
			// 
			// _useDefaultCertificatCheckBox
			// 
			this._useDefaultCertificatCheckBox.Location = new System.Drawing.Point(25, 253);
			this._useDefaultCertificatCheckBox.Name = "_useDefaultCertificatCheckBox";
			this._useDefaultCertificatCheckBox.Size = new System.Drawing.Size(494, 31);
			this._useDefaultCertificatCheckBox.TabIndex = 18;
			this._useDefaultCertificatCheckBox.Text = "Je souhaite utiliser les certificats définis par défaut dans le menu Options.";
			this._useDefaultCertificatCheckBox.UseVisualStyleBackColor = true;
			// 
			// _bkEBankVisuelRensIdEbics
			// 
			this._bkEBankVisuelRensIdEbics.HostID = "";
			this._bkEBankVisuelRensIdEbics.Location = new System.Drawing.Point(4, 148);
			this._bkEBankVisuelRensIdEbics.Name = "_bkEBankVisuelRensIdEbics";
			this._bkEBankVisuelRensIdEbics.Size = new System.Drawing.Size(523, 98);
			this._bkEBankVisuelRensIdEbics.TabIndex = 1;
			this._bkEBankVisuelRensIdEbics.Url = "";
			// 
			// _bkEBankVisuelRensGeneral
			// 
			this._bkEBankVisuelRensGeneral.Code = "";
			this._bkEBankVisuelRensGeneral.Location = new System.Drawing.Point(4, 73);
			this._bkEBankVisuelRensGeneral.Name = "_bkEBankVisuelRensGeneral";
			this._bkEBankVisuelRensGeneral.Nom = "";
			this._bkEBankVisuelRensGeneral.Size = new System.Drawing.Size(521, 76);
			this._bkEBankVisuelRensGeneral.TabIndex = 0;
			// 
			// BkEWizardBankRens
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._useDefaultCertificatCheckBox);
			this.Controls.Add(this._createCertifCheck);
			this.Controls.Add(this._bkEBankVisuelRensIdEbics);
			this.Controls.Add(this._bkEBankVisuelRensGeneral);
			this.Controls.Add(this._panelTitle);
			this.Controls.Add(this._groupBox2);
			this.Name = "BkEWizardBankRens";
			this.Size = new System.Drawing.Size(534, 427);
			this._panelTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this._groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Without a handler, PageEnter and PageLeave do nothing.
		/// </summary>
		public BkEWizardBankRens() : base() {
			InitializeComponent();
			// Assigned after InitializeComponent, because _pictureBox exists only once that call
			// has run.
			_pictureBox.BackgroundImage = ServiceCapabilities.Instance.WizardSmallImage;
		}

		public BkEWizardBankRens(BkEWizardCreationBankHandler handler) : this()
		{
			_handler = handler;
			// A bank already on the handler means this page edits it rather than creates one.
			if (_handler.Banck != null)
			{
				_modifyBank = true;
			}
			// Banck is passed even when it is null, which is the case when a new bank is being
			// created.
			_bkEBankVisuelRensGeneral.LoadBankEbics(_handler.BanckManager, _handler.Banck, _bkEBankVisuelRensIdEbics);
			_bkEBankVisuelRensIdEbics.LoadBankEbics(_handler.BanckManager, _handler.Banck);
			// Defaults are used whenever they exist; PageEnter copies this flag into the check
			// box.
			_handler.UseDefaultCertificat = _handler.HasDefaultCertificat;
		}

		/// <summary>
		/// Fills the fields from the given name, code and BIC instead of from the handler's bank,
		/// but still switches to edit mode if the handler holds a bank.
		/// </summary>
		public BkEWizardBankRens(BkEWizardCreationBankHandler handler, string nomBanque, string codeBanque, string codeBic) : this()
		{
			_handler = handler;
			if (_handler.Banck != null)
			{
				_modifyBank = true;
			}
			_bkEBankVisuelRensGeneral.LoadBankEbics(_handler.BanckManager,nomBanque, codeBanque,  _bkEBankVisuelRensIdEbics);
			_bkEBankVisuelRensIdEbics.LoadBankEbics(_handler.BanckManager,  codeBic);
			_handler.UseDefaultCertificat = _handler.HasDefaultCertificat;
		}

	
		public string PageName {
			get { return "BkEWizardBankRens"; }
		}

		public string NextPageName {
			get
			{
				// The creation box decides the next page, so it must be unchecked whenever
				// certificates are not to be created.
				if (_createCertifCheck.Checked)
				{
					return "CertificateInformationPage";
				}
				else
				{
					return "BkEWizardBankSecu";
				}
			}
		}


		/// <summary>
		/// Checks run in order and the first failure stops the rest, so the bank lookup runs only
		/// after both sub-controls accept their input.
		/// </summary>
		public bool IsValid()
		{
           
			if(!_bkEBankVisuelRensGeneral.IsVisuelValid())
				return (false);
			
			
			if(!_bkEBankVisuelRensIdEbics.IsVisuelValid())
				return (false);

			// Only a new bank must have a unique name; an edited bank would find its own record.
			if (!_modifyBank)
			{
				// The name is quoted before it goes into the filter.
				UbiList<BkEBankEbics> listBank =_handler.BanckManager.GetBankEbics("Nom=" + UbiString.Quote(_bkEBankVisuelRensGeneral.Nom), (string)null, (string)null);
				// Any match rejects the page; for example, one stored bank with the same name
				// shows the error and keeps the user on this page.
				if (listBank.Count != 0)
				{
					UbiAlert.Error(BkEBankEbicsStringsBase.ErrorNameBankAlreadyExist);
					return false;
				}
			}
			

			return true;
			
		}

		public bool AllowsFinish() {
			// This page never ends the wizard.
			return (false);
		}

		public bool AllowsPrevious() {
			return(true);
		}

		public bool AllowsCancel() {
			return true;
		}

		/// <summary>
		/// With default certificates, the default box shows the handler's flag. With no defaults
		/// and no stored bank, the creation box shows. With no defaults and at least one bank,
		/// neither box shows.
		/// </summary>
		public void PageEnter(bool forwardDirection) {
			if (_handler != null)
			{
				if(_handler.HasDefaultCertificat)
				{
					// Both check boxes sit at the same position, so exactly one of them is shown.
					_useDefaultCertificatCheckBox.Checked = _handler.UseDefaultCertificat;
					_useDefaultCertificatCheckBox.Visible = true;
					_createCertifCheck.Visible = false;
					// A localised bank gets no certificate choice: both boxes are cleared and
					// disabled, so the next page is BkEWizardBankSecu and PageLeave stores false.
					if (_handler.Banck != null && _handler.Banck.StatusBank == BkEBankState.Localised)
					{
						_useDefaultCertificatCheckBox.Enabled = false;
						_useDefaultCertificatCheckBox.Checked = false;
						_createCertifCheck.Checked = false;
						_createCertifCheck.Enabled = false;
					}
				}
				else
				{
					_useDefaultCertificatCheckBox.Checked = false;
					_useDefaultCertificatCheckBox.Visible = false;
					// Automatic certificate creation is offered only while no bank exists yet.
					UbiList<BkEBankEbics> list = _handler.BanckManager.GetAllBankEbics();
					if (list == null || list.Count == 0)
					{
						_createCertifCheck.Visible = true;
						// Restores the earlier creation choice when the user comes back to this
						// page.
						_createCertifCheck.Checked = _handler.WizardCreateCertificat;
					}
					else
					{
						_createCertifCheck.Visible = false;
						// The creation box is already hidden here, so only a localised bank
						// changes anything, by clearing and disabling both boxes.
						if (_handler.Banck != null && _handler.Banck.StatusBank == BkEBankState.Localised)
						{
							_useDefaultCertificatCheckBox.Enabled = false;
							_useDefaultCertificatCheckBox.Checked = false;
							_createCertifCheck.Checked = false;
							_createCertifCheck.Enabled = false;
						}
					}
				}
			}
		}
		
		public void PageLeave(bool forwardDirection)
		{
			if (_handler != null)
			{
				// Later pages learn from this whether the default-certificate option was offered
				// on this page.
				_handler.EnabledDefaultCertificat = _useDefaultCertificatCheckBox.Visible;
				// The visible box decides which handler field is written. When neither box is
				// visible, only EnabledDefaultCertificat changes.
				if (_useDefaultCertificatCheckBox.Visible)
				{
					_handler.UseDefaultCertificat = _useDefaultCertificatCheckBox.Checked;
				}
				else
				{
					if (_createCertifCheck.Visible)
					{
						// The creation choice is stored only when moving forward; going back keeps
						// the earlier value.
						if (forwardDirection)
						{
							_handler.WizardCreateCertificat = _createCertifCheck.Checked;
							// GenerateDefaultName is called only when automatic creation was
							// chosen while moving forward.
							if (_handler.WizardCreateCertificat)
							{
								_handler.GenerateDefaultName();
							}
						}
					}
				}		
			}
		}
 

		#region Access to the visuels

		/// <summary>
		/// Gives the caller access to the sub-controls so it can read the values that were entered.
		/// </summary>
		public BkEBankVisuelRensGeneral  BankVisuelRensGeneral {
			get { return _bkEBankVisuelRensGeneral;}
		}

		public BkEBankVisuelRensIdEbics BankVisuelRensIdEbics {
			get { return _bkEBankVisuelRensIdEbics;}
		}

		#endregion

	}
}
