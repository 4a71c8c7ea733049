namespace Eai.Shell.Desktop
{
    public partial class EaiOptionProxySettings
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
            this._panel1 = new System.Windows.Forms.Panel();
            this._labelProxy = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._groupBox3 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this._panelConnectionParameters = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this._txtProxyLogin = new System.Windows.Forms.TextBox();
            this._txtProxyPWD = new System.Windows.Forms.TextBox();
            this._panelProxyHost = new System.Windows.Forms.Panel();
            this._labelAddress = new System.Windows.Forms.Label();
            this._txtProxyURL = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this._textBoxPort = new System.Windows.Forms.TextBox();
            this._radioButtonDirectConnection = new System.Windows.Forms.RadioButton();
            this._radioButtonUseSpecificProxy = new System.Windows.Forms.RadioButton();
            this._radioButtonUseDefaultProxy = new System.Windows.Forms.RadioButton();
            this._panel1.SuspendLayout();
            this._panelConnectionParameters.SuspendLayout();
            this._panelProxyHost.SuspendLayout();
            this.SuspendLayout();
            // 
            // _panel1
            // 
            this._panel1.Controls.Add(this._labelProxy);
            this._panel1.Controls.Add(this.groupBox2);
            this._panel1.Controls.Add(this._groupBox3);
            this._panel1.Controls.Add(this.label2);
            this._panel1.Controls.Add(this._panelConnectionParameters);
            this._panel1.Controls.Add(this._panelProxyHost);
            this._panel1.Controls.Add(this._radioButtonDirectConnection);
            this._panel1.Controls.Add(this._radioButtonUseSpecificProxy);
            this._panel1.Controls.Add(this._radioButtonUseDefaultProxy);
            this._panel1.Location = new System.Drawing.Point(1, 1);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(559, 140);
            this._panel1.TabIndex = 37;
            // 
            // _labelProxy
            // 
            this._labelProxy.Location = new System.Drawing.Point(3, 0);
            this._labelProxy.Name = "_labelProxy";
            this._labelProxy.Size = new System.Drawing.Size(110, 13);
            this._labelProxy.TabIndex = 13;
            this._labelProxy.Text = "Paramètres du proxy";
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(115, 2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(150, 8);
            this.groupBox2.TabIndex = 14;
            this.groupBox2.TabStop = false;
            // 
            // _groupBox3
            // 
            this._groupBox3.Location = new System.Drawing.Point(454, 1);
            this._groupBox3.Name = "_groupBox3";
            this._groupBox3.Size = new System.Drawing.Size(100, 8);
            this._groupBox3.TabIndex = 20;
            this._groupBox3.TabStop = false;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(270, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(184, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Paramètres de la connexion internet";
            // 
            // _panelConnectionParameters
            // 
            this._panelConnectionParameters.Controls.Add(this.label6);
            this._panelConnectionParameters.Controls.Add(this.label7);
            this._panelConnectionParameters.Controls.Add(this._txtProxyLogin);
            this._panelConnectionParameters.Controls.Add(this._txtProxyPWD);
            this._panelConnectionParameters.Location = new System.Drawing.Point(292, 16);
            this._panelConnectionParameters.Name = "_panelConnectionParameters";
            this._panelConnectionParameters.Size = new System.Drawing.Size(268, 82);
            this._panelConnectionParameters.TabIndex = 34;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(59, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "&Identifiant :";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 29);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(77, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "M&ot de passe :";
            // 
            // _txtProxyLogin
            // 
            this._txtProxyLogin.Location = new System.Drawing.Point(88, 1);
            this._txtProxyLogin.Name = "_txtProxyLogin";
            this._txtProxyLogin.Size = new System.Drawing.Size(177, 20);
            this._txtProxyLogin.TabIndex = 1;
            this._txtProxyLogin.TextChanged += new System.EventHandler(this._txt_TextChanged);
            // 
            // _txtProxyPWD
            // 
            this._txtProxyPWD.Location = new System.Drawing.Point(88, 26);
            this._txtProxyPWD.Name = "_txtProxyPWD";
            this._txtProxyPWD.PasswordChar = '*';
            this._txtProxyPWD.Size = new System.Drawing.Size(177, 20);
            this._txtProxyPWD.TabIndex = 3;
            this._txtProxyPWD.UseSystemPasswordChar = true;
            this._txtProxyPWD.TextChanged += new System.EventHandler(this._txt_TextChanged);
            // 
            // _panelProxyHost
            // 
            this._panelProxyHost.Controls.Add(this._labelAddress);
            this._panelProxyHost.Controls.Add(this._txtProxyURL);
            this._panelProxyHost.Controls.Add(this.label1);
            this._panelProxyHost.Controls.Add(this._textBoxPort);
            this._panelProxyHost.Location = new System.Drawing.Point(27, 79);
            this._panelProxyHost.Name = "_panelProxyHost";
            this._panelProxyHost.Size = new System.Drawing.Size(238, 58);
            this._panelProxyHost.TabIndex = 18;
            // 
            // _labelAddress
            // 
            this._labelAddress.AutoSize = true;
            this._labelAddress.Location = new System.Drawing.Point(4, 6);
            this._labelAddress.Name = "_labelAddress";
            this._labelAddress.Size = new System.Drawing.Size(51, 13);
            this._labelAddress.TabIndex = 0;
            this._labelAddress.Text = "&Adresse :";
            // 
            // _txtProxyURL
            // 
            this._txtProxyURL.Location = new System.Drawing.Point(55, 3);
            this._txtProxyURL.MaxLength = 128;
            this._txtProxyURL.Name = "_txtProxyURL";
            this._txtProxyURL.Size = new System.Drawing.Size(177, 20);
            this._txtProxyURL.TabIndex = 1;
            this._txtProxyURL.TextChanged += new System.EventHandler(this._txt_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(4, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "&Port :";
            // 
            // _textBoxPort
            // 
            this._textBoxPort.Location = new System.Drawing.Point(55, 28);
            this._textBoxPort.MaxLength = 6;
            this._textBoxPort.Name = "_textBoxPort";
            this._textBoxPort.Size = new System.Drawing.Size(64, 20);
            this._textBoxPort.TabIndex = 3;
            this._textBoxPort.TextChanged += new System.EventHandler(this._txt_TextChanged);
            // 
            // _radioButtonDirectConnection
            // 
            this._radioButtonDirectConnection.AutoSize = true;
            this._radioButtonDirectConnection.Checked = true;
            this._radioButtonDirectConnection.Location = new System.Drawing.Point(30, 16);
            this._radioButtonDirectConnection.Name = "_radioButtonDirectConnection";
            this._radioButtonDirectConnection.Size = new System.Drawing.Size(182, 17);
            this._radioButtonDirectConnection.TabIndex = 15;
            this._radioButtonDirectConnection.TabStop = true;
            this._radioButtonDirectConnection.Text = "Utiliser une connexion &sans proxy";
            this._radioButtonDirectConnection.UseVisualStyleBackColor = true;
            this._radioButtonDirectConnection.CheckedChanged += new System.EventHandler(this.radioButtonDirectConnection_CheckedChanged);
            // 
            // _radioButtonUseSpecificProxy
            // 
            this._radioButtonUseSpecificProxy.AutoSize = true;
            this._radioButtonUseSpecificProxy.Location = new System.Drawing.Point(30, 57);
            this._radioButtonUseSpecificProxy.Name = "_radioButtonUseSpecificProxy";
            this._radioButtonUseSpecificProxy.Size = new System.Drawing.Size(226, 17);
            this._radioButtonUseSpecificProxy.TabIndex = 17;
            this._radioButtonUseSpecificProxy.Text = "Utiliser la configuration de proxy s&uivante : ";
            this._radioButtonUseSpecificProxy.UseVisualStyleBackColor = true;
            this._radioButtonUseSpecificProxy.CheckedChanged += new System.EventHandler(this._radioButtonUseSpecificProxy_CheckedChanged);
            // 
            // _radioButtonUseDefaultProxy
            // 
            this._radioButtonUseDefaultProxy.AutoSize = true;
            this._radioButtonUseDefaultProxy.Location = new System.Drawing.Point(30, 36);
            this._radioButtonUseDefaultProxy.Name = "_radioButtonUseDefaultProxy";
            this._radioButtonUseDefaultProxy.Size = new System.Drawing.Size(225, 17);
            this._radioButtonUseDefaultProxy.TabIndex = 16;
            this._radioButtonUseDefaultProxy.Text = "Utiliser la configuration de proxy par &défaut";
            this._radioButtonUseDefaultProxy.UseVisualStyleBackColor = true;
            this._radioButtonUseDefaultProxy.CheckedChanged += new System.EventHandler(this.radioButtonDefaultProxy_CheckedChanged);
            // 
            // EaiOptionProxySettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._panel1);
            this.Name = "EaiOptionProxySettings";
            this.Size = new System.Drawing.Size(566, 146);
            this._panel1.ResumeLayout(false);
            this._panel1.PerformLayout();
            this._panelConnectionParameters.ResumeLayout(false);
            this._panelConnectionParameters.PerformLayout();
            this._panelProxyHost.ResumeLayout(false);
            this._panelProxyHost.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel _panel1;
        private System.Windows.Forms.Label _labelProxy;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox _groupBox3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel _panelConnectionParameters;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox _txtProxyLogin;
        private System.Windows.Forms.TextBox _txtProxyPWD;
        private System.Windows.Forms.Panel _panelProxyHost;
        private System.Windows.Forms.Label _labelAddress;
        private System.Windows.Forms.TextBox _txtProxyURL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox _textBoxPort;
        private System.Windows.Forms.RadioButton _radioButtonDirectConnection;
        private System.Windows.Forms.RadioButton _radioButtonUseSpecificProxy;
        private System.Windows.Forms.RadioButton _radioButtonUseDefaultProxy;
    }
}
