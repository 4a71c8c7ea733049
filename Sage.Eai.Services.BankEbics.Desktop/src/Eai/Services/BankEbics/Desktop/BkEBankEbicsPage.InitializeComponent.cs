/*
 * Builds the page's interface: a main grid and button bar docked above a captioned sub-list grid,
 * plus context menus whose entries point by key to commands registered once on the first command
 * manager.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Janus.Windows.GridEX;
using System.Windows.Forms;
using Janus.Windows.UI.Dock;
using Janus.Windows.UI;
using System.Drawing;
using Janus.Windows.UI.CommandBars;
using Eai.Shell.Desktop.Main;
using Eai.Services.BankEbics.InterfaceSignatureExterne;

namespace Eai.Services.BankEbics.Desktop
{
    public partial class BkEBankEbicsPage : EaiGridPage, EaiIPage
    {
        #region InitializeComponent

        /// <summary>
        /// Every component opens with BeginInit or SuspendLayout and is closed again at the end, so
        /// settings apply only after the whole tree is wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BkEBankEbicsPage));
            Janus.Windows.GridEX.GridEXLayout _gridEX_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this._imageListState = new System.Windows.Forms.ImageList(this.components);
            this._gridEXSousListe = new Janus.Windows.GridEX.GridEX();
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanelGroup();
            this.uiPanel1 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel1Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this._gridEX = new Janus.Windows.GridEX.GridEX();
            this._panelButton = new System.Windows.Forms.Panel();
            this._btnOk = new Janus.Windows.EditControls.UIButton();
            this._btnModifier = new Janus.Windows.EditControls.UIButton();
            this._btnSupprimer = new Janus.Windows.EditControls.UIButton();
            this._btnInit = new Janus.Windows.EditControls.UIButton();
            this._btnTransmettre = new Janus.Windows.EditControls.UIButton();
            this._btnAnnuler = new Janus.Windows.EditControls.UIButton();
            this._btnViewFile = new Janus.Windows.EditControls.UIButton();
            this._btnSigner = new Janus.Windows.EditControls.UIButton();
            this._btnSignature = new Janus.Windows.EditControls.UIButton();
            this.uiPanel2 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel2Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this.uiCommandManager1 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar2 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.cmdAddBank = new Janus.Windows.UI.CommandBars.UICommand("cmdAddBank");
            this.cmdModifyBank = new Janus.Windows.UI.CommandBars.UICommand("cmdModifyBank");
            this.cmdDeleteBank = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteBank");
            this.cmdAddService = new Janus.Windows.UI.CommandBars.UICommand("cmdAddService");
            this.cmdModifyService = new Janus.Windows.UI.CommandBars.UICommand("cmdModifyService");
            this.cmdDeleteService = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteService");
            this.cmdUpdateBank = new Janus.Windows.UI.CommandBars.UICommand("cmdUpdateBank");
            this.cmdTransmettre = new Janus.Windows.UI.CommandBars.UICommand("cmdTransmettre");
            this.cmdViewFile = new Janus.Windows.UI.CommandBars.UICommand("cmdViewFile");
            this.cmdWizardBank = new Janus.Windows.UI.CommandBars.UICommand("cmdWizardBank");
            this.cmdAddSession = new Janus.Windows.UI.CommandBars.UICommand("cmdAddSession");
            this.cmdModifySession = new Janus.Windows.UI.CommandBars.UICommand("cmdModifySession");
            this.cmdDeleteSession = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteSession");
            this.cmdTransmettreDate = new Janus.Windows.UI.CommandBars.UICommand("cmdTransmettreDate");
            this.cmdDeleteCommunication = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteCommunication");
            this.cmdAnnulerCommunication = new Janus.Windows.UI.CommandBars.UICommand("cmdAnnulerCommunication");
            this.cmdDeleteJournal = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteJournal");
            this.cmdLancerJournal = new Janus.Windows.UI.CommandBars.UICommand("cmdLancerJournal");
            this.cmdSignatureJournal = new Janus.Windows.UI.CommandBars.UICommand("cmdSignatureJournal");
            this.cmdDeleteSauvegarde = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteSauvegarde");
            this.cmdApercuSauvegarde = new Janus.Windows.UI.CommandBars.UICommand("cmdApercuSauvegarde");
            this.cmdInitialise = new Janus.Windows.UI.CommandBars.UICommand("cmdInitialise");
            this.cmdExportBank = new Janus.Windows.UI.CommandBars.UICommand("cmdExportBank");
            this._popupBank = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.cmdWizardBank1 = new Janus.Windows.UI.CommandBars.UICommand("cmdWizardBank");
            this.Separator3 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.cmdAddBank1 = new Janus.Windows.UI.CommandBars.UICommand("cmdAddBank");
            this.cmdModifyBank1 = new Janus.Windows.UI.CommandBars.UICommand("cmdModifyBank");
            this.cmdDeleteBank1 = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteBank");
            this.Separator1 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.cmdAddService1 = new Janus.Windows.UI.CommandBars.UICommand("cmdAddService");
            this.Separator4 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.cmdUpdateBank1 = new Janus.Windows.UI.CommandBars.UICommand("cmdUpdateBank");
            this.Separator7 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.cmdExportBank1 = new Janus.Windows.UI.CommandBars.UICommand("cmdExportBank");
            this._popupService = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.cmdAddService2 = new Janus.Windows.UI.CommandBars.UICommand("cmdAddService");
            this.cmdModifyService2 = new Janus.Windows.UI.CommandBars.UICommand("cmdModifyService");
            this.cmdDeleteService2 = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteService");
            this.Separator5 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.cmdTransmettre2 = new Janus.Windows.UI.CommandBars.UICommand("cmdTransmettre");
            this.cmdTransmettreDate1 = new Janus.Windows.UI.CommandBars.UICommand("cmdTransmettreDate");
            this.Separator6 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.cmdViewFile1 = new Janus.Windows.UI.CommandBars.UICommand("cmdViewFile");
            this._popupSession = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.cmdAddSession1 = new Janus.Windows.UI.CommandBars.UICommand("cmdAddSession");
            this.cmdModifySession1 = new Janus.Windows.UI.CommandBars.UICommand("cmdModifySession");
            this.cmdDeleteSession1 = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteSession");
            this.Separator2 = new Janus.Windows.UI.CommandBars.UICommand("Separator");
            this.cmdTransmettre1 = new Janus.Windows.UI.CommandBars.UICommand("cmdTransmettre");
            this._popupCommunication = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.cmdDeleteCommunication1 = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteCommunication");
            this.cmdAnnulerCommunication1 = new Janus.Windows.UI.CommandBars.UICommand("cmdAnnulerCommunication");
            this._popupJournal = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.cmdDeleteJournal1 = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteJournal");
            this.cmdLancerJournal1 = new Janus.Windows.UI.CommandBars.UICommand("cmdLancerJournal");
            this.cmdSignatureJournal1 = new Janus.Windows.UI.CommandBars.UICommand("cmdSignatureJournal");
            this._popupSauvegarde = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.cmdDeleteSauvegarde1 = new Janus.Windows.UI.CommandBars.UICommand("cmdDeleteSauvegarde");
            this.cmdApercuSauvegarde1 = new Janus.Windows.UI.CommandBars.UICommand("cmdApercuSauvegarde");
            this.cmdSignatureJournal2 = new Janus.Windows.UI.CommandBars.UICommand("cmdSignatureJournal");
            this._popupBankSignataire = new Janus.Windows.UI.CommandBars.UIContextMenu();
            this.cmdInitialise1 = new Janus.Windows.UI.CommandBars.UICommand("cmdInitialise");
            this.LeftRebar2 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar2 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar2 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.flowLayout1 = new Syncfusion.Windows.Forms.Tools.FlowLayout(this.components);
            this.uiCommandManager2 = new Janus.Windows.UI.CommandBars.UICommandManager(this.components);
            this.BottomRebar3 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.LeftRebar3 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.RightRebar3 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.TopRebar3 = new Janus.Windows.UI.CommandBars.UIRebar();
            this.cmdSigner = new Janus.Windows.UI.CommandBars.UICommand("cmdSigner");
            this.cmdSigner1 = new Janus.Windows.UI.CommandBars.UICommand("cmdSigner");
            ((System.ComponentModel.ISupportInitialize)(this._gridEXSousListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).BeginInit();
            this.uiPanel1.SuspendLayout();
            this.uiPanel1Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridEX)).BeginInit();
            this._panelButton.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).BeginInit();
            this.uiPanel2.SuspendLayout();
            this.uiPanel2Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupBank)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupService)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupSession)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupCommunication)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupJournal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupSauvegarde)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupBankSignataire)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar3)).BeginInit();
            this.SuspendLayout();
            // 
            // _imageListState
            // 
            this._imageListState.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_imageListState.ImageStream")));
            this._imageListState.TransparentColor = System.Drawing.Color.Transparent;
            this._imageListState.Images.SetKeyName(0, "vide.png");
            this._imageListState.Images.SetKeyName(1, "Stat_red.png");
            this._imageListState.Images.SetKeyName(2, "Stat_orange.png");
            this._imageListState.Images.SetKeyName(3, "Stat_green.png");
            this._imageListState.Images.SetKeyName(4, "Stat_red.png");
            this._imageListState.Images.SetKeyName(5, "Stat_orange.png");
            this._imageListState.Images.SetKeyName(6, "Stat_green.png");
            // 
            // _gridEXSousListe
            // 
            this._gridEXSousListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridEXSousListe.GridLines = Janus.Windows.GridEX.GridLines.Both;
            this._gridEXSousListe.Location = new System.Drawing.Point(0, 0);
            this._gridEXSousListe.Name = "_gridEXSousListe";
            this._gridEXSousListe.Size = new System.Drawing.Size(946, 153);
            this._gridEXSousListe.TabIndex = 0;
            this._gridEXSousListe.DoubleClick += new System.EventHandler(this._gridEXSousListe_DoubleClick);
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.PanelPadding.Bottom = 0;
            this.uiPanelManager1.PanelPadding.Left = 0;
            this.uiPanelManager1.PanelPadding.Right = 0;
            this.uiPanelManager1.PanelPadding.Top = 0;
            this.uiPanelManager1.SplitterSize = 3;
            this.uiPanel0.Id = new System.Guid("f4fe75d9-b4e9-4ae5-8344-86b74b674fd2");
            this.uiPanel0.StaticGroup = true;
            this.uiPanel1.Id = new System.Guid("0d020560-d42a-4746-a7fb-bfcdb3dede3b");
            this.uiPanel0.Panels.Add(this.uiPanel1);
            this.uiPanel2.Id = new System.Guid("bd8113ba-8bff-4af3-8131-c19bbebfa841");
            this.uiPanel0.Panels.Add(this.uiPanel2);
            this.uiPanelManager1.Panels.Add(this.uiPanel0);
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("f4fe75d9-b4e9-4ae5-8344-86b74b674fd2"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, Janus.Windows.UI.Dock.PanelDockStyle.Fill, true, new System.Drawing.Size(946, 406), true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("0d020560-d42a-4746-a7fb-bfcdb3dede3b"), new System.Guid("f4fe75d9-b4e9-4ae5-8344-86b74b674fd2"), 227, true);
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("bd8113ba-8bff-4af3-8131-c19bbebfa841"), new System.Guid("f4fe75d9-b4e9-4ae5-8344-86b74b674fd2"), 176, true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("f4fe75d9-b4e9-4ae5-8344-86b74b674fd2"), Janus.Windows.UI.Dock.PanelGroupStyle.HorizontalTiles, true, new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("0d020560-d42a-4746-a7fb-bfcdb3dede3b"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("bd8113ba-8bff-4af3-8131-c19bbebfa841"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            // 
            // uiPanel0
            // 
            this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.Location = new System.Drawing.Point(0, 0);
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.Size = new System.Drawing.Size(946, 406);
            this.uiPanel0.TabIndex = 4;
            this.uiPanel0.Text = "Panel 0";
            // 
            // uiPanel1
            // 
            this.uiPanel1.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel1.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.ControlContainer;
            this.uiPanel1.InnerContainer = this.uiPanel1Container;
            this.uiPanel1.Location = new System.Drawing.Point(0, 0);
            this.uiPanel1.Name = "uiPanel1";
            this.uiPanel1.Size = new System.Drawing.Size(946, 227);
            this.uiPanel1.TabIndex = 4;
            this.uiPanel1.Text = "Panel 1";
            // 
            // uiPanel1Container
            // 
            this.uiPanel1Container.Controls.Add(this._gridEX);
            this.uiPanel1Container.Controls.Add(this._panelButton);
            this.uiPanel1Container.Location = new System.Drawing.Point(0, 0);
            this.uiPanel1Container.Name = "uiPanel1Container";
            this.uiPanel1Container.Size = new System.Drawing.Size(946, 227);
            this.uiPanel1Container.TabIndex = 0;
            // 
            // _gridEX
            // 
            this._gridEX.AllowChildTableGroups = true;
            this._gridEX.BuiltInTextsData = resources.GetString("_gridEX.BuiltInTextsData");
            _gridEX_DesignTimeLayout.LayoutString = resources.GetString("_gridEX_DesignTimeLayout.LayoutString");
            this._gridEX.DesignTimeLayout = _gridEX_DesignTimeLayout;
            this._gridEX.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridEX.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._gridEX.GridLines = Janus.Windows.GridEX.GridLines.Both;
            this._gridEX.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Solid;
            this._gridEX.GroupRowVisualStyle = Janus.Windows.GridEX.GroupRowVisualStyle.Outlook2003;
            this._gridEX.Location = new System.Drawing.Point(0, 0);
            this._gridEX.Name = "_gridEX";
            this._gridEX.RecordNavigator = true;
            this._gridEX.RepeatHeaders = Janus.Windows.GridEX.InheritableBoolean.False;
            this._gridEX.Size = new System.Drawing.Size(946, 196);
            this._gridEX.TabIndex = 13;
            this._gridEX.TreeLines = false;
            this._gridEX.FormattingRow += new Janus.Windows.GridEX.RowLoadEventHandler(this._gridEX_FormattingRow);
            // 
            // _panelButton
            // 
            this._panelButton.BackColor = System.Drawing.Color.Transparent;
            this._panelButton.Controls.Add(this._btnOk);
            this._panelButton.Controls.Add(this._btnModifier);
            this._panelButton.Controls.Add(this._btnSupprimer);
            this._panelButton.Controls.Add(this._btnInit);
            this._panelButton.Controls.Add(this._btnTransmettre);
            this._panelButton.Controls.Add(this._btnAnnuler);
            this._panelButton.Controls.Add(this._btnViewFile);
            this._panelButton.Controls.Add(this._btnSigner);
            this._panelButton.Controls.Add(this._btnSignature);
            this._panelButton.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._panelButton.Location = new System.Drawing.Point(0, 196);
            this._panelButton.Name = "_panelButton";
            this._panelButton.Size = new System.Drawing.Size(946, 31);
            this._panelButton.TabIndex = 12;
            // 
            // _btnOk
            // 
            this._btnOk.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnOk.HighlightActiveButton = false;
            this._btnOk.Location = new System.Drawing.Point(84, 3);
            this._btnOk.Name = "_btnOk";
            this._btnOk.ShowFocusRectangle = false;
            this._btnOk.Size = new System.Drawing.Size(89, 23);
            this._btnOk.TabIndex = 14;
            this._btnOk.Text = "Créer";
            this._btnOk.UseCompatibleTextRendering = true;
            this._btnOk.Click += new System.EventHandler(this._btnCreer_Click);
            // 
            // _btnModifier
            // 
            this._btnModifier.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnModifier.HighlightActiveButton = false;
            this._btnModifier.Location = new System.Drawing.Point(178, 3);
            this._btnModifier.Name = "_btnModifier";
            this._btnModifier.ShowFocusRectangle = false;
            this._btnModifier.Size = new System.Drawing.Size(89, 23);
            this._btnModifier.TabIndex = 15;
            this._btnModifier.Text = "Modifier";
            this._btnModifier.Click += new System.EventHandler(this._btnModifier_Click);
            // 
            // _btnSupprimer
            // 
            this._btnSupprimer.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnSupprimer.HighlightActiveButton = false;
            this._btnSupprimer.Location = new System.Drawing.Point(272, 3);
            this._btnSupprimer.Name = "_btnSupprimer";
            this._btnSupprimer.ShowFocusRectangle = false;
            this._btnSupprimer.Size = new System.Drawing.Size(80, 23);
            this._btnSupprimer.TabIndex = 16;
            this._btnSupprimer.Text = "Supprimer";
            this._btnSupprimer.Click += new System.EventHandler(this._btnSupprimer_Click);
            // 
            // _btnInit
            // 
            this._btnInit.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnInit.HighlightActiveButton = false;
            this._btnInit.Location = new System.Drawing.Point(357, 3);
            this._btnInit.Name = "_btnInit";
            this._btnInit.ShowFocusRectangle = false;
            this._btnInit.Size = new System.Drawing.Size(80, 23);
            this._btnInit.TabIndex = 17;
            this._btnInit.Text = "Initialiser";
            this._btnInit.Click += new System.EventHandler(this._btnInit_Click);
            // 
            // _btnTransmettre
            // 
            this._btnTransmettre.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnTransmettre.HighlightActiveButton = false;
            this._btnTransmettre.Location = new System.Drawing.Point(442, 3);
            this._btnTransmettre.Name = "_btnTransmettre";
            this._btnTransmettre.ShowFocusRectangle = false;
            this._btnTransmettre.Size = new System.Drawing.Size(80, 23);
            this._btnTransmettre.TabIndex = 18;
            this._btnTransmettre.Text = "Lancer";
            this._btnTransmettre.Click += new System.EventHandler(this._btnTransmettre_Click);
            // 
            // _btnAnnuler
            // 
            this._btnAnnuler.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnAnnuler.HighlightActiveButton = false;
            this._btnAnnuler.Location = new System.Drawing.Point(527, 3);
            this._btnAnnuler.Name = "_btnAnnuler";
            this._btnAnnuler.ShowFocusRectangle = false;
            this._btnAnnuler.Size = new System.Drawing.Size(80, 23);
            this._btnAnnuler.TabIndex = 20;
            this._btnAnnuler.Text = "Annuler";
            this._btnAnnuler.Click += new System.EventHandler(this._btnAnnuler_Click);
            // 
            // _btnViewFile
            // 
            this._btnViewFile.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnViewFile.HighlightActiveButton = false;
            this._btnViewFile.Location = new System.Drawing.Point(612, 3);
            this._btnViewFile.Name = "_btnViewFile";
            this._btnViewFile.ShowFocusRectangle = false;
            this._btnViewFile.Size = new System.Drawing.Size(80, 23);
            this._btnViewFile.TabIndex = 19;
            this._btnViewFile.Text = "Aperçu";
            this._btnViewFile.Click += new System.EventHandler(this._btnViewFile_Click);
            // 
            // _btnSigner
            // 
            this._btnSigner.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnSigner.HighlightActiveButton = false;
            this._btnSigner.Location = new System.Drawing.Point(697, 3);
            this._btnSigner.Name = "_btnSigner";
            this._btnSigner.ShowFocusRectangle = false;
            this._btnSigner.Size = new System.Drawing.Size(80, 23);
            this._btnSigner.TabIndex = 21;
            this._btnSigner.Text = "Signer";
            this._btnSigner.Click += new System.EventHandler(this.uiButtonSignature_Click);
            // 
            // _btnSignature
            // 
            this._btnSignature.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._btnSignature.HighlightActiveButton = false;
            this._btnSignature.Location = new System.Drawing.Point(782, 3);
            this._btnSignature.Name = "_btnSignature";
            this._btnSignature.ShowFocusRectangle = false;
            this._btnSignature.Size = new System.Drawing.Size(80, 23);
            this._btnSignature.TabIndex = 20;
            this._btnSignature.Text = "Signature";
            this._btnSignature.Click += new System.EventHandler(this._btnSignature_Click);
            // 
            // uiPanel2
            // 
            this.uiPanel2.BorderPanel = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel2.CaptionVisible = Janus.Windows.UI.InheritableBoolean.True;
            this.uiPanel2.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.ControlContainer;
            this.uiPanel2.InnerContainer = this.uiPanel2Container;
            this.uiPanel2.Location = new System.Drawing.Point(0, 230);
            this.uiPanel2.Name = "uiPanel2";
            this.uiPanel2.Size = new System.Drawing.Size(946, 176);
            this.uiPanel2.TabIndex = 4;
            // 
            // uiPanel2Container
            // 
            this.uiPanel2Container.Controls.Add(this._gridEXSousListe);
            this.uiPanel2Container.Location = new System.Drawing.Point(0, 23);
            this.uiPanel2Container.Name = "uiPanel2Container";
            this.uiPanel2Container.Size = new System.Drawing.Size(946, 153);
            this.uiPanel2Container.TabIndex = 0;
            // 
            // uiCommandManager1
            // 
            this.uiCommandManager1.BottomRebar = this.BottomRebar2;
            this.uiCommandManager1.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdAddBank,
            this.cmdModifyBank,
            this.cmdDeleteBank,
            this.cmdAddService,
            this.cmdModifyService,
            this.cmdDeleteService,
            this.cmdUpdateBank,
            this.cmdTransmettre,
            this.cmdViewFile,
            this.cmdWizardBank,
            this.cmdAddSession,
            this.cmdModifySession,
            this.cmdDeleteSession,
            this.cmdTransmettreDate,
            this.cmdDeleteCommunication,
            this.cmdAnnulerCommunication,
            this.cmdDeleteJournal,
            this.cmdLancerJournal,
            this.cmdSignatureJournal,
            this.cmdDeleteSauvegarde,
            this.cmdApercuSauvegarde,
            this.cmdInitialise,
            this.cmdExportBank,
            this.cmdSigner});
            this.uiCommandManager1.ContainerControl = this;
            this.uiCommandManager1.ContextMenus.AddRange(new Janus.Windows.UI.CommandBars.UIContextMenu[] {
            this._popupBank,
            this._popupService,
            this._popupSession,
            this._popupCommunication,
            this._popupJournal,
            this._popupSauvegarde,
            this._popupBankSignataire});
            this.uiCommandManager1.Id = new System.Guid("f76a3fa9-efc2-4fdc-8294-ce904ec69a6c");
            this.uiCommandManager1.LeftRebar = this.LeftRebar2;
            this.uiCommandManager1.RightRebar = this.RightRebar2;
            this.uiCommandManager1.TopRebar = this.TopRebar2;
            // 
            // BottomRebar2
            // 
            this.BottomRebar2.CommandManager = this.uiCommandManager1;
            this.BottomRebar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar2.Location = new System.Drawing.Point(0, 406);
            this.BottomRebar2.Name = "BottomRebar2";
            this.BottomRebar2.Size = new System.Drawing.Size(538, 0);
            // 
            // cmdAddBank
            // 
            this.cmdAddBank.Key = "cmdAddBank";
            this.cmdAddBank.Name = "cmdAddBank";
            this.cmdAddBank.Text = "Créer une banque";
            // 
            // cmdModifyBank
            // 
            this.cmdModifyBank.Key = "cmdModifyBank";
            this.cmdModifyBank.Name = "cmdModifyBank";
            this.cmdModifyBank.Text = "Modifier une banque";
            // 
            // cmdDeleteBank
            // 
            this.cmdDeleteBank.Key = "cmdDeleteBank";
            this.cmdDeleteBank.Name = "cmdDeleteBank";
            this.cmdDeleteBank.Text = "Supprimer une banque";
            // 
            // cmdAddService
            // 
            this.cmdAddService.Key = "cmdAddService";
            this.cmdAddService.Name = "cmdAddService";
            this.cmdAddService.Text = "Créer un service";
            // 
            // cmdModifyService
            // 
            this.cmdModifyService.Key = "cmdModifyService";
            this.cmdModifyService.Name = "cmdModifyService";
            this.cmdModifyService.Text = "Modifier un service";
            // 
            // cmdDeleteService
            // 
            this.cmdDeleteService.Key = "cmdDeleteService";
            this.cmdDeleteService.Name = "cmdDeleteService";
            this.cmdDeleteService.Text = "Supprimer un service";
            // 
            // cmdUpdateBank
            // 
            this.cmdUpdateBank.Key = "cmdUpdateBank";
            this.cmdUpdateBank.Name = "cmdUpdateBank";
            this.cmdUpdateBank.Text = "Initialiser";
            // 
            // cmdTransmettre
            // 
            this.cmdTransmettre.Key = "cmdTransmettre";
            this.cmdTransmettre.Name = "cmdTransmettre";
            this.cmdTransmettre.Text = "Lancer";
            // 
            // cmdViewFile
            // 
            this.cmdViewFile.Key = "cmdViewFile";
            this.cmdViewFile.Name = "cmdViewFile";
            this.cmdViewFile.Text = "Aperçu";
            // 
            // cmdWizardBank
            // 
            this.cmdWizardBank.Key = "cmdWizardBank";
            this.cmdWizardBank.Name = "cmdWizardBank";
            this.cmdWizardBank.Text = "Assistant de création d\'une banque";
            // 
            // cmdAddSession
            // 
            this.cmdAddSession.Key = "cmdAddSession";
            this.cmdAddSession.Name = "cmdAddSession";
            this.cmdAddSession.Text = "Créer une session";
            // 
            // cmdModifySession
            // 
            this.cmdModifySession.Key = "cmdModifySession";
            this.cmdModifySession.Name = "cmdModifySession";
            this.cmdModifySession.Text = "Modifier une session";
            // 
            // cmdDeleteSession
            // 
            this.cmdDeleteSession.Key = "cmdDeleteSession";
            this.cmdDeleteSession.Name = "cmdDeleteSession";
            this.cmdDeleteSession.Text = "Supprimer une session";
            // 
            // cmdTransmettreDate
            // 
            this.cmdTransmettreDate.Key = "cmdTransmettreDate";
            this.cmdTransmettreDate.Name = "cmdTransmettreDate";
            this.cmdTransmettreDate.Text = "Récupérer le fichier selon la date ...";
            // 
            // cmdDeleteCommunication
            // 
            this.cmdDeleteCommunication.Key = "cmdDeleteCommunication";
            this.cmdDeleteCommunication.Name = "cmdDeleteCommunication";
            this.cmdDeleteCommunication.Text = "Supprimer";
            // 
            // cmdAnnulerCommunication
            // 
            this.cmdAnnulerCommunication.Key = "cmdAnnulerCommunication";
            this.cmdAnnulerCommunication.Name = "cmdAnnulerCommunication";
            this.cmdAnnulerCommunication.Text = "Annuler";
            // 
            // cmdDeleteJournal
            // 
            this.cmdDeleteJournal.Key = "cmdDeleteJournal";
            this.cmdDeleteJournal.Name = "cmdDeleteJournal";
            this.cmdDeleteJournal.Text = "Supprimer";
            // 
            // cmdLancerJournal
            // 
            this.cmdLancerJournal.Key = "cmdLancerJournal";
            this.cmdLancerJournal.Name = "cmdLancerJournal";
            this.cmdLancerJournal.Text = "Lancer";
            // 
            // cmdSignatureJournal
            // 
            this.cmdSignatureJournal.Key = "cmdSignatureJournal";
            this.cmdSignatureJournal.Name = "cmdSignatureJournal";
            this.cmdSignatureJournal.Text = "Signature";
            // 
            // cmdDeleteSauvegarde
            // 
            this.cmdDeleteSauvegarde.Key = "cmdDeleteSauvegarde";
            this.cmdDeleteSauvegarde.Name = "cmdDeleteSauvegarde";
            this.cmdDeleteSauvegarde.Text = "Supprimer";
            // 
            // cmdApercuSauvegarde
            // 
            this.cmdApercuSauvegarde.Key = "cmdApercuSauvegarde";
            this.cmdApercuSauvegarde.Name = "cmdApercuSauvegarde";
            this.cmdApercuSauvegarde.Text = "Aperçu";
            // 
            // cmdInitialise
            // 
            this.cmdInitialise.Key = "cmdInitialise";
            this.cmdInitialise.Name = "cmdInitialise";
            this.cmdInitialise.Text = "Initialiser";
            // 
            // cmdExportBank
            // 
            this.cmdExportBank.Key = "cmdExportBank";
            this.cmdExportBank.Name = "cmdExportBank";
            this.cmdExportBank.Text = "Exporter les certificats de la banque";
            // 
            // _popupBank
            // 
            this._popupBank.CommandManager = this.uiCommandManager1;
            this._popupBank.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdWizardBank1,
            this.Separator3,
            this.cmdAddBank1,
            this.cmdModifyBank1,
            this.cmdDeleteBank1,
            this.Separator1,
            this.cmdAddService1,
            this.Separator4,
            this.cmdUpdateBank1,
            this.Separator7,
            this.cmdExportBank1});
            this._popupBank.Key = "popupBank";
            // 
            // cmdWizardBank1
            // 
            this.cmdWizardBank1.Key = "cmdWizardBank";
            this.cmdWizardBank1.Name = "cmdWizardBank1";
            // 
            // Separator3
            // 
            this.Separator3.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator3.Key = "Separator";
            this.Separator3.Name = "Separator3";
            // 
            // cmdAddBank1
            // 
            this.cmdAddBank1.Key = "cmdAddBank";
            this.cmdAddBank1.Name = "cmdAddBank1";
            // 
            // cmdModifyBank1
            // 
            this.cmdModifyBank1.Key = "cmdModifyBank";
            this.cmdModifyBank1.Name = "cmdModifyBank1";
            // 
            // cmdDeleteBank1
            // 
            this.cmdDeleteBank1.Key = "cmdDeleteBank";
            this.cmdDeleteBank1.Name = "cmdDeleteBank1";
            // 
            // Separator1
            // 
            this.Separator1.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator1.Key = "Separator";
            this.Separator1.Name = "Separator1";
            // 
            // cmdAddService1
            // 
            this.cmdAddService1.Key = "cmdAddService";
            this.cmdAddService1.Name = "cmdAddService1";
            // 
            // Separator4
            // 
            this.Separator4.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator4.Key = "Separator";
            this.Separator4.Name = "Separator4";
            // 
            // cmdUpdateBank1
            // 
            this.cmdUpdateBank1.Key = "cmdUpdateBank";
            this.cmdUpdateBank1.Name = "cmdUpdateBank1";
            // 
            // Separator7
            // 
            this.Separator7.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator7.Key = "Separator";
            this.Separator7.Name = "Separator7";
            // 
            // cmdExportBank1
            // 
            this.cmdExportBank1.Key = "cmdExportBank";
            this.cmdExportBank1.Name = "cmdExportBank1";
            // 
            // _popupService
            // 
            this._popupService.CommandManager = this.uiCommandManager1;
            this._popupService.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdAddService2,
            this.cmdModifyService2,
            this.cmdDeleteService2,
            this.Separator5,
            this.cmdTransmettre2,
            this.cmdTransmettreDate1,
            this.cmdSigner1,
            this.Separator6,
            this.cmdViewFile1});
            this._popupService.Key = "popupService";
            // 
            // cmdAddService2
            // 
            this.cmdAddService2.Key = "cmdAddService";
            this.cmdAddService2.Name = "cmdAddService2";
            // 
            // cmdModifyService2
            // 
            this.cmdModifyService2.Key = "cmdModifyService";
            this.cmdModifyService2.Name = "cmdModifyService2";
            // 
            // cmdDeleteService2
            // 
            this.cmdDeleteService2.Key = "cmdDeleteService";
            this.cmdDeleteService2.Name = "cmdDeleteService2";
            // 
            // Separator5
            // 
            this.Separator5.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator5.Key = "Separator";
            this.Separator5.Name = "Separator5";
            // 
            // cmdTransmettre2
            // 
            this.cmdTransmettre2.Key = "cmdTransmettre";
            this.cmdTransmettre2.Name = "cmdTransmettre2";
            // 
            // cmdTransmettreDate1
            // 
            this.cmdTransmettreDate1.Key = "cmdTransmettreDate";
            this.cmdTransmettreDate1.Name = "cmdTransmettreDate1";
            // 
            // Separator6
            // 
            this.Separator6.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator6.Key = "Separator";
            this.Separator6.Name = "Separator6";
            // 
            // cmdViewFile1
            // 
            this.cmdViewFile1.Key = "cmdViewFile";
            this.cmdViewFile1.Name = "cmdViewFile1";
            // 
            // _popupSession
            // 
            this._popupSession.CommandManager = this.uiCommandManager1;
            this._popupSession.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdAddSession1,
            this.cmdModifySession1,
            this.cmdDeleteSession1,
            this.Separator2,
            this.cmdTransmettre1});
            this._popupSession.Key = "popupSession";
            // 
            // cmdAddSession1
            // 
            this.cmdAddSession1.Key = "cmdAddSession";
            this.cmdAddSession1.Name = "cmdAddSession1";
            // 
            // cmdModifySession1
            // 
            this.cmdModifySession1.Key = "cmdModifySession";
            this.cmdModifySession1.Name = "cmdModifySession1";
            // 
            // cmdDeleteSession1
            // 
            this.cmdDeleteSession1.Key = "cmdDeleteSession";
            this.cmdDeleteSession1.Name = "cmdDeleteSession1";
            // 
            // Separator2
            // 
            this.Separator2.CommandType = Janus.Windows.UI.CommandBars.CommandType.Separator;
            this.Separator2.Key = "Separator";
            this.Separator2.Name = "Separator2";
            // 
            // cmdTransmettre1
            // 
            this.cmdTransmettre1.Key = "cmdTransmettre";
            this.cmdTransmettre1.Name = "cmdTransmettre1";
            // 
            // _popupCommunication
            // 
            this._popupCommunication.CommandManager = this.uiCommandManager1;
            this._popupCommunication.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdDeleteCommunication1,
            this.cmdAnnulerCommunication1});
            this._popupCommunication.Key = "popupCommunication";
            // 
            // cmdDeleteCommunication1
            // 
            this.cmdDeleteCommunication1.Key = "cmdDeleteCommunication";
            this.cmdDeleteCommunication1.Name = "cmdDeleteCommunication1";
            // 
            // cmdAnnulerCommunication1
            // 
            this.cmdAnnulerCommunication1.Key = "cmdAnnulerCommunication";
            this.cmdAnnulerCommunication1.Name = "cmdAnnulerCommunication1";
            // 
            // _popupJournal
            // 
            this._popupJournal.CommandManager = this.uiCommandManager1;
            this._popupJournal.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdDeleteJournal1,
            this.cmdLancerJournal1,
            this.cmdSignatureJournal1});
            this._popupJournal.Key = "popupJournal";
            // 
            // cmdDeleteJournal1
            // 
            this.cmdDeleteJournal1.Key = "cmdDeleteJournal";
            this.cmdDeleteJournal1.Name = "cmdDeleteJournal1";
            // 
            // cmdLancerJournal1
            // 
            this.cmdLancerJournal1.Key = "cmdLancerJournal";
            this.cmdLancerJournal1.Name = "cmdLancerJournal1";
            // 
            // cmdSignatureJournal1
            // 
            this.cmdSignatureJournal1.Key = "cmdSignatureJournal";
            this.cmdSignatureJournal1.Name = "cmdSignatureJournal1";
            // 
            // _popupSauvegarde
            // 
            this._popupSauvegarde.CommandManager = this.uiCommandManager1;
            this._popupSauvegarde.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdDeleteSauvegarde1,
            this.cmdApercuSauvegarde1,
            this.cmdSignatureJournal2});
            this._popupSauvegarde.Key = "popupSauvegarde";
            // 
            // cmdDeleteSauvegarde1
            // 
            this.cmdDeleteSauvegarde1.Key = "cmdDeleteSauvegarde";
            this.cmdDeleteSauvegarde1.Name = "cmdDeleteSauvegarde1";
            // 
            // cmdApercuSauvegarde1
            // 
            this.cmdApercuSauvegarde1.Key = "cmdApercuSauvegarde";
            this.cmdApercuSauvegarde1.Name = "cmdApercuSauvegarde1";
            // 
            // cmdSignatureJournal2
            // 
            this.cmdSignatureJournal2.Key = "cmdSignatureJournal";
            this.cmdSignatureJournal2.Name = "cmdSignatureJournal2";
            // 
            // _popupBankSignataire
            // 
            this._popupBankSignataire.Animation = Janus.Windows.UI.DropDownAnimation.Fade;
            this._popupBankSignataire.CommandManager = this.uiCommandManager1;
            this._popupBankSignataire.Commands.AddRange(new Janus.Windows.UI.CommandBars.UICommand[] {
            this.cmdInitialise1});
            this._popupBankSignataire.Key = "popupBankSignataire";
            // 
            // cmdInitialise1
            // 
            this.cmdInitialise1.Key = "cmdInitialise";
            this.cmdInitialise1.Name = "cmdInitialise1";
            // 
            // LeftRebar2
            // 
            this.LeftRebar2.CommandManager = this.uiCommandManager1;
            this.LeftRebar2.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar2.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar2.Name = "LeftRebar2";
            this.LeftRebar2.Size = new System.Drawing.Size(0, 406);
            // 
            // RightRebar2
            // 
            this.RightRebar2.CommandManager = this.uiCommandManager1;
            this.RightRebar2.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar2.Location = new System.Drawing.Point(538, 0);
            this.RightRebar2.Name = "RightRebar2";
            this.RightRebar2.Size = new System.Drawing.Size(0, 406);
            // 
            // TopRebar2
            // 
            this.TopRebar2.CommandManager = this.uiCommandManager1;
            this.TopRebar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar2.Location = new System.Drawing.Point(0, 0);
            this.TopRebar2.Name = "TopRebar2";
            this.TopRebar2.Size = new System.Drawing.Size(946, 0);
            // 
            // flowLayout1
            // 
            this.flowLayout1.ContainerControl = this._panelButton;
            this.flowLayout1.TopMargin = 3;
            // 
            // uiCommandManager2
            // 
            this.uiCommandManager2.BottomRebar = this.BottomRebar3;
            this.uiCommandManager2.ContainerControl = this;
            this.uiCommandManager2.Id = new System.Guid("3b470d0d-0afc-4109-bf1f-031e0154f957");
            this.uiCommandManager2.LeftRebar = this.LeftRebar3;
            this.uiCommandManager2.RightRebar = this.RightRebar3;
            this.uiCommandManager2.TopRebar = this.TopRebar3;
            // 
            // BottomRebar3
            // 
            this.BottomRebar3.CommandManager = this.uiCommandManager2;
            this.BottomRebar3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.BottomRebar3.Location = new System.Drawing.Point(0, 406);
            this.BottomRebar3.Name = "BottomRebar3";
            this.BottomRebar3.Size = new System.Drawing.Size(946, 0);
            // 
            // LeftRebar3
            // 
            this.LeftRebar3.CommandManager = this.uiCommandManager2;
            this.LeftRebar3.Dock = System.Windows.Forms.DockStyle.Left;
            this.LeftRebar3.Location = new System.Drawing.Point(0, 0);
            this.LeftRebar3.Name = "LeftRebar3";
            this.LeftRebar3.Size = new System.Drawing.Size(0, 406);
            // 
            // RightRebar3
            // 
            this.RightRebar3.CommandManager = this.uiCommandManager2;
            this.RightRebar3.Dock = System.Windows.Forms.DockStyle.Right;
            this.RightRebar3.Location = new System.Drawing.Point(946, 0);
            this.RightRebar3.Name = "RightRebar3";
            this.RightRebar3.Size = new System.Drawing.Size(0, 406);
            // 
            // TopRebar3
            // 
            this.TopRebar3.CommandManager = this.uiCommandManager2;
            this.TopRebar3.Dock = System.Windows.Forms.DockStyle.Top;
            this.TopRebar3.Location = new System.Drawing.Point(0, 0);
            this.TopRebar3.Name = "TopRebar3";
            this.TopRebar3.Size = new System.Drawing.Size(946, 0);
            // 
            // cmdSigner
            // 
            this.cmdSigner.Key = "cmdSigner";
            this.cmdSigner.Name = "cmdSigner";
            this.cmdSigner.Text = "Signer";
            this.cmdSigner.Enabled = Janus.Windows.UI.InheritableBoolean.False;
            // 
            // cmdSigner1
            // 
            this.cmdSigner1.Key = "cmdSigner";
            this.cmdSigner1.Name = "cmdSigner1";
            // 
            // BkEBankEbicsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uiPanel0);
            this.Controls.Add(this.LeftRebar3);
            this.Controls.Add(this.RightRebar3);
            this.Controls.Add(this.TopRebar3);
            this.Controls.Add(this.BottomRebar3);
            this.Controls.Add(this.TopRebar2);
            this.Name = "BkEBankEbicsPage";
            this.Size = new System.Drawing.Size(946, 406);
            this.Load += new System.EventHandler(this.BkEBankEbicsPage_Load);
            this.Controls.SetChildIndex(this.TopRebar2, 0);
            this.Controls.SetChildIndex(this.BottomRebar3, 0);
            this.Controls.SetChildIndex(this.TopRebar3, 0);
            this.Controls.SetChildIndex(this.RightRebar3, 0);
            this.Controls.SetChildIndex(this.LeftRebar3, 0);
            this.Controls.SetChildIndex(this.uiPanel0, 0);
            ((System.ComponentModel.ISupportInitialize)(this._gridEXSousListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel1)).EndInit();
            this.uiPanel1.ResumeLayout(false);
            this.uiPanel1Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridEX)).EndInit();
            this._panelButton.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel2)).EndInit();
            this.uiPanel2.ResumeLayout(false);
            this.uiPanel2Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupBank)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupService)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupSession)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupCommunication)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupJournal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupSauvegarde)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._popupBankSignataire)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.flowLayout1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiCommandManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomRebar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LeftRebar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.RightRebar3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopRebar3)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
