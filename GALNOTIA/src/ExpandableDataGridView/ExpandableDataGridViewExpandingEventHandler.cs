/*
 * Declares a handler signature taking a sender object and ExpandingEventArgs.
 */
using System.Windows.Forms;

namespace GALNOTIA.ExpandableDataGridView
{
    public delegate void ExpandingEventHandler( object sender, ExpandingEventArgs e );
}
