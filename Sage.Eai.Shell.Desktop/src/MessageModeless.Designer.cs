using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
    /// <summary>
    /// Window displaying a waiting message.
    /// </summary>
    public partial class MessageModeless
    {
     
        private System.ComponentModel.IContainer components = null;

       
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._labelText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _labelText
            // 
            this._labelText.Location = new System.Drawing.Point(12, 9);
            this._labelText.Name = "_labelText";
            this._labelText.Size = new System.Drawing.Size(268, 76);
            this._labelText.TabIndex = 0;
            this._labelText.Text = "label1";
            this._labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // MessageModeless
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 94);
            this.Controls.Add(this._labelText);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MessageModeless";
            this.ResumeLayout(false);

        }

        private Label _labelText;
        #endregion
    }
}
