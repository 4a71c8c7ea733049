// Stand-in for the Janus grid control over DataGridView in virtual mode: binds to lists (typed lists, lists of objects
// or interfaces) and data tables, builds the root table's columns from the bound properties when no layout names them,
// shows value-list texts, filters in memory by the applied filter condition and the filter row, sorts by groups then
// sort keys, applies format conditions, raises the row, cell, column and owner-draw events. Card views show as the table.
// A hierarchical grid lists an expanded record's child rows under it, their child table's columns in the root's visible
// places; the row header shows the expand sign.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JSortOrder = Janus.Windows.GridEX.SortOrder;

namespace Janus.Windows.GridEX
{
    public class GridEX : DataGridView
    {
        private object dataSource;
        private string dataMember;
        private IList list;
        private PropertyDescriptorCollection properties;
        private List<object> view = new List<object>();
        private List<GridEXRow> shown = new List<GridEXRow>();
        private readonly HashSet<object> expandedItems = new HashSet<object>();
        private readonly Dictionary<GridEXColumn, object> filterValues = new Dictionary<GridEXColumn, object>();
        private readonly Dictionary<Tuple<object, GridEXColumn>, int> images = new Dictionary<Tuple<object, GridEXColumn>, int>();
        private GridEXTable rootTable;
        private GridEXLayout layout;
        private FilterMode filterMode;
        private GridEXRow formatRow;
        private Font boldFont;
        private Form fieldChooser;
        private bool syncing;

        public GridEX()
        {
            VirtualMode = true;
            AutoGenerateColumns = false;
            AllowUserToAddRows = false;
            AllowUserToDeleteRows = false;
            AllowUserToOrderColumns = true;
            AllowUserToResizeRows = false;
            RowHeadersVisible = false;
            MultiSelect = false;
            base.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            BackgroundColor = SystemColors.Window;
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
            RootTable = new GridEXTable();
        }

        public event RowLoadEventHandler LoadingRow;
        public event RowLoadEventHandler FormattingRow;
        public event RowActionEventHandler RowExpanded;
        public event RowActionEventHandler RowCollapsed;
        public event RowActionCancelEventHandler ExpandingRow;
        public event RowActionCancelEventHandler CollapsingRow;
        public event RowDragEventHandler RowDrag;
        public event DrawGridAreaEventHandler DrawGridArea;
        public event CancelEventHandler ApplyingFilter;
        public event EventHandler FilterApplied;
        public event ColumnActionEventHandler ClearFilterButtonClick;
        public event ColumnActionEventHandler ColumnMoved;
        public event ColumnActionEventHandler ColumnButtonClick;
        public event ColumnActionEventHandler CellUpdated;
        public event UpdatingCellEventHandler UpdatingCell;
        public event EditingCellEventHandler EditingCell;
        public event ColumnActionCancelEventHandler CancelingCellEdit;
        public event GroupsChangedEventHandler GroupsChanged;

        public View View { get; set; }
        public GridLineStyle GridLineStyle { get; set; }
        public GridEXFormatStyle HeaderFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle RowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXFormatStyle FilterRowFormatStyle { get; } = new GridEXFormatStyle();
        public GridEXControlStyle ControlStyle { get; } = new GridEXControlStyle();
        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }
        public FilterRowUpdateMode FilterRowUpdateMode { get; set; }
        public GridEXOwnerDrawnArea OwnerDrawnAreas { get; set; }
        public ImageList ImageList { get; set; }
        public InheritableBoolean AllowEdit { get; set; }
        public InheritableBoolean AllowDelete { get; set; }
        public InheritableBoolean AllowAddNew { get; set; }
        public InheritableBoolean AllowRemoveColumns { get; set; }
        public bool AllowCardSizing { get; set; }
        public bool AllowChildTableGroups { get; set; }
        public bool TreeLines { get; set; }
        public InheritableBoolean RepeatHeaders { get; set; }
        public InheritableBoolean HideColumnsWhenGrouped { get; set; }
        public CellToolTip CellToolTip { get; set; }
        public HideSelection HideSelection { get; set; }
        public GroupRowVisualStyle GroupRowVisualStyle { get; set; }
        public bool GroupByBoxVisible { get; set; }
        public bool RecordNavigator { get; set; }
        public bool EmptyRows { get; set; }
        public bool Hierarchical { get; set; }
        public bool FlatBorderInHeaders { get; set; }
        public bool CenterSingleCard { get; set; }
        public string CardCaptionPrefix { get; set; }
        public string BuiltInTextsData { get; set; }

        public GridEXTable RootTable
        {
            get => rootTable;
            set
            {
                rootTable = value ?? new GridEXTable();
                rootTable.GridEX = this;
                ResolveProperties();
                SyncColumns( true );
                RefreshView();
            }
        }

        /// <summary>The root table and its child tables, depth first.</summary>
        public GridEXTableCollection Tables
        {
            get
            {
                GridEXTables all = new GridEXTables( this );
                if (rootTable != null)
                {
                    AddTables( all, rootTable );
                }
                return all;
            }
        }

        private static void AddTables( GridEXTableCollection all, GridEXTable t )
        {
            all.Add( t );
            foreach (GridEXTable c in t.ChildTables)
            {
                AddTables( all, c );
            }
        }

