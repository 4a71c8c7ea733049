/*
 * Stores one table's view state: key, filter, frozen columns, current row, grouping, sorting,
 * visible columns, column widths and conditional formats. The constructor fills every collection,
 * so a new instance exposes empty lists rather than nulls. The setters accept any replacement,
 * including null.
 */
using System;
using System.Collections;

namespace Eai.Shell.Desktop.Main.Serialization
{
	[Serializable]
	public class EaiTableConfig
	{
		/// <summary>
		/// Creates empty collections so callers can add items to a new instance without checking
		/// for null.
		/// </summary>
		public EaiTableConfig()
		{
			_groups = new KeyValuesCollection();
			_sortKeys = new KeyValuesCollection();
			_visibleColumns = new ArrayList();
			_columnsWidth = new ArrayList();
			_conditions = new EaiConditionCollection();
		}
		public int FrozenColumns
		{
			get { return _frozenColumns; }
			set { _frozenColumns = value; }
		}
		public string Key
		{
			get { return _key;}
			set { _key = value;}
		}
		public int CurrentRow
		{
			get { return _currentRow; }
			set { _currentRow = value; }
		}
		public string Filter
		{
			get { return _filter; }
			set { _filter = value; }
		}
		public KeyValuesCollection Groups
		{
			get { return _groups; }
			set { _groups = value; }
		}
		public ArrayList VisibleColumns
		{
			get { return _visibleColumns; }
			set { _visibleColumns = value; }
		}
		public ArrayList ColumnsWidth
		{
			get { return _columnsWidth; }
			set { _columnsWidth = value; }
		}
		public KeyValuesCollection SortKeys
		{
			get { return _sortKeys; }
			set { _sortKeys = value; }
		}
		public EaiConditionCollection Conditions
		{
			get { return _conditions; }
			set { _conditions = value; }
		}

		#region Attributes
		/// <summary>
		/// EaiTableCollection looks entries up by this key, ignoring case.
		/// </summary>
		private string _key;
		private KeyValuesCollection _groups;
		private ArrayList _visibleColumns;
		private ArrayList _columnsWidth;
		private string _filter;
		private KeyValuesCollection _sortKeys;
	    private int _frozenColumns;
		/// <summary>
		/// Starts at -1, while the other integer field, the frozen column count, starts at 0.
		/// </summary>
		private int _currentRow = -1;
		private EaiConditionCollection _conditions;
		#endregion
	}
}
