namespace Eai.Shell.Desktop
{
    public partial class EaiOptionProxySettingsDialog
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

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnAnnuler = new System.Windows.Forms.Button();
            this._btnOK = new System.Windows.Forms.Button();
            this._eaiOptionProxySettings = new EaiOptionProxySettings();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.SuspendLayout();
            // 
            // _btnAnnuler
            // 
            this._btnAnnuler.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnAnnuler.Location = new System.Drawing.Point(490, 155);
            this._btnAnnuler.Name = "_btnAnnuler";
            this._btnAnnuler.Size = new System.Drawing.Size(75, 23);
            this._btnAnnuler.TabIndex = 3;
            this._btnAnnuler.Text = "Annuler";
            this._btnAnnuler.UseVisualStyleBackColor = true;
            this._btnAnnuler.Click += new System.EventHandler(this._btnAnnuler_Click);
            // 
            // _btnOK
            // 
            this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._btnOK.Location = new System.Drawing.Point(407, 155);
            this._btnOK.Name = "_btnOK";
            this._btnOK.Size = new System.Drawing.Size(75, 23);
            this._btnOK.TabIndex = 2;
            this._btnOK.Text = "OK";
            this._btnOK.UseVisualStyleBackColor = true;
            this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // _eaiOptionProxySettings
            // 
            this._eaiOptionProxySettings.Location = new System.Drawing.Point(3, 3);
            this._eaiOptionProxySettings.Name = "_eaiOptionProxySettings";
            this._eaiOptionProxySettings.Size = new System.Drawing.Size(566, 146);
            this._eaiOptionProxySettings.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Location = new System.Drawing.Point(0, 139);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(569, 8);
            this.groupBox2.TabIndex = 15;
            this.groupBox2.TabStop = false;
            // 
            // EaiOptionProxySettingsDialog
            // 
            this.AcceptButton = this._btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnAnnuler;
            this.ClientSize = new System.Drawing.Size(573, 188);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._btnAnnuler);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._eaiOptionProxySettings);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EaiOptionProxySettingsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Paramètres réseau";
            this.ResumeLayout(false);

        }

        #endregion
        private EaiOptionProxySettings _eaiOptionProxySettings;
        private System.Windows.Forms.Button _btnAnnuler;
        private System.Windows.Forms.Button _btnOK;
        private System.Windows.Forms.GroupBox groupBox2;
    }
}
