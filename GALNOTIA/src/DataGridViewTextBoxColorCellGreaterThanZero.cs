/*
 * Text cell that tints itself green for a positive value and red for a negative one each time a
 * value is stored, writing the colors into its own style. A timer tick restores the grid's default
 * colors and then stops the timer.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace GALNOTIA
{
  public class DataGridViewTextBoxColorCellGreaterThanZero : DataGridViewTextBoxCell
  {
    private System.Windows.Forms.Timer m_Timer;
    private double m_LastValue; //The last value put in the cell
    private Color m_Color;
    private Color m_TextColor;
    private int m_Interval = 2000;

    public DataGridViewTextBoxColorCellGreaterThanZero()
      : base()
    {
      m_Timer = new System.Windows.Forms.Timer()
      {
        Interval = 2000 // ms
      };

      m_Timer.Tick += m_Timer_Tick;
    }

    public int Interval
    {
      get { return m_Interval; }
      set { m_Interval = value; }
    }

    protected override bool SetValue(int rowIndex, object value)
    {
      m_Timer.Enabled = false;  //Turn it off if it's on

      double newval = 0;
      // If the text cannot be parsed, newval is left at 0. NumberStyles.Any accepts signs,
      // thousands separators and currency symbols in the current culture.
      double.TryParse(Convert.ToString(value), NumberStyles.Any, Thread.CurrentThread.CurrentCulture, out newval);

      //Only change the color if the value is not zero
      if (newval > 0)
      {
        m_Color = Color.LimeGreen;
        m_TextColor = Color.White;
      }
      else if (newval < 0)
      {
        m_Color = Color.Tomato;
        m_TextColor = Color.White;
      }

      // For a zero value the fields keep their previous colors, so a cell that was green stays
      // green. Before any nonzero value has been stored, the fields hold the default Color, which
      // is empty.
      Style.BackColor = m_Color;
      Style.SelectionBackColor = m_Color;
      Style.ForeColor = m_TextColor;
      Style.SelectionForeColor = m_TextColor;
      m_Timer.Interval = m_Interval;
      m_Timer.Enabled = true;
      return base.SetValue(rowIndex, value);
    }

    private void m_Timer_Tick(object sender, EventArgs e)
    {
      // Without a grid there are no default colors to restore.
      if (DataGridView == null) return;
      Style.BackColor = DataGridView.DefaultCellStyle.BackColor;
      Style.SelectionBackColor = DataGridView.DefaultCellStyle.SelectionBackColor;
      Style.ForeColor = DataGridView.DefaultCellStyle.ForeColor;
      Style.SelectionForeColor = DataGridView.DefaultCellStyle.SelectionForeColor;

      m_Timer.Enabled = false;
    }

    
  }
}
