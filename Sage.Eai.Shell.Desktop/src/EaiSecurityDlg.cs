/*
 * Lets the user set or change an application password and closes with OK only when the entries are
 * consistent. The constructor receives the current password, and null means none is set yet: the
 * old-password row is then hidden and the other two rows move up. The OK handler sets DialogResult
 * to None first so that any error keeps the dialog open, and it reports problems through UbiAlert.
 * A third click that still fails closes the dialog with Cancel. SageDirectPwd exposes the
 * confirmation field once the dialog returns.
 */
using System;
using System.Windows.Forms;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
	public class EaiSecurityDlg : Form
	{
		/// <summary>
		/// Null selects first-time mode throughout, both in the constructor and in the OK handler.
		/// </summary>
		private readonly string _currentApplicationPassword;

		/// <summary>
		/// Incremented on every OK click, but only failing clicks leave the dialog open, so it
		/// effectively counts failed tries.
		/// </summary>
		private int _countTry;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button _btnOk;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Label _labNewPassWord;
		private System.Windows.Forms.Label _labConfNew;
		private System.Windows.Forms.MaskedTextBox _txtNewPassWord;
		private System.Windows.Forms.MaskedTextBox _txtConfirmNew;
		private System.Windows.Forms.MaskedTextBox _txtOldPassWord;
		private System.Windows.Forms.Label _labOldPassWord;

		public EaiSecurityDlg(string currentApplicationPassword)
		{
			InitializeComponent();
		
			_currentApplicationPassword = currentApplicationPassword;

			_countTry = 0;

			// Si pas encore de mot de passe
			if( _currentApplicationPassword == null )
			{
				_labOldPassWord.Visible = false;
				// Each row copies the Y of the row above before that row moves. The confirm row
				// goes to 44 and the new row to 18, and doing this in the other order would read
				// already-moved positions.
				_labConfNew.Top = _labNewPassWord.Location.Y;
				_labNewPassWord.Top = _labOldPassWord.Location.Y;
				_txtOldPassWord.Visible = false;

				_txtConfirmNew.Top = _txtNewPassWord.Location.Y;
				_txtNewPassWord.Top = _txtOldPassWord.Location.Y;
			}
		}
		
		public string SageDirectPwd
		{
			// Reads the confirmation field, which matches the new-password field whenever OK was
			// accepted.
			get{return Ubiquis.Kernel.Core.UbiString.NullIfEmpty(_txtConfirmNew.Text);}
		}

		/// <summary>
		/// string.Equals is an exact ordinal, case-sensitive comparison. It is only called when a
		/// current password exists.
		/// </summary>
		private bool _isOldPwdCorrect()
		{
			// Verification de mot de passe a double sens; on compare le contenu le mot de passe == a l'ancien mot de passe  
			if(_txtOldPassWord.Text.Equals(_currentApplicationPassword))
				return true;
			else
				return false;
		}

		/// <summary>
		/// Also ordinal, so entries that differ only in case count as mismatched.
		/// </summary>
		private bool _isConfirmeCorrect()
		{
			// verification de la similitude des 2 mots de passes saisies
			if(_txtConfirmNew.Text.Equals(_txtNewPassWord.Text))
				return true;
			else
				return false;
		}

        /// <summary>
        /// The OK button has no DialogResult of its own, so the form closes only when this handler
        /// sets a value other than None.
        /// </summary>
        private void _btnOk_Click(object sender, EventArgs e)
        {
            // Cas pas encore de mot de passe
            if( _currentApplicationPassword == null )
            {
                DialogResult = DialogResult.None;
                // In first-time mode an empty password is refused.
                if( string.IsNullOrEmpty(_txtNewPassWord.Text) )
                    UbiAlert.Error(EaiShellDesktopBaseStrings.ErrorPwdSageDirectEmpty);
                else if (_isConfirmeCorrect())
                {
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    UbiAlert.Error(EaiShellDesktopBaseStrings.ErrorPwdSageDirectConf);
                }
            }
            else
            {
                DialogResult = DialogResult.None;

                // Mot de passe actuel correct
                if (_isOldPwdCorrect())
                {
                    // Verification du nouveau mot de passe
                    if (_isConfirmeCorrect())
                    {
                        // Traitement de la nouvelle saisie du mot de passe
                        string msgInformation = EaiShellDesktopBaseStrings.PwdSageDirectChangeOk;
                        // When changing a password, an empty new entry matching an empty
                        // confirmation is accepted, with a warning instead of the usual
                        // confirmation.
                        if( string.IsNullOrEmpty(_txtNewPassWord.Text) )
                            msgInformation = "Attention, le mot de passe ne sera plus demandé au lancement de l'application";
                        // Valid et quitter
                        UbiAlert.Information(msgInformation);
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        UbiAlert.Error(EaiShellDesktopBaseStrings.ErrorPwdSageDirectConf);
                    }
                }
                else
                {
                    UbiAlert.Error(EaiShellDesktopBaseStrings.ErrorPwdSageDirectValid);
                }
            }

            // gestion de nombre d'utilisation
            _countTry += 1;
            // The count lives in this dialog instance, so a new dialog starts again at zero.
            if (DialogResult == DialogResult.None && _countTry == 3)
            {
                UbiAlert.Error(EaiShellDesktopBaseStrings.ErrorPwdSageDirectTryOut);
                DialogResult = DialogResult.Cancel;
            }
        }
		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent creates no container here, so components stays null and only the
			// base disposal does work.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			this._btnOk = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this._labNewPassWord = new System.Windows.Forms.Label();
			this._labConfNew = new System.Windows.Forms.Label();
			this._txtNewPassWord = new System.Windows.Forms.MaskedTextBox();
			this._txtConfirmNew = new System.Windows.Forms.MaskedTextBox();
			this._txtOldPassWord = new System.Windows.Forms.MaskedTextBox();
			this._labOldPassWord = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _btnOk
			// 
			this._btnOk.Location = new System.Drawing.Point(167, 101);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Size = new System.Drawing.Size(75, 23);
			this._btnOk.TabIndex = 3;
			this._btnOk.Text = "OK";
			this._btnOk.UseVisualStyleBackColor = true;
			this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
			// 
			// button2
			// 
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(248, 101);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(75, 23);
			this.button2.TabIndex = 4;
			this.button2.Text = "Annuler";
			this.button2.UseVisualStyleBackColor = true;
			// 
			// _labNewPassWord
			// 
			this._labNewPassWord.AutoSize = true;
			this._labNewPassWord.Location = new System.Drawing.Point(5, 44);
			this._labNewPassWord.Name = "_labNewPassWord";
			this._labNewPassWord.Size = new System.Drawing.Size(123, 13);
			this._labNewPassWord.TabIndex = 2;
			this._labNewPassWord.Text = "Nouveau mot de passe :";
			// 
			// _labConfNew
			// 
			this._labConfNew.AutoSize = true;
			this._labConfNew.Location = new System.Drawing.Point(5, 70);
			this._labConfNew.Name = "_labConfNew";
			this._labConfNew.Size = new System.Drawing.Size(134, 13);
			this._labConfNew.TabIndex = 3;
			this._labConfNew.Text = "Confirmer le mot de passe :";
			// 
			// _txtNewPassWord
			// 
			this._txtNewPassWord.Location = new System.Drawing.Point(145, 41);
			this._txtNewPassWord.Name = "_txtNewPassWord";
			this._txtNewPassWord.PasswordChar = '*';
			this._txtNewPassWord.Size = new System.Drawing.Size(178, 20);
			this._txtNewPassWord.TabIndex = 1;
			// 
			// _txtConfirmNew
			// 
			this._txtConfirmNew.Location = new System.Drawing.Point(145, 67);
			this._txtConfirmNew.Name = "_txtConfirmNew";
			this._txtConfirmNew.PasswordChar = '*';
			this._txtConfirmNew.Size = new System.Drawing.Size(178, 20);
			this._txtConfirmNew.TabIndex = 2;
			// 
			// _txtOldPassWord
			// 
			this._txtOldPassWord.Location = new System.Drawing.Point(145, 15);
			this._txtOldPassWord.Name = "_txtOldPassWord";
			this._txtOldPassWord.PasswordChar = '*';
			this._txtOldPassWord.Size = new System.Drawing.Size(178, 20);
			this._txtOldPassWord.TabIndex = 0;
			// 
			// _labOldPassWord
			// 
			this._labOldPassWord.AutoSize = true;
			this._labOldPassWord.Location = new System.Drawing.Point(5, 18);
			this._labOldPassWord.Name = "_labOldPassWord";
			this._labOldPassWord.Size = new System.Drawing.Size(112, 13);
			this._labOldPassWord.TabIndex = 7;
			this._labOldPassWord.Text = "Ancien mot de passe :";
			// 
			// EaiSecurityDlg
			// 
			this.AcceptButton = this._btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(335, 136);
			this.ControlBox = false;
			this.Controls.Add(this._labOldPassWord);
			this.Controls.Add(this._txtOldPassWord);
			this.Controls.Add(this._txtConfirmNew);
			this.Controls.Add(this._txtNewPassWord);
			this.Controls.Add(this._labConfNew);
			this.Controls.Add(this._labNewPassWord);
			this.Controls.Add(this.button2);
			this.Controls.Add(this._btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EaiSecurityDlg";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Text = "Sécurité du logiciel";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
