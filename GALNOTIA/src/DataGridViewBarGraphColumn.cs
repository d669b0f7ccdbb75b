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
      int nColumn = Index;
      MaxValue = 0;
      foreach (DataGridViewRow row in DataGridView.Rows)
      {
        object value = row.Cells[nColumn].Value;
        if (value == DBNull.Value) continue;
        MaxValue = (long)Math.Max((double)MaxValue, Convert.ToDouble(value));
      }
    }
  }
}
