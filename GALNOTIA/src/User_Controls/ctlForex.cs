/*
 * Forex panel: one row per currency pair given to InitializePairs (duplicates once), with bid and
 * ask columns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA.User_Controls
{
    public class ctlForex : UserControl
    {
        private readonly DataGridView _grid = new DataGridView();

        public ctlForex()
        {
            _grid.Dock = DockStyle.Fill;
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _grid.Columns.Add("Pair", "Pair");
            _grid.Columns.Add("Bid", "Bid");
            _grid.Columns.Add("Ask", "Ask");
            Controls.Add(_grid);
            Name = "ctlForex";
        }

        public void InitializePairs(List<string> pairs)
        {
            _grid.Rows.Clear();
            foreach (string pair in pairs.Distinct())
                _grid.Rows.Add(pair, "", "");
        }
    }
}
