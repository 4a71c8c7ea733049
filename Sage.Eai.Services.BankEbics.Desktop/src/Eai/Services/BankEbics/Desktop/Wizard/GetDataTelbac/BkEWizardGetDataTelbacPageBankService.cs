/*
 * Wizard page where the user picks banks, services and sessions in a checkbox tree filled by the
 * handler. Ticking a node by mouse or keyboard copies its state down to every descendant, and
 * ticking an unticked node also lets the handler act on its parent. The default-parameter checkbox
 * forwards its state to the handler. IsValid asks the handler to check the selection and shows an
 * error alert when the selection is refused; the next page is always the EBICS page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Eai.Services.BankEbics.Model.Bank;
using Eai.Shell.Model.Services;
using Ubiquis.Desktop.Forms;
using Ubiquis.Desktop.Wizard;
using Ubiquis.Kernel.Collections;

namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac
{
	/// <summary>
	/// Description résumée de BkEWizardGetDataTelbacPageBankService.
	/// </summary>
	public class BkEWizardGetDataTelbacPageBankService : System.Windows.Forms.UserControl, IUbiNamedWizardPage
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.IContainer components=null;
		private System.Windows.Forms.Label _label1;
		private System.Windows.Forms.Panel _panelTitle;
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.Windows.Forms.Label _labelTitle;
		private System.Windows.Forms.GroupBox _groupBox2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.TreeView _treeViewBanqueServiceTelbac;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox _chkDefaultParam;
		/// <summary>
		/// Set only by the constructor that takes a handler; every event handler and IsValid calls
		/// through it.
		/// </summary>
		private BkEWizardGetDataTelbacHandler _handler;


		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BkEWizardGetDataTelbacPageBankService));
			this._label1 = new System.Windows.Forms.Label();
			this._panelTitle = new System.Windows.Forms.Panel();
			this._pictureBox = new System.Windows.Forms.PictureBox();
			this._labelTitle = new System.Windows.Forms.Label();
			this._groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this._treeViewBanqueServiceTelbac = new System.Windows.Forms.TreeView();
			this.label2 = new System.Windows.Forms.Label();
			this._chkDefaultParam = new System.Windows.Forms.CheckBox();
			this._panelTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
			this._groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// _label1
			// 
			this._label1.Location = new System.Drawing.Point(20, 29);
			this._label1.Name = "_label1";
			this._label1.Size = new System.Drawing.Size(431, 34);
			this._label1.TabIndex = 2;
			this._label1.Text = "Sélectionnez les banques, services et sessions que vous voulez intégrer. ";
			// 
			// _panelTitle
			// 
			this._panelTitle.BackColor = System.Drawing.Color.White;
			this._panelTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._panelTitle.Controls.Add(this._label1);
			this._panelTitle.Controls.Add(this._pictureBox);
			this._panelTitle.Controls.Add(this._labelTitle);
			this._panelTitle.Location = new System.Drawing.Point(0, 0);
			this._panelTitle.Name = "_panelTitle";
			this._panelTitle.Size = new System.Drawing.Size(551, 70);
			this._panelTitle.TabIndex = 21;
			// 
			// _pictureBox
			// 
			this._pictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this._pictureBox.Location = new System.Drawing.Point(472, 0);
			this._pictureBox.Name = "_pictureBox";
			this._pictureBox.Size = new System.Drawing.Size(64, 56);
			this._pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this._pictureBox.TabIndex = 1;
			this._pictureBox.TabStop = false;
			// 
			// _labelTitle
			// 
			this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this._labelTitle.Location = new System.Drawing.Point(6, 6);
			this._labelTitle.Name = "_labelTitle";
			this._labelTitle.Size = new System.Drawing.Size(445, 23);
			this._labelTitle.TabIndex = 0;
			this._labelTitle.Text = "Intégration des paramètres de Telbac";
			// 
			// _groupBox2
			// 
			this._groupBox2.Controls.Add(this.label4);
			this._groupBox2.Controls.Add(this.pictureBox1);
			this._groupBox2.Location = new System.Drawing.Point(-1, 314);
			this._groupBox2.Name = "_groupBox2";
			this._groupBox2.Size = new System.Drawing.Size(551, 70);
			this._groupBox2.TabIndex = 22;
			this._groupBox2.TabStop = false;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(105, 20);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(433, 32);
			this.label4.TabIndex = 3;
			this.label4.Text = "Les banques, services et sessions déjà intégrés figurent en rouge. Une nouvelle in" +
				"tégration est impossible.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(35, 7);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 56);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// _treeViewBanqueServiceTelbac
			// 
			this._treeViewBanqueServiceTelbac.CheckBoxes = true;
			this._treeViewBanqueServiceTelbac.Location = new System.Drawing.Point(24, 105);
			this._treeViewBanqueServiceTelbac.Name = "_treeViewBanqueServiceTelbac";
			this._treeViewBanqueServiceTelbac.Size = new System.Drawing.Size(503, 161);
			this._treeViewBanqueServiceTelbac.TabIndex = 23;
			this._treeViewBanqueServiceTelbac.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this._treeViewBanqueServiceTelbac_BeforeCheck);
			this._treeViewBanqueServiceTelbac.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this._treeViewBanqueServiceTelbac_AfterCheck);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(44, 298);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(328, 13);
			this.label2.TabIndex = 25;
			this.label2.Text = "Cliquez sur le bouton Suivant pour lancer l\'opération de récupération";
			// 
			// _chkDefaultParam
			// 
			this._chkDefaultParam.AutoSize = true;
			this._chkDefaultParam.Checked = true;
			this._chkDefaultParam.CheckState = System.Windows.Forms.CheckState.Checked;
			this._chkDefaultParam.Location = new System.Drawing.Point(24, 272);
			this._chkDefaultParam.Name = "_chkDefaultParam";
			this._chkDefaultParam.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this._chkDefaultParam.Size = new System.Drawing.Size(341, 17);
			this._chkDefaultParam.TabIndex = 26;
			this._chkDefaultParam.Text = "Paramètre par défaut (pré-paramétrage bancaire, certificat X509 ...)";
			this._chkDefaultParam.UseVisualStyleBackColor = true;
			this._chkDefaultParam.Click += new System.EventHandler(this._chkDefaultParam_Click);
			// 
			// BkEWizardGetDataTelbacPageBankService
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._chkDefaultParam);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._treeViewBanqueServiceTelbac);
			this.Controls.Add(this._panelTitle);
			this.Controls.Add(this._groupBox2);
			this.Name = "BkEWizardGetDataTelbacPageBankService";
			this.Size = new System.Drawing.Size(555, 387);
			this._panelTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
			this._groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public BkEWizardGetDataTelbacPageBankService()
		{
			InitializeComponent();

			_pictureBox.BackgroundImage=ServiceCapabilities.Instance.WizardSmallImage;
		}

        /// <summary>
        /// The tree is filled here, at construction, so it is ready before the page is first shown.
        /// </summary>
        public BkEWizardGetDataTelbacPageBankService(BkEWizardGetDataTelbacHandler handler)
		{
			InitializeComponent();

			_pictureBox.BackgroundImage=ServiceCapabilities.Instance.WizardSmallImage;
			_handler = handler;
			_handler.LoadTreeTelbac(_treeViewBanqueServiceTelbac);
		}


		#region IUbiNamedWizardPage Membres

		public string PageName
		{
			get { return "BkEWizardGetDataTelbacPageBankService"; }
		}

		#endregion

		#region IUbiWizardPage Membres

		/// <summary>
		/// The next page is fixed by name and does not depend on what was selected.
		/// </summary>
		public string NextPageName
		{
			get { return "BkEWizardGetDataTelbacPageEbics"; }
		}

		/// <summary>
		/// An error alert is shown before false is returned.
		/// </summary>
		public bool IsValid()
		{
			bool bRet = _handler.IsDataValid(_treeViewBanqueServiceTelbac);
			if (!bRet)
			{
                UbiAlert.Error("Les données sélectionnées ne peuvent être récupérées. Vérifier qu’elles ne sont pas déjà présentes dans Orbis Banque.");
			}
			return bRet;
		}

		/// <summary>
		/// The wizard cannot be finished from this page; only previous, next or cancel are offered.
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

		public void PageEnter(bool forwardDirection)
		{
		}

		public void PageLeave(bool forwardDirection)
		{
		}
		#endregion

		/// <summary>
		/// Click fires after the box has toggled, so Checked already holds the new state passed to
		/// the handler.
		/// </summary>
		private void _chkDefaultParam_Click(object sender, System.EventArgs e)
		{
			_handler.SetDefaultData(_chkDefaultParam.Checked);
		}

		/// <summary>
		/// Recursive depth-first walk that gives every descendant of head the same checked state as
		/// head.
		/// </summary>
		private void _manageCheckBox( TreeNode head)
		{
			foreach ( TreeNode tNode in head.Nodes)
			{
				tNode.Checked = head.Checked;
				_manageCheckBox(tNode);
			}
		}

		/// <summary>
		/// Only user actions trigger propagation. The Checked assignments in _manageCheckBox raise
		/// AfterCheck with TreeViewAction.Unknown, so the nested events do not start another walk.
		/// </summary>
		private void _treeViewBanqueServiceTelbac_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			if((e.Action == TreeViewAction.ByMouse) || (e.Action == TreeViewAction.ByKeyboard))
			{
				_manageCheckBox(e.Node);
			}
		}

		/// <summary>
		/// BeforeCheck runs before the state flips, so an unchecked node here is about to become
		/// checked. Only that case is passed to the handler; unticking a node leaves its parents
		/// alone.
		/// </summary>
		private void _treeViewBanqueServiceTelbac_BeforeCheck(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if ((e.Action == TreeViewAction.ByMouse) || (e.Action == TreeViewAction.ByKeyboard))
			{
				if (!e.Node.Checked)
				{
					_handler.CheckParent(e.Node);
				}
			}
		}

	}
}
