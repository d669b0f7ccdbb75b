/*
 * Declares a handler signature taking a sender object and CollapsedEventArgs.
 */
using System.Windows.Forms;

namespace GALNOTIA.ExpandableDataGridView
{
    public delegate void CollapsedEventHandler( object sender, CollapsedEventArgs e );
}
