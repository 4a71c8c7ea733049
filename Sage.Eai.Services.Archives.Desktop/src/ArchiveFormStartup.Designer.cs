namespace Eai.Services.Archives.Desktop
{
    partial class ArchiveFormStartup
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._groupBoxHeader = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this._linkGraver = new System.Windows.Forms.LinkLabel();
            this._linkEnregistrer = new System.Windows.Forms.LinkLabel();
            this._linkDifferer = new System.Windows.Forms.LinkLabel();
            this._linkTransferer = new System.Windows.Forms.LinkLabel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this._label3 = new System.Windows.Forms.Label();
            this._label4 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.button1 = new System.Windows.Forms.Button();
            this._btnGraver = new System.Windows.Forms.Button();
            this._btnEnregistrer = new System.Windows.Forms.Button();
            this._btnDifferer = new System.Windows.Forms.Button();
            this._btnTransferer = new System.Windows.Forms.Button();
            this._groupBoxHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // _groupBoxHeader
            // 
            this._groupBoxHeader.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._groupBoxHeader.BackColor = System.Drawing.SystemColors.Window;
            this._groupBoxHeader.Controls.Add(this.label6);
            this._groupBoxHeader.Controls.Add(this.label5);
            this._groupBoxHeader.Location = new System.Drawing.Point(1, -2);
            this._groupBoxHeader.Name = "_groupBoxHeader";
            this._groupBoxHeader.Size = new System.Drawing.Size(471, 55);
            this._groupBoxHeader.TabIndex = 0;
            this._groupBoxHeader.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(28, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(234, 13);
            this.label6.TabIndex = 1;
            this.label6.Text = "Choisissez l\'action à mener sur l\'archive générée";
            // 
            // label5
            // 
            this.label5.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(17, 15);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(115, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "Sage directArchivage";
            // 
            // _linkGraver
            // 
            this._linkGraver.Location = new System.Drawing.Point(67, 78);
            this._linkGraver.Name = "_linkGraver";
            this._linkGraver.Size = new System.Drawing.Size(375, 15);
            this._linkGraver.TabIndex = 1;
            this._linkGraver.TabStop = true;
            this._linkGraver.Text = "Graver                                                                                " +
                "                     ";
            this._linkGraver.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._linkGraver_LinkClicked);
            // 
            // _linkEnregistrer
            // 
            this._linkEnregistrer.AutoSize = true;
            this._linkEnregistrer.Location = new System.Drawing.Point(66, 144);
            this._linkEnregistrer.Name = "_linkEnregistrer";
            this._linkEnregistrer.Size = new System.Drawing.Size(389, 13);
            this._linkEnregistrer.TabIndex = 2;
            this._linkEnregistrer.TabStop = true;
            this._linkEnregistrer.Text = "Enregistrer sur un média de stockage                                                " +
                "                     ";
            this._linkEnregistrer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._linkEnregistrer_LinkClicked);
            // 
            // _linkDifferer
            // 
            this._linkDifferer.AutoSize = true;
            this._linkDifferer.Location = new System.Drawing.Point(67, 216);
            this._linkDifferer.Name = "_linkDifferer";
            this._linkDifferer.Size = new System.Drawing.Size(389, 13);
            this._linkDifferer.TabIndex = 3;
            this._linkDifferer.TabStop = true;
            this._linkDifferer.Text = "Différer l\'opération                                                                     " +
                "               ";
            this._linkDifferer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._linkDifferer_LinkClicked);
            // 
            // _linkTransferer
            // 
            this._linkTransferer.AutoSize = true;
            this._linkTransferer.Location = new System.Drawing.Point(67, 285);
            this._linkTransferer.Name = "_linkTransferer";
            this._linkTransferer.Size = new System.Drawing.Size(389, 13);
            this._linkTransferer.TabIndex = 4;
            this._linkTransferer.TabStop = true;
            this._linkTransferer.Text = "Transférer sur un autre poste                                                        " +
                "             ";
            this._linkTransferer.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._linkTransferer_LinkClicked);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(67, 94);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(165, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Graver vos données sur disque(s)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(67, 160);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(252, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Enregistrer l\'archive sur une autre unité de stockage";
            // 
            // _label3
            // 
            this._label3.AutoSize = true;
            this._label3.Location = new System.Drawing.Point(67, 233);
            this._label3.Name = "_label3";
            this._label3.Size = new System.Drawing.Size(258, 13);
            this._label3.TabIndex = 7;
            this._label3.Text = "Enregistrer l\'information mais ne rien faire tout de suite";
            // 
            // _label4
            // 
            this._label4.AutoSize = true;
            this._label4.Location = new System.Drawing.Point(67, 302);
            this._label4.Name = "_label4";
            this._label4.Size = new System.Drawing.Size(390, 13);
            this._label4.TabIndex = 8;
            this._label4.Text = "Enregistrer l\'information pour lancer la gravure sur un autre poste équipé d\'inter" +
                "net";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Location = new System.Drawing.Point(1, 344);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(471, 8);
            this.groupBox2.TabIndex = 9;
            this.groupBox2.TabStop = false;
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button1.Location = new System.Drawing.Point(376, 358);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 23);
            this.button1.TabIndex = 10;
            this.button1.Text = "Fermer";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // _btnGraver
            // 
            this._btnGraver.AutoEllipsis = true;
            this._btnGraver.FlatAppearance.BorderSize = 0;
            this._btnGraver.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnGraver.Image = global::Eai.Services.Archives.Desktop.Properties.Resources.graver;
            this._btnGraver.Location = new System.Drawing.Point(15, 70);
            this._btnGraver.Name = "_btnGraver";
            this._btnGraver.Size = new System.Drawing.Size(45, 45);
            this._btnGraver.TabIndex = 15;
            this._btnGraver.UseVisualStyleBackColor = true;
            this._btnGraver.Click += new System.EventHandler(this._linkGraver_LinkClicked);
            // 
            // _btnEnregistrer
            // 
            this._btnEnregistrer.FlatAppearance.BorderSize = 0;
            this._btnEnregistrer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnEnregistrer.Image = global::Eai.Services.Archives.Desktop.Properties.Resources.enregistrer;
            this._btnEnregistrer.Location = new System.Drawing.Point(16, 137);
            this._btnEnregistrer.Name = "_btnEnregistrer";
            this._btnEnregistrer.Size = new System.Drawing.Size(45, 45);
            this._btnEnregistrer.TabIndex = 16;
            this._btnEnregistrer.UseVisualStyleBackColor = true;
            this._btnEnregistrer.Click += new System.EventHandler(this._linkEnregistrer_LinkClicked);
            // 
            // _btnDifferer
            // 
            this._btnDifferer.FlatAppearance.BorderSize = 0;
            this._btnDifferer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnDifferer.Image = global::Eai.Services.Archives.Desktop.Properties.Resources.differer;
            this._btnDifferer.Location = new System.Drawing.Point(16, 207);
            this._btnDifferer.Name = "_btnDifferer";
            this._btnDifferer.Size = new System.Drawing.Size(45, 45);
            this._btnDifferer.TabIndex = 17;
            this._btnDifferer.UseVisualStyleBackColor = true;
            this._btnDifferer.Click += new System.EventHandler(this._linkDifferer_LinkClicked);
            // 
            // _btnTransferer
            // 
            this._btnTransferer.FlatAppearance.BorderSize = 0;
            this._btnTransferer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._btnTransferer.Image = global::Eai.Services.Archives.Desktop.Properties.Resources.transferer;
            this._btnTransferer.Location = new System.Drawing.Point(16, 277);
            this._btnTransferer.Name = "_btnTransferer";
            this._btnTransferer.Size = new System.Drawing.Size(45, 45);
            this._btnTransferer.TabIndex = 18;
            this._btnTransferer.UseVisualStyleBackColor = true;
            this._btnTransferer.Click += new System.EventHandler(this._linkTransferer_LinkClicked);
            // 
            // ArchiveFormStartup
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.Dialog;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 391);
            this.Controls.Add(this._btnTransferer);
            this.Controls.Add(this._btnDifferer);
            this.Controls.Add(this._btnEnregistrer);
            this.Controls.Add(this._btnGraver);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._label4);
            this.Controls.Add(this._label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._linkTransferer);
            this.Controls.Add(this._linkDifferer);
            this.Controls.Add(this._linkEnregistrer);
            this.Controls.Add(this._linkGraver);
            this.Controls.Add(this._groupBoxHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ArchiveFormStartup";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "A";
            this._groupBoxHeader.ResumeLayout(false);
            this._groupBoxHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox _groupBoxHeader;
        private System.Windows.Forms.LinkLabel _linkGraver;
        private System.Windows.Forms.LinkLabel _linkEnregistrer;
        private System.Windows.Forms.LinkLabel _linkDifferer;
        private System.Windows.Forms.LinkLabel _linkTransferer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label _label3;
        private System.Windows.Forms.Label _label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button _btnGraver;
        private System.Windows.Forms.Button _btnEnregistrer;
        private System.Windows.Forms.Button _btnDifferer;
        private System.Windows.Forms.Button _btnTransferer;
    }
}
