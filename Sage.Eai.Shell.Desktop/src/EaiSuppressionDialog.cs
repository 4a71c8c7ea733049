/*
 * Yes/No confirmation dialog with a check box. Both buttons save the box state under the
 * "CheckAskQuestion" preference and then close. Label, Title and CheckLabel let the caller replace
 * the designer text. KeepConnectionTest returns the box state captured at the last button click.
 */
using Eai.Shell.Bizlog.Main;
using System;
using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
	public class EaiSuppressionDialog : Form
	{
        private       System.ComponentModel.IContainer components;

        private       System.Windows.Forms.Label       _labelDescription;
        private       System.Windows.Forms.Button      _buttonOK;
        private       System.Windows.Forms.Button      _buttonCancel;
        private       System.Windows.Forms.CheckBox    _checkBoxDiplay;
        private       System.Windows.Forms.PictureBox  pictureBox1;
        public string Label
        {
            get { return _labelDescription.Text; }
            set { _labelDescription.Text = value; }
        }

        public string Title
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        public string CheckLabel
        {
            get { return _checkBoxDiplay.Text; }
            set { _checkBoxDiplay.Text = value; }
        }

        /// <summary>
        /// Stays true until a button copies the check box into it. Closing from the title bar saves
        /// no preference and leaves this value unchanged.
        /// </summary>
        private bool _keepConnectionTest = true;
		public EaiSuppressionDialog()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Both the field and the preference are written before DialogResult is set, so they are
        /// ready when ShowDialog returns.
        /// </summary>
        private void _buttonOK_Click(object sender, EventArgs e)
        {
            _keepConnectionTest = _checkBoxDiplay.Checked;
            EaiPreferences.Settings.SetBooleanValue( "CheckAskQuestion", _checkBoxDiplay.Checked );
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Saves the check box exactly as the Yes button does, so the preference is stored whether
        /// the user answers Yes or No.
        /// </summary>
        private void _buttonCancel_Click(object sender, EventArgs e)
        {
            _keepConnectionTest = _checkBoxDiplay.Checked;
            EaiPreferences.Settings.SetBooleanValue( "CheckAskQuestion", _checkBoxDiplay.Checked );
            DialogResult = DialogResult.Cancel;
            Close();
        }

        public bool KeepConnectionTest
        {
            get { return _keepConnectionTest; }
        }

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        private void InitializeComponent()
        {
            this._labelDescription = new System.Windows.Forms.Label();
            this._buttonOK = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._checkBoxDiplay = new System.Windows.Forms.CheckBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _labelDescription
            // 
            this._labelDescription.Location = new System.Drawing.Point(52, 9);
            this._labelDescription.Name = "_labelDescription";
            this._labelDescription.Size = new System.Drawing.Size(302, 44);
            this._labelDescription.TabIndex = 0;
            this._labelDescription.Text = "Cette opération inclus toutes les déclarations, sélectionnées ici ou non, et ratta" +
    "chées à un même envoi . Voulez-vous continuer ?";
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(95, 86);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(80, 23);
            this._buttonOK.TabIndex = 1;
            this._buttonOK.Text = "Oui";
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(190, 86);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(80, 23);
            this._buttonCancel.TabIndex = 2;
            this._buttonCancel.Text = "Non";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _checkBoxDiplay
            // 
            this._checkBoxDiplay.Location = new System.Drawing.Point(55, 56);
            this._checkBoxDiplay.Name = "_checkBoxDiplay";
            this._checkBoxDiplay.Size = new System.Drawing.Size(223, 24);
            this._checkBoxDiplay.TabIndex = 3;
            this._checkBoxDiplay.Text = "Ne plus me poser cette question";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Eai.Shell.Desktop.Properties.Resources.Warning;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(34, 41);
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // EaiSuppressionDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(366, 116);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._checkBoxDiplay);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._labelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EaiSuppressionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test de connexion";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

	}
}
