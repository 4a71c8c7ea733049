using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;

using System.Windows.Forms;
using Eai.Services.Archives.Model.Archive;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Janus.Windows.GridEX;
using Janus.Windows.UI.Dock;
using Syncfusion.Windows.Forms.Tools;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.DateTime;
using Ubiquis.Kernel.Meta;

namespace Eai.Services.Archives.Desktop
{
	class EaiArchivagePage : EaiGridPage
	{
		private System.ComponentModel.IContainer components;

        private ImageList _imageList;
        private ImageList _imagelistStateArchive;
        private ImageList _imagelistStatearchiveItem;
        private FlowLayout flowLayout1;
        private UIPanelManager uiPanelManager1;
        private UIPanelGroup uiPanel0;
        private UIPanel uiPanel1;
        private UIPanelInnerContainer uiPanel1Container;
        private UIPanel uiPanel3;
        private UIPanelInnerContainer uiPanel3Container;
        private UIPanel uiPanel4;
        private UIPanelInnerContainer uiPanel4Container;
        private Panel panel3;
        private Panel panel2;
        private EaiFormListeArchives _userPageUpArchive;
        private Janus.Windows.EditControls.UIButton _btnCopier;
        private Janus.Windows.EditControls.UIButton _btnImporter;
        private Janus.Windows.EditControls.UIButton _btnCreer;
        private Janus.Windows.EditControls.UIButton _btnLancer;
        private UIPanelGroup panel5;
        private UIPanel uiPanel6;
        private UIPanelInnerContainer uiPanel6Container;
        private UIPanel uiPanel2;
        private UIPanelInnerContainer uiPanel2Container;
        private ImageList _imagesTreeview;
        private EaiFormIdentification _userPageDownIdentification;
        private EaiFormSuiviPeriodique _userPageUpSuivi;
        private EaiFormTableMatiere _userPageDownMatiere;


        private IArchiveManager _managerArchive;
        private IEaiSharedManager _sharedManager;
        private string _filterTypeApp;
        private ArchiveDesktopService _desktopService;
        private GridEXLayout _gridEXDefaultLayout;
        private EaiGridConfig _gridConfig;
        private GridEXFilterCondition _filter;

