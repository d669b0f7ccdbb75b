/*
 * Column chooser of the order and trade books: ticks the columns (by header text) to show; OK
 * applies the choice to the grid and to the caller's visibility map.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public class frmColumnProfile : Form
    {
        public frmColumnProfile(DataGridView grid, Dictionary<string, bool> columnVisibility)
        {
            var list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (var column in columnVisibility)
                list.Items.Add(column.Key, column.Value);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            Controls.Add(list);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            Text = "Choose Columns";
            ClientSize = new Size(260, 360);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ok.Click += (s, e) =>
            {
                for (int i = 0; i < list.Items.Count; i++)
                {
                    string header = (string)list.Items[i];
                    columnVisibility[header] = list.GetItemChecked(i);
                    foreach (DataGridViewColumn column in grid.Columns.Cast<DataGridViewColumn>().Where(c => c.HeaderText == header))
                        column.Visible = columnVisibility[header];
                }
            };
        }
    }
}
