// Stand-in for the Janus grid's model: tables and columns by key, value lists, sort keys and groups, layouts, filter and
// format conditions evaluated in memory on the bound items, rows, cells and selected items, the event arguments and enums.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Janus.Windows.GridEX
{
    public enum InheritableBoolean
    {
        Default, True, False
    }

    public enum TriState
    {
        Empty, True, False
    }

    public enum View
    {
        TableView, CardView, SingleCard
    }

    public enum SortOrder
    {
        None, Ascending, Descending
    }

    public enum RowType
    {
        Record, GroupHeader, GroupFooter, FilterRow, NewRecord, TotalRow
    }

    public enum FilterMode
    {
        None, Automatic, Manual, Advanced
    }

    public enum FilterEditType
    {
        Default, NoEdit, TextBox, Combo, DropDownList, CalendarCombo, CheckBox
    }

    public enum FilterRowButtonStyle
    {
        Default, FilterRowOnly, ButtonOnly, ConditionOperatorDropDown, SearchButton
    }

    public enum FilterRowUpdateMode
    {
        Default, WhenValueChanges, WhenRowLeaves
    }

    public enum ConditionOperator
    {
        Equal, NotEqual, GreaterThan, GreaterThanOrEqualTo, LessThan, LessThanOrEqualTo, Contains, NotContains, BeginsWith,
        EndsWith, Between, NotBetween, IsEmpty, NotIsEmpty, IsNull, NotIsNull
    }

    public enum GridArea
    {
        Nothing, Cell, ColumnHeader, RowHeader, TableHeader, GroupByBox, Records, CardHeader, RecordNavigator, GroupRow
    }

    public enum OwnerDrawnArea
    {
        Cell, RowArea, GroupCaption, ColumnHeader
    }

    [Flags]
    public enum GridEXOwnerDrawnArea
    {
        None = 0, Cells = 1, CustomRow = 2, CustomColumn = 4, GroupRows = 8, ColumnHeaders = 16
    }

    public enum ColumnOwnerDrawnMode
    {
        Default, None, All, Cells
    }

    public enum CellToolTip
    {
        Default, NoToolTip, TruncatedText, Messages, Show
    }

    public enum SelectionMode
    {
        SingleSelection, MultipleSelection
    }

    public enum HideSelection
    {
        Default, Highlight, HighlightInactive, WithoutFocus
    }

    public enum GridLines
    {
        Default, None, Horizontal, Vertical, Both
    }

    public enum GridLineStyle
    {
        Default, Solid, Dotted, Dot
    }

    public enum Appearance
    {
        None, Flat, Raised, RaisedLight3D, Sunken, SunkenLight3D
    }

    public enum BorderStyle
    {
        None, Flat, FlatBorder, Sunken, Raised, RaisedLight3D, SunkenLight3D
    }

    public enum ImageHorizontalAlignment
    {
        Default, Near, Center, Far, Empty, Left, Right
    }

    public enum TextAlignment
    {
        Default, Near, Center, Far, Justify
    }

    public enum GroupRowVisualStyle
    {
        Default, Outlook2003
    }

    public enum NumericEditMode
    {
        Value, LongInteger
    }

    public enum ColumnButtonStyle
    {
        NoButton, ButtonCell, Ellipsis, DropDown
    }

    public class GridEXFormatStyle
    {
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public TriState FontBold { get; set; }
        public TriState FontItalic { get; set; }
        public Appearance Appearance { get; set; }
        public ImageHorizontalAlignment ImageHorizontalAlignment { get; set; }

        public GridEXFormatStyle Clone()
        {
            return (GridEXFormatStyle)MemberwiseClone();
        }
    }

    public class GridEXControlStyle
    {
        public Appearance ButtonAppearance { get; set; }
    }

    public class GridEXValueListItem
    {
        public GridEXValueListItem( object value, string text )
        {
            Value = value;
            Text = text;
        }

        public object Value { get; set; }
        public string Text { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class GridEXValueListItemCollection : Collection<GridEXValueListItem>
    {
        public GridEXValueListItem Add( object value, string text )
        {
            GridEXValueListItem item = new GridEXValueListItem( value, text );
            Add( item );
            return item;
        }

        public void AddRange( GridEXValueListItem[] items )
        {
            foreach (GridEXValueListItem i in items)
            {
                Add( i );
            }
        }

        internal GridEXValueListItem Find( object value )
        {
            return this.FirstOrDefault( i => Equals( i.Value, value ) || i.Value != null && value != null && i.Value.ToString() == value.ToString() );
        }
    }

    /// <summary>A column, bound to the item property named by DataMember (or Key).</summary>
    public class GridEXColumn
    {
        private bool visible = true;
        private int width = 100;
        private string caption;

        public GridEXColumn()
        {
        }

        public GridEXColumn( string key )
        {
            Key = key;
            DataMember = key;
        }

        public GridEXColumn( string key, Type type )
            : this( key )
        {
            Type = type;
        }

        public string Key { get; set; }
        public string DataMember { get; set; }
        public Type Type { get; set; }
        public GridEXTable Table { get; internal set; }
        public GridEXValueListItemCollection ValueList { get; } = new GridEXValueListItemCollection();
        public GridEXFormatStyle CellStyle { get; } = new GridEXFormatStyle();
        public FilterEditType FilterEditType { get; set; }
        public FilterRowButtonStyle FilterRowButtonStyle { get; set; }
        public ColumnOwnerDrawnMode OwnerDrawnMode { get; set; }
        public ColumnButtonStyle ButtonStyle { get; set; }
        public InheritableBoolean AllowRemove { get; set; }
        public bool AllowSort { get; set; } = true;
        public bool AllowDrag { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool ShowInFieldChooser { get; set; } = true;
        public bool WordWrap { get; set; }
        public bool CardIcon { get; set; }
        public bool CardCaption { get; set; }
        public bool CardViewCaptionVisible { get; set; }
        public object Tag { get; set; }
        internal PropertyDescriptor Property;
        internal int position;

        public string Caption
        {
            get => caption ?? Key;
            set { if (caption != value) { caption = value; Changed(); } }
        }

        public bool Visible
        {
            get => visible;
            set { visible = value; Changed(); }
        }

        public int Width
        {
            get => width;
            set { width = value; Changed(); }
        }

        /// <summary>The column's place among the table's columns; setting it moves the column there.</summary>
        public int Position
        {
            get => position;
            set
            {
                Table?.Columns.Move( this, value );
                Changed();
            }
        }

        public int Index => Table?.Columns.IndexOf( this ) ?? -1;

        internal object GetValue( object item )
        {
            if (item == null)
            {
                return null;
            }
            PropertyDescriptor p = Property ?? TypeDescriptor.GetProperties( item )[DataMember ?? Key ?? ""];
            try
            {
                return p?.GetValue( item );
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>The text shown for a value: its value-list text, or the value formatted.</summary>
        internal string GetText( object value )
        {
            GridEXValueListItem vi = ValueList.Count > 0 ? ValueList.Find( value ) : null;
            if (vi != null)
            {
                return vi.Text;
            }
            return Convert.ToString( value, CultureInfo.CurrentCulture );
        }

        private void Changed()
        {
            Table?.GridEX?.SyncColumns( false );
        }

        public override string ToString()
        {
            return Caption;
        }
    }

    public class GridEXColumnCollection : Collection<GridEXColumn>
    {
        private readonly GridEXTable table;

        internal GridEXColumnCollection( GridEXTable table )
        {
            this.table = table;
        }

        public GridEXColumn this[string key] => this.FirstOrDefault( c => c.Key == key );

        public GridEXColumn Add( string key )
        {
            GridEXColumn c = new GridEXColumn( key );
            Add( c );
            return c;
        }

        public GridEXColumn Add( string key, Type type )
        {
            GridEXColumn c = new GridEXColumn( key, type );
            Add( c );
            return c;
        }

        public void AddRange( GridEXColumn[] columns )
        {
            foreach (GridEXColumn c in columns)
            {
                Add( c );
            }
        }

        public bool Contains( string key )
        {
            return this[key] != null;
        }

        internal IEnumerable<GridEXColumn> ByPosition => this.OrderBy( c => c.position );

        internal void Move( GridEXColumn column, int position )
        {
            List<GridEXColumn> order = ByPosition.Where( c => c != column ).ToList();
            if (column != null)
            {
                order.Insert( Math.Max( 0, Math.Min( position, order.Count ) ), column );
            }
            for (int i = 0; i < order.Count; i++)
            {
                order[i].position = i;
            }
        }

        protected override void InsertItem( int index, GridEXColumn item )
        {
            base.InsertItem( index, item );
            item.Table = table;
            item.position = Count - 1;
            table.GridEX?.SyncColumns( true );
        }

        protected override void RemoveItem( int index )
        {
            base.RemoveItem( index );
            Move( null, 0 );
            table.GridEX?.SyncColumns( true );
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            table.GridEX?.SyncColumns( true );
        }
    }

    public class GridEXSortKey
    {
        public GridEXSortKey()
        {
        }

        public GridEXSortKey( GridEXColumn column, SortOrder sortOrder )
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridEXColumn Column { get; set; }
        public SortOrder SortOrder { get; set; } = SortOrder.Ascending;
    }

    public class GridEXGroup
    {
        public GridEXGroup()
        {
        }

        public GridEXGroup( GridEXColumn column )
            : this( column, SortOrder.Ascending )
        {
        }

        public GridEXGroup( GridEXColumn column, SortOrder sortOrder )
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridEXColumn Column { get; set; }
        public SortOrder SortOrder { get; set; } = SortOrder.Ascending;
    }

    /// <summary>A list that tells its grid when it changes (sort keys, groups, format conditions).</summary>
    public class GridEXNotifyingCollection<T> : Collection<T>
    {
        internal Action Changed;

        public void AddRange( T[] items )
        {
            foreach (T i in items)
            {
                Add( i );
            }
        }

        protected override void InsertItem( int index, T item )
        {
            base.InsertItem( index, item );
            Changed?.Invoke();
        }

        protected override void RemoveItem( int index )
        {
            base.RemoveItem( index );
            Changed?.Invoke();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Changed?.Invoke();
        }
    }

    public class GridEXSortKeyCollection : GridEXNotifyingCollection<GridEXSortKey>
    {
    }

    public class GridEXGroupCollection : GridEXNotifyingCollection<GridEXGroup>
    {
    }

    public class GridEXFormatConditionCollection : GridEXNotifyingCollection<GridEXFormatCondition>
    {
        public GridEXFormatCondition this[string key] => this.FirstOrDefault( c => c.Key == key );
    }

    /// <summary>A table of the grid: the root table or a child table bound to a list property of its parent's items.</summary>
    public class GridEXTable
    {
        private GridEX grid;

        public GridEXTable()
        {
            Columns = new GridEXColumnCollection( this );
            SortKeys.Changed = FormatConditions.Changed = () => GridEX?.RefreshView();
            Groups.Changed = () => GridEX?.OnGroupsChanged();
        }

        public string Key { get; set; }
        public string Caption { get; set; }
        public string DataMember { get; set; }
        public GridEXColumnCollection Columns { get; }
        public GridEXSortKeyCollection SortKeys { get; } = new GridEXSortKeyCollection();
        public GridEXGroupCollection Groups { get; } = new GridEXGroupCollection();
        public GridEXFormatConditionCollection FormatConditions { get; } = new GridEXFormatConditionCollection();
        public GridEXTableCollection ChildTables { get; } = new GridEXTableCollection();
        internal GridEXTable ParentTable;
        public GridEXFilterCondition FilterApplied { get; private set; }
        public bool AllowGroup { get; set; } = true;
        public InheritableBoolean AllowChildTableGroups { get; set; }
        public InheritableBoolean HideColumnsWhenGrouped { get; set; }
        public InheritableBoolean DynamicFiltering { get; set; }
        public InheritableBoolean AllowEdit { get; set; }
        public object Tag { get; set; }

        public GridEX GridEX
        {
            get => grid ?? ParentTable?.GridEX;
            internal set => grid = value;
        }

        /// <summary>Shows only the rows that match the condition.</summary>
        public void ApplyFilter( GridEXFilterCondition condition )
        {
            FilterApplied = condition;
            GridEX?.RefreshView();
        }

        public void RemoveFilter()
        {
            ApplyFilter( null );
        }

        public override string ToString()
        {
            return Key;
        }
    }

    public class GridEXTableCollection : Collection<GridEXTable>
    {
        public GridEXTable this[string key] => this.FirstOrDefault( t => t.Key == key );
    }

    /// <summary>A condition on a column's value, optionally combined with child conditions.</summary>
    public class GridEXFilterCondition
    {
        public GridEXFilterCondition()
        {
        }

        public GridEXFilterCondition( GridEXColumn column, ConditionOperator conditionOperator, object value1 )
        {
            Column = column;
            ConditionOperator = conditionOperator;
            Value1 = value1;
        }

        public GridEXColumn Column { get; set; }
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public List<GridEXFilterCondition> Conditions { get; } = new List<GridEXFilterCondition>();

        public void AddCondition( GridEXFilterCondition condition )
        {
            Conditions.Add( condition );
        }

        public void Clear()
        {
            Column = null;
            Value1 = null;
            Conditions.Clear();
        }

        /// <summary>Whether a bound item meets the condition and all its child conditions.</summary>
        public bool Evaluate( object item )
        {
            return (Column == null || Test( Column, item, ConditionOperator, Value1 )) && Conditions.All( c => c.Evaluate( item ) );
        }

        public bool Evaluate( GridEXRow row )
        {
            return Evaluate( row.DataRow );
        }

        internal static bool Test( GridEXColumn column, object item, ConditionOperator op, object v1 )
        {
            object value = column.GetValue( item );
            string text = Convert.ToString( value, CultureInfo.CurrentCulture ) ?? "";
            string t1 = Convert.ToString( v1, CultureInfo.CurrentCulture ) ?? "";
            StringComparison ic = StringComparison.CurrentCultureIgnoreCase;
            switch (op)
            {
                case ConditionOperator.Equal:
                    return Compare( value, v1 ) == 0;
                case ConditionOperator.NotEqual:
                    return Compare( value, v1 ) != 0;
                case ConditionOperator.GreaterThan:
                    return Compare( value, v1 ) > 0;
                case ConditionOperator.GreaterThanOrEqualTo:
                    return Compare( value, v1 ) >= 0;
                case ConditionOperator.LessThan:
                    return Compare( value, v1 ) < 0;
                case ConditionOperator.LessThanOrEqualTo:
                    return Compare( value, v1 ) <= 0;
                case ConditionOperator.Contains:
                    return text.IndexOf( t1, ic ) >= 0 || column.GetText( value ).IndexOf( t1, ic ) >= 0;
                case ConditionOperator.NotContains:
                    return text.IndexOf( t1, ic ) < 0;
                case ConditionOperator.BeginsWith:
                    return text.StartsWith( t1, ic ) || column.GetText( value ).StartsWith( t1, ic );
                case ConditionOperator.EndsWith:
                    return text.EndsWith( t1, ic );
                case ConditionOperator.IsEmpty:
                    return text.Length == 0;
                case ConditionOperator.NotIsEmpty:
                    return text.Length > 0;
                case ConditionOperator.IsNull:
                    return value == null || value is DBNull;
                default:
                    return value != null && !(value is DBNull);
            }
        }

        /// <summary>Compares a bound value with a condition value, converting the latter to the former's type.</summary>
        internal static int Compare( object a, object b )
        {
            if (a is DBNull)
            {
                a = null;
            }
            if (b is DBNull)
            {
                b = null;
            }
            // An empty text matches a cell that holds nothing, as the grid shows both alike.
            if (a == null && "".Equals( b ) || b == null && "".Equals( a ))
            {
                return 0;
            }
            if (a == null || b == null)
            {
                return a == null ? (b == null ? 0 : -1) : 1;
            }
            if (a.GetType() != b.GetType())
            {
                try
                {
                    b = a is Enum ? (b is string s ? Enum.Parse( a.GetType(), s ) : Enum.ToObject( a.GetType(), b ))
                        : a is IConvertible && b is IConvertible ? Convert.ChangeType( b, a.GetType(), CultureInfo.CurrentCulture ) : b;
                }
                catch (Exception)
                {
                    return string.Compare( a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase );
                }
            }
            if (a is string sa)
            {
                return string.Compare( sa, (string)b, StringComparison.CurrentCultureIgnoreCase );
            }
            if (a is IComparable ca && a.GetType() == b.GetType())
            {
                return ca.CompareTo( b );
            }
            return Equals( a, b ) ? 0 : string.Compare( a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase );
        }
    }

    /// <summary>A condition that gives the rows it matches a format style.</summary>
    public class GridEXFormatCondition
    {
        public GridEXFormatCondition()
        {
        }

        public string Key { get; set; }
        public GridEXColumn Column { get; set; }
        public ConditionOperator ConditionOperator { get; set; }
        public object Value1 { get; set; }
        public bool Enabled { get; set; } = true;
        public GridEXFormatStyle FormatStyle { get; private set; } = new GridEXFormatStyle();

        public GridEXFormatCondition Clone()
        {
            GridEXFormatCondition c = (GridEXFormatCondition)MemberwiseClone();
            c.FormatStyle = FormatStyle.Clone();
            return c;
        }

        internal bool Matches( object item )
        {
            return Enabled && Column != null && GridEXFilterCondition.Test( Column, item, ConditionOperator, Value1 );
        }
    }

    /// <summary>
    /// A saved layout: tables and their columns as XML, e.g.
    /// &lt;GridEXLayoutData&gt;&lt;RootTable&gt;&lt;Key&gt;T&lt;/Key&gt;&lt;Columns&gt;&lt;Column0&gt;&lt;Key&gt;Name&lt;/Key&gt;
    /// &lt;Caption&gt;Nom&lt;/Caption&gt;&lt;DataMember&gt;Name&lt;/DataMember&gt;&lt;Width&gt;120&lt;/Width&gt;&lt;Visible&gt;True&lt;/Visible&gt;
    /// &lt;/Column0&gt;&lt;/Columns&gt;&lt;ChildTables&gt;&lt;Table0&gt;…&lt;/Table0&gt;&lt;/ChildTables&gt;&lt;/RootTable&gt;&lt;/GridEXLayoutData&gt;
    /// (values may also be attributes).
    /// </summary>
    public class GridEXLayout
    {
        internal GridEX Grid;

        public string LayoutString { get; set; }
        public string Key { get; set; }

        public GridEXLayout CloneLayout( bool includeKey )
        {
            Update();
            return new GridEXLayout { LayoutString = LayoutString, Key = includeKey ? Key : null };
        }

        /// <summary>Writes the grid's current tables and columns into LayoutString.</summary>
        public void Update()
        {
            if (Grid != null && Grid.RootTable.Columns.Count > 0)
            {
                LayoutString = "<GridEXLayoutData>" + Write( Grid.RootTable, "RootTable" ) + "</GridEXLayoutData>";
            }
        }

        private static string Write( GridEXTable t, string name )
        {
            Func<string, string> e = s => System.Security.SecurityElement.Escape( s ?? "" );
            string cols = string.Concat( t.Columns.Select( ( c, i ) => $"<Column{i}><Key>{e( c.Key )}</Key><Caption>{e( c.Caption )}</Caption>"
                + $"<DataMember>{e( c.DataMember )}</DataMember><Position>{c.Position}</Position><Width>{c.Width}</Width><Visible>{c.Visible}</Visible></Column{i}>" ) );
            string children = string.Concat( t.ChildTables.Select( ( c, i ) => Write( c, "Table" + i ) ) );
            return $"<{name}><Key>{e( t.Key )}</Key><Caption>{e( t.Caption )}</Caption><DataMember>{e( t.DataMember )}</DataMember>"
                + $"<Columns>{cols}</Columns><ChildTables>{children}</ChildTables></{name}>";
        }

        /// <summary>Reads the root table from LayoutString; null when it holds no columns.</summary>
        internal GridEXTable Read()
        {
            if (string.IsNullOrWhiteSpace( LayoutString ))
            {
                return null;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml( LayoutString );
                XmlElement root = doc.GetElementsByTagName( "RootTable" ).OfType<XmlElement>().FirstOrDefault();
                GridEXTable t = root == null ? null : Read( root );
                return t != null && t.Columns.Count > 0 ? t : null;
            }
            catch (XmlException)
            {
                return null;
            }
        }

        private static string Field( XmlElement e, string name )
        {
            return e.HasAttribute( name ) ? e.GetAttribute( name ) : e[name]?.InnerText;
        }

        private static GridEXTable Read( XmlElement e )
        {
            GridEXTable t = new GridEXTable { Key = Field( e, "Key" ), Caption = Field( e, "Caption" ), DataMember = Field( e, "DataMember" ) };
            foreach (XmlElement c in e["Columns"]?.ChildNodes.OfType<XmlElement>() ?? Enumerable.Empty<XmlElement>())
            {
                GridEXColumn col = new GridEXColumn( Field( c, "Key" ) ?? Field( c, "DataMember" ) );
                col.DataMember = Field( c, "DataMember" ) ?? col.Key;
                if (Field( c, "Caption" ) != null)
                {
                    col.Caption = Field( c, "Caption" );
                }
                col.Visible = !"False".Equals( Field( c, "Visible" ), StringComparison.OrdinalIgnoreCase );
                col.Width = int.TryParse( Field( c, "Width" ), out int w ) ? w : 100;
                t.Columns.Add( col );
                col.position = int.TryParse( Field( c, "Position" ), out int p ) ? p : t.Columns.Count - 1;
            }
            foreach (XmlElement c in e["ChildTables"]?.ChildNodes.OfType<XmlElement>() ?? Enumerable.Empty<XmlElement>())
            {
                GridEXTable child = Read( c );
                child.ParentTable = t;
                t.ChildTables.Add( child );
            }
            return t;
        }
    }

    /// <summary>A row of the grid: a bound record (DataRow is the bound item) or the filter row.</summary>
    public class GridEXRow
    {
        internal GridEXRow( GridEX grid, GridEXTable table, int position, object item, RowType type )
        {
            GridEX = grid;
            Table = table;
            Position = position;
            DataRow = item;
            RowType = type;
            Cells = new GridEXCellCollection( this );
        }

        public GridEX GridEX { get; }
        public GridEXTable Table { get; }
        public int Position { get; }
        public int RowIndex => Position;
        public object DataRow { get; }
        public RowType RowType { get; }
        public GridEXCellCollection Cells { get; }
        public GridEXFormatStyle RowStyle { get; set; }

        public bool Expanded
        {
            get => GridEX.IsExpanded( this );
            set
            {
                if (value != Expanded)
                {
                    GridEX.ExpandRow( this, value );
                }
            }
        }

        public string GroupCaption => "";
        public bool IsVisible => true;

        public bool Selected
        {
            get => GridEX.IsSelected( this );
            set => GridEX.Select( this, value );
        }

        public GridEXRow Parent { get; internal set; }

        internal readonly Dictionary<GridEXColumn, GridEXFormatStyle> CellStyles = new Dictionary<GridEXColumn, GridEXFormatStyle>();

        internal GridEXFormatStyle CellStyle( GridEXColumn c )
        {
            return CellStyles.TryGetValue( c, out GridEXFormatStyle s ) ? s : null;
        }

        /// <summary>The rows of the child tables' lists on this row's item.</summary>
        public GridEXRow[] GetChildRows()
        {
            List<GridEXRow> rows = new List<GridEXRow>();
            if (RowType == RowType.Record && DataRow != null)
            {
                foreach (GridEXTable child in Table.ChildTables)
                {
                    IEnumerable list = TypeDescriptor.GetProperties( DataRow )[child.DataMember ?? child.Key ?? ""]?.GetValue( DataRow ) as IEnumerable;
                    int i = 0;
                    foreach (object o in list ?? new object[0])
                    {
                        rows.Add( new GridEXRow( GridEX, child, i++, o, RowType.Record ) { Parent = this } );
                    }
                }
            }
            return rows.ToArray();
        }

        public GridEXRow[] GetChildRecords()
        {
            return GetChildRows();
        }

        public void BeginEdit()
        {
        }

        public void EndEdit()
        {
            GridEX.Invalidate();
        }

        public void CancelEdit()
        {
        }
    }

    public class GridEXCellCollection : IEnumerable
    {
        private readonly GridEXRow row;

        internal GridEXCellCollection( GridEXRow row )
        {
            this.row = row;
        }

        public int Count => row.Table.Columns.Count;
        public GridEXCell this[int index] => new GridEXCell( row, row.Table.Columns[index] );
        public GridEXCell this[string key] => row.Table.Columns[key] == null ? null : new GridEXCell( row, row.Table.Columns[key] );
        public GridEXCell this[GridEXColumn column] => new GridEXCell( row, column );

        public IEnumerator GetEnumerator()
        {
            return row.Table.Columns.Select( c => new GridEXCell( row, c ) ).GetEnumerator();
        }
    }

    /// <summary>A cell: the column's value on the row's item, or the filter row's value for the column.</summary>
    public class GridEXCell
    {
        internal GridEXCell( GridEXRow row, GridEXColumn column )
        {
            Row = row;
            Column = column;
        }

        public GridEXRow Row { get; }
        public GridEXColumn Column { get; }
        public string ToolTipText { get; set; }

        public GridEXFormatStyle FormatStyle
        {
            get => Row.CellStyle( Column );
            set => Row.CellStyles[Column] = value;
        }

        public int ImageIndex
        {
            get => Row.GridEX.GetImageIndex( Row, Column );
            set => Row.GridEX.SetImageIndex( Row, Column, value );
        }

        public object Value
        {
            get => Row.RowType == RowType.FilterRow ? Row.GridEX.GetFilterValue( Column ) : Column.GetValue( Row.DataRow );
            set => Row.GridEX.SetCellValue( Row, Column, value );
        }

        public string Text
        {
            get => Row.RowType == RowType.FilterRow ? Convert.ToString( Value, CultureInfo.CurrentCulture ) ?? "" : Column.GetText( Value );
            set => Value = value;
        }
    }

    public class GridEXSelectedItem
    {
        private readonly GridEXRow row;

        internal GridEXSelectedItem( GridEXRow row )
        {
            this.row = row;
        }

        public RowType RowType => row.RowType;
        public int Position => row.Position;
        public GridEXTable Table => row.Table;

        public GridEXRow GetRow()
        {
            return row;
        }
    }

    public class GridEXSelectedItemCollection : ReadOnlyCollection<GridEXSelectedItem>
    {
        private readonly GridEX grid;

        internal GridEXSelectedItemCollection( GridEX grid, IList<GridEXSelectedItem> items )
            : base( items )
        {
            this.grid = grid;
        }

        public void Clear()
        {
            grid.ClearSelection();
        }

        public void Add( int position )
        {
            grid.Select( grid.GetRow( position ), true );
        }

        public void SelectAll()
        {
            grid.SelectAll();
        }
    }

    public class RowActionEventArgs : EventArgs
    {
        public RowActionEventArgs( GridEXRow row )
        {
            Row = row;
        }

        public GridEXRow Row { get; }
    }

    public class RowLoadEventArgs : RowActionEventArgs
    {
        public RowLoadEventArgs( GridEXRow row )
            : base( row )
        {
        }
    }

    public class RowActionCancelEventArgs : CancelEventArgs
    {
        public RowActionCancelEventArgs( GridEXRow row )
        {
            Row = row;
        }

        public GridEXRow Row { get; }
    }

    public class ColumnActionEventArgs : EventArgs
    {
        public ColumnActionEventArgs( GridEXColumn column )
        {
            Column = column;
        }

        public GridEXColumn Column { get; }
    }

    public class ColumnActionCancelEventArgs : CancelEventArgs
    {
        public ColumnActionCancelEventArgs( GridEXColumn column )
        {
            Column = column;
        }

        public GridEXColumn Column { get; }
    }

    public class EditingCellEventArgs : ColumnActionCancelEventArgs
    {
        public EditingCellEventArgs( GridEXColumn column, object value )
            : base( column )
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public class UpdatingCellEventArgs : ColumnActionCancelEventArgs
    {
        public UpdatingCellEventArgs( GridEXColumn column, object value )
            : base( column )
        {
            Value = value;
        }

        public object Value { get; set; }
    }

    public class GroupsChangedEventArgs : EventArgs
    {
    }

    public class RowDragEventArgs : EventArgs
    {
        public RowDragEventArgs( GridEXRow row )
        {
            Row = row;
        }

        public GridEXRow Row { get; }
    }

    /// <summary>Painting of a cell by the program: set Handled once it has drawn.</summary>
    public class DrawGridAreaEventArgs : EventArgs
    {
        private readonly DataGridViewCellPaintingEventArgs cell;

        internal DrawGridAreaEventArgs( DataGridViewCellPaintingEventArgs cell, GridEXRow row, GridEXColumn column, Font font, OwnerDrawnArea area )
        {
            this.cell = cell;
            Row = row;
            Column = column;
            Font = font;
            GridArea = area;
            ForeBrush = new SolidBrush( (cell.State & DataGridViewElementStates.Selected) != 0 ? cell.CellStyle.SelectionForeColor : cell.CellStyle.ForeColor );
        }

        public Graphics Graphics => cell.Graphics;
        public Rectangle Bounds => cell.CellBounds;
        public GridEXRow Row { get; }
        public GridEXColumn Column { get; }
        public Font Font { get; }
        public Brush ForeBrush { get; }
        public OwnerDrawnArea GridArea { get; }
        public StringFormat StringFormat { get; } = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter };
        public string Text => Convert.ToString( cell.FormattedValue, CultureInfo.CurrentCulture );
        public bool Handled { get; set; }

        public void PaintBackground()
        {
            cell.PaintBackground( cell.ClipBounds, (cell.State & DataGridViewElementStates.Selected) != 0 );
        }
    }

    public delegate void RowActionEventHandler( object sender, RowActionEventArgs e );
    public delegate void RowLoadEventHandler( object sender, RowLoadEventArgs e );
    public delegate void RowActionCancelEventHandler( object sender, RowActionCancelEventArgs e );
    public delegate void ColumnActionEventHandler( object sender, ColumnActionEventArgs e );
    public delegate void ColumnActionCancelEventHandler( object sender, ColumnActionCancelEventArgs e );
    public delegate void EditingCellEventHandler( object sender, EditingCellEventArgs e );
    public delegate void UpdatingCellEventHandler( object sender, UpdatingCellEventArgs e );
    public delegate void GroupsChangedEventHandler( object sender, GroupsChangedEventArgs e );
    public delegate void RowDragEventHandler( object sender, RowDragEventArgs e );
    public delegate void DrawGridAreaEventHandler( object sender, DrawGridAreaEventArgs e );
}
