/*
 * Shows a fixed, topmost yes/no dialog asking whether to test the internet connection, with a
 * "don't ask again" check box. Callers can replace the question, title and check box text through
 * properties before showing it. Either button stores the opposite of the check box in
 * KeepConnectionTest, sets DialogResult and closes, so the caller reads both values after the
 * dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Kernel;
using Ubiquis.Desktop.Forms;

namespace Eai.Shell.Desktop
{
	public class EdiConnectionTestDialog : System.Windows.Forms.Form
	{
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label _labelDescription;
        private System.Windows.Forms.Button _buttonOK;
        private System.Windows.Forms.Button _buttonCancel;
        private System.Windows.Forms.CheckBox _checkBoxDiplay;

        /// <summary>
        /// This starts true, so closing the dialog from its title bar, which runs neither button
        /// handler, keeps the test enabled.
        /// </summary>
        private bool _keepConnectionTest = true;

        public string Label
        {
           get { return _labelDescription.Text; }
           set { _labelDescription.Text = value; }
        }
        public string Title
        {
           get {return Text;}
           set {Text = value;}
        }
        public string CheckLabel
        {
           get { return _checkBoxDiplay.Text; }
           set { _checkBoxDiplay.Text = value; } 
        }
        public EdiConnectionTestDialog()
        {
            InitializeComponent();
        }
        private void _buttonOK_Click(object sender, System.EventArgs e)
        {
            // A ticked "ne plus me poser" box gives false here.
            _keepConnectionTest = !_checkBoxDiplay.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _buttonCancel_Click(object sender, System.EventArgs e)
        {
            _keepConnectionTest = !_checkBoxDiplay.Checked;
            DialogResult = DialogResult.Cancel;
            Close();
        }
        /// <summary>
        /// This only reflects the check box once OK or Cancel has been clicked; until then it is
        /// true.
        /// </summary>
        public bool KeepConnectionTest
        {
            get {return _keepConnectionTest;}
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._labelDescription = new System.Windows.Forms.Label();
            this._buttonOK = new System.Windows.Forms.Button();
            this._buttonCancel = new System.Windows.Forms.Button();
            this._checkBoxDiplay = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // _labelDescription
            // 
            this._labelDescription.Location = new System.Drawing.Point(17, 12);
            this._labelDescription.Name = "_labelDescription";
            this._labelDescription.Size = new System.Drawing.Size(241, 23);
            this._labelDescription.TabIndex = 0;
            this._labelDescription.Text = "Voulez-vous tester votre connexion internet ?";
            // 
            // _buttonOK
            // 
            this._buttonOK.Location = new System.Drawing.Point(56, 64);
            this._buttonOK.Name = "_buttonOK";
            this._buttonOK.Size = new System.Drawing.Size(80, 23);
            this._buttonOK.TabIndex = 1;
            this._buttonOK.Text = "Oui";
            this._buttonOK.Click += new System.EventHandler(this._buttonOK_Click);
            // 
            // _buttonCancel
            // 
            this._buttonCancel.Location = new System.Drawing.Point(144, 64);
            this._buttonCancel.Name = "_buttonCancel";
            this._buttonCancel.Size = new System.Drawing.Size(80, 23);
            this._buttonCancel.TabIndex = 2;
            this._buttonCancel.Text = "Non";
            this._buttonCancel.Click += new System.EventHandler(this._buttonCancel_Click);
            // 
            // _checkBoxDiplay
            // 
            this._checkBoxDiplay.Location = new System.Drawing.Point(35, 29);
            this._checkBoxDiplay.Name = "_checkBoxDiplay";
            this._checkBoxDiplay.Size = new System.Drawing.Size(223, 24);
            this._checkBoxDiplay.TabIndex = 3;
            this._checkBoxDiplay.Text = "Ne plus me poser cette question";
            // 
            // EdiConnectionTestDialog
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(293, 95);
            this.Controls.Add(this._checkBoxDiplay);
            this.Controls.Add(this._buttonCancel);
            this.Controls.Add(this._buttonOK);
            this.Controls.Add(this._labelDescription);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EdiConnectionTestDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Test de connexion";
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
