/*
 * Read-only text column of scanner color cells. CalcMaxValue converts each row's value with
 * Convert.ToInt64, where null counts as zero, and keeps the largest result in MaxValue.
 */
using System.Linq;
using System.Windows.Forms;
using System;

namespace GALNOTIA
{
  public class DataGridViewTextBoxScannerColorColumn : DataGridViewTextBoxColumn
  {

    public DataGridViewTextBoxScannerColorColumn()
    {
      CellTemplate = new DataGridViewTextBoxScannerColorCell();
      ReadOnly = true;
    }
    public long MaxValue;

    public void CalcMaxValue()
    {
      int nColumn = Index;
      MaxValue = 0;
      foreach (DataGridViewRow row in DataGridView.Rows)
        MaxValue = Math.Max(MaxValue, Convert.ToInt64(row.Cells[nColumn].Value));
    }
  }
}
