/*
 * Edits the unkeyed format conditions of a Janus grid table on copies, so the table changes only
 * when OK is pressed. Init(table) fills the column combo with eligible columns and fills the list
 * box with clones of the table's conditions. Selecting a list entry makes it _currentItem and
 * loads its column, operator, value, colors and font flags into the editors. Each editor's change
 * handler then writes straight back into the clone held in _currentItem.Tag. OK replaces every
 * unkeyed condition of the table with the list's clones in list order, so Init(table) must run
 * before the dialog is shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Eai.Shell.Desktop.Main;
using Janus.Windows.CalendarCombo;
using Janus.Windows.EditControls;
using Janus.Windows.GridEX;
using Ubiquis.Kernel.DateTime;

namespace Eai.Shell.Desktop
{
#pragma warning disable 108

	public partial class EaiFormGridConditions : Form
	{
		/// <summary>
		/// Set by Init(GridEXTable) and dereferenced by _btnOk_Click, which fails if it is still
		/// null.
		/// </summary>
		private	Janus.Windows.GridEX.GridEXTable _table = null;
        /// <summary>
        /// Static, so one value is shared by every instance of the dialog; set by the static Init.
        /// </summary>
        private static Eai.Shell.Desktop.Main.EaiMainForm _form = null;

		public EaiFormGridConditions()
		{
			InitializeComponent();

            // Making the automatic color Color.Empty lets the "Automatique" choice mean "no
            // color", which _lv_DrawItem shows as an unfilled square.
            _btnColor.ColorPicker.AutomaticButtonText = "Automatique";
            _btnBackColor.ColorPicker.AutomaticButtonText = "Automatique";
            _btnColor.ColorPicker.AutomaticColor = Color.Empty;
            _btnBackColor.ColorPicker.AutomaticColor = Color.Empty;
            _initColors(_btnColor.ColorPicker);
            _initColors(_btnBackColor.ColorPicker);
        }

		public static void Init(EaiMainForm form)
		{
			_form = form;
		}

		public void Init (GridEXTable table)
		{
			_table = table;
			// Combo indices follow the combo's own order rather than the table's column order, and
			// _selectColumn and _lv_SelectedIndexChanged work only with combo indices.
			_comboColumn.Sorted = true;

			_comboColumn.Items.Clear ();

			for (int i = 0; i < _table.Columns.Count; i++)
			{
                GridEXColumn col = _table.Columns[i];
                // Only columns that are visible, offered in the field chooser and filterable can
                // be chosen as a condition column.
                if (col.Visible && col.ShowInFieldChooser && col.FilterEditType != FilterEditType.NoEdit)
					_comboColumn.Items.Add (col.Caption,col);
			}

			_lv.Items.Clear ();
			for (int i=0;i<_table.FormatConditions.Count;i++)
			{
				GridEXFormatCondition cond = _table.FormatConditions[i];
				// Keyed conditions are neither listed nor removed by OK, so they pass through this
				// dialog untouched.
				if (String.IsNullOrEmpty(cond.Key))
				{
					ListBoxItem lvi = new ListBoxItem ("["+cond.Column.Caption+"]");
					// A clone is edited so that Cancel leaves the table's own condition objects
					// unchanged.
					lvi.Tag = cond.Clone ();
					_lv.Items.Add (lvi);
				}
			}

			// Selecting the first entry raises _lv_SelectedIndexChanged, which loads that
			// condition into the editors.
			if (_lv.Items.Count > 0)
				_lv.SelectedIndex = 0;
		}

		/// <summary>
		/// Shows exactly one value editor for the column type and offers three operators for it.
		/// Int32 gets the numeric box, UbiTime gets a time-only calendar without a drop-down,
		/// UbiTimestamp gets a long-date calendar with a drop-down, and any other type gets the
		/// text box. Only text columns get BeginsWith and Contains in place of LessThan and
		/// GreaterThan.
		/// </summary>
		private void _fillComparateur(GridEXColumn col)
		{
			_comboComparateur.Items.Clear ();
			Type colType = col.Type;
			
			if (colType == typeof(Int32))
			{
				_txtValeur.Visible = false;
				_calendar.Visible = false;
				_numValue.Visible =true;
				_editCtrl = _numValue;
				_comboComparateur.Items.Add (new UIComboBoxItem ("Inférieur à", ConditionOperator.LessThan));
				_comboComparateur.Items.Add (new UIComboBoxItem ("Supérieur à", ConditionOperator.GreaterThan));
				_comboComparateur.Items.Add (new UIComboBoxItem ("Egal à", ConditionOperator.Equal));
			}
			else if (colType == typeof (UbiTime))
			{
				_txtValeur.Visible = false;
				_calendar.Visible = true;
				_numValue.Visible =false;
				_editCtrl = _calendar;
				_calendar.DateFormat = DateFormat.Time;
				_calendar.ShowDropDown = false;
				_comboComparateur.Items.Add (new UIComboBoxItem ("Inférieur à", ConditionOperator.LessThan));
				_comboComparateur.Items.Add (new UIComboBoxItem ("Supérieur à", ConditionOperator.GreaterThan));
				_comboComparateur.Items.Add (new UIComboBoxItem ("Egal à", ConditionOperator.Equal));
			}
			else if (colType == typeof (UbiTimestamp))
			{
				_txtValeur.Visible = false;
				_calendar.Visible = true;
				_numValue.Visible =false;
				_editCtrl = _calendar;
				_calendar.DateFormat = DateFormat.Long;
				_calendar.ShowDropDown = true;
				_comboComparateur.Items.Add (new UIComboBoxItem ("Inférieur à", ConditionOperator.LessThan));
				_comboComparateur.Items.Add (new UIComboBoxItem ("Supérieur à", ConditionOperator.GreaterThan));
				_comboComparateur.Items.Add (new UIComboBoxItem ("Egal à", ConditionOperator.Equal));
			}
			else
			{
				_txtValeur.Visible = true;
				_calendar.Visible = false;
				_numValue.Visible =false;
				_editCtrl = _txtValeur;
				_comboComparateur.Items.Add (new UIComboBoxItem ("Commence par", ConditionOperator.BeginsWith));
				_comboComparateur.Items.Add (new UIComboBoxItem ("Contient", ConditionOperator.Contains));
				_comboComparateur.Items.Add (new UIComboBoxItem ("Egal à", ConditionOperator.Equal));
			}

			// Reselects the current condition's operator when the new list offers it. If it does
			// not, for example Contains after switching to an Int32 column, the loop ends without
			// setting a selection.
			if (_currentItem != null)
			{
				GridEXFormatCondition fc = (GridEXFormatCondition)_currentItem.Tag;

				for (int i=0;i<_comboComparateur.Items.Count;i++)
				{
					if ((ConditionOperator)_comboComparateur.Items[i].Value == fc.ConditionOperator)
					{
						_comboComparateur.SelectedIndex = i;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Assigned by _fillComparateur to whichever value editor is currently visible.
		/// </summary>
		Control _editCtrl;
		/// <summary>
		/// The selected list entry; its Tag is the GridEXFormatCondition every editor handler
		/// writes to, and null means nothing has been selected yet.
		/// </summary>
		ListBoxItem _currentItem = null;
		/// <summary>
		/// True only while _lv_SelectedIndexChanged loads editors, so that the column handler can
		/// tell loading apart from a user edit.
		/// </summary>
		private bool _changeFromLixtBox = false;


		private void _comboColumn_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (_comboColumn.SelectedIndex == -1)
				return;

			// A user picking another column clears Value1, because the old value may not fit the
			// new column's type. This is skipped while loading a list entry so its stored value is
			// kept.
			if (!_changeFromLixtBox && _currentItem != null)
			{
				GridEXFormatCondition cond = _currentItem.Tag as GridEXFormatCondition;
				cond.Value1 = null;
			}

			_selectColumn(_comboColumn.SelectedIndex);
		}

		private void _selectColumn(int index)
		{
			// Owner drawing routes painting through _lv_DrawItem, which adds the color swatches.
			_lv.DrawMode = DrawMode.OwnerDrawFixed;
			GridEXColumn col = (GridEXColumn)_comboColumn.Items[index].Value;

			// When the index differs, this raises _comboColumn_SelectedIndexChanged, which calls
			// back into this method with the same index.
			_comboColumn.SelectedIndex = index;

			if (_currentItem != null)
			{
				GridEXFormatCondition cond = _currentItem.Tag as GridEXFormatCondition;

				// The list caption is rebuilt only when the column really changes.
				if (cond.Column != col)
				{
					cond.Column = col;
					_refreshCurrentItem ();
				}
			}
			_fillComparateur (col);
		}

		/// <summary>
		/// ListBoxItem.Text is readonly, so a new caption needs a replacement item that shares the
		/// same condition Tag. Inserting before removing keeps the entry at the same index.
		/// _currentItem is reassigned before SelectedItem because selecting raises
		/// _lv_SelectedIndexChanged, which reads it.
		/// </summary>
		private void _refreshCurrentItem ()
		{
			if (_currentItem != null)
			{
				GridEXFormatCondition cond = _currentItem.Tag as GridEXFormatCondition;
				ListBoxItem lvi = new ListBoxItem ("["+cond.Column.Caption+"]");
				lvi.Tag = _currentItem.Tag;
				int index = _lv.Items.IndexOf (_currentItem);
				_lv.Items.Insert (index, lvi);
				_lv.Items.Remove (_currentItem);
				_currentItem = lvi;
				_lv.SelectedItem = lvi;
			}
		}

		/// <summary>
		/// Replaces the picker's default colors with this fixed palette; the constructor applies it
		/// to both the text and background pickers.
		/// </summary>
		private void _initColors (Janus.Windows.EditControls.UIColorPicker cp)
		{
			cp.ColorEntries.Clear ();
			cp.ColorEntries.Add (Color.Black);
			cp.ColorEntries.Add (Color.DarkCyan);
			cp.ColorEntries.Add (Color.DarkViolet);
			cp.ColorEntries.Add (Color.DarkBlue);
			cp.ColorEntries.Add (Color.DarkGreen);
			cp.ColorEntries.Add (Color.DarkMagenta);
			cp.ColorEntries.Add (Color.DarkOrange);
			cp.ColorEntries.Add (Color.DarkViolet);
			cp.ColorEntries.Add (Color.Blue);
			cp.ColorEntries.Add (Color.SkyBlue);
			cp.ColorEntries.Add (Color.LightSkyBlue);
			cp.ColorEntries.Add (Color.BlueViolet);
			cp.ColorEntries.Add (Color.CadetBlue);
			cp.ColorEntries.Add (Color.MediumBlue);
			cp.ColorEntries.Add (Color.MidnightBlue);
			cp.ColorEntries.Add (Color.Red);
			cp.ColorEntries.Add (Color.OrangeRed);
			cp.ColorEntries.Add (Color.MediumVioletRed);
			cp.ColorEntries.Add (Color.MediumPurple);
			cp.ColorEntries.Add (Color.MediumOrchid);
			cp.ColorEntries.Add (Color.PaleVioletRed);
			cp.ColorEntries.Add (Color.LightPink);
			cp.ColorEntries.Add (Color.MediumTurquoise);
			cp.ColorEntries.Add (Color.Yellow);
			cp.ColorEntries.Add (Color.Green);
			cp.ColorEntries.Add (Color.Pink);
			cp.ColorEntries.Add (Color.Gray);
			cp.ColorEntries.Add (Color.Violet);
			cp.ColorEntries.Add (Color.Purple);
			cp.ColorEntries.Add (Color.Orange);
			cp.ColorEntries.Add (Color.Magenta);
			cp.ColorEntries.Add (Color.Maroon);
			cp.ColorEntries.Add (Color.LightGray);
			cp.ColorEntries.Add (Color.Chocolate);
			cp.ColorEntries.Add (Color.White);
		}

		private void _lv_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The flag stays set for the whole load, including the nested _selectColumn calls that
			// change the column combo.
			_changeFromLixtBox = true;

			if (_lv.SelectedItems.Count == 1)
			{
				ListBoxItem lvi = (ListBoxItem)_lv.SelectedItems[0];
				_currentItem = lvi;
				GridEXFormatCondition cond = lvi.Tag as GridEXFormatCondition;

				// A condition without a column, such as one made by Ajouter, is given the first
				// entry of the column combo.
				if (cond.Column == null)
					_selectColumn (0);
				else
				{
					for (int i=0;i<_comboColumn.Items.Count;i++)
					{
						if (_comboColumn.Items[i].Value == cond.Column)
						{
							_selectColumn (i);
							break;
						}
					}
				}
				_btnColor.ColorPicker.SelectedColor = cond.FormatStyle.ForeColor;
				_btnBackColor.ColorPicker.SelectedColor = cond.FormatStyle.BackColor;

				// Loads Value1 according to the column type. An int column without an int value
				// shows 0, and a timestamp column without a UbiTimestamp shows the current time. A
				// UbiTime of 14:30:05 is shown as today's date at 14:30:05, because the calendar
				// needs a full DateTime. Any other type shows the value's text, or an empty string
				// for null.
				if (cond.Column.Type == typeof(int))
					_numValue.Value = cond.Value1 != null && cond.Value1.GetType() == typeof(int) ? (int)cond.Value1 : 0;
				else if (cond.Column.Type == typeof(UbiTimestamp))
					_calendar.Value = cond.Value1 is UbiTimestamp ? ((UbiTimestamp) cond.Value1).ToDateTime() : DateTime.Now;
				else if (cond.Column.Type == typeof(UbiTime))
				{
					DateTime now = DateTime.Now;
					if (cond.Value1 is UbiTime)
					{
						UbiTime time = (UbiTime) cond.Value1;
						now = new DateTime(now.Year, now.Month, now.Day, time.Hour, time.Minute, time.Second);
					}
					_calendar.Value = now;
				}
				else
					_txtValeur.Text = cond.Value1 == null ? "" : cond.Value1.ToString ();
				// Only TriState.True checks a box; False and Empty both leave it unchecked.
				_ckBold.Checked = cond.FormatStyle.FontBold == TriState.True;
				_ckItalic.Checked = cond.FormatStyle.FontItalic == TriState.True;
			}

			_changeFromLixtBox = false;
		}

		/// <summary>
		/// Starts a condition with no column, captioned "[Nouveau]", and re-enables the editors
		/// that _btnDelete_Click disables when the list becomes empty.
		/// </summary>
		private void _btnAdd_Click(object sender, EventArgs e)
		{
			ListBoxItem lvi = new ListBoxItem ("[Nouveau]");
			lvi.Tag = new GridEXFormatCondition ();
			_comboColumn.Enabled = true;
			_comboComparateur.Enabled = true;
			_txtValeur.Enabled = true;
			_ckBold.Enabled = true;
			_ckItalic.Enabled = true;
			_btnColor.Enabled = true;
			// Selecting the new entry loads it, which assigns it the first column.
			int idx = _lv.Items.Add (lvi);
			_lv.SelectedIndex = idx;
		}

		private void _btnDelete_Click(object sender, EventArgs e)
		{
			if (_currentItem != null)
			{
				int index = _lv.Items.IndexOf (_currentItem);
				_lv.Items.Remove (_currentItem);
				if (_lv.Items.Count == 0)
				{
					_comboColumn.Enabled = false;
					_comboComparateur.Enabled = false;
					_txtValeur.Enabled = false;
					_ckBold.Enabled = false;
					_ckItalic.Enabled = false;
					_btnColor.Enabled = false;
				}
				else
				{
					// Keeps the selection at the same position, or moves it to the new last entry.
					// For example, deleting index 2 of three entries leaves two, so index 1 is
					// selected.
					if (index < _lv.Items.Count)
						_lv.SelectedIndex = index;
					else
						_lv.SelectedIndex = _lv.Items.Count-1;
				}
			}
		}

		private void _btnOk_Click(object sender, EventArgs e)
		{
			// Walks backward so RemoveAt does not shift indices still to be visited; only unkeyed
			// conditions are removed.
			for (int i=_table.FormatConditions.Count;i>0;i--)
			{
				GridEXFormatCondition cond = _table.FormatConditions[i-1];
				if (String.IsNullOrEmpty(cond.Key))
					_table.FormatConditions.RemoveAt (i-1);
			}

			// The edited clones are added themselves, after any surviving keyed conditions, in the
			// order shown in the list.
			for (int  i=0;i<_lv.Items.Count;i++)
			{
				ListBoxItem lvi = (ListBoxItem)_lv.Items[i];
				GridEXFormatCondition cond = (GridEXFormatCondition)lvi.Tag;
				_table.FormatConditions.Add (cond);
			}

			DialogResult = DialogResult.OK;
			Close ();
		}

		private void _btnCancel_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close ();
		}

		private void _comboComparateur_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (_currentItem != null)
            {
                GridEXFormatCondition cond = _currentItem.Tag as GridEXFormatCondition;
                // Stores the operator held as the Value of the selected combo item.
                cond.ConditionOperator = (ConditionOperator) _comboComparateur.Items[_comboComparateur.SelectedIndex].Value;
			}
		}

		private void _txtValeur_TextChanged(object sender, EventArgs e)
		{
            if (_currentItem != null)
            {
                GridEXFormatCondition cond = _currentItem.Tag as GridEXFormatCondition;
                // A text column's value is stored as the raw string.
                cond.Value1 = _txtValeur.Text;
			}
		}

		private void _calendar_ValueChanged(object sender, EventArgs e)
		{
            if (_currentItem != null)
            {
                GridEXFormatCondition cond = (GridEXFormatCondition) _currentItem.Tag;
                // UbiTime columns store only the time part; every other column type reaching here
                // is stored as a UbiTimestamp.
                if (cond.Column.Type == typeof (UbiTime))
                    cond.Value1 = new UbiTime(_calendar.Value);
                else
                    cond.Value1 = new UbiTimestamp(_calendar.Value);
			}
		}

		private void _numValue_ValueChanged(object sender, EventArgs e)
		{
            if (_currentItem != null)
            {
				GridEXFormatCondition cond = _currentItem.Tag as GridEXFormatCondition;
				// The numeric box holds a decimal, which is stored as an Int32 to match the int
				// columns it serves.
				cond.Value1 = Convert.ToInt32(_numValue.Value);
			}
		}

		private void uiColorButton1_ColorPicker_SelectedColorChanged(object sender, EventArgs e)
		{
            if (_currentItem != null)
            {
				GridEXFormatCondition cond = (GridEXFormatCondition)_currentItem.Tag;
				Color cl = _btnColor.ColorPicker.SelectedColor;
				// After storing the text color, the list entry is rebuilt so that its swatch is
				// repainted.
				cond.FormatStyle.ForeColor = cl;
				_refreshCurrentItem ();
			}
		}

		private void uiColorButton1_ColorPicker_SelectedColorChanged_1(object sender, EventArgs e)
		{
            if (_currentItem != null)
            {
				GridEXFormatCondition cond = (GridEXFormatCondition)_currentItem.Tag;
				Color cl = _btnBackColor.ColorPicker.SelectedColor;
				// The background color is handled the same way as the text color, with its own
				// picker and swatch.
				cond.FormatStyle.BackColor = cl;
				_refreshCurrentItem ();
			}
		}

		private void _ckBold_CheckedChanged(object sender, EventArgs e)
		{
            if (_currentItem != null)
            {
			((GridEXFormatCondition)_currentItem.Tag).FormatStyle.FontBold = _ckBold.Checked ? TriState.True : TriState.False;
			}
		}

		private void _ckItalic_CheckedChanged(object sender, EventArgs e)
		{
            if (_currentItem != null)
            {
			((GridEXFormatCondition)_currentItem.Tag).FormatStyle.FontItalic = _ckItalic.Checked ? TriState.True : TriState.False;
			}
		}

		private void _btnUp_Click(object sender, EventArgs e)
		{
			// Moves the selected entry one place earlier and relies on _currentItem being that
			// entry. For example, index 2 is removed, reinserted at 1 and reselected. BeginUpdate
			// keeps the list from repainting between removal and insertion.
			if (_lv.SelectedIndex > 0 )
			{
				_lv.BeginUpdate();
				int t = _lv.SelectedIndex -1;
				_lv.Items.RemoveAt(_lv.SelectedIndex);
				_lv.Items.Insert (t,_currentItem);
				_lv.SelectedIndex = t;
				_lv.EndUpdate();
			}
		}

		private void _btnDown_Click(object sender, EventArgs e)
		{
			// The guard excludes the last entry. For example, index 0 of three is removed,
			// reinserted at 1 among the remaining two, and reselected.
			if (_lv.SelectedIndex < _lv.Items.Count -1 )
			{
				_lv.BeginUpdate();
				int t = _lv.SelectedIndex+1;
                if (t == _lv.Items.Count)
                {
                    _lv.Items.RemoveAt(_lv.SelectedIndex);
					_lv.Items.Add(_currentItem);
                }
                else
                {
                    _lv.Items.RemoveAt(_lv.SelectedIndex);
                    _lv.Items.Insert(t, _currentItem);
                }
                _lv.SelectedIndex = t;

				_lv.EndUpdate();
			}
		}

		/// <summary>
		/// Draws two square swatches, text color then background color, followed by the caption. A
		/// square is the item height minus 4 pixels, and an Empty color gives an outlined square
		/// with no fill. With bounds at x=0 and height 13, the squares are 9x9 at x=2 and x=13, and
		/// the text starts at x=24.
		/// </summary>
		private void _lv_DrawItem(object sender, DrawItemEventArgs e)
		{
			e.DrawBackground();

			// The range check runs after DrawBackground, so an index of -1 still gets a cleared
			// background.
			if (e.Index < 0 || e.Index >= _lv.Items.Count)
				return;
			
			Pen pen = new Pen (Color.Black);
			Rectangle bounds = e.Bounds;
			Rectangle rect = bounds;
			rect.Inflate (-2,-2);
			rect.Width = rect.Height;
			ListBoxItem item = (ListBoxItem)_lv.Items[e.Index];
			GridEXFormatCondition cond = (GridEXFormatCondition)item.Tag;
			if (Color.Empty != cond.FormatStyle.ForeColor)
			{
			SolidBrush brush = new SolidBrush (cond.FormatStyle.ForeColor);
			e.Graphics.FillRectangle (brush, rect);
			brush.Dispose ();
			}
			e.Graphics.DrawRectangle (pen, rect);

			rect.X = rect.Right+2;
			if (Color.Empty != cond.FormatStyle.BackColor)
			{
				SolidBrush brush2 = new SolidBrush (cond.FormatStyle.BackColor);
				e.Graphics.FillRectangle (brush2, rect);
				brush2.Dispose ();
			}
			e.Graphics.DrawRectangle (pen, rect);

			bounds.X = rect.Right+2;
			e.Graphics.DrawString (item.Text,_lv.Font,Brushes.Black,bounds);
			
			pen.Dispose ();
		}

		/// <summary>
		/// A list entry whose ToString returns Text, which is the caption the ListBox displays; Tag
		/// holds the GridEXFormatCondition.
		/// </summary>
		private class ListBoxItem
		{
			public object Tag;
			public readonly string Text;
			
			public ListBoxItem (string txt)
			{
				Text = txt;
			}

			public override string ToString()
			{
				return Text;
			}
		}
	}
#pragma warning restore 108
}
