/*
 * Renders a list element as an iTextSharp PdfPTable. BeginRender builds the table and pushes it on
 * the canvas. It then drives ListHelper.RenderList, passing this class as the ListRenderer, so
 * that RenderHeadersCell and RenderCell are called back for each cell and add a PdfPCell to the
 * table at the top of the canvas stack. Table-wide settings (border, padding, alignment, style)
 * live in a PdfPTableRenderInfo stored in data.userData, which _createTable fills and every
 * callback reads. After rendering, row and column sizes are reconciled and the table is added to
 * the enclosing canvas element.
 */
using System;

using Valdaza.Kernel.RenderPkgs.Common;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Core.CoreElements;
using iTextSharp.text.pdf;
using iTextSharp.text;

using Valdaza.Kernel.Tags.Render;
using Valdaza.Kernel.Tags.List;
using Valdaza.Kernel.RenderPkgs.Pdf.Helpers;
using Valdaza.Kernel.Tags.Style;
using Valdaza.Kernel.Core.Compiler;

namespace Valdaza.Kernel.RenderPkgs.Pdf
{
	public class DeviceBaseList : DeviceBaseElement, ListHelper.ListRenderer
	{
		public override ValdazaRenderResult BeginRender(RenderingContext ctx, ValdazaRenderElement elm)
		{
            ProgEvalContext theContext = ctx.EvalContext;
			valdaza_listBase mylist = (valdaza_listBase)elm;
			DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
			// Starts the table on a fresh line. A second new line after the table separates it
			// from what follows.
			canvas.StartNewLine(1);
			
			ListHelper.ListData data = ListHelper.InitListData(ctx, mylist, true);
			data.list = mylist;
			
			IElement element = null;
			int nbColumn = ListHelper.CountColumn(ctx, data);

            // _createTable must run before RenderList, because the cell callbacks cast
            // data.userData to PdfPTableRenderInfo.
            PdfPTable table = _createTable(ctx, data, nbColumn);
            canvas.Push(table);
			element = table;

			Exception exception = null;
			// On success the saved context is discarded; on failure it is restored. The exception
			// is kept and rethrown only after the table has been popped and added, so the canvas
			// stack stays balanced.
			try
			{
				ctx.SaveContext();
				ListHelper.RenderList(this, ctx, mylist, false, data);
				ctx.UndoSaveContext();
			}
			catch (Exception ex)
			{
				// nothing to do, but I need the restore context
				ctx.RestoreContext();
				exception = ex;
			}

            string listHeight = mylist.GetHeight(theContext);
			((PdfPTableRenderInfo)data.userData).SizeReconciliation(ctx, listHeight);
			canvas.Pop();
			
			// Add the list to the structure in place
			canvas.AddChild(element);
			canvas.StartNewLine(10);
			if (exception != null)
				throw exception;

			return ValdazaRenderResult.VALDAZA_OK;
		}

        /// <summary>
        /// Creates the table with nbColumn columns and its render info, and stores the info in
        /// data.userData for the callbacks. Borders default to none with width 0. A border
        /// attribute that parses to non-zero (an unparsable one counts as 1) switches to a box
        /// border.
        /// </summary>
        internal static PdfPTable _createTable(RenderingContext ctx, ListHelper.ListData data, int nbColumn)
        {
            ProgEvalContext theContext = ctx.EvalContext;
            valdaza_listBase theDataList = data.list;
            PdfPTable table = new PdfPTable(nbColumn);
            PdfPTableRenderInfo info = new PdfPTableRenderInfo(table, nbColumn);
            data.userData = info;

            // With SplitLate off, a row that does not fit is split on the current page instead of
            // being moved whole to the next page.
            table.SplitLate = false;
            info.InitStyle(ctx, data.list);

            string cellpadding = theDataList.GetCellPadding();
            if (cellpadding != null)
                info.Padding = toInt(cellpadding);
            string cellSpacing = theDataList.GetCellSpacing();
            if (cellSpacing != null)
                info.Spacing = toInt(cellSpacing);

            string width = theDataList.GetWidth(theContext);
            if (width != null)
            {
                // A width containing '%' sets the percentage of available width, for example "80%"
                // gives 80. Otherwise the value is an absolute total width.
                if (width.IndexOf("%") >= 0)
                    table.WidthPercentage = toDimension(width);
                else
                    table.TotalWidth = toDimension(width);
            }
            info.Border = Rectangle.NO_BORDER;
            info.BorderWidth = 0;
            info.BorderColor = null;

            string border = theDataList.GetBorder();
            if (border != null)
            {
                info.BorderWidth = toInt(border, 1);
                if (info.BorderWidth != 0)
                    info.Border = Rectangle.BOX;
            }

            string borderColor = data.list.GetBorderColor();
            if (borderColor != null)
                info.BorderColor = toColor(borderColor);

            // A width from the style element is applied after the list's own width, so it
            // overrides it.
            if (info.StyleElmStandard != null)
            {
                width = info.StyleElmStandard.Width;
                if (width != null)
                {
                    if (width.IndexOf("%") >= 0)
                        table.WidthPercentage = toDimension(width);
                    else
                        table.TotalWidth = toDimension(width);
                }
            }

            info.HorizontalAlign = PdfPCell.ALIGN_LEFT;
            info.VerticalAlign = PdfPCell.ALIGN_MIDDLE;
            return table;
        }

