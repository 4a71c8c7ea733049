namespace Eai.Shell.Desktop
{
    partial class EaiOptionTabFollowUp
    {
        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            Janus.Windows.GridEX.GridEXLayout _gridEXNotificationEMail_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EaiOptionTabFollowUp));
            this._checkBoxVignette = new System.Windows.Forms.CheckBox();
            this._checkBoxWaitFinalStatus = new System.Windows.Forms.CheckBox();
            this._checkBoxActDec = new System.Windows.Forms.CheckBox();
            this._labelFollow = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._gridEXNotificationEMail = new Janus.Windows.GridEX.GridEX();
            this._btnAdd = new System.Windows.Forms.Button();
            this._btnMod = new System.Windows.Forms.Button();
            this._btnSupp = new System.Windows.Forms.Button();
            this._label1 = new System.Windows.Forms.Label();
            this._checkDADSU = new System.Windows.Forms.CheckBox();
            this._checkBoxConfSupp = new System.Windows.Forms.CheckBox();
            this._checkBoxUpdateStateOnClose = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxNotifyUpdate = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._gridEXNotificationEMail)).BeginInit();
            this.SuspendLayout();
            // 
            // _checkBoxVignette
            // 
            this._checkBoxVignette.AutoSize = true;
            this._checkBoxVignette.Location = new System.Drawing.Point(26, 40);
            this._checkBoxVignette.Name = "_checkBoxVignette";
            this._checkBoxVignette.Size = new System.Drawing.Size(231, 17);
            this._checkBoxVignette.TabIndex = 2;
            this._checkBoxVignette.Text = "&Ne plus afficher les vignettes de notification";
            this._checkBoxVignette.UseVisualStyleBackColor = true;
            this._checkBoxVignette.CheckedChanged += new System.EventHandler(this._check_Changed);
            // 
            // _checkBoxWaitFinalStatus
            // 
            this._checkBoxWaitFinalStatus.AutoSize = true;
            this._checkBoxWaitFinalStatus.Location = new System.Drawing.Point(26, 63);
            this._checkBoxWaitFinalStatus.Name = "_checkBoxWaitFinalStatus";
            this._checkBoxWaitFinalStatus.Size = new System.Drawing.Size(505, 17);
            this._checkBoxWaitFinalStatus.TabIndex = 3;
            this._checkBoxWaitFinalStatus.Text = "&Vérifier régulièrement qu\'aucune erreur n\'a été détectée par le Portail avant l\'" +
    "envoi au(x) destinataire(s)";
            this._checkBoxWaitFinalStatus.UseVisualStyleBackColor = true;
            this._checkBoxWaitFinalStatus.CheckedChanged += new System.EventHandler(this._check_Changed);
            // 
            // _checkBoxActDec
            // 
            this._checkBoxActDec.AutoSize = true;
            this._checkBoxActDec.Location = new System.Drawing.Point(26, 86);
            this._checkBoxActDec.Name = "_checkBoxActDec";
            this._checkBoxActDec.Size = new System.Drawing.Size(333, 17);
            this._checkBoxActDec.TabIndex = 4;
            this._checkBoxActDec.Text = "&Actualiser les déclarations en cours au démarrage de l\'application";
            this._checkBoxActDec.UseVisualStyleBackColor = true;
            this._checkBoxActDec.CheckedChanged += new System.EventHandler(this._check_Changed);
            // 
            // _labelFollow
            // 
            this._labelFollow.AutoSize = true;
            this._labelFollow.Location = new System.Drawing.Point(10, 15);
            this._labelFollow.Name = "_labelFollow";
            this._labelFollow.Size = new System.Drawing.Size(30, 13);
            this._labelFollow.TabIndex = 0;
            this._labelFollow.Text = "Suivi";
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(46, 21);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(510, 2);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            // 
            // _gridEXNotificationEMail
            // 
            this._gridEXNotificationEMail.AllowCardSizing = false;
            this._gridEXNotificationEMail.AllowColumnDrag = false;
            this._gridEXNotificationEMail.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
            _gridEXNotificationEMail_DesignTimeLayout.LayoutString = resources.GetString("_gridEXNotificationEMail_DesignTimeLayout.LayoutString");
            this._gridEXNotificationEMail.DesignTimeLayout = _gridEXNotificationEMail_DesignTimeLayout;
            this._gridEXNotificationEMail.GroupByBoxVisible = false;
            this._gridEXNotificationEMail.Location = new System.Drawing.Point(26, 156);
            this._gridEXNotificationEMail.Name = "_gridEXNotificationEMail";
            this._gridEXNotificationEMail.Size = new System.Drawing.Size(530, 139);
            this._gridEXNotificationEMail.TabIndex = 7;
            this._gridEXNotificationEMail.DoubleClick += new System.EventHandler(this._gridEXNotificationEMail_DoubleClick);
            // 
            // _btnAdd
            // 
            this._btnAdd.Location = new System.Drawing.Point(476, 301);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(80, 23);
            this._btnAdd.TabIndex = 10;
            this._btnAdd.Text = "Ajou&ter";
            this._btnAdd.UseVisualStyleBackColor = true;
            this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
            // 
            // _btnMod
            // 
            this._btnMod.Location = new System.Drawing.Point(390, 301);
            this._btnMod.Name = "_btnMod";
            this._btnMod.Size = new System.Drawing.Size(80, 23);
            this._btnMod.TabIndex = 9;
            this._btnMod.Text = "&Modifier";
            this._btnMod.UseVisualStyleBackColor = true;
            this._btnMod.Click += new System.EventHandler(this._btnMod_Click);
            // 
            // _btnSupp
            // 
            this._btnSupp.Location = new System.Drawing.Point(304, 301);
            this._btnSupp.Name = "_btnSupp";
            this._btnSupp.Size = new System.Drawing.Size(80, 23);
            this._btnSupp.TabIndex = 8;
            this._btnSupp.Text = "&Supprimer";
            this._btnSupp.UseVisualStyleBackColor = true;
            this._btnSupp.Click += new System.EventHandler(this._btnSupp_Click);
            // 
            // _label1
            // 
            this._label1.AutoSize = true;
            this._label1.Location = new System.Drawing.Point(23, 140);
            this._label1.Name = "_label1";
            this._label1.Size = new System.Drawing.Size(246, 13);
            this._label1.TabIndex = 6;
            this._label1.Text = "Adresses e-mail de notification du résultat des flux :";
            // 
            // _checkDADSU
            // 
            this._checkDADSU.AutoSize = true;
            this._checkDADSU.Location = new System.Drawing.Point(34, 400);
            this._checkDADSU.Name = "_checkDADSU";
            this._checkDADSU.Size = new System.Drawing.Size(386, 17);
            this._checkDADSU.TabIndex = 15;
            this._checkDADSU.Text = "Me proposer d\'&enregistrer les nouvelles déclarations DADS-U au format texte";
            this._checkDADSU.UseVisualStyleBackColor = true;
            this._checkDADSU.Visible = false;
            this._checkDADSU.CheckedChanged += new System.EventHandler(this._check_Changed);
            // 
            // _checkBoxConfSupp
            // 
            this._checkBoxConfSupp.AutoSize = true;
            this._checkBoxConfSupp.Location = new System.Drawing.Point(34, 354);
            this._checkBoxConfSupp.Name = "_checkBoxConfSupp";
            this._checkBoxConfSupp.Size = new System.Drawing.Size(314, 17);
            this._checkBoxConfSupp.TabIndex = 11;
            this._checkBoxConfSupp.Text = "Me demander &confirmation avant d\'effectuer une suppression";
            this._checkBoxConfSupp.UseVisualStyleBackColor = true;
            this._checkBoxConfSupp.CheckedChanged += new System.EventHandler(this._check_Changed);
            // 
            // _checkBoxUpdateStateOnClose
            // 
            this._checkBoxUpdateStateOnClose.AutoSize = true;
            this._checkBoxUpdateStateOnClose.Location = new System.Drawing.Point(34, 377);
            this._checkBoxUpdateStateOnClose.Name = "_checkBoxUpdateStateOnClose";
            this._checkBoxUpdateStateOnClose.Size = new System.Drawing.Size(393, 17);
            this._checkBoxUpdateStateOnClose.TabIndex = 14;
            this._checkBoxUpdateStateOnClose.Text = "Me rappeler d\'&actualiser le statut des déclarations avant de quitter l\'applicati" +
    "on";
            this._checkBoxUpdateStateOnClose.UseVisualStyleBackColor = true;
            this._checkBoxUpdateStateOnClose.CheckedChanged += new System.EventHandler(this._check_Changed);
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(144, 330);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(412, 8);
            this.groupBox2.TabIndex = 13;
            this.groupBox2.TabStop = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 330);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "Options de confirmation";
            // 
            // checkBoxNotifyUpdate
            // 
            this.checkBoxNotifyUpdate.AutoSize = true;
            this.checkBoxNotifyUpdate.Location = new System.Drawing.Point(26, 109);
            this.checkBoxNotifyUpdate.Name = "checkBoxNotifyUpdate";
            this.checkBoxNotifyUpdate.Size = new System.Drawing.Size(351, 17);
            this.checkBoxNotifyUpdate.TabIndex = 16;
            this.checkBoxNotifyUpdate.Text = "Ne plus me notifier &de la disponibilité d\'une mise à jour de l\'application";
            this.checkBoxNotifyUpdate.UseVisualStyleBackColor = true;
            this.checkBoxNotifyUpdate.CheckedChanged += new System.EventHandler(this._check_Changed);
            // 
            // EaiOptionTabFollowUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBoxNotifyUpdate);
            this.Controls.Add(this._checkDADSU);
            this.Controls.Add(this._checkBoxConfSupp);
            this.Controls.Add(this._checkBoxUpdateStateOnClose);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._gridEXNotificationEMail);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._btnMod);
            this.Controls.Add(this._btnSupp);
            this.Controls.Add(this._label1);
            this.Controls.Add(this._labelFollow);
            this.Controls.Add(this._checkBoxActDec);
            this.Controls.Add(this._checkBoxWaitFinalStatus);
            this.Controls.Add(this._checkBoxVignette);
            this.Name = "EaiOptionTabFollowUp";
            this.Size = new System.Drawing.Size(594, 434);
            this.Tag = "Notification";
            ((System.ComponentModel.ISupportInitialize)(this._gridEXNotificationEMail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.CheckBox _checkBoxVignette;
        private System.Windows.Forms.CheckBox _checkBoxWaitFinalStatus;
        private System.Windows.Forms.CheckBox _checkBoxActDec;
        private System.Windows.Forms.Label _labelFollow;
        private System.Windows.Forms.GroupBox groupBox1;
        private Janus.Windows.GridEX.GridEX _gridEXNotificationEMail;
        private System.Windows.Forms.Button _btnAdd;
        private System.Windows.Forms.Button _btnMod;
        private System.Windows.Forms.Button _btnSupp;
        private System.Windows.Forms.Label _label1;
        private System.Windows.Forms.CheckBox _checkDADSU;
        private System.Windows.Forms.CheckBox _checkBoxConfSupp;
        private System.Windows.Forms.CheckBox _checkBoxUpdateStateOnClose;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxNotifyUpdate;
        #endregion
    }
}
