using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Drawing;
using Syncfusion.Windows.Forms.Grid;
using Eai.Shell.Desktop;

namespace Eai.Shell.Desktop
{
	/// <summary>
	/// Represents an ellipsis button, which allows to integrate the grid with a table value editor dialog.
	/// </summary>
	public class EaiEllipsisCellButton : GridCellButton
	{
		/// <summary>
		/// Shared by every button instance; it is never assigned here, so PaintIcon depends on it
		/// being set before the first Draw.
		/// </summary>
		private static GridIconPaint iconPainter;

		/// <summary>
		/// Creates an ellipsis button and stores in memory the cell renderer that manages it.
		/// </summary>
		/// <param name="control">The GridTextBoxCellRenderer that manages the ellipsis button.</param>
		public EaiEllipsisCellButton ( GridTextBoxCellRenderer control ) : base ( control ) {}

		/// <summary>
		/// Draws the ellipsis button.
		/// </summary>
		/// <param name="g">Graphic engine, in memory.</param>
		/// <param name="rowIndex">Row index of the cell associated with the ellipsis button.</param>
		/// <param name="colIndex">Column index of the cell associated with the ellipsis button.</param>
		/// <param name="bActive">Flag that indicates whether the ellipsis button is active and can be used.</param>
		/// <param name="style">Associated grid style.</param>
		public override void Draw(Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
		{				
			// The base draws first so the state-specific button and icon below paint over it.
			base.Draw (g, rowIndex, colIndex, bActive, style);

			bool hovering = base.IsHovering(rowIndex, colIndex);
			bool mousedown = base.IsMouseDown(rowIndex, colIndex);
			// A cell that is not clickable always draws flat and inactive, whatever the mouse is
			// doing.
			bool inactive = !style.Clickable;
		
			// Press the button below cursor.
			ButtonState state = ButtonState.Normal;
			// Inactive wins over hover and press: a pushed but inactive button still gets Flat |
			// Inactive, and Pushed is added on top only if the mouse is down.
			if (inactive) state |= ButtonState.Flat | ButtonState.Inactive;
			else if (!hovering && !mousedown) state |= ButtonState.Flat;
		
			// Shifting the icon by one pixel right and down while pressed makes it look pushed in;
			// otherwise it stays centered.
			Point ptShift = Point.Empty;
			if (mousedown)
			{
				ptShift = new Point(1,1);
				state |= ButtonState.Pushed;
			}

			// Draw border and the button.			
			DrawButton (g, Bounds, state, style);
			
			// Draw the icon centered.		
			string resourceName = "Browse.bmp";
			// The icon is placed within Bounds, offset by ptShift, so it moves with the pushed
			// button face.
			iconPainter.PaintIcon (g, Bounds, ptShift, resourceName, Color.Blue);
		}
	}
}
