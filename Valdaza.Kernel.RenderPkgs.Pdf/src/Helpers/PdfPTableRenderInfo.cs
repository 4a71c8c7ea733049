/*
 * Gathers sizing and style state for one iTextSharp PdfPTable while it is being built, then turns
 * it into column widths and row minimum heights. Callers record each row's first cell with
 * UpdateRowCount, and the first width or height given for each column or row with SetColumnWidth
 * or SetRowHeight; later values are ignored unless force is true. InitStyle reads the element's
 * style from the rendering context's "StyleContext" extender. SizeReconciliation runs once the
 * cells are in the table, because it needs the table's rows and natural height.
 */
using Valdaza.Kernel.Core.CoreElements;
using Valdaza.Kernel.Core.Render;
using Valdaza.Kernel.Tags.Style;
using Valdaza.Kernel.Tags.Style.Helpers;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Ubiquis.Kernel.Collections;

namespace Valdaza.Kernel.RenderPkgs.Pdf.Helpers
{
    internal class PdfPTableRenderInfo
    {
        #region fields
        /// <summary>
        /// Maps a long row index to that row's height string; an index with no entry means no
        /// height was given.
        /// </summary>
        readonly UbiHashtable _rowHeight;
        /// <summary>
        /// Maps a long row index to the first cell recorded for that row.
        /// </summary>
        readonly UbiHashtable _rowCell;
        ValdazaStyleContext.StyleDesc _styleDescStandard;
        #endregion

        public int Padding { get; set; } = 4;
        public int Spacing { get; set; } = 2;
        public int VerticalAlign { get; set; } = 5;

        public PdfPTableRenderInfo(PdfPTable table, int nbColumn)
        {
            Table = table;
            ColumnWidth = new string[nbColumn];
            _rowHeight = new UbiHashtable();
            _rowCell = new UbiHashtable();
            // A null entry means the column has no width yet, which lets the first SetColumnWidth
            // call take effect.
            for (int i = 0; i < nbColumn; i++) ColumnWidth[i] = null;
            ColumnCount = nbColumn;
        }

        public void UpdateRowCount(long rowIdx, PdfPCell cell)
        {
            // RowCount is the highest index seen plus one, so skipped indices still count: calls
            // with row 1 and then row 4 give 5.
            if (rowIdx + 1 > RowCount) RowCount = rowIdx + 1;
            // Only the first cell given for a row is kept; later cells for that row are ignored.
            if (_rowCell[rowIdx] == null) _rowCell[rowIdx] = cell;
        }
        public PdfPCell GetRowCell(long rowIdx)
        {
            return (PdfPCell)_rowCell[rowIdx];
        }

        public string GetColumnWidth(int columnIdx)
        {
            return ColumnWidth[columnIdx];
        }
        public string GetRowHeight(long rowIdx)
        {
            return (string)_rowHeight[rowIdx];
        }
        public void SetColumnWidth(int columnIdx, string width)
        {
            SetColumnWidth(columnIdx, width, false);
        }
        public void SetColumnWidth(int columnIdx, string width, bool force)
        {
            // The first width given wins; force lets a caller overwrite it.
            if ((ColumnWidth[columnIdx] == null) | force)
            {
                ColumnWidth[columnIdx] = width;
            }
        }
        public void SetRowHeight(long rowIdx, string height)
        {
            SetRowHeight(rowIdx, height, false);
        }
        public void SetRowHeight(long rowIdx, string height, bool force)
        {
            if ((_rowHeight[rowIdx] == null) | force)
            {
                _rowHeight[rowIdx] = height;
            }
        }

        public void InitStyle(RenderingContext ctx, ValdazaRenderElement elm)
        {
            // The cast assumes the "StyleContext" extender is a ValdazaStyleContext.
            ValdazaStyleContext styleContext = (ValdazaStyleContext)ctx.GetExtender("StyleContext");
            StyleTab = styleContext.GetStyleFor(elm);
            if (StyleTab != null)
            {
                // When no style is found, StyleElmStandard keeps its previous value, which is null
                // on a fresh instance.
                _styleDescStandard = StyleTab.GetStyleDesc("standard");
                StyleElmStandard = _styleDescStandard.StyleElement;
            }
        }

        // Style
        public ValdazaStyleContext.StyleTab StyleTab { get; private set; }
        public ValdazaStyleElement StyleElmStandard { get; private set; }

        // Table's column width
        public string[] ColumnWidth { get; }

        // Table's alignment
        public int HorizontalAlign { get; set; }                // Le alignement choisit par l'utilisateur