        /// <summary>
        /// Builds one body cell. It starts from the table defaults, then applies column settings,
        /// row settings and cell settings in that order, so later ones override earlier ones. The
        /// cell's content is rendered into it while it sits on the canvas stack, and the cell is
        /// then added to the table.
        /// </summary>
        public void RenderCell(RenderingContext ctx, ListHelper.RowData rowData, ListHelper.CellData cellData, ListHelper.ListData data)
		{
			ProgEvalContext theContext = ctx.EvalContext;
			DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
			PdfPTableRenderInfo info = (PdfPTableRenderInfo)data.userData;
			
			PdfPCell iCell = new PdfPCell();
			if (cellData.column != null && cellData.column.GetNoWrap())
				iCell.NoWrap = true;
            else if (cellData.cell != null && cellData.cell.GetNoWrap(theContext))
                iCell.NoWrap = true;

			iCell.Border = info.Border;
			iCell.BorderWidth = info.BorderWidth;
			iCell.BorderColor = info.BorderColor;

			iCell.VerticalAlignment = info.VerticalAlign;
			iCell.HorizontalAlignment = info.HorizontalAlign;
			iCell.Padding = info.Padding;
			
			// Add any defined style element
			info.UpdateRowCount(rowData.rowIndex, iCell);

			// Counts the columns before this one whose condition is false. Their cells are not in
			// the table, so width indexes shift left. For example, column 3 with column 1 hidden
			// sets the width of table column 2.
			int shiftedDown = 0;
			if (data.Columns != null)
			{
				int columnIndex = 0;
				for (; (columnIndex < data.Columns.ChildrenCount) && (columnIndex < cellData.columnIndex); columnIndex++)
				{
					if (!((ValdazaColumn)data.Columns.Children[columnIndex]).GetConditionResult(ctx))
						shiftedDown++;
				}
			}

			if (cellData.column != null)
			{
                if (cellData.column.GetWidth(theContext) != null)
                {
                    info.SetColumnWidth(cellData.columnIndex - shiftedDown, cellData.column.GetWidth(theContext));
                }
                if (cellData.column.GetAlign(theContext) != null && cellData.column.GetAlign(theContext).HasValue)
                {
                    iCell.HorizontalAlignment = toAlign(cellData.column.GetAlign(theContext));
                }
			}

			if (rowData.item != null)
			{
				if (rowData.item.GetHeight(theContext) != null)
				{
                    string rowHeight = rowData.item.GetHeight(theContext);
					info.SetRowHeight(rowData.rowIndex, rowHeight);

					// Only absolute heights become a minimum cell height; percentages are left to
					// the size reconciliation.
					if (!isDimensionPercent(rowHeight))
                        iCell.MinimumHeight = toDimension(rowHeight);
				}

                if (rowData.item.GetVAlign(theContext) != null && rowData.item.GetVAlign(theContext).HasValue)
                {
                    iCell.VerticalAlignment = toVAlign(rowData.item.GetVAlign(theContext));
                }
			}

			if (cellData.cell != null)
			{
                if (cellData.cell.GetWidth(theContext) != null)
                {
                    info.SetColumnWidth(cellData.columnIndex - shiftedDown, cellData.cell.GetWidth(theContext));
                }
                if (cellData.cell.GetHeight(theContext) != null)
                {
                    string rowHeight = cellData.cell.GetHeight(theContext);
                    info.SetRowHeight(rowData.rowIndex, rowHeight);
                    if (!isDimensionPercent(rowHeight))
                        iCell.MinimumHeight = toDimension(rowHeight);
                }
                if (cellData.cell.GetAlign(theContext) != null && cellData.cell.GetAlign(theContext).HasValue)
                {
                    iCell.HorizontalAlignment = toAlign(cellData.cell.GetAlign(theContext));
                }

                if (cellData.cell.GetVAlign(theContext) != null && cellData.cell.GetVAlign(theContext).HasValue)
				{
					iCell.VerticalAlignment = toVAlign(cellData.cell.GetVAlign(theContext));
				}
				// An unparsable colspan gives 0.
				if (cellData.cell.GetColSpan() != null)
					iCell.Colspan = toInt(cellData.cell.GetColSpan());
			}

			bool hasFont = false;
			if (info.StyleElmStandard != null)
			{
				ValdazaStyleElement styleElm = info.StyleElmStandard;
				String bgColor = null;
				// Odd row indexes use the alternate background and font, even ones the standard
				// ones.
				bool isAlternate = (rowData.rowIndex % 2 != 0);
				if (!isAlternate)
					bgColor = styleElm.StandardRowBgColor;
				else
					bgColor = styleElm.AlternateRowBgColor;
				if (bgColor != null)
					iCell.BackgroundColor = toColor(bgColor);
				// The font is popped only if a push actually happened, which keeps the canvas font
				// stack balanced.
				hasFont = canvas.PushFont(styleElm, false, false, isAlternate) != null;
			}

			iCell.UseAscender = true;
			iCell.UseDescender = false;
			canvas.Push(iCell);
			// Table stack mode is active only while the cell's content renders, and it is popped
			// before the cell itself.
			canvas.PushStackMode(DeviceCanvas.StackMode.Table);

			// A nested element in the column takes precedence over a plain value; with neither,
			// the cell stays empty.
			if (cellData.nextedElement != null)
			{
				// handle nested elements in the <valdaza_column> element
				ctx.RenderEngine.RenderElement(ctx, cellData.nextedElement, false, null, null, false);
			}
			else if (cellData.value != null)
			{
				canvas.CreateNewText(cellData.value.ToString());
			}
			if (hasFont)
				canvas.PopFont();

			canvas.PopStackMode();
			canvas.Pop();

			canvas.AddChild(iCell);
		}

