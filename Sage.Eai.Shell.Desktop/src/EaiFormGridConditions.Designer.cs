namespace Eai.Shell.Desktop
{
	partial class EaiFormGridConditions
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// Disposes resources used by the form.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.panel1 = new System.Windows.Forms.Panel();
			this._btnCancel = new Janus.Windows.EditControls.UIButton();
			this._btnOk = new Janus.Windows.EditControls.UIButton();
			this.panel2 = new System.Windows.Forms.Panel();
			this._lv = new System.Windows.Forms.ListBox();
			this._btnDown = new Janus.Windows.EditControls.UIButton();
			this._btnUp = new Janus.Windows.EditControls.UIButton();
			this._ckItalic = new Janus.Windows.EditControls.UICheckBox();
			this._ckBold = new Janus.Windows.EditControls.UICheckBox();
			this._comboColumn = new Janus.Windows.EditControls.UIComboBox();
			this._txtValeur = new Janus.Windows.GridEX.EditControls.MaskedEditBox();
			this._btnColor = new Janus.Windows.EditControls.UIColorButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this._comboComparateur = new Janus.Windows.EditControls.UIComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._btnDelete = new Janus.Windows.EditControls.UIButton();
			this._btnAdd = new Janus.Windows.EditControls.UIButton();
			this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
			this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
			this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
			this._calendar = new Janus.Windows.CalendarCombo.CalendarCombo();
			this._numValue = new Janus.Windows.GridEX.EditControls.NumericEditBox();
			this._btnBackColor = new Janus.Windows.EditControls.UIColorButton();
			this.label5 = new System.Windows.Forms.Label();
			this.uiGroupBox1 = new Janus.Windows.EditControls.UIGroupBox();
			this.panel1.SuspendLayout();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
			this.uiPanel0.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).BeginInit();
			this.uiGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this._btnCancel);
			this.panel1.Controls.Add(this._btnOk);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 224);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(529, 38);
			this.panel1.TabIndex = 0;
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Location = new System.Drawing.Point(439, 4);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(79, 27);
			this._btnCancel.TabIndex = 11;
			this._btnCancel.Text = "Annuler";
			this._btnCancel.Click += new System.EventHandler(this._btnCancel_Click);
			// 
			// _btnOk
			// 
			this._btnOk.Location = new System.Drawing.Point(356, 4);
			this._btnOk.Name = "_btnOk";
			this._btnOk.Size = new System.Drawing.Size(80, 27);
			this._btnOk.TabIndex = 10;
			this._btnOk.Text = "OK";
			this._btnOk.Click += new System.EventHandler(this._btnOk_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.uiGroupBox1);
			this.panel2.Controls.Add(this._numValue);
			this.panel2.Controls.Add(this._calendar);
			this.panel2.Controls.Add(this._lv);
			this.panel2.Controls.Add(this._btnDown);
			this.panel2.Controls.Add(this._btnUp);
			this.panel2.Controls.Add(this._comboColumn);
			this.panel2.Controls.Add(this._txtValeur);
			this.panel2.Controls.Add(this.label3);
			this.panel2.Controls.Add(this._comboComparateur);
			this.panel2.Controls.Add(this.label2);
			this.panel2.Controls.Add(this.label1);
			this.panel2.Controls.Add(this._btnDelete);
			this.panel2.Controls.Add(this._btnAdd);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(529, 224);
			this.panel2.TabIndex = 1;
			// 
			// _lv
			// 
			this._lv.FormattingEnabled = true;
			this._lv.Location = new System.Drawing.Point(12, 18);
			this._lv.Name = "_lv";
			this._lv.Size = new System.Drawing.Size(219, 160);
			this._lv.TabIndex = 17;
			this._lv.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this._lv_DrawItem);
			this._lv.SelectedIndexChanged += new System.EventHandler(this._lv_SelectedIndexChanged);
			// 
			// _btnDown
			// 
			this._btnDown.Location = new System.Drawing.Point(202, 185);
			this._btnDown.Name = "_btnDown";
			this._btnDown.Size = new System.Drawing.Size(29, 28);
			this._btnDown.TabIndex = 16;
			this._btnDown.Text = "Down";
			this._btnDown.Click += new System.EventHandler(this._btnDown_Click);
			// 
			// _btnUp
			// 
			this._btnUp.Location = new System.Drawing.Point(167, 185);
			this._btnUp.Name = "_btnUp";
			this._btnUp.Size = new System.Drawing.Size(29, 28);
			this._btnUp.TabIndex = 15;
			this._btnUp.Text = "Up";
			this._btnUp.Click += new System.EventHandler(this._btnUp_Click);
			// 
			// _ckItalic
			// 
			this._ckItalic.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._ckItalic.Location = new System.Drawing.Point(170, 47);
			this._ckItalic.Name = "_ckItalic";
			this._ckItalic.Size = new System.Drawing.Size(95, 18);
			this._ckItalic.TabIndex = 14;
			this._ckItalic.Text = "Texte Italique";
			this._ckItalic.CheckedChanged += new System.EventHandler(this._ckItalic_CheckedChanged);
			// 
			// _ckBold
			// 
			this._ckBold.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this._ckBold.Location = new System.Drawing.Point(170, 20);
			this._ckBold.Name = "_ckBold";
			this._ckBold.Size = new System.Drawing.Size(95, 18);
			this._ckBold.TabIndex = 13;
			this._ckBold.Text = "Texte Gras";
			this._ckBold.CheckedChanged += new System.EventHandler(this._ckBold_CheckedChanged);
			// 
			// _comboColumn
			// 
			this._comboColumn.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this._comboColumn.Location = new System.Drawing.Point(322, 14);
			this._comboColumn.Name = "_comboColumn";
			this._comboColumn.Size = new System.Drawing.Size(196, 20);
			this._comboColumn.TabIndex = 11;
			this._comboColumn.SelectedIndexChanged += new System.EventHandler(this._comboColumn_SelectedIndexChanged);
			// 
			// _txtValeur
			// 
			this._txtValeur.Location = new System.Drawing.Point(322, 69);
			this._txtValeur.Name = "_txtValeur";
			this._txtValeur.Size = new System.Drawing.Size(195, 20);
			this._txtValeur.TabIndex = 10;
			this._txtValeur.TextChanged += new System.EventHandler(this._txtValeur_TextChanged);
			// 
			// _btnColor
			// 
			// 
			// _btnColor.ColorPicker
			// 
			this._btnColor.ColorPicker.AutomaticButtonText = "Automatique";
			this._btnColor.ColorPicker.BorderStyle = Janus.Windows.UI.BorderStyle.None;
			this._btnColor.ColorPicker.Location = new System.Drawing.Point(0, 0);
			this._btnColor.ColorPicker.MoreColorsButtonText = "Plus de couleurs";
			this._btnColor.ColorPicker.Name = "";
			this._btnColor.ColorPicker.ShowMoreColorsButton = false;
			this._btnColor.ColorPicker.ShowToolTips = false;
			this._btnColor.ColorPicker.Size = new System.Drawing.Size(100, 100);
			this._btnColor.ColorPicker.TabIndex = 0;
			this._btnColor.ColorPicker.SelectedColorChanged += new System.EventHandler(this.uiColorButton1_ColorPicker_SelectedColorChanged);
			this._btnColor.HighlightActiveButton = false;
			this._btnColor.Location = new System.Drawing.Point(89, 17);
			this._btnColor.Name = "_btnColor";
			this._btnColor.Size = new System.Drawing.Size(45, 26);
			this._btnColor.TabIndex = 9;
			this._btnColor.UseColorName = false;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(6, 25);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(69, 13);
			this.label4.TabIndex = 8;
			this.label4.Text = "Couleur texte";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(239, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(37, 13);
			this.label3.TabIndex = 7;
			this.label3.Text = "Valeur";
			// 
			// _comboComparateur
			// 
			this._comboComparateur.ComboStyle = Janus.Windows.EditControls.ComboStyle.DropDownList;
			this._comboComparateur.Location = new System.Drawing.Point(322, 41);
			this._comboComparateur.Name = "_comboComparateur";
			this._comboComparateur.Size = new System.Drawing.Size(196, 20);
			this._comboComparateur.TabIndex = 6;
			this._comboComparateur.SelectedIndexChanged += new System.EventHandler(this._comboComparateur_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(239, 45);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(67, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "Comparateur";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(239, 18);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(46, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Colonne";
			// 
			// _btnDelete
			// 
			this._btnDelete.Location = new System.Drawing.Point(76, 185);
			this._btnDelete.Name = "_btnDelete";
			this._btnDelete.Size = new System.Drawing.Size(58, 28);
			this._btnDelete.TabIndex = 2;
			this._btnDelete.Text = "Supprimer";
			this._btnDelete.Click += new System.EventHandler(this._btnDelete_Click);
			// 
			// _btnAdd
			// 
			this._btnAdd.Location = new System.Drawing.Point(12, 185);
			this._btnAdd.Name = "_btnAdd";
			this._btnAdd.Size = new System.Drawing.Size(58, 28);
			this._btnAdd.TabIndex = 1;
			this._btnAdd.Text = "Ajouter";
			this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
			// 
			// uiPanelManager1
			// 
			this.uiPanelManager1.ContainerControl = this;
			this.uiPanelManager1.PanelPadding.Bottom = 0;
			this.uiPanelManager1.PanelPadding.Left = 0;
			this.uiPanelManager1.PanelPadding.Right = 0;
			this.uiPanelManager1.PanelPadding.Top = 0;
			this.uiPanel0.Id = new System.Guid("03698c11-ed16-4033-82f0-4a0887ff6473");
			this.uiPanelManager1.Panels.Add(this.uiPanel0);
			this.uiPanelManager1.BeginPanelInfo();
			this.uiPanelManager1.AddDockPanelInfo(new System.Guid("03698c11-ed16-4033-82f0-4a0887ff6473"), Janus.Windows.UI.Dock.PanelDockStyle.Fill, new System.Drawing.Size(529, 224), true);
			this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("03698c11-ed16-4033-82f0-4a0887ff6473"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
			this.uiPanelManager1.EndPanelInfo();
			// 
			// uiPanel0
			// 
			this.uiPanel0.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
			this.uiPanel0.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.UseMargins;
			this.uiPanel0.InnerContainer = this.uiPanel0Container;
			this.uiPanel0.Location = new System.Drawing.Point(0, 0);
			this.uiPanel0.Name = "uiPanel0";
			this.uiPanel0.Size = new System.Drawing.Size(529, 224);
			this.uiPanel0.TabIndex = 4;
			this.uiPanel0.Text = "Panel 0";
			// 
			// uiPanel0Container
			// 
			this.uiPanel0Container.Location = new System.Drawing.Point(0, 0);
			this.uiPanel0Container.Name = "uiPanel0Container";
			this.uiPanel0Container.Size = new System.Drawing.Size(529, 224);
			this.uiPanel0Container.TabIndex = 0;
			// 
			// _calendar
			// 
			this._calendar.DateFormat = Janus.Windows.CalendarCombo.DateFormat.Custom;
			// 
			// _calendar
			// 
			this._calendar.DropDownCalendar.Name = "";
			this._calendar.Location = new System.Drawing.Point(322, 69);
			this._calendar.Name = "_calendar";
			this._calendar.Nullable = true;
			this._calendar.Size = new System.Drawing.Size(195, 20);
			this._calendar.TabIndex = 18;
			this._calendar.Visible = false;
			this._calendar.ValueChanged += new System.EventHandler(this._calendar_ValueChanged);
			// 
			// _numValue
			// 
			this._numValue.BorderStyle = Janus.Windows.GridEX.BorderStyle.FlatBorder;
			this._numValue.DecimalDigits = 0;
			this._numValue.EditMode = Janus.Windows.GridEX.NumericEditMode.LongInteger;
			this._numValue.Location = new System.Drawing.Point(322, 69);
			this._numValue.Name = "_numValue";
			this._numValue.Size = new System.Drawing.Size(195, 20);
			this._numValue.TabIndex = 19;
			this._numValue.Text = "0";
			this._numValue.Value = new decimal(new int[] { 0, 0, 0, 0 });
			this._numValue.Visible = false;
			this._numValue.ValueChanged += new System.EventHandler(this._numValue_ValueChanged);
			// 
			// _btnBackColor
			// 
			// 
			// _btnBackColor.ColorPicker
			// 
			this._btnBackColor.ColorPicker.BorderStyle = Janus.Windows.UI.BorderStyle.None;
			this._btnBackColor.ColorPicker.Location = new System.Drawing.Point(0, 0);
			this._btnBackColor.ColorPicker.MoreColorsButtonText = "Plus de couleurs";
			this._btnBackColor.ColorPicker.Name = "";
			this._btnBackColor.ColorPicker.ShowMoreColorsButton = false;
			this._btnBackColor.ColorPicker.ShowToolTips = false;
			this._btnBackColor.ColorPicker.Size = new System.Drawing.Size(100, 100);
			this._btnBackColor.ColorPicker.TabIndex = 0;
			this._btnBackColor.ColorPicker.SelectedColorChanged += new System.EventHandler(this.uiColorButton1_ColorPicker_SelectedColorChanged_1);
			this._btnBackColor.HighlightActiveButton = false;
			this._btnBackColor.Location = new System.Drawing.Point(89, 49);
			this._btnBackColor.Name = "_btnBackColor";
			this._btnBackColor.Size = new System.Drawing.Size(45, 26);
			this._btnBackColor.TabIndex = 21;
			this._btnBackColor.UseColorName = false;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(6, 57);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(67, 13);
			this.label5.TabIndex = 20;
			this.label5.Text = "Couleur fond";
			// 
			// uiGroupBox1
			// 
			this.uiGroupBox1.Controls.Add(this.label4);
			this.uiGroupBox1.Controls.Add(this._btnBackColor);
			this.uiGroupBox1.Controls.Add(this._btnColor);
			this.uiGroupBox1.Controls.Add(this.label5);
			this.uiGroupBox1.Controls.Add(this._ckBold);
			this.uiGroupBox1.Controls.Add(this._ckItalic);
			this.uiGroupBox1.Location = new System.Drawing.Point(237, 95);
			this.uiGroupBox1.Name = "uiGroupBox1";
			this.uiGroupBox1.Size = new System.Drawing.Size(280, 79);
			this.uiGroupBox1.TabIndex = 22;
			this.uiGroupBox1.Text = "Style";
			// 
			// EaiFormGridConditions
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new System.Drawing.Size(529, 262);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.uiPanel0);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EaiFormGridConditions";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Formatage conditionnel";
			this.panel1.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
			this.uiPanel0.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiGroupBox1)).EndInit();
			this.uiGroupBox1.ResumeLayout(false);
			this.uiGroupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private Janus.Windows.EditControls.UIButton _btnDelete;
		private Janus.Windows.EditControls.UIButton _btnAdd;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Janus.Windows.EditControls.UIComboBox _comboComparateur;
		private System.Windows.Forms.Label label3;
		private Janus.Windows.EditControls.UIColorButton _btnColor;
		private System.Windows.Forms.Label label4;
		private Janus.Windows.EditControls.UIButton _btnCancel;
		private Janus.Windows.EditControls.UIButton _btnOk;
		private Janus.Windows.GridEX.EditControls.MaskedEditBox _txtValeur;
		private Janus.Windows.EditControls.UIComboBox _comboColumn;
		private Janus.Windows.EditControls.UICheckBox _ckBold;
		private Janus.Windows.EditControls.UICheckBox _ckItalic;
		private Janus.Windows.EditControls.UIButton _btnDown;
		private Janus.Windows.EditControls.UIButton _btnUp;
		private Janus.Windows.UI.Dock.UIPanel uiPanel0;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private System.Windows.Forms.ListBox _lv;
		private Janus.Windows.CalendarCombo.CalendarCombo _calendar;
		private Janus.Windows.GridEX.EditControls.NumericEditBox _numValue;
		private Janus.Windows.EditControls.UIColorButton _btnBackColor;
		private System.Windows.Forms.Label label5;
		private Janus.Windows.EditControls.UIGroupBox uiGroupBox1;
	}
}
