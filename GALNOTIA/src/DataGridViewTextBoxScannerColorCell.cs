/*
 * Text cell of the scanner grid that shows positive numbers in green and negative ones in red.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class DataGridViewTextBoxScannerColorCell : DataGridViewTextBoxCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            double number;
            if (value != null && double.TryParse(value.ToString(), NumberStyles.Any, CultureInfo.CurrentCulture, out number) && number != 0)
            {
                cellStyle.ForeColor = number > 0 ? Color.Green : Color.Red;
                cellStyle.SelectionForeColor = cellStyle.ForeColor;
            }
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
        }
    }
}
