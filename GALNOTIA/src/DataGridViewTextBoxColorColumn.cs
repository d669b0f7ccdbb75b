/*
 * Read-only plain text column that can track the largest value in its rows. CalcMaxValue sets
 * MaxValue to it, and it casts each cell value to long.
 */
using System.Linq;
using System.Windows.Forms;
using System;

namespace GALNOTIA
{
  public class DataGridViewTextBoxColorColumn : DataGridViewTextBoxColumn {

    public DataGridViewTextBoxColorColumn() 
    {
      CellTemplate = new DataGridViewTextBoxCell();
      ReadOnly = true;
    }
    public long MaxValue;

    public void CalcMaxValue()
    {
      int nColumn = Index;
      MaxValue = 0;
      foreach (DataGridViewRow row in DataGridView.Rows)
        MaxValue = Math.Max(MaxValue, (long)row.Cells[nColumn].Value);
    }
  }
}
