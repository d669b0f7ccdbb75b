/*
 * Button cell that shows its value's image on the button face (or the value as text when it is no image).
 */
using System.Drawing;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class DataGridViewImageButtonCell : DataGridViewButtonCell
    {
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            var image = value as Image;
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, image == null ? formattedValue : null, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (image != null)
                graphics.DrawImage(image, cellBounds.Left + (cellBounds.Width - image.Width) / 2, cellBounds.Top + (cellBounds.Height - image.Height) / 2, image.Width, image.Height);
        }
    }
}
