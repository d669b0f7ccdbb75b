/*
 * The order and trade books' grid: a DataGridView whose rows are TreeGridNodes (Nodes lists them),
 * with an image list for node images.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA.ExpandableDataGridView
{
    public class TreeGridView : DataGridView
    {
        public TreeGridView()
        {
            RowTemplate = new TreeGridNode();
        }

        public ImageList ImageList { get; set; }

        public IEnumerable<TreeGridNode> Nodes => Rows.Cast<DataGridViewRow>().OfType<TreeGridNode>();
    }

    public class TreeGridNode : DataGridViewRow
    {
    }

    public class CollapsedEventArgs : System.EventArgs
    {
    }

    public class CollapsingEventArgs : System.ComponentModel.CancelEventArgs
    {
    }

    public class ExpandedEventArgs : System.EventArgs
    {
    }

    public class ExpandingEventArgs : System.ComponentModel.CancelEventArgs
    {
    }
}
