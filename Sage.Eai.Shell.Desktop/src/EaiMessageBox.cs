/*
 * Shows a modal message dialog with an optional check box, and sizes the window to fit its icon,
 * the measured text and the buttons. A static Init stores a main form. Every new instance copies
 * that form's visual style and Office colors in its constructor, and the form then owns the
 * dialog, so Init must run before Show for that styling to apply. The three shorter Show overloads
 * all forward to the six-argument one and supply a title or a throwaway check flag. That method
 * builds a fresh instance, computes its size from control positions, sets button labels and
 * results, shows it modally and writes the check box state back through the ref parameter.
 */
using System;
using System.Windows.Forms;

using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main;

namespace Eai.Shell.Desktop
{
	public class EaiMessageBox : Form
	{
        /// <summary>
        /// Shared by all instances. While Init has not run this stays null, so _init keeps the
        /// default styling and ShowDialog receives null as owner.
        /// </summary>
        private static EaiMainForm _form;
		private System.ComponentModel.IContainer components;
		private Janus.Windows.Ribbon.OfficeFormAdorner _officeFormAdorner;
		private System.Windows.Forms.PictureBox _pictureBox;
		private Janus.Windows.UI.Dock.UIPanelManager _uiPanelManager;
		private System.Windows.Forms.ImageList imageList1;
		private Janus.Windows.EditControls.UIButton _but3;
		private Janus.Windows.EditControls.UIButton _but2;
		private Janus.Windows.EditControls.UIButton _but1;
		private Janus.Windows.UI.Dock.UIPanel uiPanel0;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		private System.Windows.Forms.Label _label;
		private System.Windows.Forms.Panel _bottomPanel;
		private System.Windows.Forms.CheckBox _checkBox;

		public EaiMessageBox()
		{
			InitializeComponent();
            _init();
		}

        public static void Init( EaiMainForm form )
        {
            _form = form;
        }

	    /// <summary>
	    /// Runs from the constructor, so only instances created after Init pick up the main form's
	    /// style manager and color scheme.
	    /// </summary>
	    private void _init()
        {
            if( _form != null )
            {
                _but1.VisualStyleManager = _form.VisualStyleManager;
                _but2.VisualStyleManager = _form.VisualStyleManager;
                _but3.VisualStyleManager = _form.VisualStyleManager;
                _uiPanelManager.VisualStyleManager = _form.VisualStyleManager;
                _officeFormAdorner.OfficeColorScheme = _form.OfficeFormAdorner.OfficeColorScheme;
                _officeFormAdorner.OfficeCustomColor = _form.OfficeFormAdorner.OfficeCustomColor;
            }
        }

