/*
 * Read-only image column whose cells draw tick charts in the dark theme with an empty second
 * argument. CalcMaxValue walks the rows by index and keeps the largest value, and each value must
 * be a boxed long.
 */
using System.Linq;
using System.Windows.Forms;
using System;

namespace GALNOTIA
{  
  public class DataGridViewTickChartColumn : DataGridViewImageColumn{
    public long MaxValue;


    public DataGridViewTickChartColumn() {
        CellTemplate = new DataGridViewTickChartCell(DataGridViewTickChartCell.DisplayStyles.DarkTheme, "");
        ReadOnly=true;
    }

    public void CalcMaxValue() {
      int nColumn = Index;
      MaxValue = 0;
      for (int i=0; i<=DataGridView.Rows.Count-1; i++) {
        DataGridViewRow row = DataGridView.Rows[i];
        MaxValue = Math.Max(MaxValue, (long) row.Cells[nColumn].Value);
      }
    }
  }
}
