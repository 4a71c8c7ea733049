/*
 * Shows a web page in an EdiLaunchConfWebCGU control that fills a resizable form, above a
 * bottom-docked panel holding one close button that returns DialogResult.OK. The url constructor
 * navigates the control right after the layout is built, while the parameterless constructor
 * leaves it unnavigated. Each resize re-centres the button horizontally in the panel.
 */
namespace Eai.Shell.Desktop {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Ubiquis.Kernel;
    using Ubiquis.Desktop.Forms;
    using Eai.Shell.Desktop;
    using SHDocVw;
    using Eai.Shell.Kernel;
    using Eai.Shell.Model.Services;

    public class EaiCGUFormulaire : Form {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button _buttonOk;
        private EdiLaunchConfWebCGU _cont;
        private System.Windows.Forms.Panel _panelButtons;

        public EaiCGUFormulaire() {
            InitializeComponent();
            // This runs after InitializeComponent, so this icon replaces the one loaded from the
            // form's resources.
            this.Icon = (Icon)ServiceCapabilities.Instance.ApplicationIcon;
        }

        public EaiCGUFormulaire(string url) {
            InitializeComponent();
            // _cont only exists once InitializeComponent has run, so this call must stay after it.
            _cont.Navigate(url);
            this.Icon = (Icon)ServiceCapabilities.Instance.ApplicationIcon;
        }

        private void EaiCGUFormulaire_Resize(object sender, EventArgs e) {
            _panelButtons.Width = this.Width;
            // This centres the button in the panel: with a panel width of 547 and a button width
            // of 80, X becomes 273 - 40 = 233, which matches the designer location.
            _buttonOk.Location = new Point(_panelButtons.Size.Width / 2 - _buttonOk.Width / 2, _buttonOk.Location.Y);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EaiCGUFormulaire));
            this._buttonOk = new System.Windows.Forms.Button();
            this._panelButtons = new System.Windows.Forms.Panel();
            this._cont = new EdiLaunchConfWebCGU();
            this._panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // _buttonOk
            // 
            this._buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._buttonOk.Location = new System.Drawing.Point(233, 8);
            this._buttonOk.MaximumSize = new System.Drawing.Size(80, 22);
            this._buttonOk.MinimumSize = new System.Drawing.Size(80, 22);
            this._buttonOk.Name = "_buttonOk";
            this._buttonOk.Size = new System.Drawing.Size(80, 22);
            this._buttonOk.TabIndex = 0;
            this._buttonOk.Text = "&Fermer";
            this._buttonOk.UseVisualStyleBackColor = true;
            // 
            // _panelButtons
            // 
            this._panelButtons.BackColor = System.Drawing.SystemColors.Control;
            this._panelButtons.Controls.Add(this._buttonOk);
            this._panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelButtons.Location = new System.Drawing.Point(0, 589);
            this._panelButtons.MaximumSize = new System.Drawing.Size(0, 40);
            this._panelButtons.MinimumSize = new System.Drawing.Size(0, 40);
            this._panelButtons.Name = "_panelButtons";
            this._panelButtons.Size = new System.Drawing.Size(547, 40);
            this._panelButtons.TabIndex = 2;
            // 
            // _cont
            // 
            this._cont.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._cont.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._cont.Location = new System.Drawing.Point(0, 0);
            this._cont.Name = "_cont";
            this._cont.Size = new System.Drawing.Size(547, 590);
            this._cont.TabIndex = 1;
            // 
            // EaiCGUFormulaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(547, 629);
            this.Controls.Add(this._panelButtons);
            this.Controls.Add(this._cont);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "EaiCGUFormulaire";
            this.Text = "Formulaire";
            this.Resize += new System.EventHandler(this.EaiCGUFormulaire_Resize);
            this._panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    } // end of EaiCGUFormulaire

} // end of Eai.Shell.Desktop
