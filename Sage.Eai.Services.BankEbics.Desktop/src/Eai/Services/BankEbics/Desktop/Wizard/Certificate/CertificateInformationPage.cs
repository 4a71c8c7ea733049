/*
 * Wizard page where the user names the authentication, encryption and signature certificates,
 * enters an organisation and chooses whether these certificates become the defaults for new banks.
 * Every value passes through a CertificateCreationHandler. PageEnter copies the values from the
 * handler into the fields when the user arrives going forward, IsValid checks them, and PageLeave
 * writes them back when the user leaves going forward. When the handler's IsCreateBanck flag is
 * set, leaving forward also generates the certificates, and the next page is the bank security
 * page instead of the end page.
 */
using System;
using System.Windows.Forms;
using Eai.Shell.Model.Services;
using Ubiquis.Kernel.Core;
using Ubiquis.Desktop.Wizard;
using Ubiquis.Desktop.Forms;

namespace Eai.Services.BankEbics.Desktop.Wizard.Certificate
{
	/// <summary>
	/// Description résumée de CertificateInformationPage.
	/// </summary>
	public class CertificateInformationPage : System.Windows.Forms.UserControl, IUbiNamedWizardPage
	{
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel _panelTitle;
		private System.Windows.Forms.Label _label1;
        private PictureBox _pictureBox;
		private System.Windows.Forms.Label _labelTitle;
		private System.Windows.Forms.GroupBox _groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TextBox _nomSign;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox _organisation;
		private System.Windows.Forms.TextBox _nomAuth;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox _nomEncr;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.CheckBox _checkBoxSetDefaultCertificat;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Source and destination of every value on this page; only the handler-taking constructor
		/// sets it.
		/// </summary>
		private CertificateCreationHandler _handler;
	
		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CertificateInformationPage));
			this._panelTitle = new System.Windows.Forms.Panel();
			this._label1 = new System.Windows.Forms.Label();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._labelTitle = new System.Windows.Forms.Label();
			this._groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this._nomSign = new System.Windows.Forms.TextBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this._nomEncr = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this._organisation = new System.Windows.Forms.TextBox();
			this._nomAuth = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this._checkBoxSetDefaultCertificat = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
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
			this._panelTitle.Size = new System.Drawing.Size(530, 70);
			this._panelTitle.TabIndex = 17;
			// 
			// _label1
			// 
			this._label1.Location = new System.Drawing.Point(20, 29);
			this._label1.Name = "_label1";
			this._label1.Size = new System.Drawing.Size(431, 34);
			this._label1.TabIndex = 2;
			this._label1.Text = "Donnez un nom à chaque certificat que l\'Assistant va créer pour vous.";
			// 
			// _pictureBox
			// 
            this._pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._pictureBox.Location = new System.Drawing.Point(451, 0);
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.Size = new System.Drawing.Size(64, 56);
			this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._pictureBox.TabIndex = 1;
			this._pictureBox.TabStop = false;
			// 
			// _labelTitle
			// 
			this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._labelTitle.Location = new System.Drawing.Point(6, 6);
			this._labelTitle.Name = "_labelTitle";
			this._labelTitle.Size = new System.Drawing.Size(276, 23);
			this._labelTitle.TabIndex = 0;
			this._labelTitle.Text = "Création des certificats";
			// 
			// _groupBox2
			// 
			this._groupBox2.Controls.Add(this.label4);
			this._groupBox2.Controls.Add(this.pictureBox1);
			this._groupBox2.Location = new System.Drawing.Point(1, 357);
			this._groupBox2.Name = "_groupBox2";
			this._groupBox2.Size = new System.Drawing.Size(530, 70);
			this._groupBox2.TabIndex = 18;
			this._groupBox2.TabStop = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(79, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(421, 32);
			this.label4.TabIndex = 3;
			this.label4.Text = "Donnez un nom parlant pour retrouver facilement, si nécessaire, ces certificats d" +
				"ans le magasin de Windows.";
			// 
			// pictureBox1
			// 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(-12, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 56);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// _nomSign
			// 
			this._nomSign.Location = new System.Drawing.Point(129, 124);
			this._nomSign.Name = "_nomSign";
			this._nomSign.Size = new System.Drawing.Size(388, 20);
			this._nomSign.TabIndex = 1;
			// 
			// groupBox3
			// 
			this.groupBox3.Location = new System.Drawing.Point(132, 89);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(400, 2);
			this.groupBox3.TabIndex = 0;
			this.groupBox3.TabStop = false;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(10, 152);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(100, 13);
			this.label9.TabIndex = 5;
			this.label9.Text = "Chiffrement (E002) :";
			// 
			// _nomEncr
			// 
			this._nomEncr.Location = new System.Drawing.Point(129, 149);
			this._nomEncr.Name = "_nomEncr";
			this._nomEncr.Size = new System.Drawing.Size(388, 20);
			this._nomEncr.TabIndex = 2;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(10, 127);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(92, 13);
			this.label8.TabIndex = 3;
			this.label8.Text = "Signature (A005) :";
			// 
			// _organisation
			// 
			this._organisation.Location = new System.Drawing.Point(129, 175);
			this._organisation.Name = "_organisation";
			this._organisation.Size = new System.Drawing.Size(388, 20);
			this._organisation.TabIndex = 3;
			// 
			// _nomAuth
			// 
			this._nomAuth.Location = new System.Drawing.Point(129, 99);
			this._nomAuth.Name = "_nomAuth";
			this._nomAuth.Size = new System.Drawing.Size(388, 20);
			this._nomAuth.TabIndex = 0;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(9, 102);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(120, 13);
			this.label6.TabIndex = 0;
			this.label6.Text = "Authentification (X002) :";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(8, 178);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(72, 13);
			this.label7.TabIndex = 2;
			this.label7.Text = "Organisation :";
			// 
			// _checkBoxSetDefaultCertificat
			// 
			this._checkBoxSetDefaultCertificat.AutoSize = true;
			this._checkBoxSetDefaultCertificat.Location = new System.Drawing.Point(129, 201);
			this._checkBoxSetDefaultCertificat.Name = "_checkBoxSetDefaultCertificat";
			this._checkBoxSetDefaultCertificat.Size = new System.Drawing.Size(373, 17);
			this._checkBoxSetDefaultCertificat.TabIndex = 0;
			this._checkBoxSetDefaultCertificat.Text = "Utiliser par défaut ces certificats lors de la création d\'une nouvelle banque";
			this._checkBoxSetDefaultCertificat.UseVisualStyleBackColor = true;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 80);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(131, 13);
			this.label1.TabIndex = 19;
			this.label1.Text = "Désignation des certificats";
			// 
			// CertificateInformationPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label9);
			this.Controls.Add(this._checkBoxSetDefaultCertificat);
			this.Controls.Add(this._nomEncr);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.label8);
			this.Controls.Add(this._groupBox2);
			this.Controls.Add(this._organisation);
			this.Controls.Add(this._panelTitle);
			this.Controls.Add(this._nomSign);
			this.Controls.Add(this.label6);
			this.Controls.Add(this._nomAuth);
			this.Controls.Add(this.label7);
			this.Name = "CertificateInformationPage";
			this.Size = new System.Drawing.Size(534, 427);
			this._panelTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this._groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Builds the designer layout and sets the header image from the shared service
		/// capabilities. The handler-taking constructor chains here so this setup runs first.
		/// </summary>
		public CertificateInformationPage()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Form 
			//
			InitializeComponent();

			this._pictureBox.BackgroundImage = ServiceCapabilities.Instance.WizardSmallImage;
		}

        #region IUbiNamedWizardPage Membres

        public CertificateInformationPage( CertificateCreationHandler handler )
			: this()
		{
			_handler = handler;
		}

		public string PageName
		{
			get { return "CertificateInformationPage"; }
		}


		/// <summary>
		/// Read from the handler's IsCreateBanck flag each time, so the answer follows the flag's
		/// current value.
		/// </summary>
		public string NextPageName
		{
			get
			{
				if (_handler.IsCreateBanck)
					return "BkEWizardBankSecu";
				else 
					return "CertificateEndPage";
			}
		}

		/// <summary>
		/// Checks the names in this order: authentication, encryption, signature. It stops at the
		/// first problem, shows one error alert and returns false. Each name must be non-empty. A
		/// name that differs from the one the handler already holds is also rejected when
		/// CheckCertificatName returns true. The organisation and the checkbox are not checked.
		/// </summary>
		public bool IsValid()
		{
			// Le nom du certificat ne peut pas être vide
			if ( String.IsNullOrEmpty(_nomAuth.Text  ))
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertAuthMissingName);
				return false;
			}
			
			// Comparing with the handler's value first lets an unchanged name pass without the
			// lookup, for example when the user comes back and goes forward again with the same
			// name.
			if (!_nomAuth.Text.Equals(_handler.NomAuthentification) && CertificateCreationHandler.CheckCertificatName(_nomAuth.Text))
			{
                UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertAuthExistingName);
				return false;
			}

            // Le nom du certificat ne peut pas être vide
			if ( String.IsNullOrEmpty(_nomEncr.Text  ))
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertEncrMissingName);
				return false;
			}

			if (!String.IsNullOrEmpty(_nomEncr.Text) && !_nomEncr.Text.Equals(_handler.NomEncryption) && CertificateCreationHandler.CheckCertificatName(_nomEncr.Text))
			{
                UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertEncrExistingName);
				return false;
			}

            // Le nom du certificat ne peut pas être vide
			if ( String.IsNullOrEmpty(_nomSign.Text) )
			{
				UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertSignMissingName);
				return false;
			}
			
			if (!_nomSign.Text.Equals(_handler.NomSignataire) && CertificateCreationHandler.CheckCertificatName(_nomSign.Text))
			{
                UbiAlert.Error(BkEBankEbicsStringsBase.ErrorCertSignExistingName);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Finish stays disabled on this page; the user has to move on to the next page.
		/// </summary>
		public bool AllowsFinish()
		{
			return false;
		}

		public bool AllowsPrevious()
		{
			return true;
		}

		public bool AllowsCancel()
		{
			return true;
		}

		/// <summary>
		/// Only a forward arrival reloads the fields, so coming back from a later page keeps what
		/// the user last typed.
		/// </summary>
		public void PageEnter( bool forwardDirection )
		{
			if (forwardDirection)
			{
				_nomAuth.Focus();
				
				_nomSign.Text = _handler.NomSignataire;
				_nomAuth.Text = _handler.NomAuthentification;
				_nomEncr.Text = _handler.NomEncryption;
				_organisation.Text = _handler.Organisation;
				_checkBoxSetDefaultCertificat.Checked = _handler.AssingCertificatToDefaultSettting;
			}

		}

		/// <summary>
		/// Values reach the handler only when the user moves forward; going back leaves the handler
		/// unchanged.
		/// </summary>
		public void PageLeave( bool forwardDirection )
		{
			if (forwardDirection)
			{
				_handler.NomSignataire			 = _nomSign.Text;
				_handler.NomAuthentification	 = _nomAuth.Text;
				_handler.NomEncryption			 = _nomEncr.Text;
				_handler.Organisation			 = _organisation.Text;
				_handler.AssingCertificatToDefaultSettting = _checkBoxSetDefaultCertificat.Checked;
				if (_handler.IsCreateBanck)
				{
					// Runs after all five values are stored, so generation uses the names just
					// entered.
					_handler.GenerateCertiticat();
				}
			}
		}

		#endregion
	}
}