        /// <summary>The tables of the grid; asking for the next index adds a child table to the last one.</summary>
        private class GridEXTables : GridEXTableCollection
        {
            private readonly GridEX grid;

            internal GridEXTables( GridEX grid )
            {
                this.grid = grid;
            }

            public new GridEXTable this[int index]
            {
                get
                {
                    if (index == Count && Count > 0)
                    {
                        GridEXTable child = new GridEXTable { ParentTable = base[Count - 1] };
                        base[Count - 1].ChildTables.Add( child );
                        Add( child );
                    }
                    return base[index];
                }
            }
        }

        public GridEXLayout DesignTimeLayout
        {
            get
            {
                if (layout == null)
                {
                    layout = new GridEXLayout();
                }
                layout.Grid = this;
                return layout;
            }
            set
            {
                layout = value ?? new GridEXLayout();
                layout.Grid = this;
                GridEXTable t = layout.Read();
                if (t == null)
                {
                    rootTable.Columns.Clear();
                    rootTable.ChildTables.Clear();
                    RetrieveStructure();
                }
                else
                {
                    t.Key = t.Key ?? rootTable.Key;
                    rootTable = t;
                }
                RootTable = rootTable;
            }
        }

        public new object DataSource
        {
            get => dataSource;
            set => SetDataBinding( value, dataMember );
        }

        public new string DataMember
        {
            get => dataMember;
            set => SetDataBinding( dataSource, value );
        }

        public FilterMode FilterMode
        {
            get => filterMode;
            set
            {
                filterMode = value;
                RefreshView();
            }
        }

