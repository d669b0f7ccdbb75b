/*
 * Colour picker for the chart colours: GetColor shows the colour dialog starting at the current colour
 * and returns the chosen one, or the current one when the dialog is cancelled.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public class frmColor : Form
    {
        public Color GetColor(Color current)
        {
            using (var dialog = new ColorDialog { Color = current, FullOpen = true, AnyColor = true })
                return dialog.ShowDialog() == DialogResult.OK ? dialog.Color : current;
        }
    }
}