        // Render Table's object
        public PdfPTable Table { get; }                         // Table en cours de constitution

        // Bordure
        public int Border { get; set; }                         // Bordure à appliquer selon le mode de définition (SOLID, DASH ...)
        public int BorderWidth { get; set; }                    // Largeur de la bordure
        public BaseColor BorderColor { get; set; }                  // Couleur de la bordure
        public BaseColor BgColor { get; set; }                      // Couleur de fond
        public long RowCount { get; private set; }
        public int ColumnCount { get; set; }

        public void SizeReconciliation(RenderingContext ctx, string tableTargetHeight)
        {
            PdfPTable currentTable = Table;
            float[] widths = new float[ColumnCount];
            float targetFullWidth = 0;
            // The reference width is the table's TotalWidth, but a nonzero WidthPercentage
            // replaces it with the A4 page width.
            if (currentTable.TotalWidth != 0)
                targetFullWidth = currentTable.TotalWidth;
            if (currentTable.WidthPercentage != 0) targetFullWidth = PageSize.A4.Width; // Largeur de la page
            float total = 0;
            int nbCalc = 0;
            for (int columnIndex = 0; columnIndex < ColumnCount; columnIndex++)
            {
                // -1 marks a column that has no width yet, so the fill loop below can find it.
                widths[columnIndex] = -1;
                if (ColumnWidth[columnIndex] != null)
                {
                    // Percentage widths are used as they are.
                    if (ColumnWidth[columnIndex].IndexOf("%") >= 0)
                    {
                        widths[columnIndex] = DeviceBaseElement.toDimension(ColumnWidth[columnIndex]);
                        total += widths[columnIndex];
                        nbCalc++;
                    }
                    else
                    {
                        // Absolute widths become a percentage of the reference width, so 150
                        // against a reference width of 600 gives 25.
                        float calc = DeviceBaseElement.toDimension(ColumnWidth[columnIndex]) / targetFullWidth * 100;
                        widths[columnIndex] = calc;
                        total += widths[columnIndex];
                        nbCalc++;
                    }
                }
            }

            if (nbCalc != ColumnCount)
            {
                // The percentage left over is shared equally among columns with no width: with 4
                // columns and two set widths totalling 60, the other two get 20 each.
                float itemWidth = (100 - total) / (ColumnCount - nbCalc);
                for (int columnIndex = 0; columnIndex < ColumnCount; columnIndex++)
                {
                    if (widths[columnIndex] == -1)
                    {
                        widths[columnIndex] = itemWidth;
                    }
                }
            }

            currentTable.SetWidths(widths);
            // Row heights are computed here so that TotalHeight gives the table's natural height
            // before any rows are stretched.
            currentTable.CalculateHeightsFast();
            float tableHeigth = currentTable.TotalHeight;
            float targetHeight = tableHeigth;
            if (tableTargetHeight != null)
            {
                // targetHeight becomes the extra height needed beyond the natural height. For a
                // percentage, the target is taken from the A4 page height: 50% of about 842 is
                // 421, and minus a natural height of 300 that leaves 121.
                if (DeviceBaseElement.isDimensionPercent(tableTargetHeight))
                    targetHeight = PageSize.A4.Height * DeviceBaseElement.toDimension(tableTargetHeight) / 100 - tableHeigth;
                else
                    targetHeight = DeviceBaseElement.toDimension(tableTargetHeight) - tableHeigth;
            }
            else
                targetHeight = 0; // on économise du temps
            // When no target height is given, targetHeight is 0 and no row is changed.
            if (targetHeight != 0)
            {
                for (int rowIdx = 0; rowIdx < currentTable.Rows.Count; rowIdx++)
                {
                    PdfPRow row = currentTable.GetRow(rowIdx);
                    if (row != null)
                    {
                        // Only the row's first cell gets a MinimumHeight, and that sets how tall
                        // the row is drawn.
                        PdfPCell cell = row.GetCells()[0];
                        if (cell != null)
                        {
                            string height = (string)_rowHeight[(long)rowIdx];
                            // A row with no recorded height gets an equal share of the extra
                            // height, such as 121 / 4 = 30.25. A percentage height gets that
                            // fraction of the extra. A row with an absolute height is left
                            // unchanged.
                            if (height == null)
                                cell.MinimumHeight = targetHeight / currentTable.Rows.Count;
                            else if (DeviceBaseElement.isDimensionPercent(height))
                                cell.MinimumHeight = targetHeight * DeviceBaseElement.toDimension(height) / 100;
                        }
                    }
                }
            }
        }
    }
}