		/// <summary>
		/// Builds a header cell from the column heading, using the caption font and background of
		/// the style. Row index 0 is passed to the row counter. Here cellData.column is
		/// dereferenced without a null check, so a header cell needs a column.
		/// </summary>
		public void RenderHeadersCell(RenderingContext ctx, ListHelper.CellData cellData, ListHelper.ListData data)
		{
			DeviceCanvas canvas = (DeviceCanvas)ctx.Canvas;
			PdfPTableRenderInfo info = (PdfPTableRenderInfo)data.userData;

			PdfPCell iCell = new PdfPCell();
			if (cellData.column != null && cellData.column.GetNoWrap())
				iCell.NoWrap = true;
			info.UpdateRowCount(0, iCell);
			
			String label = cellData.column.GetHeading(ctx.EvalContext);
			bool hasFont = false;
			if (info.StyleElmStandard != null)
			{
				ValdazaStyleElement styleElm = info.StyleElmStandard;
				hasFont = canvas.PushFont(styleElm, true, false, false) != null;
				String bgColor = styleElm.CaptionBgColor;
				if (bgColor != null)
					iCell.BackgroundColor = toColor(bgColor);

			}
			iCell.UseAscender = true;
			iCell.UseDescender = false;
			canvas.Push(iCell);
			canvas.CreateNewText(label);
			if (hasFont)
				canvas.PopFont();
			canvas.Pop();
			
			canvas.AddChild(iCell);
		}

		public override ValdazaRenderResult EndRender(RenderingContext ctx, ValdazaRenderElement elm)
		{
			return ValdazaRenderResult.VALDAZA_OK;
		}

		/// <summary>
		/// This and the other empty callbacks add nothing to the PDF. The table groups the added
		/// cells into rows of nbColumn on its own.
		/// </summary>
		public void RenderListStart(RenderingContext ctx, ListHelper.ListData data)
		{
		}

		public void RenderListEnd(RenderingContext ctx, ListHelper.ListData data)
		{
			
		}

		public void RenderDefaultRow(RenderingContext ctx, ListHelper.ListData data)
		{
		}

		public void RenderRowStart(RenderingContext ctx, ListHelper.RowData rowData, ListHelper.ListData data)
		{
		}

		public void RenderRowEnd(RenderingContext ctx, ListHelper.RowData rowData, ListHelper.ListData data)
		{
		}

		public override ValdazaRenderResult RenderChild(RenderingContext ctx, ValdazaRenderElement elm)
		{
			return ValdazaRenderResult.VALDAZA_OK;
		}

		public void RenderFootersStart(RenderingContext ctx, ListHelper.ListData data)
		{
		}

		public void RenderFootersCell(RenderingContext ctx, ListHelper.CellData cellData, ListHelper.ListData data)
		{
		}

		public void RenderFootersEnd(RenderingContext ctx, ListHelper.ListData data)
		{
		}

		/// <summary>
		/// Marks the first row as a header, so iTextSharp repeats it at the top of each page the
		/// table spans.
		/// </summary>
		public void RenderHeadersEnd(RenderingContext ctx, ListHelper.ListData data)
		{
                ((PdfPTableRenderInfo)data.userData).Table.HeaderRows = 1;
        }

		public void RenderHeadersStart(RenderingContext ctx, ListHelper.ListData data)
		{
		}
	}
}
