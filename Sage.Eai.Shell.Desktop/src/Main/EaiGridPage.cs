using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Eai.Shell.Bizlog.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Eai.Shell.Desktop.Services;
using Janus.Windows.GridEX;
using Ubiquis.Desktop.Forms;
using Janus.Windows.UI.CommandBars;
using UIBoolean = Janus.Windows.UI.InheritableBoolean;
using View = Janus.Windows.GridEX.View;

namespace Eai.Shell.Desktop.Main
{
	/// <summary>
	/// Base of the pages that show business objects in Janus grids (journal, rights, archives,
	/// banking). It keeps the current grid and tells the main form when it changes, maps the
	/// page's view type onto the grid's view, hands the grid's selection, double-click and
	/// right-click to overridable hooks, prints the grid's rows, enables the shared commands of
	/// the main form, and relays the navigation trees (page tree, "saved information" folder tree)
	/// to overridable hooks. Every EaiIPage member is virtual with a plain default.
	/// </summary>
	public class EaiGridPage : UserControl, EaiIPage
	{
		protected GridEX _currentGrid;
		protected EaiDesktopService _desktopService;
		/// <summary>
		/// Above zero while the page changes the grid itself (BeginUpdateGrid): selection and
		/// filter handlers then do nothing.
		/// </summary>
		protected int _canRaiseGridEvent;
		/// <summary>The group's page tree and its folder ("archive") tree, given by RegisterTreeViewEvent.</summary>
		protected TreeView _tvHead;
		protected TreeView _tvArchive;
		/// <summary>The folder whose items the page shows, when one is selected in the folder tree.</summary>
		protected string _filterSaveFile;

		private EaiGridTypeView _typeView = EaiGridTypeView.Grid;
		private string _textTitle;
		private bool _barItemDeleteEnabled;
		private bool _barItemPrintEnabled = true;
		private bool _barItemArchiveEnabled;
		private readonly List<GridEX> _hookedGrids = new List<GridEX>();
		private readonly List<GridEX> _pendingSelection = new List<GridEX>();
		private UIContextMenu _popupMenuTable;
		private UIContextMenu _popupMenuColumnHeader;
		private GridEXColumn _popupColumn;
		private PrintDocument _printDocument;
		private GridEX _printGrid;
		private GridEXRow[] _printRows;
		private int _printRow;

		public EaiGridPage()
		{
		}

		public EaiGridPage(EaiDesktopService desktopService)
		{
			_desktopService = desktopService;
		}

		#region Grille courante

		/// <summary>
		/// Raised when CurrentGrid designates another grid.
		/// </summary>
		public event EventHandler CurrentGridChanged;

