using System.ComponentModel;
using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
	partial class EdiLaunchConfServiceCGU
	{
		/// <summary> 
		/// Variable nécessaire au concepteur.
		/// </summary>
		private IContainer components = null;

		/// <summary> 
		/// Nettoyage des ressources utilisées.
		/// </summary>
		/// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdiLaunchConfServiceCGU));
			Janus.Windows.GridEX.GridEXLayout _gridEXCGU_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			this._label1 = new System.Windows.Forms.Label();
			this._panelTitle = new System.Windows.Forms.Panel();
			this._labelTitle = new System.Windows.Forms.Label();
			this._label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this._groupBox2 = new System.Windows.Forms.GroupBox();
			this._gridEXCGU = new Janus.Windows.GridEX.GridEX();
			this._buttonEMailCreate = new System.Windows.Forms.Button();
			this._panelTitle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this._groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._gridEXCGU)).BeginInit();
			this.SuspendLayout();
			// 
			// _label1
			// 
			this._label1.Location = new System.Drawing.Point(18, 28);
			this._label1.Name = "_label1";
			this._label1.Size = new System.Drawing.Size(431, 34);
			this._label1.TabIndex = 2;
			this._label1.Text = "Sélectionnez les documents puis cliquez sur le bouton Ouvrir... afin de les rempl" +
				"ir et de les valider.";
			// 
			// _panelTitle
			// 
			this._panelTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this._panelTitle.BackColor = System.Drawing.Color.White;
			this._panelTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._panelTitle.Controls.Add(this._label1);
			this._panelTitle.Controls.Add(this._labelTitle);
			this._panelTitle.Location = new System.Drawing.Point(0, 0);
			this._panelTitle.Name = "_panelTitle";
			this._panelTitle.Size = new System.Drawing.Size(552, 70);
			this._panelTitle.TabIndex = 11;
			// 
			// _labelTitle
			// 
			this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._labelTitle.Location = new System.Drawing.Point(6, 6);
			this._labelTitle.Name = "_labelTitle";
			this._labelTitle.Size = new System.Drawing.Size(276, 23);
			this._labelTitle.TabIndex = 0;
			this._labelTitle.Text = "Obligations administratives et légales";
			// 
			// _label2
			// 
			this._label2.AutoSize = true;
			this._label2.Location = new System.Drawing.Point(6, 80);
			this._label2.Name = "_label2";
			this._label2.Size = new System.Drawing.Size(192, 13);
			this._label2.TabIndex = 14;
			this._label2.Text = "Documents à valider pour télédéclarer :";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(91, 27);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(421, 32);
			this.label1.TabIndex = 3;
			this.label1.Text = "Les formulaires sont partiellement pré-remplis mais doivent être transmis par cou" +
				"rrier à leur(s) destinataire(s).";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(12, 14);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(64, 56);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox1.TabIndex = 2;
			this.pictureBox1.TabStop = false;
			// 
			// _groupBox2
			// 
			this._groupBox2.Controls.Add(this.label1);
			this._groupBox2.Controls.Add(this.pictureBox1);
			this._groupBox2.Location = new System.Drawing.Point(12, 300);
			this._groupBox2.Name = "_groupBox2";
			this._groupBox2.Size = new System.Drawing.Size(528, 79);
			this._groupBox2.TabIndex = 15;
			this._groupBox2.TabStop = false;
			// 
			// _gridEXCGU
			// 
			this._gridEXCGU.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this._gridEXCGU.CellToolTip = Janus.Windows.GridEX.CellToolTip.Show;
			this._gridEXCGU.ColumnAutoResize = true;
			this._gridEXCGU.Cursor = System.Windows.Forms.Cursors.Default;
			_gridEXCGU_DesignTimeLayout.LayoutString = resources.GetString("_gridEXCGU_DesignTimeLayout.LayoutString");
			this._gridEXCGU.DesignTimeLayout = _gridEXCGU_DesignTimeLayout;
			this._gridEXCGU.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this._gridEXCGU.GroupByBoxVisible = false;
			this._gridEXCGU.Location = new System.Drawing.Point(10, 97);
			this._gridEXCGU.Name = "_gridEXCGU";
			this._gridEXCGU.Size = new System.Drawing.Size(530, 173);
			this._gridEXCGU.TabIndex = 16;
			// 
			// _buttonEMailCreate
			// 
			this._buttonEMailCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._buttonEMailCreate.Location = new System.Drawing.Point(460, 274);
			this._buttonEMailCreate.Name = "_buttonEMailCreate";
			this._buttonEMailCreate.Size = new System.Drawing.Size(80, 24);
			this._buttonEMailCreate.TabIndex = 17;
			this._buttonEMailCreate.TabStop = false;
			this._buttonEMailCreate.Text = "&Ouvrir ...";
			this._buttonEMailCreate.Click += new System.EventHandler(this._buttonOpen_Click);
			// 
			// EdiLaunchConfServiceCGU
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._buttonEMailCreate);
			this.Controls.Add(this._gridEXCGU);
			this.Controls.Add(this._groupBox2);
			this.Controls.Add(this._label2);
			this.Controls.Add(this._panelTitle);
			this.Name = "EdiLaunchConfServiceCGU";
			this.Size = new System.Drawing.Size(553, 388);
			this._panelTitle.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this._groupBox2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._gridEXCGU)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

        private Label _label1;
		private Panel _panelTitle;
		private Label _labelTitle;
		private Label _label2;
		private Label label1;
		private PictureBox pictureBox1;
		private GroupBox _groupBox2;
		private Janus.Windows.GridEX.GridEX _gridEXCGU;
		private Button _buttonEMailCreate;
		#endregion
	}
}
