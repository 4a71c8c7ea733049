/*
 * Shows event log entries as a desktop page built on a Janus GridEX grid, limited to the records
 * that belong to the main form's current panel. The constructor forces a layout from resources and
 * keeps a clone of it as the default. It then loads the saved "EventLog" grid configuration and
 * hooks the grid events. Both refresh paths bind a new data source filled from the shared manager.
 * _updatePermanentFilter then builds one composite filter from an optional item condition, an
 * exclusion of archived records and the filter-row cells, and the grid's own filter application is
 * cancelled in favour of it. Grid settings are captured into _gridConfig and written on
 * SaveConfiguration and ClosePage. The nested data source adds an IconIndex field computed from
 * severity, which the owner-drawn handler uses to paint icons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Desktop.Properties;
using Eai.Shell.Model.Main;
using Eai.Shell.Model.Services;
using Eai.Shell.Model.Shared;
using Janus.Windows.GridEX;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI;
using Janus.Windows.UI.Dock;
using InheritableBoolean = Janus.Windows.UI.InheritableBoolean;
using Ubiquis.Desktop.Forms;
using Ubiquis.Kernel.Collections;
using Ubiquis.Kernel.Core;
using Ubiquis.Kernel.Meta;
using Janus.Windows.GridEX.EditControls;
using Janus.Windows.UI.CommandBars;
using Eai.Shell.Desktop.Services;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel;




namespace Eai.Shell.Desktop
{
	/// <summary>
	/// Page de la liste des logs
	/// </summary>
	public class EaiEventLogPage : EaiGridPage, EaiIPage
    {
		private IEaiMainManager _mainManager;
		private EaiShellDesktopService _desktopService;
		private DesktopResources _resources;
		/// <summary>
		/// Page that asked for a conditioned refresh. The back button returns to it when it is set,
		/// and _volets_click clears it.
		/// </summary>
		private Object _fromPage = null;
        /// <summary>
        /// Composite filter last applied by _updatePermanentFilter; it is replaced by a new
        /// instance on every call.
        /// </summary>
        private GridEXFilterCondition _filter = null;
        /// <summary>
        /// Item identification condition set by RefreshDisplayWithCondition and cleared by
        /// RefreshDisplay; when null, no item restriction is added to the composite filter.
        /// </summary>
        private GridEXFilterCondition _filterCondition = null;
        /// <summary>
        /// Clone of the resource layout, kept untouched so RestoreDefaultView can rebuild the
        /// default look from it.
        /// </summary>
        private GridEXLayout _gridEXDefaultLayout;
        private Janus.Windows.GridEX.GridEX _gridEXDefaultEventLog;
        /// <summary>
        /// Saved grid configuration; it stays null until a stored one is loaded or
        /// _updateGridContext creates one.
        /// </summary>
        private EaiGridConfig _gridConfig = null;
        /// <summary>
        /// Remembers whether the Service column was visible in grid view, because the card views
        /// force it hidden and grid view restores this value.
        /// </summary>
        private bool _bVisibleService = false;
        /// <summary>
        /// Snapshot of the grid configuration taken while the appearance dialog is open, so Cancel
        /// can restore it; null at all other times.
        /// </summary>
        private EaiGridConfig _memoConf;

		
		private System.Windows.Forms.ImageList _iconsMenu;
        private System.Windows.Forms.ImageList _iconsGrid;
		private System.Windows.Forms.TextBox _cellSBMIdentity;
		private Janus.Windows.EditControls.UIButton _buttonBack;

		private Janus.Windows.UI.Dock.UIPanelManager uiPanelManager1;
		private Janus.Windows.UI.Dock.UIPanel uiPanel0;
		private Janus.Windows.UI.Dock.UIPanelInnerContainer uiPanel0Container;
		private Janus.Windows.GridEX.GridEX _gridEXEventLog;
		private Janus.Windows.EditControls.UIButton _buttonAllEventLog;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

		#region Constructeurs
		
		/// <summary>
		/// Constructeur pour le designer.
		/// </summary>
		public EaiEventLogPage()
        {
			// This constructor only builds the controls; _mainManager and _desktopService stay
			// null, so the methods that use them need the other constructor.
			InitializeComponent();
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="manager">manager</param>
		/// <param name="desktopService">service desktop</param>
		public EaiEventLogPage(IEaiMainManager manager, EaiShellDesktopService desktopService):base(desktopService)
		{
			_desktopService = desktopService;
			_mainManager = manager;

			// Must run before the lines below, which use the grid and buttons it creates.
			InitializeComponent();
            
			_gridEXDefaultEventLog = new GridEX();
			
			// Grids
			this.CurrentGrid = _gridEXEventLog;
			this._initPrintDocument(this._gridEXEventLog);
			
			// Forcer la DesignTimeLayout et annuler les modifications par l'utilisateur
            GridEXLayout gridDesignLayout = new GridEXLayout();
            gridDesignLayout.LayoutString = Resources.gridLayout_eventlog;
            _gridEXEventLog.DesignTimeLayout = gridDesignLayout;

            // Mémoriser le layout par défaut correspondant à la DesignTimeLayout
            _gridEXDefaultLayout = gridDesignLayout.CloneLayout(true);

            // Récupérer le manager des thèmes
            EaiMainForm mainForm = _desktopService.DesktopManager.MainForm;

            // Boutons
			this._buttonBack.VisualStyleManager = mainForm.VisualStyleManager;
			this._buttonAllEventLog.VisualStyleManager = mainForm.VisualStyleManager;

            // Panneaux
            this.uiPanelManager1.VisualStyleManager = mainForm.VisualStyleManager;

			// Mettre le design style par défaut dans toutes les grilles (nécessaire pour prendre en compte l'accordéon)
            this.ApplyDefaultStyle(this._gridEXEventLog);

			// Charger la configuration de la grille
			this._loadGridContext();

            // Painting of the Icon column and custom rows, the routing of all filtering through
            // _updatePermanentFilter and the pinning of Icon as the first column all depend on
            // these handlers.
            this._gridEXEventLog.DrawGridArea += new DrawGridAreaEventHandler(this.OnGridDrawGridArea);
            this._gridEXEventLog.ClearFilterButtonClick +=new ColumnActionEventHandler(OnGridClearButtonClick);
            this._gridEXEventLog.ApplyingFilter += new System.ComponentModel.CancelEventHandler(OnGridApplyingFilter);
			this._gridEXEventLog.ColumnMoved += new ColumnActionEventHandler(OnGridColumnMoved);

			// Formater certaines colonnes
			this._formatColumns();

			// ImageRessource reads this field, so that property only works once construction has
			// finished.
			_resources = new DesktopResources();

		}

        /// <summary>
        /// Keeps the Icon column first. If Icon itself is moved it goes back to 0; any other column
        /// dropped at 0 is set to 1, just after Icon. For example, dragging Severity to the front
        /// leaves Icon at 0 and Severity at 1.
        /// </summary>
        private void OnGridColumnMoved(object sender, ColumnActionEventArgs e)
        {
            if (e.Column.Key.Equals("Icon")) 
            {
                e.Column.Position = 0;
                return;
            }
            else if (e.Column.Position == 0)
            {
                e.Column.Position = 1;
            }                      
        }

        /// <summary>
        /// The filter-row clear button empties both the text and the value of that cell, then
        /// rebuilds the composite filter so the cleared column no longer contributes a condition.
        /// </summary>
        private void OnGridClearButtonClick(object sender, ColumnActionEventArgs e)
        {
            _gridEXEventLog.FilterRow.Cells[e.Column].Text = "";
            _gridEXEventLog.FilterRow.Cells[e.Column].Value = null;
            _updatePermanentFilter();
        }

        /// <summary>
        /// Unless _canRaiseGridEvent is positive, the grid's own filtering is cancelled and
        /// replaced by the composite filter, so the item condition and the archive exclusion
        /// survive edits in the filter row.
        /// </summary>
        private void OnGridApplyingFilter(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_canRaiseGridEvent > 0) return;
            _updatePermanentFilter();
            e.Cancel = true;
        }


        /// <summary>
        /// Handles two owner-drawn cases and does nothing while _canRaiseGridEvent is positive.
        /// </summary>
        private void OnGridDrawGridArea(object sender, DrawGridAreaEventArgs e)
        {
            if (_canRaiseGridEvent > 0) return;
            Image img = null;
            try
            {
                // For a custom row, the row's icon is drawn at the left edge, centred vertically,
                // and the Service text follows after a 2-pixel gap. For example, a 16-pixel icon
                // in bounds 20 high gives imgY = Y + 2, and the text rectangle starts at X + 18
                // and is 18 pixels narrower.
                if (e.GridArea == OwnerDrawnArea.RowArea)
                {
                    e.Handled = true;
                    e.PaintBackground();
                    EaiGridRow row = (EaiGridRow)e.Row.DataRow;
                    // IconIndex is the computed field added by EaiEventLogGridDataSource; its
                    // value from 0 to 3 indexes the grid's ImageList.
                    int iconIndex = (int)row.GetField("IconIndex");
                    string service = (string)row.GetField("Service");
                    e.Row.Cells["Icon"].Column.CellStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
                    e.Row.Cells["Icon"].ImageIndex = iconIndex;
                    img = e.Row.GridEX.ImageList.Images[iconIndex];
                    int imgX = e.Bounds.X;
                    int imgY = e.Bounds.Y + (e.Bounds.Height - img.Height) / 2;
                    e.Graphics.DrawImageUnscaled(img, imgX, imgY);
                    Rectangle r = e.Bounds;
                    r.X += img.Width + 2;
                    r.Width -= img.Width + 2;
                    e.Graphics.DrawString(
                                          service,
                                          e.Font,
                                          e.ForeBrush,
                                          r,
                                          e.StringFormat);
                }

                // For an Icon column cell, the icon is centred in both directions, shifted 1 pixel
                // left. For example, a 16-pixel icon in a 30-pixel cell gives imgX = X + 6.
                if (e.Column != null && e.Row != null && e.Row.DataRow != null)
                {
                    if (e.Column.Key == "Icon")
                    {
                        e.Handled = true;
                        e.PaintBackground();
                        EaiGridRow row = (EaiGridRow)e.Row.DataRow;
                        // Pour le tri, utilise l'index au lieu du nom
                        int iconIndex = (int)row.GetField("IconIndex");
                        e.Row.Cells["Icon"].Column.CellStyle.ImageHorizontalAlignment = ImageHorizontalAlignment.Center;
                        e.Row.Cells["Icon"].ImageIndex = iconIndex;
                        img = e.Row.GridEX.ImageList.Images[iconIndex];
                        int imgX = e.Bounds.X + (e.Bounds.Width - img.Width) / 2 - 1;
                        int imgY = e.Bounds.Y + (e.Bounds.Height - img.Height) / 2;
                        e.Graphics.DrawImageUnscaled(img, imgX, imgY);
                    }
                }
            }
            catch (Exception err)
            {
                // Drawing exceptions are logged rather than rethrown, so a failing row only loses
                // its icon or text and the paint cycle continues.
                UbiLog.Exception(err);
            }
        }

        /// <summary>
        /// Traitement du double-click
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">event args</param>
        /// <remarks>
        /// L'ouverture d'un item en double-cliquant est interdite
        /// </remarks>
        protected override void OnGridDoubleClick(object sender, EventArgs e)
        {
			// Passer en mode carte individuelle
			if (_gridEXEventLog.View == Janus.Windows.GridEX.View.TableView)
			{
				// Double-click toggles between table view and single-card view; in any other view,
				// such as Cards, nothing happens.
				this.TypeView = EaiGridTypeView.SingleCard;
			}

			// Passer en mode liste
			else if (_gridEXEventLog.View == Janus.Windows.GridEX.View.SingleCard)
			{
                this.TypeView = EaiGridTypeView.Grid;
			}
		}

		/// <summary>
		/// Applies the saved "EventLog" configuration when one exists; otherwise the grid keeps the
		/// resource layout. Either way, the settings below are then forced over it.
		/// </summary>
		private void _loadGridContext()
		{
			this._gridConfig = EaiSerializationTools.LoadGridConfig("EventLog");
			// Charger la configuration en objet
			if (this._gridConfig != null)
			{
                EaiSerializationTools.LoadGridConfig(this._gridEXEventLog, this._gridConfig, true);
			}

            // Only Manual is switched to Automatic; any other filter mode, including None, is kept
            // as loaded.
            if (this._gridEXEventLog.FilterMode == FilterMode.Manual)
                this._gridEXEventLog.FilterMode = FilterMode.Automatic;

			// Read after the saved configuration is loaded, so the user's stored choice becomes
			// the value that grid view restores.
			this._bVisibleService = this._gridEXEventLog.RootTable.Columns["Service"].Visible;

            // Forcer certaines propriétés non modifiables par l'utilisateur
			_gridEXEventLog.FlatBorderInHeaders = false;
			// Setting CustomRow and CustomColumn is what makes OnGridDrawGridArea receive the row
			// and Icon areas it paints.
			this._gridEXEventLog.OwnerDrawnAreas = GridEXOwnerDrawnArea.CustomRow | GridEXOwnerDrawnArea.CustomColumn;
			this._gridEXEventLog.CardCaptionPrefix = "";
			this._gridEXEventLog.HideSelection = Janus.Windows.GridEX.HideSelection.WithoutFocus;
            this._gridEXEventLog.FilterRowButtonStyle = FilterRowButtonStyle.FilterRowOnly;

			// The Icon column cannot be filtered and always starts in first position.
			this._gridEXEventLog.RootTable.Columns["Icon"].FilterEditType = FilterEditType.NoEdit;
			this._gridEXEventLog.RootTable.Columns["Icon"].Position = 0;
			this._gridEXEventLog.RootTable.Columns["Icon"].FilterRowButtonStyle =  FilterRowButtonStyle.ButtonOnly;
			this._gridEXEventLog.RootTable.Columns["Icon"].OwnerDrawnMode =  ColumnOwnerDrawnMode.Default;
			
			// These combo editors appear in the filter row; the Severity choices come from the
			// value list that _formatColumns fills.
			this._gridEXEventLog.RootTable.Columns["Severity"].FilterEditType = FilterEditType.Combo;
			this._gridEXEventLog.RootTable.Columns["CodeEvent"].FilterEditType = FilterEditType.Combo;

            this._gridEXEventLog.RootTable.Columns["Description"].WordWrap = true;

			// Modifier la vue courante
			this.ManageViewFromGrid(this._gridEXEventLog);
		}

		/// <summary>
		/// Copies the current grid state into _gridConfig, creating it on first use.
		/// _saveGridContext writes only what this step captured, so it must be called first.
		/// </summary>
		private void _updateGridContext()
		{
			// Créer la configuration si elle n'existe pas
			if (this._gridConfig == null)
			{
				this._gridConfig = new EaiGridConfig();
			}

			EaiSerializationTools.UpdateGridConfig(this._gridEXEventLog, this._gridConfig, true);
		}

		/// <summary>
		/// Saves under the name "EventLog", the same name _loadGridContext reads back; nothing is
		/// written while _gridConfig is null.
		/// </summary>
		private void _saveGridContext()
		{
			// Sauver l'objet en fichier
			if (this._gridConfig != null)
			{
				this._gridConfig.Name = "EventLog";
				EaiSerializationTools.SaveGridConfig(this._gridConfig);
			}
		}
		#endregion

		#region Propriétés
		public override Image ImageRessource
		{
			get
			{
                // Uses the second image of the shared small image list.
                return this._resources.SmallImageList.Images[1];
			}
		}

		public override string TextTitle
		{
			get
			{
				return EaiShellDesktopBaseStrings.IconEventLogLabel;
			}
		}

		/// <summary>
		/// Nombre de pages de configuration.
		/// </summary>
		public override int CountConfigurationPage
		{
			get { return 0; }
		}

		/// <summary>
		/// Type de vue.
		/// </summary>
        [Browsable(false)]
		public override EaiGridTypeView TypeView
		{
			get
			{
				return base.TypeView;
			}

			set
			{
				// Service visibility is captured only when leaving grid view, because Cards and
				// SingleCard force the column hidden. For example, if Service is hidden in grid
				// view, switching to Cards and back leaves it hidden.
				if (this.TypeView == EaiGridTypeView.Grid)
				{
					this._bVisibleService = this._gridEXEventLog.RootTable.Columns["Service"].Visible;
				}

				base.TypeView = value;

				// Cards view hides Service and Icon, removes Service from the field chooser and
				// enables the main form's expand-all and collapse-all items.
				if (value == EaiGridTypeView.Cards)
				{
					this._gridEXEventLog.RootTable.Columns["Service"].ShowInFieldChooser = false;
					this._gridEXEventLog.RootTable.Columns["Service"].Visible = false;
					this._buttonAllEventLog.Visible = true;
					this._gridEXEventLog.RootTable.Columns["Icon"].Visible = false;
					this._desktopService.DesktopManager.MainForm.BarItemExpandAll.Enabled = InheritableBoolean.True;
					this._desktopService.DesktopManager.MainForm.BarItemCollapseAll.Enabled = InheritableBoolean.True;
				}
				else if (value == EaiGridTypeView.Grid)
				{
					this._gridEXEventLog.RootTable.Columns["Service"].Visible = this._bVisibleService;
					this._gridEXEventLog.RootTable.Columns["Service"].ShowInFieldChooser = true;
					this._gridEXEventLog.RootTable.Columns["Icon"].Visible = true;
					this._buttonAllEventLog.Visible = true;
					this._desktopService.DesktopManager.MainForm.BarItemExpandAll.Enabled = InheritableBoolean.False;
					this._desktopService.DesktopManager.MainForm.BarItemCollapseAll.Enabled = InheritableBoolean.False;
				}
				else if (value == EaiGridTypeView.SingleCard)
				{
					this._gridEXEventLog.RootTable.Columns["Service"].ShowInFieldChooser = false;
					this._gridEXEventLog.RootTable.Columns["Service"].Visible = false;
					this._gridEXEventLog.RootTable.Columns["Icon"].Visible = false;
					this._buttonAllEventLog.Visible = false;
				}
			}
		}
		#endregion
		#region Méthodes abstraites

		/// <summary>
		/// Sauver la configuration
		/// </summary>
		public override void SaveConfiguration()
		{
			// Mettre à jour la configuration du contexte de la grille
			this._updateGridContext();

			// Sauver sur fichier
			this._saveGridContext();
		}

        /// <summary>
        /// Edition du style d'apparence des données en grille
        /// </summary>
        public override void CustomizePage()
        {
            // Conserver la configuration en cours pour restauration en cas d'appui sur le bouton "Annuler"
            this._memoConf = new EaiGridConfig();
            // The snapshot is taken before the dialog opens so dialog_GridStyleCanceled can put
            // the grid back.
            EaiSerializationTools.UpdateGridConfig(this._gridEXEventLog, this._memoConf, true);

            // Personnaliser les détails de la grille
            EaiApparenceDialog dialog = new EaiApparenceDialog(this, this._gridEXEventLog, null, null);

            // Restaurer la configuration du design original en cas d'appui sur le bouton "Annuler"
            dialog.GridStyleChanged += new EventHandler(dialog_GridStyleChanged);
            dialog.GridStyleDefaultApplied += new EventHandler(dialog_GridStyleDefaultApplied);
            dialog.GridStyleCanceled += new EventHandler(dialog_GridStyleCanceled);
            dialog.ShowDialog(this);
            // The snapshot is only meaningful while the dialog is open, so it is released as soon
            // as ShowDialog returns.
            this._memoConf = null;
        }

        private void dialog_GridStyleCanceled(object sender, EventArgs e)
        {
            // Reloads the settings captured before the dialog opened, undoing any changes made in
            // it.
            EaiSerializationTools.LoadGridConfig(this._gridEXEventLog, this._memoConf, true);
        }

        /// <summary>
        /// Charger le contexte par défaut d'affichage dans la grille
        /// </summary>
        public override void RestoreDefaultView()
        {
            // Builds a throwaway grid from the default layout with a fixed look: no alternating
            // colours, dotted lines in both directions and automatic filtering. Its configuration
            // is then captured and loaded into the live grid, so the live grid is reset without
            // being recreated.
            base.RestoreDefaultView();

            GridEX gridEX = new GridEX();
            gridEX.DesignTimeLayout = this._gridEXDefaultLayout.CloneLayout(true);
            gridEX.AlternatingColors = false;
            gridEX.GridLines = GridLines.Both;
            gridEX.GridLineStyle = GridLineStyle.Dotted;

            // Filtre toujours en mode automatique
            gridEX.FilterMode = FilterMode.Automatic;
            
            // Récupérer la configuration de la grille par défaut
            EaiGridConfig conf = new EaiGridConfig();
            EaiSerializationTools.UpdateGridConfig(gridEX, conf, true);

            // Appliquer la configuration par défaut à la grille courante
            EaiSerializationTools.LoadGridConfig(this._gridEXEventLog, conf, true);
            // Forcing grid view reapplies the Service and Icon visibility rules of the TypeView
            // setter.
            this.TypeView = EaiGridTypeView.Grid;
        }

		/// <summary>
		/// Retourne vrai si la commande "Select All" est valide.
		/// </summary>
		/// <returns></returns>
		public override bool SelectAllElementsEnabled()
		{
			return true;
		}

		/// <summary>
		/// Rafraichit la page
		/// </summary>
		public override void RefreshDisplay()
		{
			// Disables two main-form bars and drops the item condition, so every record of the
			// current panel is shown. The all-logs button is hidden only when the page was not
			// reached from another page.
			this._desktopService.DesktopManager.MainForm.BarIE.Enabled = InheritableBoolean.False;
			this._desktopService.DesktopManager.MainForm.BarJournal.Enabled = InheritableBoolean.False;
			_filterCondition = null;
			if (this._fromPage == null) this._showLogButton(false);
			this._fillGrid();
		}

		/// <summary>
		/// Rafraichit la page avec une condition.
		/// </summary>
		/// <param name="fromGroup">Groupe d'où provient la demande.</param>
		/// <param name="fromPage">Page d'où provient la demande.</param>
		/// <param name="condition">Condition.</param>
		public override void RefreshDisplayWithCondition(Object fromGroup, Object fromPage, Object condition)
		{
			// Keeps the requesting page for the back button and restricts rows to
			// ItemIdentification equal to condition.ToString(), so condition must not be null.
			this._desktopService.DesktopManager.MainForm.BarIE.Enabled = InheritableBoolean.False;
			this._desktopService.DesktopManager.MainForm.BarJournal.Enabled = InheritableBoolean.False;

			_fromPage = fromPage;
            _filterCondition = new GridEXFilterCondition(_gridEXEventLog.RootTable.Columns["ItemIdentification"], ConditionOperator.Equal, condition.ToString());

			this._showLogButton(true);
			// Unlike _fillGrid, this path does not select the first row or move focus to the grid.
			this._initDatasource();
            _updatePermanentFilter();
        }

		/// <summary>
		/// Retouner vrai si les colonnes peuvent être déplacées.
		/// </summary>
		/// <returns>Retourne oui ou non.</returns>
		public override bool FieldChooserEnabled()
		{
			// Columns can only be chosen while the grid is in table view.
			return (this._gridEXEventLog.View == Janus.Windows.GridEX.View.TableView);
		}

		/// <summary>
		/// Mise à jour UI
		/// </summary>
		public override void UpdateUI()
		{
			// Whether a data row exists, and its negation, are passed to the base class's bar-item
			// logic.
			bool hasSelectedRow = this._hasDataRow();
			this.ManageBarItem(!hasSelectedRow, hasSelectedRow, true);
		}

		/// <summary>
		/// Retourner vrai si l'objet peut être fermé sans message.
		/// </summary>
		/// <returns></returns>
		public override bool CanCloseWithoutMessage()
		{
			return true;
		}

		/// <summary>
		/// Réinitialiser Les critères de recherche.
		/// </summary>
		public void ResetCriteria()
		{
			// Only the grid's applied filter is removed; _filterCondition is kept, so the next
			// _updatePermanentFilter puts the item condition back.
			this._gridEXEventLog.RootTable.RemoveFilter();
		}

		/// <summary>
		/// Demande de fermeture d'un objet.
		/// </summary>
		/// <returns>Retourner vrai.</returns>
		public override bool ClosePage()
		{
            // Mettre à jour la configuration du contexte de la grille
            this._updateGridContext();

            // Sauver sur fichier
            this._saveGridContext();

			// Saves the grid configuration, then hides the field chooser so it does not outlive
			// the page.
			if (this._gridEXEventLog.IsFieldChooserVisible())
			{
				this._gridEXEventLog.HideFieldChooser();
			}

			// Errors while removing the filter are ignored so that closing always succeeds and
			// returns true.
			if (this._gridEXEventLog.RootTable.FilterApplied != null)
			{
				try
				{
					this._gridEXEventLog.RootTable.RemoveFilter();
					this._filter.Clear();
				}
				catch {}
			}

			return true;
		}

		/// <summary>
		/// Retourne vrai si le bouton Enregistrer est valide.
		/// </summary>
		/// <returns>Retourner vrai ou non.</returns>
		public override bool IsElementToSave()
		{
			// This page offers no saving, archiving or restoring; deleting is its only change to
			// data.
			return false;
		}

		/// <summary>
		/// Retourne si le bouton Archiver est valide.
		/// </summary>
		/// <returns>Validité.</returns>
		public override bool ArchiveEnabled()
		{
			return false;
		}

		/// <summary>
		/// Retourne vrai si le bouton Restaurer est valide.
		/// </summary>
		/// <returns>Validité.</returns>
		public override bool RestoreEnabled()
		{
			return false;
		}

        /// <summary>
        /// Liste des logs archivés ?
        /// </summary>
        /// <returns>True si les logs archivés</returns>
        public override bool IsArchiveAction()
        {
            return false;
        }

	    /// <summary>
		/// Retourner la page de configuration.
		/// </summary>
		/// <param name="numPage">Numéro de la page </param>
		/// <returns>Object page</returns>
		public override Object GetConfigurationPage(int numPage)
		{
			return null;
		}
        #endregion

		#region Méthodes privées

        private void dialog_GridStyleDefaultApplied(object sender, EventArgs e)
        {
            // The dialog's default button runs the same reset as the RestoreDefaultView command.
            RestoreDefaultView();
        }

        private void dialog_GridStyleChanged(object sender, EventArgs e)
        {
            // After a style change, any filter mode other than None is set back to Automatic, the
            // same mode _loadGridContext enforces.
            if (_gridEXEventLog.FilterMode != FilterMode.None)
            {
                this._gridEXEventLog.FilterMode = FilterMode.Automatic;
            }
        }

		/// <summary>Check for a data row.</summary>
		private bool _hasDataRow()
		{
			// A non-negative FirstRow is not enough on its own, so GetRow(0) is also probed; an
			// exception there counts as having no data row.
			if (_gridEXEventLog.FirstRow >= 0)
			{
                try
                {
                    _gridEXEventLog.GetRow(0);
                }
                catch
                {
                    return false;
                }
				return true;
			}
			return false;
		}

		/// <summary>Load grid with current database information.</summary>
		private void _fillGrid()
		{
            // The order matters: bind the data, then apply the composite filter, then select row 0
            // only if a row exists, then focus the grid.
            _initDatasource();
            _updatePermanentFilter();
            if (_hasDataRow())
                _gridEXEventLog.Row = 0;
            this._gridEXEventLog.Focus();
        }

        /// <summary>
        /// Initialiser le data source
        /// </summary>
        private void _initDatasource()
        {
			string filter = "";
			// The "Déclarations" panel shows every service except Clôture and Archive; any other
			// panel shows only Clôture. The back button is labelled with that panel.
			if (((EaiMainForm)this._desktopService.DesktopManager.MainForm).CurrentPanelName == "Déclarations")
			{
				_buttonBack.Text = "Déclarations";
                filter = "Service != " + UbiString.Quote("Clôture") + " and Service != " + UbiString.Quote("Archive");
			}
			else
			{
				_buttonBack.Text = "Clôture";
				filter = "Service = " + UbiString.Quote("Clôture");
			}

            // The shared manager runs the query with the service filter string and two empty
            // arguments.
            UbiList<EaiEventLog> list = _mainManager.SharedManager.GetEventLogs(filter, "", "");

            EaiEventLogGridDataSource datasource = new EaiEventLogGridDataSource(_mainManager.SharedManager);
            datasource.SetDataSource(list);

            // A new data source is bound on every refresh, replacing the previous binding.
            _gridEXEventLog.SetDataBinding(datasource, "");
        }

		private delegate void _delegateFillGrid();
        /// <summary>
        /// Replaces the Severity value list with six enum values paired with localised labels,
        /// which feed the Severity display and its combo filter.
        /// </summary>
        private void _formatColumns()
        {
            GridEXValueListItem item = null;
            GridEXColumn column = _gridEXEventLog.RootTable.Columns["Severity"];
            column.ValueList.Clear();
            GridEXValueListItemCollection nodes = column.ValueList;  
           
            item = new GridEXValueListItem(EaiEventLogSeverityEnum.Information, EaiSharedBaseStrings.EaiEventLogSeverityEnumInformation);
            nodes.Add(item);

            item = new GridEXValueListItem(EaiEventLogSeverityEnum.Warning, EaiSharedBaseStrings.EaiEventLogSeverityEnumWarning);
            nodes.Add(item);

            item = new GridEXValueListItem(EaiEventLogSeverityEnum.Error, EaiSharedBaseStrings.EaiEventLogSeverityEnumError);
            nodes.Add(item);

            item = new GridEXValueListItem(EaiEventLogSeverityEnum.ArchiveInformation, EaiSharedBaseStrings.EaiEventLogSeverityEnumArchiveInformation);
            nodes.Add(item);

            item = new GridEXValueListItem(EaiEventLogSeverityEnum.ArchiveWarning, EaiSharedBaseStrings.EaiEventLogSeverityEnumArchiveWarning);
            nodes.Add(item);

            item = new GridEXValueListItem(EaiEventLogSeverityEnum.ArchiveError, EaiSharedBaseStrings.EaiEventLogSeverityEnumArchiveError);
            nodes.Add(item);
         }

		/// <summary>Get current selected log.</summary>
		private IList _getSelectedLog()
		{
            // CopyIdToClipboard treats each returned item as an EaiEventLog.
            return this.GetListSelectedItems(_gridEXEventLog, true);
		}

		/// <summary>
		/// Rebuilds the single filter applied to the grid and keeps the current row where possible.
		/// </summary>
		private void _updatePermanentFilter()
		{
			// The row index is remembered because the filter row is selected below and the data
			// may shrink.
			int currentRow = _gridEXEventLog.Row;
			BeginUpdateGrid();
			try
			{
				// Starting from an empty composite each time keeps conditions from earlier calls
				// from piling up.
				_filter = new GridEXFilterCondition();

				// Ajouter le filtre principal
				if (this._filterCondition != null)
				{
					// A new copy with the same column, operator and first value is added; only
					// Value1 carries over into the copy.
					this._filterCondition = new GridEXFilterCondition(this._filterCondition.Column,
																		 this._filterCondition.ConditionOperator,
																		 this._filterCondition.Value1);
					this._filter.AddCondition(this._filterCondition);
				}
                // Ajouter le filtre qui permet d'exclure les enregistrements archivés
                if (!IsArchiveAction())
                {
                    // IsArchiveAction returns false on this page, so rows with IsArchive set to
                    // true are always excluded.
                    GridEXFilterCondition notArchiveFilter = new GridEXFilterCondition(_gridEXEventLog.RootTable.Columns["IsArchive"], ConditionOperator.Equal, false);
                    this._filter.AddCondition(notArchiveFilter);
                }

				// Ajouter les colonnes de la ligne de filtre
                if (_gridEXEventLog.FilterRow != null)
                {
                    // The filter row is made current before its cells are turned into conditions;
                    // the original row is restored in the finally block.
                    _gridEXEventLog.Row = _gridEXEventLog.FilterRow.Position;
                    for (int i = 0; i < _gridEXEventLog.FilterRow.Cells.Count; i++)
                    {
                        GridEXColumn column = _gridEXEventLog.FilterRow.Cells[i].Column;
                        GridEXFilterCondition condition = CreateColumnFilter(column, true);
                        // A column that yields a null condition adds nothing to the filter.
                        if (condition != null) _filter.AddCondition(condition);
                    }
                }

				// appliquer le filtre
				_gridEXEventLog.RootTable.ApplyFilter(this._filter);
			}
			catch (Exception exc)
			{
				// On failure, ApplyFilter is not reached, so the grid keeps the filter it had
				// before and the error is logged at debug level.
				UbiLog.Debug(exc);
			}
			finally
			{
				try
				{
					// The old row is restored only while it is still in range. For example, row 7
					// with 5 rows left is not restored, and if the row assignment throws the grid
					// moves to its first row.
					if (_gridEXEventLog.GetRows().Length > currentRow)
                        _gridEXEventLog.Row = currentRow;
				}
				catch
				{
					_gridEXEventLog.MoveFirst();
				}
				EndUpdateGrid();
			}
            // Selection listeners are notified once the update is complete, whatever the outcome.
            this.ExecSelectionChanged(_gridEXEventLog);
		}

		protected override bool DeleteItem()
		{
            // Nothing is deleted when the grid's hit test reports the table header.
            if (_gridEXEventLog.HitTest() != Janus.Windows.GridEX.GridArea.TableHeader)
			{
                string message = EaiShellDesktopBaseStrings.EventLogDeleteMultiSelectionMessage;
				bool ConfirmDelete = EaiPreferences.ConfirmDeleteRecord;

				// Affiche la boite de message de confirmation (si l'option "Ne plus afficher ce message" n'est pas cochée
				if (ConfirmDelete)
				{
					EaiSuppressionDialog dlg = new EaiSuppressionDialog();
					dlg.Text = ServiceCapabilities.Instance.FullApplicationName;
					dlg.Label = message;
					// ConfirmDelete means "still needs confirmation": OK sets it to false, while
					// Cancel leaves it true and nothing is deleted. Ticking the checkbox turns the
					// preference off, whatever button is pressed.
					if (dlg.ShowDialog() == DialogResult.OK) ConfirmDelete = false;
					// Memorisation de l'option dans les préférences
					if (dlg.KeepConnectionTest) EaiPreferences.ConfirmDeleteRecord = false;
				}

				if (!ConfirmDelete)
				{
					try
					{
						this.Cursor = Cursors.WaitCursor;

                        foreach (GridEXSelectedItem item in _gridEXEventLog.SelectedItems)
						{							
                            GridEXRow row = item.GetRow();
							if (row != null && row.RowType == RowType.Record)
							{
								// Each selected record row is looked up by its Id cell, read as a
								// string, and deleted through the shared manager; rows with a null
								// Id are skipped.
								GridEXCell cell = row.Cells["Id"];
								if (cell.Value != null)
								{
									string id = (string)cell.Value;
									EaiEventLog log = _mainManager.SharedManager.GetEventLog(id);
									UbiErrorContainer errors = new UbiErrorContainer();

                                    _mainManager.SharedManager.DeleteEventLog(log, errors);
								}
							}
						}

                        if (_gridEXEventLog.SelectedItems.Count > 0)
						{
						    // The count comes from the selection as it stands before the grid is
						    // refilled.
						    UbiAlert.Information(ServiceCapabilities.Instance.FullApplicationName, EaiShellDesktopStrings.DeleteLogMessage(_gridEXEventLog.SelectedItems.Count));
						}

						this._fillGrid();

					}
					finally
					{
						this.Cursor = Cursors.Default;
					}
				}
			}
		
			// Returns false in every path, including after deletions.
			return false;
		}

		protected override void CopyIdToClipboard()
		{
			// Joins the ItemIdentification of each selected log with ";", so two selected logs
			// give "A1;B2". With nothing selected, the clipboard is left unchanged.
			IList selectedLog = this._getSelectedLog();
			if (selectedLog.Count > 0)
			{
				string[] idList = new string[selectedLog.Count];
				int i = 0;
				foreach(EaiEventLog log in selectedLog)
				{
					idList[i] = log.ItemIdentification;
					i++;
				}
				string selectedId = string.Join(";", idList);
				System.Windows.Forms.Clipboard.SetText(selectedId);
			}
		}

		private void _volets_click(object sender, EventArgs e)
		{
			// Returns to the page that asked for the conditioned view, or else to the page stored
			// in the main form's current page type tag. The filter is then removed and _fromPage
			// cleared, so a later RefreshDisplay hides the all-logs button again.
			if (_fromPage != null)
				_desktopService.DesktopManager.ActivatePage(_fromPage);
			else
			{
				EaiTagObject tag = (EaiTagObject)(_desktopService.DesktopManager.MainForm).CurrentPageType;
				_desktopService.DesktopManager.ActivatePage(tag.Value);
			}
			_gridEXEventLog.RootTable.RemoveFilter();
			_fromPage = null;
		}

		private void _tous_click(object sender, EventArgs e)
		{
			// RefreshDisplay also drops the item condition, so every record of the current panel
			// shows again.
			_gridEXEventLog.RootTable.RemoveFilter();
			this.RefreshDisplay();
		}

		private void _showLogButton(bool show)
		{
			// The all-logs button is never shown in single-card view, even when asked.
			if (show && this.TypeView == EaiGridTypeView.SingleCard)
				show = false;
			this._buttonAllEventLog.Visible = show;
		}
		#endregion

		#region Dispose
		/// <summary>
		/// See <see cref="System.Windows.Forms.Panel.Dispose"/>.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing) 
		{
			// Only the designer container is disposed here; the base class handles the rest.
			if (disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Code généré par le Concepteur de composants
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Lays out the grid docked to fill the panel above a bottom strip of four columns. The
		/// back and all-logs buttons sit in the two middle columns, centred by the 50% outer
		/// columns.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EaiEventLogPage));
            Janus.Windows.GridEX.GridEXLayout _gridEXEventLog_DesignTimeLayout = new Janus.Windows.GridEX.GridEXLayout();
            this._iconsGrid = new System.Windows.Forms.ImageList(this.components);
            this._iconsMenu = new System.Windows.Forms.ImageList(this.components);
            this._buttonBack = new Janus.Windows.EditControls.UIButton();
            this._buttonAllEventLog = new Janus.Windows.EditControls.UIButton();
            this._cellSBMIdentity = new System.Windows.Forms.TextBox();
            this.uiPanelManager1 = new Janus.Windows.UI.Dock.UIPanelManager(this.components);
            this.uiPanel0 = new Janus.Windows.UI.Dock.UIPanel();
            this.uiPanel0Container = new Janus.Windows.UI.Dock.UIPanelInnerContainer();
            this._gridEXEventLog = new Janus.Windows.GridEX.GridEX();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).BeginInit();
            this.uiPanel0.SuspendLayout();
            this.uiPanel0Container.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._gridEXEventLog)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _iconsGrid
            // 
            this._iconsGrid.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_iconsGrid.ImageStream")));
            this._iconsGrid.TransparentColor = System.Drawing.Color.Transparent;
            this._iconsGrid.Images.SetKeyName(0, "");
            this._iconsGrid.Images.SetKeyName(1, "");
            this._iconsGrid.Images.SetKeyName(2, "");
            this._iconsGrid.Images.SetKeyName(3, "");
            this._iconsGrid.Images.SetKeyName(4, "");
            // 
            // _iconsMenu
            // 
            this._iconsMenu.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("_iconsMenu.ImageStream")));
            this._iconsMenu.TransparentColor = System.Drawing.Color.Transparent;
            this._iconsMenu.Images.SetKeyName(0, "");
            this._iconsMenu.Images.SetKeyName(1, "");
            this._iconsMenu.Images.SetKeyName(2, "");
            this._iconsMenu.Images.SetKeyName(3, "");
            this._iconsMenu.Images.SetKeyName(4, "");
            this._iconsMenu.Images.SetKeyName(5, "");
            this._iconsMenu.Images.SetKeyName(6, "");
            this._iconsMenu.Images.SetKeyName(7, "");
            this._iconsMenu.Images.SetKeyName(8, "");
            this._iconsMenu.Images.SetKeyName(9, "");
            this._iconsMenu.Images.SetKeyName(10, "");
            // 
            // _buttonBack
            // 
            this._buttonBack.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._buttonBack.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._buttonBack.HighlightActiveButton = false;
            this._buttonBack.Location = new System.Drawing.Point(219, 3);
            this._buttonBack.Name = "_buttonBack";
            this._buttonBack.ShowFocusRectangle = false;
            this._buttonBack.Size = new System.Drawing.Size(81, 25);
            this._buttonBack.TabIndex = 3;
            this._buttonBack.Text = "Boite d\'envoi";
            this._buttonBack.Click += new System.EventHandler(this._volets_click);
            // 
            // _buttonAllEventLog
            // 
            this._buttonAllEventLog.Anchor = System.Windows.Forms.AnchorStyles.None;
            this._buttonAllEventLog.Appearance = Janus.Windows.UI.Appearance.FlatBorderless;
            this._buttonAllEventLog.HighlightActiveButton = false;
            this._buttonAllEventLog.Location = new System.Drawing.Point(306, 3);
            this._buttonAllEventLog.Name = "_buttonAllEventLog";
            this._buttonAllEventLog.ShowFocusRectangle = false;
            this._buttonAllEventLog.Size = new System.Drawing.Size(81, 25);
            this._buttonAllEventLog.TabIndex = 2;
            this._buttonAllEventLog.Text = "Tout afficher";
            this._buttonAllEventLog.Click += new System.EventHandler(this._tous_click);
            // 
            // _cellSBMIdentity
            // 
            this._cellSBMIdentity.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this._cellSBMIdentity.Location = new System.Drawing.Point(343, 29);
            this._cellSBMIdentity.Name = "_cellSBMIdentity";
            this._cellSBMIdentity.ReadOnly = true;
            this._cellSBMIdentity.Size = new System.Drawing.Size(100, 13);
            this._cellSBMIdentity.TabIndex = 13;
            this._cellSBMIdentity.Text = "_cellSBMIdentity";
            this._cellSBMIdentity.Visible = false;
            // 
            // uiPanelManager1
            // 
            this.uiPanelManager1.ContainerControl = this;
            this.uiPanelManager1.PanelPadding.Bottom = 0;
            this.uiPanelManager1.PanelPadding.Left = 0;
            this.uiPanelManager1.PanelPadding.Right = 0;
            this.uiPanelManager1.PanelPadding.Top = 0;
            this.uiPanelManager1.VisualStyle = Janus.Windows.UI.Dock.PanelVisualStyle.Windows2003;
            this.uiPanel0.Id = new System.Guid("f5995740-505d-4ac4-a410-e2116c58629a");
            this.uiPanelManager1.Panels.Add(this.uiPanel0);
            // 
            // Design Time Panel Info:
            // 
            this.uiPanelManager1.BeginPanelInfo();
            this.uiPanelManager1.AddDockPanelInfo(new System.Guid("f5995740-505d-4ac4-a410-e2116c58629a"), Janus.Windows.UI.Dock.PanelDockStyle.Left, new System.Drawing.Size(608, 384), true);
            this.uiPanelManager1.AddFloatingPanelInfo(new System.Guid("f5995740-505d-4ac4-a410-e2116c58629a"), new System.Drawing.Point(-1, -1), new System.Drawing.Size(-1, -1), false);
            this.uiPanelManager1.EndPanelInfo();
            // 
            // uiPanel0
            // 
            this.uiPanel0.CaptionVisible = Janus.Windows.UI.InheritableBoolean.False;
            this.uiPanel0.InnerAreaStyle = Janus.Windows.UI.Dock.PanelInnerAreaStyle.UseFormatStyle;
            this.uiPanel0.InnerContainer = this.uiPanel0Container;
            this.uiPanel0.Location = new System.Drawing.Point(0, 0);
            this.uiPanel0.Name = "uiPanel0";
            this.uiPanel0.Size = new System.Drawing.Size(608, 384);
            this.uiPanel0.TabIndex = 4;
            this.uiPanel0.Text = "Panel 0";
            // 
            // uiPanel0Container
            // 
            this.uiPanel0Container.Controls.Add(this._gridEXEventLog);
            this.uiPanel0Container.Controls.Add(this.tableLayoutPanel1);
            this.uiPanel0Container.Location = new System.Drawing.Point(1, 1);
            this.uiPanel0Container.Name = "uiPanel0Container";
            this.uiPanel0Container.Size = new System.Drawing.Size(606, 382);
            this.uiPanel0Container.TabIndex = 0;
            // 
            // _gridEXEventLog
            // 
            this._gridEXEventLog.AllowDelete = Janus.Windows.GridEX.InheritableBoolean.True;
            this._gridEXEventLog.AllowDrop = true;
            this._gridEXEventLog.AllowRemoveColumns = Janus.Windows.GridEX.InheritableBoolean.True;
            this._gridEXEventLog.BorderStyle = Janus.Windows.GridEX.BorderStyle.None;
            this._gridEXEventLog.BuiltInTextsData = resources.GetString("_gridEXEventLog.BuiltInTextsData");
            this._gridEXEventLog.CardCaptionPrefix = "Code :";
            this._gridEXEventLog.CellToolTip = Janus.Windows.GridEX.CellToolTip.Messages;
            this._gridEXEventLog.CenterSingleCard = false;
            this._gridEXEventLog.Cursor = System.Windows.Forms.Cursors.Default;
            _gridEXEventLog_DesignTimeLayout.LayoutString = resources.GetString("_gridEXEventLog_DesignTimeLayout.LayoutString");
            this._gridEXEventLog.DesignTimeLayout = _gridEXEventLog_DesignTimeLayout;
            this._gridEXEventLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this._gridEXEventLog.EmptyRows = true;
            this._gridEXEventLog.FilterMode = Janus.Windows.GridEX.FilterMode.Manual;
            this._gridEXEventLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._gridEXEventLog.GridLines = Janus.Windows.GridEX.GridLines.Both;
            this._gridEXEventLog.GridLineStyle = Janus.Windows.GridEX.GridLineStyle.Dotted;
            this._gridEXEventLog.HideColumnsWhenGrouped = Janus.Windows.GridEX.InheritableBoolean.True;
            this._gridEXEventLog.ImageList = this._iconsGrid;
            this._gridEXEventLog.Location = new System.Drawing.Point(0, 0);
            this._gridEXEventLog.Name = "_gridEXEventLog";
            this._gridEXEventLog.RecordNavigator = true;
            this._gridEXEventLog.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
            this._gridEXEventLog.Size = new System.Drawing.Size(606, 351);
            this._gridEXEventLog.TabIndex = 13;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this._buttonAllEventLog, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this._buttonBack, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 351);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(606, 31);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // EaiEventLogPage
            // 
            this.Controls.Add(this._cellSBMIdentity);
            this.Controls.Add(this.uiPanel0);
            this.Name = "EaiEventLogPage";
            this.Size = new System.Drawing.Size(608, 384);
            this.Controls.SetChildIndex(this.uiPanel0, 0);
            this.Controls.SetChildIndex(this._cellSBMIdentity, 0);
            ((System.ComponentModel.ISupportInitialize)(this.uiPanelManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiPanel0)).EndInit();
            this.uiPanel0.ResumeLayout(false);
            this.uiPanel0Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._gridEXEventLog)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        #region EaiIPage Members

        string Eai.Shell.Desktop.Main.EaiIPage.Name
        {
            // Exposes the control's Name through the interface.
            get { return this.Name; }
        }

        object Eai.Shell.Desktop.Main.EaiIPage.Tag
        {
            get
            {
                return this.Tag;
            }
            set
            {
                this.Tag = value;
            }
        }
        #endregion

        /// <summary>
        /// Grid data source for EaiEventLog objects that adds the computed IconIndex field and
        /// resolves records by a single string key.
        /// </summary>
        public class EaiEventLogGridDataSource : EaiGridDataSource
        {
            public EaiEventLogGridDataSource(UbiManager manager)
                : base(typeof(EaiEventLog), manager)
            {
                // Each row's IconIndex value is produced by GetIconIndex.
                AddComputedField("IconIndex", typeof(int), new ComputeEaiGridPropertyValueDelegate(GetIconIndex));
            }

            /// <summary>
            /// Groups severities by level: the Information, Warning and Error groups map to 1, 2
            /// and 3, and any other severity maps to 0. For example, ArchiveWarningDeclarative
            /// gives 2. These numbers are the image indices used by OnGridDrawGridArea.
            /// </summary>
            object GetIconIndex(EaiGridRow r, string name)
            {
                int iconIndex = 0;
                EaiEventLogSeverityEnum severity = ((EaiEventLog)r.UnderlyingObject).Severity;
                if ((severity == EaiEventLogSeverityEnum.Information) || (severity == EaiEventLogSeverityEnum.ArchiveInformation) || (severity == EaiEventLogSeverityEnum.ArchiveInformationDeclarative))
                    iconIndex = 1;
                else if ((severity == EaiEventLogSeverityEnum.Warning) || (severity == EaiEventLogSeverityEnum.ArchiveWarning) || (severity == EaiEventLogSeverityEnum.ArchiveWarningDeclarative))
                    iconIndex = 2;
                else if ((severity == EaiEventLogSeverityEnum.Error) || (severity == EaiEventLogSeverityEnum.ArchiveError) || (severity == EaiEventLogSeverityEnum.ArchiveErrorDeclarative))
                    iconIndex = 3;
                return iconIndex;
            }

            public override EaiGridDataSource CreateSubList(EaiGridRow row, PropertyInfo pi)
            {
                // Throws on every call, so this source provides no sub-lists.
                throw new Exception("The method or operation is not implemented.");
            }

            public override string[] GetIndexNames()
            {
                // The single index is named "SBMId", matching the one-element key that FindObject
                // reads.
                return new string[] { "SBMId" };
            }

            public override object FindObject(object[] key)
            {
                // The first key element is used as a string id and looked up through the manager
                // cast to IEaiSharedManager.
                return ((IEaiSharedManager)_manager).GetEventLog(((string)key[0]));
            }
        }
    }
}
