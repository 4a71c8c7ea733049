namespace Eai.Services.BankEbics.Desktop
{
	partial class BkEBankListeSignataires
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
			this._listView = new System.Windows.Forms.ListView();
			this.colState = new System.Windows.Forms.ColumnHeader();
			this.colUserId = new System.Windows.Forms.ColumnHeader();
			this.colUser = new System.Windows.Forms.ColumnHeader();
			this.colSerialNumber = new System.Windows.Forms.ColumnHeader();
			this._btnAjouter = new System.Windows.Forms.Button();
			this._btnModifier = new System.Windows.Forms.Button();
			this._btnSupprimer = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _listView
			// 
			this._listView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colState,
            this.colUserId,
            this.colUser,
            this.colSerialNumber});
			this._listView.FullRowSelect = true;
			this._listView.Location = new System.Drawing.Point(3, 33);
			this._listView.Name = "_listView";
			this._listView.Size = new System.Drawing.Size(511, 275);
			this._listView.TabIndex = 0;
			this._listView.UseCompatibleStateImageBehavior = false;
			this._listView.View = System.Windows.Forms.View.Details;
			// 
			// colState
			// 
			this.colState.Text = "Etat";
			// 
			// colUserId
			// 
			this.colUserId.Text = "UserID";
			this.colUserId.Width = 109;
			// 
			// colUser
			// 
			this.colUser.Text = "Utilisateur";
			this.colUser.Width = 210;
			// 
			// colSerialNumber
			// 
			this.colSerialNumber.Text = "Numéro de série";
			this.colSerialNumber.Width = 186;
			// 
			// _btnAjouter
			// 
			this._btnAjouter.Location = new System.Drawing.Point(520, 62);
			this._btnAjouter.Name = "_btnAjouter";
			this._btnAjouter.Size = new System.Drawing.Size(75, 23);
			this._btnAjouter.TabIndex = 1;
			this._btnAjouter.Text = "Ajouter";
			this._btnAjouter.UseVisualStyleBackColor = true;
			this._btnAjouter.Click += new System.EventHandler(this._btnAjouter_Click);
			// 
			// _btnModifier
			// 
			this._btnModifier.Location = new System.Drawing.Point(520, 91);
			this._btnModifier.Name = "_btnModifier";
			this._btnModifier.Size = new System.Drawing.Size(75, 23);
			this._btnModifier.TabIndex = 2;
			this._btnModifier.Text = "Modifier";
			this._btnModifier.UseVisualStyleBackColor = true;
			this._btnModifier.Click += new System.EventHandler(this._btnModifier_Click);
			// 
			// _btnSupprimer
			// 
			this._btnSupprimer.Location = new System.Drawing.Point(520, 120);
			this._btnSupprimer.Name = "_btnSupprimer";
			this._btnSupprimer.Size = new System.Drawing.Size(75, 23);
			this._btnSupprimer.TabIndex = 3;
			this._btnSupprimer.Text = "Supprimer";
			this._btnSupprimer.UseVisualStyleBackColor = true;
			this._btnSupprimer.Click += new System.EventHandler(this._btnSupprimer_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(3, 17);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(143, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Liste des signataires possible";
			// 
			// BkEBankListeSignataires
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label1);
			this.Controls.Add(this._btnSupprimer);
			this.Controls.Add(this._btnModifier);
			this.Controls.Add(this._btnAjouter);
			this.Controls.Add(this._listView);
			this.Name = "BkEBankListeSignataires";
			this.Size = new System.Drawing.Size(616, 311);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ListView _listView;
		private System.Windows.Forms.ColumnHeader colUserId;
		private System.Windows.Forms.ColumnHeader colUser;
		private System.Windows.Forms.ColumnHeader colSerialNumber;
		private System.Windows.Forms.Button _btnAjouter;
		private System.Windows.Forms.Button _btnModifier;
		private System.Windows.Forms.Button _btnSupprimer;
		private System.Windows.Forms.ColumnHeader colState;
		private System.Windows.Forms.Label label1;
	}
}
