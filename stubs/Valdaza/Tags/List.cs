// Plain stand-in for the Valdaza engine's lists (Valdaza.Kernel.Tags.List): a list holds its columns and its items
// (rows of cells), and ListHelper walks headers, rows and cells through the device's renderer callbacks.
using System.Collections;
using System.Collections.Generic;
using Valdaza.Kernel.Core.Compiler;
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.CoreEnums;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Render;

namespace Valdaza.Kernel.Tags.List
{
    public class ValdazaList : ValdazaRenderChainedElement
    {
        public ValdazaList( string tagName = "list" ) : base( tagName ) {}

        public ValdazaItem this[ int index ] => Children.FindAll( c => c is ValdazaItem )[index] as ValdazaItem;

        public ValdazaColumn GetColumn( int index )
        {
            var columns = Children.FindAll( c => c is ValdazaColumn );
            return index < columns.Count ? (ValdazaColumn)columns[index] : null;
        }
    }

    public class ValdazaColumn : ValdazaRenderChainedElement
    {
        public ValdazaColumn() : base( "column" ) {}
        public void Compile( ProgCompileContext cc, bool force ) {}
        public object GetBindingValue( ProgEvalContext ev ) { return this["binding"] == null ? null : ev.Evaluate( this["binding"] ); }
        public string GetPrompt( ProgEvalContext ev ) { return this["prompt"]; }
        public string GetValue( ProgEvalContext ev ) { return GetStringValue( GetBindingValue( ev ), ev ); }
        public string GetHeading( ProgEvalContext ev ) { return this["heading"]; }
        public bool GetNoWrap() { return Bool( "nowrap" ) ?? false; }
        public bool GetConditionResult( RenderingContext ctx ) { return Bool( "condition" ) ?? true; }
        public string GetWidth( ProgEvalContext ev ) { return this["width"]; }
        public ValdazaAlignEnum? GetAlign( ProgEvalContext ev ) { return Enum<ValdazaAlignEnum>( "align" ); }
    }

    public class ValdazaItem : ValdazaRenderElement
    {
        public ValdazaItem() : base( "item" ) {}
        public IEnumerator GetChildrenEnumerator() { return Children.GetEnumerator(); }
        public string GetPrompt( ProgEvalContext ev ) { return this["prompt"]; }
        public object GetValueObject( ProgEvalContext ev ) { return this["value"]; }
        public string GetHeight( ProgEvalContext ev ) { return this["height"]; }
        public ValdazaVAlignEnum? GetVAlign( ProgEvalContext ev ) { return Enum<ValdazaVAlignEnum>( "valign" ); }
    }

    public class ValdazaCell : ValdazaRenderElement
    {
        public ValdazaCell() : base( "cell" ) {}
        public string GetPrompt( ProgEvalContext ev ) { return this["prompt"]; }
        public object GetValueObject( ProgEvalContext ev ) { return this["value"]; }
        public bool GetNoWrap( ProgEvalContext ev ) { return Bool( "nowrap" ) ?? false; }
        public string GetWidth( ProgEvalContext ev ) { return this["width"]; }
        public string GetHeight( ProgEvalContext ev ) { return this["height"]; }
        public ValdazaAlignEnum? GetAlign( ProgEvalContext ev ) { return Enum<ValdazaAlignEnum>( "align" ); }
        public ValdazaVAlignEnum? GetVAlign( ProgEvalContext ev ) { return Enum<ValdazaVAlignEnum>( "valign" ); }
        public string GetColSpan() { return this["colspan"]; }
    }

    public static class ListHelper
    {
        public interface ListRenderer
        {
            void RenderListStart( RenderingContext ctx, ListData data );
            void RenderListEnd( RenderingContext ctx, ListData data );
            void RenderHeadersStart( RenderingContext ctx, ListData data );
            void RenderHeadersCell( RenderingContext ctx, CellData cellData, ListData data );
            void RenderHeadersEnd( RenderingContext ctx, ListData data );
            void RenderRowStart( RenderingContext ctx, RowData rowData, ListData data );
            void RenderCell( RenderingContext ctx, RowData rowData, CellData cellData, ListData data );
            void RenderRowEnd( RenderingContext ctx, RowData rowData, ListData data );
            void RenderDefaultRow( RenderingContext ctx, ListData data );
            void RenderFootersStart( RenderingContext ctx, ListData data );
            void RenderFootersCell( RenderingContext ctx, CellData cellData, ListData data );
            void RenderFootersEnd( RenderingContext ctx, ListData data );
        }

