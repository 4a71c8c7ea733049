using System;
using System.Drawing;
using System.Runtime.Serialization;
using Syncfusion.Windows.Forms.Grid;
using Eai.Shell.Desktop;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// The grid has to be bound to a cell model, which in fact controls most of its behaviors.
	/// I've inherited the cell model class in order to have an ellipsis cell, which creates a 
	/// table value editor dialog associated with the cell to be able to edit its value as an
	/// XML file.
	/// </summary>
	[Serializable]
	public class EaiEllipsisCellModel : GridTextBoxCellModel
	{
		/// <summary>
		/// Creates a new instance of EaiEllipsisCellModel through serialization.
		/// </summary>
		/// <param name="info">Object that stores all the data of the serialized EaiEllipsisCellModel.</param>
		/// <param name="context">Streaming context where the serialized object was stored.</param>
		protected EaiEllipsisCellModel(SerializationInfo info, StreamingContext context) : base(info, context) 
		{
			// The button bar size refers to the container that holds one or more cell buttons.
			// A cell button is the EaiEllipsisCellButton, which holds an icon that opens the
			// table value editor dialog.
			this.ButtonBarSize = new Size(20,20);
		}
		
		/// <summary>
		/// Creates a new instance of EaiEllipsisCellModel linked to the most base class of the grid.
		/// </summary>
		/// <param name="grid">The grid this cell model will be bound to.</param>
		public EaiEllipsisCellModel(GridModel grid) : base(grid) 
		{}

		/// <summary>
		/// Creates an appropriate cell renderer to draw the specific cells of this cell model.
		/// </summary>
		/// <param name="control">The GridControl which requests the cell renderer.</param>
		/// <returns>An EaiEllipsisCellRenderer to draw the cells, bound to the provided grid.</returns>
		public override GridCellRendererBase CreateRenderer(GridControlBase control)
		{
			// Each grid control gets its own renderer, and the renderer's constructor adds the
			// ellipsis button.
			return new EaiEllipsisCellRenderer (control, this);
		}

		/// <summary>
		/// Returns the client size of the cells and includes the button bar, otherwise the button
		/// would overlap the edit portion of the cells.
		/// </summary>
		/// <param name="g">Graphic engine, in memory.</param>
		/// <param name="rowIndex">Row index of the queried cell.</param>
		/// <param name="colIndex">Column index of the queried cell.</param>
		/// <param name="style">Grid style bound to the queried cell.</param>
		/// <param name="GridQueryBounds">Query bounds retrieved when querying the non-client size.</param>
		/// <returns>Client size of the cell, including the button bar.</returns>
		protected override Size OnQueryPrefferedClientSize(Graphics g, int rowIndex, int colIndex, GridStyleInfo style, GridQueryBounds GridQueryBounds)
		{
			// The base computes the text size; the width is then grown to make room for the
			// button.
			Size sz = base.OnQueryPrefferedClientSize (g, rowIndex, colIndex, style, GridQueryBounds);
			// The 20 here must match the 20-pixel button width in
			// EaiEllipsisCellRenderer.OnLayout, or autosized cells will clip the text or leave a
			// gap. For example, text needing 80 by 16 gives 100 by 16.
			return new Size(sz.Width + 20, sz.Height);
		}
	}
}