        public new BorderStyle BorderStyle
        {
            get => base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyle.None : BorderStyle.Flat;
            set => base.BorderStyle = value == BorderStyle.None ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new SelectionMode SelectionMode
        {
            get => MultiSelect ? SelectionMode.MultipleSelection : SelectionMode.SingleSelection;
            set => MultiSelect = value == SelectionMode.MultipleSelection;
        }

        public GridLines GridLines
        {
            get => CellBorderStyle == DataGridViewCellBorderStyle.None ? GridLines.None
                : CellBorderStyle == DataGridViewCellBorderStyle.SingleHorizontal ? GridLines.Horizontal
                : CellBorderStyle == DataGridViewCellBorderStyle.SingleVertical ? GridLines.Vertical : GridLines.Both;
            set => CellBorderStyle = value == GridLines.None ? DataGridViewCellBorderStyle.None
                : value == GridLines.Horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                : value == GridLines.Vertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.Single;
        }

        public InheritableBoolean RowHeaders
        {
            get => RowHeadersVisible ? InheritableBoolean.True : InheritableBoolean.False;
            set => RowHeadersVisible = value == InheritableBoolean.True;
        }

        public bool AlternatingColors
        {
            get => AlternatingRowsDefaultCellStyle.BackColor == SystemColors.ControlLight;
            set => AlternatingRowsDefaultCellStyle.BackColor = value ? SystemColors.ControlLight : Color.Empty;
        }

        public bool ColumnAutoResize
        {
            get => AutoSizeColumnsMode == DataGridViewAutoSizeColumnsMode.Fill;
            set => AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
        }

        public bool AllowColumnDrag
        {
            get => AllowUserToOrderColumns;
            set => AllowUserToOrderColumns = value;
        }

        public int FrozenColumns
        {
            get => base.Columns.Cast<DataGridViewColumn>().Count( c => c.Frozen );
            set
            {
                foreach (DataGridViewColumn c in base.Columns)
                {
                    c.Frozen = c.DisplayIndex < value;
                }
            }
        }

        private bool ShowsFilterRow => filterMode == FilterMode.Automatic && rootTable?.Columns.Count > 0;

        private int Offset => ShowsFilterRow ? 1 : 0;

        // ---- binding

        public void SetDataBinding( object source, string member )
        {
            if (list is IBindingList old)
            {
                old.ListChanged -= OnListChanged;
            }
            dataSource = source;
            dataMember = member;
            expandedItems.Clear();
            list = source == null ? null : ListBindingHelper.GetList( source, member ?? "" ) as IList;
            if (list == null && source is IEnumerable e)
            {
                list = e.Cast<object>().ToList();
            }
            if (list is IBindingList bl)
            {
                bl.ListChanged += OnListChanged;
            }
            properties = list == null ? null : ItemProperties( list );
            if (rootTable.Key == null && list != null)
            {
                rootTable.Key = list is ITypedList tl ? tl.GetListName( null ) : member;
            }
            if (rootTable.Columns.Count == 0)
            {
                RetrieveStructure();
            }
            ResolveProperties();
            RefreshView();
        }

        /// <summary>The properties of the list's items, including those an item interface inherits.</summary>
        private static PropertyDescriptorCollection ItemProperties( IList items )
        {
            if (items is ITypedList typed)
            {
                return typed.GetItemProperties( null );
            }
            Type type = ListBindingHelper.GetListItemType( items );
            if ((type == null || type == typeof( object )) && items.Count > 0 && items[0] != null)
            {
                return TypeDescriptor.GetProperties( items[0] );
            }
            if (type != null && type.IsInterface)
            {
                var all = new[] { type }.Concat( type.GetInterfaces() ).SelectMany( t => TypeDescriptor.GetProperties( t ).Cast<PropertyDescriptor>() );
                return new PropertyDescriptorCollection( all.GroupBy( p => p.Name ).Select( g => g.First() ).ToArray() );
            }
            return type == null ? new PropertyDescriptorCollection( null ) : TypeDescriptor.GetProperties( type );
        }

        private static bool IsList( Type t )
        {
            return t != typeof( string ) && t != typeof( byte[] ) && typeof( IList ).IsAssignableFrom( t );
        }

        /// <summary>Creates the root table's columns (and child tables) from the bound properties.</summary>
        private void RetrieveStructure()
        {
            if (properties == null)
            {
                return;
            }
            syncing = true;
            foreach (PropertyDescriptor p in properties)
            {
                if (!p.IsBrowsable)
                {
                    continue;
                }
                if (IsList( p.PropertyType ))
                {
                    if (rootTable.ChildTables[p.Name] == null)
                    {
                        GridEXTable child = new GridEXTable { Key = p.Name, DataMember = p.Name, ParentTable = rootTable };
                        Type item = p.PropertyType.IsGenericType ? p.PropertyType.GetGenericArguments()[0] : p.PropertyType.GetElementType();
                        foreach (PropertyDescriptor cp in item == null ? new PropertyDescriptorCollection( null ) : TypeDescriptor.GetProperties( item ))
                        {
                            child.Columns.Add( new GridEXColumn( cp.Name, cp.PropertyType ) { Caption = cp.DisplayName } );
                        }
                        rootTable.ChildTables.Add( child );
                    }
                }
                else if (rootTable.Columns[p.Name] == null)
                {
                    rootTable.Columns.Add( new GridEXColumn( p.Name, p.PropertyType ) { Caption = p.DisplayName } );
                }
            }
            syncing = false;
            SyncColumns( true );
        }

        /// <summary>Removes the columns and tables: as in Janus, the grid has no root table until one is set again.</summary>
        public void ClearStructure()
        {
            rootTable.Columns.Clear();
            rootTable.ChildTables.Clear();
            rootTable = null;
        }

        private void ResolveProperties()
        {
            foreach (GridEXColumn c in rootTable.Columns)
            {
                c.Property = properties?.Find( c.DataMember ?? c.Key ?? "", true );
                if (c.Type == null && c.Property != null)
                {
                    c.Type = c.Property.PropertyType;
                }
            }
        }

        private void OnListChanged( object sender, ListChangedEventArgs e )
        {
            if (InvokeRequired)
            {
                BeginInvoke( (Action)RefreshView );
            }
            else if (e.ListChangedType == ListChangedType.ItemChanged)
            {
                Invalidate();
            }
            else
            {
                RefreshView();
            }
        }

        internal void OnGroupsChanged()
        {
            RefreshView();
            GroupsChanged?.Invoke( this, new GroupsChangedEventArgs() );
        }

        /// <summary>Clears the filter row and the filters applied to the tables.</summary>
        public void RemoveFilters()
        {
            filterValues.Clear();
            foreach (GridEXTable t in Tables)
            {
                t.RemoveFilter();
            }
            RefreshView();
        }

        public void Refetch()
        {
            RefreshView();
        }

        /// <summary>Filters and sorts the bound items into the rows shown, keeping the current and selected items.</summary>
        internal void RefreshView()
        {
            if (syncing || rootTable == null)
            {
                return;
            }
            object current = Row >= 0 && Row < shown.Count ? shown[Row].DataRow : null;
            bool onFilterRow = CurrentCell != null && CurrentCell.RowIndex < Offset;
            HashSet<object> selected = new HashSet<object>( SelectedItems.Select( s => s.GetRow().DataRow ).Where( o => o != null ) );
            IEnumerable<object> items = list?.Cast<object>() ?? Enumerable.Empty<object>();
            GridEXFilterCondition applied = rootTable.FilterApplied;
            if (applied != null)
            {
                items = items.Where( applied.Evaluate );
            }
            if (ShowsFilterRow)
            {
                foreach (var f in filterValues.Where( f => !string.IsNullOrEmpty( Convert.ToString( f.Value ) ) ).ToList())
                {
                    ConditionOperator op = f.Value is string ? ConditionOperator.Contains : ConditionOperator.Equal;
                    items = items.Where( i => GridEXFilterCondition.Test( f.Key, i, op, f.Value ) );
                }
            }
            var keys = rootTable.Groups.Select( g => Tuple.Create( g.Column, g.SortOrder ) )
                .Concat( rootTable.SortKeys.Select( k => Tuple.Create( k.Column, k.SortOrder ) ) )
                .Where( k => k.Item1 != null && k.Item2 != JSortOrder.None ).ToList();
            IOrderedEnumerable<object> sorted = null;
            Comparer<object> comparer = Comparer<object>.Create( GridEXFilterCondition.Compare );
            foreach (var k in keys)
            {
                Func<object, object> key = k.Item1.GetValue;
                bool desc = k.Item2 == JSortOrder.Descending;
                sorted = sorted == null ? (desc ? items.OrderByDescending( key, comparer ) : items.OrderBy( key, comparer ))
                    : desc ? sorted.ThenByDescending( key, comparer ) : sorted.ThenBy( key, comparer );
            }
            view = (sorted ?? items).ToList();
            shown = new List<GridEXRow>();
            foreach (object item in view)
            {
                GridEXRow row = new GridEXRow( this, rootTable, shown.Count, item, RowType.Record );
                shown.Add( row );
                if (Hierarchical && expandedItems.Contains( item ))
                {
                    foreach (GridEXRow child in row.GetChildRows())
                    {
                        shown.Add( new GridEXRow( this, child.Table, shown.Count, child.DataRow, RowType.Record ) { Parent = row } );
                    }
                }
            }
            syncing = true;
            try
            {
                int count = base.Columns.Count == 0 ? 0 : shown.Count + Offset;
                if (base.RowCount != count)
                {
                    base.RowCount = 0;
                    base.RowCount = count;
                }
                if (Offset == 1)
                {
                    Rows[0].Frozen = true;
                    Rows[0].DefaultCellStyle.BackColor = SystemColors.Info;
                    foreach (DataGridViewColumn c in base.Columns)
                    {
                        if (c is DataGridViewCheckBoxColumn)
                        {
                            Rows[0].Cells[c.Index] = new DataGridViewTextBoxCell();
                        }
                    }
                }
                int pos = current == null ? -1 : shown.FindIndex( r => r.DataRow == current );
                if (pos >= 0 || !onFilterRow && shown.Count > 0)
                {
                    Row = Math.Max( 0, pos );
                }
                pos = Row;
                ClearSelection();
                bool signs = Hierarchical && rootTable.ChildTables.Count > 0 && count > 0;
                RowHeadersVisible |= signs;
                for (int i = 0; i < shown.Count; i++)
                {
                    if (selected.Contains( shown[i].DataRow ) || i == pos)
                    {
                        Rows[i + Offset].Selected = true;
                    }
                    if (signs)
                    {
                        Rows[i + Offset].HeaderCell.Value = shown[i].Table != rootTable ? ""
                            : expandedItems.Contains( shown[i].DataRow ) ? "-" : shown[i].GetChildRows().Length > 0 ? "+" : "";
                    }
                }
                UpdateSortGlyphs();
            }
            finally
            {
                syncing = false;
            }
            Invalidate();
            FilterApplied?.Invoke( this, EventArgs.Empty );
        }

        // ---- columns

        /// <summary>Brings the DataGridView columns in line with the root table's columns.</summary>
        internal void SyncColumns( bool structure )
        {
            if (syncing || rootTable == null)
            {
                return;
            }
            syncing = true;
            try
            {
                if (structure || base.Columns.Count != rootTable.Columns.Count
                    || rootTable.Columns.Where( ( c, i ) => base.Columns[i].Tag != c ).Any())
                {
                    base.RowCount = 0;
                    base.Columns.Clear();
                    foreach (GridEXColumn c in rootTable.Columns)
                    {
                        DataGridViewColumn dc = c.Type == typeof( bool ) ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                        dc.Name = c.Key;
                        dc.Tag = c;
                        dc.SortMode = DataGridViewColumnSortMode.Programmatic;
                        base.Columns.Add( dc );
                    }
                }
                foreach (DataGridViewColumn dc in base.Columns)
                {
                    GridEXColumn c = (GridEXColumn)dc.Tag;
                    dc.HeaderText = c.Caption;
                    dc.Visible = c.Visible;
                    dc.Width = Math.Max( 5, c.Width );
                    dc.DefaultCellStyle.WrapMode = c.WordWrap ? DataGridViewTriState.True : DataGridViewTriState.NotSet;
                }
                foreach (GridEXColumn c in rootTable.Columns.ByPosition)
                {
                    base.Columns[c.Index].DisplayIndex = Math.Min( c.Position, base.Columns.Count - 1 );
                }
            }
            finally
            {
                syncing = false;
            }
            if (structure)
            {
                RefreshView();
            }
        }

        private GridEXColumn ColumnAt( int index )
        {
            return index >= 0 && index < base.Columns.Count ? base.Columns[index].Tag as GridEXColumn : null;
        }

        /// <summary>The column a cell shows: the root table's, or on a child row its table's column in the same visible place.</summary>
        private GridEXColumn CellColumn( int p, int index )
        {
            GridEXColumn c = ColumnAt( index );
            if (c == null || p < 0 || p >= shown.Count || shown[p].Table == rootTable)
            {
                return c;
            }
            int place = base.Columns.Cast<DataGridViewColumn>().Count( d => d.Visible && d.DisplayIndex < base.Columns[index].DisplayIndex );
            return base.Columns[index].Visible ? shown[p].Table.Columns.ByPosition.Where( x => x.Visible ).ElementAtOrDefault( place ) : null;
        }

        private void UpdateSortGlyphs()
        {
            foreach (DataGridViewColumn dc in base.Columns)
            {
                GridEXSortKey k = rootTable.SortKeys.FirstOrDefault( s => s.Column == dc.Tag );
                dc.HeaderCell.SortGlyphDirection = k == null ? System.Windows.Forms.SortOrder.None
                    : k.SortOrder == JSortOrder.Descending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.Ascending;
            }
        }

        protected override void OnColumnDisplayIndexChanged( DataGridViewColumnEventArgs e )
        {
            base.OnColumnDisplayIndexChanged( e );
            if (syncing || !(e.Column.Tag is GridEXColumn c) || c.Position == e.Column.DisplayIndex)
            {
                return;
            }
            syncing = true;
            foreach (DataGridViewColumn dc in base.Columns)
            {
                ((GridEXColumn)dc.Tag).position = dc.DisplayIndex;
            }
            syncing = false;
            Action moved = () =>
            {
                ColumnMoved?.Invoke( this, new ColumnActionEventArgs( c ) );
                SyncColumns( false );
            };
            if (IsHandleCreated)
            {
                BeginInvoke( moved );
            }
            else
            {
                moved();
            }
        }

        protected override void OnColumnWidthChanged( DataGridViewColumnEventArgs e )
        {
            base.OnColumnWidthChanged( e );
            if (!syncing && e.Column.Tag is GridEXColumn c)
            {
                syncing = true;
                c.Width = e.Column.Width;
                syncing = false;
            }
        }

        protected override void OnColumnHeaderMouseClick( DataGridViewCellMouseEventArgs e )
        {
            base.OnColumnHeaderMouseClick( e );
            GridEXColumn c = ColumnAt( e.ColumnIndex );
            if (c == null || e.Button != MouseButtons.Left)
            {
                return;
            }
            if (c.AllowSort)
            {
                GridEXSortKey k = rootTable.SortKeys.FirstOrDefault( s => s.Column == c );
                JSortOrder order = k != null && k.SortOrder == JSortOrder.Ascending ? JSortOrder.Descending : JSortOrder.Ascending;
                syncing = true;
                rootTable.SortKeys.Clear();
                syncing = false;
                rootTable.SortKeys.Add( new GridEXSortKey( c, order ) );
            }
        }

        // ---- cells

        protected override void OnCellValueNeeded( DataGridViewCellValueEventArgs e )
        {
            base.OnCellValueNeeded( e );
            int p = e.RowIndex - Offset;
            GridEXColumn c = CellColumn( p, e.ColumnIndex );
            if (c == null)
            {
                return;
            }
            if (p < 0)
            {
                e.Value = filterValues.TryGetValue( c, out object f ) ? f : null;
            }
            else if (p < shown.Count)
            {
                object v = c.GetValue( shown[p].DataRow );
                e.Value = base.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn ? v is bool b && b : (object)c.GetText( v );
            }
        }

        protected override void OnCellValuePushed( DataGridViewCellValueEventArgs e )
        {
            base.OnCellValuePushed( e );
            int p = e.RowIndex - Offset;
            GridEXColumn c = CellColumn( p, e.ColumnIndex );
            if (c != null && p < 0)
            {
                filterValues[c] = e.Value;
                if (IsHandleCreated)
                {
                    BeginInvoke( (Action)ApplyFilterRow );
                }
                else
                {
                    ApplyFilterRow();
                }
            }
            else if (c != null && p < shown.Count)
            {
                SetCellValue( GetRow( p ), c, e.Value );
            }
        }

        /// <summary>Applies the filter row unless an ApplyingFilter handler cancels.</summary>
        private void ApplyFilterRow()
        {
            CancelEventArgs args = new CancelEventArgs();
            ApplyingFilter?.Invoke( this, args );
            if (!args.Cancel)
            {
                RefreshView();
            }
        }

        internal object GetFilterValue( GridEXColumn c )
        {
            return filterValues.TryGetValue( c, out object v ) ? v : null;
        }

        internal void SetCellValue( GridEXRow row, GridEXColumn c, object value )
        {
            if (row.RowType == RowType.FilterRow)
            {
                filterValues[c] = value;
                InvalidateRow( 0 );
                return;
            }
            UpdatingCellEventArgs args = new UpdatingCellEventArgs( c, value );
            UpdatingCell?.Invoke( this, args );
            PropertyDescriptor p = c.Property ?? TypeDescriptor.GetProperties( row.DataRow )[c.DataMember ?? c.Key ?? ""];
            if (args.Cancel || p == null || p.IsReadOnly)
            {
                return;
            }
            value = args.Value;
            if (value is string s && c.ValueList.Count > 0)
            {
                value = c.ValueList.FirstOrDefault( i => i.Text == s )?.Value ?? value;
            }
            Type t = Nullable.GetUnderlyingType( p.PropertyType ) ?? p.PropertyType;
            if (value != null && !t.IsInstanceOfType( value ))
            {
                value = value is string text && text.Length == 0 ? null : p.Converter.ConvertFrom( null, System.Globalization.CultureInfo.CurrentCulture, value );
            }
            p.SetValue( row.DataRow, value );
            CellUpdated?.Invoke( this, new ColumnActionEventArgs( c ) );
            Invalidate();
        }

        internal int GetImageIndex( GridEXRow row, GridEXColumn c )
        {
            return images.TryGetValue( Tuple.Create( row.DataRow, c ), out int i ) ? i : -1;
        }

        internal void SetImageIndex( GridEXRow row, GridEXColumn c, int index )
        {
            if (row.DataRow != null)
            {
                images[Tuple.Create( row.DataRow, c )] = index;
            }
        }

        protected override void OnCellBeginEdit( DataGridViewCellCancelEventArgs e )
        {
            base.OnCellBeginEdit( e );
            int p = e.RowIndex - Offset;
            GridEXColumn c = CellColumn( p, e.ColumnIndex );
            if (c == null)
            {
                e.Cancel = true;
            }
            else if (p < 0)
            {
                e.Cancel = c.FilterEditType == FilterEditType.NoEdit;
            }
            else
            {
                e.Cancel = AllowEdit == InheritableBoolean.False || c.Table.AllowEdit == InheritableBoolean.False
                    || c.Property == null || c.Property.IsReadOnly;
                if (!e.Cancel)
                {
                    EditingCellEventArgs args = new EditingCellEventArgs( c, c.GetValue( shown[p].DataRow ) );
                    EditingCell?.Invoke( this, args );
                    e.Cancel = args.Cancel;
                }
            }
        }

        protected override void OnCurrentCellDirtyStateChanged( EventArgs e )
        {
            base.OnCurrentCellDirtyStateChanged( e );
            if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
            {
                CommitEdit( DataGridViewDataErrorContexts.Commit );
            }
        }

        protected override bool ProcessDialogKey( Keys keyData )
        {
            if (keyData == Keys.Escape && IsCurrentCellInEditMode && ColumnAt( CurrentCell.ColumnIndex ) is GridEXColumn c)
            {
                CancelingCellEdit?.Invoke( this, new ColumnActionCancelEventArgs( c ) );
            }
            return base.ProcessDialogKey( keyData );
        }

        /// <summary>Raises LoadingRow and FormattingRow once per painted row, then applies the format conditions and row styles.</summary>
        protected override void OnCellFormatting( DataGridViewCellFormattingEventArgs e )
        {
            base.OnCellFormatting( e );
            int p = e.RowIndex - Offset;
            GridEXColumn c = CellColumn( p, e.ColumnIndex );
            if (p < 0 || p >= shown.Count || c == null)
            {
                return;
            }
            if (formatRow == null || formatRow.Position != p || formatRow.DataRow != shown[p].DataRow)
            {
                formatRow = GetRow( p );
                LoadingRow?.Invoke( this, new RowLoadEventArgs( formatRow ) );
                FormattingRow?.Invoke( this, new RowLoadEventArgs( formatRow ) );
            }
            if (formatRow.Table != rootTable)
            {
                e.CellStyle.Padding = new Padding( 12, 0, 0, 0 );
            }
            foreach (GridEXFormatCondition fc in formatRow.Table.FormatConditions)
            {
                if (fc.Matches( shown[p].DataRow ))
                {
                    ApplyStyle( fc.FormatStyle, e.CellStyle );
                }
            }
            ApplyStyle( formatRow.RowStyle, e.CellStyle );
            ApplyStyle( formatRow.CellStyle( c ), e.CellStyle );
        }

        private void ApplyStyle( GridEXFormatStyle s, DataGridViewCellStyle style )
        {
            if (s == null)
            {
                return;
            }
            if (!s.ForeColor.IsEmpty)
            {
                style.ForeColor = s.ForeColor;
            }
            if (!s.BackColor.IsEmpty)
            {
                style.BackColor = s.BackColor;
            }
            if (s.Font != null)
            {
                style.Font = s.Font;
            }
            else if (s.FontBold == TriState.True)
            {
                style.Font = boldFont ?? (boldFont = new Font( Font, FontStyle.Bold ));
            }
        }

        /// <summary>Lets DrawGridArea handlers paint data cells; a filter cell that filters shows a clear-filter button.</summary>
        protected override void OnCellPainting( DataGridViewCellPaintingEventArgs e )
        {
            base.OnCellPainting( e );
            int p = e.RowIndex - Offset;
            GridEXColumn c = CellColumn( p, e.ColumnIndex );
            if (p < 0 && e.RowIndex >= 0 && c != null && Filters( c ))
            {
                e.Paint( e.ClipBounds, DataGridViewPaintParts.All );
                Rectangle button = new Rectangle( e.CellBounds.Right - e.CellBounds.Height, e.CellBounds.Top, e.CellBounds.Height, e.CellBounds.Height );
                TextRenderer.DrawText( e.Graphics, "×", Font, button, ForeColor );
                e.Handled = true;
                return;
            }
            if (DrawGridArea == null || p < 0 || p >= shown.Count || c == null
                || OwnerDrawnAreas == GridEXOwnerDrawnArea.None && c.OwnerDrawnMode != ColumnOwnerDrawnMode.All && c.OwnerDrawnMode != ColumnOwnerDrawnMode.Cells)
            {
                return;
            }
            DrawGridAreaEventArgs args = new DrawGridAreaEventArgs( e, GetRow( p ), c, e.CellStyle.Font ?? Font, OwnerDrawnArea.Cell );
            DrawGridArea( this, args );
            e.Handled = args.Handled;
        }

        private bool Filters( GridEXColumn c )
        {
            return !string.IsNullOrEmpty( Convert.ToString( GetFilterValue( c ) ) );
        }

        /// <summary>A click on a filter cell's clear-filter button raises ClearFilterButtonClick, whose handlers clear the filter.</summary>
        protected override void OnCellMouseClick( DataGridViewCellMouseEventArgs e )
        {
            base.OnCellMouseClick( e );
            GridEXColumn c = ColumnAt( e.ColumnIndex );
            if (ShowsFilterRow && e.RowIndex == 0 && c != null && Filters( c ) && e.X >= base.Columns[e.ColumnIndex].Width - Rows[0].Height)
            {
                ClearFilterButtonClick?.Invoke( this, new ColumnActionEventArgs( c ) );
            }
        }

        /// <summary>A row expands or collapses unless an ExpandingRow or CollapsingRow handler cancels; RowExpanded or RowCollapsed follows.</summary>
        internal void ExpandRow( GridEXRow row, bool expand )
        {
            RowActionCancelEventArgs args = new RowActionCancelEventArgs( row );
            (expand ? ExpandingRow : CollapsingRow)?.Invoke( this, args );
            if (!args.Cancel)
            {
                if (expand)
                {
                    expandedItems.Add( row.DataRow );
                }
                else
                {
                    expandedItems.Remove( row.DataRow );
                }
                RefreshView();
                (expand ? RowExpanded : RowCollapsed)?.Invoke( this, new RowActionEventArgs( row ) );
            }
        }

        internal bool IsExpanded( GridEXRow row )
        {
            return expandedItems.Contains( row.DataRow );
        }

        /// <summary>Draws a record's expand sign in its row header, which paints no text under Mono.</summary>
        protected override void OnRowPostPaint( DataGridViewRowPostPaintEventArgs e )
        {
            base.OnRowPostPaint( e );
            if (RowHeadersVisible && Rows[e.RowIndex].HeaderCell.Value is string sign && sign.Length > 0)
            {
                Rectangle box = new Rectangle( e.RowBounds.Left + RowHeadersWidth - 14, e.RowBounds.Top + (e.RowBounds.Height - 9) / 2, 8, 8 );
                e.Graphics.FillRectangle( SystemBrushes.Window, box );
                e.Graphics.DrawRectangle( SystemPens.ControlDark, box );
                e.Graphics.DrawLine( SystemPens.ControlText, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4 );
                if (sign == "+")
                {
                    e.Graphics.DrawLine( SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2 );
                }
            }
        }

        protected override void OnCellContentClick( DataGridViewCellEventArgs e )
        {
            base.OnCellContentClick( e );
            GridEXColumn c = ColumnAt( e.ColumnIndex );
            if (c != null && c.ButtonStyle != ColumnButtonStyle.NoButton && e.RowIndex >= Offset)
            {
                ColumnButtonClick?.Invoke( this, new ColumnActionEventArgs( c ) );
            }
        }

        protected override void OnMouseDown( MouseEventArgs e )
        {
            base.OnMouseDown( e );
            HitTestInfo hit = base.HitTest( e.X, e.Y );
            if (e.Button == MouseButtons.Right && hit.RowIndex >= Offset && hit.ColumnIndex >= 0 && !Rows[hit.RowIndex].Selected)
            {
                CurrentCell = Rows[hit.RowIndex].Cells[hit.ColumnIndex];
            }
            if (e.Button == MouseButtons.Left && RowDrag != null && hit.RowIndex >= Offset)
            {
                RowDrag( this, new RowDragEventArgs( GetRow( hit.RowIndex - Offset ) ) );
            }
            // A click on a record's expand sign expands or collapses it.
            if (e.Button == MouseButtons.Left && hit.Type == DataGridViewHitTestType.RowHeader && hit.RowIndex >= Offset
                && Rows[hit.RowIndex].HeaderCell.Value is string sign && sign.Length > 0)
            {
                GridEXRow row = GetRow( hit.RowIndex - Offset );
                BeginInvoke( (Action)(() => row.Expanded = !row.Expanded) );
            }
        }

        protected override void OnDataError( bool displayErrorDialogIfNoHandler, DataGridViewDataErrorEventArgs e )
        {
            e.ThrowException = false;
        }

        // ---- rows and selection

        /// <summary>The position of the current row among the rows shown, -1 when none (or on the filter row).</summary>
        public int Row
        {
            get => CurrentCell == null ? -1 : Math.Max( -1, CurrentCell.RowIndex - Offset );
            set
            {
                DataGridViewColumn first = base.Columns.Cast<DataGridViewColumn>().Where( c => c.Visible ).OrderBy( c => c.DisplayIndex ).FirstOrDefault();
                if (value >= 0 && value < shown.Count && first != null)
                {
                    CurrentCell = Rows[value + Offset].Cells[first.Index];
                }
            }
        }

        public new int RowCount => shown.Count;

        public int FirstRow => shown.Count == 0 ? -1 : Math.Max( 0, FirstDisplayedScrollingRowIndex - Offset );

        public new GridEXRow CurrentRow => GetRow();

        public GridEXRow FilterRow => ShowsFilterRow ? new GridEXRow( this, rootTable, -1, null, RowType.FilterRow ) : null;

        /// <summary>The current row, the filter row when it is current, or null.</summary>
        public GridEXRow GetRow()
        {
            if (CurrentCell == null)
            {
                return null;
            }
            int p = CurrentCell.RowIndex - Offset;
            return p < 0 ? FilterRow : p < shown.Count ? GetRow( p ) : null;
        }

        public GridEXRow GetRow( int position )
        {
            if (position < 0 || position >= shown.Count)
            {
                throw new ArgumentOutOfRangeException( nameof( position ) );
            }
            GridEXRow row = shown[position];
            return new GridEXRow( this, row.Table, position, row.DataRow, RowType.Record ) { Parent = row.Parent };
        }

        /// <summary>The root table's rows.</summary>
        public GridEXRow[] GetRows()
        {
            return shown.Where( r => r.Table == rootTable ).Select( r => GetRow( r.Position ) ).ToArray();
        }

        public void MoveFirst()
        {
            Row = 0;
        }

        public GridEXSelectedItemCollection SelectedItems
        {
            get
            {
                List<GridEXSelectedItem> items = SelectedRows.Cast<DataGridViewRow>().Select( r => r.Index - Offset )
                    .Where( p => p >= 0 && p < shown.Count ).OrderBy( p => p ).Select( p => new GridEXSelectedItem( GetRow( p ) ) ).ToList();
                return new GridEXSelectedItemCollection( this, items );
            }
        }

        internal bool IsSelected( GridEXRow row )
        {
            return Shows( row ) && Rows[row.Position + Offset].Selected;
        }

        internal void Select( GridEXRow row, bool selected )
        {
            if (Shows( row ))
            {
                Rows[row.Position + Offset].Selected = selected;
            }
        }

        /// <summary>Whether the row is the record shown at its position.</summary>
        private bool Shows( GridEXRow row )
        {
            return row.RowType == RowType.Record && row.Position < shown.Count && row.Position + Offset < Rows.Count
                && shown[row.Position].Table == row.Table && shown[row.Position].DataRow == row.DataRow;
        }

        public void ExpandRecords()
        {
            expandedItems.UnionWith( view );
            RefreshView();
        }

        public void CollapseRecords()
        {
            expandedItems.Clear();
            RefreshView();
        }

        public void ExpandGroups()
        {
        }

        public void CollapseGroups()
        {
        }

        // ---- hit testing

        /// <summary>The area under the mouse; none while the grid has no window (making one would drop its selection).</summary>
        public GridArea HitTest()
        {
            if (!IsHandleCreated)
            {
                return GridArea.Nothing;
            }
            Point pt = PointToClient( Cursor.Position );
            return HitTest( pt.X, pt.Y );
        }

        public new GridArea HitTest( int x, int y )
        {
            HitTestInfo hit = base.HitTest( x, y );
            switch (hit.Type)
            {
                case DataGridViewHitTestType.Cell:
                    return GridArea.Cell;
                case DataGridViewHitTestType.ColumnHeader:
                    return GridArea.ColumnHeader;
                case DataGridViewHitTestType.RowHeader:
                    return GridArea.RowHeader;
                case DataGridViewHitTestType.TopLeftHeader:
                    return GridArea.TableHeader;
                default:
                    return ClientRectangle.Contains( x, y ) ? GridArea.Records : GridArea.Nothing;
            }
        }

        public GridEXColumn ColumnFromPoint( int x, int y )
        {
            return ColumnAt( base.HitTest( x, y ).ColumnIndex );
        }

        public GridEXColumn ColumnFromPoint()
        {
            Point pt = PointToClient( Cursor.Position );
            return ColumnFromPoint( pt.X, pt.Y );
        }

        // ---- field chooser

        public bool IsFieldChooserVisible()
        {
            return fieldChooser != null && fieldChooser.Visible;
        }

        /// <summary>Opens a small window listing the columns; checking one shows it.</summary>
        public void ShowFieldChooser()
        {
            HideFieldChooser();
            CheckedListBox box = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (GridEXColumn c in rootTable.Columns.Where( c => c.ShowInFieldChooser ))
            {
                box.Items.Add( c, c.Visible );
            }
            box.ItemCheck += ( s, e ) => ((GridEXColumn)box.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
            fieldChooser = new Form
            {
                Text = "Sélecteur de champs", FormBorderStyle = FormBorderStyle.SizableToolWindow, ShowInTaskbar = false,
                Size = new Size( 200, 300 ), StartPosition = FormStartPosition.CenterParent
            };
            fieldChooser.Controls.Add( box );
            fieldChooser.Show( FindForm() );
        }

        public void ShowFieldChooser( Control parent )
        {
            ShowFieldChooser();
        }

        public void HideFieldChooser()
        {
            fieldChooser?.Close();
            fieldChooser = null;
        }

        protected override void Dispose( bool disposing )
        {
            if (disposing)
            {
                HideFieldChooser();
                if (list is IBindingList bl)
                {
                    bl.ListChanged -= OnListChanged;
                }
            }
            base.Dispose( disposing );
        }
    }
}
