/*
 * Declares a handler signature taking a sender object and CollapsingEventArgs.
 */
using System.Windows.Forms;

namespace GALNOTIA.ExpandableDataGridView
{
    public delegate void CollapsingEventHandler( object sender, CollapsingEventArgs e );
}
