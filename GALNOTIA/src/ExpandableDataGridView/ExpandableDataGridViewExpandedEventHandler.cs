/*
 * Declares a handler signature taking a sender object and ExpandedEventArgs.
 */
using System.Windows.Forms;

namespace GALNOTIA.ExpandableDataGridView
{
    public delegate void ExpandedEventHandler( object sender, ExpandedEventArgs e );
}
