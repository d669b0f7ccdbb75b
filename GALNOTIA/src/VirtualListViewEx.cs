/*
 * ListView with per-column sizing rules (minimum width, auto-size to content, fill the space left)
 * applied by UpdateColumnWidths and on resize, and an optional colour for every second row.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class VirtualListViewEx : ListView
    {
        public class ColumnManagementInfo
        {
            public int MinWidth { get; set; }
            public bool FillWhiteSpace { get; set; }
            public ColumnHeaderAutoResizeStyle AutoResizeMode { get; set; } = ColumnHeaderAutoResizeStyle.None;
        }

        /// <summary>Column index to sizing rule; callers lock the control while they change it.</summary>
        public Dictionary<int, ColumnManagementInfo> AdvancedColumnManagementUnsafe { get; } = new Dictionary<int, ColumnManagementInfo>();

        public Color AlternateRowColorBackColor { get; set; }

        public void UpdateColumnWidths()
        {
            foreach (var rule in AdvancedColumnManagementUnsafe.Where(r => r.Key < Columns.Count))
            {
                if (rule.Value.AutoResizeMode != ColumnHeaderAutoResizeStyle.None)
                    AutoResizeColumn(rule.Key, rule.Value.AutoResizeMode);
                if (Columns[rule.Key].Width < rule.Value.MinWidth)
                    Columns[rule.Key].Width = rule.Value.MinWidth;
            }
            foreach (var rule in AdvancedColumnManagementUnsafe.Where(r => r.Key < Columns.Count && r.Value.FillWhiteSpace))
            {
                int others = Columns.Cast<ColumnHeader>().Where(c => c.Index != rule.Key).Sum(c => c.Width);
                Columns[rule.Key].Width = System.Math.Max(rule.Value.MinWidth, ClientSize.Width - others);
            }
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
            UpdateColumnWidths();
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            base.OnRetrieveVirtualItem(e);
            if (e.Item != null && e.ItemIndex % 2 == 1 && !AlternateRowColorBackColor.IsEmpty)
                e.Item.BackColor = AlternateRowColorBackColor;
        }
    }
}
