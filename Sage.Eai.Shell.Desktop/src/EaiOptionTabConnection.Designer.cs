namespace Eai.Shell.Desktop
{
    partial class EaiOptionTabConnection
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
			Janus.Windows.GridEX.GridEXLayout _gridModeTransfert_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EaiOptionTabConnection));
			this._labelID = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._labelOptions = new System.Windows.Forms.Label();
			this._labelLogin = new System.Windows.Forms.Label();
			this._btnModifIdent = new System.Windows.Forms.Button();
			this._gridModeTransfert = new Janus.Windows.GridEX.GridEX();
			this._textBoxIdentifier = new System.Windows.Forms.TextBox();
			this._buttonConnectionTest = new System.Windows.Forms.Button();
			this._btnDefinir = new System.Windows.Forms.Button();
			this._chkLoginDirect = new System.Windows.Forms.CheckBox();
			this._btnModPsw = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this._labelChemin = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this._eaiOptionsProxySettings = new Eai.Shell.Desktop.EaiOptionProxySettings();
			this._textBoxIdentifierDeclaratif = new System.Windows.Forms.TextBox();
			this._labelLoginDeclaratif = new System.Windows.Forms.Label();


			((System.ComponentModel.ISupportInitialize)(this._gridModeTransfert)).BeginInit();
			this.SuspendLayout();
			// 
			// _labelID
			// 
			this._labelID.AutoSize = true;
			this._labelID.Location = new System.Drawing.Point(0, 3);
			this._labelID.Name = "_labelID";
			this._labelID.Size = new System.Drawing.Size(160, 13);
			this._labelID.TabIndex = 0;
			this._labelID.Text = "Caractéristiques de la connexion";
			// 
			// groupBox1
			// 
			this.groupBox1.Location = new System.Drawing.Point(177, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(383, 8);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// _labelOptions
			// 
			this._labelOptions.AutoSize = true;
			this._labelOptions.Location = new System.Drawing.Point(20, 134);
			this._labelOptions.Name = "_labelOptions";
			this._labelOptions.Size = new System.Drawing.Size(286, 13);
			this._labelOptions.TabIndex = 6;
			this._labelOptions.Text = "Mode indirect de transfert de données (via un autre poste) :";
			// 
			// _labelLogin
			// 
			this._labelLogin.AutoSize = true;
			this._labelLogin.Location = new System.Drawing.Point(20, 27);
			this._labelLogin.Name = "_labelLogin";
			this._labelLogin.Size = new System.Drawing.Size(77, 13);
			this._labelLogin.TabIndex = 1;
			this._labelLogin.Text = "Compte client :";
			// 
			// _btnModifIdent
			// 
			this._btnModifIdent.Location = new System.Drawing.Point(282, 22);
			this._btnModifIdent.Name = "_btnModifIdent";
			this._btnModifIdent.Size = new System.Drawing.Size(80, 23);
			this._btnModifIdent.TabIndex = 4;
			this._btnModifIdent.Text = "&Modifier";
			this._btnModifIdent.UseVisualStyleBackColor = true;
			this._btnModifIdent.Click += new System.EventHandler(this._btnModifIdent_Click);
			// 
			// _gridModeTransfert
			// 
			this._gridModeTransfert.AllowCardSizing = false;
			this._gridModeTransfert.AllowColumnDrag = false;
			this._gridModeTransfert.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			this._gridModeTransfert.ColumnAutoResize = true;
			_gridModeTransfert_DesignTimeLayout.LayoutString = resources.GetString("_gridModeTransfert_DesignTimeLayout.LayoutString");
			this._gridModeTransfert.DesignTimeLayout = _gridModeTransfert_DesignTimeLayout;
			this._gridModeTransfert.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._gridModeTransfert.GroupByBoxVisible = false;
			this._gridModeTransfert.Location = new System.Drawing.Point(23, 150);
			this._gridModeTransfert.Name = "_gridModeTransfert";
			this._gridModeTransfert.Size = new System.Drawing.Size(537, 136);
			this._gridModeTransfert.TabIndex = 11;
			this._gridModeTransfert.CellUpdated += new Janus.Windows.GridEX.ColumnActionEventHandler(this._gridModeTransfert_CellUpdated);
			this._gridModeTransfert.UpdatingCell += new Janus.Windows.GridEX.UpdatingCellEventHandler(this._gridModeTransfert_UpdatingCell);
			this._gridModeTransfert.ColumnButtonClick += new Janus.Windows.GridEX.ColumnActionEventHandler(this._gridModeTransfert_ColumnButtonClick);
			// 
			// _textBoxIdentifier
			// 
			this._textBoxIdentifier.Location = new System.Drawing.Point(116, 24);
			this._textBoxIdentifier.Name = "_textBoxIdentifier";
			this._textBoxIdentifier.ReadOnly = true;
			this._textBoxIdentifier.Size = new System.Drawing.Size(150, 20);
			this._textBoxIdentifier.TabIndex = 3;
			// 
			// _buttonConnectionTest
			// 
			this._buttonConnectionTest.Location = new System.Drawing.Point(368, 22);
			this._buttonConnectionTest.Name = "_buttonConnectionTest";
			this._buttonConnectionTest.Size = new System.Drawing.Size(122, 23);
			this._buttonConnectionTest.TabIndex = 5;
			this._buttonConnectionTest.Text = "T&ester la connexion";
			this._buttonConnectionTest.UseVisualStyleBackColor = true;
			this._buttonConnectionTest.Click += new System.EventHandler(this._buttonConnectionTest_Click);
			// 
			// _btnDefinir
			// 
			this._btnDefinir.Location = new System.Drawing.Point(485, 289);
			this._btnDefinir.Name = "_btnDefinir";
			this._btnDefinir.Size = new System.Drawing.Size(75, 23);
			this._btnDefinir.TabIndex = 14;
			this._btnDefinir.Text = "Défini&r ...";
			this._btnDefinir.UseVisualStyleBackColor = true;
			this._btnDefinir.Click += new System.EventHandler(this._btnDefinir_Click);
			// 
			// _chkLoginDirect
			// 
			this._chkLoginDirect.AutoSize = true;
			this._chkLoginDirect.Location = new System.Drawing.Point(24, 76);
			this._chkLoginDirect.Name = "_chkLoginDirect";
			this._chkLoginDirect.Size = new System.Drawing.Size(242, 17);
			this._chkLoginDirect.TabIndex = 15;
			this._chkLoginDirect.Text = "Protéger le module bancaire par mot de passe";
			this._chkLoginDirect.UseVisualStyleBackColor = true;
			this._chkLoginDirect.CheckedChanged += new System.EventHandler(this._chkLoginDirect_CheckedChanged);
			this._chkLoginDirect.CheckStateChanged += new System.EventHandler(this._chkLoginDirect_CheckStateChanged);
			// 
			// _btnModPsw
			// 
			this._btnModPsw.Location = new System.Drawing.Point(283, 72);
			this._btnModPsw.Name = "_btnModPsw";
			this._btnModPsw.Size = new System.Drawing.Size(80, 23);
			this._btnModPsw.TabIndex = 16;
			this._btnModPsw.Text = "Modifier";
			this._btnModPsw.UseVisualStyleBackColor = true;
			this._btnModPsw.Click += new System.EventHandler(this._btnModPsw_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 102);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(182, 13);
			this.label1.TabIndex = 17;
			this.label1.Text = "Chemin d\'accès aux données (TSE) :";
			// 
			// _labelChemin
			// 
			this._labelChemin.Location = new System.Drawing.Point(208, 102);
			this._labelChemin.Name = "_labelChemin";
			this._labelChemin.Size = new System.Drawing.Size(271, 13);
			this._labelChemin.TabIndex = 18;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(485, 97);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(75, 23);
			this.button1.TabIndex = 19;
			this.button1.Text = "Redéfinir ...";
			this.button1.UseVisualStyleBackColor = true;
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// _eaiOptionsProxySettings
			// 
			this._eaiOptionsProxySettings.Location = new System.Drawing.Point(0, 309);
			this._eaiOptionsProxySettings.Name = "_eaiOptionsProxySettings";
			this._eaiOptionsProxySettings.Size = new System.Drawing.Size(566, 128);
			this._eaiOptionsProxySettings.TabIndex = 13;
			// 
			// _textBoxIdentifierDeclaratif
			// 
			this._textBoxIdentifierDeclaratif.Location = new System.Drawing.Point(116, 46);
			this._textBoxIdentifierDeclaratif.Name = "_textBoxIdentifierDeclaratif";
			this._textBoxIdentifierDeclaratif.Size = new System.Drawing.Size(150, 20);
			this._textBoxIdentifierDeclaratif.TabIndex = 21;
			this._textBoxIdentifierDeclaratif.Visible = false;
			this._textBoxIdentifierDeclaratif.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxIdentifierDeclaratifKeyPress);
			// 
			// _labelLoginDeclaratif
			// 
			this._labelLoginDeclaratif.AutoSize = true;
			this._labelLoginDeclaratif.Location = new System.Drawing.Point(20, 49);
			this._labelLoginDeclaratif.Name = "_labelLoginDeclaratif";
			this._labelLoginDeclaratif.Size = new System.Drawing.Size(95, 13);
			this._labelLoginDeclaratif.TabIndex = 20;
			this._labelLoginDeclaratif.Text = "Compte déclaratif :";
			this._labelLoginDeclaratif.Visible = false;


			// 
			// EaiOptionTabConnection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._textBoxIdentifierDeclaratif);
			this.Controls.Add(this._labelLoginDeclaratif);
			this.Controls.Add(this.button1);
			this.Controls.Add(this._labelChemin);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._btnModPsw);
			this.Controls.Add(this._chkLoginDirect);
			this.Controls.Add(this._btnDefinir);
			this.Controls.Add(this._eaiOptionsProxySettings);
			this.Controls.Add(this._buttonConnectionTest);
			this.Controls.Add(this._textBoxIdentifier);
			this.Controls.Add(this._gridModeTransfert);
			this.Controls.Add(this._btnModifIdent);
			this.Controls.Add(this._labelLogin);
			this.Controls.Add(this._labelOptions);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this._labelID);
			this.Name = "EaiOptionTabConnection";
			this.Size = new System.Drawing.Size(594, 440);
			this.Tag = "Connexion";
			this.Load += new System.EventHandler(this.EaiOptionTabConnection_Load);
			((System.ComponentModel.ISupportInitialize)(this._gridModeTransfert)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

        }

        #endregion

		/// <summary>
		/// Label de l'identifiant de connexion
		/// </summary>
		private System.Windows.Forms.Label _labelID;
		/// <summary>
		/// Groupbox
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Label pour les options de connexion
		/// </summary>
		private System.Windows.Forms.Label _labelOptions;
		/// <summary>
		/// Label à propos de l'identifiant de connexion
		/// </summary>
		private System.Windows.Forms.Label _labelLogin;
		/// <summary>
		/// Bouton pour la modification des données de connexion
		/// </summary>
		private System.Windows.Forms.Button _btnModifIdent;
		/// <summary>
		/// Zone des modes de transfert
		/// </summary>
		private Janus.Windows.GridEX.GridEX _gridModeTransfert;
		/// <summary>
		/// Zone de l'identifiant de connexion
		/// </summary>
		private System.Windows.Forms.TextBox _textBoxIdentifier;
		/// <summary>
		/// Bouton pour tester la connexion
		/// </summary>
		private System.Windows.Forms.Button _buttonConnectionTest;
        private Eai.Shell.Desktop.EaiOptionProxySettings _eaiOptionsProxySettings;
        private System.Windows.Forms.Button _btnDefinir;
        private System.Windows.Forms.CheckBox _chkLoginDirect;
        private System.Windows.Forms.Button _btnModPsw;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label _labelChemin;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox _textBoxIdentifierDeclaratif;
        private System.Windows.Forms.Label _labelLoginDeclaratif;
	}
}
