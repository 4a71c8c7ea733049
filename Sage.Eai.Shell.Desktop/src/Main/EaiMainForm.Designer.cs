namespace Eai.Shell.Desktop.Main
{
  using System;
  using Janus.Windows.UI.CommandBars;
  using Janus.Windows.UI.Dock;

  public partial class EaiMainForm : System.Windows.Forms.Form
  {
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Eai.Shell.Desktop.Main.EaiMainForm));
        Janus.Windows.Common.JanusColorScheme janusColorScheme = new Janus.Windows.Common.JanusColorScheme();
        this._imageListFile = new System.Windows.Forms.ImageList(components);
        this._imageListSmallTools = new System.Windows.Forms.ImageList(components);
        this._imageLisSmallGroupBarCtx = new System.Windows.Forms.ImageList(components);
        this._imageListEdit = new System.Windows.Forms.ImageList(components);
        this._imageListSupervisionSmall = new System.Windows.Forms.ImageList(components);
        this._panelAll = new System.Windows.Forms.Panel();
        this._panelTreeview = new System.Windows.Forms.Panel();
        this._uiPanelPageGroup = new Janus.Windows.UI.Dock.UIPanelGroup();
        this._uiPanelPageMain = new Janus.Windows.UI.Dock.UIPanel();
        this._uiPanelPageMainContainer = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
        this._uiPanelGroupAllPanel = new Janus.Windows.UI.Dock.UIPanelGroup();
        this._imageListTree = new System.Windows.Forms.ImageList(components);
        this._uiPanelManagerAllFolder = new Janus.Windows.UI.Dock.UIPanelManager(components);
        this.vsm = new Janus.Windows.Common.VisualStyleManager(components);
        this._imageListFolder = new System.Windows.Forms.ImageList(components);
        this._commandManager = new Janus.Windows.UI.CommandBars.UICommandManager(components);
        this.BottomRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
        this._mainMenu = new Janus.Windows.UI.CommandBars.UICommandBar();
        this._toolbar = new Janus.Windows.UI.CommandBars.UICommandBar();
        this.LeftRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
        this.RightRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
        this.TopRebar1 = new Janus.Windows.UI.CommandBars.UIRebar();
        this._ribbonStatusBar = new Janus.Windows.Ribbon.RibbonStatusBar();
        this._labelStatus = new Janus.Windows.Ribbon.LabelCommand();
        this._imgStatus = new Janus.Windows.Ribbon.LabelCommand();
        this._formAdorner = new Janus.Windows.Ribbon.OfficeFormAdorner(this.components);
        this._panelAll.SuspendLayout();
        this._panelTreeview.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._uiPanelPageGroup)).BeginInit();
        this._uiPanelPageGroup.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._uiPanelPageMain)).BeginInit();
        this._uiPanelPageMain.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._uiPanelGroupAllPanel)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._uiPanelManagerAllFolder)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._commandManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._mainMenu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this._toolbar)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).BeginInit();
        this.TopRebar1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this._formAdorner)).BeginInit();
        this.SuspendLayout();
        // 
        // _imageListFile
        // 
        this._imageListFile.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListFile.ImageStream")));
        this._imageListFile.TransparentColor = System.Drawing.Color.Transparent;
        this._imageListFile.Images.SetKeyName(0, "");
        this._imageListFile.Images.SetKeyName(1, "");
        this._imageListFile.Images.SetKeyName(2, "");
        this._imageListFile.Images.SetKeyName(3, "");
        this._imageListFile.Images.SetKeyName(4, "");
        this._imageListFile.Images.SetKeyName(5, "");
        this._imageListFile.Images.SetKeyName(6, "");
        this._imageListFile.Images.SetKeyName(7, "");
        this._imageListFile.Images.SetKeyName(8, "");
        this._imageListFile.Images.SetKeyName(9, "");
        this._imageListFile.Images.SetKeyName(10, "");
        this._imageListFile.Images.SetKeyName(11, "");
        // 
        // _imageListSmallTools
        // 
        this._imageListSmallTools.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListSmallTools.ImageStream")));
        this._imageListSmallTools.TransparentColor = System.Drawing.Color.Transparent;
        this._imageListSmallTools.Images.SetKeyName(0, "");
        this._imageListSmallTools.Images.SetKeyName(1, "");
        this._imageListSmallTools.Images.SetKeyName(2, "");
        this._imageListSmallTools.Images.SetKeyName(3, "");
        this._imageListSmallTools.Images.SetKeyName(4, "");
        // 
        // _imageLisSmallGroupBarCtx
        // 
        this._imageLisSmallGroupBarCtx.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageLisSmallGroupBarCtx.ImageStream")));
        this._imageLisSmallGroupBarCtx.TransparentColor = System.Drawing.Color.Transparent;
        this._imageLisSmallGroupBarCtx.Images.SetKeyName(0, "");
        this._imageLisSmallGroupBarCtx.Images.SetKeyName(1, "");
        this._imageLisSmallGroupBarCtx.Images.SetKeyName(2, "");
        // 
        // _imageListEdit
        // 
        this._imageListEdit.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListEdit.ImageStream")));
        this._imageListEdit.TransparentColor = System.Drawing.Color.Transparent;
        this._imageListEdit.Images.SetKeyName(0, "");
        this._imageListEdit.Images.SetKeyName(1, "");
        this._imageListEdit.Images.SetKeyName(2, "");
        this._imageListEdit.Images.SetKeyName(3, "");
        // 
        // _imageListSupervisionSmall
        // 
        this._imageListSupervisionSmall.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListSupervisionSmall.ImageStream")));
        this._imageListSupervisionSmall.TransparentColor = System.Drawing.Color.Transparent;
        this._imageListSupervisionSmall.Images.SetKeyName(0, "");
        this._imageListSupervisionSmall.Images.SetKeyName(1, "");
        this._imageListSupervisionSmall.Images.SetKeyName(2, "");
        this._imageListSupervisionSmall.Images.SetKeyName(3, "");
        // 
        // _panelAll
        // 
        this._panelAll.AllowDrop = true;
        this._panelAll.BackColor = System.Drawing.Color.Transparent;
        this._panelAll.Controls.Add(this._panelTreeview);
        this._panelAll.Dock = System.Windows.Forms.DockStyle.Fill;
        this._panelAll.Location = new System.Drawing.Point(0, 48);
        this._panelAll.Margin = new System.Windows.Forms.Padding(0);
        this._panelAll.Name = "_panelAll";
        this._panelAll.Size = new System.Drawing.Size(886, 537);
        this._panelAll.TabIndex = 7;
        // 
        // _panelTreeview
        // 
        this._panelTreeview.BackColor = System.Drawing.SystemColors.AppWorkspace;
        this._panelTreeview.Controls.Add(this._uiPanelPageGroup);
        this._panelTreeview.Controls.Add(this._uiPanelGroupAllPanel);
        this._panelTreeview.Dock = System.Windows.Forms.DockStyle.Fill;
        this._panelTreeview.Location = new System.Drawing.Point(0, 0);
        this._panelTreeview.Margin = new System.Windows.Forms.Padding(0);
        this._panelTreeview.Name = "_panelTreeview";
        this._panelTreeview.Size = new System.Drawing.Size(886, 537);
        this._panelTreeview.TabIndex = 9;
        // 
        // _uiPanelPageGroup
        // 
        this._uiPanelPageGroup.ActiveCaptionMode = Janus.Windows.UI.Dock.ActiveCaptionMode.CaptionAndTabPages;
        this._uiPanelPageGroup.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelPageGroup.BackColor = System.Drawing.SystemColors.Control;
        this._uiPanelPageGroup.CaptionDisplayMode = Janus.Windows.UI.Dock.PanelCaptionDisplayMode.ActiveOnly;
        this._uiPanelPageGroup.CaptionFormatStyle.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold);
        this._uiPanelPageGroup.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
        this._uiPanelPageGroup.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelPageGroup.Font = new System.Drawing.Font("Trebuchet MS", 8.25F, System.Drawing.FontStyle.Bold);
        this._uiPanelPageGroup.Image = ((System.Drawing.Image)(resources.GetObject("_uiPanelPageGroup.Image")));
        this._uiPanelPageGroup.ImageAlignment = Janus.Windows.UI.Dock.PanelImageAlignment.MiddleLeft;
        this._uiPanelPageGroup.InfoTextAlignment = Janus.Windows.UI.Dock.PanelTextAlignment.Justify;
        this._uiPanelPageGroup.Location = new System.Drawing.Point(161, 3);
        this._uiPanelPageGroup.Name = "_uiPanelPageGroup";
        this._uiPanelPageGroup.ShowOutlookNavigatorConfigureMenu = false;
        this._uiPanelPageGroup.Size = new System.Drawing.Size(722, 531);
        this._uiPanelPageGroup.TabIndex = 4;
        this._uiPanelPageGroup.TabStop = false;
        // 
        // _uiPanelPageMain
        // 
        this._uiPanelPageMain.ActiveCaptionMode = Janus.Windows.UI.Dock.ActiveCaptionMode.CaptionAndTabPages;
        this._uiPanelPageMain.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelPageMain.BorderCaption = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelPageMain.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelPageMain.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelPageMain.CloseButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelPageMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
        this._uiPanelPageMain.ImageAlignment = Janus.Windows.UI.Dock.PanelImageAlignment.MiddleLeft;
        this._uiPanelPageMain.InnerContainer = this._uiPanelPageMainContainer;
        this._uiPanelPageMain.Location = new System.Drawing.Point(0, 22);
        this._uiPanelPageMain.Name = "_uiPanelPageMain";
        this._uiPanelPageMain.Size = new System.Drawing.Size(722, 509);
        this._uiPanelPageMain.TabIndex = 4;
        this._uiPanelPageMain.TabStop = false;
        // 
        // _uiPanelPageMainContainer
        // 
        this._uiPanelPageMainContainer.BackColor = System.Drawing.SystemColors.Control;
        this._uiPanelPageMainContainer.Dock = System.Windows.Forms.DockStyle.Fill;
        this._uiPanelPageMainContainer.Location = new System.Drawing.Point(0, 0);
        this._uiPanelPageMainContainer.Name = "_uiPanelPageMainContainer";
        this._uiPanelPageMainContainer.Size = new System.Drawing.Size(722, 509);
        this._uiPanelPageMainContainer.TabIndex = 0;
        // 
        // _uiPanelGroupAllPanel
        // 
        this._uiPanelGroupAllPanel.ActiveCaptionMode = Janus.Windows.UI.Dock.ActiveCaptionMode.CaptionAndTabPages;
        this._uiPanelGroupAllPanel.AllowDrop = true;
        this._uiPanelGroupAllPanel.AllowPanelDrop = Janus.Windows.UI.InheritableBoolean.True;
        this._uiPanelGroupAllPanel.AutoHideButtonVisible = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelGroupAllPanel.BorderCaption = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelGroupAllPanel.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
        this._uiPanelGroupAllPanel.GroupStyle = Janus.Windows.UI.Dock.PanelGroupStyle.OutlookNavigator;
        this._uiPanelGroupAllPanel.Location = new System.Drawing.Point(3, 3);
        this._uiPanelGroupAllPanel.Name = "_uiPanelGroupAllPanel";
        this._uiPanelGroupAllPanel.Size = new System.Drawing.Size(158, 531);
        this._uiPanelGroupAllPanel.TabIndex = 5;
        this._uiPanelGroupAllPanel.Visible = false;
        this._uiPanelGroupAllPanel.SelectedPanelChanging += new Janus.Windows.UI.Dock.PanelActionCancelEventHandler(this._uiPanelGroupAllPanel_SelectedPanelChanging);
        // 
        // _imageListTree
        // 
        this._imageListTree.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListTree.ImageStream")));
        this._imageListTree.TransparentColor = System.Drawing.Color.Transparent;
        this._imageListTree.Images.SetKeyName(0, "Fiches multiples 16.png");
        this._imageListTree.Images.SetKeyName(1, "Fiche simple 16.png");
        this._imageListTree.Images.SetKeyName(2, "directarchivage.ico");
        this._imageListTree.Images.SetKeyName(3, "Grp declarations.png");
        this._imageListTree.Images.SetKeyName(4, "Declaration.png");
        this._imageListTree.Images.SetKeyName(5, "Dossier.png");
        this._imageListTree.Images.SetKeyName(6, "document.png");
        // 
        // _uiPanelManagerAllFolder
        // 
        this._uiPanelManagerAllFolder.AllowAutoHideAnimation = false;
        this._uiPanelManagerAllFolder.AllowPanelDrag = false;
        this._uiPanelManagerAllFolder.AllowPanelDrop = false;
        this._uiPanelManagerAllFolder.BuiltInTextsData = resources.GetString("_uiPanelManagerAllFolder.BuiltInTextsData");
        this._uiPanelManagerAllFolder.ContainerControl = this._panelTreeview;
        this._uiPanelManagerAllFolder.DefaultPanelSettings.ActiveCaptionFormatStyle.FontBold = Janus.Windows.UI.TriState.False;
        this._uiPanelManagerAllFolder.DefaultPanelSettings.CaptionDoubleClickAction = Janus.Windows.UI.Dock.CaptionDoubleClickAction.TogglePanelGroupStyle;
        this._uiPanelManagerAllFolder.DefaultPanelSettings.CaptionFormatStyle.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
        this._uiPanelManagerAllFolder.DefaultPanelSettings.CaptionStyle = Janus.Windows.UI.Dock.PanelCaptionStyle.VSNet;
        this._uiPanelManagerAllFolder.DefaultPanelSettings.CloseButtonVisible = false;
        this._uiPanelManagerAllFolder.DefaultPanelSettings.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.VSNet;
        this._uiPanelManagerAllFolder.DefaultTabGroupStyle = Janus.Windows.UI.Dock.TabGroupStyle.Office2003;
        this._uiPanelManagerAllFolder.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.ExplorerBar;
        this._uiPanelManagerAllFolder.SettingsKey = "_uiPanelManagerAllFolder";
        this._uiPanelManagerAllFolder.SplitterSize = 2;
        this._uiPanelManagerAllFolder.VisualStyleManager = this.vsm;
        this._uiPanelGroupAllPanel.Id = new System.Guid("e477600a-b1c3-482d-a9a4-ec0fb770efc9");
        this._uiPanelGroupAllPanel.StaticGroup = true;
        this._uiPanelPageGroup.Id = new System.Guid("bcc997a0-8b4a-47ef-9e37-642f2a3d6b07");
        this._uiPanelPageGroup.StaticGroup = true;
        this._uiPanelPageMain.Id = new System.Guid("e8634c88-7dbc-4c62-b143-bf882d89661d");
        this._uiPanelPageGroup.Panels.Add(this._uiPanelPageMain);
        ((System.Collections.ObjectModel.Collection<Janus.Windows.UI.Dock.UIPanelBase>)(this._uiPanelManagerAllFolder.Panels)).AddRange(new Janus.Windows.UI.Dock.UIPanelBase[] {
        this._uiPanelGroupAllPanel,
        this._uiPanelPageGroup});
        this._uiPanelManagerAllFolder.BeginPanelInfo();
        this._uiPanelManagerAllFolder.AddDockPanelInfo(new System.Guid("e477600a-b1c3-482d-a9a4-ec0fb770efc9"), Janus.Windows.UI.Dock.PanelGroupStyle.OutlookNavigator, Janus.Windows.UI.Dock.PanelDockStyle.Left, true, new System.Drawing.Size(158, 531), true);
        this._uiPanelManagerAllFolder.AddDockPanelInfo(new System.Guid("bcc997a0-8b4a-47ef-9e37-642f2a3d6b07"), Janus.Windows.UI.Dock.PanelGroupStyle.Default, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(722, 531), true);
        this._uiPanelManagerAllFolder.AddDockPanelInfo(new System.Guid("e8634c88-7dbc-4c62-b143-bf882d89661d"), new System.Guid("bcc997a0-8b4a-47ef-9e37-642f2a3d6b07"), 338, true);
        this._uiPanelManagerAllFolder.AddFloatingPanelInfo(new System.Guid("e477600a-b1c3-482d-a9a4-ec0fb770efc9"), Janus.Windows.UI.Dock.PanelGroupStyle.OutlookNavigator, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
        this._uiPanelManagerAllFolder.AddFloatingPanelInfo(new System.Guid("bcc997a0-8b4a-47ef-9e37-642f2a3d6b07"), Janus.Windows.UI.Dock.PanelGroupStyle.Default, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
        this._uiPanelManagerAllFolder.AddFloatingPanelInfo(new System.Guid("e8634c88-7dbc-4c62-b143-bf882d89661d"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
        this._uiPanelManagerAllFolder.EndPanelInfo();
        // 
        // vsm
        // 
        janusColorScheme.HighlightTextColor = System.Drawing.SystemColors.HighlightText;
        janusColorScheme.Name = "Scheme0";
        janusColorScheme.OfficeColorScheme = Janus.Windows.Common.OfficeColorScheme.Custom;
        janusColorScheme.OfficeCustomColor = System.Drawing.Color.Empty;
        janusColorScheme.VisualStyle = Janus.Windows.Common.VisualStyle.OfficeXP;
        this.vsm.ColorSchemes.Add(janusColorScheme);
        // 
        // _imageListFolder
        // 
        this._imageListFolder.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListFolder.ImageStream")));
        this._imageListFolder.TransparentColor = System.Drawing.Color.Transparent;
        this._imageListFolder.Images.SetKeyName(0, "G_Déclarations.png");
        this._imageListFolder.Images.SetKeyName(1, "");
        this._imageListFolder.Images.SetKeyName(2, "accessibilite.png");
        this._imageListFolder.Images.SetKeyName(3, "G_Archives.png");
        this._imageListFolder.Images.SetKeyName(4, "");
        this._imageListFolder.Images.SetKeyName(5, "");
        this._imageListFolder.Images.SetKeyName(6, "");
        this._imageListFolder.Images.SetKeyName(7, "");
        this._imageListFolder.Images.SetKeyName(8, "G_Banque.png");
        // 
        // _commandManager
        // 
        this._commandManager.BottomRebar = this.BottomRebar1;
        this._commandManager.BuiltInTextsData = "<LocalizableData ID=\"LocalizableStrings\" Collection=\"true\"><CustomizeButtonToolTip>" +
    "Options de la barre d\'outils</CustomizeButtonToolTip></LocalizableData>";
        this._commandManager.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
        this._mainMenu,
        this._toolbar});
        this._commandManager.ContainerControl = this;
        this._commandManager.EditContextMenu.Key = "";
        this._commandManager.Id = new System.Guid("1e914b57-a243-49df-bcd2-269fe353e8e5");
        this._commandManager.LeftRebar = this.LeftRebar1;
        this._commandManager.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.ExplorerBar;
        this._commandManager.RightRebar = this.RightRebar1;
        this._commandManager.TopRebar = this.TopRebar1;
        this._commandManager.VisualStyleManager = this.vsm;
        this._commandManager.CommandClick += new Janus.Windows.UI.CommandBars.CommandEventHandler(this._commandManager_CommandClick);
        // 
        // BottomRebar1
        // 
        this.BottomRebar1.CommandManager = this._commandManager;
        this.BottomRebar1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.BottomRebar1.Location = new System.Drawing.Point(0, 417);
        this.BottomRebar1.Name = "BottomRebar1";
        this.BottomRebar1.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.ExplorerBar;
        this.BottomRebar1.Size = new System.Drawing.Size(694, 0);
        // 
        // _mainMenu
        // 
        this._mainMenu.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
        this._mainMenu.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
        this._mainMenu.CommandBarType = Janus.Windows.UI.CommandBars.CommandBarType.MenuBar;
        this._mainMenu.CommandManager = this._commandManager;
        this._mainMenu.Key = "MainMenu";
        this._mainMenu.Location = new System.Drawing.Point(0, 0);
        this._mainMenu.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
        this._mainMenu.Name = "_mainMenu";
        this._mainMenu.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.ExplorerBar;
        this._mainMenu.RowIndex = 0;
        this._mainMenu.Size = new System.Drawing.Size(886, 22);
        this._mainMenu.Text = "MainMenu";
        // 
        // _toolbar
        // 
        this._toolbar.AllowClose = Janus.Windows.UI.InheritableBoolean.False;
        this._toolbar.AllowCustomize = Janus.Windows.UI.InheritableBoolean.False;
        this._toolbar.CommandManager = this._commandManager;
        this._toolbar.FullRow = true;
        this._toolbar.Key = "Toolbar";
        this._toolbar.Location = new System.Drawing.Point(0, 22);
        this._toolbar.LockCommandBar = Janus.Windows.UI.InheritableBoolean.True;
        this._toolbar.Name = "_toolbar";
        this._toolbar.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.ExplorerBar;
        this._toolbar.RowIndex = 1;
        this._toolbar.ShowAddRemoveButton = Janus.Windows.UI.InheritableBoolean.False;
        this._toolbar.ShowCustomizeButton = Janus.Windows.UI.InheritableBoolean.True;
        this._toolbar.ShowToolTips = Janus.Windows.UI.InheritableBoolean.True;
        this._toolbar.Size = new System.Drawing.Size(886, 26);
        this._toolbar.Text = "Barre d\'outils";
        // 
        // LeftRebar1
        // 
        this.LeftRebar1.CommandManager = this._commandManager;
        this.LeftRebar1.Dock = System.Windows.Forms.DockStyle.Left;
        this.LeftRebar1.Location = new System.Drawing.Point(0, 48);
        this.LeftRebar1.Name = "LeftRebar1";
        this.LeftRebar1.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.ExplorerBar;
        this.LeftRebar1.Size = new System.Drawing.Size(0, 369);
        // 
        // RightRebar1
        // 
        this.RightRebar1.CommandManager = this._commandManager;
        this.RightRebar1.Dock = System.Windows.Forms.DockStyle.Right;
        this.RightRebar1.Location = new System.Drawing.Point(694, 48);
        this.RightRebar1.Name = "RightRebar1";
        this.RightRebar1.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.ExplorerBar;
        this.RightRebar1.Size = new System.Drawing.Size(0, 369);
        // 
        // TopRebar1
        // 
        this.TopRebar1.CommandBars.AddRange(new Janus.Windows.UI.CommandBars.UICommandBar[] {
        this._mainMenu,
        this._toolbar});
        this.TopRebar1.CommandManager = this._commandManager;
        this.TopRebar1.Controls.Add(this._mainMenu);
        this.TopRebar1.Controls.Add(this._toolbar);
        this.TopRebar1.Dock = System.Windows.Forms.DockStyle.Top;
        this.TopRebar1.Location = new System.Drawing.Point(0, 0);
        this.TopRebar1.Name = "TopRebar1";
        this.TopRebar1.OfficeColorScheme = Janus.Windows.UI.OfficeColorScheme.ExplorerBar;
        this.TopRebar1.Size = new System.Drawing.Size(886, 48);
        // 
        // _ribbonStatusBar
        // 
        this._ribbonStatusBar.LeftPanelCommands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
        this._labelStatus});
        this._ribbonStatusBar.Location = new System.Drawing.Point(0, 585);
        this._ribbonStatusBar.Name = "_ribbonStatusBar";
        this._ribbonStatusBar.RightPanelCommands.AddRange(new Janus.Windows.Ribbon.CommandBase[] {
        this._imgStatus});
        this._ribbonStatusBar.ShowToolTips = false;
        this._ribbonStatusBar.Size = new System.Drawing.Size(886, 24);
        this._ribbonStatusBar.SuperTipComponent.AutoPopDelay = 2000;
        this._ribbonStatusBar.SuperTipComponent.ImageList = null;
        this._ribbonStatusBar.TabIndex = 11;
        this._ribbonStatusBar.Text = "ribbonStatusBar";
        this._ribbonStatusBar.UseCompatibleTextRendering = false;
        this._ribbonStatusBar.VisualStyle = Janus.Windows.Ribbon.VisualStyle.Office2007;
        this._ribbonStatusBar.Paint += new System.Windows.Forms.PaintEventHandler(this.ribbonStatusBar1_Paint);
        // 
        // _labelStatus
        // 
        this._labelStatus.AllowAddToQuickAccessBar = false;
        this._labelStatus.Key = "labelStatus";
        this._labelStatus.Name = "_labelStatus";
        this._labelStatus.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.ImageAndText;
        this._labelStatus.Style = Janus.Windows.Ribbon.CommandStyle.Label;
        this._labelStatus.Text = "";
        // 
        // _imgStatus
        // 
        this._imgStatus.Key = "imgStatus";
        this._imgStatus.Name = "_imgStatus";
        this._imgStatus.SizeStyle = Janus.Windows.Ribbon.CommandSizeStyle.ImageAndText;
        this._imgStatus.Style = Janus.Windows.Ribbon.CommandStyle.ImageOnly;
        this._imgStatus.Text = "                                          ";
        this._imgStatus.Visible = false;
        // 
        // _formAdorner
        // 
        this._formAdorner.Form = this;
        this._formAdorner.OfficeColorScheme = Janus.Windows.Ribbon.OfficeColorScheme.ExplorerBar;
        // 
        // EaiMainForm
        // 
        this.AllowDrop = true;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(886, 609);
        this.Controls.Add(this._panelAll);
        this.Controls.Add(this._ribbonStatusBar);
        this.Controls.Add(this.TopRebar1);
        this.ForeColor = System.Drawing.SystemColors.ControlText;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
        this.Name = "EaiMainForm";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
        this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EaiMainForm_FormClosing);
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EaiMainForm_FormClosed);
        this.Load += new System.EventHandler(this.EaiMainForm_Load);
        this.Shown += new System.EventHandler(this.EaiMainForm_Shown);
        this._panelAll.ResumeLayout(false);
        this._panelTreeview.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._uiPanelPageGroup)).EndInit();
        this._uiPanelPageGroup.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._uiPanelPageMain)).EndInit();
        this._uiPanelPageMain.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._uiPanelGroupAllPanel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._uiPanelManagerAllFolder)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._commandManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.BottomRebar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._mainMenu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this._toolbar)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.LeftRebar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.RightRebar1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.TopRebar1)).EndInit();
        this.TopRebar1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this._formAdorner)).EndInit();
        this.ResumeLayout(false);
    }
  }
}
