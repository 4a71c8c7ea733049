namespace Eai.Services.BankEbics.Desktop.Wizard.GetDataTelbac {
	partial class BkEWizardGetDataTelbacBegin {
		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this._labelInfo3 = new System.Windows.Forms.Label();
            this._labelInfo2 = new System.Windows.Forms.Label();
            this._labelInfo1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(0, 0);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(168, 388);
            this._pictureBox.TabIndex = 33;
            this._pictureBox.TabStop = false;
            // 
            // _labelInfo3
            // 
            this._labelInfo3.Location = new System.Drawing.Point(182, 150);
            this._labelInfo3.Name = "_labelInfo3";
            this._labelInfo3.Size = new System.Drawing.Size(330, 44);
            this._labelInfo3.TabIndex = 32;
            // 
            // _labelInfo2
            // 
            this._labelInfo2.Location = new System.Drawing.Point(182, 87);
            this._labelInfo2.Name = "_labelInfo2";
            this._labelInfo2.Size = new System.Drawing.Size(319, 52);
            this._labelInfo2.TabIndex = 31;
            // 
            // _labelInfo1
            // 
            this._labelInfo1.Location = new System.Drawing.Point(186, 30);
            this._labelInfo1.Name = "_labelInfo1";
            this._labelInfo1.Size = new System.Drawing.Size(311, 44);
            this._labelInfo1.TabIndex = 29;
            this._labelInfo1.Text = "Cet assistant va vous permettre d\'extraire automatiquement les principaux paramèt" +
                "res de Telbac (banques, services, sessions) dans ce logiciel.";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(186, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 28);
            this.label1.TabIndex = 34;
            this.label1.Text = "Assistant de configuration";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(186, 346);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(213, 13);
            this.label2.TabIndex = 35;
            this.label2.Text = "Cliquer sur le bouton Suivant pour continuer";
            // 
            // BkEWizardGetDataTelbacBegin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this._labelInfo3);
            this.Controls.Add(this._labelInfo2);
            this.Controls.Add(this._labelInfo1);
            this.Name = "BkEWizardGetDataTelbacBegin";
            this.Size = new System.Drawing.Size(553, 388);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		private System.Windows.Forms.PictureBox _pictureBox;
		private System.Windows.Forms.Label _labelInfo3;
		private System.Windows.Forms.Label _labelInfo2;
		private System.Windows.Forms.Label _labelInfo1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;

		#endregion

		#endregion
	}
}
