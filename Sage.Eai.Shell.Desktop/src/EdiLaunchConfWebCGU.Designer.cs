using System.ComponentModel;
using System.Windows.Forms;

namespace Eai.Shell.Desktop
{
	partial class EdiLaunchConfWebCGU
	{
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
			this._webBrowser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// _webBrowser
			// 
			this._webBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._webBrowser.Location = new System.Drawing.Point(0, 3);
			this._webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
			this._webBrowser.Name = "_webBrowser";
			this._webBrowser.Size = new System.Drawing.Size(550, 600);
			this._webBrowser.TabIndex = 17;
			this._webBrowser.Url = new System.Uri("http://www.sage.fr", System.UriKind.Absolute);
			// 
			// EdiLaunchConfWebCGU
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._webBrowser);
			this.Name = "EdiLaunchConfWebCGU";
			this.Size = new System.Drawing.Size(553, 606);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components;
		private WebBrowser _webBrowser;
	}

}
