namespace Eai.Shell.Desktop
{
    partial class EdiLaunchConfAdresseEMail
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel _panelTitle;
        private System.Windows.Forms.Label _labelTitle;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.GroupBox _groupBox2;
        private System.Windows.Forms.Label _labelNotificationEMail;
        private System.Windows.Forms.Button _buttonEMailCreate;
        private Janus.Windows.GridEX.GridEX _gridEXNotificationEMail;
        private System.Windows.Forms.Button _buttonEMailUpdate;
        private System.Windows.Forms.Button _buttonEMailDelete;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdiLaunchConfAdresseEMail));
            Janus.Windows.GridEX.GridEXLayout _gridEXNotificationEMail_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this.label1 = new System.Windows.Forms.Label();
            this._panelTitle = new System.Windows.Forms.Panel();
            this._labelTitle = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this._groupBox2 = new System.Windows.Forms.GroupBox();
            this._labelNotificationEMail = new System.Windows.Forms.Label();
            this._buttonEMailCreate = new System.Windows.Forms.Button();
            this._gridEXNotificationEMail = new Janus.Windows.GridEX.GridEX();
            this._buttonEMailUpdate = new System.Windows.Forms.Button();
            this._buttonEMailDelete = new System.Windows.Forms.Button();
            this._panelTitle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this._groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridEXNotificationEMail)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(15, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(416, 34);
            this.label1.TabIndex = 2;
            this.label1.Text = "Précisez à quelles adresses e-mail doivent vous parvenir les résultats des envois effectués aux organismes destinataires.";
            // 
            // _panelTitle
            // 
            this._panelTitle.BackColor = System.Drawing.Color.White;
            this._panelTitle.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._panelTitle.Controls.Add(this.label1);
            this._panelTitle.Controls.Add(this._labelTitle);
            this._panelTitle.Location = new System.Drawing.Point(0, 1);
            this._panelTitle.Name = "_panelTitle";
            this._panelTitle.Size = new System.Drawing.Size(552, 70);
            this._panelTitle.TabIndex = 12;
            // 
            // _labelTitle
            // 
            this._labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._labelTitle.Location = new System.Drawing.Point(6, 6);
            this._labelTitle.Name = "_labelTitle";
            this._labelTitle.Size = new System.Drawing.Size(451, 23);
            this._labelTitle.TabIndex = 0;
            this._labelTitle.Text = "Création des adresses e-mail pour les notifications de retour";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(91, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(421, 44);
            this.label2.TabIndex = 3;
            this.label2.Text = "Grâce à ces informations, vous recevrez par e-mail un message de la part de vos organismes destinataires authentifiant votre envoi et vous notifiant de l'acceptation ou du refus de son contenu.";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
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
            this._groupBox2.Controls.Add(this.label2);
            this._groupBox2.Controls.Add(this.pictureBox1);
            this._groupBox2.Location = new System.Drawing.Point(10, 300);
            this._groupBox2.Name = "_groupBox2";
            this._groupBox2.Size = new System.Drawing.Size(528, 79);
            this._groupBox2.TabIndex = 14;
            this._groupBox2.TabStop = false;
            // 
            // _labelNotificationEMail
            // 
            this._labelNotificationEMail.AutoSize = true;
            this._labelNotificationEMail.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this._labelNotificationEMail.Location = new System.Drawing.Point(9, 91);
            this._labelNotificationEMail.Name = "_labelNotificationEMail";
            this._labelNotificationEMail.Size = new System.Drawing.Size(378, 13);
            this._labelNotificationEMail.TabIndex = 20;
            this._labelNotificationEMail.Text = "Adresses e-mail de notification de retour pour chaque type de télétransmission :";
            // 
            // _buttonEMailCreate
            // 
            this._buttonEMailCreate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._buttonEMailCreate.Location = new System.Drawing.Point(464, 141);
            this._buttonEMailCreate.Name = "_buttonEMailCreate";
            this._buttonEMailCreate.Size = new System.Drawing.Size(80, 24);
            this._buttonEMailCreate.TabIndex = 16;
            this._buttonEMailCreate.Text = "&Ajouter...";
            this._buttonEMailCreate.Click += new System.EventHandler(this._buttonEMailCreate_Click);
            // 
            // _gridEXNotificationEMail
            // 
            this._gridEXNotificationEMail.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            this._gridEXNotificationEMail.CellToolTip = Janus.Windows.GridEX.CellToolTip.TruncatedText;
            this._gridEXNotificationEMail.ColumnAutoResize = true;
            this._gridEXNotificationEMail.Cursor = System.Windows.Forms.Cursors.Default;
            _gridEXNotificationEMail_DesignTimeLayout.LayoutString = resources.GetString("_gridEXNotificationEMail_DesignTimeLayout.LayoutString");
            this._gridEXNotificationEMail.DesignTimeLayout = _gridEXNotificationEMail_DesignTimeLayout;
            this._gridEXNotificationEMail.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._gridEXNotificationEMail.GroupByBoxVisible = false;
            this._gridEXNotificationEMail.Location = new System.Drawing.Point(10, 106);
            this._gridEXNotificationEMail.Name = "_gridEXNotificationEMail";
            this._gridEXNotificationEMail.Size = new System.Drawing.Size(448, 149);
            this._gridEXNotificationEMail.TabIndex = 15;
            this._gridEXNotificationEMail.LoadingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this._gridEXNotificationEMail_LoadingRow);
            this._gridEXNotificationEMail.SelectionChanged += new System.EventHandler(this._gridEXNotificationEMail_SelectionChanged);
            this._gridEXNotificationEMail.DoubleClick += new System.EventHandler(this._gridEXNotificationEMail_DoubleClick);
            // 
            // _buttonEMailUpdate
            // 
            this._buttonEMailUpdate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._buttonEMailUpdate.Location = new System.Drawing.Point(464, 171);
            this._buttonEMailUpdate.Name = "_buttonEMailUpdate";
            this._buttonEMailUpdate.Size = new System.Drawing.Size(80, 24);
            this._buttonEMailUpdate.TabIndex = 18;
            this._buttonEMailUpdate.Text = "Mo&difier...";
            this._buttonEMailUpdate.Click += new System.EventHandler(this._buttonEMailUpdate_Click);
            // 
            // _buttonEMailDelete
            // 
            this._buttonEMailDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this._buttonEMailDelete.Location = new System.Drawing.Point(464, 201);
            this._buttonEMailDelete.Name = "_buttonEMailDelete";
            this._buttonEMailDelete.Size = new System.Drawing.Size(80, 24);
            this._buttonEMailDelete.TabIndex = 17;
            this._buttonEMailDelete.Text = "S&upprimer";
            this._buttonEMailDelete.Click += new System.EventHandler(this._buttonEMailDelete_Click);
            // 
            // EdiLaunchConfAdresseEMail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelNotificationEMail);
            this.Controls.Add(this._buttonEMailCreate);
            this.Controls.Add(this._gridEXNotificationEMail);
            this.Controls.Add(this._buttonEMailUpdate);
            this.Controls.Add(this._buttonEMailDelete);
            this.Controls.Add(this._groupBox2);
            this.Controls.Add(this._panelTitle);
            this.Name = "EdiLaunchConfAdresseEMail";
            this.Size = new System.Drawing.Size(553, 388);
            this._panelTitle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this._groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridEXNotificationEMail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