		/// <summary>
		/// Worked example with a 32x32 icon at (12,12), text measuring 200x26 and OKCancel. Width
		/// is 12+32+10 = 54, plus 200, plus 12 gives 266. Height is 12+32 = 44, which beats 15+26 =
		/// 41, plus the 44-pixel bottom panel plus 10 gives 98. The buttons take 2*75+10 = 160, so
		/// the first one starts at (266-160)/2 = 53.
		/// </summary>
		public static DialogResult Show(string title, string texte, string checkText, ref bool bChecked, EaiMessageBoxIcon icon, EaiMessageButtons buttons)
 		{
            EaiMessageBox oMBox = new EaiMessageBox();
            // A null or empty title falls back to the application's full name.
            oMBox.Text = string.IsNullOrEmpty(title) ? Eai.Shell.Model.Services.ServiceCapabilities.Instance.FullApplicationName : title;
 			oMBox._label.Text = texte;
			int nHeight = 0;
			int nWidth = 0;
			switch (icon)
			{
				case EaiMessageBoxIcon.Information :
					oMBox._pictureBox.Image = Eai.Shell.Desktop.Properties.Resources.info;
					break;
				case EaiMessageBoxIcon.Warning :
					oMBox._pictureBox.Image = Eai.Shell.Desktop.Properties.Resources.Warning;
					break;
				case EaiMessageBoxIcon.Error :
					oMBox._pictureBox.Image = Eai.Shell.Desktop.Properties.Resources.Warning;
					break;
			}
			// AutoSize makes the box take the image's own size, which matches the Image.Size
			// values used in the sums below.
			oMBox._pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			// Largeur 
			nWidth += oMBox._pictureBox.Left + oMBox._pictureBox.Image.Size.Width + 10; 
			// Hauteur
			nHeight += oMBox._pictureBox.Top + oMBox._pictureBox.Image.Size.Height;
            
			// Calcul la taille du texte
			int nTxtWith = 0;
			int nTxtHeight = 0;
			// The text is measured in pixels so it can be added directly to control positions.
			using (System.Drawing.Graphics g = oMBox._label.CreateGraphics())
			{
				g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
				// Passing MaximumSize.Width (350 from the designer) wraps the text at that width,
				// so a long message grows in height rather than width.
				System.Drawing.SizeF sizeText = g.MeasureString(texte, oMBox._label.Font, oMBox._label.MaximumSize.Width);
				// Moves the label to just right of the icon, leaving a 10-pixel gap.
				oMBox._label.Left = nWidth;
				nTxtHeight = (int)sizeText.Height;
				nTxtWith =  (int)sizeText.Width;
			}	

			// When the box is hidden it keeps its default unchecked state, so the caller's ref
			// flag comes back false.
			if(string.IsNullOrEmpty(checkText))
				oMBox._checkBox.Visible = false;
			else
			{
				oMBox._checkBox.Visible = true;
				oMBox._checkBox.Checked = bChecked;
				oMBox._checkBox.Text = checkText;
				using (System.Drawing.Graphics g = oMBox._checkBox.CreateGraphics())
				{
					g.PageUnit = System.Drawing.GraphicsUnit.Pixel;
					System.Drawing.SizeF size = g.MeasureString(checkText, oMBox._checkBox.Font);
					// The extra 15 pixels cover the check glyph, and a wider check label widens
					// the whole text column.
					if((size.Width + 15) > nTxtWith) 
						nTxtWith = (int) size.Width + 15;
					// The box sits 10 pixels below the measured text, and that gap plus the box
					// height extend the text block.
					oMBox._checkBox.Top = oMBox._label.Top + nTxtHeight + 10;
					oMBox._checkBox.Left = nWidth;
					nTxtHeight += 10 + (int)size.Height;
				}	
			}

			// The content height is whichever reaches lower, the icon or the text block.
			if((oMBox._label.Top + nTxtHeight) > nHeight) 
				nHeight = oMBox._label.Top + nTxtHeight;

			// After the text width, a right margin equal to the picture's left offset (12) is
			// added, and the bottom panel height plus 10 is added below.
			nWidth += nTxtWith;
			nWidth += oMBox._pictureBox.Left;
			nHeight += oMBox._bottomPanel.Height + 10;


			// Traitement des boutons
			int NbButtons = 0;
			
			// Each case hides the unused buttons and sets the result ShowDialog returns. It also
			// picks the buttons for Enter and Escape, so with OK alone Escape also returns OK.
			switch (buttons)
			{
				case EaiMessageButtons.OK :
					oMBox._but2.Visible  = false;
					oMBox._but3.Visible  = false;
					oMBox._but1.DialogResult = DialogResult.OK;
					oMBox._but1.Text = "OK";
					oMBox.AcceptButton = oMBox._but1;
					oMBox.CancelButton = oMBox._but1;
					NbButtons = 1;
					break;
				case EaiMessageButtons.OKCancel :
					oMBox._but3.Visible  = false;
					oMBox._but1.DialogResult = DialogResult.OK;
					oMBox._but2.DialogResult = DialogResult.Cancel;
					oMBox._but1.Text = "OK";
					oMBox._but2.Text = "Annuler";
					oMBox.AcceptButton = oMBox._but1;
					oMBox.CancelButton = oMBox._but2;
					NbButtons = 2;
					break;
				case EaiMessageButtons.YesNoCancel :
					oMBox._but1.DialogResult = DialogResult.Yes;
					oMBox._but2.DialogResult = DialogResult.No;
					oMBox._but3.DialogResult = DialogResult.Cancel;
					oMBox._but1.Text = "Oui";
					oMBox._but2.Text = "Non";
					oMBox._but3.Text = "Annuler";
					oMBox.AcceptButton = oMBox._but1;
					oMBox.CancelButton = oMBox._but3;
					NbButtons = 3;
					break;
				case EaiMessageButtons.YesNo:
					oMBox._but1.DialogResult = DialogResult.Yes;
					oMBox._but2.DialogResult = DialogResult.No;
					oMBox._but3.Visible = false;
					oMBox._but1.Text = "Oui";
					oMBox._but2.Text = "Non";
					oMBox.AcceptButton = oMBox._but1;
					oMBox.CancelButton = oMBox._but2;
					NbButtons= 2;
					break;
			}

			// Every visible button is assumed to be as wide as _but1 (75), with 10 pixels between
			// buttons.
			int nButtonsWidth = (oMBox._but1.Width * NbButtons) + 10 * (NbButtons - 1);

			// Widens the window so the button row keeps the icon margin on both sides. For
			// example, three buttons need 245+24 = 269.
			if(nWidth < nButtonsWidth + (oMBox._pictureBox.Left * 2))
				nWidth = nButtonsWidth + (oMBox._pictureBox.Left * 2);
			
			// Traitement de la position des boutons
			oMBox._but1.Left = (nWidth - nButtonsWidth) / 2;
			// Each following button starts 10 pixels after the previous one, so in the 266-wide
			// example the second button sits at 53+75+10 = 138.
			if(NbButtons > 1)
				oMBox._but2.Left = oMBox._but1.Left + oMBox._but1.Width + 10;
			if(NbButtons > 2)
				oMBox._but3.Left = oMBox._but2.Left + oMBox._but2.Width + 10;

			// Affichage
			oMBox.ClientSize=new System.Drawing.Size(nWidth,nHeight);
			// CenterParent centers on the owner passed to ShowDialog, the stored main form.
			oMBox.StartPosition = FormStartPosition.CenterParent;
            DialogResult eResult = oMBox.ShowDialog(_form);
			// Read after the modal loop ends, so it reflects the user's final choice.
			bChecked = oMBox._checkBox.Checked;
			return eResult;
		}
		public static DialogResult Show(string texte, string checkText, ref bool bChecked, EaiMessageBoxIcon icon, EaiMessageButtons buttons)
		{
			// A null title takes the application-name fallback in the main overload.
			return Show(null, texte, checkText, ref bChecked, icon, buttons);
		}
		public static DialogResult Show(string title, string texte, EaiMessageBoxIcon icon, EaiMessageButtons buttons)
		{
			bool bChecked = false;
			// Null check text hides the check box, and the local flag is discarded.
			return Show(title, texte, null, ref bChecked, icon, buttons);
		}
		public static DialogResult Show(string texte, EaiMessageBoxIcon icon, EaiMessageButtons buttons)
		{
			bool bChecked = false;
			// Passes the application name explicitly, the same title a null title would produce.
			return Show(Eai.Shell.Model.Services.ServiceCapabilities.Instance.FullApplicationName, texte, null, ref bChecked, icon, buttons);
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container owns the adorner, panel manager and image list created with it, so
			// disposing it releases them.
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
            this.components = new System.ComponentModel.Container();
            this._officeFormAdorner = new Janus.Windows.Ribbon.OfficeFormAdorner(this.components);
            this._uiPanelManager = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this._bottomPanel = new System.Windows.Forms.Panel();
            this._but3 = new Janus.Windows.EditControls.UIButton();
            this._but2 = new Janus.Windows.EditControls.UIButton();
            this._but1 = new Janus.Windows.EditControls.UIButton();
            this._pictureBox = new System.Windows.Forms.PictureBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._label = new System.Windows.Forms.Label();
            this._checkBox = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this._officeFormAdorner)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            this.uiPanel0Container.SuspendLayout();
            this._bottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // _officeFormAdorner
            // 
            this._officeFormAdorner.Form = this;
            this._officeFormAdorner.OfficeCustomColor = System.Drawing.Color.Empty;
            // 
            // _uiPanelManager
            // 
            this._uiPanelManager.ContainerControl = this;
            this._uiPanelManager.PanelPadding.Bottom = 0;
            this._uiPanelManager.PanelPadding.Left = 0;
            this._uiPanelManager.PanelPadding.Right = 0;
            this._uiPanelManager.PanelPadding.Top = 0;
            this.uiPanel0.Id = new System.Guid("bfcf847f-a2ea-455b-9880-3512276a362d");
            this._uiPanelManager.Panels.Add(this.uiPanel0);
            this._uiPanelManager.BeginPanelInfo();
            this._uiPanelManager.AddDockPanelInfo(new System.Guid("bfcf847f-a2ea-455b-9880-3512276a362d"), Janus.Windows.UI.Dock.PanelDockStyle.Top, new System.Drawing.Size(303, 140), true);
            this._uiPanelManager.AddFloatingPanelInfo(new System.Guid("bfcf847f-a2ea-455b-9880-3512276a362d"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this._uiPanelManager.EndPanelInfo();
            // 
            // uiPanel0
            // 
            this.uiPanel0.BorderPanel = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanel0.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.UseInheritedSkin;
            this.uiPanel0.InnerContainer = this.uiPanel0Container;
            this.uiPanel0.Location = new System.Drawing.Point(0, 0);
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.Size = new System.Drawing.Size(303, 140);
            this.uiPanel0.TabIndex = 4;
            this.uiPanel0.Text = "Panel 0";
            // 
            // uiPanel0Container
            // 
            this.uiPanel0Container.Controls.Add(this._bottomPanel);
            this.uiPanel0Container.Location = new System.Drawing.Point(0, 0);
            this.uiPanel0Container.Name = "uiPanel0Container";
            this.uiPanel0Container.Size = new System.Drawing.Size(303, 140);
            this.uiPanel0Container.TabIndex = 0;
            // 
            // _bottomPanel
            // 
            this._bottomPanel.BackColor = System.Drawing.Color.Transparent;
            this._bottomPanel.Controls.Add(this._but3);
            this._bottomPanel.Controls.Add(this._but2);
            this._bottomPanel.Controls.Add(this._but1);
            this._bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._bottomPanel.Location = new System.Drawing.Point(0, 96);
            this._bottomPanel.Name = "_bottomPanel";
            this._bottomPanel.Size = new System.Drawing.Size(303, 44);
            this._bottomPanel.TabIndex = 9;
            // 
            // _but3
            // 
            this._but3.HighlightActiveButton = false;
            this._but3.Location = new System.Drawing.Point(196, 14);
            this._but3.Name = "_but3";
            this._but3.Size = new System.Drawing.Size(75, 23);
            this._but3.TabIndex = 8;
            this._but3.Text = "uiButton3";
            // 
            // _but2
            // 
            this._but2.HighlightActiveButton = false;
            this._but2.Location = new System.Drawing.Point(116, 14);
            this._but2.Name = "_but2";
            this._but2.Size = new System.Drawing.Size(75, 23);
            this._but2.TabIndex = 7;
            this._but2.Text = "uiButton2";
            // 
            // _but1
            // 
            this._but1.HighlightActiveButton = false;
            this._but1.Location = new System.Drawing.Point(36, 14);
            this._but1.Name = "_but1";
            this._but1.Size = new System.Drawing.Size(75, 23);
            this._but1.TabIndex = 6;
            this._but1.Text = "uiButton1";
            // 
            // _pictureBox
            // 
            this._pictureBox.Location = new System.Drawing.Point(12, 12);
            this._pictureBox.Name = "_pictureBox";
            this._pictureBox.Size = new System.Drawing.Size(53, 52);
            this._pictureBox.TabIndex = 4;
            this._pictureBox.TabStop = false;
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _label
            // 
            this._label.AutoSize = true;
            this._label.Location = new System.Drawing.Point(80, 15);
            this._label.MaximumSize = new System.Drawing.Size(350, 0);
            this._label.Name = "_label";
            this._label.Size = new System.Drawing.Size(10, 13);
            this._label.TabIndex = 5;
            this._label.Text = " ";
            // 
            // _checkBox
            // 
            this._checkBox.AutoSize = true;
            this._checkBox.Location = new System.Drawing.Point(83, 61);
            this._checkBox.Name = "_checkBox";
            this._checkBox.Size = new System.Drawing.Size(15, 14);
            this._checkBox.TabIndex = 10;
            this._checkBox.UseVisualStyleBackColor = true;
            // 
            // EaiMessageBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(303, 140);
            this.Controls.Add(this._checkBox);
            this.Controls.Add(this._label);
            this.Controls.Add(this._pictureBox);
            this.Controls.Add(this.uiPanel0);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EaiMessageBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this._officeFormAdorner)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._uiPanelManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            this.uiPanel0Container.ResumeLayout(false);
            this._bottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
