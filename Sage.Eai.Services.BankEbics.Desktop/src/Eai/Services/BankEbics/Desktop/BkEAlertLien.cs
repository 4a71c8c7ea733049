/*
 * A fixed-size modal warning dialog shows a message given by the caller above a link. Clicking the
 * link starts Internet Explorer with the URL given at construction. The single OK button serves as
 * both the accept and the cancel button. The constructor fills in the text after layout and widens
 * the form if the text would overflow. On load, the title is replaced with the application's full
 * name.
 */
namespace Eai.Services.BankEbics.Desktop
{
    using Eai.Shell.Model.Services;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class BkEAlertLien : Form
    {
        private Label label1;
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private IContainer components;
        private Label _label;
        private LinkLabel _linkLabel;
        private Button _button;
        private string _urlLink;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BkEAlertLien));
            this._label = new Label();
            this._linkLabel = new LinkLabel();
            this._button = new Button();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // _label
            // 
            this._label.AutoSize = true;
            this._label.Location = new Point(0x48, 0x1c);
            this._label.Name = "_label";
            this._label.Size = new Size(0x23, 13);
            this._label.TabIndex = 0;
            this._label.Text = "label1";
            // 
            // _linkLabel
            // 
            this._linkLabel.AutoSize = true;
            this._linkLabel.Location = new Point(0x48, 0x3b);
            this._linkLabel.Name = "_linkLabel";
            this._linkLabel.Size = new Size(0x73, 13);
            this._linkLabel.TabIndex = 1;
            this._linkLabel.TabStop = true;
            this._linkLabel.Text = "Actualisation des droits";
            this._linkLabel.LinkClicked += new LinkLabelLinkClickedEventHandler(this._linkLabel_LinkClicked);
            // 
            // _button
            // 
            this._button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this._button.DialogResult = DialogResult.OK;
            this._button.Location = new Point(0xcb, 0x51);
            this._button.Name = "_button";
            this._button.Size = new Size(0x4b, 0x17);
            this._button.TabIndex = 2;
            this._button.Text = "Ok";
            this._button.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.Image = (Image)resources.GetObject("label1.Image");
            this.label1.Location = new Point(1, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x36, 0x2b);
            this.label1.TabIndex = 3;
            // 
            // BkEAlertLien
            // 
            this.AcceptButton = this._button;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this._button;
            this.ClientSize = new Size(0x122, 0x74);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._button);
            this.Controls.Add(this._linkLabel);
            this.Controls.Add(this._label);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BkEAlertLien";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Attention";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public BkEAlertLien(string libelle, string link)
        {
            InitializeComponent();
            _label.Text = libelle;
            // Stored for the link click handler.
            _urlLink = link;

            // Widens the form to leave 20 pixels after the label; a label at x 72 with width 300
            // gives width 392.
            if (_label.Right + 20 > this.Right)
            {
                this.Width = _label.Width + _label.Location.X + 20;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // At design time the title stays "Attention".
            if (!this.DesignMode)
                this.Text = ServiceCapabilities.Instance.FullApplicationName;
        }

        private void _linkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the stored link as the command-line argument, so the URL opens in that
            // browser and not in the default one.
            ProcessStartInfo sInfo = new ProcessStartInfo("IEXPLORE.EXE");
            sInfo.Arguments = _urlLink;
            Process.Start(sInfo);
        }
    }
}
