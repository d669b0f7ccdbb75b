/*
 * Declares a callback signature that receives one Nevron NPopupNotify.
 */
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Nevron.UI;

namespace GALNOTIA
{
    public delegate void KillPopUpWindow(NPopupNotify quote);
}
