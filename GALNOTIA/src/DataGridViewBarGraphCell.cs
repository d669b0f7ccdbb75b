/*
 * Draws a numeric cell as a gradient bar whose length is the value's share of the column maximum,
 * then draws the formatted text on top, aligned right. The owning column recomputes its maximum
 * each time a cell is painted.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GALNOTIA
{
  public class DataGridViewBarGraphCell : DataGridViewTextBoxCell {
    protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
      DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
    {
			// An empty formatted value is passed so the base draws the background and borders
			// without its own text.
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);	
			int nValue = (Utils.IsDBNull(value)) ? 0 : Format.FromLocalInteger(value);
			// A zero or null value becomes 1, so a thin bar is still drawn.
			if (nValue == 0) nValue = 1;
			DataGridViewBarGraphColumn column = (DataGridViewBarGraphColumn) OwningColumn;
			column.CalcMaxValue();
			long nMaxValue = column.MaxValue;
			Font font = column.InheritedStyle.Font;
			int nWidth = cellBounds.Width;
			// Example: a value of 50 with a maximum of 200 and a cell width of 120 gives a bar 30
			// pixels long.
			if ( nMaxValue != 0) nValue = (int) ((double) nValue / nMaxValue * nWidth);
			
			Image image = ctlScanner.GradientBar(nValue, cellBounds.Height-3);
			graphics.DrawImage(image, cellBounds.X+1, cellBounds.Y+1, image.Width, image.Height);
		
			string sText = formattedValue.ToString();
			SizeF textSize = graphics.MeasureString(sText, font);
			PointF point = new PointF(1, (cellBounds.Height - textSize.Height)/2f);
			Color color = column.InheritedStyle.ForeColor;
			if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
       			color = Color.Yellow;

			using ( SolidBrush brush = new SolidBrush(color)) {
				// The text is aligned right by subtracting its measured width from the cell's
				// right edge.
				graphics.DrawString(sText, font, brush, 
					cellBounds.X + cellBounds.Width - textSize.Width, cellBounds.Y + point.Y);
			}
		}
  }
}
