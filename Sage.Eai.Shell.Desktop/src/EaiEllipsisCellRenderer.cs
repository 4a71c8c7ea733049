using System.Drawing;
using Syncfusion.Windows.Forms.Grid;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// This class is in charge of rendering the non-client portions of a grid cell and adding the
	/// HILIGHT ellipsis button.
	/// </summary>
	public class EaiEllipsisCellRenderer : GridTextBoxCellRenderer
	{
		/// <summary>
		/// Creates a new instance of EaiEllipsisCellRenderer to draw the non-client portion of a grid
		/// cell.
		/// </summary>
		/// <param name="grid">The grid control that holds all the stuff.</param>
		/// <param name="cellModel">The cell model that sets the non-client style.</param>
		public EaiEllipsisCellRenderer(GridControlBase grid, GridTextBoxCellModel cellModel) : base(grid, cellModel) 
		{
			// Exactly one button is added, which is why OnLayout fills only buttonsBounds[0].
			this.AddButton(new EaiEllipsisCellButton(this));
		}

		/// <summary>
		/// Gives the last chance to modify the style info, in case you wish a dynamic style setup.
		/// </summary>
		/// <param name="e">Grid event arguments back to the caller, which refer to the modified cells.</param>
		public override void OnPrepareViewStyleInfo (GridPrepareViewStyleInfoEventArgs e)
		{
			// The style refers to the non-client portion of the cell.
			// --> The ellipsis buttons always show up.
			e.Style.ShowButtons = GridShowButtons.Show;
			// --> The cell is clickable.
			e.Style.Clickable = true;
			// --> The text alignment inside the cell is Left.
			e.Style.TextAlign = GridTextAlign.Left;
			// --> The vertical alignment is Middle.
			e.Style.VerticalAlignment = GridVerticalAlignment.Middle;			
			// --> The text MUST NOT wrap, otherwise the whole XML will show up incorrectly.
			e.Style.WrapText = false;
		}
		
		/// <summary>
		/// Prepares the place, or the layout, for the cell button.
		/// </summary>
		/// <param name="rowIndex">Row index of the cell that will display the ellipsis button.</param>
		/// <param name="colIndex">Column index of the cell that will display the ellipsis button.</param>
		/// <param name="style">The grid style associated with the cell that will display the ellipsis button.</param>
		/// <param name="innerBounds">A rectangle object that holds the cell bounds relative to the client area of the grid.</param>
		/// <param name="buttonsBounds">Bounds of the ellipsis button.</param>
		/// <returns>The inner bounds, which represent where the editing mode will draw its controls.</returns>
		protected override Rectangle OnLayout(int rowIndex, int colIndex, GridStyleInfo style, Rectangle innerBounds, Rectangle[] buttonsBounds)
		{
			// The button takes a 20-pixel strip at the right edge, spanning the full inner height.
			Rectangle rtButton = Rectangle.FromLTRB(innerBounds.Right - 20, innerBounds.Top,
													innerBounds.Right, innerBounds.Bottom);

			// Assuming there is only one ellipsis button per cell.
			buttonsBounds[0] = GridUtil.CenterInRect(rtButton, new Size(20, 20));

			// The edit portion of the cell is reduced in width by the button bar width.
			innerBounds.Width = innerBounds.Width - 20;
			// The returned rectangle is what is left for text and editing. If the cell is narrower
			// than 20 pixels, this width becomes zero or negative, and the button strip starts
			// left of the cell.
			return innerBounds;
		}
	}
}