        public class ListData
        {
            public valdaza_listBase list;
            public object userData;
            /// <summary>The list's columns, in order; null when it has none.</summary>
            public ValdazaRenderContainerElement Columns;
        }

        public class RowData
        {
            public int rowIndex;
            public ValdazaItem item;
        }

        public class CellData
        {
            public ValdazaColumn column;
            public ValdazaCell cell;
            public int columnIndex;
            public ValdazaRenderElement nextedElement;
            public object value;
        }

        public static ListData InitListData( RenderingContext ctx, valdaza_listBase list, bool withColumns )
        {
            var data = new ListData { list = list };
            var columns = list.Children.FindAll( c => c is ValdazaColumn );
            if( columns.Count > 0 )
                data.Columns = new ValdazaRenderContainerElement( "columns" ).Add( columns.ToArray() );
            return data;
        }

        /// <summary>The table's columns: the list's shown columns, else the most cells of an item.</summary>
        public static int CountColumn( RenderingContext ctx, ListData data )
        {
            var count = 0;
            if( data.Columns != null )
                foreach( ValdazaColumn column in data.Columns.Children )
                    count += column.GetConditionResult( ctx ) ? 1 : 0;
            else
                foreach( var item in data.list.Children )
                    count = item is ValdazaItem ? System.Math.Max( count, item.ChildrenCount ) : count;
            return count;
        }

        /// <summary>Headers from the columns' headings, then a row per record of the data source (cells from the columns'
        /// bindings) or per item (its cells); row indexes count the header row.</summary>
        public static void RenderList( ListHelper.ListRenderer renderer, RenderingContext ctx, valdaza_listBase list, bool withFooters, ListData data )
        {
            var ev = ctx.EvalContext;
            var columns = new List<ValdazaColumn>();
            if( data.Columns != null )
                foreach( ValdazaColumn column in data.Columns.Children )
                    columns.Add( column );
            renderer.RenderListStart( ctx, data );
            var rowIndex = 0;
            if( columns.Exists( c => c.GetHeading( ev ) != null ) )
            {
                renderer.RenderHeadersStart( ctx, data );
                for( var i = 0; i < columns.Count; i++ )
                    if( columns[i].GetConditionResult( ctx ) )
                        renderer.RenderHeadersCell( ctx, new CellData { column = columns[i], columnIndex = i }, data );
                renderer.RenderHeadersEnd( ctx, data );
                rowIndex++;
            }
            var first = rowIndex;
            if( list.GetDataSource( ctx ) is IEnumerable records )
                foreach( var record in records )
                {
                    ev.PushThis( record );
                    var row = new RowData { rowIndex = rowIndex++ };
                    renderer.RenderRowStart( ctx, row, data );
                    for( var i = 0; i < columns.Count; i++ )
                        if( columns[i].GetConditionResult( ctx ) )
                            renderer.RenderCell( ctx, row, new CellData { column = columns[i], columnIndex = i, value = columns[i].GetBindingValue( ev ), nextedElement = columns[i].Children.Find( c => c is ValdazaRenderElement ) as ValdazaRenderElement }, data );
                    renderer.RenderRowEnd( ctx, row, data );
                    ev.PopThis();
                }
            else
                foreach( var child in list.Children )
                    if( child is ValdazaItem item )
                    {
                        var row = new RowData { rowIndex = rowIndex++, item = item };
                        renderer.RenderRowStart( ctx, row, data );
                        for( var i = 0; i < item.ChildrenCount; i++ )
                            if( item.Children[i] is ValdazaCell cell && ( i >= columns.Count || columns[i].GetConditionResult( ctx ) ) )
                                renderer.RenderCell( ctx, row, new CellData { cell = cell, column = i < columns.Count ? columns[i] : null, columnIndex = i, value = cell.GetValueObject( ev ) ?? cell.GetPrompt( ev ), nextedElement = cell.Children.Find( c => c is ValdazaRenderElement ) as ValdazaRenderElement }, data );
                        renderer.RenderRowEnd( ctx, row, data );
                    }
            if( rowIndex == first )
                renderer.RenderDefaultRow( ctx, data );
            renderer.RenderListEnd( ctx, data );
        }
    }
}