		/// <summary>
		/// The grid the commands act on; a grid given here gets the page's selection,
		/// double-click and context-menu handling.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GridEX CurrentGrid
		{
			get { return _currentGrid; }
			set
			{
				if (_currentGrid == value)
					return;
				_currentGrid = value;
				_hookGrid(value);
				if (CurrentGridChanged != null)
					CurrentGridChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Gives a grid the page's common look: several rows selectable, no editing, no column
		/// removal, filter applied as the filter row changes.
		/// </summary>
		protected void ApplyDefaultStyle(GridEX grid)
		{
			grid.SelectionMode = Janus.Windows.GridEX.SelectionMode.MultipleSelection;
			grid.HideSelection = HideSelection.HighlightInactive;
			grid.AllowEdit = Janus.Windows.GridEX.InheritableBoolean.False;
			grid.AllowAddNew = Janus.Windows.GridEX.InheritableBoolean.False;
			grid.AllowRemoveColumns = Janus.Windows.GridEX.InheritableBoolean.False;
			grid.FilterRowUpdateMode = FilterRowUpdateMode.WhenValueChanges;
			grid.GroupRowVisualStyle = GroupRowVisualStyle.Outlook2003;
			_hookGrid(grid);
		}

		/// <summary>
		/// Sets the page's view type from the grid's current view.
		/// </summary>
		protected void ManageViewFromGrid(GridEX grid)
		{
			TypeView = grid.View == View.CardView ? EaiGridTypeView.Cards
				: grid.View == View.SingleCard ? EaiGridTypeView.SingleCard : EaiGridTypeView.Grid;
		}

		protected void BeginUpdateGrid()
		{
			_canRaiseGridEvent++;
		}

		protected void EndUpdateGrid()
		{
			if (_canRaiseGridEvent > 0)
				_canRaiseGridEvent--;
		}

		/// <summary>
		/// The selected records of the grid: their business objects (underlying) or their
		/// EaiGridRow; a fresh list on each call.
		/// </summary>
		protected IList GetListSelectedItems(GridEX grid, bool underlying)
		{
			ArrayList list = new ArrayList();
			foreach (GridEXSelectedItem item in grid.SelectedItems)
			{
				GridEXRow row = item.GetRow();
				if (row == null || row.RowType != RowType.Record || row.DataRow == null)
					continue;
				EaiGridRow gridRow = row.DataRow as EaiGridRow;
				list.Add(underlying && gridRow != null ? gridRow.UnderlyingObject : row.DataRow);
			}
			return list;
		}

		protected bool IsThereAnyVisibleRows()
		{
			return _currentGrid != null && _currentGrid.RowCount > 0;
		}

		/// <summary>
		/// The condition that the filter row's cell of the column asks for, or null when the cell
		/// is empty. A text is looked for inside the values (like) or as the whole value.
		/// </summary>
		protected GridEXFilterCondition CreateColumnFilter(GridEXColumn column, bool like)
		{
			GridEXRow filterRow = column.Table == null || column.Table.GridEX == null ? null : column.Table.GridEX.FilterRow;
			object value = filterRow == null ? null : filterRow.Cells[column].Value;
			if (value == null || value is DBNull || value is string && ((string)value).Length == 0)
				return null;
			ConditionOperator op = value is string && like ? ConditionOperator.Contains : ConditionOperator.Equal;
			return new GridEXFilterCondition(column, op, value);
		}

		/// <summary>
		/// The filter row's values as text ("Key=Value;…", values escaped), to be saved with the
		/// grid configuration.
		/// </summary>
		protected string CreateStringUserFilter(GridEX grid)
		{
			List<string> parts = new List<string>();
			GridEXRow filterRow = grid.FilterRow;
			if (filterRow != null)
			{
				foreach (GridEXColumn column in grid.RootTable.Columns)
				{
					string text = Convert.ToString(filterRow.Cells[column].Value, CultureInfo.CurrentCulture);
					if (!string.IsNullOrEmpty(text))
						parts.Add(Uri.EscapeDataString(column.Key) + "=" + Uri.EscapeDataString(text));
				}
			}
			return string.Join(";", parts.ToArray());
		}

		/// <summary>
		/// Puts back in the filter row the values saved by CreateStringUserFilter.
		/// </summary>
		protected void CreateUserFilter(GridEX grid, string filter)
		{
			GridEXRow filterRow = grid.FilterRow;
			if (filterRow == null || string.IsNullOrEmpty(filter))
				return;
			foreach (string part in filter.Split(';'))
			{
				int i = part.IndexOf('=');
				GridEXColumn column = i < 0 ? null : grid.RootTable.Columns[Uri.UnescapeDataString(part.Substring(0, i))];
				if (column != null)
					filterRow.Cells[column].Value = Uri.UnescapeDataString(part.Substring(i + 1));
			}
		}

		#endregion

		#region Evénements de la grille

		/// <summary>
		/// The selection of a grid changed (not raised between BeginUpdateGrid and EndUpdateGrid).
		/// </summary>
		protected virtual void ExecSelectionChanged(GridEX grid)
		{
			UpdateUI();
		}

		protected virtual void OnGridDoubleClick(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Deletion of the selected records: the page deletes them (DeleteItem); Cancel tells the
		/// grid to keep its rows.
		/// </summary>
		protected virtual void OnGridDeletingRecords(object sender, CancelEventArgs e)
		{
			e.Cancel = !DeleteItem();
		}

		/// <summary>
		/// Deletes the selected items; returns whether the grid's rows are to go as well.
		/// </summary>
		protected virtual bool DeleteItem()
		{
			return false;
		}

		/// <summary>
		/// Copies the keys of the selected rows, separated by ";".
		/// </summary>
		protected virtual void CopyIdToClipboard()
		{
			List<string> ids = new List<string>();
			foreach (object o in GetListSelectedItems(_currentGrid, false))
			{
				EaiGridRow row = o as EaiGridRow;
				object[] key = row == null ? null : row.Key as object[];
				if (key != null && key.Length > 0 && key[0] != null)
					ids.Add(key[0].ToString());
			}
			if (ids.Count > 0)
				Clipboard.SetText(string.Join(";", ids.ToArray()));
		}

		/// <summary>
		/// The context menu of the point: the column header menu on a header, the table menu on
		/// the records, none elsewhere.
		/// </summary>
		protected virtual UIContextMenu GetContextMenuAtPoint(GridEX grid, Point pt)
		{
			GridArea area = grid.HitTest(pt.X, pt.Y);
			_popupColumn = grid.ColumnFromPoint(pt.X, pt.Y);
			if (area == GridArea.ColumnHeader)
				return PopupMenuColumnHeader;
			if (area == GridArea.Cell || area == GridArea.Records || area == GridArea.RowHeader)
				return PopupMenuTable;
			return null;
		}

		/// <summary>
		/// Brings the menu's commands in line with the grid before it is shown; Cancel keeps it
		/// hidden.
		/// </summary>
		protected virtual void OnBeforeGridPopup(UIContextMenu popup, GridEX grid, CancelEventArgs e)
		{
			if (popup == _popupMenuTable)
			{
				bool selection = grid.SelectedItems.Count > 0;
				popup.Commands["CopyId"].Enabled = selection ? UIBoolean.True : UIBoolean.False;
				popup.Commands["Delete"].Enabled = selection && DeleteSelectedItemsEnabled() ? UIBoolean.True : UIBoolean.False;
			}
			else if (popup == _popupMenuColumnHeader)
			{
				popup.Commands["GroupBy"].Enabled = _popupColumn != null && _popupColumn.AllowGroup ? UIBoolean.True : UIBoolean.False;
				popup.Commands["ShowGroupBox"].Checked = grid.GroupByBoxVisible ? UIBoolean.True : UIBoolean.False;
			}
		}

		/// <summary>
		/// Menu of the records: copy the identifiers, select all, delete.
		/// </summary>
		protected UIContextMenu PopupMenuTable
		{
			get
			{
				if (_popupMenuTable == null)
				{
					_popupMenuTable = new UIContextMenu();
					_popupMenuTable.Commands.AddRange(new UICommand[] {
						_command("CopyId", "Copier les identifiants", CopyIdToClipboard),
						_command("SelectAll", "Sélectionner tout", SelectAllElements),
						_command("Delete", "Supprimer", DeleteSelectedItems) });
				}
				return _popupMenuTable;
			}
		}

		/// <summary>
		/// Menu of the column headers: group by the column, show the group box, field chooser.
		/// </summary>
		protected UIContextMenu PopupMenuColumnHeader
		{
			get
			{
				if (_popupMenuColumnHeader == null)
				{
					_popupMenuColumnHeader = new UIContextMenu();
					_popupMenuColumnHeader.Commands.AddRange(new UICommand[] {
						_command("GroupBy", "Grouper par ce champ", _groupByPopupColumn),
						_command("ShowGroupBox", "Zone de regroupement", () => { if (_currentGrid != null) _currentGrid.GroupByBoxVisible = !_currentGrid.GroupByBoxVisible; }),
						_command("FieldChooser", "Sélecteur de champs", ShowFieldChooser) });
				}
				return _popupMenuColumnHeader;
			}
		}

		#endregion

		#region Barre de commandes de la fenêtre principale

		public bool BarItemDeleteEnabled
		{
			get { return _barItemDeleteEnabled; }
			set
			{
				_barItemDeleteEnabled = value;
				EaiMainForm form = _mainForm;
				if (form != null)
					form.DeleteBarItem.Enabled = _convert(value);
			}
		}

		public bool BarItemPrintEnabled
		{
			get { return _barItemPrintEnabled; }
			set
			{
				_barItemPrintEnabled = value;
				EaiMainForm form = _mainForm;
				if (form != null)
					form.PrintBarItem.Enabled = form.PrintBisBarItem.Enabled = form.PrintPreviewBarItem.Enabled = _convert(value);
			}
		}

		public bool BarItemArchiveEnabled
		{
			get { return _barItemArchiveEnabled; }
			set
			{
				_barItemArchiveEnabled = value;
				EaiMainForm form = _mainForm;
				if (form != null)
					form.BarItemArchiveEnabled = value && ArchiveEnabled();
			}
		}

		/// <summary>
		/// Enables the main form's commands: select all and print need rows, delete needs a
		/// deletable selection, archive needs selected rows.
		/// </summary>
		protected void ManageBarItem(bool emptyDataSource, bool canDelete, bool rowEnable)
		{
			BarItemDeleteEnabled = canDelete;
			BarItemPrintEnabled = !emptyDataSource && rowEnable;
			BarItemArchiveEnabled = rowEnable && !emptyDataSource;
			EaiMainForm form = _mainForm;
			if (form != null)
				form.SelectAllBarItem.Enabled = _convert(!emptyDataSource);
		}

		/// <summary>
		/// Brings the main form's commands in line with the current grid.
		/// </summary>
		public virtual void UpdateUI()
		{
			bool rows = IsThereAnyVisibleRows();
			ManageBarItem(!rows, rows && _currentGrid.SelectedItems.Count > 0, rows);
		}

		/// <summary>
		/// Names the main form's archive toggle after what it will do: hide the archived items
		/// (IsArchiveAction) or show them.
		/// </summary>
		protected void RefreshArchiveText()
		{
			EaiMainForm form = _mainForm;
			if (form != null)
				form.ItemCommonArchive.Text = IsArchiveAction() ? Properties.Resources.Archive_Masquer : Properties.Resources.Archive_Montrer;
		}

		/// <summary>
		/// Shows a notification of the main form (args: the 8 texts of the toaster).
		/// </summary>
		protected void ShowSplashMessage(object sender, string[] args)
		{
			EaiMainForm form = _mainForm;
			if (form != null)
				form.ShowSplash(args);
		}

		#endregion

		#region Arbres de navigation et dossiers

		/// <summary>
		/// Receives the group's page tree and folder tree (null when the group has none): a
		/// selection in either goes to SelectHeadTree / SelectArchiveTree, a renamed folder to
		/// RenameFolder.
		/// </summary>
		public virtual void RegisterTreeViewEvent(TreeView tvHead, TreeView tvArchive)
		{
			_tvHead = tvHead;
			_tvArchive = tvArchive;
			if (tvHead != null)
			{
				tvHead.AfterSelect -= _tvHead_AfterSelect;
				tvHead.AfterSelect += _tvHead_AfterSelect;
			}
			if (tvArchive != null)
			{
				tvArchive.AfterSelect -= _tvArchive_AfterSelect;
				tvArchive.AfterSelect += _tvArchive_AfterSelect;
				tvArchive.AfterLabelEdit -= _tvArchive_AfterLabelEdit;
				tvArchive.AfterLabelEdit += _tvArchive_AfterLabelEdit;
			}
		}

		protected virtual void _tvHead_AfterSelect(object sender, TreeViewEventArgs e)
		{
			SelectHeadTree(e.Node);
		}

		protected virtual void SelectHeadTree(TreeNode node)
		{
		}

		protected virtual void SelectArchiveTree(TreeNode node)
		{
		}

		protected virtual void RenameFolder(TreeNode node, string name)
		{
		}

		protected virtual void MoveSelectionToFolder(string name)
		{
		}

		protected virtual void RestoreSelectionFromFolder()
		{
		}

		/// <summary>
		/// Selects a node of the page tree or of the folder tree (as a click would).
		/// </summary>
		public virtual void DoSelectNode(TreeNode node)
		{
			if (node != null && node.TreeView != null)
				node.TreeView.SelectedNode = node;
		}

		/// <summary>
		/// Starts renaming the selected folder.
		/// </summary>
		public virtual void ModifyFolder()
		{
			if (_tvArchive != null && _tvArchive.SelectedNode != null && _tvArchive.SelectedNode.Parent != null)
			{
				_tvArchive.LabelEdit = true;
				_tvArchive.SelectedNode.BeginEdit();
			}
		}

		/// <summary>
		/// Deletes what a folder holds before its node goes; false keeps the node.
		/// </summary>
		public virtual bool DeleteDossierInfoSave(TreeNode node)
		{
			return true;
		}

		/// <summary>
		/// The folder node of that name in the folder tree, or null.
		/// </summary>
		protected TreeNode GetFolderTreeNode(string name)
		{
			return _tvArchive == null ? null : _findNode(_tvArchive.Nodes, name);
		}

		/// <summary>
		/// The date before which the page's items are purged: now less the months set in the
		/// preferences ("Eai&lt;pageName&gt;_PurgerAutoValue", 12 by default).
		/// </summary>
		protected string ComputePurgeDate(string pageName)
		{
			int months = EaiPreferences.Settings.GetIntValue("Eai" + pageName + "_PurgerAutoValue", 12);
			return DateTime.Now.AddMonths(-months).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		public virtual void UpdateTreeHeader()
		{
		}

		#endregion

		#region Actions de la fenêtre principale

		public virtual void ExpandAll()
		{
			if (_currentGrid != null)
			{
				_currentGrid.ExpandGroups();
				_currentGrid.ExpandRecords();
			}
		}

		public virtual void CollapseAll()
		{
			if (_currentGrid != null)
			{
				_currentGrid.CollapseGroups();
				_currentGrid.CollapseRecords();
			}
		}

		/// <summary>
		/// Whether rows of the grid (the current one when null) can be expanded or collapsed:
		/// cards, groups or child tables with rows.
		/// </summary>
		public virtual void IsExpandOrCollapse(GridEX grid, ref bool canExpand, ref bool canCollapse)
		{
			grid = grid ?? _currentGrid;
			bool any = grid != null && grid.RowCount > 0 && (grid.View == View.CardView || grid.RootTable.Groups.Count > 0
				|| grid.Hierarchical && grid.RootTable.ChildTables.Count > 0);
			canExpand = canCollapse = any;
		}

		public virtual bool ArchiveItems()
		{
			return false;
		}

		public virtual bool DesarchiveItems()
		{
			return false;
		}

		/// <summary>
		/// True when the next archive command archives (the archived items are hidden).
		/// </summary>
		public virtual bool IsArchiveAction()
		{
			return false;
		}

		public virtual bool SaveItems()
		{
			return false;
		}

		public virtual void RestoreSave(string fileName)
		{
		}

		public virtual void RefreshList()
		{
			RefreshDisplay();
		}

		public virtual void UpdateAllDeclarationFromWeek(bool fromService)
		{
			RefreshDisplay();
		}

		public virtual void LoadInfoFromWizard()
		{
		}

		public virtual bool IsElementToSave()
		{
			return false;
		}

		/// <summary>
		/// Makes current the row whose identifier (first key value) is the given one.
		/// </summary>
		public virtual void SelectEnregistrementIdentifiant(string identifiant)
		{
			if (_currentGrid == null)
				return;
			foreach (GridEXRow row in _currentGrid.GetRows())
			{
				EaiGridRow gridRow = row.DataRow as EaiGridRow;
				object[] key = gridRow == null ? null : gridRow.Key as object[];
				if (key != null && key.Length > 0 && key[0] != null && key[0].ToString() == identifiant)
				{
					_currentGrid.Row = row.Position;
					return;
				}
			}
		}

		public virtual bool PassWordNeed()
		{
			return false;
		}

		/// <summary>
		/// Commands the page adds to the Tools menu.
		/// </summary>
		public virtual UICommand[] GetMenuOutilsCommands()
		{
			return new UICommand[0];
		}

		#endregion

		#region EaiIPage

		/// <summary>
		/// Table, cards or single card: the view of the current grid.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual EaiGridTypeView TypeView
		{
			get
			{
				if (_currentGrid == null)
					return _typeView;
				return _currentGrid.View == View.CardView ? EaiGridTypeView.Cards
					: _currentGrid.View == View.SingleCard ? EaiGridTypeView.SingleCard : EaiGridTypeView.Grid;
			}
			set
			{
				_typeView = value;
				if (_currentGrid != null)
					_currentGrid.View = value == EaiGridTypeView.Cards ? View.CardView
						: value == EaiGridTypeView.SingleCard ? View.SingleCard : View.TableView;
				EaiMainForm form = _mainForm;
				if (form != null && form.CurrentPage == this)
					form.OnPageTypeViewChanged(this);
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual string TextTitle
		{
			get { return _textTitle; }
			set
			{
				if (!string.Equals(_textTitle, value))
				{
					_textTitle = value;
					if (TextTitleChanged != null)
						TextTitleChanged(this, EventArgs.Empty);
				}
			}
		}

		public event EventHandler TextTitleChanged;

		[Browsable(false)]
		public virtual string ApplicationTitle
		{
			get { return null; }
		}

		[Browsable(false)]
		public virtual Image ImageRessource
		{
			get { return null; }
		}

		[Browsable(false)]
		public virtual int CountConfigurationPage
		{
			get { return 0; }
		}

		[Browsable(false)]
		public UserControl ThisControl
		{
			get { return this; }
		}

		public virtual bool ExecuteCommandLine(string line)
		{
			return false;
		}

		public virtual bool CanCloseWithoutMessage()
		{
			return !IsBusy();
		}

		public virtual void ImportBackup()
		{
		}

		public virtual void RestoreSave()
		{
		}

		/// <summary>
		/// Prints the rows of the grid (the one given to _initPrintDocument, else the current
		/// one) after the print dialog.
		/// </summary>
		public virtual void Print()
		{
			PrintDocument document = _getPrintDocument();
			if (document == null)
				return;
			using (PrintDialog dialog = new PrintDialog { Document = document, UseEXDialog = true })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
					document.Print();
			}
		}

		/// <summary>
		/// Shows the rows of the grid as they would print. With no valid printer the error is shown
		/// instead: Mono's preview would leave its window disabled after it.
		/// </summary>
		public virtual void PrintPreview()
		{
			PrintDocument document = _getPrintDocument();
			if (document == null)
				return;
			if (!document.PrinterSettings.IsValid)
			{
				UbiAlert.Error(new InvalidPrinterException(document.PrinterSettings).Message);
				return;
			}
			using (PrintPreviewDialog dialog = new PrintPreviewDialog { Document = document })
			{
				dialog.ShowDialog(this);
			}
		}

		/// <summary>
		/// The grid's deletion: OnGridDeletingRecords, which deletes through DeleteItem.
		/// </summary>
		public virtual void DeleteSelectedItems()
		{
			if (_currentGrid != null)
				OnGridDeletingRecords(_currentGrid, new CancelEventArgs());
		}

		public virtual void SelectAllElements()
		{
			if (_currentGrid != null)
			{
				_currentGrid.SelectedItems.SelectAll();
				ExecSelectionChanged(_currentGrid);
			}
		}

		/// <summary>
		/// The appearance dialog on the current grid; Cancel puts back the grid as it was.
		/// </summary>
		public virtual void CustomizePage()
		{
			if (_currentGrid == null)
				return;
			GridEX grid = _currentGrid;
			EaiGridConfig memo = new EaiGridConfig();
			EaiSerializationTools.UpdateGridConfig(grid, memo, true);
			using (EaiApparenceDialog dialog = new EaiApparenceDialog(this, grid, null, null))
			{
				dialog.GridStyleCanceled += (s, e) => EaiSerializationTools.LoadGridConfig(grid, memo, true);
				dialog.ShowDialog(this);
			}
		}

		public virtual void SaveConfiguration()
		{
		}

		public virtual void RestoreDefaultView()
		{
		}

		public virtual void RefreshDisplay()
		{
			UpdateUI();
		}

		public virtual void RefreshDisplayWithCondition(object fromGroup, object fromPage, object condition)
		{
			RefreshDisplay();
		}

		public virtual void ShowFieldChooser()
		{
			if (_currentGrid != null)
				_currentGrid.ShowFieldChooser(this);
		}

		public virtual void SaveBeforeEnd()
		{
		}

		public virtual bool ClosePage()
		{
			return true;
		}

		public virtual bool IsBusy()
		{
			return false;
		}

		public virtual object GetConfigurationPage(int numPage)
		{
			return null;
		}

		public virtual void DebugCommand(EnumDebugCommand key)
		{
		}

		public virtual bool DeleteSelectedItemsEnabled()
		{
			return BarItemDeleteEnabled;
		}

		public virtual bool SelectAllElementsEnabled()
		{
			return _currentGrid != null;
		}

		public virtual bool PurgeAutoEnabled()
		{
			return false;
		}

		public virtual bool FieldChooserEnabled()
		{
			return _currentGrid != null && _currentGrid.View == View.TableView;
		}

		public virtual bool SaveConfigurationEnabled()
		{
			return _currentGrid != null;
		}

		public virtual bool CustomizePageEnabled()
		{
			return _currentGrid != null;
		}

		public virtual bool PrintEnabled()
		{
			return _currentGrid != null && BarItemPrintEnabled;
		}

		public virtual bool PrintPreviewEnabled()
		{
			return PrintEnabled();
		}

		/// <summary>
		/// The grid's list can be read again (RefreshList, UpdateAllDeclarationFromWeek).
		/// </summary>
		public virtual bool RefreshAllEnabled()
		{
			return _currentGrid != null;
		}

		public virtual bool ArchiveEnabled()
		{
			return false;
		}

		public virtual bool RestoreEnabled()
		{
			return false;
		}

		public virtual void CloseApplication()
		{
		}

		#endregion

		#region Impression

		/// <summary>
		/// Prints this grid from now on (its visible columns, one line per shown row).
		/// </summary>
		protected void _initPrintDocument(GridEX grid)
		{
			_printGrid = grid;
			if (_printDocument == null)
			{
				_printDocument = new PrintDocument();
				_printDocument.BeginPrint += _printDocument_BeginPrint;
				_printDocument.PrintPage += _printDocument_PrintPage;
			}
		}

		private PrintDocument _getPrintDocument()
		{
			if (_printGrid == null && _currentGrid == null)
				return null;
			if (_printDocument == null)
				_initPrintDocument(_currentGrid);
			_printDocument.DocumentName = TextTitle ?? Name;
			return _printDocument;
		}

		private void _printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			_printRows = (_printGrid ?? _currentGrid).GetRows();
			_printRow = 0;
		}

		private void _printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			GridEX grid = _printGrid ?? _currentGrid;
			GridEXColumn[] columns = grid.RootTable.Columns.Where(c => c.Visible).OrderBy(c => c.Position).ToArray();
			Rectangle bounds = e.MarginBounds;
			float scale = bounds.Width / (float)Math.Max(1, columns.Sum(c => c.Width));
			using (Font bold = new Font(grid.Font, FontStyle.Bold))
			using (StringFormat format = new StringFormat(StringFormatFlags.NoWrap) { Trimming = StringTrimming.EllipsisCharacter })
			{
				float height = grid.Font.GetHeight(e.Graphics) + 4;
				float y = bounds.Top;
				if (_printRow == 0 && !string.IsNullOrEmpty(_printDocument.DocumentName))
				{
					e.Graphics.DrawString(_printDocument.DocumentName, bold, Brushes.Black, bounds.Left, y);
					y += height * 1.5F;
				}
				_printLine(e.Graphics, columns, c => c.Caption, bold, format, bounds.Left, y, scale, height);
				y += height;
				e.Graphics.DrawLine(Pens.Black, bounds.Left, y, bounds.Right, y);
				for (; _printRow < _printRows.Length && y + height <= bounds.Bottom; _printRow++, y += height)
				{
					GridEXRow row = _printRows[_printRow];
					_printLine(e.Graphics, columns, c => row.Cells[c].Text, grid.Font, format, bounds.Left, y, scale, height);
				}
			}
			e.HasMorePages = _printRow < _printRows.Length;
		}

		private static void _printLine(Graphics g, GridEXColumn[] columns, Func<GridEXColumn, string> text, Font font, StringFormat format,
			float x, float y, float scale, float height)
		{
			foreach (GridEXColumn column in columns)
			{
				float width = column.Width * scale;
				g.DrawString(text(column), font, Brushes.Black, new RectangleF(x, y, width - 2, height), format);
				x += width;
			}
		}

		#endregion

		#region Privé

		private EaiMainForm _mainForm
		{
			get { return _desktopService != null && _desktopService.DesktopManager != null ? _desktopService.DesktopManager.MainForm : EaiMainForm.MainForm; }
		}

		private static UIBoolean _convert(bool value)
		{
			return value ? UIBoolean.True : UIBoolean.False;
		}

		private void _hookGrid(GridEX grid)
		{
			if (grid == null || _hookedGrids.Contains(grid))
				return;
			_hookedGrids.Add(grid);
			grid.SelectionChanged += (s, e) => _onGridSelectionChanged(grid);
			grid.DoubleClick += (s, e) => OnGridDoubleClick(s, e);
			grid.MouseUp += _grid_MouseUp;
		}

		/// <summary>
		/// A grid re-selecting its rows one by one raises many SelectionChanged: the page hears
		/// of it once, when the grid is done, and only of the current grid's.
		/// </summary>
		private void _onGridSelectionChanged(GridEX grid)
		{
			if (_canRaiseGridEvent > 0 || _pendingSelection.Contains(grid) || grid != _currentGrid)
				return;
			if (!IsHandleCreated)
			{
				ExecSelectionChanged(grid);
				return;
			}
			_pendingSelection.Add(grid);
			BeginInvoke((Action)(() =>
			{
				_pendingSelection.Remove(grid);
				ExecSelectionChanged(grid);
			}));
		}

		private void _grid_MouseUp(object sender, MouseEventArgs e)
		{
			GridEX grid = (GridEX)sender;
			if (e.Button != MouseButtons.Right)
				return;
			UIContextMenu popup = GetContextMenuAtPoint(grid, e.Location);
			if (popup == null)
				return;
			CancelEventArgs args = new CancelEventArgs();
			OnBeforeGridPopup(popup, grid, args);
			if (!args.Cancel)
				popup.Show(grid, e.Location);
		}

		private static UICommand _command(string key, string text, Action action)
		{
			UICommand command = new UICommand(key, text);
			command.Click += (s, e) => action();
			return command;
		}

		private void _groupByPopupColumn()
		{
			if (_popupColumn == null || _popupColumn.Table == null)
				return;
			GridEXGroupCollection groups = _popupColumn.Table.Groups;
			GridEXGroup group = groups.FirstOrDefault(g => g.Column == _popupColumn);
			if (group == null)
				groups.Add(new GridEXGroup(_popupColumn));
			else
				groups.Remove(group);
		}

		private void _tvArchive_AfterSelect(object sender, TreeViewEventArgs e)
		{
			SelectArchiveTree(e.Node);
		}

		private void _tvArchive_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label != null && e.Label.Length > 0)
				RenameFolder(e.Node, e.Label);
		}

		private static TreeNode _findNode(TreeNodeCollection nodes, string name)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Text == name)
					return node;
				TreeNode found = _findNode(node.Nodes, name);
				if (found != null)
					return found;
			}
			return null;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_printDocument != null)
					_printDocument.Dispose();
				if (_popupMenuTable != null)
					_popupMenuTable.Dispose();
				if (_popupMenuColumnHeader != null)
					_popupMenuColumnHeader.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
