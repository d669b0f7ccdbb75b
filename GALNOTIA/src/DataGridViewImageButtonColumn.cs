/*
 * Read-only column whose new cells are copied from an image button cell template.
 */
using System.Windows.Forms;

namespace GALNOTIA
{
  public class DataGridViewImageButtonColumn : DataGridViewColumn {

    public DataGridViewImageButtonColumn() {
      CellTemplate = new DataGridViewImageButtonCell();
      ReadOnly = true;
    }
  }
}