        /// <summary>
        /// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EaiArchivagePage));
            this._imageList = new System.Windows.Forms.ImageList(this.components);
            this._imagelistStateArchive = new System.Windows.Forms.ImageList(this.components);
            this._imagelistStatearchiveItem = new System.Windows.Forms.ImageList(this.components);
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this._btnLancer = new Janus.Windows.EditControls.UIButton();
            this._btnCopier = new Janus.Windows.EditControls.UIButton();
            this._btnImporter = new Janus.Windows.EditControls.UIButton();
            this._btnCreer = new Janus.Windows.EditControls.UIButton();
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this._userPageUpArchive = new Eai.Services.Archives.Desktop.EaiFormListeArchives();
            this.panel5 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel2 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel2Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanel6 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel6Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanel3 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel3Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiPanel4 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel4Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this._imagesTreeview = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).BeginInit();
            this.uiPanel1.SuspendLayout();
            this.uiPanel1Container.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).BeginInit();
            this.uiPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel6)).BeginInit();
            this.uiPanel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).BeginInit();
            this.uiPanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel4)).BeginInit();
            this.uiPanel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // _imageList
            // 
            this._imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageList.ImageStream")));
            this._imageList.TransparentColor = System.Drawing.Color.Transparent;
            this._imageList.Images.SetKeyName(0, "Directarchivage.bmp");
            this._imageList.Images.SetKeyName(1, "Accessibilité 16.png");
            // 
            // _imagelistStateArchive
            // 
            this._imagelistStateArchive.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imagelistStateArchive.ImageStream")));
            this._imagelistStateArchive.TransparentColor = System.Drawing.Color.Transparent;
            this._imagelistStateArchive.Images.SetKeyName(0, "Ico_AFaire.png");
            this._imagelistStateArchive.Images.SetKeyName(1, "Ico_Fait.png");
            this._imagelistStateArchive.Images.SetKeyName(2, "Ico_EnCours.png");
            // 
            // _imagelistStatearchiveItem
            // 
            this._imagelistStatearchiveItem.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imagelistStatearchiveItem.ImageStream")));
            this._imagelistStatearchiveItem.TransparentColor = System.Drawing.Color.Transparent;
            this._imagelistStatearchiveItem.Images.SetKeyName(0, "Burn_todo2.png");
            this._imagelistStatearchiveItem.Images.SetKeyName(1, "Burn_error2.png");
            this._imagelistStatearchiveItem.Images.SetKeyName(2, "Burn_OK.png");
            this._imagelistStatearchiveItem.Images.SetKeyName(3, "Burn_doc.png");
            this._imagelistStatearchiveItem.Images.SetKeyName(4, "Burn_nodoc.png");
            // 
            // flowLayout1
            // 
            ((Syncfusion.Windows.Forms.Tools.LayoutManager)(this.flowLayout1)).ContainerControl = this.panel3;
            ((Syncfusion.Windows.Forms.Tools.LayoutManager)(this.flowLayout1)).TopMargin = 3;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this._btnLancer);
            this.panel3.Controls.Add(this._btnCopier);
            this.panel3.Controls.Add(this._btnImporter);
            this.panel3.Controls.Add(this._btnCreer);
            this.panel3.Cursor = System.Windows.Forms.Cursors.Default;
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 237);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(631, 31);
            this.panel3.TabIndex = 1;
            // 
            // _btnLancer
            // 
            this._btnLancer.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnLancer.HighlightActiveButton = false;
            this._btnLancer.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Right;
            this._btnLancer.Location = new System.Drawing.Point(154, 3);
            this._btnLancer.Name = "_btnLancer";
            this._btnLancer.ShowFocusRectangle = false;
            this._btnLancer.Size = new System.Drawing.Size(100, 23);
            this._btnLancer.TabIndex = 9;
            this._btnLancer.Text = "Graver/Enregistrer";
            this._btnLancer.Click += new System.EventHandler(this._btnLancer_Click);
            // 
            // _btnCopier
            // 
            this._btnCopier.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._btnCopier.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnCopier.HighlightActiveButton = false;
            this._btnCopier.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Right;
            this._btnCopier.Location = new System.Drawing.Point(259, 3);
            this._btnCopier.Name = "_btnCopier";
            this._btnCopier.ShowFocusRectangle = false;
            this._btnCopier.Size = new System.Drawing.Size(69, 23);
            this._btnCopier.TabIndex = 12;
            this._btnCopier.Text = "Copier";
            this._btnCopier.Visible = false;
            this._btnCopier.Click += new System.EventHandler(this._btnCopier_Click);
            // 
            // _btnImporter
            // 
            this._btnImporter.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnImporter.HighlightActiveButton = false;
            this._btnImporter.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Right;
            this._btnImporter.Location = new System.Drawing.Point(333, 3);
            this._btnImporter.Name = "_btnImporter";
            this._btnImporter.ShowFocusRectangle = false;
            this._btnImporter.Size = new System.Drawing.Size(69, 23);
            this._btnImporter.TabIndex = 11;
            this._btnImporter.Text = "Importer";
            this._btnImporter.Click += new System.EventHandler(this._btnImporter_Click);
            // 
            // _btnCreer
            // 
            this._btnCreer.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnCreer.HighlightActiveButton = false;
            this._btnCreer.ImageHorizontalAlignment = Janus.Windows.EditControls.ImageHorizontalAlignment.Right;
            this._btnCreer.Location = new System.Drawing.Point(407, 3);
            this._btnCreer.Name = "_btnCreer";
            this._btnCreer.ShowFocusRectangle = false;
            this._btnCreer.Size = new System.Drawing.Size(69, 23);
            this._btnCreer.TabIndex = 10;
            this._btnCreer.Text = "Créer";
            this._btnCreer.Click += new System.EventHandler(this._btnCreer_Click);
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.PanelPadding.Bottom = 0;
            this.uiPanelManager1.PanelPadding.Left = 0;
            this.uiPanelManager1.PanelPadding.Right = 0;
            this.uiPanelManager1.PanelPadding.Top = 0;
            this.uiPanelManager1.SplitterSize = 2;
            this.uiPanel0.Id = new System.Guid("6faf64f4-3b62-4c23-9c58-1b5e4df58237");
            this.uiPanel0.StaticGroup = true;
            this.uiPanel1.Id = new System.Guid("01817f67-7412-4e1d-a483-fdff50371b54");
            this.uiPanel0.Panels.Add(this.uiPanel1);
            this.panel5.Id = new System.Guid("ae71a65b-8419-45dc-8d7d-02695d018a51");
            this.panel5.StaticGroup = true;
            this.uiPanel2.Id = new System.Guid("0dadaf2f-195e-4533-a862-69547ad83584");
            this.panel5.Panels.Add(this.uiPanel2);
            this.uiPanel6.Id = new System.Guid("4531b2e0-4f4a-4401-80a4-d3f683dd8b59");
            this.panel5.Panels.Add(this.uiPanel6);
            this.uiPanel0.Panels.Add(this.panel5);
            this.uiPanelManager1.Panels.Add(this.uiPanel0);
            // 
            // Design Time Panel Info:
            // 
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("6faf64f4-3b62-4c23-9c58-1b5e4df58237"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(631, 538), true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("01817f67-7412-4e1d-a483-fdff50371b54"), new System.Guid("6faf64f4-3b62-4c23-9c58-1b5e4df58237"), 532, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("ae71a65b-8419-45dc-8d7d-02695d018a51"), new System.Guid("6faf64f4-3b62-4c23-9c58-1b5e4df58237"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, true, 532, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("0dadaf2f-195e-4533-a862-69547ad83584"), new System.Guid("ae71a65b-8419-45dc-8d7d-02695d018a51"), -1, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("4531b2e0-4f4a-4401-80a4-d3f683dd8b59"), new System.Guid("ae71a65b-8419-45dc-8d7d-02695d018a51"), -1, true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("6faf64f4-3b62-4c23-9c58-1b5e4df58237"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("01817f67-7412-4e1d-a483-fdff50371b54"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("4c8f9626-4fff-4ee4-bef2-a7423c8b2db5"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("ae71a65b-8419-45dc-8d7d-02695d018a51"), Janus.Windows.UI.Dock.PanelGroupStyle.Tab, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("0dadaf2f-195e-4533-a862-69547ad83584"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("4531b2e0-4f4a-4401-80a4-d3f683dd8b59"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            // 
            // uiPanel0
            // 
            this.uiPanel0.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.Location = new System.Drawing.Point(0, 0);
            this.uiPanel0.Margin = new System.Windows.Forms.Padding(0);
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.Size = new System.Drawing.Size(631, 538);
            this.uiPanel0.TabIndex = 4;
            this.uiPanel0.Text = "Panel 0";
            // 
            // uiPanel1
            // 
            this.uiPanel1.BorderCaption = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.ContainerPanel;
            this.uiPanel1.InnerContainer = this.uiPanel1Container;
            this.uiPanel1.Location = new System.Drawing.Point(0, 0);
            this.uiPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new System.Drawing.Size(631, 268);
            this.uiPanel1.TabIndex = 4;
            this.uiPanel1.Text = "Panel 1";
            // 
            // uiPanel1Container
            // 
            this.uiPanel1Container.Controls.Add(this.panel2);
            this.uiPanel1Container.Controls.Add(this.panel3);
            this.uiPanel1Container.Location = new System.Drawing.Point(0, 0);
            this.uiPanel1Container.Margin = new System.Windows.Forms.Padding(0);
            this.uiPanel1Container.Name = "uiPanel1Container";
            this.uiPanel1Container.Size = new System.Drawing.Size(631, 268);
            this.uiPanel1Container.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this._userPageUpArchive);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(631, 237);
            this.panel2.TabIndex = 2;
            // 
            // _userPageUpArchive
            // 
            this._userPageUpArchive.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._userPageUpArchive.Dock = System.Windows.Forms.DockStyle.Fill;
            this._userPageUpArchive.Location = new System.Drawing.Point(0, 0);
            this._userPageUpArchive.Margin = new System.Windows.Forms.Padding(0);
            this._userPageUpArchive.Name = "_userPageUpArchive";
            this._userPageUpArchive.Size = new System.Drawing.Size(631, 237);
            this._userPageUpArchive.TabIndex = 3;
            // 
            // panel5
            // 
            this.panel5.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.panel5.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.Tab;
            this.panel5.Location = new System.Drawing.Point(0, 270);
            this.panel5.Margin = new System.Windows.Forms.Padding(0);
            this.panel5.Name = "panel5";
            this.panel5.SelectedPanel = this.uiPanel2;
            this.panel5.Size = new System.Drawing.Size(631, 268);
            this.panel5.TabAlignment = Janus.Windows.UI.Dock.TabAlignment.Bottom;
            this.panel5.TabIndex = 4;
            // 
            // uiPanel2
            // 
            this.uiPanel2.BorderPanel = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanel2.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.ContainerPanel;
            this.uiPanel2.InnerContainer = this.uiPanel2Container;
            this.uiPanel2.Location = new System.Drawing.Point(0, 19);
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.Size = new System.Drawing.Size(631, 249);
            this.uiPanel2.TabIndex = 4;
            this.uiPanel2.Text = "Table des matières";
            // 
            // uiPanel2Container
            // 
            this.uiPanel2Container.Location = new System.Drawing.Point(1, 1);
            this.uiPanel2Container.Name = "uiPanel2Container";
            this.uiPanel2Container.Size = new System.Drawing.Size(629, 247);
            this.uiPanel2Container.TabIndex = 0;
            // 
            // uiPanel6
            // 
            this.uiPanel6.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel6.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.ContainerPanel;
            this.uiPanel6.InnerContainer = this.uiPanel6Container;
            this.uiPanel6.Location = new System.Drawing.Point(0, 19);
            this.uiPanel6.Name = "uiPanel6";
            this.uiPanel6.Size = new System.Drawing.Size(631, 249);
            this.uiPanel6.TabIndex = 4;
            this.uiPanel6.Text = "Identification";
            // 
            // uiPanel6Container
            // 
            this.uiPanel6Container.Location = new System.Drawing.Point(1, 1);
            this.uiPanel6Container.Name = "uiPanel6Container";
            this.uiPanel6Container.Size = new System.Drawing.Size(629, 247);
            this.uiPanel6Container.TabIndex = 0;
            // 
            // uiPanel3
            // 
            this.uiPanel3.InnerContainer = this.uiPanel3Container;
            this.uiPanel3.Location = new System.Drawing.Point(0, 0);
            this.uiPanel3.Name = "uiPanel3";
            this.uiPanel3.Size = new System.Drawing.Size(625, 245);
            this.uiPanel3.TabIndex = 4;
            this.uiPanel3.Text = "Panel 3";
            // 
            // uiPanel3Container
            // 
            this.uiPanel3Container.Location = new System.Drawing.Point(0, 0);
            this.uiPanel3Container.Name = "uiPanel3Container";
            this.uiPanel3Container.Size = new System.Drawing.Size(625, 245);
            this.uiPanel3Container.TabIndex = 0;
            // 
            // uiPanel4
            // 
            this.uiPanel4.InnerContainer = this.uiPanel4Container;
            this.uiPanel4.Location = new System.Drawing.Point(0, 0);
            this.uiPanel4.Name = "uiPanel4";
            this.uiPanel4.Size = new System.Drawing.Size(625, 245);
            this.uiPanel4.TabIndex = 4;
            this.uiPanel4.Text = "Panel 4";
            // 
            // uiPanel4Container
            // 
            this.uiPanel4Container.Location = new System.Drawing.Point(0, 0);
            this.uiPanel4Container.Name = "uiPanel4Container";
            this.uiPanel4Container.Size = new System.Drawing.Size(625, 245);
            this.uiPanel4Container.TabIndex = 0;
            // 
            // _imagesTreeview
            // 
            this._imagesTreeview.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imagesTreeview.ImageStream")));
            this._imagesTreeview.TransparentColor = System.Drawing.Color.Transparent;
            this._imagesTreeview.Images.SetKeyName(0, "archives.png");
            this._imagesTreeview.Images.SetKeyName(1, "archives.png");
            // 
            // EaiArchivagePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uiPanel0);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "EaiArchivagePage";
            this.Size = new System.Drawing.Size(631, 538);
            this.Controls.SetChildIndex(this.uiPanel0, 0);
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
            this.uiPanel1.ResumeLayout(false);
            this.uiPanel1Container.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panel5)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).EndInit();
            this.uiPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel6)).EndInit();
            this.uiPanel6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel3)).EndInit();
            this.uiPanel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel4)).EndInit();
            this.uiPanel4.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IEaiSharedManager SharedManager
        {
            get { return _sharedManager; }
        }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IArchiveManager ManagerArchive
        {
            get { return _managerArchive; }
            set { _managerArchive = value; }
        }

        public EaiFormListeArchives FollowArchive
        {
            get
            {
                return this._userPageUpArchive;
            }
        }

        public EaiArchivagePage()
        {
            InitializeComponent();
        }

        public EaiArchivagePage(IEaiMainManager manager, ArchiveDesktopService desktopService,
	                                 IArchiveManager managerArchive) : base(desktopService)
        {
            _managerArchive = managerArchive;
            _desktopService = desktopService;
            _sharedManager = manager.SharedManager;

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            _init();
            EaiMainForm eaiMainForm = desktopService.DesktopManager.MainForm;
            _btnCopier.VisualStyleManager                = eaiMainForm.VisualStyleManager;
            _btnCreer.VisualStyleManager                = eaiMainForm.VisualStyleManager;
            _btnImporter.VisualStyleManager                = eaiMainForm.VisualStyleManager;
            _btnLancer.VisualStyleManager                = eaiMainForm.VisualStyleManager;
            uiPanelManager1.VisualStyleManager        = eaiMainForm.VisualStyleManager;
            
            this.panel2.Focus();

            this._userPageUpArchive.InitializeManager(_managerArchive, _sharedManager);

            CurrentGrid = this._userPageUpArchive.GridArchive;

            GridEXLayout layout = new GridEXLayout();
            layout.LayoutString = Eai.Services.Archives.Desktop.Properties.Resources.gridlayout;
            CurrentGrid.DesignTimeLayout = layout;
            _gridEXDefaultLayout = layout.CloneLayout(true);
            
            ApplyDefaultStyle(CurrentGrid);
            // ---- récupération de la configuration de la grille.
            _loadGridContext();

            this.panel5.MinimumSize = new Size(200, 150);

            this._userPageUpSuivi = new EaiFormSuiviPeriodique();
            this._userPageUpSuivi.Dock = DockStyle.Fill;


            this._userPageDownIdentification = new EaiFormIdentification(this);
            this._userPageDownIdentification.Dock = DockStyle.Fill;

            this._userPageDownMatiere = new EaiFormTableMatiere(this);
            this._userPageDownMatiere.Dock = DockStyle.Fill;


            this.uiPanel6Container.Controls.Add(this._userPageDownIdentification);
            this.uiPanel2Container.Controls.Add(this._userPageDownMatiere);


            _userPageUpArchive.GridArchive.ImageList = this._imagelistStatearchiveItem;
            _userPageUpArchive.GridArchive.AllowAddNew = InheritableBoolean.False;
            _userPageUpArchive.GridArchive.OwnerDrawnAreas = GridEXOwnerDrawnArea.GroupRows;
            _userPageUpArchive.GridArchive.DragEnter += new DragEventHandler(OnGridArchiveDragEnter);
            _userPageUpArchive.GridArchive.RowDrag += new RowDragEventHandler(OnGridArchiveRowDrag);
            _userPageUpArchive.GridArchive.ColumnMoved += new ColumnActionEventHandler(OnGridColumnMoved);
            _userPageUpArchive.GridArchive.DrawGridArea += new DrawGridAreaEventHandler(OnGridArchiveDrawArea);
            _userPageUpArchive.GridArchive.ApplyingFilter += new CancelEventHandler(OnGridApplyingFilter);
            _userPageUpArchive.GridArchive.ClearFilterButtonClick += new ColumnActionEventHandler(OnGridClearButtonClick);

            this._btnImporter.Visible = false;
        }

        /// <summary>
        /// This function copies selected Ids to the clipboard.
        /// </summary>
        protected override void CopyIdToClipboard()
        {
            ArrayList list = new ArrayList();
            foreach (GridEXSelectedItem selectedItem in _userPageUpArchive.GridArchive.SelectedItems)
            {
                EaiGridRow eaiGridRow = selectedItem.GetRow().DataRow as EaiGridRow;
                if(eaiGridRow!=null)
                {
                    IArchive archive = eaiGridRow.UnderlyingObject as IArchive;
                    if (archive != null)
                    {
                        list.Add(archive.Identifiant);
                    }
                }
            }
            string[] ids = new string[list.Count];
            list.CopyTo(ids);
            string s = String.Join(";", ids);
            if (s.Length > 0)
            {
                Clipboard.SetText(s);
            }
        }

        private void OnGridArchiveDrawArea(object sender, DrawGridAreaEventArgs e)
        {
            if ((e.Column.Key == "Status" || e.Column.Key == "State") && (e.Row != null && e.Row.DataRow!=null))
            {
                if (e.GridArea != OwnerDrawnArea.GroupCaption)
                {
                    e.Column.Caption = "";

                    e.Handled = true;

                    e.PaintBackground();

                    EaiGridRow row = e.Row.DataRow as EaiGridRow;
                    int imgIndex = (int)row.GetField("IconIndex");
                    e.Row.Cells[e.Column.Key].Column.CellStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
                    e.Row.Cells[e.Column.Key].ImageIndex = imgIndex;
                    ImageList stateImages = e.Column.Key == "Status" ? this._imagelistStateArchive : e.Row.GridEX.ImageList;
                    Image img = stateImages.Images[imgIndex];
                    e.Graphics.DrawImageUnscaled(img,
                        e.Bounds.X + 4,
                        (e.Bounds.Y + (e.Bounds.Height - img.Height) / 2));
                }
                else if(e.GridArea== OwnerDrawnArea.GroupCaption)
                {
                    e.Column.Caption = "Statut";
                }
            }
        }

        private void _init()
        {

        }

        protected override void OnGridDeletingRecords(object sender,System.ComponentModel.CancelEventArgs e)
        {
            if (!BarItemDeleteEnabled)
            {
                e.Cancel = true;
                return;
            }
            base.OnGridDeletingRecords(sender, e);
        }

		protected override void OnGridDoubleClick(object sender, System.EventArgs e)
		{
            GridEX gridArchive = _userPageUpArchive.GridArchive;
            GridArea ar = gridArchive.HitTest();
            if (ar == GridArea.Cell)
            {
                GridEXRow grow = gridArchive.GetRow();
                try
                {
                    object tmp = grow.DataRow;
                    if (tmp != null)
                    {
                        EaiGridRow singlerow = (EaiGridRow)tmp;
                        object obj = singlerow.UnderlyingObject;
                        if (obj is IArchive)
                        {
                            IArchive arc = (IArchive)obj;
                            if (arc != null)
                            {
                                int tag = EaiDesktopArchive.GetArchivesTag(_desktopService.DesktopManager);
                                object value = tag;
                                _desktopService.DesktopManager.SelectGroupPageWithCondition(value, "Archives", tag, StandardPageEnum.List, arc.Identifiant);
                            }
                        }
                    }
                }
                catch (Exception exc)
                {

                    UbiLog.Debug(exc);
                }
            }
		}

        private void OnGridArchiveRowDrag(object sender, RowDragEventArgs e)
        {
            GridEXRow row = _currentGrid.GetRow();
            if (row == null)
            {
                return;
            }
            EaiGridRow rowData = row.DataRow as EaiGridRow;
            if (rowData == null)
            {
                return;
            }
            if (rowData.UnderlyingObject is IArchive)
            {
                DoDragDrop("Archive", DragDropEffects.All);
            }
        }

        private void OnGridArchiveDragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.All;
        }

        public override int CountConfigurationPage
        {
            get
            {
                if (!ArchiveCapabilities.Instance.IsUsabledArchive())
                {
                    return 0;
                }
                return 1;

            }
        }

        public override object GetConfigurationPage(int numPage)
        {
            if (numPage == 0)
            {
                return new ArchiveTabOptions(_managerArchive);
            }
            else
            {
                return null;
            }
        }

        public override bool ArchiveEnabled()
        {
            return true;
        }

        public override bool RestoreEnabled()
        {
            return true;
        }

        public override bool CustomizePageEnabled()
        {
            return true;
        }

        public override bool SaveConfigurationEnabled()
        {
            return true;
        }

        public override bool FieldChooserEnabled()
        {
            return true;
        }

        public override void UpdateTreeHeader()
        {
            UbiList<IApplicationLaunch> lstApplications = _managerArchive.GetAllApplicationLaunchs();
            TreeNode parentNode = _tvHead.Nodes[0];
            parentNode.ImageIndex = 0;

            //On sauegarde les noeuds de type dossier
            ArrayList alTmp = new ArrayList();
            for (int i = 0; i < _tvHead.Nodes.Count; i++)
            {
                if (object.Equals(((EaiTagObject)_tvHead.Nodes[i].Tag).Type, TagTypeEnum.Directory))
                {
                    alTmp.Add(_tvHead.Nodes[i]);
                }
            }


            parentNode.SelectedImageIndex = 0;
            _tvHead.Nodes.Clear();
            _tvHead.Nodes.Add(parentNode);
            foreach (IApplicationLaunch app in lstApplications)
            {
                if (app.IsVisible)
                {
                    TreeNode tn = new TreeNode(app.ApplicationName);
                    EaiTagObject tag = new EaiTagObject(TagTypeEnum.Data, "Archives", app.CodeApplication);
                    tn.Tag = tag;
                    tn.ImageIndex = 1;
                    tn.SelectedImageIndex = 1;
                    _tvHead.Nodes.Add(tn);
                }
            }
            //On ajoute les noeuds de type dossier
            for (int i = 0; i < alTmp.Count; i++)
            {
                _tvHead.Nodes.Add((TreeNode)alTmp[i]);
            }
        }

        protected override void _tvHead_AfterSelect(object sender, TreeViewEventArgs e)
        {
            SelectHeadTree(e.Node);
        }

        public override bool IsElementToSave()
        {
            int nb = 0;

            if (EaiPreferences.ArchivagePagePurgerAuto)
            {
                string strDate = ComputePurgeDate("ArchivagePage");
                string strWhere = "CreationStamp <=  " + UbiTimestamp.DefaultDomain.FormatConstant(UbiTimestamp.DefaultDomain.ConvertValue(strDate));
                UbiList<IArchive> ltEncours = _managerArchive.GetAllArchives().SuchThat(strWhere);
                nb = ltEncours.Count;
            }
            return (nb > 0);
        }

        public override bool ClosePage()
        {
            _updateGridContext();
            // ---- Enregistrement de la configuration de la grille.
            _saveGridContext();

            if (_userPageUpArchive.GridArchive.IsFieldChooserVisible())
            {
                _userPageUpArchive.GridArchive.HideFieldChooser();
            }
            return base.ClosePage();
        }

        protected override void ExecSelectionChanged(GridEX grid)
        {
            try
            {
                base.ExecSelectionChanged(grid);

                if (_userPageDownIdentification == null)
                {
                    return;
                }

                GridEXRow grow = grid.GetRow();

                IArchive archive = null;
                if (grow != null && grow.DataRow != null)
                {
                    EaiGridRow egr = grow.DataRow as EaiGridRow;
                    object obj = egr.UnderlyingObject;

                    if (obj is IArchive)
                    {
                        archive = (IArchive)obj;
                    }
                    else if (obj is IArchiveSummaryItem)
                    {
                        archive = ((IArchiveSummaryItem)obj).Archive;
                    }
                }

                _userPageDownIdentification.SetArchive(archive);
                _userPageDownMatiere.RefreshTable();
            }
            catch (System.Exception ex)
            {

                UbiLog.Debug(ex);
            }
        }

        public override void UpdateUI()
        {
            bool emptyDataSource = !_hasDataRow();
            bool canDelete = false;

            bool rowEnable = _userPageUpArchive.GridArchive.SelectedItems.Count > 0;
            
            if(_userPageUpArchive.GridArchive.SelectedItems.Count == 1 && _userPageUpArchive.GridArchive.SelectedItems[0].RowType == RowType.GroupFooter)
            {
                rowEnable = false;
            }
            else
            {
                foreach (GridEXSelectedItem si in _userPageUpArchive.GridArchive.SelectedItems)
                {
                    if (si.Table == _userPageUpArchive.GridArchive.RootTable)
                    {
                        canDelete = true;
                        break;
                    }
                }
            }

            if (_userPageUpArchive.GridArchive.Row < 0 || !rowEnable)
            {
                _btnLancer.Enabled = false;
                _btnCopier.Enabled = false;
            }
            else
            {
                _btnLancer.Enabled = canDelete;
                _btnCopier.Enabled = canDelete;
            }
            this._btnCopier.Visible = false;

            BarItemDeleteEnabled = canDelete;
            BarItemPrintEnabled = rowEnable;
            BarItemArchiveEnabled = rowEnable;

            ManageBarItem(emptyDataSource, canDelete, rowEnable);

            bool canExpand = false;
            bool canCollapse = false;
            IsExpandOrCollapse(_userPageUpArchive.GridArchive, ref canExpand, ref canCollapse);
            _desktopService.DesktopManager.MainForm.BarItemExpandAll.Enabled = canExpand ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
            _desktopService.DesktopManager.MainForm.BarItemCollapseAll.Enabled = canCollapse ? Janus.Windows.UI.InheritableBoolean.True : Janus.Windows.UI.InheritableBoolean.False;
            this.RefreshArchiveText();
        }

        public override void LoadInfoFromWizard()
        {
            UpdateTreeHeader();
        }

        public override void RestoreDefaultView()
        {
            base.RestoreDefaultView();
            GridEX grid = new GridEX();
            grid.DesignTimeLayout = _gridEXDefaultLayout.CloneLayout(true);
            grid.AlternatingColors = false;
            grid.GridLines = GridLines.Horizontal;
            grid.GridLineStyle = GridLineStyle.Dotted;
            grid.FilterMode = FilterMode.Automatic;
            EaiGridConfig defaultConf = new EaiGridConfig();
            EaiSerializationTools.UpdateGridConfig(grid, defaultConf,true);
            EaiSerializationTools.LoadGridConfig(this._userPageUpArchive.GridArchive, defaultConf,true);
            TypeView = EaiGridTypeView.Liste;
        }


        public override bool DeleteDossierInfoSave(TreeNode tn)
        {
            DialogResult res = MessageBox.Show(this, EaiDesktopArchiveStrings.SaveInfoDelete(tn.Text),
                                                                ServiceCapabilities.Instance.FullApplicationName,
                                                                MessageBoxButtons.YesNo,
                                                                MessageBoxIcon.Warning,
                                                                MessageBoxDefaultButton.Button1,
                                                                0);
            if (res == DialogResult.Yes)
            {
                _deleteArchiveInfoSave(tn);
                return true;
            }

            return false;

        }

        private EaiGridConfig _memoConf;
        public override void CustomizePage()
        {
            EaiGridConfig conf = new EaiGridConfig();
            EaiSerializationTools.UpdateGridConfig(_userPageUpArchive.GridArchive, conf, true);
            
            _memoConf = conf;
            EaiApparenceDialog appForm = new EaiApparenceDialog(this, _userPageUpArchive.GridArchive, null, null);
            appForm.GridStyleChanged += new EventHandler(dialog_GridStyleChanged);
            appForm.GridStyleDefaultApplied += new EventHandler(dialog_GridStyleDefaultApplied);
            appForm.GridStyleCanceled += new EventHandler(dialog_GridStyleCanceled);

            appForm.ShowDialog(this);
            _memoConf = null;
        }

        private void dialog_GridStyleCanceled(object sender, EventArgs e)
        {
           EaiSerializationTools.LoadGridConfig(_userPageUpArchive.GridArchive, _memoConf, true);
        }

        protected override void RestoreSelectionFromFolder()
        {
            _changeFolderName("");
            DoSelectNode(_tvHead.Nodes[0]);
        }

        private void _tabPageUpArchive_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                GridEX currentDataGrid = (GridEX)sender;
                GridArea ga = currentDataGrid.HitTest(e.X, e.Y);

                if (currentDataGrid.View == Janus.Windows.GridEX.View.CardView)
                {
                    return;
                }
                if (currentDataGrid.View == Janus.Windows.GridEX.View.SingleCard)
                {
                    return;
                }
                if (ga == GridArea.CardHeader || ga == GridArea.RecordNavigator)
                {
                    if (currentDataGrid.View == Janus.Windows.GridEX.View.TableView)
                    {
                        return;
                    }
                }
                GridEXColumn column = currentDataGrid.ColumnFromPoint(e.X, e.Y);
                if (column != null)
                {
                    if (column.DataMember != "Identifiant")
                    {
                        PopupMenuTable.Show(currentDataGrid, e.Location);
                    }
                }
                else
                {
                    PopupMenuTable.Show(currentDataGrid, e.Location);
                }
            }
            else
            {
                base.OnMouseUp(e);
            }
        }

        private void _updateGrid()
        {
            if (this._userPageUpArchive.GridArchive.DataSource == null)
            {
                _initDatasource();
            }
            _currentGrid.SelectedItems.Clear();
            _currentGrid.RemoveFilters();
            if (_currentGrid.FilterRow != null)
            {
                _currentGrid.Row = _currentGrid.FilterRow.Position;
                for (int c = 0; c < _currentGrid.FilterRow.Cells.Count; c++)
                {
                    _currentGrid.FilterRow.Cells[c].Text = "";
                    _currentGrid.FilterRow.Cells[c].Value = null;
                }
            }


            BeginUpdateGrid();
            _loadGridContext();
            EndUpdateGrid();


            _formatColumns();

            _manageViewFromGrid();


            _updatePermanentFilter();

            _ajouteHeadNodeType();
        }

        private void _changeFolderName(string str)
        {
            ArrayList alSelected = (ArrayList)_getSelectedItem();
            if (alSelected.Count > 0)
            {
                foreach (IArchive archive in alSelected)
                {
                    archive.UpdateArchiveFolderTag(str);
                }
                _updatePermanentFilter();
            }
        }

        #region SelectedItem

        private IList _getSelectedItem()
        {
            return GetListSelectedItems(_userPageUpArchive.GridArchive, true);
        }

        #endregion


        private void _manageCopie()
        {
            GridEXRow currentRow = this._userPageUpArchive.GridArchive.GetRow();
            if (currentRow != null && currentRow.RowType == RowType.Record)
            {
                EaiGridRow gRow = (EaiGridRow)currentRow.DataRow;
                object obj = gRow.UnderlyingObject;
                if (obj is IArchive)
                {
                    IArchive archive = (IArchive)obj;
                    _openDialogToChoseAction(archive);
                }
            }
        }

        private void _openDialogToChoseAction(IArchive archive)
        {
            ArchiveFormStartup formm = new ArchiveFormStartup(ArchiveFormStartupEnum.bouton);
            if (formm.ShowDialog(_desktopService.DesktopManager.MainForm) == DialogResult.OK)
            {
                IArchive tmpArchive = archive;
                EaiLogin login = null;
                DialogResult res = DialogResult.OK;
                bool addsValue=false;
                login = this._sharedManager.GetLoginByServiceName(ArchiveCapabilities.Instance.AuthorizationPortalName + archive.Identifiant);
                switch (formm.TypeAction)
                {
                    case TypeActionGravageEnum.enregistrer:
                        if (archive.Status != ArchiveState.FinalCorrecting)
                        {
                            tmpArchive = archive.Duplicate();
                            if (login != null)
                            {
                                this._sharedManager.CreateLogin(ArchiveCapabilities.Instance.AuthorizationPortalName + tmpArchive.Identifiant,login.Login, login.DecryptPassword,true);
                            }
                            addsValue = true;
                        }

                        ArchiveDefArchive dlgAdd = new ArchiveDefArchive(_desktopService, _managerArchive, tmpArchive, formm.TypeAction);
                        res = dlgAdd.ShowDialog(this);
                        break;
                    case TypeActionGravageEnum.graver:
                        if (archive.Status != ArchiveState.FinalCorrecting)
                        {
                            tmpArchive = archive.Duplicate();
                            if (login != null)
                            {
                                _sharedManager.CreateLogin(ArchiveCapabilities.Instance.AuthorizationPortalName + tmpArchive.Identifiant, login.Login, login.DecryptPassword, true);
                            }
                            addsValue = true;
                        }
                        ArchiveDefArchive dlgAdd2 = new ArchiveDefArchive(_desktopService, _managerArchive, tmpArchive, formm.TypeAction);
                        res = dlgAdd2.ShowDialog(this);
                        break;
                }
                if (res == DialogResult.OK)
                {
                    if (addsValue)
                    {
                        AddElement(tmpArchive);
                    }
                    ModificationVisuelEtatArchive(_managerArchive.GetArchive(tmpArchive.Identifiant));
                }
                else
                {
                    if (addsValue)
                    {
                        UbiErrorContainer ubiError = new UbiErrorContainer();
                        _managerArchive.DeleteArchive(tmpArchive, ubiError);
                    }
                }
            }
        }

        private void _manageViewFromGrid()
        {
            if (_userPageUpArchive.GridArchive.View == Janus.Windows.GridEX.View.TableView)
            {
                TypeView = EaiGridTypeView.Liste;
            }
            else if (_userPageUpArchive.GridArchive.View == Janus.Windows.GridEX.View.CardView)
            {
                TypeView = EaiGridTypeView.Fiche;
            }
            else if (_userPageUpArchive.GridArchive.View == Janus.Windows.GridEX.View.SingleCard)
            {
                TypeView = EaiGridTypeView.Arborescence;
            }
        }

        private void _ajouteHeadNodeType()
        {
            bool bool_ = false;
            UbiList<IApplicationLaunch> appLaunch = _managerArchive.GetAllApplicationLaunchs();
            UbiList<IArchive> _t;
            foreach (IApplicationLaunch app in appLaunch)
            {
                _t = _managerArchive.GetAllArchives().SuchThat("CodeApp =" + UbiString.Quote(app.CodeApplication));
                if (_t.Count > 0)
                {
                    if (!app.IsVisible)
                    {
                        app.UpdateApplicationLaunchVisibleState(true);
                        bool_ = true;
                    }
                }
            }
            if (bool_)
            {
                UpdateTreeHeader();
                _desktopService.DesktopManager.MainForm.RefreshGroupBar();
            }
        }

        private void _miseAJourServiceTreeHead()
        {
            bool bool_ = false;
            foreach (TreeNode tn in new ArrayList(_tvHead.Nodes))
            {
                if (tn.Tag is EaiTagObject)
                {
                    EaiTagObject eto = tn.Tag as EaiTagObject;
                    if (eto.Type == TagTypeEnum.Data)
                    {
                        if (eto.Next != null)
                        {
                            UbiList<IArchive> _t = _managerArchive.GetAllArchives().SuchThat("CodeApp =" + UbiString.Quote(eto.Next.ToString()));
                            if (_t.Count == 0)
                            {
                                UbiList<IApplicationLaunch> _app = _managerArchive.GetAllApplicationLaunchs().SuchThat("CodeApplication = " + UbiString.Quote(eto.Next.ToString()));
                                _tvHead.Nodes.Remove(tn);
                                foreach (IApplicationLaunch a in _app)
                                {
                                    a.UpdateApplicationLaunchVisibleState(false);
                                }
                                bool_ = true;
                            }
                        }
                    }
                }
            }
            if (bool_)
            {
                _desktopService.DesktopManager.MainForm.RefreshGroupBar();
            }
        }

        private void _deleteArchiveInfoSave(TreeNode tnHead)
        {
            foreach (TreeNode tn in tnHead.Nodes)
            {
                _deleteArchiveInfoSave(tn);
            }
            UbiList<IArchive> _ltArchive = _managerArchive.GetArchives("FileSave=" + UbiString.Quote(tnHead.Text), null, null, false);
            if (_ltArchive.Count > 0)
            {
                foreach (IArchive arc in _ltArchive)
                {
                    _managerArchive.DeleteArchive(arc);
                }
            }
        }

        private void _setDossierDocumentText(TreeNode tn)
        {
            string name = "";
            int i = tn.FullPath.IndexOf('\\');
            if (i >= 0)
            {
                name = tn.FullPath.Substring(0, i) + " - ";
                if (i < tn.FullPath.Length)
                {
                    name += tn.FullPath.Substring(i + 1);
                }
            }
            else
            {
                name = tn.FullPath;
            }
            _desktopService.DesktopManager.MainForm.SetDocumentText(name);
        }


        private void dialog_GridStyleDefaultApplied(object sender, EventArgs e)
        {
            RestoreDefaultView();
        }

        private void dialog_GridStyleChanged(object sender, EventArgs e)
        {
            if (_userPageUpArchive.GridArchive.FilterMode != FilterMode.None)
            {
                _userPageUpArchive.GridArchive.FilterMode = FilterMode.Automatic;
            }
        }


        public override void RestoreSave(string fileName)
        {
        }

        public override void RestoreSave()
        {
            OpenFileDialog fdlg = new OpenFileDialog();
            string str = EaiPreferences.ArchivagePageFolderPurgeAuto;
            fdlg.InitialDirectory = str;
            fdlg.Filter = "Archives Sauvegardées (*.xml)|*.xml";
            fdlg.FilterIndex = 1;
            fdlg.RestoreDirectory = true;
            if (fdlg.ShowDialog() == DialogResult.OK)
            {
                RestoreSave(fdlg.FileName);
            }

        }

        public override bool SaveItems()
        {
            return true;
        }

        internal void AddElement(IArchive element)
        {
            try
            {
                EaiArchiveGridDataSource dataSource = (EaiArchiveGridDataSource)this._currentGrid.DataSource;
                object[] values = dataSource.GetIndexValue(element);
                EaiGridRow eaiGridRow = dataSource.GetGridRow(values);
                if (eaiGridRow == null)
                {
                    dataSource.Position = dataSource.Add(values);
                }
            }
            catch (System.Exception exc)
            {

                UbiLog.Debug(exc);
            }
        }

        public override string ApplicationTitle
        {
            get
            {
                return ServiceCapabilities.Instance.FullApplicationName + "Archive";
            }
        }

        public class EaiArchiveSummuryGridDataSource : EaiGridDataSource
        {
            public EaiArchiveSummuryGridDataSource(UbiManager manager) :
                base(typeof(IArchiveSummaryItem), manager)
            {
                AddComputedField("IconIndex", typeof(int), new ComputeEaiGridPropertyValueDelegate(this.GetIconIndex));
                AddComputedField("ItemStateLabel", typeof(int), new ComputeEaiGridPropertyValueDelegate(this.GetStateLabel));
            }


            private object GetStateLabel(EaiGridRow r, string name)
            {
                IArchiveSummaryItem item = (IArchiveSummaryItem)r.UnderlyingObject;
                object stateArchive = null;
                if (item != null)
                {
                    switch (item.ItemState)
                    {
                        case ArchiveItem.NotFound:
                            stateArchive = "En attente";
                            break;
                        case ArchiveItem.InProgress:
                            stateArchive = "Enregistré";
                            break;
                        case ArchiveItem.Finished:
                            stateArchive = "Absent";
                            break;
                    }
                }
                else
                {
                    stateArchive = "Absent";
                }
                return stateArchive;
            }

            private object GetIconIndex(EaiGridRow r, string name)
            {
                IArchiveSummaryItem item = (IArchiveSummaryItem)r.UnderlyingObject;
                int i = 1;
                if (item != null)
                {
                    ArchiveItem status = item.ItemState;
                    switch (status)
                    {
                        case ArchiveItem.NotFound:
                            i = 3;
                            break;
                        case ArchiveItem.InProgress:
                            i = 2;
                            break;
                        case ArchiveItem.Finished:
                            i = 4;
                            break;
                    }
                }
                else
                {
                    i = 4;
                }
                return i;
            }

            public override EaiGridDataSource CreateSubList(EaiGridRow row, System.Reflection.PropertyInfo pi)
            {
                return null;

            }

            public override string[] GetIndexNames()
            {
                return new string[] { "Identifiant" };
            }

            public override object FindObject(object[] key)
            {
                return ((IArchiveManager)_manager).GetArchiveSummaryItem((string)key[0]);
            }
        }
        public class EaiArchiveGridDataSource : EaiGridDataSource
        {
            public EaiArchiveGridDataSource(UbiManager manager) :
                base(typeof(IArchive), manager)
            {
                AddComputedField("IconIndex", typeof(int), new ComputeEaiGridPropertyValueDelegate(this.GetIconIndex));
            }
            
            private object GetIconIndex(EaiGridRow r, string name)
            {
                IArchive item = (IArchive)r.UnderlyingObject;
                int i = 1;
                if (item != null)
                {
                    switch (item.Status)
                    {
                        case ArchiveState.FinalCorrecting:
                            i = 0;
                            break;
                        case ArchiveState.InProgress:
                            i = 2;
                            break;
                        default:
                            i = 1;
                            break;
                    }
                }
                return i;

            }


            public override EaiGridDataSource CreateSubList(EaiGridRow row, System.Reflection.PropertyInfo pi)
            {
                EaiArchiveSummuryGridDataSource ds = new EaiArchiveSummuryGridDataSource(_manager);
                IArchive archive = (IArchive)row.UnderlyingObject;
                if (archive != null && archive.ArchiveSummuryItem.Count > 0)
                {
                    ds.SetDataSource(archive.ArchiveSummuryItem);
                }
                ds.BindingComplete += new BindingCompleteEventHandler(ds_BindingComplete);
                ds.DataError += new BindingManagerDataErrorEventHandler(ds_DataError);
                return ds;
            }

            void ds_DataError(object sender, BindingManagerDataErrorEventArgs e)
            {
                Console.WriteLine("ds_DataError" + e.Exception.Message);
            }

            void ds_BindingComplete(object sender, BindingCompleteEventArgs e)
            {
                Console.WriteLine("ds_BindingComplete" + e.ErrorText + e.Exception);
            }



            public override string[] GetIndexNames()
            {
                return new string[] { "Identifiant" };
            }

            public override object FindObject(object[] key)
            {
                return ((IArchiveManager)_manager).GetArchive((string)key[0]);

            }
        }

       private void ds_ListChanged(object sender, System.ComponentModel.ListChangedEventArgs e)
        {
            Console.WriteLine("ds_ListChanged");
        }
            
        private void ds_AddingNew(object sender, System.ComponentModel.AddingNewEventArgs e)
        {
            Console.WriteLine("ds_AddingNew");
        }

        private void ds_DataError(object sender, BindingManagerDataErrorEventArgs e)
        {
            Console.WriteLine("ds_DataError" + e.Exception.InnerException);
        }

        private void _initDatasource()
        {
            EaiArchiveGridDataSource ds = new EaiArchiveGridDataSource(_managerArchive);
            ds.AddingNew += new AddingNewEventHandler(ds_AddingNew);
            ds.ListChanged += new ListChangedEventHandler(ds_ListChanged);
            ds.BindingComplete += new BindingCompleteEventHandler(ds_BindingComplete);
            ds.DataError += new BindingManagerDataErrorEventHandler(ds_DataError);
            
            ds.SetDataSource(_managerArchive.GetAllArchives());
            ds.RaiseListChangedEvents = false;
            this._userPageUpArchive.GridArchive.SetDataBinding(ds, null);
            this._userPageUpArchive.GridArchive.Tables[1].DataMember = "ArchiveSummuryItem";
            // ---- Aactivation des events du binding source après affectation de la grille.
            ds.RaiseListChangedEvents = true;
        }

        private void ds_BindingComplete(object sender, BindingCompleteEventArgs e)
        {
            Console.WriteLine("ds_BindingComplete");
        }

        private void _formatColumns()
        {
            _userPageUpArchive.GridArchive.Hierarchical = true;
            _userPageUpArchive.GridArchive.RootTable.AllowChildTableGroups = InheritableBoolean.False;
	        _userPageUpArchive.GridArchive.RootTable.HideColumnsWhenGrouped = InheritableBoolean.True;
            _userPageUpArchive.GridArchive.RootTable.Columns["Status"].Position = 0;
            _userPageUpArchive.GridArchive.RootTable.Columns["Status"].AllowSort = false;
            _userPageUpArchive.GridArchive.RootTable.Columns["Status"].AllowRemove = InheritableBoolean.False;
            _userPageUpArchive.GridArchive.RootTable.Columns["Status"].AllowDrag = false;
            _userPageUpArchive.GridArchive.RootTable.Columns["Status"].OwnerDrawnMode = ColumnOwnerDrawnMode.All;
            _userPageUpArchive.GridArchive.Tables[1].Columns["State"].OwnerDrawnMode = ColumnOwnerDrawnMode.All;
            _userPageUpArchive.GridArchive.Tables[1].Columns["State"].Position = 0;
            _userPageUpArchive.GridArchive.Tables[1].Columns["State"].AllowSort = false;
            _userPageUpArchive.GridArchive.Tables[1].Columns["State"].AllowRemove = InheritableBoolean.False;
            _userPageUpArchive.GridArchive.Tables[1].Columns["State"].AllowDrag = false;
            _userPageUpArchive.GridArchive.Tables[1].AllowGroup = false;
        }

        public override void RefreshDisplay()
        {
            _desktopService.DesktopManager.MainForm.BarIE.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            _desktopService.DesktopManager.MainForm.BarJournal.Enabled = Janus.Windows.UI.InheritableBoolean.True;
            _updateGrid();
        }

        private bool _hasDataRow()
        {
            int row = _currentGrid.FirstRow;
            if (row >= 0)
            {
                try
                {
                    _currentGrid.GetRow(0);
                }
                catch
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private void OnGridClearButtonClick(object sender, ColumnActionEventArgs e)
        {
            _userPageUpArchive.GridArchive.FilterRow.Cells[e.Column].Text = "";
            _userPageUpArchive.GridArchive.FilterRow.Cells[e.Column].Value = null;
            _updatePermanentFilter();
        }

        private void OnGridApplyingFilter(object sender, CancelEventArgs e)
        {
            if (_canRaiseGridEvent > 0)
            {
                return;
            }
            _updatePermanentFilter();
        }

        private void _updatePermanentFilter()
        {
            int row = _userPageUpArchive.GridArchive.Row;
            BeginUpdateGrid();
            try
            {

                _filter = new GridEXFilterCondition();

                if (!IsArchiveAction())
                {
                    GridEXFilterCondition cond = new GridEXFilterCondition(_userPageUpArchive.GridArchive.RootTable.Columns["IsArchive"], ConditionOperator.Equal, false);
                    _filter.AddCondition(cond);
                }

                if (!string.IsNullOrEmpty(_filterTypeApp))
                {
                    GridEXColumn column = _userPageUpArchive.GridArchive.RootTable.Columns["CodeApp"];
                    GridEXFilterCondition app = new GridEXFilterCondition(column, ConditionOperator.Equal, _filterTypeApp);
                    _filter.AddCondition(app);
                }

                GridEXColumn columnClassement = _userPageUpArchive.GridArchive.RootTable.Columns["FileSave"];
                _filter.AddCondition(new GridEXFilterCondition(columnClassement, ConditionOperator.Equal, string.IsNullOrEmpty(_filterSaveFile) ? "" : _filterSaveFile));

                if (_userPageUpArchive.GridArchive.FilterRow != null)
                {
                    _userPageUpArchive.GridArchive.Row = _userPageUpArchive.GridArchive.FilterRow.Position;
                    for (int i = 0; i < _userPageUpArchive.GridArchive.FilterRow.Cells.Count; i++)
                    {
                        GridEXFilterCondition cond = CreateColumnFilter(_userPageUpArchive.GridArchive.FilterRow.Cells[i].Column, true);
                        if (cond != null)
                        {
                            _filter.AddCondition(cond);
                        }
                    }
                }
                _userPageUpArchive.GridArchive.RootTable.ApplyFilter(_filter);

            }
            catch (System.Exception exc)
            {

                UbiLog.Debug(exc);
            }
            finally
            {
                try
                {
                    _userPageUpArchive.GridArchive.Row = row;
                }
                catch (System.Exception)
                {

                    _userPageUpArchive.GridArchive.MoveFirst();
                }
                EndUpdateGrid();
            }

            ExecSelectionChanged(_userPageUpArchive.GridArchive);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Image ImageRessource
        {
            get { return this._imagesTreeview.Images[0]; }
        }

        private void _setDocumentText()
        {

        }

        public override string TextTitle
        {
            get
            {
                TreeNode tn = _tvHead.SelectedNode;
                if (tn != null)
                {
                    return EaiDesktopArchiveStringsBase.archiveTitreLabel + " - " + tn.Text;
                }
                return EaiDesktopArchiveStringsBase.archiveTitreLabel + " - ";
            }
        }

        public override void SaveConfiguration()
        {
            _updateGridContext();
            _saveGridContext();
        }

        private void _removeVisuels(IList arr)
        {
            foreach (IArchive arc in arr)
            {
                _removeVisuels(arc);
            }
        }

        private void _removeVisuels(IArchive arc)
        {
            string[] id = new string[] { arc.Identifiant };
            EaiArchiveGridDataSource dataSource = (EaiArchiveGridDataSource)this._userPageUpArchive.GridArchive.DataSource;

            if (dataSource == null)
            {
                _initDatasource();
                dataSource = (EaiArchiveGridDataSource)this._userPageUpArchive.GridArchive.DataSource;
            }

            EaiGridRow gridRow = dataSource.GetGridRow(id);
            if (gridRow != null)
            {
                EaiGridDataSource ds = (EaiGridDataSource)gridRow.GetField("ArchiveSummuryItem");
                if (ds != null)
                {
                    ds.Clear();
                    ds.UpdateAll();
                }
            }
            dataSource.Remove(id);
        }

        protected override bool DeleteItem()
        {
            IList arc = _getSelectedItem();
            arc.Clear();
            foreach (object obj in _getSelectedItem())
            {
                if (obj is IArchive)
                {
                    arc.Add((IArchive)obj);
                }
            }
            if (arc.Count > 0)
            {
                bool confdel = EaiPreferences.ConfirmDeleteRecord;

                if (confdel)
                {
                    EaiSuppressionDialog dlg = new EaiSuppressionDialog();
                    dlg.Text = ServiceCapabilities.Instance.FullApplicationName;
                    dlg.Label = EaiDesktopArchiveStringsBase.ArchiveDeleteRequest;
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        confdel = false;
                    }
                    else
                    {
                        confdel = true;
                    }
                    if (dlg.KeepConnectionTest)
                    {
                        EaiPreferences.ConfirmDeleteRecord = false;
                    }
                }
                if (!confdel)
                {
                    foreach (IArchive archive in arc)
                    {
                        this._managerArchive.DeleteArchive(archive);
                    }
                    _removeVisuels(arc);
                    _miseAJourServiceTreeHead();
                    UbiAlert.Information(ServiceCapabilities.Instance.FullApplicationName, EaiDesktopArchiveStrings.SupprimeArchiveX(arc.Count));
                    return true;
                }
            }
            return false;
        }

        public override void SaveBeforeEnd()
        {
            EaiSerializationTools.SerializeTreeView(this._tvArchive, "Archive", 0);
        }

        private void OnGridColumnMoved(object sender, ColumnActionEventArgs e)
        {
            if (e.Column.Key.Equals("Status") || e.Column.Key.Equals("State"))
            {
                e.Column.Position = 0;
            }
            else if (e.Column.Position == 0)
            {
                e.Column.Position = 1;
            }

        }

        public override void RegisterTreeViewEvent(TreeView tv0, TreeView tv)
        {
            base.RegisterTreeViewEvent(tv0, tv);

            _tvHead.ImageList = this._imagesTreeview;
            _tvHead.Nodes[0].ImageIndex = 0;
            _tvHead.Nodes[0].SelectedImageIndex = 0;

            _tvHead.AllowDrop = true;
            _tvHead.LabelEdit = false;
            ManagePurgeAutomatiqueInView();

            UbiList<IApplicationLaunch> lstApplications = _managerArchive.GetAllApplicationLaunchs();

            foreach (IApplicationLaunch app in lstApplications)
            {
                if (app.IsVisible)
                {
                    TreeNode tn = new TreeNode(app.ApplicationName);
                    EaiTagObject tag = new EaiTagObject(TagTypeEnum.Data, "Archives", app.CodeApplication);
                    tn.Tag = tag;
                    tn.SelectedImageIndex = 1;
                    tn.ImageIndex = 1;
                    _tvHead.Nodes.Add(tn);
                }
            }

            _tvHead.DragOver += new System.Windows.Forms.DragEventHandler(this.tv0_DragOver);
            _tvHead.DragDrop += new System.Windows.Forms.DragEventHandler(this.tv0_DragDrop);
            _tvArchive.DragOver += new System.Windows.Forms.DragEventHandler(this.tv_DragOver);
            _tvArchive.DragDrop += new System.Windows.Forms.DragEventHandler(this.tv_DragDrop);

        }

        public void ManagePurgeAutomatiqueInView()
        {
            _tvArchive.BeginUpdate();
            try
            {
                _tvArchive.Nodes.Clear();
                EaiSerializationTools.DeserializeTreeView(_tvArchive, "Archive", "Informations sauvegardées", 1, 3, 4);
                if (_tvArchive.Nodes.Count == 0)
                {
                    _tvArchive.Nodes.Add("Informations sauvegardées");
                }
                if (_tvArchive.Nodes[0].Nodes.Count == 0)
                {
                    _tvArchive.Nodes[0].Nodes.Add("Divers");
                }
            }
            finally
            {
                _tvArchive.EndUpdate();
            }
        }

        public override void DeleteSelectedItems()
        {
            DeleteItem();
        }

        protected override void MoveSelectionToFolder(string name)
        {
            TreeNode tn = GetFolderTreeNode(name);
            if (tn != null)
            {
                _changeFolderName(name);
            }

        }

        protected override void SelectHeadTree(TreeNode node)
        {
            if(node != null)
            {
                this.ClosePage();
                if(node.Tag != null && ((EaiTagObject)node.Tag).Next != null)
                {
                    _filterSaveFile = "";
                    _filterTypeApp = ((EaiTagObject)node.Tag).Next.ToString();
                }
                else
                {
                    _filterSaveFile = "";
                    _filterTypeApp = null;
                }
                this._updateGrid();
                this._desktopService.DesktopManager.MainForm.SetDocumentText(this.TextTitle);
            }
        }
        
        protected override void RenameFolder(TreeNode node, string name)
        {
        }

        private void tv0_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(System.String)) == true)
            {
                object Data = e.Data.GetData(typeof(System.String));
                string str = (string)Data;
                if (str == "Archive")
                {
                    this.RestoreSelectionFromFolder();
                }

            }
        }

        private void tv0_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {

            e.Effect = DragDropEffects.None;

            if (e.Data.GetDataPresent(typeof(String)) == true)
            {
                object Data = e.Data.GetData(typeof(System.String));
                string str = (string)Data;
                if (str == "Archive")
                {
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
        }

        private void tv_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (e.Data.GetDataPresent(typeof(System.String)) == true)
            {
                object Data = e.Data.GetData(typeof(System.String));
                string str = (string)Data;
                if (str == "Archive")
                {
                    TreeView tv = (System.Windows.Forms.TreeView)sender;
                    System.Drawing.Point pt = tv.PointToClient(new System.Drawing.Point(e.X, e.Y));
                    TreeNode tn = tv.GetNodeAt(pt);
                    if (tn != null)
                    {
                        if (tn.FullPath.IndexOf(tv.Nodes[0].FullPath) == 0)
                        {
                            if (tn != tv.Nodes[0])
                            {
                                e.Effect = DragDropEffects.Move;
                            }
                        }
                    }
                }

            }
        }

        private void tv_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(System.String)) == true)
            {
                object Data = e.Data.GetData(typeof(System.String));
                string str = (string)Data;
                if (str == "Archive")
                {
                    TreeView tv = (System.Windows.Forms.TreeView)sender;
                    System.Drawing.Point pt = tv.PointToClient(new System.Drawing.Point(e.X, e.Y));
                    TreeNode tn = tv.GetNodeAt(pt);
                    if (tn != null)
                    {
                        MoveSelectionToFolder(tn.Text);
                    }

                }
            }
        }

        protected override void SelectArchiveTree(TreeNode node)
        {
            if (node != null)
            {
                this.ClosePage();
                if (_desktopService.DesktopManager.MainForm.CurrentPage != this)
                {
                    EaiTagObject t = (EaiTagObject)_tvHead.Nodes[0].Tag;
                    this._desktopService.DesktopManager.ActivatePage(t.Value.ToString());
                }
                _filterSaveFile = "%lùl*ù*ùùùùsqd^ld^sdhwxc";
                if (node.Parent != null)
                {
                    _filterSaveFile = node.Text;
                }
                _filterTypeApp = null;
                this._tvHead.SelectedNode = null;
                this._tvArchive.SelectedNode = node;
                this._tvArchive.Focus();
                this._updateGrid();
            }
            this._setDossierDocumentText(node);
        }

        private void _loadGridContext()
        {
            _gridConfig = EaiSerializationTools.LoadGridConfig("Archive");
            if (!string.IsNullOrEmpty(_filterSaveFile))
            {
                this._userPageUpArchive.GridArchive.Tables[0].Key = "ArchiveFolder";
                this._userPageUpArchive.GridArchive.Tables[1].Key = "ArchiveSummuryItemFolder";
            }
            else if (string.IsNullOrEmpty(_filterTypeApp))
            {
                this._userPageUpArchive.GridArchive.Tables[0].Key = "Archive";
                this._userPageUpArchive.GridArchive.Tables[1].Key = "ArchiveSummuryItem";
            }
            else
            {
                this._userPageUpArchive.GridArchive.Tables[0].Key = "Archive" + _filterTypeApp;
                this._userPageUpArchive.GridArchive.Tables[1].Key = "ArchiveSummuryItem" + _filterTypeApp;
            }
            if (_gridConfig != null)
            {
                EaiSerializationTools.LoadGridConfig(this._userPageUpArchive.GridArchive, _gridConfig, true);
                EaiTableConfig tc = _gridConfig.Tables[_userPageUpArchive.GridArchive.RootTable.Key];
                if (tc != null)
                {
                    if (!string.IsNullOrEmpty(tc.Filter))
                    {
                        CreateUserFilter(_userPageUpArchive.GridArchive, tc.Filter);
                        _updatePermanentFilter();
                    }
                    if (tc.CurrentRow >= 0)
                    {
                        try
                        {
                            if (_userPageUpArchive.GridArchive.GetRows().Length > tc.CurrentRow)
                            {
                                _userPageUpArchive.GridArchive.Row = tc.CurrentRow;
                                this._userPageUpArchive.GridArchive.Invalidate(true);
                            }
                        }
                        catch
                        {
                        }
                    }
                }
                if (tc == null)
                {
                    _userPageUpArchive.GridArchive.DesignTimeLayout = _gridEXDefaultLayout.CloneLayout(true);
                }
            }

            if (_userPageUpArchive.GridArchive.Row < 0)
            {
                _userPageUpArchive.GridArchive.MoveFirst();
            }

            if (_userPageUpArchive.GridArchive.FilterMode == FilterMode.Advanced)
            {
                _userPageUpArchive.GridArchive.FilterMode = FilterMode.Automatic;
            }

            _userPageUpArchive.GridArchive.TreeLines = false;
            _userPageUpArchive.GridArchive.HideSelection = HideSelection.HighlightInactive;
            _userPageUpArchive.GridArchive.FilterRowButtonStyle = FilterRowButtonStyle.ConditionOperatorDropDown;
            _userPageUpArchive.GridArchive.FilterRowUpdateMode = FilterRowUpdateMode.WhenValueChanges;
            _userPageUpArchive.GridArchive.AllowEdit = InheritableBoolean.True;
            _userPageUpArchive.GridArchive.CardCaptionPrefix = "Archive";
        }

        private void _updateGridContext()
        {
            if (_gridConfig == null)
            {
                _gridConfig = new EaiGridConfig();
            }
            if (!string.IsNullOrEmpty(_filterSaveFile))
            {
                this._userPageUpArchive.GridArchive.Tables[0].Key = "ArchiveFolder";
                this._userPageUpArchive.GridArchive.Tables[1].Key = "ArchiveSummuryItemFolder";
            }
            else if (string.IsNullOrEmpty(_filterTypeApp))
            {
                this._userPageUpArchive.GridArchive.Tables[0].Key = "Archive";
                this._userPageUpArchive.GridArchive.Tables[1].Key = "ArchiveSummuryItem";
            }
            else
            {
                this._userPageUpArchive.GridArchive.Tables[0].Key = "Archive" + _filterTypeApp;
                this._userPageUpArchive.GridArchive.Tables[1].Key = "ArchiveSummuryItem" + _filterTypeApp;
            }

            EaiSerializationTools.UpdateGridConfig(_userPageUpArchive.GridArchive, _gridConfig, true);

            if (_userPageUpArchive.GridArchive.FilterRow != null)
            {
                _gridConfig.Tables[_userPageUpArchive.GridArchive.RootTable.Key].Filter = CreateStringUserFilter(_userPageUpArchive.GridArchive);
            }
        }

        private void _saveGridContext()
        {
            if (_gridConfig != null)
            {
                _gridConfig.Name = "Archive";
                EaiSerializationTools.SaveGridConfig(_gridConfig);
            }
        }

        private void _btnImporter_Click(object sender, EventArgs e)
        {
   
        }

        private void _btnCopier_Click(object sender, EventArgs e)
        {
            _manageCopie();
        }

        private void _barItemAddMatiere_Click(object sender, System.EventArgs e)
        {
            GridEX gridArchive = this._userPageUpArchive.GridArchive;
            if (gridArchive.Row >= 0)
            {
                GridEXRow gr = gridArchive.GetRow(gridArchive.Row);
                if (gr != null && gr.Table.Key.Equals("IArchive"))
                {
                    string identique = (string)gr.Cells["Identifiant"].Value;
                    IArchive arc = this._managerArchive.GetArchive(identique);
                    if (arc != null)
                    {
                        ArchiveDefArchive dlgadd = new ArchiveDefArchive(this._desktopService, this._managerArchive, arc, TypeActionGravageEnum.enregistrer);
                        dlgadd.ShowDialog();
                    }
                }
            }
        }

        private void _barItemAddSave_Click(object sender, System.EventArgs e)
        {

            EaiArchiveFormAdd dlg = new EaiArchiveFormAdd(_desktopService, _managerArchive);
            dlg.ShowDialog();
        }

        private void _barItemGenerateArchive_Click(object sender, System.EventArgs e)
        {
            GridEX gridArchive = this._userPageUpArchive.GridArchive;
            if (gridArchive.Row >= 0)
            {
                GridEXRow gr = gridArchive.GetRow(gridArchive.Row);
                if (gr != null && gr.Table.Key.Equals("IArchive"))
                {
                    string identique = (string)gr.Cells["Identifiant"].Value;
                    IArchive arc = this._managerArchive.GetArchive(identique);
                    if (arc != null)
                    {
                        ArchiveDlgGraver d = new ArchiveDlgGraver(_desktopService, arc, _managerArchive);
                        if (d.ShowDialog(this) == DialogResult.OK)
                        {
                            ArchiveSuiviGravure suiviGravure = new ArchiveSuiviGravure(d.Graveur, arc, d.NombreGravure, d.Simulation, d.AGraver,_managerArchive);
                            suiviGravure.ShowDialog(this);
                        }
                    }
                }
            }
        }

        private void _btnCreer_Click(object sender, System.EventArgs e)
        {
            EaiArchiveFormAdd dlg = new EaiArchiveFormAdd(_desktopService, _managerArchive); 
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                switch (dlg.TypeActionGravage)
                {
                    case TypeActionGravageEnum.transferer:
                        TransfertArchive(dlg.DataObject);
                        break;
                }
                AddElement(dlg.DataObject);
            }
            _ajouteHeadNodeType();
        }

        private void _btnLancer_Click(object sender, System.EventArgs e)
        {
            _manageCopie();
        }

        public void TransfertArchive(IArchive archive)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            string str;
            if (EaiPreferences.ArchivagePageCheckedSaveFile)
            {
                str = EaiPreferences.ArchivagePageSaveFileDirectory;
            }
            else
            {
                str = UbiApplicationData.CommonFolder;
                if (str[str.Length - 1] != '\\')
                {
                    str += '\\';
                }
                str += "SavedDocuments";
            }

            dlg.InitialDirectory = str;
            dlg.Filter = "Archives Sauvegardées (*.xml)|*.xml";
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;


            if (dlg.ShowDialog() == DialogResult.OK)
            {
                archive.Transferer(dlg.FileName);
            }
        }

        public void ModificationVisuelEtatArchive(IArchive archive)
        {
            try
            {
                EaiArchiveGridDataSource dataSource = (EaiArchiveGridDataSource)this._currentGrid.DataSource;
                object[] values = dataSource.GetIndexValue(archive);
                EaiGridRow eaiGridRow = dataSource.GetGridRow(values);
                if (eaiGridRow == null)
                {
                    dataSource.Add(values);
                }
                else
                {
                    dataSource.Update(values);
                    EaiGridDataSource dataSourceSub = (EaiGridDataSource)eaiGridRow.GetField("ArchiveSummuryItem");
                    foreach (IArchiveSummaryItem sumItem in archive.ArchiveSummuryItem)
                    {
                        values = dataSourceSub.GetIndexValue(sumItem);
                        if (dataSourceSub.GetGridRow(values) == null)
                        {
                            dataSourceSub.Add(values);
                        }
                        else
                        {
                            dataSourceSub.Update(values);
                        }
                    }
                }
            }
            catch (System.Exception exc)
            {

                UbiLog.Exception(exc);
            }
        }

        public override bool DesarchiveItems()
        {
            UbiList<IArchive> arcColl = this._managerArchive.GetArchives("IsArchive = true", "", "", false);
            if (!arcColl.IsEmpty)
            {
                try
                {
                    ArrayList als = new ArrayList();
                    als.AddRange(arcColl);
                    this._managerArchive.UpdateArchiveIsArchive(als, false);
                    this._updatePermanentFilter();
                    return true;
                }
                catch (System.Exception exc)
                {

                    UbiLog.Debug(exc);
                }
            }
            return false;
        }

        public override bool IsArchiveAction()
        {
            string sp = "IsArchive = true";
            UbiList<IArchive> arcColl = this._managerArchive.GetArchives(sp, "", "", false);
            return arcColl.Count == 0;
        }


        public override bool ArchiveItems()
        {
            ArrayList alSelected = (ArrayList)_getSelectedItem();
            if (alSelected.Count > 0)
            {
                try
                {
                    
                    this._managerArchive.UpdateArchiveIsArchive(alSelected, true);
                    this._updatePermanentFilter();
                    return true;
                }
                catch (System.Exception exc)
                {

                    UbiLog.Debug(exc);
                }
            }
            return false;
        }
    }
}
