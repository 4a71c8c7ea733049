namespace Eai.Services.BankEbics.Desktop
{
    partial class BankTabOption
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur de composants

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Eai.Services.BankEbics.Desktop.BankTabOption));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._chkFichierTemoin = new System.Windows.Forms.CheckBox();
            this._btnPreparametrage = new System.Windows.Forms.Button();
            this._btnAssistantTelbac = new System.Windows.Forms.Button();
            this._chkService = new System.Windows.Forms.CheckBox();
            this._txtChemin = new System.Windows.Forms.TextBox();
            this._btnParcourir = new System.Windows.Forms.Button();
            this._chkTrace = new System.Windows.Forms.CheckBox();
            this._chkImpression = new System.Windows.Forms.CheckBox();
            this._btnParcourirSauv = new System.Windows.Forms.Button();
            this._txtCheminSauv = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this._txtJournal = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._txtSauve = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._checkCrypto = new System.Windows.Forms.CheckBox();
            this._labelCertA005 = new System.Windows.Forms.TextBox();
            this._btnCertA005 = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this._labelCertE002 = new System.Windows.Forms.TextBox();
            this._labelCertX002 = new System.Windows.Forms.TextBox();
            this._btnCertE002 = new System.Windows.Forms.Button();
            this._btnCertX002 = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._btnGenererClef = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this._labelAide = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(103, 161);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(474, 2);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // _chkFichierTemoin
            // 
            this._chkFichierTemoin.AutoSize = true;
            this._chkFichierTemoin.Location = new System.Drawing.Point(8, 382);
            this._chkFichierTemoin.Name = "_chkFichierTemoin";
            this._chkFichierTemoin.Size = new System.Drawing.Size(387, 17);
            this._chkFichierTemoin.TabIndex = 10;
            this._chkFichierTemoin.Text = "Enregistrer un fichier témoin du transfert pour Sage Rapprochement bancaire";
            this._chkFichierTemoin.UseVisualStyleBackColor = true;
            this._chkFichierTemoin.Click += new System.EventHandler(this._chkFichierTemoin_Click);
            // 
            // _btnPreparametrage
            // 
            this._btnPreparametrage.Location = new System.Drawing.Point(8, 219);
            this._btnPreparametrage.Name = "_btnPreparametrage";
            this._btnPreparametrage.Size = new System.Drawing.Size(211, 23);
            this._btnPreparametrage.TabIndex = 9;
            this._btnPreparametrage.Text = "Mettre à jour l\'annuaire des banques";
            this._btnPreparametrage.UseVisualStyleBackColor = true;
            this._btnPreparametrage.Click += new System.EventHandler(this._btnPreparametrage_Click);
            // 
            // _btnAssistantTelbac
            // 
            this._btnAssistantTelbac.Location = new System.Drawing.Point(399, 219);
            this._btnAssistantTelbac.Name = "_btnAssistantTelbac";
            this._btnAssistantTelbac.Size = new System.Drawing.Size(178, 23);
            this._btnAssistantTelbac.TabIndex = 6;
            this._btnAssistantTelbac.Text = "Intégrer mes paramètres Telbac";
            this._btnAssistantTelbac.UseVisualStyleBackColor = true;
            this._btnAssistantTelbac.Click += new System.EventHandler(this._btnAssistantTelbac_Click);
            // 
            // _chkService
            // 
            this._chkService.AutoSize = true;
            this._chkService.Location = new System.Drawing.Point(8, 196);
            this._chkService.Name = "_chkService";
            this._chkService.Size = new System.Drawing.Size(507, 17);
            this._chkService.TabIndex = 5;
            this._chkService.Text = "Lancer l\'Assistant de création de services après intégration des certificats de la" +
                " banque (réponse HPB)";
            this._chkService.UseVisualStyleBackColor = true;
            this._chkService.CheckedChanged += new System.EventHandler(this._chkService_CheckedChanged);
            // 
            // _txtChemin
            // 
            this._txtChemin.Location = new System.Drawing.Point(109, 353);
            this._txtChemin.Name = "_txtChemin";
            this._txtChemin.Size = new System.Drawing.Size(436, 20);
            this._txtChemin.TabIndex = 3;
            this._txtChemin.TextChanged += new System.EventHandler(this._txtChemin_TextChanged);
            // 
            // _btnParcourir
            // 
            this._btnParcourir.AutoSize = true;
            this._btnParcourir.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btnParcourir.Location = new System.Drawing.Point(551, 351);
            this._btnParcourir.Name = "_btnParcourir";
            this._btnParcourir.Size = new System.Drawing.Size(26, 23);
            this._btnParcourir.TabIndex = 2;
            this._btnParcourir.Text = "...";
            this._btnParcourir.UseVisualStyleBackColor = true;
            this._btnParcourir.Click += new System.EventHandler(this._btnParcourir_Click);
            // 
            // _chkTrace
            // 
            this._chkTrace.AutoSize = true;
            this._chkTrace.Location = new System.Drawing.Point(8, 356);
            this._chkTrace.Name = "_chkTrace";
            this._chkTrace.Size = new System.Drawing.Size(95, 17);
            this._chkTrace.TabIndex = 1;
            this._chkTrace.Text = "Fichier traces :";
            this._chkTrace.UseVisualStyleBackColor = true;
            this._chkTrace.CheckedChanged += new System.EventHandler(this._chkTrace_CheckedChanged);
            // 
            // _chkImpression
            // 
            this._chkImpression.AutoSize = true;
            this._chkImpression.Location = new System.Drawing.Point(8, 173);
            this._chkImpression.Name = "_chkImpression";
            this._chkImpression.Size = new System.Drawing.Size(296, 17);
            this._chkImpression.TabIndex = 0;
            this._chkImpression.Text = "Imprimer un compte rendu récapitulatif après les transferts";
            this._chkImpression.UseVisualStyleBackColor = true;
            this._chkImpression.Click += new System.EventHandler(this._chkImpression_Click);
            // 
            // _btnParcourirSauv
            // 
            this._btnParcourirSauv.AutoSize = true;
            this._btnParcourirSauv.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btnParcourirSauv.Location = new System.Drawing.Point(551, 324);
            this._btnParcourirSauv.Name = "_btnParcourirSauv";
            this._btnParcourirSauv.Size = new System.Drawing.Size(26, 23);
            this._btnParcourirSauv.TabIndex = 7;
            this._btnParcourirSauv.Text = "...";
            this._btnParcourirSauv.UseVisualStyleBackColor = true;
            this._btnParcourirSauv.Click += new System.EventHandler(this._btnParcourirSauv_Click);
            // 
            // _txtCheminSauv
            // 
            this._txtCheminSauv.Location = new System.Drawing.Point(109, 326);
            this._txtCheminSauv.Name = "_txtCheminSauv";
            this._txtCheminSauv.Size = new System.Drawing.Size(436, 20);
            this._txtCheminSauv.TabIndex = 6;
            this._txtCheminSauv.TextChanged += new System.EventHandler(this._txtCheminSauv_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(149, 277);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(191, 13);
            this.label7.TabIndex = 5;
            this.label7.Text = "jours dans le dossier Journal/Historique";
            // 
            // _txtJournal
            // 
            this._txtJournal.Location = new System.Drawing.Point(109, 274);
            this._txtJournal.MaxLength = 3;
            this._txtJournal.Name = "_txtJournal";
            this._txtJournal.Size = new System.Drawing.Size(34, 20);
            this._txtJournal.TabIndex = 4;
            this._txtJournal.TextChanged += new System.EventHandler(this._txtJournal_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(149, 303);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(344, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "fichiers de transfert par service bancaire dans le dossier de Sauvegarde";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(5, 277);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "Conserver sur :";
            // 
            // _txtSauve
            // 
            this._txtSauve.Location = new System.Drawing.Point(109, 300);
            this._txtSauve.MaxLength = 3;
            this._txtSauve.Name = "_txtSauve";
            this._txtSauve.Size = new System.Drawing.Size(34, 20);
            this._txtSauve.TabIndex = 1;
            this._txtSauve.TextChanged += new System.EventHandler(this._txtSauve_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 303);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Conserver :";
            // 
            // groupBox3
            // 
            this.groupBox3.Location = new System.Drawing.Point(103, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(472, 2);
            this.groupBox3.TabIndex = 8;
            this.groupBox3.TabStop = false;
            // 
            // _checkCrypto
            // 
            this._checkCrypto.AutoSize = true;
            this._checkCrypto.Location = new System.Drawing.Point(267, 14);
            this._checkCrypto.Name = "_checkCrypto";
            this._checkCrypto.Size = new System.Drawing.Size(176, 17);
            this._checkCrypto.TabIndex = 37;
            this._checkCrypto.Text = "Utiliser la technologie CryptoAPI";
            this._checkCrypto.UseVisualStyleBackColor = true;
            this._checkCrypto.Visible = false;
            this._checkCrypto.CheckedChanged += new System.EventHandler(this._checkCrypto_CheckedChanged);
            // 
            // _labelCertA005
            // 
            this._labelCertA005.Location = new System.Drawing.Point(125, 69);
            this._labelCertA005.Name = "_labelCertA005";
            this._labelCertA005.ReadOnly = true;
            this._labelCertA005.Size = new System.Drawing.Size(420, 20);
            this._labelCertA005.TabIndex = 35;
            // 
            // _btnCertA005
            // 
            this._btnCertA005.Location = new System.Drawing.Point(551, 67);
            this._btnCertA005.Name = "_btnCertA005";
            this._btnCertA005.Size = new System.Drawing.Size(26, 23);
            this._btnCertA005.TabIndex = 29;
            this._btnCertA005.Text = "...";
            this._btnCertA005.UseVisualStyleBackColor = true;
            this._btnCertA005.Click += new System.EventHandler(this._btnCertA005_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 13);
            this.label2.TabIndex = 34;
            this.label2.Text = "Signature (A005) :";
            // 
            // _labelCertE002
            // 
            this._labelCertE002.Location = new System.Drawing.Point(125, 45);
            this._labelCertE002.Name = "_labelCertE002";
            this._labelCertE002.ReadOnly = true;
            this._labelCertE002.Size = new System.Drawing.Size(420, 20);
            this._labelCertE002.TabIndex = 33;
            // 
            // _labelCertX002
            // 
            this._labelCertX002.Location = new System.Drawing.Point(125, 22);
            this._labelCertX002.Name = "_labelCertX002";
            this._labelCertX002.ReadOnly = true;
            this._labelCertX002.Size = new System.Drawing.Size(420, 20);
            this._labelCertX002.TabIndex = 31;
            // 
            // _btnCertE002
            // 
            this._btnCertE002.Location = new System.Drawing.Point(551, 43);
            this._btnCertE002.Name = "_btnCertE002";
            this._btnCertE002.Size = new System.Drawing.Size(26, 23);
            this._btnCertE002.TabIndex = 28;
            this._btnCertE002.Text = "...";
            this._btnCertE002.UseVisualStyleBackColor = true;
            this._btnCertE002.Click += new System.EventHandler(this._btnCertE002_Click);
            // 
            // _btnCertX002
            // 
            this._btnCertX002.Location = new System.Drawing.Point(551, 20);
            this._btnCertX002.Name = "_btnCertX002";
            this._btnCertX002.Size = new System.Drawing.Size(26, 23);
            this._btnCertX002.TabIndex = 27;
            this._btnCertX002.Text = "...";
            this._btnCertX002.UseVisualStyleBackColor = true;
            this._btnCertX002.Click += new System.EventHandler(this._btnCertX002_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 13);
            this.label3.TabIndex = 32;
            this.label3.Text = "Chiffrement (E002) :";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 25);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(120, 13);
            this.label8.TabIndex = 30;
            this.label8.Text = "Authentification (X002) :";
            // 
            // _btnGenererClef
            // 
            this._btnGenererClef.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._btnGenererClef.Location = new System.Drawing.Point(388, 94);
            this._btnGenererClef.Name = "_btnGenererClef";
            this._btnGenererClef.Size = new System.Drawing.Size(189, 23);
            this._btnGenererClef.TabIndex = 8;
            this._btnGenererClef.Text = "Générer de nouveaux certificats (1)";
            this._btnGenererClef.UseVisualStyleBackColor = true;
            this._btnGenererClef.Click += new System.EventHandler(this._btnGenererClef_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(91, 13);
            this.label4.TabIndex = 38;
            this.label4.Text = "Certificat du client";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(0, 154);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(107, 13);
            this.label9.TabIndex = 39;
            this.label9.Text = "Options d\'exploitation";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(0, 252);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(158, 13);
            this.label10.TabIndex = 41;
            this.label10.Text = "Enregistrements et sauvegardes";
            // 
            // groupBox4
            // 
            this.groupBox4.Location = new System.Drawing.Point(157, 257);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(420, 2);
            this.groupBox4.TabIndex = 40;
            this.groupBox4.TabStop = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(5, 328);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(47, 13);
            this.label11.TabIndex = 42;
            this.label11.Text = "... sous :";
            // 
            // _labelAide
            // 
            this._labelAide.Location = new System.Drawing.Point(20, 120);
            this._labelAide.Name = "_labelAide";
            this._labelAide.Size = new System.Drawing.Size(543, 34);
            this._labelAide.TabIndex = 44;
            this._labelAide.Text = resources.GetString("_labelAide.Text");
            // 
            // BankTabOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._labelAide);
            this.Controls.Add(this.label11);
            this.Controls.Add(this._btnParcourirSauv);
            this.Controls.Add(this.label10);
            this.Controls.Add(this._txtCheminSauv);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label9);
            this.Controls.Add(this._txtJournal);
            this.Controls.Add(this._chkFichierTemoin);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this._btnPreparametrage);
            this.Controls.Add(this._txtSauve);
            this.Controls.Add(this._checkCrypto);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._btnAssistantTelbac);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this._chkService);
            this.Controls.Add(this._labelCertA005);
            this.Controls.Add(this._txtChemin);
            this.Controls.Add(this._btnParcourir);
            this.Controls.Add(this._btnCertA005);
            this.Controls.Add(this._chkTrace);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this._chkImpression);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label8);
            this.Controls.Add(this._labelCertE002);
            this.Controls.Add(this._btnGenererClef);
            this.Controls.Add(this._labelCertX002);
            this.Controls.Add(this.label3);
            this.Controls.Add(this._btnCertE002);
            this.Controls.Add(this._btnCertX002);
            this.Name = "BankTabOption";
            this.Size = new System.Drawing.Size(594, 399);
            this.Tag = "Transferts bancaires";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox _chkImpression;
        private System.Windows.Forms.CheckBox _chkTrace;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _txtSauve;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox _txtJournal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox _txtChemin;
        private System.Windows.Forms.Button _btnParcourir;
        private System.Windows.Forms.Button _btnParcourirSauv;
        private System.Windows.Forms.TextBox _txtCheminSauv;
        private System.Windows.Forms.CheckBox _chkService;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button _btnGenererClef;
        private System.Windows.Forms.TextBox _labelCertA005;
        private System.Windows.Forms.Button _btnCertA005;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox _labelCertE002;
        private System.Windows.Forms.TextBox _labelCertX002;
        private System.Windows.Forms.Button _btnCertE002;
        private System.Windows.Forms.Button _btnCertX002;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button _btnAssistantTelbac;
        private System.Windows.Forms.CheckBox _checkCrypto;
        private System.Windows.Forms.Button _btnPreparametrage;
        private System.Windows.Forms.CheckBox _chkFichierTemoin;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label _labelAide;

    }
}
