/*
 * A Windows Forms dialog that edits a Janus GridEX in three tabs: general look, which columns are
 * visible, and a chain of up to four sort criteria. The main constructor fills every list from the
 * grid, then reads the grid's current values into the controls. Three initialized flags stop the
 * combo handlers from writing back while the controls are loading. Each sort combo's handler
 * enables and refills the next one without the columns already chosen, so the four combos work as
 * a chain. The Default button re-runs the same read path after outside subscribers have reset the
 * grid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Desktop.Main;
using Eai.Shell.Desktop.Main.Serialization;
using Janus.Windows.GridEX;
using Ubiquis.Kernel.Collections;
using View = Janus.Windows.GridEX.View;
using Appearance = Janus.Windows.GridEX.Appearance;
using SortOrder = Janus.Windows.GridEX.SortOrder;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// Edits the given grid live: most controls write straight to the grid and raise
	/// GridStyleChanged, while column visibility and sort keys are written only on OK. Cancel
	/// copies the snapshot in _oldGrid back onto the grid.
	/// </summary>
	public class EaiApparenceDialog : Form
	{
		/// <summary>
		/// Builds the controls without a grid or page. The handlers that touch _grid or _page need
		/// the other constructor.
		/// </summary>
		public EaiApparenceDialog()
		{
			// Nothing is read from a grid here, so the lists and combos stay empty.
			InitializeComponent();

			// Created in both constructors because the column fill clears it before adding.
			_columnsDataMember = new UbiHashtable();
		}

		public EaiApparenceDialog(
			EaiGridPage page,
			GridEX grid, 
			GridEXLayout defaultGrid,
			string serializationName)
		{
			InitializeComponent();
			
			_columnsDataMember = new UbiHashtable();

			// The grid is edited in place. Its new values show as soon as each handler writes
			// them, before OK.
			_grid = grid;
			_page = page;
			_serializationName = serializationName;

			// A detached grid that only holds the copied properties for Cancel.
			_oldGrid = new GridEX();
			_defaultGrid = defaultGrid;

			// Every combo gets its data source before _readGridProperties sets SelectedValue,
			// because a value can only be selected once it is in the bound list.
			_fillComboBoxView();
			_fillComboBoxFilterAppearence();
			_fillComboBoxRowFormatAppearance();
			_fillComboBoxGridLines();
			_fillComboBoxGridLineStyle();
			// Filled before the ItemCheck handler is attached at the end of the constructor, so
			// the initial check states do not count as a user change.
			_fillCheckedListBoxColumns();
			// Order matters: the first combo must exist before the later ones, because each fill
			// reads the selections of the other three.
			_fillComboBoxSortKey(_comboBoxFirstSortKey);
			_fillComboBoxSortKey(_comboBoxSecondSortKey);
			_fillComboBoxSortKey(_comboBoxThirdSortKey);
			_fillComboBoxSortKey(_comboBoxFourthSortKey);
			// Sort keys are read after all four combos are bound, so the first fill has no
			// exclusions to apply.
			_readGridSortKeys();
			_readGridProperties();

			// Attached last, so only toggles made after loading set _checkedListHasChanged.
			_checkedListBoxcColumns.ItemCheck += _checkedListBoxcColumns_ItemCheck;
		}

		/// <summary>
		/// Event raised each time the grid appearance has changed
		/// </summary>
		public event EventHandler GridStyleChanged;

		/// <summary>
		/// Event raised when the "cancel" button was pushed within the form
		/// </summary>
		public event EventHandler GridStyleCanceled;

		/// <summary>
		/// Event raised when the "default" button was pushed within the form
		/// </summary>
		public event EventHandler GridStyleDefaultApplied;

		/// <summary>
		/// Raise the event GridStyleChanged
		/// </summary>
		private void OnGridStyleChanged()
		{
			// Handlers run synchronously, before the control handler that raised the event
			// returns.
			if (GridStyleChanged != null) GridStyleChanged(this, EventArgs.Empty);
		}

		private void _readGridProperties()
		{
			// _grid is null when the dialog is built through the parameterless constructor.
			if (_grid != null)
			{
				// The font box is refreshed in every view, not only in table view.
				_changeTextBox(_grid.Font);

				// Row headers, filter, group-by box and alternating rows apply only to TableView.
				// In other views their checked state is left as it was.
				var canDisplayHeaders = (_grid.View == View.TableView);
				_checkBoxRowHeaders.Enabled = canDisplayHeaders;
				_checkBoxFilter.Enabled = canDisplayHeaders;
				_checkBoxGroupByBox.Enabled = canDisplayHeaders;
				_checkBoxAlternatingRows.Enabled = canDisplayHeaders;

				if (canDisplayHeaders)
				{
					// Setting Checked raises the checkbox handlers when the value changes. They
					// write the same value back to the grid and raise GridStyleChanged.
					if (_grid.RowHeaders == InheritableBoolean.True)
						_checkBoxRowHeaders.Checked = true;
					else
						_checkBoxRowHeaders.Checked = false;

					// Filtering
					_checkBoxFilter.Checked = (_grid.FilterMode != FilterMode.None);

					// Grouping
					_checkBoxGroupByBox.Checked = _grid.GroupByBoxVisible;
					// Alternative rows
					_checkBoxAlternatingRows.Checked = _grid.AlternatingColors;
				}

				// The record navigator is read in every view, unlike the four options above.
				_checkBoxRecordNavigator.Checked = _grid.RecordNavigator;

				// View
				_comboBoxView.SelectedValue = _grid.View;
				// Gridlines
				_comboBoxGridLines.SelectedValue = _grid.GridLines;
				// Gridline style
				_comboBoxGridlineStyle.SelectedValue = _grid.GridLineStyle;

				// These flags are set only after the combo boxes have their current values. Until
				// then, their handlers ignore the selection events raised by binding and loading,
				// so nothing is written back to the grid.
				_viewInitialized = true;
				_gridLinesInitialized = true;
				_gridLineStyleInitialized = true;

				// The snapshot is taken after the controls are loaded. The default button re-runs
				// this method, so after it a Cancel returns to the default look, not the look the
				// dialog opened with.
				EaiSerializationTools.CopyGridProperties(_grid, _oldGrid, true);
			}
		}

		private void _fillComboBoxView()
		{
      UbiArrayList items = new UbiArrayList();

			// Keys are View enum values. Because ValueMember is "Key", setting SelectedValue to
			// _grid.View selects the matching entry.
			items.Add(new ListItem(View.TableView, (String)EaiShellDesktopBaseStrings.TableViewLabel));
			items.Add(new ListItem(View.CardView, (String)EaiShellDesktopBaseStrings.CardViewLabel));
			items.Add(new ListItem(View.SingleCard, (String)EaiShellDesktopBaseStrings.SingleCardLabel));

			_comboBoxView.DataSource = items;
			_comboBoxView.DisplayMember = "Label";
			_comboBoxView.ValueMember = "Key";
		}

		private void _fillComboBoxFilterAppearence()
		{
      UbiArrayList items = new UbiArrayList();

			items.Add(new ListItem(Appearance.None, (String)EaiShellDesktopBaseStrings.StyleNone));
			items.Add(new ListItem(Appearance.Flat, (String)EaiShellDesktopBaseStrings.StyleFlat));
			items.Add(new ListItem(Appearance.Raised, (String)EaiShellDesktopBaseStrings.StyleRaised));
			items.Add(new ListItem(Appearance.RaisedLight3D, (String)EaiShellDesktopBaseStrings.StyleRaisedLight3D));
			items.Add(new ListItem(Appearance.Sunken, (String)EaiShellDesktopBaseStrings.StyleSunken));
			items.Add(new ListItem(Appearance.SunkenLight3D, (String)EaiShellDesktopBaseStrings.StyleSunkenLight3D));
		}

		private void _fillComboBoxRowFormatAppearance()
		{
			UbiArrayList items = new UbiArrayList();

			items.Add(new ListItem(Appearance.None, (String)EaiShellDesktopBaseStrings.StyleNone));
			items.Add(new ListItem(Appearance.Flat, (String)EaiShellDesktopBaseStrings.StyleFlat));
			items.Add(new ListItem(Appearance.Raised, (String)EaiShellDesktopBaseStrings.StyleRaised));
			items.Add(new ListItem(Appearance.RaisedLight3D, (String)EaiShellDesktopBaseStrings.StyleRaisedLight3D));
			items.Add(new ListItem(Appearance.Sunken, (String)EaiShellDesktopBaseStrings.StyleSunken));
			items.Add(new ListItem(Appearance.SunkenLight3D, (String)EaiShellDesktopBaseStrings.StyleSunkenLight3D));
		}
		private void _fillComboBoxGridLines()
		{
			UbiArrayList items = new UbiArrayList();

			items.Add(new ListItem(GridLines.None, (String)EaiShellDesktopBaseStrings.StyleNone));
			items.Add(new ListItem(GridLines.Default, (String)EaiShellDesktopBaseStrings.StyleDefault));
			items.Add(new ListItem(GridLines.Both, (String)EaiShellDesktopBaseStrings.StyleHorizontalAndVertical));
			items.Add(new ListItem(GridLines.Horizontal, (String)EaiShellDesktopBaseStrings.StyleHorizontal));
			items.Add(new ListItem(GridLines.Vertical, (String)EaiShellDesktopBaseStrings.StyleVertical));

			_comboBoxGridLines.DataSource = items;
			_comboBoxGridLines.DisplayMember = "Label";
			_comboBoxGridLines.ValueMember = "Key";
		}

		private void _fillComboBoxGridLineStyle()
		{
			UbiArrayList items = new UbiArrayList();

			items.Add(new ListItem(GridLineStyle.Default, (String)EaiShellDesktopBaseStrings.StyleDefault));
			items.Add(new ListItem(GridLineStyle.Dot, (String)EaiShellDesktopBaseStrings.StyleSmallDots));
			items.Add(new ListItem(GridLineStyle.Solid, (String)EaiShellDesktopBaseStrings.StyleSolid));

			_comboBoxGridlineStyle.DataSource = items;
			_comboBoxGridlineStyle.DisplayMember = "Label";
			_comboBoxGridlineStyle.ValueMember = "Key";
		}

		/// <summary>
		/// Shows size and family as text, e.g. "9.75 pt. Arial". The box uses the chosen family and
		/// style but keeps its own size, so large fonts still fit.
		/// </summary>
		private void _changeTextBox(Font font)
		{
			// Size is a float, so fractional sizes appear with their decimals.
			_textBoxFont.Text = font.Size + " pt. " + font.FontFamily.Name;
			var fontStyle = new Font(font.FontFamily, _textBoxFont.Font.Size, font.Style);
			_textBoxFont.Font = fontStyle;
		}

		private void _comboBoxGridLines_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_gridLinesInitialized) return;

			var item = (ListItem)_comboBoxGridLines.SelectedItem;
			// The Key stored by _fillComboBoxGridLines is cast back to the enum and written
			// straight to the grid.
			_grid.GridLines = (GridLines)item.Key;

			OnGridStyleChanged();
		}

		private void _comboBoxGridlineStyle_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_gridLineStyleInitialized) return;

			var item = (ListItem)_comboBoxGridlineStyle.SelectedItem;
			_grid.GridLineStyle = (GridLineStyle)item.Key;

			OnGridStyleChanged();
		}

		private void chkRowHeaders_CheckedChanged(object sender, EventArgs e)
		{
			// Only True and False are written, never an inherited value, even if the grid held one
			// on entry.
			if (_checkBoxRowHeaders.Checked)
				_grid.RowHeaders = InheritableBoolean.True;
			else
				_grid.RowHeaders = InheritableBoolean.False;

			OnGridStyleChanged();
		}

		private void chkGroupByBox_CheckedChanged(object sender, EventArgs e)
		{
			// The three handlers that follow have no initialized guard. They also run when
			// _readGridProperties or the Default button sets Checked.
			_grid.GroupByBoxVisible = _checkBoxGroupByBox.Checked;

			OnGridStyleChanged();
		}

		private void chkAlternatingRows_CheckedChanged(object sender, EventArgs e)
		{
			_grid.AlternatingColors = _checkBoxAlternatingRows.Checked;

			OnGridStyleChanged();
		}

		private void chkRecordNavigator_CheckedChanged(object sender, EventArgs e)
		{
			_grid.RecordNavigator = _checkBoxRecordNavigator.Checked;

			OnGridStyleChanged();
		}

		/// <summary>
		/// The view is applied through the page's TypeView, not on the grid. Options that only make
		/// sense in table view are disabled for both card views.
		/// </summary>
		private void _comboBoxView_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (!_viewInitialized) return;

			var item = (ListItem)_comboBoxView.SelectedItem;

			// A value outside the three cases changes nothing.
			switch ((View)item.Key)
			{
				case View.TableView:
					_checkBoxRowHeaders.Enabled = true;
					_checkBoxFilter.Enabled = true;
					_checkBoxGroupByBox.Enabled = true;
					_checkBoxAlternatingRows.Enabled = true;
					_comboBoxGridLines.Enabled = true;
					_comboBoxGridlineStyle.Enabled = true;
					// Neither the grid's View nor GridStyleChanged is touched here. The page's
					// TypeView setter is what switches the display.
					_page.TypeView = EaiGridTypeView.Grid;
					break;

				case View.CardView:
					_checkBoxRowHeaders.Enabled = false;
					_checkBoxFilter.Enabled = false;
					_checkBoxGroupByBox.Enabled = false;
					_checkBoxAlternatingRows.Enabled = false;
					_comboBoxGridLines.Enabled = false;
					_comboBoxGridlineStyle.Enabled = false;
					_page.TypeView = EaiGridTypeView.Cards;
					break;

				case View.SingleCard:
					_checkBoxRowHeaders.Enabled = false;
					_checkBoxFilter.Enabled = false;
					_checkBoxGroupByBox.Enabled = false;
					_checkBoxAlternatingRows.Enabled = false;
					_comboBoxGridLines.Enabled = false;
					_comboBoxGridlineStyle.Enabled = false;
					_page.TypeView = EaiGridTypeView.SingleCard;
					break;
			}
		}

		private void checkBoxFilter_CheckedChanged(object sender, EventArgs e)
		{
			// Reading treats any mode other than None as checked, but writing uses only Automatic.
			// So turning the box off and on again turns any other filter mode into Automatic.
			if (_checkBoxFilter.Checked)
				_grid.FilterMode = FilterMode.Automatic;
			else
				_grid.FilterMode = FilterMode.None;

			OnGridStyleChanged();
		}

		private void _buttonFont_Click(object sender, EventArgs e)
		{
			// The dialog starts on the grid's current font. If the user cancels, neither the box
			// nor the grid changes.
			var fontDialog = new FontDialog {Font = _grid.Font};

			if (fontDialog.ShowDialog() == DialogResult.OK)
			{
				_changeTextBox(fontDialog.Font);
				// The text box is updated first. Only then is the grid given the new font and
				// listeners notified.
				_grid.Font = fontDialog.Font;

				OnGridStyleChanged();
			}
		}

		private void _fillCheckedListBoxColumns()
		{
			// Both are cleared, so refilling after Default reflects the column visibility that
			// subscribers may have changed.
			_columnsDataMember.Clear();
			_checkedListBoxcColumns.Items.Clear();

			// Only the root table's columns are listed. Child tables are not read.
			foreach (GridEXColumn column in _grid.RootTable.Columns)
			{
				string dataMember = column.Key;
				string fieldLabel = column.Caption;

				// Only removable columns shown in the field chooser are listed. The visibility of
				// all other columns is never changed here.
				if (column.ShowInFieldChooser)
				{
					if (column.AllowRemove != InheritableBoolean.False)
					{
						// The list item's check state mirrors Visible at fill time. Nothing is
						// written until OK.
						var visibility = (column.Visible) ? CheckState.Checked : CheckState.Unchecked;
						_checkedListBoxcColumns.Items.Add(fieldLabel, visibility);
						// At save time the column Key is looked up by caption, so each listed
						// caption maps to one column.
						_columnsDataMember[fieldLabel] = dataMember;
					}
				}
			}
		}

		private void _saveCheckedListBoxColumns()
		{
			// If the user never toggled an item, the column Visible flags are left untouched.
			if (!_checkedListHasChanged) return;

			for (var i = 0; i < _checkedListBoxcColumns.Items.Count; i++)
			{
				// Only a Checked state counts as visible. Any other state hides the column.
				var isChecked = (_checkedListBoxcColumns.GetItemCheckState(i) == CheckState.Checked);
				var itemName = (string)_checkedListBoxcColumns.Items[i];
				// Captions are the only link back to columns. If two listed columns share a
				// caption, the map holds the Key of the later one, and both items resolve to it.
				var dataMember = (string)_columnsDataMember[itemName];

				// Captions without a mapped column Key are skipped.
				if (string.IsNullOrEmpty(dataMember)) continue;

				// The column is found by its Key through the Columns indexer.
				_grid.RootTable.Columns[dataMember].Visible = isChecked;
			}
		}

		/// <summary>
		/// Index 0 is a placeholder with key "None" and an empty label. Callers detect it by
		/// SelectedIndex &gt; 0, never by its value. Each column appears in at most one criterion:
		/// columns picked in the other three combos are left out, and the combo being filled is
		/// matched by Name, so its own choice is not excluded.
		/// </summary>
		private void _fillComboBoxSortKey(ComboBox comboBox)
		{
			UbiArrayList items = new UbiArrayList();
			// The placeholder's key is a string like the real keys, but the code never compares
			// against it.
			items.Add(new ListItem("None", ""));

			var alreadyDisplayed = new UbiArrayList();
			if (!comboBox.Name.Equals(_comboBoxFirstSortKey.Name) && (_comboBoxFirstSortKey.SelectedIndex > 0))
			{
				// SelectedValue is the chosen column's Key, because ValueMember is "Key".
				var dataMember = (string)_comboBoxFirstSortKey.SelectedValue;
				alreadyDisplayed.Add(dataMember);
			}
			if (!comboBox.Name.Equals(_comboBoxSecondSortKey.Name) && (_comboBoxSecondSortKey.SelectedIndex > 0))
			{
				var dataMember = (string)_comboBoxSecondSortKey.SelectedValue;
				alreadyDisplayed.Add(dataMember);
			}
			if (!comboBox.Name.Equals(_comboBoxThirdSortKey.Name) && (_comboBoxThirdSortKey.SelectedIndex > 0))
			{
				var dataMember = (string)_comboBoxThirdSortKey.SelectedValue;
				alreadyDisplayed.Add(dataMember);
			}
			if (!comboBox.Name.Equals(_comboBoxFourthSortKey.Name) && (_comboBoxFourthSortKey.SelectedIndex > 0))
			{
				var dataMember = (string)_comboBoxFourthSortKey.SelectedValue;
				alreadyDisplayed.Add(dataMember);
			}

			foreach (GridEXColumn column in _grid.RootTable.Columns)
			{
				// Example: first combo on "Name", second on "Date". Refilling the third skips
				// both, and the third's own choice is not excluded.
				if (alreadyDisplayed.Contains(column.Key)) continue;
				if (!column.AllowSort) continue;

				// Offered columns must be sortable, and either visible or removable by the user
				// from the field chooser.
				if (column.Visible || (column.ShowInFieldChooser && column.AllowRemove != InheritableBoolean.False))
				{
					var dataMember = column.Key;
					var fieldLabel = column.Caption;
					items.Add(new ListItem(dataMember, fieldLabel));
				}
			}

			// Rebinding replaces the list, so any choice this combo held before is lost.
			comboBox.DataSource = items;
			comboBox.DisplayMember = "Label";
			comboBox.ValueMember = "Key";
		}

		/// <summary>
		/// Keys are read in order 1 to 4. Setting each combo's SelectedValue fires its handler,
		/// which enables and refills the next combo without the keys already chosen. Only the first
		/// four grid keys are shown.
		/// </summary>
		private void _readGridSortKeys()
		{
			// Example: with keys [Name ascending, Date descending], the first combo is set to
			// Name, which enables and refills the second without Name. The second is set to Date
			// with the descending button checked, which refills the third without either. The
			// third stays on the placeholder, and the Count == 2 branch disables the fourth.
			if (_grid.RootTable.SortKeys.Count == 0)
			{
				// An explicit disable is needed because reselecting index 0 when it is already
				// selected raises no SelectedIndexChanged.
				_comboBoxFirstSortKey.SelectedIndex = 0;
				_groupBoxSecondSortKey.Enabled = false;
				_groupBoxThirdSortKey.Enabled = false;
				_groupBoxFourthSortKey.Enabled = false;
				return;
			}
			else
			{
				// The combo is matched by the key column's Key. If that column is not among the
				// offered ones, the combo cannot show it.
				var sortKey = _grid.RootTable.SortKeys[0];

				var dataMember = sortKey.Column.Key;
				// Any order other than Ascending is shown as descending.
				var ascending = (sortKey.SortOrder == SortOrder.Ascending);

				_comboBoxFirstSortKey.SelectedValue = dataMember;
				_radioButtonFirstAscending.Checked = ascending;
				_radioButtonFirstDescending.Checked = !ascending;
			}

			// 2nd sort key
			if (_grid.RootTable.SortKeys.Count == 1)
			{
				_groupBoxThirdSortKey.Enabled = false;
				_groupBoxFourthSortKey.Enabled = false;
				return;
			}
			else
			{
				var sortKey = _grid.RootTable.SortKeys[1];

				var dataMember = sortKey.Column.Key;
				var ascending = (sortKey.SortOrder == SortOrder.Ascending);

				_comboBoxSecondSortKey.SelectedValue = dataMember;
				_radioButtonSecondAscending.Checked = ascending;
				_radioButtonSecondDescending.Checked = !ascending;
			}

			// 3rd sort key
			if (_grid.RootTable.SortKeys.Count == 2)
			{
				_groupBoxFourthSortKey.Enabled = false;
				return;
			}
			else
			{
				var sortKey = _grid.RootTable.SortKeys[2];

				var dataMember = sortKey.Column.Key;
				var ascending = (sortKey.SortOrder == SortOrder.Ascending);

				_comboBoxThirdSortKey.SelectedValue = dataMember;
				_radioButtonThirdAscending.Checked = ascending;
				_radioButtonThirdDescending.Checked = !ascending;
			}
			
			// The grid may hold more than four keys. Saving clears them all and writes back at
			// most four, so any key past the fourth is gone after OK.
			if (_grid.RootTable.SortKeys.Count == 3) return;

			// 4th sort key
			var sortKey4 = _grid.RootTable.SortKeys[3];

			var dataMember4 = sortKey4.Column.Key;
			var ascending4 = (sortKey4.SortOrder == SortOrder.Ascending);

			_comboBoxFourthSortKey.SelectedValue = dataMember4;
			_radioButtonFourthAscending.Checked = ascending4;
			_radioButtonFourthDescending.Checked = !ascending4;
		}

		private void _saveGridSortKeys()
		{
			// The keys are cleared first, so the grid ends with exactly the chosen chain, or no
			// sort at all.
			_grid.RootTable.SortKeys.Clear();
      
			// No sort key selected, nothing more to do
			if (_comboBoxFirstSortKey.SelectedIndex <= 0) return;

			// 1st sort key			
			var dataMember = (string)_comboBoxFirstSortKey.SelectedValue;

			// Null when the selected item carries no value. In that case no sort key is added.
			if (dataMember == null) return;

			// Only the first radio button of each pair is read. The pair is mutually exclusive, so
			// descending is exactly "not ascending".
			var sortOrder = (_radioButtonFirstAscending.Checked) ? SortOrder.Ascending : SortOrder.Descending;

			var sortKey = new GridEXSortKey(_grid.RootTable.Columns[dataMember], sortOrder);
			_grid.RootTable.SortKeys.Add(sortKey);

			// 2nd sort key
			if (!_comboBoxSecondSortKey.Enabled || _comboBoxSecondSortKey.SelectedIndex <= 0) return;

			// Reached only when the second combo is enabled and off the placeholder. A combo
			// inside a disabled group box reports Enabled as false, so the chain stops at the
			// first disabled criterion.
			dataMember = (string)_comboBoxSecondSortKey.SelectedValue;
			var sortOrder2 = (_radioButtonSecondAscending.Checked) ? SortOrder.Ascending : SortOrder.Descending;

			var sortKey2 = new GridEXSortKey(_grid.RootTable.Columns[dataMember], sortOrder2);
			_grid.RootTable.SortKeys.Add(sortKey2);

			// 3rd sort key
			if (!_comboBoxThirdSortKey.Enabled || _comboBoxThirdSortKey.SelectedIndex <= 0) return;

			// Same rule as the second key. Each key can only be written when every key before it
			// was written.
			dataMember = (string)_comboBoxThirdSortKey.SelectedValue;
			var sortOrder3 = (_radioButtonThirdAscending.Checked) ? SortOrder.Ascending : SortOrder.Descending;

			var sortKey3 = new GridEXSortKey(_grid.RootTable.Columns[dataMember], sortOrder3);
			_grid.RootTable.SortKeys.Add(sortKey3);

			// 4th sort key
			if (!_comboBoxFourthSortKey.Enabled || _comboBoxFourthSortKey.SelectedIndex <= 0) return;

			// At most four keys are added. Columns are looked up by Key, which
			// _fillComboBoxSortKey stored as each item's value.
			dataMember = (string)_comboBoxFourthSortKey.SelectedValue;
			var sortOrder4 = (_radioButtonFourthAscending.Checked) ? SortOrder.Ascending : SortOrder.Descending;

			var sortKey4 = new GridEXSortKey(_grid.RootTable.Columns[dataMember], sortOrder4);
			_grid.RootTable.SortKeys.Add(sortKey4);
		}

		/// <summary>
		/// Raised before the re-read, so whatever subscribers change on the grid is reflected in
		/// the controls and in the new Cancel snapshot.
		/// </summary>
		private void _buttonDefaultConfig_Click(object sender, EventArgs e)
		{
			if (GridStyleDefaultApplied != null)
				GridStyleDefaultApplied(this, EventArgs.Empty);

			// The column list is refilled first, so visibility changes made by subscribers show
			// before the general options are read again.
			_fillCheckedListBoxColumns();
			_readGridProperties();
			// Sort keys are read back from the grid as the subscribers left them.
			_readGridSortKeys();

			// Setting the second combo to the placeholder fires its handler, which disables the
			// third and fourth criteria. An OK right after Default therefore writes at most the
			// first key.
			_comboBoxSecondSortKey.SelectedIndex = 0;
			_radioButtonSecondAscending.Checked = true;

			_comboBoxThirdSortKey.SelectedIndex = 0;
			_radioButtonThirdAscending.Checked = true;
			_groupBoxThirdSortKey.Enabled = false;

			_comboBoxThirdSortKey.SelectedIndex = 0;
			_radioButtonFourthAscending.Checked = true;
			_groupBoxFourthSortKey.Enabled = false;
			_comboBoxFourthSortKey.SelectedIndex = 0;

			// This comes after _readGridProperties has taken the Cancel snapshot. A later Cancel
			// restores whatever navigator value that snapshot held.
			_grid.RecordNavigator = true;
			// If the box was unchecked, this fires chkRecordNavigator_CheckedChanged, which writes
			// true again and raises GridStyleChanged.
			_checkBoxRecordNavigator.Checked = true;
		}

		private void _buttonCancel_Click(object sender, EventArgs e)
		{
			// The grid is restored before GridStyleCanceled is raised, so handlers see the
			// restored look.
			EaiSerializationTools.CopyGridProperties(_oldGrid, _grid, false);

			if (GridStyleCanceled != null)
				GridStyleCanceled(this, EventArgs.Empty);

			// Setting DialogResult before Close makes ShowDialog return Cancel to the caller.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		/// <summary>
		/// Column visibility and sort keys are written here only. The other settings were already
		/// applied when their controls changed.
		/// </summary>
		private void _buttonOK_Click(object sender, EventArgs e)
		{
			// Column visibility and sort keys are never written to the grid before this point.
			// Only OK applies them, and Cancel therefore leaves them as they were.
			_saveCheckedListBoxColumns();
			_saveGridSortKeys();

			// Both save steps finish before the caller sees OK.
			DialogResult = DialogResult.OK;
			Close();
		}

		private void _comboBoxFirstSortKey_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Index 0 is the placeholder, so only a real column opens the next criterion.
			if (_comboBoxFirstSortKey.SelectedIndex > 0)
			{
				_groupBoxSecondSortKey.Enabled = true;
				// Rebinding the next combo resets its selection to the placeholder. That fires its
				// handler, which disables every criterion after it.
				_fillComboBoxSortKey(_comboBoxSecondSortKey);
			}
			else
			{
				// Disabling all three later groups makes _saveGridSortKeys stop after the first
				// key, whatever the later combos still show.
				_groupBoxSecondSortKey.Enabled = false;
				_groupBoxThirdSortKey.Enabled = false;
				_groupBoxFourthSortKey.Enabled = false;
			}
		}

		private void _comboBoxSecondSortKey_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Same chain rule one level down. Picking a real column opens the third criterion with
			// a list that leaves out the first two choices.
			if (_comboBoxSecondSortKey.SelectedIndex > 0)
			{
				_groupBoxThirdSortKey.Enabled = true;
				_fillComboBoxSortKey(_comboBoxThirdSortKey);
			}
			else
			{
				_groupBoxThirdSortKey.Enabled = false;
				_groupBoxFourthSortKey.Enabled = false;
			}
		}

		private void _comboBoxThirdSortKey_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The fourth criterion is the last link. Nothing after it needs to be refilled.
			if (_comboBoxThirdSortKey.SelectedIndex > 0)
			{
				_groupBoxFourthSortKey.Enabled = true;
				_fillComboBoxSortKey(_comboBoxFourthSortKey);
			}
			else
				_groupBoxFourthSortKey.Enabled = false;
		}

		/// <summary>
		/// ItemCheck runs before the state changes, so CheckedIndices still holds the old state.
		/// When only one item is checked and it is the one being toggled, the new value is
		/// reverted, so at least one column stays visible.
		/// </summary>
		private void _checkedListBoxcColumns_ItemCheck(object sender, ItemCheckEventArgs e)
		{
			if (_checkedListBoxcColumns.CheckedIndices.Count == 0) return;

			_checkedListHasChanged = true;
			// With two or more items checked, any toggle is allowed. Example: only "Name" is
			// checked. Unchecking "Name" is reverted because its index equals CheckedIndices[0],
			// while checking "Date" goes through.
			if (_checkedListBoxcColumns.CheckedItems.Count > 1) return;

			// Do not uncheck the last visible column
			if (_checkedListBoxcColumns.CheckedIndices[0] == e.Index)
				e.NewValue = e.CurrentValue;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the components container is disposed here. The base Form disposal handles the
			// child controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new ComponentResourceManager(typeof(EaiApparenceDialog));
			_labelFont = new Label();
			_groupBoxApparence = new GroupBox();
			_comboBoxGridlineStyle = new ComboBox();
			_labelBorderAppearence = new Label();
			_comboBoxGridLines = new ComboBox();
			_gridlines = new Label();
			_groupBoxOptions = new GroupBox();
			_checkBoxFilter = new CheckBox();
			_checkBoxRecordNavigator = new CheckBox();
			_checkBoxAlternatingRows = new CheckBox();
			_checkBoxGroupByBox = new CheckBox();
			_checkBoxRowHeaders = new CheckBox();
			_buttonFont = new Button();
			_textBoxFont = new TextBox();
			label3 = new Label();
			_comboBoxView = new ComboBox();
			_labelColumnHeader = new Label();
			_checkedListBoxcColumns = new CheckedListBox();
			_sortInfoSection = new Label();
			_groupBoxFourthSortKey = new GroupBox();
			_radioButtonFourthDescending = new RadioButton();
			_radioButtonFourthAscending = new RadioButton();
			_comboBoxFourthSortKey = new ComboBox();
			_groupBoxThirdSortKey = new GroupBox();
			_radioButtonThirdDescending = new RadioButton();
			_radioButtonThirdAscending = new RadioButton();
			_comboBoxThirdSortKey = new ComboBox();
			_groupBoxSecondSortKey = new GroupBox();
			_radioButtonSecondDescending = new RadioButton();
			_radioButtonSecondAscending = new RadioButton();
			_comboBoxSecondSortKey = new ComboBox();
			_groupBoxFirstSortKey = new GroupBox();
			_radioButtonFirstDescending = new RadioButton();
			_radioButtonFirstAscending = new RadioButton();
			_comboBoxFirstSortKey = new ComboBox();
			_buttonOK = new Button();
			_buttonCancel = new Button();
			_buttonDefaultConfig = new Button();
			_TabControlAdvApparence = new TabControl();
			_TabPageAdvGeneral = new TabPage();
			_TabPageAdvColumns = new TabPage();
			_TabPageAdvSortKeys = new TabPage();
			_groupBoxApparence.SuspendLayout();
			_groupBoxOptions.SuspendLayout();
			_groupBoxFourthSortKey.SuspendLayout();
			_groupBoxThirdSortKey.SuspendLayout();
			_groupBoxSecondSortKey.SuspendLayout();
			_groupBoxFirstSortKey.SuspendLayout();
			_TabControlAdvApparence.SuspendLayout();
			_TabPageAdvGeneral.SuspendLayout();
			_TabPageAdvColumns.SuspendLayout();
			_TabPageAdvSortKeys.SuspendLayout();
			SuspendLayout();
			// 
			// _labelFont
			// 
			_labelFont.Location = new Point(16, 15);
			_labelFont.Name = "_labelFont";
			_labelFont.Size = new Size(120, 16);
			_labelFont.TabIndex = 0;
			_labelFont.Text = "&Police :";
			// 
			// _groupBoxApparence
			// 
			_groupBoxApparence.Controls.Add(_comboBoxGridlineStyle);
			_groupBoxApparence.Controls.Add(_labelBorderAppearence);
			_groupBoxApparence.Controls.Add(_comboBoxGridLines);
			_groupBoxApparence.Controls.Add(_gridlines);
			_groupBoxApparence.Location = new Point(13, 205);
			_groupBoxApparence.Name = "_groupBoxApparence";
			_groupBoxApparence.Size = new Size(370, 79);
			_groupBoxApparence.TabIndex = 6;
			_groupBoxApparence.TabStop = false;
			_groupBoxApparence.Text = "Apparence";
			// 
			// _comboBoxGridlineStyle
			// 
			_comboBoxGridlineStyle.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxGridlineStyle.Location = new Point(160, 43);
			_comboBoxGridlineStyle.Name = "_comboBoxGridlineStyle";
			_comboBoxGridlineStyle.Size = new Size(192, 21);
			_comboBoxGridlineStyle.TabIndex = 3;
			_comboBoxGridlineStyle.SelectedIndexChanged += _comboBoxGridlineStyle_SelectedIndexChanged;
			// 
			// _labelBorderAppearence
			// 
			_labelBorderAppearence.Location = new Point(16, 45);
			_labelBorderAppearence.Name = "_labelBorderAppearence";
			_labelBorderAppearence.Size = new Size(136, 16);
			_labelBorderAppearence.TabIndex = 2;
			_labelBorderAppearence.Text = "Apparence des &bordures :";
			_labelBorderAppearence.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _comboBoxGridLines
			// 
			_comboBoxGridLines.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxGridLines.Location = new Point(160, 19);
			_comboBoxGridLines.Name = "_comboBoxGridLines";
			_comboBoxGridLines.Size = new Size(192, 21);
			_comboBoxGridLines.TabIndex = 1;
			_comboBoxGridLines.SelectedIndexChanged += _comboBoxGridLines_SelectedIndexChanged;
			// 
			// _gridlines
			// 
			_gridlines.Location = new Point(16, 23);
			_gridlines.Name = "_gridlines";
			_gridlines.Size = new Size(128, 16);
			_gridlines.TabIndex = 0;
			_gridlines.Text = "&Traits de séparation :";
			_gridlines.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// _groupBoxOptions
			// 
			_groupBoxOptions.Controls.Add(_checkBoxFilter);
			_groupBoxOptions.Controls.Add(_checkBoxRecordNavigator);
			_groupBoxOptions.Controls.Add(_checkBoxAlternatingRows);
			_groupBoxOptions.Controls.Add(_checkBoxGroupByBox);
			_groupBoxOptions.Controls.Add(_checkBoxRowHeaders);
			_groupBoxOptions.Location = new Point(13, 72);
			_groupBoxOptions.Name = "_groupBoxOptions";
			_groupBoxOptions.Size = new Size(370, 80);
			_groupBoxOptions.TabIndex = 3;
			_groupBoxOptions.TabStop = false;
			_groupBoxOptions.Text = "Options d'affichage des listes";
			// 
			// _checkBoxFilter
			// 
			_checkBoxFilter.Location = new Point(292, 20);
			_checkBoxFilter.Name = "_checkBoxFilter";
			_checkBoxFilter.Size = new Size(64, 24);
			_checkBoxFilter.TabIndex = 2;
			_checkBoxFilter.Text = "&Filtre";
			_checkBoxFilter.CheckedChanged += checkBoxFilter_CheckedChanged;
			// 
			// _checkBoxRecordNavigator
			// 
			_checkBoxRecordNavigator.Location = new Point(148, 48);
			_checkBoxRecordNavigator.Name = "_checkBoxRecordNavigator";
			_checkBoxRecordNavigator.Size = new Size(160, 24);
			_checkBoxRecordNavigator.TabIndex = 4;
			_checkBoxRecordNavigator.Text = "&Aide à la navigation";
			_checkBoxRecordNavigator.CheckedChanged += chkRecordNavigator_CheckedChanged;
			// 
			// _checkBoxAlternatingRows
			// 
			_checkBoxAlternatingRows.Location = new Point(12, 48);
			_checkBoxAlternatingRows.Name = "_checkBoxAlternatingRows";
			_checkBoxAlternatingRows.Size = new Size(128, 24);
			_checkBoxAlternatingRows.TabIndex = 3;
			_checkBoxAlternatingRows.Text = "&Lignes alternées";
			_checkBoxAlternatingRows.CheckedChanged += chkAlternatingRows_CheckedChanged;
			// 
			// _checkBoxGroupByBox
			// 
			_checkBoxGroupByBox.Location = new Point(12, 20);
			_checkBoxGroupByBox.Name = "_checkBoxGroupByBox";
			_checkBoxGroupByBox.Size = new Size(128, 24);
			_checkBoxGroupByBox.TabIndex = 0;
			_checkBoxGroupByBox.Text = "&Regroupement";
			_checkBoxGroupByBox.CheckedChanged += chkGroupByBox_CheckedChanged;
			// 
			// _checkBoxRowHeaders
			// 
			_checkBoxRowHeaders.Location = new Point(148, 20);
			_checkBoxRowHeaders.Name = "_checkBoxRowHeaders";
			_checkBoxRowHeaders.Size = new Size(136, 24);
			_checkBoxRowHeaders.TabIndex = 1;
			_checkBoxRowHeaders.Text = "E&n-tête de lignes";
			_checkBoxRowHeaders.CheckedChanged += chkRowHeaders_CheckedChanged;
			// 
			// _buttonFont
			// 
			_buttonFont.Image = (Image)(resources.GetObject("_buttonFont.Image"));
			_buttonFont.ImageAlign = ContentAlignment.MiddleLeft;
			_buttonFont.Location = new Point(352, 31);
			_buttonFont.Name = "_buttonFont";
			_buttonFont.Size = new Size(26, 26);
			_buttonFont.TabIndex = 2;
			_buttonFont.Click += _buttonFont_Click;
			// 
			// _textBoxFont
			// 
			_textBoxFont.Location = new Point(16, 31);
			_textBoxFont.Name = "_textBoxFont";
			_textBoxFont.ReadOnly = true;
			_textBoxFont.Size = new Size(328, 20);
			_textBoxFont.TabIndex = 1;
			// 
			// label3
			// 
			label3.Location = new Point(14, 173);
			label3.Name = "label3";
			label3.Size = new Size(136, 16);
			label3.TabIndex = 4;
			label3.Text = "Type de pré&sentation :";
			// 
			// _comboBoxView
			// 
			_comboBoxView.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxView.Location = new Point(168, 168);
			_comboBoxView.Name = "_comboBoxView";
			_comboBoxView.Size = new Size(192, 21);
			_comboBoxView.TabIndex = 5;
			_comboBoxView.SelectedIndexChanged += _comboBoxView_SelectedIndexChanged;
			// 
			// _labelColumnHeader
			// 
			_labelColumnHeader.Location = new Point(24, 16);
			_labelColumnHeader.Name = "_labelColumnHeader";
			_labelColumnHeader.Size = new Size(352, 16);
			_labelColumnHeader.TabIndex = 1;
			_labelColumnHeader.Text = "Sélection des intitulés de colonnes :";
			// 
			// _checkedListBoxcColumns
			// 
			_checkedListBoxcColumns.CheckOnClick = true;
			_checkedListBoxcColumns.Location = new Point(24, 32);
			_checkedListBoxcColumns.Name = "_checkedListBoxcColumns";
			_checkedListBoxcColumns.Size = new Size(352, 259);
			_checkedListBoxcColumns.TabIndex = 0;
			// 
			// _sortInfoSection
			// 
			_sortInfoSection.Font = new Font("Microsoft Sans Serif", 8.25F);
			_sortInfoSection.Location = new Point(16, 8);
			_sortInfoSection.Name = "_sortInfoSection";
			_sortInfoSection.Size = new Size(368, 40);
			_sortInfoSection.TabIndex = 0;
			_sortInfoSection.Text = "Sélectionnez par ordre d'importance les éléments qui serviront de critères de tri pour afficher vos données.";
			// 
			// _groupBoxFourthSortKey
			// 
			_groupBoxFourthSortKey.Controls.Add(_radioButtonFourthDescending);
			_groupBoxFourthSortKey.Controls.Add(_radioButtonFourthAscending);
			_groupBoxFourthSortKey.Controls.Add(_comboBoxFourthSortKey);
			_groupBoxFourthSortKey.Location = new Point(10, 296);
			_groupBoxFourthSortKey.Name = "_groupBoxFourthSortKey";
			_groupBoxFourthSortKey.Size = new Size(376, 72);
			_groupBoxFourthSortKey.TabIndex = 4;
			_groupBoxFourthSortKey.TabStop = false;
			_groupBoxFourthSortKey.Text = "Quatrième critère de tri des éléments";
			// 
			// _radioButtonFourthDescending
			// 
			_radioButtonFourthDescending.Location = new Point(240, 43);
			_radioButtonFourthDescending.Name = "_radioButtonFourthDescending";
			_radioButtonFourthDescending.Size = new Size(104, 16);
			_radioButtonFourthDescending.TabIndex = 2;
			_radioButtonFourthDescending.Text = "Décroiss&ant";
			// 
			// _radioButtonFourthAscending
			// 
			_radioButtonFourthAscending.Checked = true;
			_radioButtonFourthAscending.Location = new Point(240, 19);
			_radioButtonFourthAscending.Name = "_radioButtonFourthAscending";
			_radioButtonFourthAscending.Size = new Size(104, 16);
			_radioButtonFourthAscending.TabIndex = 1;
			_radioButtonFourthAscending.TabStop = true;
			_radioButtonFourthAscending.Text = "Croi&ssant";
			// 
			// _comboBoxFourthSortKey
			// 
			_comboBoxFourthSortKey.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxFourthSortKey.Location = new Point(16, 27);
			_comboBoxFourthSortKey.Name = "_comboBoxFourthSortKey";
			_comboBoxFourthSortKey.Size = new Size(184, 21);
			_comboBoxFourthSortKey.TabIndex = 0;
			// 
			// _groupBoxThirdSortKey
			// 
			_groupBoxThirdSortKey.Controls.Add(_radioButtonThirdDescending);
			_groupBoxThirdSortKey.Controls.Add(_radioButtonThirdAscending);
			_groupBoxThirdSortKey.Controls.Add(_comboBoxThirdSortKey);
			_groupBoxThirdSortKey.Location = new Point(8, 216);
			_groupBoxThirdSortKey.Name = "_groupBoxThirdSortKey";
			_groupBoxThirdSortKey.Size = new Size(376, 72);
			_groupBoxThirdSortKey.TabIndex = 3;
			_groupBoxThirdSortKey.TabStop = false;
			_groupBoxThirdSortKey.Text = "Troisième critère de tri des éléments";
			// 
			// _radioButtonThirdDescending
			// 
			_radioButtonThirdDescending.Location = new Point(240, 43);
			_radioButtonThirdDescending.Name = "_radioButtonThirdDescending";
			_radioButtonThirdDescending.Size = new Size(104, 16);
			_radioButtonThirdDescending.TabIndex = 2;
			_radioButtonThirdDescending.Text = "Décro&issant";
			// 
			// _radioButtonThirdAscending
			// 
			_radioButtonThirdAscending.Checked = true;
			_radioButtonThirdAscending.Location = new Point(240, 19);
			_radioButtonThirdAscending.Name = "_radioButtonThirdAscending";
			_radioButtonThirdAscending.Size = new Size(104, 16);
			_radioButtonThirdAscending.TabIndex = 1;
			_radioButtonThirdAscending.TabStop = true;
			_radioButtonThirdAscending.Text = "Cr&oissant";
			// 
			// _comboBoxThirdSortKey
			// 
			_comboBoxThirdSortKey.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxThirdSortKey.Location = new Point(16, 27);
			_comboBoxThirdSortKey.Name = "_comboBoxThirdSortKey";
			_comboBoxThirdSortKey.Size = new Size(184, 21);
			_comboBoxThirdSortKey.TabIndex = 0;
			_comboBoxThirdSortKey.SelectedIndexChanged += _comboBoxThirdSortKey_SelectedIndexChanged;
			// 
			// _groupBoxSecondSortKey
			// 
			_groupBoxSecondSortKey.Controls.Add(_radioButtonSecondDescending);
			_groupBoxSecondSortKey.Controls.Add(_radioButtonSecondAscending);
			_groupBoxSecondSortKey.Controls.Add(_comboBoxSecondSortKey);
			_groupBoxSecondSortKey.Location = new Point(8, 136);
			_groupBoxSecondSortKey.Name = "_groupBoxSecondSortKey";
			_groupBoxSecondSortKey.Size = new Size(376, 72);
			_groupBoxSecondSortKey.TabIndex = 2;
			_groupBoxSecondSortKey.TabStop = false;
			_groupBoxSecondSortKey.Text = "Second critère de tri des éléments";
			// 
			// _radioButtonSecondDescending
			// 
			_radioButtonSecondDescending.Location = new Point(240, 43);
			_radioButtonSecondDescending.Name = "_radioButtonSecondDescending";
			_radioButtonSecondDescending.Size = new Size(104, 16);
			_radioButtonSecondDescending.TabIndex = 2;
			_radioButtonSecondDescending.Text = "D&écroissant";
			// 
			// _radioButtonSecondAscending
			// 
			_radioButtonSecondAscending.Checked = true;
			_radioButtonSecondAscending.Location = new Point(240, 19);
			_radioButtonSecondAscending.Name = "_radioButtonSecondAscending";
			_radioButtonSecondAscending.Size = new Size(104, 16);
			_radioButtonSecondAscending.TabIndex = 1;
			_radioButtonSecondAscending.TabStop = true;
			_radioButtonSecondAscending.Text = "C&roissant";
			// 
			// _comboBoxSecondSortKey
			// 
			_comboBoxSecondSortKey.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxSecondSortKey.Location = new Point(16, 27);
			_comboBoxSecondSortKey.Name = "_comboBoxSecondSortKey";
			_comboBoxSecondSortKey.Size = new Size(184, 21);
			_comboBoxSecondSortKey.TabIndex = 0;
			_comboBoxSecondSortKey.SelectedIndexChanged += _comboBoxSecondSortKey_SelectedIndexChanged;
			// 
			// _groupBoxFirstSortKey
			// 
			_groupBoxFirstSortKey.Controls.Add(_radioButtonFirstDescending);
			_groupBoxFirstSortKey.Controls.Add(_radioButtonFirstAscending);
			_groupBoxFirstSortKey.Controls.Add(_comboBoxFirstSortKey);
			_groupBoxFirstSortKey.Location = new Point(8, 56);
			_groupBoxFirstSortKey.Name = "_groupBoxFirstSortKey";
			_groupBoxFirstSortKey.Size = new Size(376, 72);
			_groupBoxFirstSortKey.TabIndex = 1;
			_groupBoxFirstSortKey.TabStop = false;
			_groupBoxFirstSortKey.Text = "Premier critère de tri des éléments";
			// 
			// _radioButtonFirstDescending
			// 
			_radioButtonFirstDescending.Location = new Point(240, 43);
			_radioButtonFirstDescending.Name = "_radioButtonFirstDescending";
			_radioButtonFirstDescending.Size = new Size(104, 16);
			_radioButtonFirstDescending.TabIndex = 2;
			_radioButtonFirstDescending.Text = "&Décroissant";
			// 
			// _radioButtonFirstAscending
			// 
			_radioButtonFirstAscending.Checked = true;
			_radioButtonFirstAscending.Location = new Point(240, 19);
			_radioButtonFirstAscending.Name = "_radioButtonFirstAscending";
			_radioButtonFirstAscending.Size = new Size(104, 16);
			_radioButtonFirstAscending.TabIndex = 1;
			_radioButtonFirstAscending.TabStop = true;
			_radioButtonFirstAscending.Text = "&Croissant";
			// 
			// _comboBoxFirstSortKey
			// 
			_comboBoxFirstSortKey.DropDownStyle = ComboBoxStyle.DropDownList;
			_comboBoxFirstSortKey.Location = new Point(16, 27);
			_comboBoxFirstSortKey.Name = "_comboBoxFirstSortKey";
			_comboBoxFirstSortKey.Size = new Size(184, 21);
			_comboBoxFirstSortKey.TabIndex = 0;
			_comboBoxFirstSortKey.SelectedIndexChanged += _comboBoxFirstSortKey_SelectedIndexChanged;
			// 
			// _buttonOK
			// 
			_buttonOK.Location = new Point(245, 416);
			_buttonOK.Name = "_buttonOK";
			_buttonOK.Size = new Size(80, 23);
			_buttonOK.TabIndex = 0;
			_buttonOK.Text = "OK";
			_buttonOK.Click += _buttonOK_Click;
			// 
			// _buttonCancel
			// 
			_buttonCancel.Location = new Point(333, 416);
			_buttonCancel.Name = "_buttonCancel";
			_buttonCancel.Size = new Size(75, 23);
			_buttonCancel.TabIndex = 1;
			_buttonCancel.Text = "Annuler";
			_buttonCancel.Click += _buttonCancel_Click;
			// 
			// _buttonDefaultConfig
			// 
			_buttonDefaultConfig.Location = new Point(8, 416);
			_buttonDefaultConfig.Name = "_buttonDefaultConfig";
			_buttonDefaultConfig.Size = new Size(128, 23);
			_buttonDefaultConfig.TabIndex = 2;
			_buttonDefaultConfig.Text = "Présentation par défaut";
			_buttonDefaultConfig.Click += _buttonDefaultConfig_Click;
			// 
			// _TabControlAdvApparence
			// 
			_TabControlAdvApparence.Controls.Add(_TabPageAdvGeneral);
			_TabControlAdvApparence.Controls.Add(_TabPageAdvColumns);
			_TabControlAdvApparence.Controls.Add(_TabPageAdvSortKeys);
			_TabControlAdvApparence.Location = new Point(8, 12);
			_TabControlAdvApparence.Name = "_TabControlAdvApparence";
			_TabControlAdvApparence.SelectedIndex = 0;
			_TabControlAdvApparence.Size = new Size(400, 400);
			_TabControlAdvApparence.TabIndex = 7;
			// 
			// _TabPageAdvGeneral
			// 
			_TabPageAdvGeneral.Controls.Add(_labelFont);
			_TabPageAdvGeneral.Controls.Add(_groupBoxApparence);
			_TabPageAdvGeneral.Controls.Add(_comboBoxView);
			_TabPageAdvGeneral.Controls.Add(_groupBoxOptions);
			_TabPageAdvGeneral.Controls.Add(label3);
			_TabPageAdvGeneral.Controls.Add(_buttonFont);
			_TabPageAdvGeneral.Controls.Add(_textBoxFont);
			_TabPageAdvGeneral.Location = new Point(4, 22);
			_TabPageAdvGeneral.Name = "_TabPageAdvGeneral";
			_TabPageAdvGeneral.Size = new Size(392, 374);
			_TabPageAdvGeneral.TabIndex = 0;
			_TabPageAdvGeneral.Text = "Format général";
			_TabPageAdvGeneral.UseVisualStyleBackColor = true;
			// 
			// _TabPageAdvColumns
			// 
			_TabPageAdvColumns.Controls.Add(_labelColumnHeader);
			_TabPageAdvColumns.Controls.Add(_checkedListBoxcColumns);
			_TabPageAdvColumns.Location = new Point(4, 22);
			_TabPageAdvColumns.Name = "_TabPageAdvColumns";
			_TabPageAdvColumns.Size = new Size(392, 374);
			_TabPageAdvColumns.TabIndex = 1;
			_TabPageAdvColumns.Text = "Colonnes";
			_TabPageAdvColumns.UseVisualStyleBackColor = true;
			// 
			// _TabPageAdvSortKeys
			// 
			_TabPageAdvSortKeys.Controls.Add(_sortInfoSection);
			_TabPageAdvSortKeys.Controls.Add(_groupBoxFourthSortKey);
			_TabPageAdvSortKeys.Controls.Add(_groupBoxFirstSortKey);
			_TabPageAdvSortKeys.Controls.Add(_groupBoxThirdSortKey);
			_TabPageAdvSortKeys.Controls.Add(_groupBoxSecondSortKey);
			_TabPageAdvSortKeys.Location = new Point(4, 22);
			_TabPageAdvSortKeys.Name = "_TabPageAdvSortKeys";
			_TabPageAdvSortKeys.Size = new Size(392, 374);
			_TabPageAdvSortKeys.TabIndex = 2;
			_TabPageAdvSortKeys.Text = "Tris";
			_TabPageAdvSortKeys.UseVisualStyleBackColor = true;
			// 
			// EaiApparenceDialog
			// 
			AutoScaleBaseSize = new Size(5, 13);
			ClientSize = new Size(418, 448);
			Controls.Add(_TabControlAdvApparence);
			Controls.Add(_buttonDefaultConfig);
			Controls.Add(_buttonOK);
			Controls.Add(_buttonCancel);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "EaiApparenceDialog";
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Préférences";
			_groupBoxApparence.ResumeLayout(false);
			_groupBoxOptions.ResumeLayout(false);
			_groupBoxFourthSortKey.ResumeLayout(false);
			_groupBoxThirdSortKey.ResumeLayout(false);
			_groupBoxSecondSortKey.ResumeLayout(false);
			_groupBoxFirstSortKey.ResumeLayout(false);
			_TabControlAdvApparence.ResumeLayout(false);
			_TabPageAdvGeneral.ResumeLayout(false);
			_TabPageAdvGeneral.PerformLayout();
			_TabPageAdvColumns.ResumeLayout(false);
			_TabPageAdvSortKeys.ResumeLayout(false);
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Maps each listed caption to its column Key. It is filled by _fillCheckedListBoxColumns
		/// and read by _saveCheckedListBoxColumns.
		/// </summary>
		private readonly UbiHashtable _columnsDataMember;

		private string _serializationName;
		/// <summary>
		/// False until the current grid values are loaded. The combo handlers return early while
		/// the flag is false.
		/// </summary>
		private bool _viewInitialized;
		/// <summary>
		/// Same guard as _viewInitialized, for the gridlines combo.
		/// </summary>
		private bool _gridLinesInitialized;
		/// <summary>
		/// Same guard, for the gridline style combo.
		/// </summary>
		private bool _gridLineStyleInitialized;
		/// <summary>
		/// Set by the ItemCheck handler. It is only ever set to true here, and while it is false,
		/// saving leaves column visibility untouched.
		/// </summary>
		private bool _checkedListHasChanged;

		#region Windows Form Designer generated variables
		private IContainer components;
		private CheckBox _checkBoxFilter;
		private CheckBox _checkBoxRecordNavigator;
		private CheckBox _checkBoxAlternatingRows;
		private CheckBox _checkBoxGroupByBox;
		private CheckBox _checkBoxRowHeaders;
		private Label label3;
		private GroupBox _groupBoxOptions;
		private GroupBox _groupBoxApparence;
		/// <summary>
		/// The caller's grid. Most handlers write to it directly.
		/// </summary>
		private GridEX _grid;
		private Button _buttonOK;
		private Button _buttonCancel;
		private CheckedListBox _checkedListBoxcColumns;
		/// <summary>
		/// Never shown. It holds the properties copied in _readGridProperties and is read only by
		/// Cancel.
		/// </summary>
		private GridEX _oldGrid;
		private GridEXLayout _defaultGrid;
		private Button _buttonDefaultConfig;
		private ComboBox _comboBoxView;
		private ComboBox _comboBoxGridLines;
		private ComboBox _comboBoxGridlineStyle;
		private ComboBox _comboBoxFirstSortKey;
		private RadioButton _radioButtonFirstAscending;
		private RadioButton _radioButtonFirstDescending;
		private GroupBox _groupBoxFirstSortKey;
		private GroupBox _groupBoxSecondSortKey;
		private RadioButton _radioButtonSecondDescending;
		private RadioButton _radioButtonSecondAscending;
		private ComboBox _comboBoxSecondSortKey;
		private GroupBox _groupBoxThirdSortKey;
		private RadioButton _radioButtonThirdDescending;
		private RadioButton _radioButtonThirdAscending;
		private ComboBox _comboBoxThirdSortKey;
		private GroupBox _groupBoxFourthSortKey;
		private RadioButton _radioButtonFourthDescending;
		private RadioButton _radioButtonFourthAscending;
		private ComboBox _comboBoxFourthSortKey;
		private TextBox _textBoxFont;
		private Button _buttonFont;
		private Label _labelColumnHeader;
		private Label _sortInfoSection;
		private Label _labelFont;
		private Label _labelBorderAppearence;
		private Label _gridlines;
		/// <summary>
		/// Receives the view choice through TypeView. It is null with the parameterless
		/// constructor.
		/// </summary>
		private EaiGridPage _page;
		private TabControl _TabControlAdvApparence;
		private TabPage _TabPageAdvGeneral;
		private TabPage _TabPageAdvColumns;
		private TabPage _TabPageAdvSortKeys;
		#endregion
	}
}
