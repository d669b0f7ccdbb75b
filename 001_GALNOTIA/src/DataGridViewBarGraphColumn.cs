/*
 * Read-only column whose cells draw bar graphs. CalcMaxValue scans every row and raises MaxValue
 * to the largest value found, and each cell uses that value to scale its bar.
 */
using System.Linq;
using System.Windows.Forms;
using System;

namespace GALNOTIA
{  
  public class DataGridViewBarGraphColumn : DataGridViewColumn {
    public long MaxValue;

    public DataGridViewBarGraphColumn() {
      CellTemplate = new DataGridViewBarGraphCell();
      ReadOnly = true;
    }

    public void CalcMaxValue()
    {
      int nColumn = DisplayIndex;
      foreach (DataGridViewRow row in DataGridView.Rows)
      {
        MaxValue = (long)Math.Max((double)MaxValue, Convert.ToDouble(row.Cells[nColumn].Value));
      }
    }
  }
}
