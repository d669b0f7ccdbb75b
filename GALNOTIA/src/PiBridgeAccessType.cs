/*
 * Declares the PiBridgeAccessType levels and a callback carrying one checkbox state; no logic runs
 * here.
 */
using System.Windows.Forms;

using Nevron.UI;

using GALNOTIA.DataFeed;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA
{
    /// <summary>
    /// NONE is 0, so an unset PiBridgeAccessType field reads as NONE.
    /// </summary>
    public enum PiBridgeAccessType
    {
        NONE = 0,
        MOCK = 1,
        SEMIAUTO = 2,
        FULLYAUTO = 3,
        TWOWAYSEMI = 4,
        GENERATEONLY = 5
    }
    /// <summary>
    /// Receives only the new bool state, with no sender, so a handler shared by several checkboxes
    /// cannot tell which one changed.
    /// </summary>
    public delegate void CheckBoxClickedHandler(bool state);
}
